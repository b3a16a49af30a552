/*
 * Flies one projectile on a ballistic path and feeds shared particle systems. The constructor
 * picks a random launch velocity and creates a trail emitter. The owner calls Update each frame
 * until it returns false, then drops the projectile, since nothing here resets it.
 */
using System;
using Microsoft.Xna.Framework;

namespace AirPlay
{
    /// <summary>
    /// Thrown up from a point, it trails smoke and bursts into explosion and explosion-smoke
    /// particles when it comes back down to the height it started from.
    /// </summary>
    class Projectile
    {
        const float trailParticlesPerSecond = 200;
        const int numExplosionParticles = 30;
        const int numExplosionSmokeParticles = 50;
        const float sidewaysVelocityRange = 60;
        const float verticalVelocityRange = 40;
        const float gravity = 15;

        ParticleSystem explosionParticles;
        ParticleSystem explosionSmokeParticles;
        ParticleEmitter trailEmitter;

        Vector3 startPosition;
        Vector3 position;
        Vector3 velocity;

        static Random random = new Random();

        public Projectile(ParticleSystem explosionParticles,
                          ParticleSystem explosionSmokeParticles,
                          ParticleSystem projectileTrailParticles, Vector3 startPosition)
        {
            this.explosionParticles = explosionParticles;
            this.explosionSmokeParticles = explosionSmokeParticles;
            this.startPosition = startPosition;
            position = startPosition;

            // X and Z fall within -30..30 and Y within 20..60, so every projectile goes up first.
            velocity.X = (float)(random.NextDouble() - 0.5) * sidewaysVelocityRange;
            velocity.Y = (float)(random.NextDouble() + 0.5) * verticalVelocityRange;
            velocity.Z = (float)(random.NextDouble() - 0.5) * sidewaysVelocityRange;

            trailEmitter = new ParticleEmitter(projectileTrailParticles, trailParticlesPerSecond, position);
        }

        /// <summary>
        /// Moves the projectile. Returns false once it has burst.
        /// </summary>
        public bool Update(GameTime gameTime)
        {
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // Position moves before velocity changes. At 60 frames a second, gravity takes 0.25
            // off the vertical speed each frame.
            position += velocity * elapsedTime;
            velocity.Y -= elapsedTime * gravity;

            trailEmitter.Update(gameTime, position);

            // The height test alone would pass at launch, when the height equals the start;
            // requiring a falling velocity means the burst comes only on the way down.
            if (velocity.Y < 0 && position.Y <= startPosition.Y)
            {
                // The burst takes on the projectile's velocity, so the debris keeps moving the way
                // the projectile was going, plus each system's random spread.
                for (int i = 0; i < numExplosionParticles; i++)
                    explosionParticles.AddParticle(position, velocity);

                for (int i = 0; i < numExplosionSmokeParticles; i++)
                    explosionSmokeParticles.AddParticle(position, velocity);

                return false;
            }
            return true;
        }
    }
}
