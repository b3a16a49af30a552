// Stand-in for an Xbox 360 controller: an SDL virtual game controller that MonoGame reads as a
// connected pad (the first one attached is PlayerIndex.One, the next Two). Create it after the game
// object (whose constructor starts SDL); the game sees it from its first Update under Run(), and a
// change once SDL's events have been pumped (allow a frame).
using System;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AirPlay
{
    public class VirtualGamePad
    {
        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport(Sdl)] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport(Sdl)] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        // SDL's button order for a virtual game controller.
        static readonly Buttons[] buttonOrder =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Back, Buttons.BigButton, Buttons.Start,
            Buttons.LeftStick, Buttons.RightStick, Buttons.LeftShoulder, Buttons.RightShoulder,
            Buttons.DPadUp, Buttons.DPadDown, Buttons.DPadLeft, Buttons.DPadRight,
        };

        IntPtr joystick;

        public VirtualGamePad()
        {
            joystick = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            SetTriggers(0, 0);
        }

        public void SetButton(Buttons button, bool down)
        {
            SDL_JoystickSetVirtualButton(joystick, Array.IndexOf(buttonOrder, button), (byte)(down ? 1 : 0));
        }

        /// <summary>
        /// Each axis from -1 to 1, Y up as the game reads it.
        /// </summary>
        public void SetSticks(Vector2 left, Vector2 right)
        {
            SDL_JoystickSetVirtualAxis(joystick, 0, Axis(left.X));
            SDL_JoystickSetVirtualAxis(joystick, 1, Axis(-left.Y));
            SDL_JoystickSetVirtualAxis(joystick, 2, Axis(right.X));
            SDL_JoystickSetVirtualAxis(joystick, 3, Axis(-right.Y));
        }

        /// <summary>
        /// Each trigger from 0 (released) to 1.
        /// </summary>
        public void SetTriggers(float left, float right)
        {
            SDL_JoystickSetVirtualAxis(joystick, 4, Axis(left * 2 - 1));
            SDL_JoystickSetVirtualAxis(joystick, 5, Axis(right * 2 - 1));
        }

        static short Axis(float value)
        {
            return (short)MathHelper.Clamp(value * 32767f, -32768f, 32767f);
        }
    }
}
