using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Xunit;

namespace AirPlay.Tests
{
    // The way into a match as a player goes (splash, title, menu, character select), and a few
    // handles on the match.
    static class Flow
    {
        // The full version (not trial) for one script.
        public static void PlayFull(int pads, Action<GameRun> script)
        {
            Guide.SimulateTrialMode = false;
            try { GameRun.Play(pads, script); }
            finally { Guide.SimulateTrialMode = true; }
        }

        /// <summary>
        /// Splash, title (atTitle runs once it has loaded), menu item 0 Arcade 1P, 1 Versus or 2
        /// Arcade 2P, then character select: pad 1 joins with Start and confirms with A; pad 2 joins
        /// too in Versus and Arcade 2P, and confirms in Versus. Returns before the match's first
        /// update, the clock at 3:00.
        /// </summary>
        public static void ToMatch(GameRun run, int menuItem = 0, Action atTitle = null)
        {
            Steps.ToTitle(run);
            atTitle?.Invoke();
            Steps.Press(run, Keys.Enter);
            for (int i = 0; i < menuItem; i++)
                Steps.Press(run, Keys.Down);
            Steps.Press(run, Keys.End);
            Assert.Equal("Char", run.State("mCurrentScreen"));
            Assert.Equal(menuItem + 1, run.Get<int>("whichplay"));
            run.Tap(0, Buttons.Start);
            if (menuItem > 0)
                run.Tap(1, Buttons.Start);
            // The full version's computer rolls fighters for a random 5 s or more before it picks;
            // that wait is cut short. A is refused while the roll shows the player's fighter.
            if (!Guide.IsTrialMode)
                run.Set("elapsedSel", 1000f);
            for (int i = 0; i < 5 && !run.Get<bool>("p1selected"); i++)
                run.Tap(0, Buttons.A);
            if (menuItem == 1)
                run.Tap(1, Buttons.A);
            run.WaitFor(() => run.State("mCurrentScreen") == "Main", 8, "the match");
            Assert.Equal("Running", run.State("mMainState"));
        }

        public static Puck Puck(GameRun run) => run.Get<Puck>("puck");

        public static void PutPuck(GameRun run, Vector3 position, Vector3 velocity)
        {
            Puck(run).Position = position;
            Puck(run).Velocity = velocity;
        }

        // Live particles in one of the game's 3D particle systems.
        public static int Particles(GameRun run, string system) =>
            (int)typeof(ParticleSystem).GetField("particleCount", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(run.Get<ParticleSystem>(system));

        // Whether one of the game's sound effects (a field such as "cheer") is playing now, in
        // MonoGame's pool of one-shot sounds.
        public static bool Playing(GameRun run, string sound)
        {
            Type pool = typeof(SoundEffect).Assembly.GetType("Microsoft.Xna.Framework.Audio.SoundEffectInstancePool");
            FieldInfo effect = typeof(SoundEffectInstance).GetField("_effect", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (SoundEffectInstance instance in (IList)pool.GetField("_playingInstances", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null))
                if (effect.GetValue(instance) == run.Get<SoundEffect>(sound))
                    return true;
            return false;
        }

        const string Sdl = "libSDL2-2.0.so.0";
        [DllImport(Sdl)] static extern int SDL_NumJoysticks();
        [DllImport(Sdl)] static extern int SDL_JoystickGetDeviceInstanceID(int deviceIndex);
        [DllImport(Sdl)] static extern int SDL_JoystickInstanceID(IntPtr joystick);
        [DllImport(Sdl)] static extern int SDL_JoystickDetachVirtual(int deviceIndex);

        // Pulls a virtual pad out: SDL detaches the device and the game sees it disconnected.
        public static void Unplug(VirtualGamePad pad)
        {
            IntPtr joystick = (IntPtr)typeof(VirtualGamePad).GetField("joystick", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(pad);
            int device = 0;
            while (SDL_JoystickGetDeviceInstanceID(device) != SDL_JoystickInstanceID(joystick))
                Assert.True(++device < SDL_NumJoysticks(), "the pad is attached");
            Assert.Equal(0, SDL_JoystickDetachVirtual(device));
        }
    }
}
