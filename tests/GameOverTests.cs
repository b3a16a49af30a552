/*
 * Drives matches to the result screen by setting the scores and the clock or the lives directly,
 * then checks where each result leads. A win raises Level and locks the two fighters just used,
 * and a win at level 14 opens the champion screen. A loss resets Level to 1 and unlocks every
 * fighter. A trial match lost on lives while behind checks the result sound, and that a held Space
 * stops at the title.
 */
using System;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AirPlay.Tests
{
    // The result screen at 0:00, and what a win or a loss leads to.
    public class GameOverTests
    {
        /// <summary>
        /// Instead of a played-out match, the scores are set and the clock is cut to one second, so
        /// the game's own countdown reaches 0:00 and changes screen within 1.5 s of game time. The
        /// extra Frame gives the result screen one update before the script acts.
        /// </summary>
        static void PlayToTheEnd(GameRun run, int playerScore, int computerScore)
        {
            run.Set("playerScore", playerScore);
            run.Set("computerScore", computerScore);
            run.Set("mGameTimeRemaining", TimeSpan.FromSeconds(1));
            run.WaitFor(() => run.State("mCurrentScreen") == "GameOver", 1.5, "the result screen");
            run.Frame();
        }

        [Fact]
        public void A_win_raises_the_level_and_locks_both_fighters_and_a_win_at_level_14_opens_the_champion_screen()
        {
            Flow.PlayFull(1, run =>
            {
                Flow.ToMatch(run);
                // ToMatch returns before the match's first update, so one update runs here before
                // the fields are changed.
                run.Frame();
                // 30000 against 10000 is a win for the player.
                PlayToTheEnd(run, 30000, 10000);
                Assert.Equal(2, run.Get<int>("Level"));
                int player = run.Get<int>("playerSelect"), computer = run.Get<int>("computerSelect");
                run.Tap(0, Buttons.A);
                Assert.Equal("Char", run.State("mCurrentScreen"));
                // Fighters are fields c001 to c014, and only the two just used must be false. For
                // example, with player 6 and computer 0, only c001 and c007 would be false.
                for (int i = 0; i < 14; i++)
                    Assert.True(run.Get<bool>("c" + (i + 1).ToString("000")) == (i != player && i != computer), "fighter " + i);

                // The next match of the ladder starts once the computer has picked again.
                run.Set("elapsedSel", 1000f);
                // Setting elapsedSel to 1000 ends the computer's roll early, as Flow.ToMatch does.
                run.WaitFor(() => run.State("mCurrentScreen") == "Main", 7, "the level 2 match");
                run.Frame();
                // Level is set to 14 mid-match so this win is the ladder's last: Level becomes 15,
                // and Space then leads to High rather than the title.
                run.Set("Level", 14);
                PlayToTheEnd(run, 30000, 10000);
                Assert.Equal(15, run.Get<int>("Level"));
                Steps.Press(run, Keys.Space);
                Assert.Equal("High", run.State("mCurrentScreen"));
            });
        }

        [Fact]
        public void A_loss_goes_back_to_the_title_at_level_1_with_every_fighter_unlocked()
        {
            Flow.PlayFull(1, run =>
            {
                Flow.ToMatch(run);
                run.Frame();
                // A raised Level and a locked c001 are set first, so the loss visibly resets both.
                run.Set("Level", 3);
                run.Set("c001", false);
                PlayToTheEnd(run, 10000, 30000);
                Assert.Equal(1, run.Get<int>("Level"));
                Steps.Press(run, Keys.Space);
                Assert.Equal("Title", run.State("mCurrentScreen"));
                Assert.Equal("Runtitle", run.State("mTitleState"));
                Assert.True(run.Get<bool>("c001"));
            });
        }

        [Fact]
        public void Out_of_lives_while_behind_plays_the_CRITICAL_Damage_sound_and_a_held_Space_stays_on_the_title()
        {
            GameRun.Play(1, run =>
            {
                Flow.ToMatch(run);
                run.Frame();
                run.Set("playerScore", 10000);
                run.Set("computerScore", 30000);
                // With no lives left, the result screen comes long before the clock runs out.
                run.Set("lives", 0);
                run.WaitFor(() => run.State("mCurrentScreen") == "GameOver", 1, "the result screen");
                // Behind with no lives left is no draw: the cheer plays, not the draw's laugh.
                run.WaitFor(() => !run.Get<bool>("sfx"), 4, "the result sound");
                Assert.True(Flow.Playing(run, "cheer"));
                Assert.False(Flow.Playing(run, "laff"));

                // Space held over several updates leaves for the title, not on to the champion screen.
                run.Tap(Keys.Space);
                Assert.Equal("Title", run.State("mCurrentScreen"));
                Assert.Equal("Runtitle", run.State("mTitleState"));
            });
        }
    }
}
