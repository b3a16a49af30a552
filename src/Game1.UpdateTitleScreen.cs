/*
 * Runs the title screen each frame, in two stages. On the first call, while loading is false, it
 * pulls every sound effect, song, texture and model through the content manager. It also sets up
 * the bullet and particle origins and the sprite batch, starts the intro sound, and sets loading
 * so that block never runs again. After that, mTitleState picks the behaviour. Runtitle circles
 * the camera around the logo, starts one random looping song, fades gammaOpacity up and runs the
 * particle fountain. It also handles exit, high-score, trial-purchase input and the per-match
 * reset. Options drives the menu m, using oldpad2 against pad1 to spot fresh presses, and Exit
 * quits the game.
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
        // Function to Update the Title Screen
        private void UpdateTitleScreen(KeyboardState theKeyboard, GameTime gameTime)
        {
            // Check if files are already loaded, if not Load all files
            if (!loading)
            {
                // load marks how far the loading block has got: 1 while sounds and images are
                // being read, 2 once the textures and health bars are in and only the models
                // remain.
                load = 1;

                // Load all Sound Effects
                ballhit = Content.Load<SoundEffect>(@"Content\Sound\BallHit");
                // Content and content are both used as loaders in this block; each Load call names
                // an asset path and returns the loaded object, which is kept in a field for
                // drawing or playback.
                balllost = Content.Load<SoundEffect>(@"Content\Sound\BallLost");
                cheer = Content.Load<SoundEffect>(@"Content\Sound\cheer");

                // Load all Songs
                pause = Content.Load<Song>(@"Content\Sound\Pause");
                // These nine songs are the pool the title screen picks from at random; pause is
                // loaded here but is not one of the nine choices.
                atomix = Content.Load<Song>(@"Content\Sound\Atomix");
                ballistix = Content.Load<Song>(@"Content\Sound\Ballistix_01");
                bassix = Content.Load<Song>(@"Content\Sound\Bassix");
                breaks = Content.Load<Song>(@"Content\Sound\Break");
                downlow = Content.Load<Song>(@"Content\Sound\DownLow");
                funk = Content.Load<Song>(@"Content\Sound\Funkadelix");
                oceania = Content.Load<Song>(@"Content\Sound\OceanixC");
                pind = Content.Load<Song>(@"Content\Sound\PindVich");
                valentine = Content.Load<Song>(@"Content\Sound\valentine");

                // Load all Sound Fx
                select = Content.Load<SoundEffect>(@"Content\Sound\Select");
                sounda = Content.Load<SoundEffect>(@"Content\Sound\Sounda");
                swipe = Content.Load<SoundEffect>(@"Content\Sound\swipe");
                back = Content.Load<SoundEffect>(@"Content\Sound\Back");

                // Load Misc efffects
                laff = Content.Load<SoundEffect>(@"Content\Sound\laff");
                jet = Content.Load<SoundEffect>(@"Content\Sound\jet");
                hitball = Content.Load<SoundEffect>(@"Content\Sound\hitball");
                hitplay = Content.Load<SoundEffect>(@"Content\Sound\hitplay");
                kickball = Content.Load<SoundEffect>(@"Content\Sound\kickball");
                ring = Content.Load<SoundEffect>(@"Content\Sound\ring");
                tally = Content.Load<SoundEffect>(@"Content\Sound\tally");
                damage = Content.Load<SoundEffect>(@"Content\Sound\damage1");
                die = Content.Load<SoundEffect>(@"Content\Sound\die");


                // Load Foghrn Sound effects
                airunsfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\airun");
                bubbssfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\bubbs");
                chieftansfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\chieftan");
                cmdsfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\cmd");
                flashsfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\flash");
                kingrenosfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\kingreno");
                legionsfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\legion");
                pinkssfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\pinks");
                primesfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\prime");
                rushmoresfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\rushmore");
                silversfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\silver");
                spikesfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\spike");
                tetzoosfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\tetzoo");
                vindasfx = Content.Load<SoundEffect>(@"Content\Sound\Horn\vinda");
                // Fifteen texture pairs, 001 to 015, each with a second texture whose asset name
                // ends in s.
                p001 = content.Load<Texture2D>(@"Content\Images\001");
                p001s = content.Load<Texture2D>(@"Content\Images\001s");
                p002 = content.Load<Texture2D>(@"Content\Images\002");
                p002s = content.Load<Texture2D>(@"Content\Images\002s");
                p003 = content.Load<Texture2D>(@"Content\Images\003");
                p003s = content.Load<Texture2D>(@"Content\Images\003s");
                p004 = content.Load<Texture2D>(@"Content\Images\004");
                p004s = content.Load<Texture2D>(@"Content\Images\004s");
                p005 = content.Load<Texture2D>(@"Content\Images\005");
                p005s = content.Load<Texture2D>(@"Content\Images\005s");
                p006 = content.Load<Texture2D>(@"Content\Images\006");
                p006s = content.Load<Texture2D>(@"Content\Images\006s");
                p007 = content.Load<Texture2D>(@"Content\Images\007");
                p007s = content.Load<Texture2D>(@"Content\Images\007s");
                p008 = content.Load<Texture2D>(@"Content\Images\008");
                p008s = content.Load<Texture2D>(@"Content\Images\008s");
                p009 = content.Load<Texture2D>(@"Content\Images\009");
                p009s = content.Load<Texture2D>(@"Content\Images\009s");
                p010 = content.Load<Texture2D>(@"Content\Images\010");
                p010s = content.Load<Texture2D>(@"Content\Images\010s");
                p011 = content.Load<Texture2D>(@"Content\Images\011");
                p011s = content.Load<Texture2D>(@"Content\Images\011s");
                p012 = content.Load<Texture2D>(@"Content\Images\012");
                p012s = content.Load<Texture2D>(@"Content\Images\012s");
                p013 = content.Load<Texture2D>(@"Content\Images\013");
                p013s = content.Load<Texture2D>(@"Content\Images\013s");
                p014 = content.Load<Texture2D>(@"Content\Images\014");
                p014s = content.Load<Texture2D>(@"Content\Images\014s");
                p015 = content.Load<Texture2D>(@"Content\Images\015");
                p015s = content.Load<Texture2D>(@"Content\Images\015s");

                // Load Other images
                lost = content.Load<Texture2D>(@"Content\Images\lost");
                // Name textures, one per character, matching the horn effects above plus shadow.
                airun = content.Load<Texture2D>(@"Content\Images\Name\Airun");
                bubbs = content.Load<Texture2D>(@"Content\Images\Name\Bubbs");
                chieftan = content.Load<Texture2D>(@"Content\Images\Name\Chieftan");
                cmd = content.Load<Texture2D>(@"Content\Images\Name\CMD");
                flash = content.Load<Texture2D>(@"Content\Images\Name\Flash");
                legion = content.Load<Texture2D>(@"Content\Images\Name\Legion");
                pinks = content.Load<Texture2D>(@"Content\Images\Name\Pinks");
                prime = content.Load<Texture2D>(@"Content\Images\Name\Prime");
                rushmore = content.Load<Texture2D>(@"Content\Images\Name\Rushmore");
                shadow = content.Load<Texture2D>(@"Content\Images\Name\Shadow");
                silver = content.Load<Texture2D>(@"Content\Images\Name\Silver");
                spike = content.Load<Texture2D>(@"Content\Images\Name\Spike");
                tetzoo = content.Load<Texture2D>(@"Content\Images\Name\Tetzoo");
                vinda = content.Load<Texture2D>(@"Content\Images\Name\Vinda");
                kingreno = content.Load<Texture2D>(@"Content\Images\Name\Kingreno");
                champion = content.Load<Texture2D>(@"Content\Images\champion");
                tri = content.Load<Texture2D>(@"Content\Images\Logo");
                ready1 = content.Load<Texture2D>(@"Content\Images\ready1");
                ready2 = content.Load<Texture2D>(@"Content\Images\ready2");
                dog001 = content.Load<Texture2D>(@"Content\Images\dog001");
                dog002 = content.Load<Texture2D>(@"Content\Images\dog002");
                comGoal = content.Load<Texture2D>(@"Content\Images\comgoal");
                playGoal = content.Load<Texture2D>(@"Content\Images\playergoal");
                toplines = content.Load<Texture2D>(@"Content\Images\toplines");
                bottomlines = content.Load<Texture2D>(@"Content\Images\bottomlines");
                congrats = content.Load<Texture2D>(@"Content\Images\congrats");
                congrats1 = content.Load<Texture2D>(@"Content\Images\congrats1");
                CharBG = content.Load<Texture2D>(@"Content\Images\CharBG");
                CharTem = content.Load<Texture2D>(@"Content\Images\CharTem");
                speedo = content.Load<Texture2D>(@"Content\Images\speedo");
                speedArrow = content.Load<Texture2D>(@"Content\Images\speedArrow");
                wall = content.Load<Texture2D>(@"Content\Images\wall");
                bullet = content.Load<Texture2D>(@"Content\Images\bullet");
                AButton = content.Load<Texture2D>(@"Content\Images\Abutton");
                go = content.Load<Texture2D>(@"Content\Images\Go");
                p1start = content.Load<Texture2D>(@"Content\Images\p1start");
                p2start = content.Load<Texture2D>(@"Content\Images\p2start");

                // Bullet pos
                bOrigin = new Vector2(bullet.Width / 2, bullet.Height / 2);
                // Two fixed screen positions for the bullet sprite, set once because this block
                // runs only on the first frame.
                bPosition1 = new Vector2(780, 78);
                bPosition2 = new Vector2(490, 78);

                // init screen sprite batch
                mBatch = new SpriteBatch(graphics.GraphicsDevice);
                // load texture
                particleTexture = content.Load<Texture2D>(@"Content\Images\particle");
                // Same centring as the bullet: particles are drawn about the middle of the
                // particle texture.
                origin = new Vector2(particleTexture.Width / 2, particleTexture.Height / 2);

                // Healthbar
                mHealthBar = content.Load<Texture2D>(@"Content\Images\HealthBar");
                mHealthBar1 = content.Load<Texture2D>(@"Content\Images\HealthBar1");
                // Marks that every texture is loaded; only the models are left.
                load = 2;

                // Load all 3D Models
                content.Load<Model>(@"Content\Models\aireight");
                // The models are loaded without keeping the result; the content manager caches
                // each asset by name, so later loads of the same model return the cached copy
                // instead of reading the file again.
                content.Load<Model>(@"Content\Models\aireleven");
                content.Load<Model>(@"Content\Models\airfivea");
                content.Load<Model>(@"Content\Models\airfour");
                content.Load<Model>(@"Content\Models\airhip");
                content.Load<Model>(@"Content\Models\airladyT");
                content.Load<Model>(@"Content\Models\airmoo");
                content.Load<Model>(@"Content\Models\airnine");
                content.Load<Model>(@"Content\Models\airone");
                content.Load<Model>(@"Content\Models\airsevena");
                content.Load<Model>(@"Content\Models\airsixa");
                content.Load<Model>(@"Content\Models\airten");
                content.Load<Model>(@"Content\Models\airthree");
                content.Load<Model>(@"Content\Models\airtwelve");
                content.Load<Model>(@"Content\Models\airtwoc");


                // The intro effect plays once at full volume, default pitch and centre pan,
                // without looping; loading is set only after every asset above has loaded.
                intro.Play(1, 0, 0, false);
                loading = true;
            }
            
            // Check which part of title to show
            switch (mTitleState)
            {
                // Main title loop: camera, music, fade, particles, input and the match reset all
                // run here every frame.
                case TitleState.Runtitle:
                    // Reset Camera to Idle Position
                    camera.CameraArc = -15;
                    camera.CameraRotation = 190;
                    camera.CameraDistance = 180;

                    // Halving the seconds slows the bob, so the cosine repeats every 4π ≈ 12.6 s.
                    // heightOffset swings between +5 and −5 degrees: at 0 s the arc is −15 + 5 =
                    // −10, and about 6.3 s later it is −20.
                    double timeInSeconds = gameTime.TotalGameTime.TotalSeconds/2;
                    float heightOffset = (float)Math.Cos(timeInSeconds) * 5f;
                    // The world is moved to the logo, turned about Y and then X, and viewed from
                    // 180 units along −Z looking at the origin; XNA applies this product left to
                    // right.
                    camera.view = Matrix.CreateTranslation(Logo.Position) *
                        Matrix.CreateRotationY(MathHelper.ToRadians(camera.CameraRotation)) *
                        Matrix.CreateRotationX(MathHelper.ToRadians(camera.CameraArc + heightOffset)) *
                        Matrix.CreateLookAt(new Vector3(0, 0, -1 * camera.CameraDistance),
                        new Vector3(0, 0f, 0), Vector3.Up);
                    

                    // play the song
                    if (!playingsong)
                    {
                        // A new Random is made only when a song is being chosen, so this runs once
                        // per change of playingsong.
                        System.Random r = new System.Random();

                        // Next(9) returns 0 to 8, and each value matches exactly one of the nine
                        // songs below, so every pick plays something.
                        int asong = r.Next(9);

                        if (asong == 0)
                        {
                            MediaPlayer.Play(ballistix);
                        }
                        if (asong == 1)
                        {
                            MediaPlayer.Play(atomix);
                        }
                        if (asong == 2)
                        {
                            MediaPlayer.Play(bassix);
                        }
                        if (asong == 3)
                        {
                            MediaPlayer.Play(breaks);
                        }
                        if (asong == 4)
                        {
                            MediaPlayer.Play(downlow);
                        }
                        if (asong == 5)
                        {
                            MediaPlayer.Play(funk);
                        }
                        if (asong == 6)
                        {
                            MediaPlayer.Play(oceania);
                        }
                        if (asong == 7)
                        {
                            MediaPlayer.Play(pind);
                        }
                        if (asong == 8)
                        {
                            MediaPlayer.Play(valentine);
                        }
                        // Repeating keeps the chosen track looping, and playingsong stops a new
                        // pick on later frames.
                        MediaPlayer.IsRepeating = true;
                        playingsong = true;
                    }

                    // gammaOpacity rises one step per frame and stops at 255; starting from 0 at
                    // 60 updates a second, the fade takes 255 frames, about 4.25 s.
                    if (gammaOpacity < 255)
                    {
                        gammaOpacity += 1;
                    }

                    // update all particles
                    for (int i = particles.Count - 1; i >= 0; i--)
                    {
                        // The loop runs backwards so that RemoveAt(i) only shifts particles
                        // already visited; counting upwards would skip the particle after each
                        // removal.
                        particles[i].Update(gameTime);

                        // kill off old particles
                        if (particles[i].TimeAlive >= maxTimeP)
                        {
                            // A particle is removed in the same frame its update carries TimeAlive
                            // to maxTimeP or beyond.
                            particles.RemoveAt(i);
                        }
                    }

                    // emit new particles
                    timerP += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    // timerP builds up elapsed seconds; resetting it to 0 drops any overshoot, and
                    // at most one particle is added per frame even if intervalP is shorter than a
                    // frame.
                    if (timerP >= intervalP)
                    {
                        timerP = 0;
                        Particle p = new Particle();
                        // The upper bounds of Next are exclusive, so the emitter lands at x
                        // 600–639 and y 430–489.
                        emitterPosition = new Vector2(rand.Next(600, 640), rand.Next(430, 490));
                        p.Position = emitterPosition;
                        // Each component is drawn in [−1, 1) and then scaled to [−150, 150); a
                        // NextDouble of 0.75 gives 0.5 and then 75.
                        p.Velocity = new Vector2((float)rand.NextDouble() * 2 - 1, (float)rand.NextDouble() * 2 - 1);
                        p.Velocity *= 150;

                        particles.Add(p);
                    }


                    // The keyboard is read again here, replacing the state passed in, and that
                    // fresh state is what CheckMenu receives below.
                    theKeyboard = Keyboard.GetState();
                    pad1 = GamePad.GetState(CurrentPlayer);
                    // Back quits only when oldpad1 showed it released and pad1 shows it pressed.
                    if (oldpad1.Buttons.Back == ButtonState.Released && pad1.Buttons.Back == ButtonState.Pressed)
                        this.Exit();
                    // Only a fresh Space press counts, so one still held from the result screen
                    // does not open the champion screen.
                    if (theKeyboard.IsKeyDown(Keys.Space) && oldKeyboard.IsKeyUp(Keys.Space))
                    {
                        mCurrentScreen = Screen.High;
                    }
                    // Only in the trial version, a fresh B press either opens the sign-in guide
                    // with one pane or, for a player signed in to Live who may buy content, opens
                    // the marketplace while the guide is not already showing.
                    if (Guide.IsTrialMode)
                    {
                        if ((oldpad1.Buttons.B == ButtonState.Released) && (pad1.Buttons.B == ButtonState.Pressed))
                        {
                            SignedInGamer gamer = Gamer.SignedInGamers[CurrentPlayer];
                            if (gamer == null || !gamer.IsSignedInToLive)
                                Guide.ShowSignIn(1, false);
                            else
                            {
                                if (gamer.Privileges.AllowPurchaseContent &&
                                    (!Guide.IsVisible) && Guide.IsTrialMode)
                                    Guide.ShowMarketplace(CurrentPlayer);
                            }
                        }
                    }
                    // reset all variable
                    Level = 1;
                    // Level, the selection flags and totalScore are reset on every title frame, so
                    // a match always starts from level 1 with no score. oldpad2 takes this frame's
                    // pad reading, so the first Options frame compares against it.
                    oldpad2 = pad1;
                    p1selected = false;
                    comselected = false;
                    selectioncom = false;
                    selectionp1 = false;
                    totalScore = 0;
                    // The helpers run after the reset and input checks, with CheckMenu last so it
                    // sees this frame's keyboard.
                    UpdateFire1();
                    Dude.Update(gameTime);
                    Dude1.Update(gameTime);
                    Dude2.Update(gameTime);
                    Logo.Update(gameTime);
                    RestartGame(gameTime);
                    CheckMenu(theKeyboard);
                    break;
                // Options menu: one step per press for navigation, and a confirm on the selected
                // item.
                case TitleState.Options:
                    CheckMenu(theKeyboard);
                    // Arrow keys and End are read from this fresh keyboard state.
                    KeyboardState ks = Keyboard.GetState();
                    // A fresh B press goes back to Runtitle, and a fresh Back press moves to Exit,
                    // which quits on the next update.
                    if (oldpad2.Buttons.B == ButtonState.Released)
                        if (pad1.Buttons.B == ButtonState.Pressed)
                            mTitleState = TitleState.Runtitle;
                    if (oldpad2.Buttons.Back == ButtonState.Released)
                        if (pad1.Buttons.Back == ButtonState.Pressed)
                            mTitleState = TitleState.Exit;
                    // menuUp allows one step per press. A held Up key, a new D-pad press or the
                    // left stick crossing above zero moves the selection up once and clears
                    // menuUp. The else branch sets it again only once the Up key is released or a
                    // fresh pad press arrives, so holding the key does not repeat.
                    if ((ks.IsKeyDown(Keys.Up) || oldpad2.DPad.Up == ButtonState.Released && pad1.DPad.Up == ButtonState.Pressed ||
                        oldpad2.ThumbSticks.Left.Y <= 0 && pad1.ThumbSticks.Left.Y > 0) && menuUp)
                    {
                        swipe.Play(.2f, 0f, 0f, false);
                        m.selectPrev();
                        menuUp = false;
                    }
                    else if (ks.IsKeyUp(Keys.Up) || oldpad2.DPad.Up == ButtonState.Released && pad1.DPad.Up == ButtonState.Pressed ||
                        oldpad2.ThumbSticks.Left.Y <= 0 && pad1.ThumbSticks.Left.Y > 0)
                    {
                        menuUp = true;
                    }

                    // Mirror of the Up handling: menuDown allows one selectNext per press of Down,
                    // the D-pad or the stick crossing below zero.
                    if ((ks.IsKeyDown(Keys.Down) || oldpad2.DPad.Down == ButtonState.Released && pad1.DPad.Down == ButtonState.Pressed ||
                        oldpad2.ThumbSticks.Left.Y >= 0 && pad1.ThumbSticks.Left.Y < 0) && menuDown)
                    {
                        swipe.Play(.2f, 0f, 0f, false);
                        m.selectNext();
                        menuDown = false;
                    }
                    else if (ks.IsKeyUp(Keys.Down) || oldpad2.DPad.Down == ButtonState.Released && pad1.DPad.Down == ButtonState.Pressed ||
                        oldpad2.ThumbSticks.Left.Y >= 0 && pad1.ThumbSticks.Left.Y < 0)
                    {
                        menuDown = true;
                    }
                    // The menu is updated after navigation, so it sees this frame's selection
                    // change.
                    m.update(gameTime);
                    // Item 0 works in every version; End or a fresh A press sets whichplay to 1
                    // and opens the character screen.
                    if (m.curMenuItem == 0)
                    {
                        if (ks.IsKeyDown(Keys.End) || oldpad2.Buttons.A == ButtonState.Released &&
                            pad1.Buttons.A == ButtonState.Pressed)
                        {
                            whichplay = 1;
                            select.Play(.5f, 0.0f, 0.0f, false);
                            mCurrentScreen = Screen.Char;
                        }
                    }
                    // Items 1 and 2, setting whichplay to 2 and 3, respond only outside trial
                    // mode; in the trial they can be selected but not confirmed.
                    if (!Guide.IsTrialMode)
                    {
                        if (m.curMenuItem == 1)
                        {
                            if (ks.IsKeyDown(Keys.End) || oldpad2.Buttons.A == ButtonState.Released &&
                                pad1.Buttons.A == ButtonState.Pressed)
                            {
                                whichplay = 2;
                                select.Play(.5f, 0.0f, 0.0f, false);
                                mCurrentScreen = Screen.Char;
                            }
                        }
                        if (m.curMenuItem == 2)
                        {
                            if (ks.IsKeyDown(Keys.End) || oldpad2.Buttons.A == ButtonState.Released &&
                                pad1.Buttons.A == ButtonState.Pressed)
                            {
                                whichplay = 3;
                                select.Play(.5f, 0.0f, 0.0f, false);
                                mCurrentScreen = Screen.Char;
                            }
                        }
                    }
                    // oldpad2 keeps this frame's pad reading, so the next frame's
                    // released-to-pressed checks compare against it.
                    oldpad2 = pad1;
                    break;
                // Exit ends the game from the menu state reached by a fresh Back press in Options.
                case TitleState.Exit:
                    this.Exit();
                    break;
            }
        }
    }
}
