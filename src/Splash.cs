/*
 * Runs a timed intro sequence. Update steps a screen/stage state machine through fade-in, hold and
 * fade-out stages, and Draw chooses what to render from the same screen and stage values. Screen 0
 * fades the Bellerio logo in twice, with a sound between. Screen 1 shows the Said image drifting
 * upward through a long hold. Screen 2 fades Said in and out again. Draw raises introend and
 * Splashend as later screens are reached. LoadGraphicsContent must run before Draw or the sound
 * cue in Update.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AirPlay
{
    public class Splash
    {
        SpriteBatch spriteBatch;

        Texture2D Said;
        Texture2D Bellerio;
        public Boolean Splashend;


        SoundEffect bellerio;
        SoundEffect sounda;

        /// <summary>
        /// Seconds left in the current hold stage. It is set from one of the three pause lengths
        /// and counts down by Delta.
        /// </summary>
        float hold_time;
        /// <summary>
        /// Alpha units per second. A fade from 0 to 255 takes 0.85 s, or 51 frames at 1/60 s (5 per
        /// frame).
        /// </summary>
        float logoFadeSpeed = 300.0f;
        float logoFadeValue;
        float long_pause_time = 2.5f;
        float intro_pause_time = 61.5f;
        float brief_pause_time = 1.0f;

        Vector2 viewPortCenter;

        /// <summary>
        /// screen selects the image and stage the step within it. Both only ever increase, and
        /// screen 3 matches no Update branch, so the sequence stops there.
        /// </summary>
        int screen = 0;
        int stage = 0;

        /// <summary>
        /// Starts at 1000 and drops by 0.4 on every Update call, regardless of elapsed time. At 60
        /// calls a second that is 24 units per second.
        /// </summary>
        float introY = 1000f;

      
        public Boolean introend = false;

        public Splash(GraphicsDeviceManager graphics)
        {
            // Integer division, so an odd size rounds down: a width of 1023 gives 511.
            viewPortCenter = new Vector2(
                graphics.GraphicsDevice.Viewport.Width / 2,
                                   graphics.GraphicsDevice.Viewport.Height / 2);
        }

        public void LoadGraphicsContent(GraphicsDeviceManager graphics, ContentManager content)
        {
            Said = content.Load<Texture2D>(@"Content\Images\said");
            Bellerio = content.Load<Texture2D>(@"Content\Images\Bellerio");
            
            //sound effects
            bellerio = content.Load<SoundEffect>(@"Content\Sound\Bellerio");
            sounda= content.Load<SoundEffect>(@"Content\Sound\sounda"); 
            
            
            //sprite batch
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
        }

        public void Update(GameTime gameTime)
        {
            introY = introY - 0.4f;
            float Delta = (float)gameTime.ElapsedGameTime.TotalSeconds;

            


            // Fade-in stages. They advance only when alpha crosses 255, so each needs
            // logoFadeValue below 255 on entry; a reset or fade-out to 0 always comes first.
            if (((screen == 0) && (stage == 0)) || ((screen == 0) && (stage == 2)) || ((screen == 1) && (stage == 0)) || ((screen == 2) && (stage == 0)))
            {

                if (logoFadeValue < 255.0f)
                {
                    logoFadeValue += (Delta * logoFadeSpeed);
                    if (logoFadeValue >= 255.0f)
                    {
                        logoFadeValue = 255.0f;
                        
                        // Only the first fade-ins of screens 0 and 1 get the 1 s hold. The second
                        // Bellerio fade-in and screen 2 get 2.5 s.
                        if (((screen == 0) && (stage == 0)) || ((screen == 1) && (stage == 0)))
                        {
                            hold_time = brief_pause_time;
                        }
                        else
                        {
                            hold_time = long_pause_time;
                        }
                        stage++;
                        return;
                    }
                }
            }
            else if (((screen == 0) && (stage == 1)) || ((screen == 0) && (stage == 3)) || ((screen == 1) && (stage == 1)) || ((screen == 1) && (stage == 2)) || ((screen == 2) && (stage == 1)))
            {
                // A hold ends on the first frame where the accumulated Delta pushes hold_time
                // below zero.
                hold_time -= Delta;
                if (hold_time < 0.0f)
                {
                    // Resets alpha so stage 2 fades the logo in again. It also plays sounda at
                    // volume 0.2, with no pitch shift, centred pan and no looping.
                    if ((screen == 0) && (stage == 1))
                    {
                        logoFadeValue = 0f;
                        sounda.Play(0.2f, 0.0f, 0.0f, false);
                    }
                    // Screen 1 chains two holds: after the 1 s hold, stage 2 waits a further 61.5
                    // s before the fade-out.
                    if ((screen == 1) && (stage == 1))
                    {
                        hold_time = intro_pause_time;
                    }
                    stage++;
                    return;
                }
            }
            else if (((screen == 0) && (stage == 4)) || ((screen == 1) && (stage == 3)) || ((screen == 2) && (stage == 2)))
            {
                // Reaching 0 starts the next screen at stage 0 with alpha already at 0, as the
                // next fade-in requires.
                if (logoFadeValue > 0.0f)
                {
                    logoFadeValue -= (Delta * logoFadeSpeed);
                    if (logoFadeValue <= 0.0f)
                    {
                        logoFadeValue = 0.0f;
                        screen++;
                        stage = 0;
                    }
                }
            }
        }

        public void Draw(GraphicsDeviceManager graphics, GameTime gameTime)
        {
            graphics.GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            // Position and origin are both viewPortCenter, so the texture's top-left lands at the
            // screen's top-left. For Said, it lands at (650, introY) minus viewPortCenter.
            if (screen == 0 && stage < 2)
            {
                // Draw the logo, centered on the viewport, with a fade
                spriteBatch.Draw(Bellerio, viewPortCenter, null,
                FadeColor(Color.White, logoFadeValue), 0.0f, viewPortCenter,
                1.0f, SpriteEffects.None, 0.0f);
            }
            else if (screen == 0 && stage == 2)
            {
                // Draw the logo, then draw it again with a fade over top
                spriteBatch.Draw(Bellerio, viewPortCenter, null, Color.White,
                0.0f, viewPortCenter, 1.0f, SpriteEffects.None, 0.0f);
                spriteBatch.Draw(Bellerio, viewPortCenter, null, FadeColor(Color.White, logoFadeValue), 0.0f, viewPortCenter, 1.0f, SpriteEffects.None, 0.0f);
            }
            else if (screen == 0 && stage > 2)
            {
                // Draw the logo with a fade
                spriteBatch.Draw(Bellerio, viewPortCenter, null, FadeColor(Color.White, logoFadeValue), 0.0f, viewPortCenter, 1.0f, SpriteEffects.None, 0.0f);

                spriteBatch.Draw(Bellerio, viewPortCenter, null, FadeColor(Color.White, logoFadeValue), 0.0f, viewPortCenter, 1.0f, SpriteEffects.None, 0.0f);
            }
            else if (screen == 1 && stage < 2)
            {
                // Draw the intro
                spriteBatch.Draw(Said, new Vector2(650,introY), null, FadeColor(Color.White, logoFadeValue), 0.0f, viewPortCenter, 1.0f, SpriteEffects.None, 0.0f);
            
            }

            else if (screen == 1 && stage >= 2)
            {
                //Intro scene over
                introend = true;
                // This branch runs from the start of the 61.5 s hold through the fade-out, so
                // introend becomes true when the hold begins.
                spriteBatch.Draw(Said, new Vector2(650, introY), null, FadeColor(Color.White, logoFadeValue), 0.0f, viewPortCenter, 1.0f, SpriteEffects.None, 0.0f);

            }
            else 
            {
                spriteBatch.Draw(Said, new Vector2(650, introY), null, FadeColor(Color.White, logoFadeValue), 0.0f, viewPortCenter, 1.0f, SpriteEffects.None, 0.0f);
                // Screen 2 and every later screen land here, so Splashend stays true after the
                // sequence stops.
                Splashend= true;
            }
                spriteBatch.End();

        }

        // Creates a new Color, changes it's Alpha channel to FadeValue and returns it
        public Color FadeColor(Color baseColor, float FadeValue)
        {
            // The byte cast truncates, so 127.9 gives 127. Update clamps logoFadeValue to the
            // 0–255 range, so the cast never wraps.
            Color color = new Color(baseColor.R, baseColor.G, baseColor.B, (byte)FadeValue);

            return (color);
        }


    }
}
