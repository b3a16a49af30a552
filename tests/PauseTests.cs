/*
 * Drives a whole game run through pausing. Each test reaches a match through Flow.ToMatch, then
 * feeds pad or keyboard input frame by frame and reads the game's private state by field name
 * through GameRun. A pause is checked as a frozen match clock plus paused music, and a resume as
 * both running again. Leaving is checked as a return to character select with the score and the
 * three-minute clock reset. The last test pulls out pad 1 and waits for the match to pause by
 * itself.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace AirPlay.Tests
{
    // Pausing a match, resuming it, leaving it, and pad 1 pulled out.
    public class PauseTests
    {
        [Fact]
        public void Start_pauses_and_resumes_with_the_music_and_Back_while_paused_goes_to_character_select_with_a_new_game()
        {
            GameRun.Play(1, run =>
            {
                Flow.ToMatch(run);
                run.Frames(30);
                // A nonzero score is set so that the later check, that leaving resets it to 0,
                // proves something.
                run.Set("playerScore", 20000);
                run.Tap(0, Buttons.Start);
                Assert.Equal("Paused", run.State("mMainState"));
                Assert.Equal(MediaState.Paused, MediaPlayer.State);
                TimeSpan clock = run.Get<TimeSpan>("mGameTimeRemaining");
                run.Frames(30);
                // Thirty frames later the remaining time must be unchanged, because a paused match
                // does not run its clock.
                Assert.Equal(clock, run.Get<TimeSpan>("mGameTimeRemaining"));

                run.Tap(0, Buttons.Start);
                Assert.Equal("Running", run.State("mMainState"));
                Assert.Equal(MediaState.Playing, MediaPlayer.State);

                // Pause again, then Back while paused leaves the match rather than resuming it.
                run.Tap(0, Buttons.Start);
                run.Tap(0, Buttons.Back);
                Assert.Equal("Char", run.State("mCurrentScreen"));
                Assert.True(run.Get<bool>("newPlay"));
                Assert.Equal(0, run.Get<int>("playerScore"));
                Assert.Equal(TimeSpan.FromMinutes(3), run.Get<TimeSpan>("mGameTimeRemaining"));
            });
        }

        [Fact]
        public void Space_pauses_and_Space_while_paused_leaves_for_character_select_and_the_next_match_runs()
        {
            GameRun.Play(1, run =>
            {
                Flow.ToMatch(run);
                run.Frames(30);
                // Held over several updates, Space pauses once and the match stays paused.
                run.Tap(Keys.Space);
                Assert.Equal("Main", run.State("mCurrentScreen"));
                Assert.Equal("Paused", run.State("mMainState"));
                Steps.Press(run, Keys.Space);
                Assert.Equal("Char", run.State("mCurrentScreen"));
                Assert.True(run.Get<bool>("newPlay"));
                // The fighters stay confirmed, so the next match starts by itself.
                run.WaitFor(() => run.State("mCurrentScreen") == "Main", 7, "the next match");
                run.Frames(30);
                Assert.Equal("Running", run.State("mMainState"));
            });
        }

        [Fact]
        public void The_match_runs_while_pad_1_is_in_and_pauses_within_2_s_of_it_being_pulled_out()
        {
            GameRun.Play(1, run =>
            {
                Flow.ToMatch(run);
                run.Frames(180);
                Assert.Equal("Running", run.State("mMainState"));
                Flow.Unplug(run.Pads[0]);
                // 2.1 s gives the two-second limit a small margin for frame timing.
                run.WaitFor(() => run.State("mMainState") == "Paused", 2.1, "the pause");
            });
        }
    }
}
