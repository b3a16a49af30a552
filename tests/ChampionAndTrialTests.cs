/*
 * Checks, in trial mode, that Enter, pad A and pad Start each leave the champion screen for the
 * title, and that pad B asks for the sign-in prompt exactly once, both on the title and on a
 * paused match. The sign-in request is found only as console text, so the second test captures
 * Console.Out for the length of the run.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AirPlay.Tests
{
    /// <summary>
    /// The champion screen, and the sign-in prompt of the trial.
    /// </summary>
    public class ChampionAndTrialTests
    {
        /// <summary>
        /// Both the screen and the title's own sub-state are checked, so a return that stops in
        /// some other title state fails here.
        /// </summary>
        static void AssertOnTitle(GameRun run)
        {
            Assert.Equal("Title", run.State("mCurrentScreen"));
            Assert.Equal("Runtitle", run.State("mTitleState"));
        }

        [Fact]
        public void Enter_A_or_Start_on_the_champion_screen_returns_to_the_title()
        {
            GameRun.Play(1, run =>
            {
                Steps.ToTitle(run);
                // Space on the title opens the champion screen, named High in mCurrentScreen. It
                // is reopened before each exit, so all three exits start from the same place.
                Steps.Press(run, Keys.Space);
                Assert.Equal("High", run.State("mCurrentScreen"));
                Steps.Press(run, Keys.Enter);
                AssertOnTitle(run);

                Steps.Press(run, Keys.Space);
                Assert.Equal("High", run.State("mCurrentScreen"));
                // Tap holds the button for three updates and releases it over two, so the
                // assertion sees the state after the release.
                run.Tap(0, Buttons.A);
                AssertOnTitle(run);

                Steps.Press(run, Keys.Space);
                Assert.Equal("High", run.State("mCurrentScreen"));
                run.Tap(0, Buttons.Start);
                AssertOnTitle(run);
            });
        }

        [Fact]
        public void In_trial_B_on_the_title_and_on_the_pause_screen_opens_the_sign_in_prompt()
        {
            // Console.Out is swapped for a StringWriter the assertions can search. The finally
            // block restores it even when an assertion throws, so later tests write to the real
            // console.
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try
            {
                GameRun.Play(1, run =>
                {
                    Steps.ToTitle(run);
                    run.Tap(0, Buttons.B);
                    // Single demands exactly one match so far, so one tap must ask for the prompt
                    // once, not on every update it is held.
                    Assert.Single(Regex.Matches(output.ToString(), @"Guide\.ShowSignIn"));
                    AssertOnTitle(run);

                    Steps.MenuToCharSelect(run);
                    Steps.CharSelectToMatch(run);
                    run.Tap(0, Buttons.Start);
                    Assert.Equal("Paused", run.State("mMainState"));
                    // Emptying the buffer makes the next count cover only this B, not the call
                    // already made on the title.
                    output.GetStringBuilder().Clear();
                    run.Tap(0, Buttons.B);
                    Assert.Single(Regex.Matches(output.ToString(), @"Guide\.ShowSignIn"));
                    Assert.Equal("Paused", run.State("mMainState"));
                });
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}
