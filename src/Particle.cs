using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace AirPlay
{
    /// <summary>
    /// This class handles the logic for one particle.
    /// </summary>
    public class Particle
    {
        #region Particle Data

        /// <summary>
        /// Current 2D position on the screen.
        /// </summary>
        public Vector2 Position = Vector2.Zero;
        
        /// <summary>
        /// 2D velocity on the screen in pixels per second.
        /// </summary>
        public Vector2 Velocity = Vector2.Zero;
        
        /// <summary>
        /// Color modulating the shape image.
        /// </summary>
        public Color Color = Color.White;
        
        /// <summary>
        /// How long this particle has been visible.
        /// </summary>
        public float TimeAlive = 0f;

        #endregion

        #region Update

        /// <summary>
        /// Update the position by the velocity.
        /// </summary>
        /// <param name="gameTime"></param>
        public virtual void Update(GameTime gameTime)
        {
            // Simple Euler step. TimeAlive accumulates, and velocity (100, 0) over 1/60 s moves
            // the particle about 1.67 pixels. Overrides should call the base to keep this motion.
            float deltaTime = (float)gameTime.ElapsedGameTime.TotalSeconds;
            this.TimeAlive += deltaTime;
            this.Position = this.Position + (this.Velocity * deltaTime);
        }

        #endregion
    }
}
