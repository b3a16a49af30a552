/*
 * Draws one frame of the match screen and advances several pieces of shared game state while doing
 * so. A sky sphere is drawn first, then the lit 3D table, puck, paddles, optional missiles and
 * ring, then their flattened shadows and an animated logo. After that, a series of SpriteBatch
 * passes layers the heads-up display on top: screen-space particles, lives icons, two health bars,
 * the clock and scores, character portraits, a speedometer, a cycling fading portrait, goal
 * banners and the level title. When mMainState is Paused, a pause overlay is drawn last so it
 * covers everything. Drawing also writes state: ring spawn timing and position, logo scale and
 * spin, paddle MaxVelocity, the dog fade stage, goalBannerTime and LevelOpacity.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AirPlay
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Per-frame render of the match. Fixed per-frame steps such as logo growth, ring spin and
        /// dog opacity are not scaled by elapsed time, so those animations run faster at higher
        /// frame rates. Ring spawning, goal banners and the level fade use gameTime seconds
        /// instead.
        /// </summary>
        private void DrawMainScreen(GameTime gameTime)
        {
            // Viewport is a struct, so vp is a local copy. Changing vp.X below leaves the device
            // untouched until vp is assigned back near the end of the method. vp is also used to
            // project paddle positions for the goal banners.
            Viewport vp = graphics.GraphicsDevice.Viewport;

            // Clearing colour and depth together gives the sky and models a fresh depth buffer to
            // test against.
            graphics.GraphicsDevice.Clear(Color.Black);
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            graphics.GraphicsDevice.Viewport = vp;
            vp.X = 0;

            // The sky sphere's texture is bound first, then every mesh part is pointed at
            // SkySphereEffect. This means the model renders with this effect and not with whatever
            // effect it was loaded with.
            SkySphereEffect.Parameters["SkyboxTexture"].SetValue(SkyboxTexture);
            foreach (ModelMesh mesh in SkySphere.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                    part.Effect = SkySphereEffect;
            }
            // The camera matrices are refreshed every frame so the sky follows the current view.
            SkySphereEffect.Parameters["ViewMatrix"].SetValue(camera.view);
            SkySphereEffect.Parameters["ProjectionMatrix"].SetValue(camera.projection);

            // The sky is drawn before any other geometry, so the table and paddles overwrite it
            // wherever they overlap.
            foreach (ModelMesh mesh in SkySphere.Meshes)
                mesh.Draw();
            // Counter-clockwise culling is set here for all of the 3D models drawn after the sky.
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            // Random.Next returns a value from 5 up to 99, and it is redrawn every frame, so the
            // spawn threshold changes while elapsedRing accumulates.
            ringtime = ringRand.Next(5, 100);
            // elapsedRing collects real seconds across frames. The spawn check below compares it
            // against the current ringtime.
            elapsedRing += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // A ring appears only once enough time has built up and the puck is moving at speed 50
            // or more. For example, with ringtime 7, elapsedRing 7.02 and puck speed 80, a ring
            // spawns and elapsedRing drops to 0.02.
            if (elapsedRing >= ringtime && puck.Velocity.Length()>=50f)
            {
                // Three separate generators pick the raw X, the height and the raw Z. X is drawn
                // from -155 to 154, height from 0 to 39, and Z from -230 to 229.
                Random ppe = new Random();
                Random r1 = new Random();
                Random r3 = new Random();
                float x = ppe.Next(-155, 155);
                float rot = r1.Next(0, 40);
                float z = r3.Next(-230, 230);
                // X and Z are each scaled by a fresh fraction in [0, 1), which pulls spawn points
                // toward the table centre. For example, x = 120 with fraction 0.25 gives X = 30.
                // The Y value is taken directly from rot.
                Ring.Position=new Vector3( x * (float)rand.NextDouble(), rot, z * (float)rand.NextDouble());
                
                ringactive = true;
                // Subtracting ringtime, instead of zeroing, keeps any leftover seconds toward the
                // next spawn.
                elapsedRing -= ringtime;
            }
            // The scale and spin are applied every frame, even while the ring is hidden. A newly
            // spawned ring therefore picks up the accumulated rotationy.
            Ring.rscale = 5;
            Ring.rotationy += 0.5f;
                // A ring whose X and Z are both exactly 0 is hidden. This happens when both raw
                // draws, or both scaling fractions, come out as zero.
                if (Ring.Position.X==0&&Ring.Position.Z==0)
                {
                    ringactive = false;
                }
           
            // These states prepare the device for the 3D models. Opaque blending, depth testing
            // and wrapping linear sampling are set before the table and paddles are drawn.
            graphics.GraphicsDevice.BlendState = BlendState.Opaque;
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            graphics.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            // Each particle system receives this frame's view and projection, so its particles
            // line up with the models drawn below.
            explosionParticles.SetCamera(camera.view, camera.projection);
            
            explosionSmokeParticles.SetCamera(camera.view, camera.projection);

            projectileTrailParticles.SetCamera(camera.view, camera.projection);
            smokePlumeParticles.SetCamera(camera.view, camera.projection);
            fireParticles.SetCamera(camera.view, camera.projection);

            // This fixed light position feeds only the shadow matrix built further down.
            lightPos = new Vector3(100, 100, 100);

            // The identity world matrix draws each model at its own position. The final argument
            // is true for this lit pass and false in the shadow pass.
            Matrix mat = Matrix.Identity;
                // The table is drawn only in the lit pass and gets no shadow of its own.
                hockeyTable.Draw(gameTime, mat, camera.projection, camera.view, true);
                puck.Draw(gameTime, mat, camera.projection, camera.view, true);
                playerPaddle.Draw(gameTime, mat, camera.projection, camera.view, true);
                playerPaddle1.Draw(gameTime, mat, camera.projection, camera.view, true);

                computerPaddle.Draw(gameTime, mat, camera.projection, camera.view, true);
                computerPaddle1.Draw(gameTime, mat, camera.projection, camera.view, true);
                // Missiles and the ring join both passes only while their flags are set.
                if (missilesalive)
                {
                    missiles.Draw(gameTime, mat, camera.projection, camera.view, true);
                }
                if (ringactive)
                {
                    Ring.Draw(gameTime, mat, camera.projection, camera.view, true);
                }
                // shadows

                mat = Matrix.CreateShadow(Vector3.Normalize(lightPos), lightPlane);
                // Matrix.CreateShadow flattens geometry onto lightPlane along the normalized light
                // direction. Each object is drawn a second time as its shadow, after the lit pass.
                puck.Draw(gameTime, mat, camera.projection, camera.view, false);
                playerPaddle.Draw(gameTime, mat, camera.projection, camera.view, false);
                playerPaddle1.Draw(gameTime, mat, camera.projection, camera.view, false);
                computerPaddle.Draw(gameTime, mat, camera.projection, camera.view, false);
                computerPaddle1.Draw(gameTime, mat, camera.projection, camera.view, false);
                if (ringactive)
                {
                    Ring.Draw(gameTime,mat,camera.projection,camera.view,false);
                }
                if (missilesalive)
                {
                    missiles.Draw(gameTime, mat, camera.projection, camera.view, false);
                }


                // The logo is drawn with the identity world matrix, not the shadow matrix.
                mat = Matrix.Identity;

                // The logo animates in three stages keyed on rscale. Up to 1.2 it grows by 0.005
                // per frame. Above 1.2 and up to 1.5 it grows by 0.01 and spins 0.45 per frame.
                // Above 1.5 and up to 7 it grows by 0.05 with rotation reset. Past 7 it is no
                // longer drawn. Each check reads rscale after the previous branch has changed it,
                // so on the frame that crosses a boundary both branches run.
                if (LogoGo.rscale <= 1.2f)
                {
                    LogoGo.rscale += 0.005f;
                    // Z is set equal to the scale, so the logo moves along Z as it grows. For
                    // example, rscale 1.0 places it at (0, 40, 1.0).
                    LogoGo.Position = new Vector3(0, 40, LogoGo.rscale);
                    LogoGo.Draw(gameTime, mat, camera.projection, camera.view, true);

                }
                // From 1.2 to 1.5 at 0.01 per frame takes about 30 frames.
                if (LogoGo.rscale > 1.2f && LogoGo.rscale <= 1.5f)
                {
                    LogoGo.rotationy += 0.45f;
                    LogoGo.rscale += 0.01f;
                    LogoGo.Position = new Vector3(0, 40, LogoGo.rscale);
                    LogoGo.Draw(gameTime, mat, camera.projection, camera.view, true);

                }
                // From 1.5 to 7 at 0.05 per frame takes about 110 frames. Setting rotationy to 0
                // snaps the logo back to face front after spinning.
                if (LogoGo.rscale > 1.5f && LogoGo.rscale <= 7)
                {
                    LogoGo.rotationy = 0;
                    LogoGo.rscale += 0.05f;
                    LogoGo.Position = new Vector3(0, 40, LogoGo.rscale);
                    LogoGo.Draw(gameTime, mat, camera.projection, camera.view, true);

                }



                // The plain Begin call uses default sprite settings for the particle pass.
                spriteBatch.Begin();

                // Screen-space particles; each used entry is drawn at its origin plus its offset.
                // Type 1 picks its tint from clr 0 to 4. Types 2 and 3 share one tint.
                if (existingparticles > 0)
                {
                    // The loop counter i is a field, not a local, and it ends this loop equal to
                    // part.Count. Entries whose used flag is false are skipped, but they are still
                    // part of the iteration.
                    for (i = 0; i < part.Count; i++)
                    {
                        if (part[i].used)
                        {
                            // The screen position is the particle's origin plus its current
                            // offset. Rotation and size come from each entry and are applied
                            // around the texture's top-left corner.
                            Vector2 particlepos = new Vector2(part[i].xyorg.X + part[i].xyoffset.X, part[i].xyorg.Y + part[i].xyoffset.Y);
                            // For type 1, a clr value outside 0 to 4 matches no branch, so the
                            // particle is not drawn.
                            if (part[i].type == 1)
                            {
                                if (part[i].clr == 0)
                                {
                                    spriteBatch.Draw(particletexture, particlepos, null, new Color(150, 75, 50, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0f);
                                }
                                if (part[i].clr == 1)
                                {
                                    spriteBatch.Draw(particletexture, particlepos, null, new Color(20, 150, 150, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0f);
                                }
                                if (part[i].clr == 2)
                                {
                                    spriteBatch.Draw(particletexture, particlepos, null, new Color(0, 255, 0, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0f);
                                }
                                if (part[i].clr == 3)
                                {
                                    spriteBatch.Draw(particletexture, particlepos, null, new Color(200, 200, 200, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0f);
                                }
                                if (part[i].clr == 4)
                                {
                                    spriteBatch.Draw(particletexture, particlepos, null, new Color(200, 100, 200, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0f);
                                }
                            }
                            if (part[i].type == 2)
                            {
                               spriteBatch.Draw(particletexture, particlepos, null, new Color(211, 10, 50, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0f);
                            }
                            if (part[i].type == 3)
                            {
                                spriteBatch.Draw(particletexture, particlepos, null, new Color(211, 10, 50, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0f);
                            }
                        }
                    }
                }
                spriteBatch.End();
                // Dividing the millisecond part of the clock (0 to 999) by 500 gives 0 to 1.998.
                // Clamping to 1 and truncating to int leaves 0 for the first half of each second
                // and 1 for the second half. For example, 250 ms gives 0 (hidden) and 750 ms gives
                // 1 (shown), which makes scale-based sprites blink.
                bScale = gameTime.TotalGameTime.Milliseconds / 500f;
                bScale = (int)MathHelper.Clamp(bScale, 0, 1);
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                // lives1 controls the icons on the right, starting at x = 770, and lives controls
                // the icons on the left, starting at x = 480. Values of 3 and 2 draw fixed 20 by
                // 20 icons. A value of 1 draws one icon at its own position that blinks via bScale
                // and rotates by bRotation. Any other value draws none.
                if (lives1 == 3)
                {
                    spriteBatch.Draw(bullet, new Rectangle(770, 70, 20, 20), Color.Black);
                    spriteBatch.Draw(bullet, new Rectangle(800, 70, 20, 20), Color.Black);
                    spriteBatch.Draw(bullet, new Rectangle(830, 70, 20, 20), Color.Black);
                }
                if (lives1 == 2)
                {
                    spriteBatch.Draw(bullet, new Rectangle(770, 70, 20, 20), Color.Black);
                    spriteBatch.Draw(bullet, new Rectangle(800, 70, 20, 20), Color.Black);
                }
                if (lives1 == 1)
                {
                    spriteBatch.Draw(bullet, bPosition1, null, Color.Black, bRotation, bOrigin, bScale, SpriteEffects.None, 0f);
                }
                if (lives == 3)
                {
                    spriteBatch.Draw(bullet, new Rectangle(480, 70, 20, 20), Color.Black);
                    spriteBatch.Draw(bullet, new Rectangle(450, 70, 20, 20), Color.Black);
                    spriteBatch.Draw(bullet, new Rectangle(420, 70, 20, 20), Color.Black);
                }
                if (lives == 2)
                {
                    spriteBatch.Draw(bullet, new Rectangle(480, 70, 20, 20), Color.Black);
                    spriteBatch.Draw(bullet, new Rectangle(450, 70, 20, 20), Color.Black);
                }
                if (lives == 1)
                {
                    spriteBatch.Draw(bullet, bPosition2, null, Color.Black, bRotation, bOrigin, bScale, SpriteEffects.None, 0f);
                }
                spriteBatch.End();

                // The two health values run in opposite directions. The left "died" graphic
                // appears when mCurrentHealth reaches 850 or more, and the right one when
                // mCurrentHealth1 falls to 150 or less. Both blink with bScale.
                if (mCurrentHealth >= 850)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    spriteBatch.Draw(died, new Vector2(250, 200), null, new Color(255, 255, 255, 255), 0f, new Vector2(died.Width / 2, died.Height / 2), bScale, SpriteEffects.None, 0f);
                    spriteBatch.End();
                }
                if (mCurrentHealth1 <= 150)
                {
                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    spriteBatch.Draw(died, new Vector2(1030, 200), null, new Color(255, 255, 255, 255), 0f, new Vector2(died.Width / 2, died.Height / 2), bScale, SpriteEffects.None, 0f);
                    spriteBatch.End();
                }

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                // The left bar's background turns red once mCurrentHealth is 700 or more. A black
                // fill then covers it from the left in proportion to that value.
                if (mCurrentHealth >= 700)
                {
                    spriteBatch.Draw(mHealthBar, new Rectangle(300, 43, 200, 25), new Rectangle(0, 45, mHealthBar.Width, 44), Color.Red);
                }
                else
                {
                    spriteBatch.Draw(mHealthBar, new Rectangle(300, 43, 200, 25), new Rectangle(0, 45, mHealthBar.Width, 44), Color.GreenYellow);
                }

                // The fill width is 200 × health / 1000 pixels. For example, health 700 gives 140
                // pixels. Source rows 45 to 88 of the bar texture are the fill, and rows 0 to 43
                // are the frame drawn on top.
                spriteBatch.Draw(mHealthBar, new Rectangle(300, 43, (int)(200 * (mCurrentHealth / 1000.0)), 25), new Rectangle(0, 45, mHealthBar.Width, 44), Color.Black);
                spriteBatch.Draw(mHealthBar, new Rectangle(300, 43, 200, 25), new Rectangle(0, 0, mHealthBar.Width, 44), Color.White);


                // The right bar is the reverse of the left: a black background with a coloured
                // fill proportional to mCurrentHealth1. The fill turns red at 300 or less.
                spriteBatch.Draw(mHealthBar1, new Rectangle(770, 43, 200, 25), new Rectangle(0, 45, mHealthBar1.Width, 44), Color.Black);
                if (mCurrentHealth1 <= 300)
                {
                    spriteBatch.Draw(mHealthBar1, new Rectangle(770, 43, (int)(200 * (mCurrentHealth1 / 1000.0)), 25), new Rectangle(0, 45, mHealthBar1.Width, 44), Color.Red);
                }
                else
                {
                    spriteBatch.Draw(mHealthBar1, new Rectangle(770, 43, (int)(200 * (mCurrentHealth1 / 1000.0)), 25), new Rectangle(0, 45, mHealthBar1.Width, 44), Color.GreenYellow);
                }

                spriteBatch.Draw(mHealthBar1, new Rectangle(770, 43, 200, 25), new Rectangle(0, 0, mHealthBar1.Width, 44), Color.White);


                // Each text is drawn twice, red one pixel up and left and then white on top, which
                // gives a drop-shadow look. The clock shows minutes and seconds padded to two
                // digits each, for example 02:05.
                spriteBatch.DrawString(mTime, string.Format("{0:00}:{1:00}", mGameTimeRemaining.Minutes, mGameTimeRemaining.Seconds), new Vector2(529, 29), Color.Red);
                spriteBatch.DrawString(mTime, string.Format("{0:00}:{1:00}", mGameTimeRemaining.Minutes, mGameTimeRemaining.Seconds), new Vector2(530, 30), Color.White);


                // "{000}" is format item 0 with no format string, so the score prints without zero
                // padding. For example, 7 prints as "7".
                spriteBatch.DrawString(mTimeM, string.Format("{000}", playerScore), new Vector2(364, 4), Color.Red);
                spriteBatch.DrawString(mTimeM, string.Format("{000}", playerScore), new Vector2(365, 5), Color.White);
                spriteBatch.DrawString(mTimeM, string.Format("{000}", computerScore), new Vector2(799, 4), Color.Red);
                spriteBatch.DrawString(mTimeM, string.Format("{000}", computerScore), new Vector2(800, 5), Color.White);

                // playerSelect from 0 to 13 chooses the portrait and name images and also sets
                // playerPaddle.MaxVelocity every frame. Any other value draws no portrait and
                // leaves the speed unchanged. Portrait rectangles are sized at half a portrait
                // texture's dimensions, and name images at a third of their own.
                if (playerSelect == 0)
                {
                    spriteBatch.Draw(p001, new Rectangle(215, 20, p001.Width / 2, p001.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(kingreno, new Rectangle(200, 95, kingreno.Width / 3, kingreno.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 110;
                }
                if (playerSelect == 1)
                {
                    spriteBatch.Draw(p002, new Rectangle(215, 20, p001.Width / 2, p001.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(pinks, new Rectangle(200, 95, pinks.Width / 3, pinks.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 160;
                }
                if (playerSelect == 2)
                {
                    spriteBatch.Draw(p003, new Rectangle(215, 20, p002.Width / 2, p002.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(bubbs, new Rectangle(200, 95, bubbs.Width / 3, bubbs.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 120;
                }
                if (playerSelect == 3)
                {
                    spriteBatch.Draw(p004, new Rectangle(215, 20, p003.Width / 2, p003.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(vinda, new Rectangle(200, 95, vinda.Width / 3, vinda.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 140;
                }
                if (playerSelect == 4)
                {
                    spriteBatch.Draw(p005, new Rectangle(215, 20, p004.Width / 2, p004.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(flash, new Rectangle(200, 95, flash.Width / 3, flash.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 160;
                }
                if (playerSelect == 5)
                {
                    spriteBatch.Draw(p006, new Rectangle(215, 20, p005.Width / 2, p005.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(chieftan, new Rectangle(200, 95, chieftan.Width / 3, chieftan.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 160;
                }
                if (playerSelect == 6)
                {
                    spriteBatch.Draw(p007, new Rectangle(215, 20, p006.Width / 2, p006.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(airun, new Rectangle(200, 95, airun.Width / 3, airun.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 180;
                }
                if (playerSelect == 7)
                {
                    spriteBatch.Draw(p008, new Rectangle(215, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(prime, new Rectangle(200, 95, prime.Width / 3, prime.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 120;
                }
                if (playerSelect == 8)
                {
                    spriteBatch.Draw(p009, new Rectangle(215, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(silver, new Rectangle(200, 95, silver.Width / 3, silver.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 120;
                }
                if (playerSelect == 9)
                {
                    spriteBatch.Draw(p010, new Rectangle(215, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(spike, new Rectangle(200, 95, spike.Width / 3, spike.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 190;
                }
                if (playerSelect == 10)
                {
                    spriteBatch.Draw(p011, new Rectangle(215, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(cmd, new Rectangle(200, 95, cmd.Width / 3, cmd.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 180;
                }
                if (playerSelect == 11)
                {
                    spriteBatch.Draw(p012, new Rectangle(215, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(legion, new Rectangle(200, 95, legion.Width / 3, legion.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 110;
                }
                if (playerSelect == 12)
                {
                    spriteBatch.Draw(p013, new Rectangle(215, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(rushmore, new Rectangle(200, 95, rushmore.Width / 3, rushmore.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 190;
                }
                if (playerSelect == 13)
                {
                    spriteBatch.Draw(p014, new Rectangle(215, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(tetzoo, new Rectangle(200, 95, tetzoo.Width / 3, tetzoo.Height / 3), new Color(255, 255, 255));
                    playerPaddle.MaxVelocity = 150;
                }
                // computerSelect works like playerSelect but allows one more value, 14, which
                // gives the top speed of 250. Only computerPaddle's limit is set here;
                // computerPaddle1 is left untouched. Name images use per-character X offsets on
                // the right.
                if (computerSelect == 0)
                {
                    spriteBatch.Draw(p001, new Rectangle(980, 20, p001.Width / 2, p001.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(kingreno, new Rectangle(950, 95, kingreno.Width / 3, kingreno.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 110;
                }
                if (computerSelect == 1)
                {

                    spriteBatch.Draw(p002, new Rectangle(980, 20, p001.Width / 2, p001.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(pinks, new Rectangle(960, 95, pinks.Width / 3, pinks.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 160;
                }
                if (computerSelect == 2)
                {

                    spriteBatch.Draw(p003, new Rectangle(980, 20, p002.Width / 2, p002.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(bubbs, new Rectangle(955, 95, bubbs.Width / 3, bubbs.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 120;
                }
                if (computerSelect == 3)
                {

                    spriteBatch.Draw(p004, new Rectangle(980, 20, p003.Width / 2, p003.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(vinda, new Rectangle(960, 95, vinda.Width / 3, vinda.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 140;
                }
                if (computerSelect == 4)
                {

                    spriteBatch.Draw(p005, new Rectangle(980, 20, p004.Width / 2, p004.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(flash, new Rectangle(955, 95, flash.Width / 3, flash.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 160;
                }
                if (computerSelect == 5)
                {

                    spriteBatch.Draw(p006, new Rectangle(980, 20, p005.Width / 2, p005.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(chieftan, new Rectangle(910, 95, chieftan.Width / 3, chieftan.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 160;
                }
                if (computerSelect == 6)
                {

                    spriteBatch.Draw(p007, new Rectangle(980, 20, p006.Width / 2, p006.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(airun, new Rectangle(960, 95, airun.Width / 3, airun.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 180;
                }
                if (computerSelect == 7)
                {

                    spriteBatch.Draw(p008, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(prime, new Rectangle(960, 95, prime.Width / 3, prime.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 120;
                }
                if (computerSelect == 8)
                {

                    spriteBatch.Draw(p009, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(silver, new Rectangle(945, 95, silver.Width / 3, silver.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 120;
                }
                if (computerSelect == 9)
                {

                    spriteBatch.Draw(p010, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(spike, new Rectangle(960, 95, spike.Width / 3, spike.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 190;
                }
                if (computerSelect == 10)
                {

                    spriteBatch.Draw(p011, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(cmd, new Rectangle(990, 95, cmd.Width / 3, cmd.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 180;
                }
                if (computerSelect == 11)
                {

                    spriteBatch.Draw(p012, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(legion, new Rectangle(945, 95, legion.Width / 3, legion.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 110;
                }
                if (computerSelect == 12)
                {

                    spriteBatch.Draw(p013, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(rushmore, new Rectangle(910, 95, rushmore.Width / 3, rushmore.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 190;
                }
                if (computerSelect == 13)
                {

                    spriteBatch.Draw(p014, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(tetzoo, new Rectangle(940, 95, tetzoo.Width / 3, tetzoo.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 150;
                }
                if (computerSelect == 14)
                {

                    spriteBatch.Draw(p015, new Rectangle(980, 20, p007.Width / 2, p007.Height / 2), new Color(255, 255, 255));
                    spriteBatch.Draw(shadow, new Rectangle(940, 95, shadow.Width / 3, shadow.Height / 3), new Color(255, 255, 255));
                    computerPaddle.MaxVelocity = 250;
                }
                spriteBatch.End();

                // scalar is the ratio of the window size to 1280 by 720. At exactly 1280 by 720 it
                // is (1, 1), so the needle is drawn at native size with its base at y = 540.
                Vector2 scalar = new Vector2(Window.ClientBounds.Width / 1280f,
                    Window.ClientBounds.Height / 720f);

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                spriteBatch.Draw(speedo, new Rectangle(1038, 485, speedo.Width / 3, speedo.Height / 3), new Color(255, 255, 255));
                // The needle angle is −90° plus speed/150 × 115°. Speed 0 points it at −90°, speed
                // 75 at −32.5°, and speed 150 at +25°. From 150 upward the needle turns red. Its
                // origin is the bottom centre, so it pivots at its base.
                if (puck.Velocity.Length() >= 150)
                {
                    spriteBatch.Draw(speedArrow, new Rectangle(1104, 580 - (int)(40 * scalar.Y), (int)(speedArrow.Width * scalar.X), (int)(speedArrow.Height * scalar.Y)), null, Color.Red,
                        -MathHelper.ToRadians(90) + MathHelper.ToRadians(puck.Velocity.Length() / 150 * 115),
                        new Vector2(speedArrow.Width / 2, speedArrow.Height), SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.Draw(speedArrow, new Rectangle(1104, 580 - (int)(40 * scalar.Y), (int)(speedArrow.Width * scalar.X), (int)(speedArrow.Height * scalar.Y)), null, Color.White,
                        -MathHelper.ToRadians(90) + MathHelper.ToRadians(puck.Velocity.Length() / 150 * 115),
                        new Vector2(speedArrow.Width / 2, speedArrow.Height), SpriteEffects.None, 0);
                }
                // Both copies of the rounded speed are drawn at the same spot at alpha 150 and
                // double scale. The white copy is drawn over the red one.
                spriteBatch.DrawString(mTimeM, String.Format("{0:0}", puck.Velocity.Length()), new Vector2(1045, 560), new Color(255, 0, 0, 150), 0, new Vector2(1.0f), 2, SpriteEffects.None, 0);
                spriteBatch.DrawString(mTimeM, String.Format("{0:0}", puck.Velocity.Length()), new Vector2(1045, 560), new Color(255, 255, 255, 150), 0, new Vector2(1.0f), 2, SpriteEffects.None, 0);

                // dogOpacity is clamped to 0 to 250 and cast to byte before the fade state machine
                // runs.
                dogOpacity = (byte)MathHelper.Clamp(dogOpacity, 0, 250);

                // dog cycles through four stages, 0 → 1 → 2 → 3 → 0. dog001 fades in by 10 per
                // frame to 250, then fades out by 5 to 0, and dog002 does the same. The equality
                // checks rely on these steps landing exactly on 250 and 0 from 0. For example, 25
                // steps of 10 reach 250.
                if (dog == 0)
                {
                    if (dogOpacity <= 250)
                    {
                        dogOpacity += 10;
                        spriteBatch.Draw(dog001, new Vector2(250, 580), null, new Color((byte)255, (byte)255, (byte)255, dogOpacity), 0f, new Vector2(dog001.Width, dog001.Height), 1.0f, SpriteEffects.None, 0f);
                    }


                    if (dogOpacity == 250)
                    {
                        // Because the next stage's block is checked later in the same frame, the
                        // switching frame also runs one fade-out step. So 250 becomes 245 and the
                        // image is drawn twice.
                        dog = 1;
                    }
                }
                if (dog == 1)
                {
                    if (dogOpacity >= 0)
                    {
                        dogOpacity -= 5;
                        spriteBatch.Draw(dog001, new Vector2(250, 580), null, new Color((byte)255, (byte)255, (byte)255, dogOpacity), 0f, new Vector2(dog001.Width, dog001.Height), 1.0f, SpriteEffects.None, 0f);
                    }


                    if (dogOpacity == 0)
                    {
                        // When the fade reaches 0, stage 2 runs in the same frame and immediately
                        // raises the opacity back to 10.
                        dog = 2;
                    }
                }

                if (dog == 2)
                {
                    if (dogOpacity <= 250)
                    {
                        dogOpacity += 10;
                        spriteBatch.Draw(dog002, new Vector2(250, 580), null, new Color((byte)255, (byte)255, (byte)255, dogOpacity), 0f, new Vector2(dog002.Width, dog002.Height), 1.0f, SpriteEffects.None, 0f);
                    }


                    if (dogOpacity == 250)
                    {
                        dog = 3;
                    }
                }
                if (dog == 3)
                {
                    if (dogOpacity >= 0)
                    {
                        dogOpacity -= 5;
                        spriteBatch.Draw(dog002, new Vector2(250, 580), null, new Color((byte)255, (byte)255, (byte)255, dogOpacity), 0f, new Vector2(dog002.Width, dog002.Height), 1.0f, SpriteEffects.None, 0f);
                    }


                    if (dogOpacity == 0)
                    {
                        // Stage 0's block sits earlier in the method, so this wrap back to 0 takes
                        // effect on the next frame.
                        dog = 0;
                    }
                }
                spriteBatch.End();

                // Opac is clamped to 0 to 255 here but is not otherwise used in this method.
                Opac = MathHelper.Clamp(Opac, 0, 255);
                // bScale is recomputed with the same half-second blink used for the lives icons.
                bScale = gameTime.TotalGameTime.Milliseconds / 500f;
                bScale = (int)MathHelper.Clamp(bScale, 0, 1);

                // playerGoal and computerGoal share goalBannerTime. Each banner shows for 3
                // seconds, then clears its flag and resets the timer. If both flags are set, the
                // timer advances twice per frame.
                if (playerGoal)
                {
                    // Frame time is added before the 3-second check, so the banner is drawn for at
                    // most about 3 seconds after playerGoal is set.
                    goalBannerTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (goalBannerTime <= 3)
                    {
                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        // vp.Project maps the paddle's world position to screen pixels. The text
                        // is offset right by 1/25 of the viewport width and up by 1/25 of its
                        // height; on a 1280-wide view that is about 51 pixels right.
                        Vector3 p = vp.Project(playerPaddle.Position, camera.projection, camera.view, Matrix.Identity);
                        spriteBatch.DrawString(mTimeM, string.Format("11110111011"), new Vector2(p.X + vp.Width / 25, p.Y - vp.Height / 25), new Color(255, 0, 0, 255), 0, new Vector2(10.0f), 1.0f, SpriteEffects.None, 0);
                        // Both goal images are anchored by their bottom-right corner at (1000,
                        // 350). comGoal blinks on top of playGoal through bScale.
                        spriteBatch.Draw(playGoal, new Vector2(1000, 350), null, new Color(255, 255, 255, 255), 0f, new Vector2(playGoal.Width, playGoal.Height), 1.0f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(comGoal, new Vector2(1000, 350), null, new Color(255, 255, 255, 255), 0f, new Vector2(playGoal.Width, playGoal.Height), bScale, SpriteEffects.None, 0f);
                        spriteBatch.End();
                    }
                    else
                    {
                        playerGoal = false;
                        goalBannerTime = 0;
                    }
                }

                if (computerGoal)
                {
                    // If playerGoal is also set, this adds to the same timer a second time in the
                    // same frame. A reset by either branch also clears the timer for the other.
                    goalBannerTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (goalBannerTime <= 3)
                    {
                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        // The computer paddle is projected and offset the same way as the player
                        // paddle.
                        Vector3 q = vp.Project(computerPaddle.Position, camera.projection, camera.view, Matrix.Identity);
                        spriteBatch.DrawString(mTimeM, string.Format("1001011101"), new Vector2(q.X + vp.Width / 25, q.Y - vp.Height / 25), new Color(0, 255, 255, 255), 0, new Vector2(10.0f), 1.0f, SpriteEffects.None, 0);
                        spriteBatch.Draw(playGoal, new Vector2(1000, 350), null, new Color(255, 255, 255, 255), 0f, new Vector2(playGoal.Width, playGoal.Height), 1.0f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(comGoal, new Vector2(1000, 350), null, new Color(255, 255, 255, 255), 0f, new Vector2(playGoal.Width, playGoal.Height), bScale, SpriteEffects.None, 0f);
                        spriteBatch.End();
                    }
                    else
                    {
                        computerGoal = false;
                        goalBannerTime = 0;
                    }
                }

                // LevelOpacity is reduced by the running total of elapsed time, not by this
                // frame's time alone, so the fade speeds up. At 60 fps, after 60 frames the total
                // reduction is about (1 + 2 + … + 60)/60 ≈ 30.5.
                elapsedLevelScene += (float)gameTime.ElapsedGameTime.TotalSeconds;
                LevelOpacity -= elapsedLevelScene;
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                // The level number's alpha is 15 below the scene title's, so the number fades out
                // slightly ahead of it.
                spriteBatch.DrawString(mTime, string.Format("Level: {0}", Level), new Vector2(470, 200), new Color(0, 0, 255, (int)(LevelOpacity - 15)));
                // sceneSelect values 0 to 13 are paired two per title, and 14 has a title of its
                // own. The X positions are set per title.
                if (sceneSelect == 8 || sceneSelect == 11)
                {
                    spriteBatch.DrawString(mTime, string.Format("CHAOS CASTLE"), new Vector2(350, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }
                if (sceneSelect == 4 || sceneSelect == 10)
                {
                    spriteBatch.DrawString(mTime, string.Format("CAPITAL CITY"), new Vector2(350, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }
                if (sceneSelect == 5 || sceneSelect == 3)
                {
                    spriteBatch.DrawString(mTime, string.Format("ARTIC ANTICS"), new Vector2(350, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }
                if (sceneSelect == 1 || sceneSelect == 13)
                {
                    spriteBatch.DrawString(mTime, string.Format("   OKINAWA"), new Vector2(400, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }
                if (sceneSelect == 6 || sceneSelect == 12)
                {
                    spriteBatch.DrawString(mTime, string.Format("TRIGAMMA STADIUM"), new Vector2(300, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }
                if (sceneSelect == 0 || sceneSelect == 9)
                {
                    spriteBatch.DrawString(mTime, string.Format("MOUNTAIN MAYHEM"), new Vector2(310, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }
                if (sceneSelect == 2 || sceneSelect == 7)
                {
                    spriteBatch.DrawString(mTime, string.Format("PIRATE PLEASURE"), new Vector2(310, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }
                if (sceneSelect == 14)
                {
                    spriteBatch.DrawString(mTime, string.Format("AURORA AURA"), new Vector2(340, 350), new Color(255, 255, 255, (int)LevelOpacity));
                }


                spriteBatch.End();
                // Assigning vp back gives the device this method's copy of the viewport, including
                // X = 0.
                graphics.GraphicsDevice.Viewport = vp;
                // Only Paused adds drawing. Running falls through with nothing more drawn, and any
                // other state is ignored.
                switch (mMainState)
                {
                    case MainState.Paused:
                        {
                            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                            // The wall texture is stretched over the preferred window size,
                            // covering the match behind the pause menu.
                            spriteBatch.Draw(wall, new Rectangle(0, 0, preferredWindowWidth, preferredWindowHeight), new Rectangle(0, 0, wall.Width, wall.Height), Color.White);

                            // bRotation advances by 0.02 radians per second. It is shared with the
                            // blinking one-life icons, so their rotation also changes while the
                            // game is paused.
                            bRotation += (float)(gameTime.ElapsedGameTime.TotalSeconds * 0.02);
                            // CharBG is drawn as a 1500-pixel square at alpha 25, pivoting on its
                            // centre at (640, 360) so it rotates in place behind the menu.
                            spriteBatch.Draw(CharBG, new Rectangle(640, 360, 1500, 1500), null, new Color(255, 255, 255, 25), bRotation, new Vector2(CharBG.Width / 2, CharBG.Height / 2), SpriteEffects.None, 0f);
                            double radians = gameTime.TotalGameTime.TotalSeconds;
                            // sway runs between -1 and 1 with a period of about 6.28 s. Below,
                            // it shifts the line sprites' origins by up to 2% of their size.
                            float sway = (float)Math.Sin(radians);
                            spriteBatch.DrawString(mTime, string.Format("Paused"), new Vector2(490, 320), Color.Red);
                            // The pause prompts use the same half-second on/off blink as the lives
                            // icons.
                            bScale = gameTime.TotalGameTime.Milliseconds / 500f;
                            bScale = (int)MathHelper.Clamp(bScale, 0, 1);
                            spriteBatch.Draw(AButton, new Vector2(590, 240), null, new Color(255, 255, 255, 255), 0f, new Vector2(AButton.Width / 3, AButton.Height / 3), bScale, SpriteEffects.None, 0f);

                            spriteBatch.Draw(triSmall, new Vector2(1060, 675), null, new Color(255, 255, 255, 255), 0f, new Vector2(triSmall.Width, triSmall.Height), 1.5f, SpriteEffects.None, 0f);
                            spriteBatch.Draw(infobutt, new Rectangle(1030, 500, infobutt.Width, infobutt.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(infobutt.Width, infobutt.Height), SpriteEffects.None, 0f);
                               spriteBatch.Draw(howbutt, new Rectangle(1030, 400, howbutt.Width, howbutt.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(howbutt.Width, howbutt.Height), SpriteEffects.None, 0f);


                            // The Y and X prompts are placed at the same anchors as the how-to and
                            // info buttons, so each prompt blinks over its button.
                            spriteBatch.Draw(pushY, new Vector2(1030, 400), null, new Color(255, 255, 255, 255), 0f, new Vector2(pushY.Width, pushY.Height), bScale, SpriteEffects.None, 0f);
                            spriteBatch.Draw(pushX, new Vector2(1030, 500), null, new Color(255, 255, 255, 255), 0f, new Vector2(pushX.Width, pushX.Height), bScale, SpriteEffects.None, 0f);
                            spriteBatch.Draw(hold, new Rectangle(1075, 450, hold.Width, hold.Height), null, new Color(255, 255, 255, 155), 0f, new Vector2(hold.Width, hold.Height), SpriteEffects.None, 0f);

                            // At sway = 1 the origin moves by 2% of the sprite's size. For
                            // example, a 500-pixel-wide sprite shifts by 10 pixels, so the lines
                            // drift gently.
                            spriteBatch.Draw(toplines, new Rectangle(630, 160, toplines.Width, toplines.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(toplines.Width * (sway / 50f), toplines.Height * (sway / 50f)), SpriteEffects.None, 0f);
                            spriteBatch.Draw(bottomlines, new Rectangle(100, 450, bottomlines.Width, bottomlines.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(bottomlines.Width * (sway / 50f), bottomlines.Height * (sway / 50f)), SpriteEffects.None, 0f);
                            spriteBatch.Draw(buttExit, new Rectangle(650, 700, buttExit.Width, buttExit.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(buttA.Width, buttA.Height), SpriteEffects.None, 0f);

                            spriteBatch.End();

                            // In trial mode, a blinking purchase prompt is added on top of the
                            // pause menu.
                            if (Guide.IsTrialMode)
                            {
                                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                                spriteBatch.Draw(buttB, new Vector2(850, 450), null, new Color(255, 255, 255, 255), 0f, new Vector2(buttB.Width, buttB.Height), bScale, SpriteEffects.None, 0f);
                                spriteBatch.Draw(buyit, new Vector2(850, 650), null, new Color(255, 255, 255, 255), 0f, new Vector2(buyit.Width, buyit.Height), bScale, SpriteEffects.None, 0f);
                                spriteBatch.End();
                            }
                            // While X or Y is held on pad1, a full-texture image is drawn from the
                            // top-left after the menu, covering it for as long as the button stays
                            // down.
                            if (pad1.Buttons.X == ButtonState.Pressed)
                            {
                                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                                spriteBatch.Draw(gamePad, new Rectangle(0, 0, gamePad.Width, gamePad.Height), Color.White);
                                spriteBatch.End();
                            }
                            if (pad1.Buttons.Y == ButtonState.Pressed)
                            {
                                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                                spriteBatch.Draw(howto, new Rectangle(0, 0, howto.Width, howto.Height), Color.White);
                                spriteBatch.End();
                            }

                            break;

                        }
                    // While running, the HUD drawn above is all there is; no overlay is added.
                    case MainState.Running:
                        {

                            break;
                        }
                }
                
            }
        }
        
    }
