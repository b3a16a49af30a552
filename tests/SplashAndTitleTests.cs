/*
 * Runs the game with no pads from the splash to the title and on to the champion screen, using
 * keyboard keys only. The first test checks that Enter on the splash brings up the title, which
 * then raises its loading flag with music playing. The second draws a second of title frames,
 * checks that each figure holds a model and that 2D particles exist, then leaves with Space.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

namespace AirPlay.Tests
{
    public class SplashAndTitleTests
    {
        [Fact]
        public void Enter_on_the_splash_opens_the_title_which_loads_everything_and_plays_a_song()
        {
            GameRun.Play(0, run =>
            {
                run.Frames(5);
                Assert.Equal("Splash", run.State("mCurrentScreen"));
                // Enter is held until the title appears and is released only afterwards.
                run.Key(Keys.Enter, true);
                run.WaitFor(() => run.State("mCurrentScreen") == "Title", 2, "the title");
                run.Key(Keys.Enter, false);
                run.WaitFor(() => run.Get<bool>("loading"), 10, "the title's content");
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            });
        }

        [Fact]
        public void The_title_draws_its_models_and_particles_and_Space_opens_the_champion_screen()
        {
            GameRun.Play(0, run =>
            {
                Steps.ToTitle(run);
                // A second of title frames: logo, figures, fire and 2D particles all draw.
                run.Frames(60);
                Assert.Equal("Title", run.State("mCurrentScreen"));
                Assert.Equal("Runtitle", run.State("mTitleState"));
                foreach (string figure in new[] { "Logo", "Dude", "Dude1", "Dude2" })
                    Assert.NotNull(Steps.ModelOf(run.Get<object>(figure)));
                Assert.NotEmpty(run.Get<System.Collections.ICollection>("particles"));

                Steps.Press(run, Keys.Space);
                Assert.Equal("High", run.State("mCurrentScreen"));
            });
        }
    }
}
