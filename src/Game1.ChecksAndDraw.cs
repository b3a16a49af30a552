/*
 * Runs the per-frame input checks for pausing, the title menu, the game-over screen and the
 * high-score screen, tracks lives and the end of a match, and draws whichever screen is current.
 * Each update-side method reads the current player's pad into pad1 and compares it with oldpad1,
 * so a button counts once, on the frame it goes from released to pressed. Each then copies pad1
 * into oldpad1 before it returns, and that copy has to stay after the tests or presses repeat or
 * get lost. Screens change by assigning mCurrentScreen and mTitleState, which Draw reads to pick a
 * drawing method. CheckLives feeds CheckForGameOver, which moves play to the game-over screen,
 * where the level is advanced or reset and the next screen is chosen.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace AirPlay
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Runs once per frame during a match. It handles the trial-mode purchase prompt on B,
        /// leaving from pause with Back or Space, and the pause toggle on Start or Space.
        /// </summary>
        private void CheckForPause(KeyboardState theKeyboard, GameTime gameTime)
        {
            // pad1 is read fresh for the current player, while oldpad1 still holds the previous
            // frame's read, so the comparisons below see a new press.
            pad1 = GamePad.GetState(CurrentPlayer);

            // In trial mode a fresh B press leads toward buying: a player not signed in to Live
            // gets the sign-in screen, and one who is signed in gets the marketplace.
            if (Guide.IsTrialMode)
            {
                if (oldpad1.Buttons.B == ButtonState.Released)
                {
                    if (pad1.Buttons.B == ButtonState.Pressed)
                    {
                        // SignedInGamers is indexed by the controller, and the entry is null when
                        // no profile is signed in on that pad. The null check comes first so the
                        // property reads after it are only reached with a gamer.
                        SignedInGamer signedInGamer = Gamer.SignedInGamers[CurrentPlayer];

                        if (signedInGamer == null || !signedInGamer.IsSignedInToLive)
                        {
                            // Opens the sign-in guide with one pane, without limiting it to online
                            // profiles.
                            Guide.ShowSignIn(1, false);
                        }
                        else if (signedInGamer.Privileges.AllowPurchaseContent && !Guide.IsVisible && Guide.IsTrialMode)
                        {
                            // The marketplace opens only if the profile may buy content and the
                            // guide isn't already showing, so holding B doesn't stack requests.
                            Guide.ShowMarketplace(CurrentPlayer);
                        }
                    }
                }
            }

            if (mMainState == MainState.Paused)
            {
                // While paused, a fresh Back (or Space) press leaves the match for character select
                // and restarts the game. This check runs before the Start toggle below.
                if (theKeyboard.IsKeyDown(Keys.Space) && oldKeyboard.IsKeyUp(Keys.Space) || oldpad1.Buttons.Back == ButtonState.Released && pad1.Buttons.Back == ButtonState.Pressed)
                {
                    back.Play(.5f, 0, 0, false);
                    newPlay = true;
                    mCurrentScreen = Screen.Char; 
                    RestartGame(gameTime);
                    // The same Space press must not reach the pause toggle below.
                    oldpad1 = pad1;
                    return;
                }
            }

            // Pausing and resuming share one button. Running becomes Paused, and Paused becomes
            // Running after the media player resumes. Other states ignore the press.
            if (theKeyboard.IsKeyDown(Keys.Space) && oldKeyboard.IsKeyUp(Keys.Space) || oldpad1.Buttons.Start == ButtonState.Released && pad1.Buttons.Start == ButtonState.Pressed)
            {
                if (mMainState == MainState.Running)
                {
                    mMainState = MainState.Paused;
                }
                else if (mMainState == MainState.Paused)
                {
                    MediaPlayer.Resume();
                    mMainState = MainState.Running;
                }
            }

            // Stored last so the next frame compares against this frame's buttons.
            oldpad1 = pad1;

        }

        /// <summary>
        /// Runs on the title screen. It decides which controller owns the menu and flips between
        /// the title and options views on Start or Enter.
        /// </summary>
        private void CheckMenu(KeyboardState theKeyboard)
        {
            // All four pads are scanned, and any holding Start or B becomes CurrentPlayer. If
            // several do, the highest index wins because it is assigned last. If none do,
            // CurrentPlayer keeps its value.
            for (int Index = 0; Index < 4; Index++)
            {
                PlayerIndex IndexedPlayer = ((PlayerIndex)Index);
                GamePadState GamePadStateA = GamePad.GetState(IndexedPlayer);
                if (GamePadStateA.IsButtonDown(Buttons.Start) || GamePadStateA.IsButtonDown(Buttons.B))
                {
                    this.CurrentPlayer = IndexedPlayer;
                }
            }

            // Read after the scan so the edge test below uses the pad just chosen.
            pad1 = GamePad.GetState(CurrentPlayer);

            // Start counts only on the frame it goes from released to pressed, judged against
            // oldpad1, so a held button moves the menu one state. Enter is judged the same way
            // against oldKeyboard.
            if (theKeyboard.IsKeyDown(Keys.Enter) && oldKeyboard.IsKeyUp(Keys.Enter) || oldpad1.Buttons.Start == ButtonState.Released && pad1.Buttons.Start == ButtonState.Pressed)
            {
                select.Play(.5f, 0, 0, false);

                // Start alternates between Runtitle and Options. In any other title state the
                // select sound plays but the state stays.
                if (mTitleState == TitleState.Runtitle)
                {
                    mTitleState = TitleState.Options;
                }
                else if (mTitleState == TitleState.Options)
                {
                    mTitleState = TitleState.Runtitle;
                }
            }

            oldpad1 = pad1;

        }

        /// <summary>
        /// Runs each frame on the game-over screen. It starts a random song once, settles the level
        /// from the finished match once, and on A (or Space) picks the next screen.
        /// </summary>
        private void UpdateGameOverScreen(KeyboardState theKeyboard, GameTime gameTime)
        {
            // The keyboard argument is replaced by a fresh read, so the caller's snapshot is not
            // used.
            theKeyboard = Keyboard.GetState();
            pad1 = GamePad.GetState(CurrentPlayer);

            // playingsong works as a one-shot request. A song starts and the flag is cleared, so
            // later frames on this screen don't restart the music.
            if (playingsong == true)
            {
                // Next(9) returns 0 through 8, one value per track below, so each of the nine
                // songs is equally likely.
                Random random = new Random();
                int randomint = random.Next(9);

                if (randomint == 0)
                {
                    MediaPlayer.Play(ballistix);
                }
                if (randomint == 1)
                {
                    MediaPlayer.Play(atomix);
                }
                if (randomint == 2)
                {
                    MediaPlayer.Play(bassix);
                }
                if (randomint == 3)
                {
                    MediaPlayer.Play(breaks);
                }
                if (randomint == 4)
                {
                    MediaPlayer.Play(downlow);
                }
                if (randomint == 5)
                {
                    MediaPlayer.Play(funk);
                }
                if (randomint == 6)
                {
                    MediaPlayer.Play(oceania);
                }
                if (randomint == 7)
                {
                    MediaPlayer.Play(pind);
                }
                if (randomint == 8)
                {
                    MediaPlayer.Play(valentine);
                }

                // Repeat keeps the chosen song looping for as long as the screen stays up.
                MediaPlayer.IsRepeating = true;

                playingsong = false;

            }


            // levelUp makes this scoring run once per match. With whichplay equal to 2 or in trial
            // mode it is skipped and Level keeps its value.
            if (levelUp == true && whichplay != 2 && !Guide.IsTrialMode)
            {
                // A win with both life counters at 1 or more raises the level, for example 12 to 9
                // with lives 2 and lives1 1. A loss, a tie or either counter at 0 resets it to 1.
                // The two conditions are exact opposites, so exactly one applies.
                if (playerScore > computerScore && lives >= 1 && lives1 >= 1)
                {
                    Level++;
                }
                if (playerScore < computerScore || playerScore == computerScore || lives < 1 || lives1 < 1)
                {
                    Level = 1;
                }
                
                // totalScore gains this match's playerScore whether the match was won or lost.
                totalScore += playerScore;
                levelUp = false;
            }

            // Space is tested as held rather than as a fresh press, while A needs a
            // released-to-pressed change.
            if (theKeyboard.IsKeyDown(Keys.Space) || oldpad1.Buttons.A == ButtonState.Released && pad1.Buttons.A == ButtonState.Pressed)
            {
                // Going back to the title makes all fourteen character flags true again.
                if (Level == 1 || whichplay == 2 || Guide.IsTrialMode)
                {
                    newPlay = true;
                    c001 = true;
                    c002 = true;
                    c003 = true;
                    c004 = true;
                    c005 = true;
                    c006 = true;
                    c007 = true;
                    c008 = true;
                    c009 = true;
                    c010 = true;
                    c011 = true;
                    c012 = true;
                    c013 = true;
                    c014 = true;

                    mCurrentScreen = Screen.Title;
                    mTitleState = TitleState.Runtitle;
                }

                // For levels 2 to 14, the flag matching each side's pick is cleared: select index
                // n clears flag n+1, so 0 clears c001 and 13 clears c014. Flags stay cleared
                // across levels until the title branch above resets them. When whichplay is 2 at
                // such a level, both branches run and this one's screen assignment is the one that
                // remains.
                if (Level >= 2 && Level <= 14)
                {
                    if (playerSelect == 0 || computerSelect == 0)
                    {
                        c001 = false;
                    }
                    if (playerSelect == 1 || computerSelect == 1)
                    {
                        c002 = false;
                    }
                    if (playerSelect == 2 || computerSelect == 2)
                    {
                        c003 = false;
                    }
                    if (playerSelect == 3 || computerSelect == 3)
                    {
                        c004 = false;
                    }
                    if (playerSelect == 4 || computerSelect == 4)
                    {
                        c005 = false;
                    }
                    if (playerSelect == 5 || computerSelect == 5)
                    {
                        c006 = false;
                    }
                    if (playerSelect == 6 || computerSelect == 6)
                    {
                        c007 = false;
                    }
                    if (playerSelect == 7 || computerSelect == 7)
                    {
                        c008 = false;
                    }
                    if (playerSelect == 8 || computerSelect == 8)
                    {
                        c009 = false;
                    }
                    if (playerSelect == 9 || computerSelect == 9)
                    {
                        c010 = false;
                    }
                    if (playerSelect == 10 || computerSelect == 10)
                    {
                        c011 = false;
                    }
                    if (playerSelect == 11 || computerSelect == 11)
                    {
                        c012 = false;
                    }
                    if (playerSelect == 12 || computerSelect == 12)
                    {
                        c013 = false;
                    }
                    if (playerSelect == 13 || computerSelect == 13)
                    {
                        c014 = false;
                    }

                    // The match state is restarted before the screen moves to character select for
                    // the next level.
                    RestartGame(gameTime);

                    mCurrentScreen = Screen.Char;
                }
                // From level 15 on, the match is restarted and the high-score screen follows
                // instead of another character pick.
                if (Level >= 15)
                {
                    RestartGame(gameTime);
                    mCurrentScreen = Screen.High;
                }
            }
            oldpad1 = pad1;
        }

        /// <summary>
        /// Waits on the high-score screen for Enter, A or Start, then returns to the title view.
        /// </summary>
        private void UpdateHighScreen(KeyboardState theKeyboard)
        {
            theKeyboard = Keyboard.GetState();
            pad1 = GamePad.GetState(CurrentPlayer);

            // Enter is tested as held, while A and Start need a fresh press on the current
            // player's pad.
            if (theKeyboard.IsKeyDown(Keys.Enter) || oldpad1.Buttons.A == ButtonState.Released && pad1.Buttons.A == ButtonState.Pressed || 
                oldpad1.Buttons.Start == ButtonState.Released && pad1.Buttons.Start == ButtonState.Pressed)
            {
                mCurrentScreen = Screen.Title;
                mTitleState = TitleState.Runtitle;
            }
            oldpad1 = pad1;
        }

        /// <summary>
        /// Turns a drained health bar into a lost life for either side, then checks whether the
        /// match is over. The two bars run in opposite directions: mCurrentHealth1 counts down to
        /// 0, and mCurrentHealth counts up to 1000.
        /// </summary>
        private void CheckLives()
        {
            // The tests have no else, but each one that takes a life refills health to 1000, so
            // the next test fails and only one life goes per call. For example, health1 at -20
            // with lives1 at 3 becomes lives1 2 and health1 1000.
            if (mCurrentHealth1 <= 0 && lives1 == 3)
            {
                die.Play(.3f, 0, 0, false);
                lives1 = 2;
                mCurrentHealth1 = 1000;
            }
            if (mCurrentHealth1 <= 0 && lives1 == 2)
            {
                die.Play(.3f, 0, 0, false);
                lives1 = 1;
                mCurrentHealth1 = 1000;
            }
            // On the last life health is not refilled. lives1 reaches 0, and the game-over check
            // below catches it.
            if (mCurrentHealth1 <= 0 && lives1 == 1)
            {
                die.Play(.3f, 0, 0, false);
                lives1 = 0;
            }
            // This side's bar costs a life on reaching 1000 and then resets to 0. For example,
            // 1005 with lives 2 becomes lives 1 and health 0.
            if (mCurrentHealth >= 1000 && lives == 3)
            {
                die.Play(.3f, 0, 0, false);
                lives = 2;
                mCurrentHealth = 0;
            }
            if (mCurrentHealth >= 1000 && lives == 2)
            {
                die.Play(.3f, 0, 0, false);
                lives = 1;
                mCurrentHealth = 0;
            }
            if (mCurrentHealth >= 1000 && lives == 1)
            {
                die.Play(.3f, 0, 0, false);
                lives = 0;
            }
            // Called on every pass, so a match that runs out of time also ends here even when no
            // life was lost.
            CheckForGameOver();
        }

        private void CheckForGameOver()
        {
            // Any one of these ends the match: the clock at or below zero, or either side's lives
            // at or below zero.
            if (mGameTimeRemaining <= new TimeSpan(0, 0, 0) || lives <= 0 || lives1 <= 0)
            {
                mCurrentScreen = Screen.GameOver;
            }
        }

        /// <summary>
        /// Clears to white, then hands the frame to the drawing method for the current screen.
        /// Screens clear again in their own colour. A screen value not listed draws only the white
        /// clear. base.Draw runs last so the game's components draw over the screen.
        /// </summary>
        protected override void Draw(GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.White);
            switch (mCurrentScreen)
            {
                case Screen.Splash:
                    DrawSplashScreen(gameTime);
                    break;
                case Screen.Title:
                    this.DrawTitleScreen(gameTime, this.camera);
                    break;
                case Screen.Char:
                    this.DrawCharScreen(gameTime);
                    break;
                case Screen.Main:
                    this.DrawMainScreen(gameTime);
                    break;
                case Screen.GameOver:
                    this.DrawGameOverScreen(gameTime);
                    break;
                case Screen.High:
                    this.DrawHighScreen(gameTime);
                    break;
            }
            base.Draw(gameTime);
        }

        private void DrawSplashScreen(GameTime gameTime)
        {
            // The splash screen overwrites the white clear with its own colour before its object
            // draws itself.
            graphics.GraphicsDevice.Clear(Color.CornflowerBlue);
            splash_screen.Draw(graphics, gameTime); 
        }

        /// <summary>
        /// Draws the title screen in layers: the loading overlays, then the sprite particles, then
        /// the 3D logo and characters, then the view for the current title state. In the options
        /// view it also runs the menu-cursor particle emitter. The viewport is saved at the start
        /// and put back at the end.
        /// </summary>
        private void DrawTitleScreen(GameTime gameTime, Camera camera)
        {
            Viewport viewport = graphics.GraphicsDevice.Viewport;
            this.fireParticles1.SetCamera(camera.view, camera.projection);
            // bRotation grows by 0.2 radians per second of frame time, about 0.0033 per frame at
            // 60 frames per second.
            this.bRotation = this.bRotation + (float)(gameTime.ElapsedGameTime.TotalSeconds * .2);
            graphics.GraphicsDevice.Clear(Color.Black);

            // The loading overlays show only while loading is false: load 1 shows the controller
            // picture and load 2 the how-to picture, both with the same caption.
            if (!loading)
            {
                if (load == 1)
                {
                    this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    this.spriteBatch.Draw(this.gamePad, new Rectangle(0, 0, gamePad.Width, gamePad.Height), Color.White);
                    this.spriteBatch.DrawString(this.mTime, string.Format("Loading A.I.R. Play", new object[0]), new Vector2(250f, 650f), Color.Yellow);
                    this.spriteBatch.End();
                }

                if (load == 2)
                {
                    graphics.GraphicsDevice.Clear(Color.Black);
                    this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    this.spriteBatch.Draw(this.howto, new Rectangle(0, 0, howto.Width, howto.Height), Color.White);
                    this.spriteBatch.DrawString(this.mTime, string.Format("Loading A.I.R. Play", new object[0]), new Vector2(250f, 650f), Color.White);
                    this.spriteBatch.End();
                }
            }

            // particleRotation is set fresh on every call, so each particle is always drawn at 1.1
            // radians.
            float particleRotation = 1;
            particleRotation = particleRotation + .1f;

            this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

            // The origin is the texture's centre, so each particle sits centred on its Position
            // and turns about its middle.
            foreach (Particle p in particles)
            {
                spriteBatch.Draw(particleTexture, p.Position, null, p.Color, particleRotation, new Vector2(particleTexture.Width / 2, particleTexture.Height / 2), 1f, SpriteEffects.None, 0f);
            }

            this.spriteBatch.End();

            double totalSeconds = gameTime.TotalGameTime.TotalSeconds;
            // SpriteBatch leaves its own device states behind. Depth testing, opaque blending,
            // wrapped sampling and back-face culling are reset here so the models below render
            // with depth and their textures intact.
            base.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            base.GraphicsDevice.BlendState = BlendState.Opaque;
            base.GraphicsDevice.SamplerStates[0] = SamplerState.LinearWrap;
            graphics.GraphicsDevice.DepthStencilState = DepthStencilState.Default;
            graphics.GraphicsDevice.Viewport = viewport;
            graphics.GraphicsDevice.RasterizerState = RasterizerState.CullCounterClockwise;
            Matrix identity = Matrix.Identity;
            // Each model is drawn before its position, scale and rotation are assigned. Because
            // the values are the same constants every frame, the scene still holds steady, and the
            // values set on one frame are the ones the next frame draws with.
            this.Logo.Draw(gameTime, identity, camera.projection, camera.view, true);
            this.Logo.Position = new Vector3(10f, 27f, -40f);
            this.Logo.rotationx = 1.5f;
            this.Logo.rotationy = .9f;
            this.Dude.Draw(gameTime, identity, camera.projection, camera.view, true);
            this.Dude.Position = new Vector3(-65f, -107f, -25f);
            this.Dude.rscale = 1.6f;
            this.Dude.rotationy = -2.4f;
            this.Dude1.Draw(gameTime, identity, camera.projection, camera.view, true);
            this.Dude1.Position = new Vector3(70f, -110f, -10f);
            this.Dude1.rscale = 1.6f;
            this.Dude1.rotationy = 2f;
            this.Dude2.Draw(gameTime, identity, camera.projection, camera.view, true);
            this.Dude2.Position = new Vector3(0f, -110f, 0f);
            this.Dude2.rscale = 15f;

            // sway runs between -1 and 1 over about 6.28 seconds. Dividing a texture size by
            // 50 gives an origin offset of up to 2 percent. For a 500-pixel-wide texture the lines
            // drift by plus or minus 10 pixels.
            float sway = (float)Math.Sin(totalSeconds);
            switch (mTitleState)
            {
                case TitleState.Runtitle:

                    // The buy prompt shows in trial mode only while loading is true, which is the
                    // reverse of the loading overlays' condition above.
                    if (Guide.IsTrialMode && loading)
                    {
                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        spriteBatch.Draw(buttB, new Vector2(850, 400), null, new Color(255, 255, 255, 255), 0f, new Vector2(buttB.Width, buttB.Height), 1.0f, SpriteEffects.None, 0f);
                        spriteBatch.Draw(buyit, new Vector2(850, 620), null, new Color(255, 255, 255, 255), 0f, new Vector2(buyit.Width, buyit.Height), 1.0f, SpriteEffects.None, 0f);
                        spriteBatch.End();
                    }

                    // elapsedTimeTitle keeps growing while this state is shown. The A prompt
                    // appears after 5 seconds and stays from then on.
                    elapsedTimeTitle += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (elapsedTimeTitle >= 5.0f)
                    {
                        // Milliseconds runs 0 to 999, so dividing by 500 gives 0 to about 2.
                        // Clamping and the int cast leave 0 below 500 ms and 1 from 500 ms on, so
                        // the A prompt is drawn at zero size for the first half of each second and
                        // at full size for the second half.
                        bScale = gameTime.TotalGameTime.Milliseconds / 500f;
                        bScale = (int)MathHelper.Clamp(bScale, 0f, 1f);

                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        // The origin at a third of the texture size shifts the prompt up and left
                        // of its anchor. Its alpha comes from gammaOpacity.
                        spriteBatch.Draw(AButton, new Vector2(600, 240), null, new Color(255, 255, 255, (int)gammaOpacity), 0f, new Vector2(AButton.Width / 3, AButton.Height / 3), bScale, SpriteEffects.None, 0f);
                        spriteBatch.Draw(triSmall, new Vector2(950, 650), null, new Color(255, 255, 255, 255), 0f, new Vector2(triSmall.Width, triSmall.Height), 1.0f, SpriteEffects.None, 0f);
                        spriteBatch.End();
                    }

                    break;

                case TitleState.Options:

                    // Dividing by 250 keeps the push prompts visible for longer: at 200 ms the
                    // value is 0.8, which becomes 0 and hides them, and at 300 ms it is 1.2, which
                    // becomes 1. They show for about three quarters of each second.
                    bScale = gameTime.TotalGameTime.Milliseconds / 250f;
                    bScale = (int)MathHelper.Clamp(bScale, 0f, 1f);

                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    // The wall texture is stretched to the full preferred window width in a band
                    // 400 pixels tall starting at y 180.
                    spriteBatch.Draw(this.wall, new Rectangle(0, 180, preferredWindowWidth, 400), new Rectangle(0, 0, wall.Width, wall.Height), Color.White);
                    spriteBatch.End();

                    spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                    spriteBatch.Draw(toplines, new Rectangle(630, 160, toplines.Width, toplines.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(toplines.Width * (sway / 50f), toplines.Height * (sway / 50f)), SpriteEffects.None, 0f);
                    spriteBatch.Draw(bottomlines, new Rectangle(100, 450, bottomlines.Width, bottomlines.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(bottomlines.Width * (sway / 50f), bottomlines.Height * (sway / 50f)), SpriteEffects.None, 0f);

                    // With the origin at the full texture size, the given point becomes the
                    // sprite's bottom-right corner, so both buttons are right-aligned on x 1030.
                    spriteBatch.Draw(infobutt, new Rectangle(1030, 500, infobutt.Width, infobutt.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(infobutt.Width, infobutt.Height), SpriteEffects.None, 0f);
                    spriteBatch.Draw(howbutt, new Rectangle(1030, 400, howbutt.Width, howbutt.Height), null, new Color(255, 255, 255, 255), 0f, new Vector2(howbutt.Width, howbutt.Height), SpriteEffects.None, 0f);
                    // The blinking X and Y prompts use the same anchors as the info and how-to
                    // buttons, so each sits over its button.
                    spriteBatch.Draw(pushY, new Vector2(1030f, 400f), null, new Color(255, 255, 255, 255), 0f, new Vector2(pushY.Width, pushY.Height), bScale, SpriteEffects.None, 0f);
                    spriteBatch.Draw(pushX, new Vector2(1030f, 500f), null, new Color(255, 255, 255, 255), 0f, new Vector2(pushX.Width, pushX.Height), bScale, SpriteEffects.None, 0f);
                    // Alpha 155 draws the hold hint partly see-through.
                    spriteBatch.Draw(hold, new Rectangle(1075, 450, hold.Width, hold.Height), null, new Color(255, 255, 255, 155), 0f, new Vector2(hold.Width, hold.Height), SpriteEffects.None, 0f);

                    spriteBatch.End();


                    if (Guide.IsTrialMode)
                    {
                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                        spriteBatch.DrawString(this.mTimeM, string.Format("TRIAL mODe - Arcade 1P Only", new object[0]), new Vector2(250f, 210f), Color.Red);
                        spriteBatch.End();
                    }

                    // The menu object draws itself with the shared batch, outside any Begin/End
                    // pair here.
                    m.Draw(spriteBatch);

                    spriteBatch.Begin();

                    // Only slots marked used are drawn. A slot's position is its origin plus its
                    // offset. The loop counter i is a field, not a local.
                    if (existingparticles > 0)
                    {
                        for (i = 0; i < part.Count; i++)
                        {

                            if (part[i].used == true)
                            {

                                // Type 1 particles pick one of five colours from clr 0 to 4. Any
                                // other clr value draws nothing.
                                if (part[i].type == 1)
                                {

                                    Vector2 partLoc = new Vector2(part[i].xyorg.X + part[i].xyoffset.X, part[i].xyorg.Y + part[i].xyoffset.Y);
                                    if (part[i].clr == 0)
                                    {
                                        spriteBatch.Draw(particletexture, partLoc, null, new Color(150, 75, 50, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0);
                                    }
                                    if (part[i].clr == 1)
                                    {
                                        spriteBatch.Draw(particletexture, partLoc, null, new Color(20, 150, 150, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0);
                                    }
                                    if (part[i].clr == 2)
                                    {
                                        spriteBatch.Draw(particletexture, partLoc, null, new Color(0, 255, 0, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0);
                                    }
                                    if (part[i].clr == 3)
                                    {
                                        spriteBatch.Draw(particletexture, partLoc, null, new Color(200, 200, 200, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0);
                                    }
                                    if (part[i].clr == 4)
                                    {
                                        spriteBatch.Draw(particletexture, partLoc, null, new Color(200, 100, 200, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0);
                                    }
                                }
                                if (part[i].type == 2)
                                {
                                    // Type 2 particles are red at alpha 200, and type 3 particles
                                    // are an opaque dark red.
                                    spriteBatch.Draw(particletexture, new Vector2(part[i].xyorg.X + part[i].xyoffset.X, part[i].xyorg.Y + part[i].xyoffset.Y), null, new Color(255, 0, 0, 200), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0);
                                }
                                if (part[i].type == 3)
                                {
                                    spriteBatch.Draw(particletexture, new Vector2(part[i].xyorg.X + part[i].xyoffset.X, part[i].xyorg.Y + part[i].xyoffset.Y), null, new Color(211, 10, 50, 255), part[i].rot, Vector2.Zero, part[i].size, SpriteEffects.None, 0);
                                }
                            }

                        }
                    }

                        spriteBatch.End();

                        spriteBatch.Begin(SpriteBlendMode.AlphaBlend);

                        // The highlighted item gets a particle emitter at x 360, with the three
                        // items 80 pixels apart: y 290, 370 and 450. The cursor triangle is drawn
                        // 20 pixels left of and 25 pixels above the emitter. Particles are created
                        // and advanced here inside Draw, so they move with drawn frames and only
                        // while an item is highlighted.
                        if (m.curMenuItem == 0)
                        {
                            emitx = 360;
                            emity = 290;
                            decidetype = 2;
                            particlecreate();
                            particleupdate();
                            spriteBatch.Draw(tri, new Rectangle(340, 265, tri.Width, tri.Height), Color.White);
                        }

                        if (m.curMenuItem == 1)
                        {
                            emitx = 360;
                            emity = 370;
                            decidetype = 2;
                            particlecreate();
                            particleupdate();
                            spriteBatch.Draw(tri, new Rectangle(340, 345, tri.Width, tri.Height), Color.White);
                        }

                        if (m.curMenuItem == 2)
                        {
                            emitx = 360;
                            emity = 450;
                            decidetype = 2;
                            particlecreate();
                            particleupdate();
                            spriteBatch.Draw(tri, new Rectangle(340, 425, tri.Width, tri.Height), Color.White);
                        }

                        spriteBatch.End();

                        // Holding X shows the controller picture, and holding Y the how-to
                        // picture. Both read pad1 as the update last stored it, and they are drawn
                        // last so they cover the whole title view.
                        if (pad1.Buttons.X == ButtonState.Pressed)
                        {
                            this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                            this.spriteBatch.Draw(this.gamePad, new Rectangle(0, 0, gamePad.Width, gamePad.Height), Color.White);
                            this.spriteBatch.End(); 
                        }

                        if (pad1.Buttons.Y == ButtonState.Pressed)
                        {
                            this.spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                            this.spriteBatch.Draw(this.howto, new Rectangle(0, 0, howto.Width, howto.Height), Color.White);
                            this.spriteBatch.End();
                        }


                    break;
            }
            // Puts back the viewport saved at the start, since the drawing above may change it.
            graphics.GraphicsDevice.Viewport = viewport;
        }

    }
}
