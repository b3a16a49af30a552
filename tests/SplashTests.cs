/*
 * Runs the game from its start and watches the splash end, reading the splash screen's introend
 * flag to tell whether the intro has shown. One test just waits, up to 70 s, for the title. The
 * other taps A too early, then holds A after the intro and expects the title within a tenth of a
 * second. Both finish by checking that the song in the pandora field is the active song and is
 * playing.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace AirPlay.Tests
{
    /// <summary>
    /// The splash ends on Enter (SplashAndTitleTests), on A once the intro has shown, or on its
    /// own when the intro ends; the title song starts as it does.
    /// </summary>
    public class SplashTests
    {
        static bool IntroShown(GameRun run)
        {
            return run.Get<Splash>("splash_screen").introend;
        }

        [Fact]
        public void The_splash_gives_way_to_the_title_on_its_own_when_the_intro_ends()
        {
            GameRun.Play(0, run =>
            {
                run.WaitFor(() => IntroShown(run), 10, "the intro");
                Assert.Equal("Splash", run.State("mCurrentScreen"));
                run.WaitFor(() => run.State("mCurrentScreen") == "Title", 70, "the end of the intro");
                Assert.Same(run.Get<Song>("pandora"), MediaPlayer.Queue.ActiveSong);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            });
        }

        [Fact]
        public void A_ends_the_splash_only_once_the_intro_has_shown()
        {
            GameRun.Play(1, run =>
            {
                run.Frames(5);
                // A tapped before the intro has shown must leave the splash in place.
                run.Tap(0, Buttons.A);
                Assert.False(IntroShown(run));
                Assert.Equal("Splash", run.State("mCurrentScreen"));

                run.WaitFor(() => IntroShown(run), 10, "the intro");
                run.Pads[0].SetButton(Buttons.A, true);
                // Held A after the intro must act within a few frames, hence the 0.1 s limit.
                run.WaitFor(() => run.State("mCurrentScreen") == "Title", 0.1, "the title");
                run.Pads[0].SetButton(Buttons.A, false);
                Assert.Same(run.Get<Song>("pandora"), MediaPlayer.Queue.ActiveSong);
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            });
        }
    }
}
