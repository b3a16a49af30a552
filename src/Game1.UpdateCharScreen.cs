/*
 * Runs one frame of the character select screen. It binds up to two controllers by their Start
 * presses, fixes the camera, starts one random looping track, and moves two cursors over 14 slots,
 * with a slot's c001..c014 flag being false sending the cursor one step further. It then handles
 * confirm, cancel and back presses, and once both sides are confirmed it counts five seconds
 * before loading a scene and switching to the main screen. Every press test compares this frame's
 * pad state with the one saved at the end of the previous frame, so those saves must stay after
 * all the tests.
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
    /// This is the main type for your game.
    /// </summary>
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Called once per frame while this screen is active. It reads and writes shared fields
        /// (selection flags, cursor indices, saved pad states, elapsedselect) and may switch
        /// mCurrentScreen to Title or Main.
        /// </summary>
        private void UpdateCharScreen(GameTime gameTime, KeyboardState theKeyboard)
        {

            // Whatever keyboard state the caller passed is replaced by a fresh read here, so only
            // this read drives the arrow-key tests below.
            theKeyboard = Keyboard.GetState();
            // pad1 and padtwo are read before the Start scan below, so a controller bound during
            // this frame is first seen through them on the next frame.
            pad1 = GamePad.GetState(CurrentPlayer);
            padtwo = GamePad.GetState(CurrentPlayer1);
            // Until player one is bound, every controller index 0..3 is polled. If several hold
            // Start in the same frame, the loop keeps overwriting CurrentPlayer, so the highest
            // index wins (pads 1 and 3 together bind 3).
            if (!selectionp1)
            {
                for (int i = 0; i < 4; i++)
                {
                    PlayerIndex player = (PlayerIndex)i;
                    GamePadState pad = GamePad.GetState(player);
                    if (pad.IsButtonDown(Buttons.Start))
                    {
                        CurrentPlayer = player;
                        selectionp1 = true;
                    }
                }
            }
            // A second controller is bound only when whichplay is not 1, and it must differ from
            // CurrentPlayer.
            if (whichplay != 1)
            {
                if (!selectioncom)
                {
                    for (int i = 0; i < 4; i++)
                    {
                        PlayerIndex player = (PlayerIndex)i;
                        GamePadState pad = GamePad.GetState(player);
                        // CurrentPlayer was already updated by the scan above, so the pad that
                        // just bound player one in this same frame cannot also bind here.
                        if (pad.IsButtonDown(Buttons.Start) && player != CurrentPlayer)
                        {
                            CurrentPlayer1 = player;
                            selectioncom = true;
                        }
                    }
                }
            }
            // The camera is forced to the same pose every frame: no arc, 185 degrees of yaw, and a
            // distance of 50.
            camera.CameraArc = 0;
            camera.CameraRotation = 185;
            camera.CameraDistance = 50;
            // XNA multiplies row vectors, so points are first moved by the logo offset, then
            // turned about Y and X, and then viewed from (0, 0, -50) looking at the origin.
            camera.view = Matrix.CreateTranslation(Logo.Position) *
          Matrix.CreateRotationY(MathHelper.ToRadians(camera.CameraRotation)) *
          Matrix.CreateRotationX(MathHelper.ToRadians(camera.CameraArc)) *
          Matrix.CreateLookAt(new Vector3(0, 0, -camera.CameraDistance), new Vector3(0, 0, 0), Vector3.Up);
            // playingsong acts as a one-shot request. The block picks a track, then clears the
            // flag, so a new pick happens only after the flag is set to true again.
            if (playingsong)
            {
                Random Rnd = new Random();
                // Next(9) returns 0 through 8, so each of the nine branches below can be chosen
                // and exactly one Play call runs.
                int number = Rnd.Next(9);
                if (number == 0)
                {
                    MediaPlayer.Play(ballistix);
                }
                if (number == 1)
                {
                    MediaPlayer.Play(atomix);
                }
                if (number == 2)
                {
                    MediaPlayer.Play(bassix);
                }
                if (number == 3)
                {
                    MediaPlayer.Play(breaks);
                }
                if (number == 4)
                {
                    MediaPlayer.Play(downlow);
                }
                if (number == 5)
                {
                    MediaPlayer.Play(funk);
                }
                if (number == 6)
                {
                    MediaPlayer.Play(oceania);
                }
                if (number == 7)
                {
                    MediaPlayer.Play(pind);
                }
                if (number == 8)
                {
                    MediaPlayer.Play(valentine);
                }
                playingsong = false;
                // Repeat is switched on, so the chosen track loops instead of ending.
                MediaPlayer.IsRepeating = true;
            }
            // Advances bRotation by 0.2 per second of game time, independent of frame rate. At 60
            // frames per second that is about 0.0033 per frame.
            bRotation += (float)(gameTime.ElapsedGameTime.TotalSeconds * .2f);


            // Player one's cursor moves only while newPlay is set, player one has not confirmed,
            // Level is 1 and a controller is bound. A confirmed cursor is locked until B or Back
            // clears p1selected.
            if (newPlay && p1selected == false && Level == 1 && selectionp1)
            {
                // Input fires only on the frame the key or D-pad goes from released to pressed, or
                // the stick crosses from zero or below to above zero. && binds tighter than ||, so
                // each clause pairs its own old and new state.
                if ((theKeyboard.IsKeyDown(Keys.Up) && oldKeyboard.IsKeyUp(Keys.Up) || oldpad1.DPad.Up == ButtonState.Released && pad1.DPad.Up == ButtonState.Pressed) || (oldpad1.ThumbSticks.Left.Y <= 0 && pad1.ThumbSticks.Left.Y > 0))
                {
                    // Arguments are volume 0.2, pitch 0 and pan 0. The same quiet swipe plays for
                    // every cursor move.
                    swipe.Play(0.2f, 0, 0);
                    // Adding 13 and taking the remainder by 14 steps back one slot with
                    // wraparound, without going negative: 5 becomes 4 and 0 becomes 13.
                    // Subtracting 1 would give -1 at slot 0, because C# % keeps the sign.
                    playerSelect = (playerSelect + 13) % 14;
                    // Flags c001..c014 belong to slots 0..13 in order. If the landed slot's flag
                    // is false, the cursor takes exactly one more step in the same direction. The
                    // second landing is not tested again.
                    if (playerSelect == 0 && c001 == false || playerSelect == 1 && c002 == false || playerSelect == 2 && c003 == false || playerSelect == 3 && c004 == false || playerSelect == 4 && c005 == false || playerSelect == 5 && c006 == false || playerSelect == 6 && c007 == false || playerSelect == 7 && c008 == false || playerSelect == 8 && c009 == false || playerSelect == 9 && c010 == false || playerSelect == 10 && c011 == false || playerSelect == 11 && c012 == false || playerSelect == 12 && c013 == false || playerSelect == 13 && c014 == false)
                    {
                        playerSelect = (playerSelect + 13) % 14;

                    }
                }

                // Down steps forward one slot with wraparound: 13 becomes 0.
                if (theKeyboard.IsKeyDown(Keys.Down) && oldKeyboard.IsKeyUp(Keys.Down) || oldpad1.DPad.Down == ButtonState.Released && pad1.DPad.Down == ButtonState.Pressed || (oldpad1.ThumbSticks.Left.Y >= 0 && pad1.ThumbSticks.Left.Y < 0))
                {
                    swipe.Play(0.2f, 0, 0);
                    playerSelect = (playerSelect + 1) % 14;
                    if (playerSelect == 0 && c001 == false || playerSelect == 1 && c002 == false || playerSelect == 2 && c003 == false || playerSelect == 3 && c004 == false || playerSelect == 4 && c005 == false || playerSelect == 5 && c006 == false || playerSelect == 6 && c007 == false || playerSelect == 7 && c008 == false || playerSelect == 8 && c009 == false || playerSelect == 9 && c010 == false || playerSelect == 10 && c011 == false || playerSelect == 11 && c012 == false || playerSelect == 12 && c013 == false || playerSelect == 13 && c014 == false)
                    {
                        playerSelect = (playerSelect + 1) % 14;

                    }
                }

                // Adding 7 jumps to the slot paired with it in the other half of the 14 slots, for
                // example 3 to 10 and 10 to 3. Two jumps return to the start because 7 + 7 = 14.
                if (theKeyboard.IsKeyDown(Keys.Right) && oldKeyboard.IsKeyUp(Keys.Right) || oldpad1.DPad.Right == ButtonState.Released && pad1.DPad.Right == ButtonState.Pressed || (oldpad1.ThumbSticks.Left.X <= 0 && pad1.ThumbSticks.Left.X > 0))
                {
                    swipe.Play(0.2f, 0, 0);
                    playerSelect = (playerSelect + 7) % 14;
                    if (playerSelect == 0 && c001 == false || playerSelect == 1 && c002 == false || playerSelect == 2 && c003 == false || playerSelect == 3 && c004 == false || playerSelect == 4 && c005 == false || playerSelect == 5 && c006 == false || playerSelect == 6 && c007 == false || playerSelect == 7 && c008 == false || playerSelect == 8 && c009 == false || playerSelect == 9 && c010 == false || playerSelect == 10 && c011 == false || playerSelect == 11 && c012 == false || playerSelect == 12 && c013 == false || playerSelect == 13 && c014 == false)
                    {
                        // A second +7 lands back on the slot the move started from. For example,
                        // from 3 the cursor reaches 10, and if c011 is false it returns to 3.
                        playerSelect = (playerSelect + 7) % 14;

                    }
                }

                // Left uses the same +7 as Right. Since 7 is half of 14, moving either way reaches
                // the same paired slot.
                if (theKeyboard.IsKeyDown(Keys.Left) && oldKeyboard.IsKeyUp(Keys.Left) || oldpad1.DPad.Left == ButtonState.Released && pad1.DPad.Left == ButtonState.Pressed || (oldpad1.ThumbSticks.Left.X >= 0 && pad1.ThumbSticks.Left.X < 0))
                {
                    swipe.Play(0.2f, 0, 0);
                    // From 12 this gives 19 % 14 = 5.
                    playerSelect = (playerSelect + 7) % 14;
                    if (playerSelect == 0 && c001 == false || playerSelect == 1 && c002 == false || playerSelect == 2 && c003 == false || playerSelect == 3 && c004 == false || playerSelect == 4 && c005 == false || playerSelect == 5 && c006 == false || playerSelect == 6 && c007 == false || playerSelect == 7 && c008 == false || playerSelect == 8 && c009 == false || playerSelect == 9 && c010 == false || playerSelect == 10 && c011 == false || playerSelect == 11 && c012 == false || playerSelect == 12 && c013 == false || playerSelect == 13 && c014 == false)
                    {
                        playerSelect = (playerSelect + 7) % 14;

                    }
                }

            }
            // The second cursor moves only in whichplay 2, under the same newPlay, not-confirmed
            // and Level 1 rules. Arrow keys are tested here as well, so with both blocks active
            // one key press moves both cursors.
            if (whichplay == 2 && newPlay && comselected == false && Level == 1 && selectioncom)
            {
                if ((theKeyboard.IsKeyDown(Keys.Up) && oldKeyboard.IsKeyUp(Keys.Up) || oldpadtwo.DPad.Up == ButtonState.Released && padtwo.DPad.Up == ButtonState.Pressed) || (oldpadtwo.ThumbSticks.Left.Y <= 0 && padtwo.ThumbSticks.Left.Y > 0))
                {
                    swipe.Play(0.2f, 0, 0);
                    // Uses the same wraparound arithmetic as player one and the same c001..c014
                    // flags, so both cursors skip the same slots.
                    computerSelect = (computerSelect + 13) % 14;
                    if (computerSelect == 0 && c001 == false || computerSelect == 1 && c002 == false || computerSelect == 2 && c003 == false || computerSelect == 3 && c004 == false || computerSelect == 4 && c005 == false || computerSelect == 5 && c006 == false || computerSelect == 6 && c007 == false || computerSelect == 7 && c008 == false || computerSelect == 8 && c009 == false || computerSelect == 9 && c010 == false || computerSelect == 10 && c011 == false || computerSelect == 11 && c012 == false || computerSelect == 12 && c013 == false || computerSelect == 13 && c014 == false)
                    {
                        computerSelect = (computerSelect + 13) % 14;

                    }
                }

                if (theKeyboard.IsKeyDown(Keys.Down) && oldKeyboard.IsKeyUp(Keys.Down) || oldpadtwo.DPad.Down == ButtonState.Released && padtwo.DPad.Down == ButtonState.Pressed || (oldpadtwo.ThumbSticks.Left.Y >= 0 && padtwo.ThumbSticks.Left.Y < 0))
                {
                    swipe.Play(0.2f, 0, 0);
                    computerSelect = (computerSelect + 1) % 14;
                    if (computerSelect == 0 && c001 == false || computerSelect == 1 && c002 == false || computerSelect == 2 && c003 == false || computerSelect == 3 && c004 == false || computerSelect == 4 && c005 == false || computerSelect == 5 && c006 == false || computerSelect == 6 && c007 == false || computerSelect == 7 && c008 == false || computerSelect == 8 && c009 == false || computerSelect == 9 && c010 == false || computerSelect == 10 && c011 == false || computerSelect == 11 && c012 == false || computerSelect == 12 && c013 == false || computerSelect == 13 && c014 == false)
                    {
                        computerSelect = (computerSelect + 1) % 14;

                    }
                }

                if (theKeyboard.IsKeyDown(Keys.Right) && oldKeyboard.IsKeyUp(Keys.Right) || oldpadtwo.DPad.Right == ButtonState.Released && padtwo.DPad.Right == ButtonState.Pressed || (oldpadtwo.ThumbSticks.Left.X <= 0 && padtwo.ThumbSticks.Left.X > 0))
                {
                    swipe.Play(0.2f, 0, 0);
                    computerSelect = (computerSelect + 7) % 14;
                    if (computerSelect == 0 && c001 == false || computerSelect == 1 && c002 == false || computerSelect == 2 && c003 == false || computerSelect == 3 && c004 == false || computerSelect == 4 && c005 == false || computerSelect == 5 && c006 == false || computerSelect == 6 && c007 == false || computerSelect == 7 && c008 == false || computerSelect == 8 && c009 == false || computerSelect == 9 && c010 == false || computerSelect == 10 && c011 == false || computerSelect == 11 && c012 == false || computerSelect == 12 && c013 == false || computerSelect == 13 && c014 == false)
                    {
                        computerSelect = (computerSelect + 7) % 14;

                    }
                }

                // The extra parentheses group the same three alternatives as the other direction
                // tests, so the result is the same.
                if (theKeyboard.IsKeyDown(Keys.Left) && oldKeyboard.IsKeyUp(Keys.Left) || (oldpadtwo.DPad.Left == ButtonState.Released && padtwo.DPad.Left == ButtonState.Pressed || ((oldpadtwo.ThumbSticks.Left.X >= 0 && padtwo.ThumbSticks.Left.X < 0))))
                {
                    swipe.Play(0.2f, 0, 0);
                    computerSelect = (computerSelect + 7) % 14;
                    if (computerSelect == 0 && c001 == false || computerSelect == 1 && c002 == false || computerSelect == 2 && c003 == false || computerSelect == 3 && c004 == false || computerSelect == 4 && c005 == false || computerSelect == 5 && c006 == false || computerSelect == 6 && c007 == false || computerSelect == 7 && c008 == false || computerSelect == 8 && c009 == false || computerSelect == 9 && c010 == false || computerSelect == 10 && c011 == false || computerSelect == 11 && c012 == false || computerSelect == 12 && c013 == false || computerSelect == 13 && c014 == false)
                    {
                        computerSelect = (computerSelect + 7) % 14;

                    }
                }

            }





            // A fresh B press on player one's pad only undoes a confirmation that already exists.
            // It does not move the cursor or unbind the pad.
            if (((oldpad1.Buttons.B == ButtonState.Released) && (pad1.Buttons.B == ButtonState.Pressed)) && (p1selected == true))
            {
                p1selected = false;
                back.Play(0.5f, 0, 0);

            }
            // The second pad's B press undoes its own confirmation in the same way, independent of
            // player one.
            if (((oldpadtwo.Buttons.B == ButtonState.Released) && (padtwo.Buttons.B == ButtonState.Pressed)) && (comselected == true))
            {
                comselected = false;
                back.Play(0.5f, 0, 0);

            }
            // A fresh Back press on player one's pad clears both confirmations and calls
            // RestartGame before the screen switches, so the title screen starts in its Runtitle
            // state.
            if (oldpad1.Buttons.Back == ButtonState.Released && pad1.Buttons.Back == ButtonState.Pressed)
            {
                p1selected = false;
                comselected = false;
                back.Play(0.5f, 0, 0);
                RestartGame(gameTime);
                mCurrentScreen = Screen.Title;
                mTitleState = TitleState.Runtitle;
            }
            // The second controller can confirm only in whichplay 2, after it has been bound by
            // Start.
            if (whichplay == 2 && selectioncom)
            {
                // Confirming requires a slot different from player one's cursor, so the two sides
                // can never lock the same slot.
                if (((oldpadtwo.Buttons.A == ButtonState.Released) && (padtwo.Buttons.A == ButtonState.Pressed)) && (computerSelect != playerSelect))
                {
                    // Only the first confirmation plays a voice clip. Presses of A while already
                    // confirmed change nothing.
                    if (comselected == false)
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
                        // Slot 9 plays its clip at volume 0.3, while the other slots play at 0.5.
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


                        // Set after the clip so that repeated A presses on the following frames
                        // fail the comselected test above.
                        comselected = true;
                    }
                }
                // Pressing A while both cursors share a slot plays the back sound as a rejection
                // and leaves comselected unchanged.
                if (((oldpadtwo.Buttons.A == ButtonState.Released) && (padtwo.Buttons.A == ButtonState.Pressed)) && (computerSelect == playerSelect))
                {
                    back.Play(0.5f, 0, 0);
                }
            }
            // Player one's A press is rejected the same way when the cursors match. computerSelect
            // takes part in this test in every whichplay mode.
            if (((oldpad1.Buttons.A == ButtonState.Released) && (pad1.Buttons.A == ButtonState.Pressed)) && (computerSelect == playerSelect))
            {
                back.Play(0.5f, 0, 0);
            }
            // In trial mode, a fresh A press on any slot other than 6 only plays the back sound.
            if (oldpad1.Buttons.A == ButtonState.Released && ((pad1.Buttons.A == ButtonState.Pressed) && (computerSelect != playerSelect) && (Guide.IsTrialMode) && playerSelect != 6))
            {
                back.Play(0.5f, 0, 0);
            }
            // In trial mode, only slot 6 can be confirmed. This plays two clips together and sets
            // p1selected.
            if (((oldpad1.Buttons.A == ButtonState.Released) && (pad1.Buttons.A == ButtonState.Pressed)) && (computerSelect != playerSelect) && (Guide.IsTrialMode) && playerSelect == 6 && (selectionp1))
            {
                if (p1selected == false)
                {
                    if (playerSelect == 6) { airunsfx.Play(0.5f, 0, 0); kingrenosfx.Play(0.5f, 0, 0); }
                }
                p1selected = true;
            }
            // In the full version with whichplay other than 3, player one can confirm as soon as a
            // controller is bound. It does not wait for the second controller.
            if (((oldpad1.Buttons.A == ButtonState.Released) && (pad1.Buttons.A == ButtonState.Pressed)) && (computerSelect != playerSelect) && (Guide.IsTrialMode == false) && (selectionp1) && whichplay != 3)
            {
                // The clip plays only on the first confirmation, but p1selected is set again on
                // every qualifying press.
                if (p1selected == false)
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
                        // As with the second cursor, slot 9 plays at volume 0.3.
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
                p1selected = true;
            }
            // With whichplay 3, player one's confirmation also waits until the second controller
            // is bound by Start. The clips are the same as in the previous block.
            if (((oldpad1.Buttons.A == ButtonState.Released) && (pad1.Buttons.A == ButtonState.Pressed)) && (computerSelect != playerSelect) && (Guide.IsTrialMode == false) && (selectionp1) && (selectioncom) && whichplay == 3)
            {
                if (p1selected == false)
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
                p1selected = true;
            }

            // The countdown runs only while both sides stay confirmed. If a B press cancels either
            // side, the countdown pauses without resetting, because elapsedselect is not cleared
            // here.
            if (p1selected == true && comselected == true)
            {
                elapsedselect += (float)gameTime.ElapsedGameTime.TotalSeconds;

                // Five seconds of game time after both sides are confirmed, the match starts.
                if (elapsedselect >= 5)
                {
                    select.Play(0.5f, 0, 0);

                    // Clearing newPlay stops both cursor-movement blocks, because each of them
                    // requires newPlay.
                    newPlay = false;
                    ResetPuck(true, gameTime);
                    mCurrentScreen = Screen.Main;
                    // Sets the left motor of both bound controllers to half strength and the right
                    // motor to zero. Nothing in this method turns them off.
                    GamePad.SetVibration(CurrentPlayer, .5f, 0);
                    GamePad.SetVibration(CurrentPlayer1, .5f, 0);
                    // Subtracting 5 keeps the overshoot instead of dropping it: 5.016 becomes
                    // 0.016.
                    elapsedselect -= 5;

                    // Level 1 takes the scene from player one's slot, and any other level takes it
                    // from the second cursor's slot.
                    if (Level == 1) { sceneSelect = playerSelect; } else { sceneSelect = computerSelect; }
                    if (Guide.IsTrialMode)
                    {
                        // Trial mode always uses scene index 8, whatever was picked.
                        sceneSelect = 8;
                    }

                    // The seven tests pair the slots 8/11, 4/10, 3/5, 1/13, 6/12, 0/9 and 2/7.
                    // Each value from 0 to 13 appears in exactly one pair, so exactly one model
                    // and skybox load for any cursor position, and trial index 8 loads the Castle
                    // pair.
                    if (sceneSelect == 8 || sceneSelect == 11)
                    
                    {
                        hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\Castle"));
                        // Every branch sets rscale back to 1 after Initialize.
                        hockeyTable.rscale = 1;
                        SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\Castle");
                    }
                    if (sceneSelect == 4 || sceneSelect == 10)
                    {
                        hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\City"));
                        hockeyTable.rscale = 1;
                        SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\Space1024");
                    }
                    if (sceneSelect == 5 || sceneSelect == 3)
                    {
                        hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\snow"));
                        hockeyTable.rscale = 1;
                        SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\Beach");
                    }
                    if (sceneSelect == 1 || sceneSelect == 13)
                    {
                        hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\japan"));
                        hockeyTable.rscale = 1;
                        SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\Castle");
                    }
                    if (sceneSelect == 6 || sceneSelect == 12)
                    {
                        hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\Stadium"));
                        hockeyTable.rscale = 1;
                        SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\Beach");
                    }
                    if (sceneSelect == 0 || sceneSelect == 9)
                    {
                        hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\Mountain"));
                        hockeyTable.rscale = 1;
                        SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\Clouds1024");
                    }
                    if (sceneSelect == 2 || sceneSelect == 7)
                    {
                        hockeyTable.Initialize(content.Load<Model>(@"Content\Scene\Vasa"));
                        hockeyTable.rscale = 1;
                        SkyboxTexture = content.Load<TextureCube>(@"Content\Skybox\OldPirate");
                    }
                }



            }
            // The current pad states are saved as the previous ones only after every press test
            // has run. Saving them earlier would make each Released-to-Pressed test see identical
            // states and never fire.
            oldpadtwo = padtwo;
            oldpad1 = pad1;
            // Both paddles keep updating on this screen, and they update after the selection
            // logic.
            playerPaddle.Update(gameTime);
            computerPaddle.Update(gameTime);


        }
    }
}
