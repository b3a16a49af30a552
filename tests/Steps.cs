using System.Reflection;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AirPlay.Tests
{
    /// <summary>
    /// The ways into the game's screens that several tests share, taken as a player takes them.
    /// </summary>
    static class Steps
    {
        /// <summary>
        /// Holds a key for exactly one update.
        /// </summary>
        public static void Press(GameRun run, Keys key)
        {
            run.Key(key, true);
            run.Frame();
            run.Key(key, false);
            run.Frame();
        }

        public static void ToTitle(GameRun run)
        {
            run.Frames(2);
            Press(run, Keys.Enter);
            run.WaitFor(() => run.Get<bool>("loading"), 10, "the title's content");
            Assert.Equal("Title", run.State("mCurrentScreen"));
            Assert.Equal("Runtitle", run.State("mTitleState"));
        }

        public static void ToMenu(GameRun run)
        {
            ToTitle(run);
            Press(run, Keys.Enter);
            Assert.Equal("Options", run.State("mTitleState"));
        }

        /// <summary>
        /// From the title: the menu, then End on the highlighted item.
        /// </summary>
        public static void MenuToCharSelect(GameRun run)
        {
            Press(run, Keys.Enter);
            Press(run, Keys.End);
            Assert.Equal("Char", run.State("mCurrentScreen"));
        }

        /// <summary>
        /// From character select in trial Arcade 1P: pad 1 joins and confirms Airun, and the match
        /// starts five seconds later.
        /// </summary>
        public static void CharSelectToMatch(GameRun run)
        {
            run.Tap(0, Buttons.Start);
            run.Tap(0, Buttons.A);
            Assert.True(run.Get<bool>("p1selected"));
            run.WaitFor(() => run.State("mCurrentScreen") == "Main", 6, "the match");
        }

        /// <summary>
        /// The model a ModelHandler (table, logo, figure, paddle) holds.
        /// </summary>
        public static Model ModelOf(object handler)
        {
            return (Model)typeof(ModelHandler).GetField("model", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(handler);
        }
    }
}
