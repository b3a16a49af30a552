using Microsoft.Xna.Framework;

namespace AirPlay
{
    /// <summary>
    /// The game moves it by Velocity each frame; Update comes from ModelHandler.
    /// </summary>
    class Missile : ModelHandler
    {
        public Vector3 Velocity = new Vector3(0, 0, 0);
        public float MaxVelocity = 10f;
    }
}
