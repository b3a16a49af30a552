/*
 * Works the title's main menu with keys and pad buttons and checks which entries open character
 * select in trial and in the full version. Down and Up move the menu's curMenuItem, End acts on
 * the highlighted item, and B leaves the menu for the running title. whichplay records whether one
 * or two players were set up.
 */
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AirPlay.Tests
{
    /// <summary>
    /// The main menu on the title.
    /// </summary>
    public class TitleMenuTests
    {
        [Fact]
        public void The_menu_opens_moves_goes_back_and_in_trial_opens_only_Arcade_1P()
        {
            GameRun.Play(1, run =>
            {
                Steps.ToMenu(run);
                // The test keeps this menu object and reads curMenuItem from it after each key, so
                // it expects the game to keep using the same instance.
                menu m = run.Get<menu>("m");
                Assert.Equal(0, m.curMenuItem);

                Steps.Press(run, Keys.Down);
                Assert.Equal(1, m.curMenuItem);
                // Trial: End on "Versus" does nothing.
                Steps.Press(run, Keys.End);
                Assert.Equal("Title", run.State("mCurrentScreen"));
                Assert.Equal("Options", run.State("mTitleState"));

                run.Tap(0, Buttons.B);
                Assert.Equal("Title", run.State("mCurrentScreen"));
                Assert.Equal("Runtitle", run.State("mTitleState"));

                // Enter held over four updates opens the menu once.
                run.Key(Keys.Enter, true);
                run.Frames(4);
                run.Key(Keys.Enter, false);
                run.Frame();
                Assert.Equal("Options", run.State("mTitleState"));
                Steps.Press(run, Keys.Up);
                Assert.Equal(0, m.curMenuItem);
                Steps.Press(run, Keys.End);
                Assert.Equal("Char", run.State("mCurrentScreen"));
                // Item 0 sets up one player.
                Assert.Equal(1, run.Get<int>("whichplay"));
            });
        }

        [Fact]
        public void In_the_full_version_End_on_Versus_opens_character_select_for_two_players()
        {
            Flow.PlayFull(0, run =>
            {
                Steps.ToMenu(run);
                Steps.Press(run, Keys.Down);
                Steps.Press(run, Keys.End);
                Assert.Equal("Char", run.State("mCurrentScreen"));
                // In the full version item 1 sets up two players, the case that trial refuses.
                Assert.Equal(2, run.Get<int>("whichplay"));
            });
        }
    }
}
