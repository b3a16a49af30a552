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
                run.Key(Keys.Enter, true);
                run.WaitFor(() => run.State("mCurrentScreen") == "Title", 2, "the title");
                run.Key(Keys.Enter, false);
                run.WaitFor(() => run.Get<bool>("loading"), 10, "the title's content");
                Assert.Equal(MediaState.Playing, MediaPlayer.State);
            });
        }
    }
}
