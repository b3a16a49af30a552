/*
 * Draws Game1's results and champion screens and declares a particle type and state enums. Each
 * frame DrawGameOverScreen draws fixed art, both portraits and the lives markers, then runs
 * exactly one of five branches chosen by the two scores and the two lives counts. Each branch
 * shows its text, plays its result sound at most once and, in four of them, adds the game-over art
 * once timers pass. The displayed scores then count toward the real ones with an accelerating step
 * and a repeating tick. Nothing here resets elapsedOver or sets sfx true again, so that has to
 * happen before the screen is reused.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AirPlay
{
    public partial class Game1 : Game
    {
         

#region dismiss
        private void DrawGameOverScreen(GameTime gameTime)
        {
            // Viewport is a struct, so this is a copy. Setting X changes nothing on the device
            // until the copy is assigned back at the end of the method, and the draws in between
            // use the viewport already set.
            Viewport viewport;

            // save the viewport current state
            viewport = graphics.GraphicsDevice.Viewport;

            // set the X value to 0
            viewport.X = 0;
            
          
            // The first batch draws the two line images at fixed spots. It adds the running total
            // in blue only when whichplay is not 2 and Level is above 2.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            spriteBatch.Draw(toplines, new Rectangle(650, 50, toplines.Width, toplines.Height), new Color(255, 255,
                       255, 255));
            spriteBatch.Draw(bottomlines, new Rectangle(100, 520, bottomlines.Width, bottomlines.Height), new Color(255, 255,
                       255, 255));
            if ((whichplay != 2) && (Level > 2))
            spriteBatch.DrawString(mTimeM, string.Format("Total: {0}",
                         totalScore), new Vector2(180, 60), new Color(0, 0, 255, 255));
            spriteBatch.End();

            // start the SpriteBatch
            spriteBatch.Begin();
            // Exactly one portrait is drawn at x 300 for the index playerSelect holds: 0 maps to
            // p001 and 13 maps to p014, and any other value leaves the slot empty.
            if (playerSelect == 0)
                spriteBatch.Draw(p001, new Rectangle(300, 270, p001.Width, p001.Height), new Color(255, 255, 255));
            if (playerSelect == 1)
                spriteBatch.Draw(p002, new Rectangle(300, 270, p001.Width, p001.Height), new Color(255, 255, 255));
            if (playerSelect == 2)
                spriteBatch.Draw(p003, new Rectangle(300, 270, p002.Width, p002.Height), new Color(255, 255, 255));
            if (playerSelect == 3)
                spriteBatch.Draw(p004, new Rectangle(300, 270, p003.Width, p003.Height), new Color(255, 255, 255));
            if (playerSelect == 4)
                spriteBatch.Draw(p005, new Rectangle(300, 270, p004.Width, p004.Height), new Color(255, 255, 255));
            if (playerSelect == 5)
                spriteBatch.Draw(p006, new Rectangle(300, 270, p005.Width, p005.Height), new Color(255, 255, 255));
            if (playerSelect == 6)
                spriteBatch.Draw(p007, new Rectangle(300, 270, p006.Width, p006.Height), new Color(255, 255, 255));
            if (playerSelect == 7)
                spriteBatch.Draw(p008, new Rectangle(300, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (playerSelect == 8)
                spriteBatch.Draw(p009, new Rectangle(300, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (playerSelect == 9)
                spriteBatch.Draw(p010, new Rectangle(300, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (playerSelect == 10)
                spriteBatch.Draw(p011, new Rectangle(300, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (playerSelect == 11)
                spriteBatch.Draw(p012, new Rectangle(300, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (playerSelect == 12)
                spriteBatch.Draw(p013, new Rectangle(300, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (playerSelect == 13)
                spriteBatch.Draw(p014, new Rectangle(300, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            // The same mapping applies to computerSelect at x 800, with one more entry: 14 maps to
            // p015.
            if (computerSelect == 0)
                spriteBatch.Draw(p001, new Rectangle(800, 270, p001.Width, p001.Height), new Color(255, 255, 255));
            if (computerSelect == 1)
                spriteBatch.Draw(p002, new Rectangle(800, 270, p001.Width, p001.Height), new Color(255, 255, 255));
            if (computerSelect == 2)
                spriteBatch.Draw(p003, new Rectangle(800, 270, p002.Width, p002.Height), new Color(255, 255, 255));
            if (computerSelect == 3)
                spriteBatch.Draw(p004, new Rectangle(800, 270, p003.Width, p003.Height), new Color(255, 255, 255));
            if (computerSelect == 4)
                spriteBatch.Draw(p005, new Rectangle(800, 270, p004.Width, p004.Height), new Color(255, 255, 255));
            if (computerSelect == 5)
                spriteBatch.Draw(p006, new Rectangle(800, 270, p005.Width, p005.Height), new Color(255, 255, 255));
            if (computerSelect == 6)
                spriteBatch.Draw(p007, new Rectangle(800, 270, p006.Width, p006.Height), new Color(255, 255, 255));
            if (computerSelect == 7)
                spriteBatch.Draw(p008, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (computerSelect == 8)
                spriteBatch.Draw(p009, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (computerSelect == 9)
                spriteBatch.Draw(p010, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (computerSelect == 10)
                spriteBatch.Draw(p011, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (computerSelect == 11)
                spriteBatch.Draw(p012, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (computerSelect == 12)
                spriteBatch.Draw(p013, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
            if (computerSelect == 13)
                spriteBatch.Draw(p014, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
          
            if (computerSelect == 14)
                spriteBatch.Draw(p015, new Rectangle(800, 270, p007.Width, p007.Height), new Color(255, 255, 255));
           
            spriteBatch.End();
            // Lives markers are 20-pixel black bullets, one per remaining life. lives1 fills
            // rightward from x 870 and lives leftward from x 360, and counts outside 1 to 3 draw
            // no markers.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            if (lives1 == 3)
            {
                spriteBatch.Draw(bullet, new Rectangle(870, 220, 20, 20), Color.Black);
                spriteBatch.Draw(bullet, new Rectangle(900, 220, 20, 20), Color.Black);
                spriteBatch.Draw(bullet, new Rectangle(930, 220, 20, 20), Color.Black);
            }
            if (lives1 == 2)
            {
                spriteBatch.Draw(bullet, new Rectangle(870, 220, 20, 20), Color.Black);
                spriteBatch.Draw(bullet, new Rectangle(900, 220, 20, 20), Color.Black);
            }
            if (lives1 == 1)
            {
                spriteBatch.Draw(bullet, new Rectangle(870, 220, 20, 20), Color.Black);

            }
            if (lives == 3)
            {
                spriteBatch.Draw(bullet, new Rectangle(360, 220, 20, 20), Color.Black);
                spriteBatch.Draw(bullet, new Rectangle(330, 220, 20, 20), Color.Black);
                spriteBatch.Draw(bullet, new Rectangle(300, 220, 20, 20), Color.Black);
            }
            if (lives == 2)
            {
                spriteBatch.Draw(bullet, new Rectangle(360, 220, 20, 20), Color.Black);
                spriteBatch.Draw(bullet, new Rectangle(330, 220, 20, 20), Color.Black);
            }
            if (lives == 1)
            {
                spriteBatch.Draw(bullet, new Rectangle(360, 220, 20, 20), Color.Black);

            }
            spriteBatch.End();
            // elapsedOver only grows here and gates the prompt at 10 s and the game-over art at 8
            // s; elapsedTimeResult gates the result sound at 3 s and restarts from zero when that
            // sound plays.
            elapsedOver += (float)gameTime.ElapsedGameTime.TotalSeconds;
            elapsedTimeResult += (float)gameTime.ElapsedGameTime.TotalSeconds;
           
            // TotalGameTime.Milliseconds is the 0-999 part of the current second, so the clamp and
            // int cast give 0 or 1. At 150 ms, 0.75 truncates to 0 and the prompt vanishes; at 600
            // ms, 3 clamps to 1 and it shows full size. The prompt therefore blinks off for the
            // first 200 ms of every second.
            bScale = gameTime.TotalGameTime.Milliseconds / 200f;
      bScale = (int)MathHelper.Clamp(bScale, 0f, 1f);
            if (elapsedOver >= 10f)
            {
                // start the SpriteBatch
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
                // The origin at half the texture's size centers the prompt on (950, 600), so a
                // scale of 0 shrinks it to nothing around that point.
                spriteBatch.Draw(pushA, new Vector2(950, 600), null, new Color(255, 255, 255, 255),
                     0, new Vector2(
                     pushA.Width / 2, pushA.Height / 2), bScale, SpriteEffects.None, 0);
                spriteBatch.End();


            }
            // Taken on equal scores, whatever the lives; unequal scores with a side out of lives
            // take the CRITICAL Damage branches below.
            if (playerScore == computerScore)
            {
                
                spriteBatch.Begin();
                spriteBatch.DrawString(mTime, string.Format("   Draw"),
                          new Vector2(420, 90), Color.Black);

                // {000} is format item 0 with no format specifier, so it prints the displayed
                // score as is. Those displayed values trail the real scores while the tally at the
                // end of the method catches up.
                spriteBatch.DrawString(mTimeM, string.Format("{000}", playerScoreD),
                             new Vector2(320, 450), Color.Black);
                spriteBatch.DrawString(mTimeM, string.Format("{000}", computerScoreD),
                             new Vector2(820, 450), Color.Black);

                spriteBatch.End();
               
                // sfx lets the result sound fire once. After 3 s it plays, clears sfx and restarts
                // elapsedTimeResult, and later frames skip it until sfx is set true again.
                if (elapsedTimeResult >= 3f)
                {
                    if (sfx)
                    {
                        laff.Play(0.5f, 0, 0, false);
                        sfx = false;
                        elapsedTimeResult = 0f;
                    }
                }
                // In this branch the game-over art depends only on elapsedOver, so it appears from
                // 8 s regardless of the sound timer.
                if (elapsedOver >= 8f)
                {
                    // start the SpriteBatch
                    spriteBatch.Begin();
                    spriteBatch.Draw(gameOver, new Rectangle(200, 240,
                                 gameOver.Width, gameOver.Height),
                                 new Color(255, 255, 255));
                    spriteBatch.End();

                }
            }
            // The lives checks here and in the next block are exact opposites, so for a lower
            // player score only one of the two runs. The same holds for the two higher-score
            // blocks.
            if ((playerScore < computerScore) && (lives1 >= 1) && (lives >= 1) )
            {
               
                spriteBatch.Begin();
                spriteBatch.DrawString(mTime, string.Format("Player 2 Wins"),
                             new Vector2(350, 140), Color.Black);

                spriteBatch.DrawString(mTimeM, string.Format("{000}", playerScoreD),
                             new Vector2(320, 450), Color.Black);
                spriteBatch.DrawString(mTimeM, string.Format("{000}", computerScoreD),
                             new Vector2(820, 450), Color.Black);
                // The lost overlay covers the left portrait slot at (300, 270).
                spriteBatch.Draw(lost, new Rectangle(300, 270, p001.Width, p001.Height), new Color(255, 255, 255));
                spriteBatch.End();
                // Here the game-over art sits inside the 3 s check. After the sound resets
                // elapsedTimeResult, later frames draw the art only once that timer is back at 3 s
                // and elapsedOver has reached 8 s.
                if (elapsedTimeResult >= 3f)
                {
                    if (sfx)
                    {
                        laff.Play(0.5f, 0, 0, false);
                        sfx = false;
                        elapsedTimeResult = 0f;
                    }
                    if (elapsedOver >= 8f)
                    {
                        // start the SpriteBatch
                        spriteBatch.Begin();
                        spriteBatch.Draw(gameOver, new Rectangle(200, 240,
                                     gameOver.Width, gameOver.Height),
                                     new Color(255, 255, 255));
                        spriteBatch.End();

                    }
                }
            }
            if (playerScore < computerScore)
            {
                // This block is reached when the player score is lower and either lives count is
                // below 1. It plays cheer rather than laff and covers the left slot with the lost
                // image.
                if ((lives1  <1) || (lives <1))
                {

                    spriteBatch.Begin();
                    spriteBatch.DrawString(mTime, string.Format("CRITICAL Damage"),
                                 new Vector2(315, 140), Color.Black);

                    spriteBatch.DrawString(mTimeM, string.Format("{000}", playerScoreD),
                                 new Vector2(320, 450), Color.Black);
                    spriteBatch.DrawString(mTimeM, string.Format("{000}", computerScoreD),
                                 new Vector2(820, 450), Color.Black);
                    spriteBatch.Draw(lost, new Rectangle(300, 270, p001.Width, p001.Height), new Color(255, 255, 255));
                    spriteBatch.End();
                    if (elapsedTimeResult >= 3f)
                    {
                        if (sfx)
                        {
                            cheer.Play(0.5f, 0, 0, false);
                            sfx = false;
                            elapsedTimeResult = 0f;
                        }
                        if (elapsedOver >= 8f)
                        {
                            // start the SpriteBatch
                            spriteBatch.Begin();
                            spriteBatch.Draw(gameOver, new Rectangle(200, 240,
                                         gameOver.Width, gameOver.Height),
                                         new Color(255, 255, 255));
                            spriteBatch.End();

                        }
                    }
                }
            }
            // Player 1 Wins needs a higher player score and lives on both sides. Its sound check
            // comes before the draws, and this branch never shows the game-over art.
            if ((playerScore > computerScore) && (lives >= 1) && (lives1 >= 1))
            {
                if (elapsedTimeResult >= 3f)
                {
                    if (sfx)
                    {
                        cheer.Play(0.5f, 0, 0, false);
                        sfx = false;
                        elapsedTimeResult = 0f;
                    }
                }
                spriteBatch.Begin();
                spriteBatch.DrawString(mTime, string.Format("Player 1 Wins"),
                             new Vector2(350, 140), Color.Black);

                spriteBatch.DrawString(mTimeM, string.Format("{000}", playerScoreD),
                             new Vector2(320, 450), Color.Black);
                spriteBatch.DrawString(mTimeM, string.Format("{000}", computerScoreD),
                            new Vector2(820, 450), Color.Black);
                // Here the lost overlay goes over the right slot at (800, 270).
                spriteBatch.Draw(lost, new Rectangle(800, 270, p004.Width, p004.Height), new Color(255, 255, 255));

                spriteBatch.End();

            }
            if (playerScore > computerScore)
            {
                // A higher player score with a side out of lives shows the same text as the other
                // CRITICAL branch. Here laff plays, and the lost overlay still covers the left
                // slot.
                if ((lives  <1)  || ( lives1 <1) )
                {

                    spriteBatch.Begin();
                    spriteBatch.DrawString(mTime, string.Format("CRITICAL Damage"),
                                 new Vector2(315, 140), Color.Black);

                    spriteBatch.DrawString(mTimeM, string.Format("{000}", playerScoreD),
                                 new Vector2(320, 450), Color.Black);
                    spriteBatch.DrawString(mTimeM, string.Format("{000}", computerScoreD),
                                 new Vector2(820, 450), Color.Black);
                    spriteBatch.Draw(lost, new Rectangle(300, 270, p004.Width, p004.Height), new Color(255, 255, 255));

                    spriteBatch.End();
                    if (elapsedTimeResult >= 3f)
                    {
                       
                            if (sfx)
                            {
                                laff.Play(0.5f, 0, 0, false);
                                sfx = false;
                                elapsedTimeResult = 0f;
                            }
                        if (elapsedOver >= 8f)
                        {
                            // start the SpriteBatch
                            spriteBatch.Begin();
                            spriteBatch.Draw(gameOver, new Rectangle(200, 240,
                                         gameOver.Width, gameOver.Height),
                                         new Color(255, 255, 255));
                            spriteBatch.End();

                        }
                    }
                }
            }
            // Counts the displayed player score toward the real one. elapsedTimeScore keeps
            // growing and is not reset here, so each step gets bigger. With 16 ms frames it
            // reaches 16, 32 and 48, giving steps of 0, 0 and then 1 (48 × 0.03 = 1.44), and by
            // 500 ms each frame moves 15 points. Math.Sign is never 0 inside this check.
            if (playerScoreD != playerScore)
            {
                elapsedTallyPlay += gameTime.ElapsedGameTime.Milliseconds;
                // The tick plays, then stays blocked until elapsedTallyPlay reaches 100 ms, so it
                // repeats about every 100 ms while the count runs.
                if (!playingTallySound)
                {

                    tally.Play(0.5f, 0, 0, false);
                    playingTallySound = true;
                }
                if (elapsedTallyPlay >= 100f)
                {
                    playingTallySound = false;
                    elapsedTallyPlay = 0f;
                }
                elapsedTimeScore += gameTime.ElapsedGameTime.Milliseconds;
                var playerDir = Math.Sign(playerScore - playerScoreD);
                playerScoreD += (int)((elapsedTimeScore * .03) * playerDir);

                // The clamp stops the last step from passing the target. With displayed 95, target
                // 100 and a step of 15, the sum would be 110, which Min brings back to 100.
                if (playerDir == 1)
                {
                    playerScoreD = Math.Min(playerScoreD, playerScore);
                }
                else
                {
                    playerScoreD = Math.Max(playerScoreD, playerScore);

                }



            }
            // The computer tally uses the same code but shares elapsedTimeScore and
            // elapsedTallyPlay with the player tally. While both run, those timers grow by two
            // frames' worth each frame, so the steps and ticks come faster.
            if (computerScoreD != computerScore)
            {
                elapsedTallyPlay += gameTime.ElapsedGameTime.Milliseconds;
                if (!playingTallySound)
                {

                    tally.Play(0.5f, 0, 0, false);
                    playingTallySound = true;
                }
                if (elapsedTallyPlay >= 100f)
                {
                    playingTallySound = false;
                    elapsedTallyPlay = 0f;
                }
                elapsedTimeScore += gameTime.ElapsedGameTime.Milliseconds;
                var computerDir = Math.Sign(computerScore - computerScoreD);

                computerScoreD += (int)((elapsedTimeScore * .03) * computerDir);
                if (computerDir == 1)
                {
                    computerScoreD = Math.Min(computerScoreD, computerScore);
                }
                else
                {
                    computerScoreD = Math.Max(computerScoreD, computerScore);

                }

            }
            // Writes the copy back, leaving the device viewport with X set to 0 for whatever draws
            // next.
            graphics.GraphicsDevice.Viewport = viewport;
        }

        /// <summary>
        /// The champion screen is cleared to black, then shows the champion art at half size, two
        /// congratulation images, the total score and a title line.
        /// </summary>
        private void DrawHighScreen(GameTime gameTime)
        {
            // start the SpriteBatch
            graphics.GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            spriteBatch.Draw(champion, new Rectangle(450, 200,
                         champion.Width/2, champion.Height/2), Color.White);
            // This is the same blink as the game-over prompt, cut at 500 ms. bScale is 0 for the
            // first half of each second and 1 for the second half, so congrats1 shows over
            // congrats only then.
            bScale = gameTime.TotalGameTime.Milliseconds / 500f;
            bScale = (int)MathHelper.Clamp(bScale, 0f, 1f);
            // An origin equal to the full width and height puts the image's bottom-right corner at
            // (1100, 200).
            spriteBatch.Draw(congrats, new Vector2(1100, 200), null, new Color(255, 255, 255, 255),
                               0, new Vector2(
                               congrats.Width, congrats.Height), 1f, SpriteEffects.None, 0);
            spriteBatch.Draw(congrats1, new Vector2(1100, 200), null, new Color(255, 255, 255, 255),
                            0, new Vector2(
                            congrats1.Width, congrats1.Height), bScale, SpriteEffects.None, 0);
            spriteBatch.DrawString(mTimeM, string.Format("Total: {0}",
                  totalScore), new Vector2(480, 60), new Color(0, 0, 255, 255));
            spriteBatch.DrawString(mTime, string.Format("Champion of AIRPLAY",
                                                             totalScore), new Vector2(220, 600), new Color(255, 255, 255, 255));
            
    
          
          
            spriteBatch.End();
        }
        #endregion
        /// <summary>
        /// A point particle that moves by its own Velocity; Update must run each frame for Position
        /// and TimeAlive to advance.
        /// </summary>
        public class Particle
        {
            public Vector2 Position = Vector2.Zero;
            public Vector2 Velocity = Vector2.Zero;
            public System.Random randP = new System.Random();
            public Color Color = new Color(255, 255, 0, 150);
            /// <summary>
            /// Starts at -1.2, so it reaches 0 only after 1.2 s of accumulated Update time.
            /// </summary>
            public float TimeAlive = -1.2f;

            /// <summary>
            /// An Euler step: a 0.5 s frame with Velocity (10, 0) moves Position 5 units in x. It
            /// is virtual so subclasses can replace the motion.
            /// </summary>
            public virtual void Update(GameTime gameTime)
            {
                float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
                TimeAlive += deltaTime;
                Position += Velocity * deltaTime;
            }
        } 
        /// <summary>
        /// Each nonzero value is a separate power of two, so states can be combined with | and
        /// tested with &amp;. For example, Wall | ComputerPaddle gives 9, and None (0) means no bit
        /// is set.
        /// </summary>
        private enum CollisionStates
        {
            None = 0, // no collision
            Wall = 1, // wall
            PlayerPaddle = 2, // paddle
            PlayerPaddle1 = 4, // paddle 1
            ComputerPaddle = 8, // computer paddle
            ComputerPaddle1 = 16, // computer paddle 1
            PlayerRing = 32,  // collision with ring
            Player1Ring = 64, // collision with 1 ring
            ComputerRing = 128, // collision with comp ring
            Computer1Ring = 256, // collision with 1 comp ring
            PlayerComputer = 512,   // collision with both paddles
        }
        /// <summary>
        /// Running is 0, so it is the value an unassigned MainState field holds.
        /// </summary>
        private enum MainState
        {
            Running,
            Congratulations,
            GameOver,
            Paused,
        }
        /// <summary>
        /// Splash is 0 and is the default for an unassigned Screen field.
        /// </summary>
        private enum Screen
        {
            Splash,
            Title,
            Char,
            Main,
            GameOver,
            High
        }
        /// <summary>
        /// Runtitle is 0 and is the default TitleState value.
        /// </summary>
        private enum TitleState
        {
            Runtitle,
            Options,
            Exit,
        }
    }
}
