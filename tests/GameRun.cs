using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AirPlay.Tests
{
    /// <summary>
    /// Runs Game1 as Program.Main does, under Run(), and steps a test script in lock-step with it:
    /// the game waits inside a component's Update (after the screen's own update) while the script
    /// acts, and Frame() lets one more update run. Keys are pushed as SDL events, pads are
    /// VirtualGamePads, and the game's private fields are read by name.
    /// </summary>
    public sealed class GameRun
    {
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_PushEvent(byte[] sdlEvent);
        [DllImport("libc")] static extern int setenv(string name, string value, int overwrite);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_GL_LoadLibrary(string path);

        // SDL and OpenAL read the process's own environment, which .NET's setter leaves alone.
        static GameRun()
        {
            setenv("SDL_VIDEODRIVER", "offscreen", 1);
            setenv("ALSOFT_DRIVERS", "null", 1);
            StartGameThread();
        }

        public Game1 Game;
        public VirtualGamePad[] Pads;

        readonly SemaphoreSlim gameTurn = new SemaphoreSlim(0);
        readonly SemaphoreSlim scriptTurn = new SemaphoreSlim(0);
        Exception failure;
        bool finished;

        // MonoGame takes the first thread that touches it for its UI thread, for good: every
        // game of the test run is made, run and disposed on this one thread, whichever thread
        // xunit runs the test on.
        static readonly BlockingCollection<Action> gameThreadWork = new BlockingCollection<Action>();

        static void StartGameThread()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action work in gameThreadWork.GetConsumingEnumerable())
                    work();
            });
            thread.IsBackground = true;
            thread.Name = "Game";
            thread.Start();
        }

        public static void Play(int pads, Action<GameRun> script)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                gameThreadWork.Add(() =>
                {
                    try { PlayOnGameThread(pads, script); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static void PlayOnGameThread(int pads, Action<GameRun> script)
        {
            GameRun run = new GameRun();
            using (Game1 game = new Game1())
            {
                run.Game = game;
                // MonoGame deletes a disposed game's GL context only later, during the next game,
                // but closing the window has by then terminated the EGL display the
                // context lived on (SDL unloads EGL with its last GL window): Mesa then crashes or
                // deletes the next game's context. One more hold on SDL's GL library for each game
                // keeps the display alive, so a process can run one game after another.
                SDL_GL_LoadLibrary(null);
                // One update per frame, never a catch-up burst, so a key held for one Frame() is
                // seen by exactly one update.
                game.MaxElapsedTime = game.TargetElapsedTime;
                game.InactiveSleepTime = TimeSpan.Zero;
                run.Pads = new VirtualGamePad[pads];
                for (int i = 0; i < pads; i++)
                    run.Pads[i] = new VirtualGamePad();
                game.Components.Add(new Stepper(game, run, script));
                game.Run();
            }
            // A disposed game leaves its GL context in a static list that the next game's device
            // deletes, which can be that new game's own context when the address is reused.
            ((IList)typeof(GraphicsDevice).GetField("_disposeContexts", BindingFlags.Static | BindingFlags.NonPublic)
                .GetValue(null)).Clear();
            if (run.failure != null)
                throw new Exception("The script failed: " + run.failure.Message, run.failure);
            Assert.True(run.finished, "The game stopped before the script ended.");
        }

        class Stepper : GameComponent
        {
            GameRun run;
            Action<GameRun> script;
            Thread thread;

            public Stepper(Game game, GameRun run, Action<GameRun> script) : base(game)
            {
                this.run = run;
                this.script = script;
            }

            public override void Update(GameTime gameTime)
            {
                if (thread == null)
                {
                    thread = new Thread(() =>
                    {
                        try { script(run); run.finished = true; }
                        catch (Exception e) { run.failure = e; }
                        run.gameTurn.Release();
                    });
                    thread.IsBackground = true;
                    thread.Start();
                }
                else
                    run.scriptTurn.Release();
                run.gameTurn.Wait();
                if (run.finished || run.failure != null)
                {
                    // A song that ended after the game was gone would start the next one on a
                    // disposed streamer, an unhandled exception that ends the test process.
                    MediaPlayer.Stop();
                    Game.Exit();
                }
            }
        }

        /// <summary>
        /// Lets the game run one more update.
        /// </summary>
        public void Frame()
        {
            gameTurn.Release();
            if (!scriptTurn.Wait(TimeSpan.FromSeconds(30)))
                throw new TimeoutException("The game stopped updating.");
        }

        public void Frames(int count)
        {
            for (int i = 0; i < count; i++)
                Frame();
        }

        /// <summary>
        /// Runs frames until the condition holds, failing after the given seconds of game time.
        /// </summary>
        public void WaitFor(Func<bool> condition, double seconds, string what)
        {
            for (int frame = 0; !condition(); frame++)
            {
                if (frame > seconds * 60)
                    throw new TimeoutException("Waited " + seconds + " s for " + what);
                Frame();
            }
        }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(Game);
        }

        public void Set(string field, object value)
        {
            FieldInfo info = Field(field);
            info.SetValue(Game, value is string ? Enum.Parse(info.FieldType, (string)value) : value);
        }

        /// <summary>
        /// An enum field of the game, such as mCurrentScreen, by its value's name.
        /// </summary>
        public string State(string field)
        {
            return Field(field).GetValue(Game).ToString();
        }

        static FieldInfo Field(string name)
        {
            return typeof(Game1).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
        }

        public void Key(Keys key, bool down)
        {
            byte[] sdlEvent = new byte[56];
            BitConverter.GetBytes(down ? 0x300 : 0x301).CopyTo(sdlEvent, 0);
            sdlEvent[12] = (byte)(down ? 1 : 0);
            BitConverter.GetBytes(SdlKeyCode(key)).CopyTo(sdlEvent, 20);
            SDL_PushEvent(sdlEvent);
        }

        /// <summary>
        /// Holds a key for a few frames, as a person does, then lets it go.
        /// </summary>
        public void Tap(Keys key)
        {
            Key(key, true);
            Frames(3);
            Key(key, false);
            Frames(2);
        }

        /// <summary>
        /// Presses a pad button for a few frames, then lets it go.
        /// </summary>
        public void Tap(int pad, Buttons button)
        {
            Pads[pad].SetButton(button, true);
            Frames(3);
            Pads[pad].SetButton(button, false);
            Frames(2);
        }

        static int SdlKeyCode(Keys key)
        {
            switch (key)
            {
                case Keys.Enter: return 13;
                case Keys.Escape: return 27;
                case Keys.Space: return 32;
                case Keys.Home: return 0x4000004A;
                case Keys.End: return 0x4000004D;
                case Keys.Right: return 0x4000004F;
                case Keys.Left: return 0x40000050;
                case Keys.Down: return 0x40000051;
                case Keys.Up: return 0x40000052;
            }
            if (key >= Keys.A && key <= Keys.Z)
                return 'a' + (key - Keys.A);
            throw new ArgumentException("No SDL key code for " + key);
        }
    }
}
