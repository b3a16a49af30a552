// Start for machines without a controller (a stand-in for two Xbox 360 pads): runs Game1 as
// Program.Main does, with two virtual pads (stubs/VirtualGamePad.cs) driven from keys that the game
// itself does not read. The README lists the keys.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AirPlay
{
    static class KeyPadsProgram
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Components.Add(new KeyPads(game));
                game.Run();
            }
        }
    }

    class KeyPads : GameComponent
    {
        static readonly Buttons[] buttons =
        {
            Buttons.A, Buttons.B, Buttons.X, Buttons.Y, Buttons.Start, Buttons.Back, Buttons.RightShoulder,
        };

        // Per pad: the keys for the buttons above, in that order.
        static readonly Keys[][] buttonKeys =
        {
            new[] { Keys.Z, Keys.X, Keys.C, Keys.V, Keys.Q, Keys.E, Keys.D3 },
            new[] { Keys.NumPad1, Keys.NumPad2, Keys.NumPad3, Keys.NumPad0, Keys.NumPad7, Keys.NumPad9, Keys.Decimal },
        };

        // Per pad: left stick up, left, down, right, then right stick up, left, down, right.
        static readonly Keys[][] stickKeys =
        {
            new[] { Keys.I, Keys.J, Keys.K, Keys.L, Keys.T, Keys.F, Keys.G, Keys.H },
            new[] { Keys.NumPad8, Keys.NumPad4, Keys.NumPad5, Keys.NumPad6,
                    Keys.Subtract, Keys.Divide, Keys.Add, Keys.Multiply },
        };

        // Pad 1's left and right triggers.
        static readonly Keys[] triggerKeys = { Keys.D1, Keys.D2 };

        VirtualGamePad[] pads = { new VirtualGamePad(), new VirtualGamePad() };

        public KeyPads(Game game)
            : base(game)
        { }

        public override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();
            for (int pad = 0; pad < pads.Length; pad++)
            {
                for (int b = 0; b < buttons.Length; b++)
                    pads[pad].SetButton(buttons[b], keys.IsKeyDown(buttonKeys[pad][b]));
                Keys[] stick = stickKeys[pad];
                pads[pad].SetSticks(Stick(keys, stick[0], stick[1], stick[2], stick[3]),
                                    Stick(keys, stick[4], stick[5], stick[6], stick[7]));
            }
            pads[0].SetTriggers(keys.IsKeyDown(triggerKeys[0]) ? 1 : 0, keys.IsKeyDown(triggerKeys[1]) ? 1 : 0);
        }

        static Vector2 Stick(KeyboardState keys, Keys up, Keys left, Keys down, Keys right)
        {
            return new Vector2((keys.IsKeyDown(right) ? 1 : 0) - (keys.IsKeyDown(left) ? 1 : 0),
                               (keys.IsKeyDown(up) ? 1 : 0) - (keys.IsKeyDown(down) ? 1 : 0));
        }
    }
}
