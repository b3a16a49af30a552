#region File Description
//-----------------------------------------------------------------------------
// Game1.DrawCharScreen.cs
//
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace AirPlay
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region Update and Draw

              //*************************************************************************************//
        //*************************************************************************************//
        //***********                   Air Hockey Character Select                   *********//

        private void DrawCharScreen(GameTime gameTime)
        {
            // Draws the team-select screen and advances its selection state in the same pass. Two
            // background discs counter-rotate, the paddle models are drawn in 3D between two
            // sprite passes, and a 14-cell portrait grid is tinted by each side's pick. The code
            // then loads the paddle model that matches each side's index. The computer side is
            // pinned to index 0 in trial play, shuffles randomly on a timer until its pick differs
            // from the player's, or, when whichplay is 2, keeps its index and only skips locked
            // cells. Level 14 replaces the opponent with a fixed bonus paddle and scene.
            Viewport viewport = graphics.GraphicsDevice.Viewport;
            // The viewport captured here is written back at the end of the method, so the screen
            // finishes with the viewport it started with even after the 3D paddle draws in
            // between.
            graphics.GraphicsDevice.Viewport = viewport;
            //Spritebatch call
            spriteBatch.Begin();
            // CHARSELECT SCREEN~~~!!

            //spinning background!

            spriteBatch.Draw(CharBG, new Rectangle(280, 360, 600, 600), null,
              Color.White, bRotation / 10, new Vector2(CharBG.Width / 2, CharBG.Height / 2), 0, 0);
            // Both discs use the texture centre as their origin, so each rectangle's top-left
            // point is where that centre lands: the discs spin about (280, 360) and (1000, 360).
            // Negating bRotation turns the right disc the opposite way, and dividing by 10 turns
            // both at a tenth of bRotation.
            spriteBatch.Draw(CharBG, new Rectangle(1000, 360, 600, 600), null,
                Color.White, -bRotation / 10, new Vector2(CharBG.Width / 2, CharBG.Height / 2), 0, 0);

            //background


            spriteBatch.Draw(CharTem, new Rectangle(0, 0, CharTem.Width, CharTem.Height), Color.White);

            //Title!
            spriteBatch.DrawString(mTime, string.Format("SelecT Team"),
           new Vector2(410, 10), Color.Red);

            #region 3d models

            // The sprite batch has to be closed before the paddle models are drawn, because the
            // model draws set and use their own device states.
            spriteBatch.End();

            //Renderstates reset!!!
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // Sprite drawing leaves the device set up for flat, blended 2D work. Depth testing,
            // counter-clockwise culling and opaque blending are set again here so the paddle
            // meshes hide their own back faces and far parts, instead of showing faces in the
            // order they were submitted.
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            graphics.GraphicsDevice.BlendState = BlendState.Opaque;
            //wrapping of textures!
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            // Wrap addressing makes model textures tile when their coordinates run outside 0–1,
            // instead of clamping to the edge. The depth state just above is the same value
            // assigned a second time.
            graphics.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;

            //player paddle position and rotation
            Matrix world = Matrix.Identity;
            // The paddle is drawn before its position, scale and spin are set below. Each Draw
            // therefore uses the values from the previous call, and any change made here or by the
            // model branches further down shows one call later.
            playerPaddle.Draw(gameTime, world, camera.projection, camera.view, true);

            // The two paddles are placed on opposite sides of centre: the player at x = -32 and
            // the computer at x = 22, both at y = -37 and z = 0.
            playerPaddle.Position = new Vector3(-32, -37, 0);//Location Vector
            // The scale is set again to 0.4 on each call, which overwrites any other value the
            // paddle held since its last draw.
            playerPaddle.rscale = .4f;
            // The spin depends on elapsed time, not on frame count. At 60 frames per second each
            // call subtracts about 0.2 / 60 ≈ 0.0033, which adds up to 0.2 units of rotationy per
            // second at any frame rate.
            playerPaddle.rotationy -= (float)gameTime.ElapsedGameTime.TotalSeconds * .2f;

            //comp paddle pos and rot
            computerPaddle.Draw(gameTime, world, camera.projection, camera.view, true);
            // The computer paddle is drawn, then placed, in the same order as the player paddle,
            // so it also lags its settings by one call.
            computerPaddle.Position = new Vector3(22, -37, 0);//Location Vector
            // On most calls this 0.4 is what the next Draw sees. In Level 14 the method later sets
            // 0.6 before returning, and that 0.6 is the value drawn, because Draw runs before this
            // line on the following call.
            computerPaddle.rscale = .4f;
            // Adding the same time-scaled amount that the player paddle subtracts makes the two
            // paddles turn at equal speed in opposite directions.
            computerPaddle.rotationy += (float)gameTime.ElapsedGameTime.TotalSeconds * .2f;

            #endregion

            // This second 2D pass runs after the models, so the portrait grid, cards and prompts
            // are drawn over the paddles.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // Draw Selectable list of characters
            spriteBatch.Draw(p001, new Rectangle(560, 80, p001.Width / 2, p001.Height / 2), playerSelect == 00 ? Color.Red : computerSelect == 00 ? Color.Yellow : Color.White
               );
            // Indices 0–6 fill the column at x = 560 from y = 80 down in 80-pixel steps, and each
            // portrait is drawn at half its texture size. The tint checks the player first, so a
            // cell picked by both sides shows red. For example, playerSelect = 1 and
            // computerSelect = 1 tints this cell red, not yellow.
            spriteBatch.Draw(p002, new Rectangle(560, 160, p002.Width / 2, p002.Height / 2), playerSelect == 01 ? Color.Red : computerSelect == 01 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p003, new Rectangle(560, 240, p003.Width / 2, p003.Height / 2), playerSelect == 02 ? Color.Red : computerSelect == 02 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p004, new Rectangle(560, 320, p004.Width / 2, p004.Height / 2), playerSelect == 03 ? Color.Red : computerSelect == 03 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p005, new Rectangle(560, 400, p005.Width / 2, p005.Height / 2), playerSelect == 04 ? Color.Red : computerSelect == 04 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p006, new Rectangle(560, 480, p006.Width / 2, p006.Height / 2), playerSelect == 05 ? Color.Red : computerSelect == 05 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p007, new Rectangle(560, 560, p007.Width / 2, p007.Height / 2), playerSelect == 06 ? Color.Red : computerSelect == 06 ? Color.Yellow : Color.White);
            // Indices 7–13 form the second column at x = 650, with the same rows and half-size
            // scaling as the first column.
            spriteBatch.Draw(p008, new Rectangle(650, 80, p008.Width / 2, p008.Height / 2), playerSelect == 07 ? Color.Red : computerSelect == 07 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p009, new Rectangle(650, 160, p009.Width / 2, p009.Height / 2), playerSelect == 08 ? Color.Red : computerSelect == 08 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p010, new Rectangle(650, 240, p010.Width / 2, p010.Height / 2), playerSelect == 09 ? Color.Red : computerSelect == 09 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p011, new Rectangle(650, 320, p011.Width / 2, p011.Height / 2), playerSelect == 10 ? Color.Red : computerSelect == 10 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p012, new Rectangle(650, 400, p012.Width / 2, p012.Height / 2), playerSelect == 11 ? Color.Red : computerSelect == 11 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p013, new Rectangle(650, 480, p013.Width / 2, p013.Height / 2), playerSelect == 12 ? Color.Red : computerSelect == 12 ? Color.Yellow : Color.White);
            spriteBatch.Draw(p014, new Rectangle(650, 560, p014.Width / 2, p014.Height / 2), playerSelect == 13 ? Color.Red : computerSelect == 13 ? Color.Yellow : Color.White);

            // The grid batch closes here because each of the selection branches below opens and
            // closes its own batch.
            spriteBatch.End();

            //player selection model change depending on p2 selection
            if (playerSelect == 0)
            {
                // Each player branch maps one index to a model asset and a name card. Both
                // playerPaddle and playerPaddle1 get the same model, and the card is drawn at full
                // texture size at (50, 580). The model is loaded and applied again on every call
                // while the index stays the same. An index outside 0–13 matches no branch and
                // leaves both paddles with whatever model they had.
                Model testModel = content.Load<Model>(@"Content\Models\airmoo");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(kingreno, new Rectangle(50, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            // These are separate ifs rather than else-ifs, but at most one can match, because none
            // of them changes playerSelect.
            if (playerSelect == 1)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airLadyT");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(pinks, new Rectangle(50, 580, pinks.Width, pinks.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (playerSelect == 2)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airfivea");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(bubbs, new Rectangle(50, 580, bubbs.Width, bubbs.Height),
                      new Color(1.0f, 1.0f, 1.0f));
                spriteBatch.End();
            }
            // Index 3 follows the same pattern of one asset name for both player paddles and one
            // card at (50, 580).
            if (playerSelect == 3)
            {
                Model testModel = content.Load<Model>(@"Content\Models\aireleven");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(vinda, new Rectangle(50, 580, vinda.Width, vinda.Height),
                      new Color(1.0f, 1.0f, 1.0f));
                spriteBatch.End();
            }
            if (playerSelect == 4)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airhip");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(flash, new Rectangle(50, 580, flash.Width, flash.Height),
                      new Color(1.0f, 1.0f, 1.0f));
                spriteBatch.End();
            }
            if (playerSelect == 5)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airfour");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(chieftan, new Rectangle(50, 580, chieftan.Width, chieftan.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (playerSelect == 6)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airone");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(airun, new Rectangle(50, 580, airun.Width, airun.Height),
                     new Color(1.0f, 1.0f, 1.0f));
                spriteBatch.End();
            }
            if (playerSelect == 7)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airthree");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(prime, new Rectangle(50, 580, prime.Width, prime.Height),
                      new Color(1.0f, 1.0f, 1.0f));
                spriteBatch.End();
            }
            if (playerSelect == 8)
            {
                // The asset name is not the same as the card's texture name, so the mapping from
                // index to model can only be read from these branches.
                Model testModel = content.Load<Model>(@"Content\Models\airtwelve");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(silver, new Rectangle(50, 580, silver.Width, silver.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();

            }
            if (playerSelect == 9)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airtwoc");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(spike, new Rectangle(50, 580, spike.Width, spike.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (playerSelect == 10)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airten");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(cmd, new Rectangle(50, 580, cmd.Width, cmd.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (playerSelect == 11)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airsixa");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(legion, new Rectangle(50, 580, legion.Width, legion.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (playerSelect == 12)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airsevena");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(rushmore, new Rectangle(50, 580, rushmore.Width, rushmore.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            // Index 13 is the last player branch, and this grid has no cell for index 14.
            if (playerSelect == 13)
            {
                Model testModel = content.Load<Model>(@"Content\Models\airnine");
                playerPaddle.Initialize(testModel);
                playerPaddle1.Initialize(testModel);

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(tetzoo, new Rectangle(50, 580, tetzoo.Width, tetzoo.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }

            // This trial path applies when whichplay is anything other than 2. It pins the
            // computer to index 0 and loads that model once. Setting comselected makes this block
            // skip on later calls and lights the computer's ready banner further down.
            if (whichplay != 2 && Guide.IsTrialMode && comselected == false)
            {
                //Computer selection
                computerSelect = 0; //Set the comp to default character when in trial
                // In trial play the opponent uses the same model asset as player index 0.
                Model testModel = content.Load<Model>(@"Content\Models\airmoo");
                computerPaddle.Initialize(testModel);
                computerPaddle1.Initialize(testModel);

                comselected = true;
            }

            // Outside trial, with no second human player, the computer shows random picks until
            // its settle timer expires and its pick differs from the player's.
            if (whichplay != 2 && !Guide.IsTrialMode)
            {
                // A new threshold is drawn on each call, an integer from 5 to 149 (Next excludes
                // its upper bound). elapsedSel is therefore compared against a freshly drawn value
                // each time, not one fixed delay.
                comseltime = comseltimeRand.Next(5, 150); //Random time for computer selection

                if (comselected == false)
                {
                    // elapsedSel grows only while the computer has not settled, and it is measured
                    // in the same seconds as the threshold.
                    elapsedSel += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // When the timer passes the threshold, the computer settles only if its
                    // current pick differs from the player's. If the two match, comselected stays
                    // false and the shuffle goes on, with the timer restarting from the amount
                    // left over.
                    if (elapsedSel >= comseltime)
                    {
                        if (computerSelect != playerSelect)
                        {
                            comselected = true; //Stop the selection once the computer's pick differs from the player's
                        }
                        // One Shot sfx for rand char selection
                        if (computerSelect == 00)
                        {
                            // Each time the threshold is crossed, the sound for the current pick
                            // plays at volume 0.5 with no pitch shift or pan and no looping. It
                            // plays whether or not the pick was accepted.
                            kingrenosfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 01)
                        {
                            pinkssfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 02)
                        {
                            bubbssfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 03)
                        {
                            vindasfx.Play(.50f, 0.0f, 0.0f, false);
                        }

                        if (computerSelect == 04)
                        {
                            flashsfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 05)
                        {
                            chieftansfx.Play(.50f, 0.0f, 0.0f, false);
                        }

                        if (computerSelect == 06)
                        {
                            airunsfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 07)
                        {
                            primesfx.Play(.50f, 0.0f, 0.0f, false);
                        }

                        if (computerSelect == 08)
                        {
                            silversfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 09)
                        {
                            // Index 9 is the one pick that plays at the lower volume of 0.3.
                            spikesfx.Play(.30f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 10)
                        {
                            cmdsfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 11)
                        {
                            legionsfx.Play(.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 12)
                        {
                            rushmoresfx.Play(0.50f, 0.0f, 0.0f, false);
                        }
                        if (computerSelect == 13)
                        {
                            tetzoosfx.Play(0.50f, 0.0f, 0.0f, false);
                        }
                        // The random draw below never produces 14, but the forward skip can push a
                        // locked 13 up to 14, and this branch covers that value.
                        if (computerSelect == 14)
                        {
                            laff.Play(0.50f, 0.0f, 0.0f, false);
                        }

                        // Subtracting the threshold instead of zeroing the timer carries any
                        // overshoot forward. For example, a threshold of 40 crossed at 40.02
                        // leaves 0.02 toward the next wait.
                        elapsedSel -= comseltime;
                    }

                    // A separate accumulator sets the shuffle speed, so changing picks every 0.6
                    // seconds does not depend on the settle timer.
                    elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

                    if (elapsedTime >= 0.6f)
                    {
                        // Next(0, 14) yields 0 to 13, one value per fighter. Subtracting 0.6 rather
                        // than zeroing keeps the cadence steady when a frame overshoots.
                        computerSelect = computerSelectRand.Next(00, 14); //Set a random character for comp each 0.6f
                        elapsedTime -= 0.6f; //random comp character with rand sound!
                    }
                    // The ifs from here on form a forward skip over locked characters. Each is a
                    // plain if checked in order, so when a flag is false the index is bumped and
                    // the next if sees the new value in the same pass. Example: computerSelect = 4
                    // with c005 false and c006 true becomes 5, and airfour is loaded. A locked 13
                    // becomes 14, which no branch loads, so the paddles keep their previous model.
                    if (computerSelect == 00)
                    {
                        if (c001 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airmoo");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            // The skip only moves forward and does not wrap around. Several locked
                            // cells in a row are all passed in one call, because each later if
                            // sees the bumped value.
                            computerSelect += 1;
                        }
                    }

                    if (computerSelect == 01)
                    {
                        if (c002 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airLadyT");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;
                        }
                    }

                    if (computerSelect == 02)
                    {
                        if (c003 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airfivea");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;
                        }
                    }

                    // From index 3 on the comparisons drop the leading zero. The values are the
                    // same integers as the 00–02 forms above.
                    if (computerSelect == 3)
                    {
                        if (c004 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\aireleven");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;
                        }
                    }

                    if (computerSelect == 4)
                    {
                        if (c005 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airhip");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;
                        }

                    }

                    if (computerSelect == 5)
                    {
                        if (c006 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airfour");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;
                        }
                    }

                    if (computerSelect == 6)
                    {
                        if (c007 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airone");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                    if (computerSelect == 7)
                    {
                        if (c008 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airthree");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                    if (computerSelect == 8)
                    {
                        if (c009 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airtwelve");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                    if (computerSelect == 9)
                    {
                        if (c010 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airtwoc");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                    if (computerSelect == 10)
                    {
                        if (c011 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airten");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                    if (computerSelect == 11)
                    {
                        if (c012 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airsixa");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                    if (computerSelect == 12)
                    {
                        if (c013 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airsevena");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                    // Index 13 is the end of the chain. If c014 is false here, computerSelect
                    // becomes 14, and no card or model branch in this method handles that value.
                    if (computerSelect == 13)
                    {
                        if (c014 == true)
                        {
                            Model testModel = content.Load<Model>(@"Content\Models\airnine");
                            computerPaddle.Initialize(testModel);
                            computerPaddle1.Initialize(testModel);
                        }
                        else
                        {
                            computerSelect += 1;

                        }
                    }

                }
            }


            // When whichplay is 2, computerSelect is not changed by any timer or random draw here.
            // Only the same forward skip over locked characters adjusts it, and the matching model
            // is loaded on every call.
            if (whichplay == 2) //Player Computer selection
            {
                if (computerSelect == 00)
                {
                    if (c001 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airmoo");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        // As in the timed path, a locked index moves on to the next if in this
                        // chain within the same call. For example, 0 with c001 false and c002 true
                        // ends up loading airLadyT.
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 01)
                {
                    if (c002 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airLadyT");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }

                }

                if (computerSelect == 02)
                {
                    if (c003 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airfivea");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;
                    }

                }

                if (computerSelect == 3)
                {
                    if (c004 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\aireleven");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;
                    }

                }

                if (computerSelect == 4)
                {
                    if (c005 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airhip");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;
                    }

                }

                if (computerSelect == 5)
                {
                    if (c006 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airfour");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;
                    }

                }

                if (computerSelect == 6)
                {
                    if (c007 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airone");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 7)
                {
                    if (c008 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airthree");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 8)
                {
                    if (c009 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airtwelve");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 9)
                {
                    if (c010 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airtwoc");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 10)
                {
                    if (c011 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airten");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 11)
                {
                    if (c012 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airsixa");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 12)
                {
                    if (c013 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airsevena");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        computerSelect += 1;

                    }
                }

                if (computerSelect == 13)
                {
                    if (c014 == true)
                    {
                        Model testModel = content.Load<Model>(@"Content\Models\airnine");
                        computerPaddle.Initialize(testModel);
                        computerPaddle1.Initialize(testModel);
                    }
                    else
                    {
                        // A locked 13 becomes 14 here too, and no model is loaded for it in this
                        // branch.
                        computerSelect += 1;
                    }
                }

            }


            //Player1 or Player2 start
            bScale = gameTime.TotalGameTime.Milliseconds / 200.0f;
            // TotalGameTime.Milliseconds is only the 0–999 part of the total time, so bScale runs
            // from 0 to about 5 once per second. Clamping to 0–1 and truncating to int leaves 0
            // for the first 199 ms and 1 for the rest. For example, 150 ms gives 0.75, which
            // becomes 0, and 600 ms gives 3, which becomes 1. Prompts drawn at scale 0 are not
            // visible, so they blink once a second.
            bScale = (int)MathHelper.Clamp(bScale, 0, 1);
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // The push prompt shows for the player once they have joined (selectionp1) and until
            // they lock a pick (p1selected).
            if (p1selected == false && selectionp1 == true)
            {
                spriteBatch.Draw(pushA, new Vector2(135, 100), null,
                    new Color(255, 255, 255, 255), 0, new Vector2(pushA.Width / 2, pushA.Height / 2), bScale, 0, 0);
            }
            // With a second human (whichplay 2), the same blinking prompt shows on the right while
            // that side has joined but has not settled.
            if (comselected == false && whichplay == 2 && selectioncom == true)
            {
                spriteBatch.Draw(pushA, new Vector2(1180, 110), null,
                    new Color(255, 255, 255, 255), 0, new Vector2(pushA.Width / 2, pushA.Height / 2), bScale, 0, 0);
            }

            spriteBatch.End();

            // The ready banners mark locked sides: the left one for the player and the right one
            // once comselected is set. comselected is also set directly by the trial path and the
            // Level 14 path.
            if (p1selected)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(ready2, new Rectangle(110, 300, ready1.Width, ready1.Height),
                       new Color(1.0f, 1.0f, 1.0f));
                spriteBatch.End();
            }
            if (comselected)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(ready1, new Rectangle(810, 300, ready2.Width, ready2.Height),
                       new Color(1.0f, 1.0f, 1.0f));
                spriteBatch.End();
            }

            // The computer's name card mirrors the player's, at (750, 580). Every computer card
            // below is sized from the kingreno texture, so they all share one size. Index 14
            // matches none of these branches.
            if (computerSelect == 00)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(kingreno, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 01)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(pinks, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 02)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(bubbs, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 03)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(vinda, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 04)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(flash, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 05)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(chieftan, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 06)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(airun, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 07)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(prime, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 08)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(silver, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 09)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(spike, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 10)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(cmd, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 11)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(legion, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 12)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(rushmore, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }
            if (computerSelect == 13)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(tetzoo, new Rectangle(750, 580, kingreno.Width, kingreno.Height),
                      new Color(1.0f, 1.0f, 1.0f));

                spriteBatch.End();
            }

            // This overlay pass draws on the same grid cells. Unlocked cells draw their overlay
            // texture untinted. Locked cells draw it tinted black, which turns its opaque pixels
            // into a dark silhouette over the portrait.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            //Draw Selectable Characters
            if (c001 == true)
            {
                spriteBatch.Draw(p001s, new Rectangle(560, 80, p001.Width / 2, p001.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p001s, new Rectangle(560, 80, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c002 == true)
            {
                spriteBatch.Draw(p002s, new Rectangle(560, 160, p002.Width / 2, p002.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                // For locked cells the rectangle takes its width and height from p001 rather than
                // from that cell's own portrait.
                spriteBatch.Draw(p002s, new Rectangle(560, 160, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c003 == true)
            {
                spriteBatch.Draw(p003s, new Rectangle(560, 240, p003.Width / 2, p003.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p003s, new Rectangle(560, 240, p001.Width / 2, p001.Height / 2), Color.Black);

            }
            if (c004 == true)
            {
                spriteBatch.Draw(p004s, new Rectangle(560, 320, p004.Width / 2, p004.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p004s, new Rectangle(560, 320, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c005 == true)
            {
                spriteBatch.Draw(p005s, new Rectangle(560, 400, p005.Width / 2, p005.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p005s, new Rectangle(560, 400, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c006 == true)
            {
                spriteBatch.Draw(p006s, new Rectangle(560, 480, p006.Width / 2, p006.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p006s, new Rectangle(560, 480, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c007 == true)
            {
                spriteBatch.Draw(p007s, new Rectangle(560, 560, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p007s, new Rectangle(560, 560, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c008 == true)
            {
                spriteBatch.Draw(p008s, new Rectangle(650, 80, p008.Width / 2, p008.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p008s, new Rectangle(650, 80, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c009 == true)
            {
                spriteBatch.Draw(p009s, new Rectangle(650, 160, p009.Width / 2, p009.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p009s, new Rectangle(650, 160, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c010 == true)
            {
                spriteBatch.Draw(p010s, new Rectangle(650, 240, p010.Width / 2, p010.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p010s, new Rectangle(650, 240, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c011 == true)
            {
                spriteBatch.Draw(p011s, new Rectangle(650, 320, p011.Width / 2, p011.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p011s, new Rectangle(650, 320, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c012 == true)
            {
                spriteBatch.Draw(p012s, new Rectangle(650, 400, p012.Width / 2, p012.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p012s, new Rectangle(650, 400, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            if (c013 == true)
            {
                spriteBatch.Draw(p013s, new Rectangle(650, 480, p013.Width / 2, p013.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p013s, new Rectangle(650, 480, p001.Width / 2, p001.Height / 2), Color.Black);

            }

            // c014 gates the last cell, at (650, 560), which matches the index-13 end of the skip
            // chain.
            if (c014 == true)
            {
                spriteBatch.Draw(p014s, new Rectangle(650, 560, p014.Width / 2, p014.Height / 2), new Color(255, 255, 255));
            }
            else
            {
                spriteBatch.Draw(p014s, new Rectangle(650, 560, p001.Width / 2, p001.Height / 2), Color.Black);

            }
            spriteBatch.End();

            //ALL CHARACTERS SELECTED TIGER ARMY!~~~
            if (Level == 14)
            {
                // While Level is 14, each call redraws the bonus opponent. A large p015 image is
                // drawn at twice p001's size at (490, 200), and the shadow card sits where the
                // computer's card would go.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(p015, new Rectangle(490, 200, p001.Width * 2, p001.Height * 2),
                       new Color(255, 255, 255));
                // Once 14 is set, it matches none of the computer card or model branches above on
                // later calls, so nothing there replaces the bonus model.
                computerSelect = 14; //When all characters are selected we have an army of Tigers!
                // Setting comselected lights the computer's ready banner and keeps the timed
                // shuffle from running on later calls.
                comselected = true;
                spriteBatch.Draw(shadow, new Rectangle(730, 580, shadow.Width, shadow.Height),
                       new Color(255, 255, 255));
                spriteBatch.End();

                // The bonus model is loaded and applied on every call while Level is 14, the same
                // way the regular branches work.
                Model testModel = content.Load<Model>(@"Content\Models\aireight");
                computerPaddle.Initialize(testModel);
                // This 0.6 replaces the 0.4 set earlier in this call and is the value the next
                // Draw uses. computerPaddle1 receives the model but no scale change here.
                computerPaddle.rscale = 0.6f; //This model is drawn larger than the others

                Model testModel1 = content.Load<Model>(@"Content\Models\aireight");
                computerPaddle1.Initialize(testModel1);

                // The table model and skybox are fields, not locals, so switching them to the
                // Space scene and the Colors skybox changes state that lasts beyond this call.
                hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\Space"));
                hockeyTable.rscale = 1f;
                SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\Colors");
            }

            //Start button prompts
            if (selectionp1 == false)
            {
               
                // The player start prompt shows until the player joins. Its origin is a third of
                // AButton's size, and it blinks with bScale.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(p1start, new Vector2(250, 220), null,
                    new Color(255, 255, 255, 255), 0, new Vector2(AButton.Width / 3, AButton.Height / 3), bScale, 0, 0);
                spriteBatch.End();
            }
            // When whichplay is 2, the second start prompt sits on the right at (950, 220) until
            // that side joins.
            if (whichplay == 2 && selectioncom == false)
            {

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(p2start, new Vector2(950, 220), null,
                    new Color(255, 255, 255, 255), 0, new Vector2(AButton.Width / 3, AButton.Height / 3), bScale, 0, 0);
                spriteBatch.End();
            }
            // When whichplay is 3, the second start prompt goes on the left at (250, 510), below
            // the player's prompt.
            if (whichplay == 3 && selectioncom == false)
            {

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                spriteBatch.Draw(p2start, new Vector2(250, 510), null,
                    new Color(255, 255, 255, 255), 0, new Vector2(AButton.Width / 3, AButton.Height / 3), bScale, 0, 0);
                spriteBatch.End();
            }


            // In trial play a 330×90 black box at (130, 475) sits behind two lines of text. The
            // notice shows on every call while trial mode is on, whatever the selection state.
            if (Guide.IsTrialMode == true) //Alert Player of Trial mode!
            {

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(Black, new Rectangle(130, 475, 330, 90), Color.Black);

                spriteBatch.DrawString(mTimeM, string.Format("TRIAL mODe"),
           new Vector2(175, 480), Color.White);
                spriteBatch.DrawString(mTimeM, string.Format("Select Airun"),
          new Vector2(155, 515), Color.White);
                spriteBatch.End();
            }

            #region widescreen stuff
            // Setting the viewport captured at the start again keeps the one-viewport rule this
            // method began with.
            graphics.GraphicsDevice.Viewport = viewport;

            #endregion


        }
        #endregion

    }
}
