/*
 * Advances one frame of the match screen. While running, it steers the opening camera sweep and
 * the player's camera, plays audio cues, counts the clock down and moves the puck and paddles in
 * ten sub-steps with kicks and paddle pushback. It then handles respawns, jet lifts, puck height
 * and trigger curve, and finally each object's own update. While paused, it only pauses music and
 * calls the pause check. The physics pass asks each paddle for its next position and commits the
 * move only when that spot does not overlap the puck. Several fields (oldpad1, oldpadtwo,
 * oldlives, oldlives1, oldPuckPosition) hold last frame's values and are saved during each running
 * frame, so edge and change tests depend on that order. The helpers at the end feed particle
 * systems, and both paddles' projectile callers share one timer and one list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System.IO.IsolatedStorage;

namespace AirPlay
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// The keyboard and pad parameters are re-read part way through the Running case, so code
        /// before the physics loop sees the states passed in and code after it sees fresh ones.
        /// </summary>
        void UpdateMainScreen(GameTime gameTime, KeyboardState theKeyboard, GamePadState theGamepad, GamePadState theGamepad1)
        {
            // Only Running does per-frame work beyond pausing music; Congratulations and GameOver
            // do nothing here.
            switch (mMainState)
            {
                case MainState.Running:
                    // The opening camera sweep runs while at least 177 seconds remain. camtime
                    // grows by a tenth of the elapsed seconds each frame and is subtracted from
                    // the arc, so the arc drops faster every frame, while rotation climbs 119
                    // degrees per second; if the clock starts at 180, that is about 357 degrees
                    // over three seconds.
                    if (mGameTimeRemaining.TotalSeconds >= 177)
                    {

                        camtime += (float)(gameTime.ElapsedGameTime.TotalSeconds / 10.0);
                        camera.CameraArc -= camtime;
                        camera.CameraRotation += (float)(gameTime.ElapsedGameTime.TotalSeconds * 119.0);
                        camera.view += Matrix.CreateTranslation(-puck.Position) *
                                                   Matrix.CreateRotationY(MathHelper.ToRadians(camera.CameraRotation)) *
                                                   Matrix.CreateLookAt(new Vector3(0, 0, -camera.CameraDistance),
                                                                       new Vector3(0, 0, 0),
                                                                       Vector3.Up);
                    }
                    // The view is rebuilt every frame with XNA's row vectors, so the matrices
                    // apply left to right: puck X and Z move to the origin and the scene drops 10,
                    // then it spins about Y by the rotation, tilts about X by the arc and is seen
                    // from CameraDistance back. The distance used is last frame's, since it is
                    // recomputed from the puck further down.
                    camera.view = Matrix.CreateTranslation(-puck.Position.X, -10, -puck.Position.Z) *
                                       Matrix.CreateRotationY(MathHelper.ToRadians(camera.CameraRotation)) *
                                       Matrix.CreateRotationX(MathHelper.ToRadians(camera.CameraArc)) *
                                       Matrix.CreateLookAt(new Vector3(0, 0, -camera.CameraDistance),
                                                           new Vector3(0, 0, 0),
                                                           Vector3.Up);





                    // Vibration on both pads is cleared every frame, and nothing later in this
                    // method sets it directly.
                    GamePad.SetVibration(CurrentPlayer, 0, 0);
                    GamePad.SetVibration(CurrentPlayer1, 0, 0);

                    // Milliseconds, so the arrows move the arc and rotation 0.1 degree per ms,
                    // which is 100 degrees a second or 1.6 degrees in a 16 ms frame.
                    float timeDelta = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

                    if (theKeyboard.IsKeyDown(Keys.Up) ||
                       theGamepad.DPad.Up == ButtonState.Pressed)
                        camera.CameraArc += timeDelta * 0.1f;

                    if (theKeyboard.IsKeyDown(Keys.Down) ||
                       theGamepad.DPad.Down == ButtonState.Pressed)
                        camera.CameraArc -= timeDelta * 0.1f;

                    // The arc is held between -80 and -10 degrees after both the intro sweep and
                    // the arrows have changed it, so however far the sweep drives it down, it
                    // rests at -80 at most.
                    if (camera.CameraArc < -80)
                        camera.CameraArc = -80;
                    else if (camera.CameraArc > -10)
                        camera.CameraArc = -10;

                    // Rotation has no clamp and may grow past 360 either way; ToRadians accepts
                    // any value.
                    if (theKeyboard.IsKeyDown(Keys.Right) ||
                        theGamepad.DPad.Right == ButtonState.Pressed)
                        camera.CameraRotation += timeDelta * 0.1f;

                    if (theKeyboard.IsKeyDown(Keys.Left) ||
                        theGamepad.DPad.Left == ButtonState.Pressed)
                        camera.CameraRotation -= timeDelta * 0.1f;


                    // Right stick click or R snaps to the default view. CameraDistance is
                    // recomputed from the puck later in this frame, so only the arc and rotation
                    // set here carry over.
                    if (theGamepad.Buttons.RightStick == ButtonState.Pressed || theKeyboard.IsKeyDown(Keys.R))
                    {
                        camera.CameraArc = -20;
                        camera.CameraRotation = 180;
                        camera.CameraDistance = 100;
                    }


                    // Round setup runs only on a frame whose remaining time is exactly 180 seconds
                    // when tested, which is before this frame's clock step. It therefore fires on
                    // a frame that starts at 180 and not after the first decrement, placing the
                    // paddles, resetting the puck and clearing the per-round flags and timers.
                    if (mGameTimeRemaining.TotalSeconds == 180)
                    {
                        playerPaddle.rscale = 0.4f;
                        playerPaddle.Position = new Vector3(0, 0, 50);
                        playerPaddle1.Position = new Vector3(0, 0, 220);
                        computerPaddle.rscale = 0.4f;
                        computerPaddle.Position = computerHomePosition;
                        ResetPuck(true, gameTime);
                        // Subtracting camtime from itself sets it to zero, so the next intro sweep
                        // starts without arc drift.
                        camtime -= camtime;
                        sfx = true;
                        Opac = 255;
                        elapsedTimeResult = 0;
                        levelUp = true;
                        LevelOpacity = 255;
                        elapsedLevelScene = 0;
                        computerGoal = false;
                        playerGoal = false;
                        elapsedOver = 0;
                        ringactive = false;
                    }

                    // The taunt plays once, on the frame whose step below takes the clock to 60
                    // seconds or under. Laughter plays when the player is level or behind.
                    if (mGameTimeRemaining.TotalSeconds > 60 && (mGameTimeRemaining - gameTime.ElapsedGameTime).TotalSeconds <= 60)
                    {
                        if (playerScore <= computerScore)
                            laff.Play(0.5f, 0, 0);
                        else
                            sounda.Play(0.5f, 0, 0);
                    }

                    // This is a stuck-puck rescue. A puck away from the origin, moving at speed 20
                    // or more, whose X and Z truncate to the same integers as last frame counts as
                    // stuck. Stuck time collects in puckElapsed, which this method clears only
                    // after a nudge, so stuck frames need not be consecutive to reach one second.
                    if (puck.Position != Vector3.Zero && puck.Velocity.Length() >= 20 && (int)oldPuckPosition.Z == (int)puck.Position.Z && (int)oldPuckPosition.X == (int)puck.Position.X)
                    {
                        puckElapsed += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        // After a second, each axis is checked in turn, greater than zero and then
                        // less than zero, with 15 taken off or added. For (40, 0.5, -30) that
                        // gives (25, 0.5, -15). Y is not touched.
                        if (puckElapsed >= 1)
                        {
                            if (puck.Position.Z > 0f)
                            {
                                puck.Position.Z = puck.Position.Z - 15;
                                puckElapsed = 0f;
                            }

                            if (puck.Position.Z < 0f)
                            {
                                puck.Position.Z = puck.Position.Z + 15;
                                puckElapsed = 0f;
                            }

                            if (puck.Position.X > 0f)
                            {
                                puck.Position.X = puck.Position.X - 15;
                                puckElapsed = 0f;
                            }

                            if (puck.Position.X < 0f)
                            {
                                puck.Position.X = puck.Position.X + 15;
                                puckElapsed = 0f;
                            }
                        }
                    }

                    // Saved before the physics steps move the puck, so the next frame's stuck test
                    // compares the puck at the same point in two successive frames.
                    oldPuckPosition = puck.Position;

                    // The puck is kept at least 0.5 high before physics; the height rules near the
                    // end of the frame can set it lower again.
                    if (puck.Position.Y <= 0.5)
                    {
                        puck.Position.Y = 0.5f;
                    }

                    // Fire trails the puck at speed 150 or more, one particle per frame.
                    if (puck.Velocity.Length() >= 150)
                    {
                        UpdateFire();
                    }

                    // Player health of 700 or more launches projectiles over the player paddle,
                    // and the other health at 300 or less launches them over the computer paddle.
                    // Both go through UpdateProjectiles with one shared timer and list, so on a
                    // frame where both run the timer is charged twice and every projectile is
                    // updated twice.
                    if (mCurrentHealth >= 700)
                    {
                        UpdateExplosions(gameTime);
                    }

                    if (mCurrentHealth1 <= 300)
                    {
                        UpdateExplosions1(gameTime);
                    }

                    // One of nine tracks is picked at random and looped. This method never clears
                    // playingsong, so a new pick waits until it is false again.
                    if (!playingsong)
                    {
                        // Next(9) returns 0 through 8, each matching exactly one track below; a
                        // new Random is made for each pick.
                        System.Random rand1 = new System.Random();

                        int j = rand1.Next(9);

                        if (j == 0)
                            MediaPlayer.Play(ballistix);

                        if (j == 1)
                            MediaPlayer.Play(atomix);

                        if (j == 2)
                            MediaPlayer.Play(bassix);

                        if (j == 3)
                            MediaPlayer.Play(breaks);

                        if (j == 4)
                            MediaPlayer.Play(downlow);

                        if (j == 5)
                            MediaPlayer.Play(funk);

                        if (j == 6)
                            MediaPlayer.Play(oceania);

                        if (j == 7)
                            MediaPlayer.Play(pind);

                        if (j == 8)
                            MediaPlayer.Play(valentine);

                        MediaPlayer.IsRepeating = true;
                        playingsong = true;
                    }



                    // Distance follows the puck's Z and is clamped to 250..400. Z = 30 gives 350,
                    // Z = 100 gives 420 capped to 400, and Z = -100 gives 220 raised to 250.
                    camera.CameraDistance = 320 + puck.Position.Z;
                    if (camera.CameraDistance >= (320 + 80))
                    {
                        camera.CameraDistance = 320 + 80;
                    }
                    else if (camera.CameraDistance <= (320 - 70))
                    {
                        camera.CameraDistance = 320 - 70;
                    }

                    // The clock counts down here, after the round-setup and taunt checks have read
                    // this frame's starting value.
                    mGameTimeRemaining -= gameTime.ElapsedGameTime;

                    bRotation += (float)(gameTime.ElapsedGameTime.TotalSeconds * 2.0);

                    // Opacity rises by one per frame, not per second, so from 0 the fade takes 255
                    // frames whatever the frame rate.
                    if (logoOpacity < 255)
                    {
                        logoOpacity += 1;
                    }


                    HandleInput();

                    DoComputerAI();


                    // A, S and D emit at screen point (640, 360) with type 1, 2 or 3 on every
                    // frame the key is held. The emitter fields and decidetype are set before each
                    // particlecreate call, since it takes no arguments.
                    if (theKeyboard.IsKeyDown(Keys.A))
                    {
                        emitx = 640;
                        emity = 360;
                        decidetype = 1;
                        particlecreate();
                    }

                    if (theKeyboard.IsKeyDown(Keys.S))
                    {
                        emitx = 640;
                        emity = 360;
                        decidetype = 2;
                        particlecreate();
                    }

                    if (theKeyboard.IsKeyDown(Keys.D))
                    {
                        emitx = 640;
                        emity = 360;
                        decidetype = 3;
                        particlecreate();
                    }

                    particleupdate();

                    //start timestep detection and collision processing
                    float physicsTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

                    // The frame is split into ten equal sub-steps so a fast puck is tested against
                    // the paddles several times per frame. At 16 ms each step is 1.6 ms, so a puck
                    // at speed 300 moves 0.48 units per step instead of 4.8 per frame.
                    int PHYSICS_ITERATIONS = 10;

                    float stepSize = physicsTime / PHYSICS_ITERATIONS;


                    for (int i = 0; i < PHYSICS_ITERATIONS; i++)
                    {
                        // The puck's position one step ahead is tested for a goal first; a goal
                        // ends the sub-steps, and the rest of this frame's motion is not
                        // simulated.
                        Vector3 futurePuckPosition = puck.Position + puck.Velocity * stepSize;

                        if (CheckForGoal(futurePuckPosition, gameTime))
                            break;

                        // Each paddle is asked where it would be after this step, and the move is
                        // committed further down only if that spot does not overlap the puck.
                        Vector3 futurePlayerPosition = playerPaddle.GetNextPosition(stepSize);
                        Vector3 futurePlayer1Position = playerPaddle1.GetNextPosition(stepSize);
                        Vector3 futureComputerPosition = computerPaddle.GetNextPosition(stepSize);
                        Vector3 futureComputer1Position = computerPaddle1.GetNextPosition(stepSize);


                        Vector3 futureRingPosition = Ring.Position;


                        // RoundObject snapshots feed the collision code, with paddles flagged true
                        // and puck and ring false. The ring uses its current position because it
                        // is not stepped here.
                        RoundObject player = new RoundObject(futurePlayerPosition, playerPaddle.ImpulseVelocity, playerPaddle.CollisionRadius, playerPaddle.Weight, true);
                        RoundObject player1 = new RoundObject(futurePlayer1Position, playerPaddle1.ImpulseVelocity, playerPaddle1.CollisionRadius, playerPaddle1.Weight, true);

                        RoundObject computer = new RoundObject(futureComputerPosition, computerPaddle.ImpulseVelocity, computerPaddle.CollisionRadius, computerPaddle.Weight, true);
                        RoundObject computer1 = new RoundObject(futureComputer1Position, computerPaddle1.ImpulseVelocity, computerPaddle1.CollisionRadius, computerPaddle1.Weight, true);

                        RoundObject puck1 = new RoundObject(futurePuckPosition, puck.Velocity, puck.Radius, puck.Weight, false);
                        RoundObject ring = new RoundObject(futureRingPosition, Ring.Velocity, Ring.Radius, Ring.Weight, false);





                        // The snapshots go in at their future positions, and of the returned flags
                        // only Wall is read here.
                        CollisionStates collisionState =
                            CheckForCollisions(gameTime, stepSize, puck1, player, player1, computer, computer1, ring);

                        // The paddle snapshots are moved back to the paddles' current positions,
                        // so the advance test below compares the puck's next spot with where the
                        // paddles stand now.
                        computer1.Position = computerPaddle1.Position;
                        computer.Position = computerPaddle.Position;
                        player1.Position = playerPaddle1.Position;
                        player.Position = playerPaddle.Position;
                        ring.Position = Ring.Position;


                        // The puck advances one step only if no wall flag is set and its next spot
                        // overlaps none of the four paddles as they stand; otherwise it keeps its
                        // position for this step. The ring is not part of this test.
                        if ((collisionState & CollisionStates.Wall) == 0 &&
                            !CollisionHandler.CheckForCollisionXZ(puck1, player) &&
                            !CollisionHandler.CheckForCollisionXZ(puck1, player1) &&
                            !CollisionHandler.CheckForCollisionXZ(puck1, computer) &&
                            !CollisionHandler.CheckForCollisionXZ(puck1, computer1))

                            puck.Position += puck.Velocity * stepSize;

                        // The puck snapshot now takes the real puck position and the paddle
                        // snapshots their future positions, ready for the per-paddle overlap
                        // tests.
                        puck1.Position = puck.Position;

                        player.Position = futurePlayerPosition;
                        player1.Position = futurePlayer1Position;
                        computer.Position = futureComputerPosition;
                        computer1.Position = futureComputer1Position;


                        // A paddle whose next spot is clear of the puck moves there. One that
                        // would overlap it keeps its position and has its target set to where it
                        // stands.
                        if (!CollisionHandler.CheckForCollisionXZ(puck1, player))
                        {
                            playerPaddle.Position = player.Position;
                        }
                        else
                        {
                            playerPaddle.TargetPosition = playerPaddle.Position;



                            // A kick needs the ball on the ground (Y <= 0.5) and not past Z =
                            // -230. The lift is 0.3 * (speed / 20) * ms; speed 40 over 16 ms gives
                            // 9.6. X and Z both take the speed before the kick. With velocity
                            // (0, 0, 40): X = 401 and Z = -399.
                            // This side kicks toward negative Z.
                            if (theGamepad.Buttons.X == ButtonState.Pressed && puck.Position.Y <= 0.5 && puck.Position.Z >= -230)
                            {
                                puck.Position.Y = 0.3f * (puck.Velocity.Length() / 20) * gameTime.ElapsedGameTime.Milliseconds;
                                float kickSpeed = puck.Velocity.Length();
                                puck.Velocity.X = kickSpeed * 10 + 1;
                                puck.Velocity.Z = -kickSpeed * 10 + 1;
                                kickball.Play(0.5f, 0, 0);
                            }
                        }

                        // The second player paddle follows the same rule, kicking with pad one's A
                        // button.
                        if (!CollisionHandler.CheckForCollisionXZ(puck1, player1))
                        {
                            playerPaddle1.Position = player1.Position;
                        }
                        else
                        {
                            playerPaddle1.TargetPosition = playerPaddle1.Position;

                            if (theGamepad.Buttons.A == ButtonState.Pressed && puck.Position.Y <= 0.5 && puck.Position.Z >= -230)
                            {
                                puck.Position.Y = 0.3f * (puck.Velocity.Length() / 20) * gameTime.ElapsedGameTime.Milliseconds;
                                float kickSpeed = puck.Velocity.Length();
                                puck.Velocity.X = kickSpeed * 10 + 1;
                                puck.Velocity.Z = -kickSpeed * 10 + 1;
                                kickball.Play(0.5f, 0, 0);
                            }
                        }

                        // The computer paddle follows the same stop rule. Its kick uses pad two's
                        // X, needs whichplay 2 and Z at 230 or less, and sends the ball toward
                        // positive Z: velocity (0, 0, -40) becomes X = 401 and Z = 401.
                        if (!CollisionHandler.CheckForCollisionXZ(puck1, computer))
                        {
                            computerPaddle.Position = computer.Position;
                        }
                        else
                        {
                            computerPaddle.TargetPosition = computerPaddle.Position;

                            if (theGamepad1.Buttons.X == ButtonState.Pressed && puck.Position.Y <= 0.5 && puck.Position.Z <= 230 && whichplay == 2)
                            {
                                puck.Position.Y = 0.3f * (puck.Velocity.Length() / 20) * gameTime.ElapsedGameTime.Milliseconds;
                                float kickSpeed = puck.Velocity.Length();
                                puck.Velocity.X = kickSpeed * 10 + 1;
                                puck.Velocity.Z = kickSpeed * 10 + 1;
                                kickball.Play(0.5f, 0, 0);
                            }
                        }

                        // The fourth paddle works like the computer paddle, kicking with pad two's
                        // A button.
                        if (!CollisionHandler.CheckForCollisionXZ(puck1, computer1))
                        {
                            computerPaddle1.Position = computer1.Position;
                        }
                        else
                        {
                            computerPaddle1.TargetPosition = computerPaddle1.Position;

                            if (theGamepad1.Buttons.A == ButtonState.Pressed && puck.Position.Y <= 0.5 && puck.Position.Z <= 230 && whichplay == 2)
                            {
                                puck.Position.Y = 0.3f * (puck.Velocity.Length() / 20) * gameTime.ElapsedGameTime.Milliseconds;
                                float kickSpeed = puck.Velocity.Length();
                                puck.Velocity.X = kickSpeed * 10 + 1;
                                puck.Velocity.Z = kickSpeed * 10 + 1;
                                kickball.Play(0.5f, 0, 0);
                            }
                        }

                        // Only these two paddles are pushed apart when they overlap. Each is moved
                        // by 20 minus its side's health * 2 / 100 on each axis where they
                        // differ.
                        if (!CollisionHandler.CheckForCollisionXZ(player, computer))
                        {
                            // A paddle touching the ball stays pinned where it stands.
                            if (!CollisionHandler.CheckForCollisionXZ(puck1, player))
                                playerPaddle.Position = player.Position;
                            if (!CollisionHandler.CheckForCollisionXZ(puck1, computer))
                                computerPaddle.Position = computer.Position;
                        }
                        else
                        {
                            // Each axis is checked in turn, so a pair offset on both X and Z is
                            // pushed along both. With health 500 a side moves 20 - 1000 / 100 = 10
                            // units, at 1000 it moves 0 and at 0 the full 20. Integer division
                            // drops remainders, so 550 gives 20 - 11 = 9.
                            if (playerPaddle.Position.Z > computerPaddle.Position.Z)
                            {
                                playerPaddle.Position.Z += 20 - mCurrentHealth * 2 / 100;
                                computerPaddle.Position.Z -= 20 - mCurrentHealth1 * 2 / 100;
                            }

                            if (playerPaddle.Position.Z < computerPaddle.Position.Z)
                            {
                                playerPaddle.Position.Z -= 20 - mCurrentHealth * 2 / 100;
                                computerPaddle.Position.Z += 20 - mCurrentHealth1 * 2 / 100;
                            }

                            if (playerPaddle.Position.X > computerPaddle.Position.X)
                            {
                                playerPaddle.Position.X += 20 - mCurrentHealth * 2 / 100;
                                computerPaddle.Position.X -= 20 - mCurrentHealth1 * 2 / 100;
                            }

                            if (playerPaddle.Position.X < computerPaddle.Position.X)
                            {
                                playerPaddle.Position.X -= 20 - mCurrentHealth * 2 / 100;
                                computerPaddle.Position.X += 20 - mCurrentHealth1 * 2 / 100;
                            }
                        }
                    }

                    // Input is re-read after the physics loop, replacing the passed-in states, so
                    // the character sounds, triggers, jets and pause check below use current
                    // input.
                    theGamepad = GamePad.GetState(CurrentPlayer);
                    theGamepad1 = GamePad.GetState(CurrentPlayer1);
                    theKeyboard = Keyboard.GetState();

                    // Right shoulder, pressed now and released last frame, plays the chosen
                    // character's sound once per press. playerSelect values 0 to 13 each map to
                    // one sound, 9 plays at volume 0.3, and any other value plays nothing.
                    if (oldpad1.Buttons.RightShoulder == ButtonState.Released && theGamepad.Buttons.RightShoulder == ButtonState.Pressed)
                    {
                        if (playerSelect == 0)
                        {
                            kingrenosfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 1)
                        {
                            pinkssfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 2)
                        {
                            bubbssfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 3)
                        {
                            vindasfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 4)
                        {
                            flashsfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 5)
                        {
                            chieftansfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 6)
                        {
                            airunsfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 7)
                        {
                            primesfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 8)
                        {
                            silversfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 9)
                        {
                            spikesfx.Play(0.3f, 0, 0);
                        }
                        if (playerSelect == 10)
                        {
                            cmdsfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 11)
                        {
                            legionsfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 12)
                        {
                            rushmoresfx.Play(0.5f, 0, 0);
                        }
                        if (playerSelect == 13)
                        {
                            tetzoosfx.Play(0.5f, 0, 0);
                        }
                    }


                    // The second pad's character sound is skipped when whichplay is 1; otherwise
                    // the same edge test and mapping apply to computerSelect.
                    if (whichplay != 1)
                    {
                        if (oldpadtwo.Buttons.RightShoulder == ButtonState.Released && theGamepad1.Buttons.RightShoulder == ButtonState.Pressed)
                        {
                            if (computerSelect == 0)
                            {
                                kingrenosfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 1)
                            {
                                pinkssfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 2)
                            {
                                bubbssfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 3)
                            {
                                vindasfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 4)
                            {
                                flashsfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 5)
                            {
                                chieftansfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 6)
                            {
                                airunsfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 7)
                            {
                                primesfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 8)
                            {
                                silversfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 9)
                            {
                                spikesfx.Play(0.3f, 0, 0);
                            }
                            if (computerSelect == 10)
                            {
                                cmdsfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 11)
                            {
                                legionsfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 12)
                            {
                                rushmoresfx.Play(0.5f, 0, 0);
                            }
                            if (computerSelect == 13)
                            {
                                tetzoosfx.Play(0.5f, 0, 0);
                            }
                        }
                    }


                    // This is an exact equality test, so the centre fire shows only while the puck
                    // sits precisely at (0, 0.5, 0).
                    if (puck.Position == new Vector3(0f, 0.5f, 0f))
                    {
                        UpdateFire2();
                    }




                    // timer counts milliseconds. Once 5 seconds or less remain, a hit sound plays
                    // each time timer passes interval, and timer restarts from zero, dropping any
                    // overshoot.
                    timer += (float)gameTime.ElapsedGameTime.TotalMilliseconds;
                    //Play a sound if said duration has gone by
                    if (timer > interval && mGameTimeRemaining.TotalSeconds <= 5)
                    {
                        ballhit.Play(0.5f, 0, 0);
                        timer = 0f;
                    }

                    // Home restarts the match from inside the running frame, and the rest of this
                    // frame still runs afterwards.
                    if (theKeyboard.IsKeyDown(Keys.Home))
                    {
                        RestartGame(gameTime);
                    }

                    if (theKeyboard.IsKeyDown(Keys.Up))
                    {
                        mCurrentHealth++;
                        playerScore += 1000;
                    }

                    if (theKeyboard.IsKeyDown(Keys.Down))
                    {
                        mCurrentHealth--;
                        computerScore += 1000;
                    }

                    // Health is held to 0..1000, which keeps the paddle pushback distance between
                    // 0 and 20.
                    mCurrentHealth = (int)MathHelper.Clamp(mCurrentHealth, 0, 1000);


                    mCurrentHealth1 = (int)MathHelper.Clamp(mCurrentHealth1, 0, 1000);

                    // Lives are held to 0..3 before being compared with last frame's count.
                    lives = (int)MathHelper.Clamp(lives, 0f, 3f);

                    // When a player life is lost or either goal flag is set, both player paddles
                    // return to X = 0 at Z = 50 and Z = 220. If the puck sits exactly on a spot,
                    // that paddle moves 20 units toward the other spot instead, to 70 or 200.
                    if (lives < oldlives || computerGoal || playerGoal)
                    {
                        if (puck.Position != new Vector3(0, 0, 50))
                        {
                            playerPaddle.Position = new Vector3(0, 0, 50);
                        }
                        else
                        {
                            playerPaddle.Position = new Vector3(0, 0, 70);
                        }

                        if (puck.Position != new Vector3(0, 0, 220))
                        {
                            playerPaddle1.Position = new Vector3(0, 0, 220);
                        }
                        else
                        {
                            playerPaddle1.Position = new Vector3(0, 0, 200);
                        }
                    }


                    lives1 = (int)MathHelper.Clamp(lives1, 0f, 3f);

                    // A lost computer life sends the computer paddles to Z = -60 and Z = -230, or
                    // 20 units toward each other (-80, -210) if the puck sits exactly there. The
                    // goal flags do not trigger this side.
                    if (lives1 < oldlives1)
                    {


                        if (puck.Position != new Vector3(0, 0, -60))
                        {
                            computerPaddle.Position = new Vector3(0, 0, -60);
                        }
                        else
                        {
                            computerPaddle.Position = new Vector3(0, 0, -80);
                        }

                        if (puck.Position != new Vector3(0, 0, -230))
                        {
                            computerPaddle1.Position = new Vector3(0, 0, -230);
                        }
                        else
                        {
                            computerPaddle1.Position = new Vector3(0, 0, -210);
                        }
                    }

                    // Saved here so the next frame can detect a drop in lives.
                    oldlives = lives;
                    oldlives1 = lives1;

                    if (theKeyboard.IsKeyDown(Keys.Escape))
                    {
                        Exit();
                    }

                    // The list is walked backwards so RemoveAt never shifts an unvisited particle
                    // into the slot just checked. A particle is removed once TimeAlive reaches
                    // maxTimeP.
                    for (int i = particles.Count - 1; i >= 0; i--)
                    {
                        particles[i].Update(gameTime);

                        if (particles[i].TimeAlive >= maxTimeP)
                            particles.RemoveAt(i);
                    }

                    // Every intervalP seconds one 2D particle spawns at the puck's X times 50 and
                    // Z times 5, so a puck at (2, 0.5, 10) spawns at (100, 50). Each velocity axis
                    // is random in [-1, 1) and scaled to [-500, 500).
                    timerP += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (timerP >= intervalP)
                    {
                        timerP = 0f;
                        Particle p = new Particle();
                        emitterPosition = new Vector2(puck.Position.X * 50, puck.Position.Z * 5);
                        p.Position = emitterPosition;
                        p.Velocity = new Vector2((float)rand.NextDouble() * 2 - 1, (float)rand.NextDouble() * 2 - 1);
                        p.Velocity *= 500;
                        particles.Add(p);
                    }

                    // Paddle height is capped at 25 before the jet lifts below, so a paddle lifted
                    // this frame can sit above 25 until the next frame's cap.
                    if (playerPaddle.Position.Y > 25)
                    {
                        playerPaddle.Position.Y = 25;
                    }

                    if (playerPaddle1.Position.Y > 25)
                    {
                        playerPaddle1.Position.Y = 25;
                    }

                    if (computerPaddle.Position.Y > 25)
                    {
                        computerPaddle.Position.Y = 25;
                    }

                    if (computerPaddle1.Position.Y > 25)
                    {
                        computerPaddle1.Position.Y = 25;
                    }

                    // A held jet button lifts a paddle 0.205 units per ms, or 3.28 in 16 ms. All
                    // jets share elapsedTimeJet: each held frame adds the elapsed seconds, and at
                    // 0 or more one second is taken off and the sound plays. Starting from 0, the
                    // first frame plays and then about once per second of holding. Pad one's Y
                    // lifts the player paddle and its B lifts the second player paddle.
                    if (theGamepad.Buttons.Y == ButtonState.Pressed)
                    {
                        elapsedTimeJet += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (elapsedTimeJet >= 0f)
                        {
                            elapsedTimeJet--;
                            jet.Play(0.2f, 0, 0);

                        }
                        playerPaddle.Position.Y += 0.205f * gameTime.ElapsedGameTime.Milliseconds;

                    }
                    if (theGamepad.Buttons.B == ButtonState.Pressed)
                    {
                        elapsedTimeJet += (float)gameTime.ElapsedGameTime.TotalSeconds;
                        if (elapsedTimeJet >= 0f)
                        {
                            elapsedTimeJet--;
                            jet.Play(0.2f, 0, 0);

                        }
                        playerPaddle1.Position.Y += 0.205f * gameTime.ElapsedGameTime.Milliseconds;

                    }
                    // With whichplay 3, pad two's B also lifts the second player paddle.
                    if (whichplay == 3)
                    {
                        if (theGamepad1.Buttons.B == ButtonState.Pressed)
                        {
                            elapsedTimeJet += (float)gameTime.ElapsedGameTime.TotalSeconds;
                            if (elapsedTimeJet >= 0f)
                            {
                                elapsedTimeJet--;
                                jet.Play(0.2f, 0, 0);

                            }
                            playerPaddle1.Position.Y += 0.205f * gameTime.ElapsedGameTime.Milliseconds;

                        }
                    }

                    // With whichplay 2, pad two lifts the computer paddles instead: Y lifts
                    // computerPaddle and B lifts computerPaddle1.
                    if (whichplay == 2)
                    {
                        if (theGamepad1.Buttons.Y == ButtonState.Pressed)
                        {
                            elapsedTimeJet += (float)gameTime.ElapsedGameTime.TotalSeconds;
                            if (elapsedTimeJet >= 0f)
                            {
                                elapsedTimeJet--;
                                jet.Play(0.2f, 0, 0);

                            }
                            computerPaddle.Position.Y += 0.205f * gameTime.ElapsedGameTime.Milliseconds;

                        }
                        if (theGamepad1.Buttons.B == ButtonState.Pressed)
                        {
                            elapsedTimeJet += (float)gameTime.ElapsedGameTime.TotalSeconds;
                            if (elapsedTimeJet >= 0f)
                            {
                                elapsedTimeJet--;
                                jet.Play(0.2f, 0, 0);

                            }
                            computerPaddle1.Position.Y += 0.205f * gameTime.ElapsedGameTime.Milliseconds;

                        }
                    }

                    // The height rules run in order: cap at 50, ground a puck at speed 3 or less,
                    // give a puck at 0.2 or lower a hop of 0.05 * (speed / 30) * ms, then sink
                    // anything above 0.1 by 0.03 per ms. At speed 60 over 16 ms the puck hops to
                    // 1.6 and sinks at once to 1.12.
                    if (puck.Position.Y >= 50)
                    {
                        puck.Position.Y = 50;
                    }

                    // A grounded puck at speed 3 hops only 0.05 * 0.1 * 16 = 0.08 at 16 ms, which
                    // is below the 0.1 sink threshold, so it stays there.
                    if (puck.Velocity.Length() <= 3)
                    {
                        puck.Position.Y = 0;
                    }

                    if (puck.Position.Y <= 0.2f)
                    {
                        puck.Position.Y = 0;
                        puck.Position.Y = 0.05f * (puck.Velocity.Length() / 30) * gameTime.ElapsedGameTime.Milliseconds;
                    }

                    if (puck.Position.Y > 0.1f)
                    {
                        puck.Position.Y += -0.03f * gameTime.ElapsedGameTime.Milliseconds;
                    }

                    // The trigger curve works only while the puck is within 155 of centre in X.
                    // playerTouch true lets pad one steer; false with whichplay 2 lets pad two
                    // steer. The shift is 0.02 * (speed / 30) * trigger * ms, right toward +X and
                    // left toward -X, so speed 60 with a full trigger over 16 ms gives 0.64, and
                    // both triggers held can cancel.
                    if (puck.Position.X <= 155 && puck.Position.X >= -155)
                    {
                        if (playerTouch == true)
                        {
                            if (theGamepad.Triggers.Right > 0f)
                            {
                                puck.Position.X += 0.02f * (puck.Velocity.Length() / 30) * (theGamepad.Triggers.Right *
                                            gameTime.ElapsedGameTime.Milliseconds);
                            }


                            if (theGamepad.Triggers.Left > 0f)
                            {
                                puck.Position.X += -0.02f * (puck.Velocity.Length() / 30) * (theGamepad.Triggers.Left *
                                            gameTime.ElapsedGameTime.Milliseconds);
                            }
                        }

                        if (whichplay == 2 && playerTouch == false)
                        {

                            if (theGamepad1.Triggers.Right > 0f)
                            {
                                puck.Position.X += 0.02f * (puck.Velocity.Length() / 30) * (theGamepad1.Triggers.Right *
                                            gameTime.ElapsedGameTime.Milliseconds);
                            }


                            if (theGamepad1.Triggers.Left > 0f)
                            {
                                puck.Position.X += -0.02f * (puck.Velocity.Length() / 30) * (theGamepad1.Triggers.Left *
                                            gameTime.ElapsedGameTime.Milliseconds);
                            }
                        }




                    }
                    // Every 2 seconds the previous frame's pad one state is checked, and a
                    // disconnected pad pauses the game. Subtracting 2 rather than zeroing keeps
                    // the checks on a steady cadence.
                    elapsedTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
                    if (elapsedTime >= 2)
                    {
                        if (!oldpad1.IsConnected)
                            mMainState = MainState.Paused;
                        elapsedTime -= 2;
                    }

                    // A live missile moves its full velocity each frame, not scaled by time. It
                    // dies once Z is below -35 or it comes within the computer paddle's collision
                    // radius.
                    if (missilesalive)
                    {
                        missiles.Position += missiles.Velocity;

                        if (missiles.Position.Z < -(25 + 10) || Vector3.Distance(missiles.Position, computerPaddle.Position) < computerPaddle.CollisionRadius)
                        {
                            missilesalive = false;

                        }
                    }

                    // Each object's own update runs after all the position changes above, whether
                    // or not the missile is live.
                    missiles.Update(gameTime);
                    LogoGo.Update(gameTime);
                    puck.Update(gameTime);
                    Ring.Update(gameTime);
                    playerPaddle.Update(gameTime);
                    playerPaddle1.Update(gameTime);
                    computerPaddle.Update(gameTime);
                    computerPaddle1.Update(gameTime);

                    // The pause, game-over and lives checks come after this frame's movement and
                    // clock step.
                    CheckForPause(theKeyboard, gameTime);
                    CheckForGameOver();
                    CheckLives();


                    // Saved last so the next frame's shoulder-button edge tests and connection
                    // check compare against this frame.
                    oldpad1 = theGamepad;
                    oldpadtwo = theGamepad1;
                    break;

                // While paused, the clock, physics and input handling above do not run; music is
                // paused and CheckForPause is still called each frame.
                case MainState.Paused:
                    MediaPlayer.Pause();
                    CheckForPause(theKeyboard, gameTime);
                    break;

                case MainState.Congratulations:
                    break;

                case MainState.GameOver:
                    break;
            }
        }

        #region 3D particles
        // A smoke plume at each paddle while its stick moves it.
        void UpdateSmokePlume()
        {
            // Each of the four plume methods adds one particle at its paddle's position with zero
            // velocity.
            smokePlumeParticles.AddParticle(playerPaddle.Position, Vector3.Zero);
        }

        void UpdateSmokePlume1()
        {
            smokePlumeParticles.AddParticle(playerPaddle1.Position, Vector3.Zero);
        }

        void UpdateSmokePlume2()
        {
            smokePlumeParticles.AddParticle(computerPaddle.Position, Vector3.Zero);
        }

        void UpdateSmokePlume3()
        {
            smokePlumeParticles.AddParticle(computerPaddle1.Position, Vector3.Zero);
        }

        // Fire at a fast puck.
        void UpdateFire()
        {
            fireParticles.AddParticle(puck.Position, Vector3.Zero);
        }

        // Fire on the title logo.
        void UpdateFire1()
        {
            fireParticles1.AddParticle(Logo.Position, Vector3.Zero);
        }

        // Fire on the centre spot.
        void UpdateFire2()
        {
            // The particle goes at the world origin, not the puck; the caller above invokes this
            // while the puck is at (0, 0.5, 0).
            fireParticles.AddParticle(Vector3.Zero, Vector3.Zero);
        }

        // Projectiles over the player's paddle.
        void UpdateExplosions(GameTime gameTime)
        {
            UpdateProjectiles(gameTime, playerPaddle.Position);
        }

        // Projectiles over the computer's paddle.
        void UpdateExplosions1(GameTime gameTime)
        {
            UpdateProjectiles(gameTime, computerPaddle.Position);
        }

        // Launches a projectile from over a paddle once a second, moves them all, and drops
        // those that have burst.
        void UpdateProjectiles(GameTime gameTime, Vector3 paddlePosition)
        {
            // This one countdown is shared by both paddles' callers.
            timeToNextProjectile -= gameTime.ElapsedGameTime;
            if (timeToNextProjectile <= TimeSpan.Zero)
            {
                projectiles.Add(new Projectile(explosionParticles, explosionSmokeParticles,
                                               projectileTrailParticles, paddlePosition));
                // Adding one second, rather than setting it, keeps a steady rate: a countdown at
                // -0.02 s becomes 0.98 s.
                timeToNextProjectile += TimeSpan.FromSeconds(1);
            }
            // Projectiles whose Update returns false are removed in the same pass that updates
            // them.
            projectiles.RemoveAll(projectile => !projectile.Update(gameTime));
        }
        #endregion
    }
}
