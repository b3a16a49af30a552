// Stand-in for XNA 3.1's Microsoft.Xna.Framework.GamerServices (Xbox LIVE: sign-in, marketplace,
// trial). Xbox LIVE is not rebuilt here. Nobody is signed in, so the lookup gives null as XNA does
// for a pad with no profile. The game is unpaid: IsTrialMode stays true unless a test's own call sets
// SimulateTrialMode to false. ShowSignIn and ShowMarketplace open nothing; they print a line.
using System;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        public static bool IsVisible { get { return false; } }

        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Console.WriteLine("Guide.ShowSignIn(" + paneCount + ", " + onlineOnly + "): no Xbox LIVE here");
        }

        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Guide.ShowMarketplace(" + player + "): no Xbox LIVE here");
        }
    }

    public abstract class Gamer
    {
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();
    }

    public class SignedInGamerCollection
    {
        public SignedInGamer this[PlayerIndex index] { get { return null; } }
    }

    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive { get { return false; } }

        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        { }
    }
}
