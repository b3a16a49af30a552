/*
 * Walks the trial's character select in Arcade 1P. Pad 1 joins with Start, fighter 7 is refused,
 * and fighter 6 is confirmed, which also settles the computer's pick. B then undoes the
 * confirmation and Back leaves for the title. A second pass into the match checks that the castle
 * scene and skybox are what the game loaded.
 */
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AirPlay.Tests
{
    /// <summary>
    /// Character select in the trial's Arcade 1P.
    /// </summary>
    public class CharacterSelectTests
    {
        [Fact]
        public void In_trial_only_Airun_can_be_confirmed_against_King_Reno_and_the_match_opens_in_the_castle()
        {
            GameRun.Play(1, run =>
            {
                Steps.ToTitle(run);
                Steps.MenuToCharSelect(run);
                run.Tap(0, Buttons.Start);
                // Start joins pad 1, with the cursor on fighter 6.
                Assert.True(run.Get<bool>("selectionp1"));
                Assert.Equal(6, run.Get<int>("playerSelect"));

                run.Tap(0, Buttons.DPadDown);
                Assert.Equal(7, run.Get<int>("playerSelect"));
                // In trial, A on fighter 7 leaves p1selected false.
                run.Tap(0, Buttons.A);
                Assert.False(run.Get<bool>("p1selected"));

                run.Tap(0, Buttons.DPadUp);
                Assert.Equal(6, run.Get<int>("playerSelect"));
                run.Tap(0, Buttons.A);
                Assert.True(run.Get<bool>("p1selected"));
                // The computer's pick, fighter 0, is set as soon as the player confirms, with no
                // roll to wait out as in the full version.
                Assert.True(run.Get<bool>("comselected"));
                Assert.Equal(0, run.Get<int>("computerSelect"));

                // B cancels the confirmation; Back returns to the title.
                run.Tap(0, Buttons.B);
                Assert.False(run.Get<bool>("p1selected"));
                Assert.Equal("Char", run.State("mCurrentScreen"));
                run.Tap(0, Buttons.Back);
                Assert.Equal("Title", run.State("mCurrentScreen"));
                Assert.Equal("Runtitle", run.State("mTitleState"));

                Steps.MenuToCharSelect(run);
                Steps.CharSelectToMatch(run);
                // Scene 8 is the castle.
                Assert.Equal(8, run.Get<int>("sceneSelect"));
                ContentManager content = run.Get<ContentManager>("content");
                // The content manager keeps one instance per asset name, so Assert.Same proves the
                // table's model and the skybox are the castle assets themselves.
                Assert.Same(content.Load<Model>(@"Content\Scene\Castle"), Steps.ModelOf(run.Get<HockeyTable>("hockeyTable")));
                Assert.Same(content.Load<TextureCube>(@"Content\Skybox\Castle"), run.Get<TextureCube>("SkyboxTexture"));
            });
        }
    }
}
