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
    public partial class Game1 : Microsoft.Xna.Framework.Game

    {
        private void RestartGame(GameTime gameTime)    // This resets everything to play the game again
        {
            // Each match starts with three minutes on the clock.
            mGameTimeRemaining = new TimeSpan(0, 3, 0);
            computerScore = 0;
            playerScore = 0;
            playerScoreD = 0;
            computerScoreD = 0;
            mCurrentHealth = 0;
            mCurrentHealth1 = 1000;
            comselected = false;
            camera.CameraArc = 0;
            lives = 3;
            lives1 = 3;
            LogoGo.rscale = 1;
            playerPaddle.rscale = .4f;
            computerPaddle.rscale = .4f;
            mMainState = MainState.Running;
            ResetPuck(true, gameTime);
        }
        protected override void Update(GameTime gameTime)
        {
            KeyboardState currentKeyboardState = Keyboard.GetState();    // This code gets the controllers for each player
            // Only the main screen uses the gamepad states.
            GamePadState currentGamePadState = GamePad.GetState(CurrentPlayer);
            GamePadState currentGamePadState1 = GamePad.GetState(CurrentPlayer1);
            switch (mCurrentScreen)        // This is the switch statement that decides if to do the splash screen, the title screen or the main game screen
            {
                case Screen.Splash:
                    UpdateSplashScreen(currentKeyboardState, gameTime);
                    break;
                case Screen.Title:
                    UpdateTitleScreen(currentKeyboardState, gameTime);
                    break;

                case Screen.Char:
                    UpdateCharScreen(gameTime, currentKeyboardState);
                    break;

                case Screen.Main:

                    UpdateMainScreen(gameTime, currentKeyboardState, currentGamePadState, currentGamePadState1);
                    break;

                case Screen.GameOver:
                    UpdateGameOverScreen(currentKeyboardState, gameTime);
                    break;

                case Screen.High:
                    UpdateHighScreen(currentKeyboardState);
                    break;
            }
            oldKeyboard = currentKeyboardState;

            // Let the base class update its registered game components.
            base.Update(gameTime);
        }
        void UpdateSplashScreen(KeyboardState theKeyboard, GameTime gameTime)    // This is the code to update the splash screen
        {
            // The keyboard is read again here, so the passed-in state is not used.
            theKeyboard = Keyboard.GetState();

            pad1 = GamePad.GetState(CurrentPlayer);
            splash_screen.Update(gameTime);
            // The splash screen ends when any one holds: Enter is down, Splashend is set, or A
            // goes from released last frame to pressed now once introend is set. Holding A from
            // earlier does not count.
            if (!theKeyboard.IsKeyDown(Keys.Enter) && splash_screen.Splashend == false && !(oldpad1.Buttons.A == ButtonState.Released && pad1.Buttons.A == ButtonState.Pressed && splash_screen.introend == true))
            { /* Do Nothing */ }
            else
            {
                mCurrentScreen = Screen.Title;     // In order to move on from the splash screen press enter then it moves to the title screen
                // Music starts only on the frame the screen switches, because the next frame no
                // longer reaches this method.
                MediaPlayer.Play(pandora);
            }
            // Store this frame's pad after the check, so next frame can tell a new press from a
            // held button.
            oldpad1 = pad1;
        }
    }
}
