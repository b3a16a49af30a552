using System;
using Microsoft.Xna.Framework;

namespace AirPlay
{
    /// <summary>
    /// Helper for objects that want to leave particle trails as they move
    /// around the world. This keeps track of where the emitter moved since
    /// the last update, and adds new particles to fill in any gaps.
    /// </summary>
    public class ParticleEmitter
    {
        ParticleSystem particleSystem;
        float timeBetweenParticles;
        Vector3 previousPosition;
        float timeLeftOver;

        /// <summary>
        /// Constructs a new particle trail helper.
        /// </summary>
        public ParticleEmitter(ParticleSystem particleSystem,
                                      float particlesPerSecond,
                                      Vector3 initialPosition)
        {
            this.particleSystem = particleSystem;

            // A rate of 0 gives an infinite interval, so Update never emits.
            timeBetweenParticles = 1 / particlesPerSecond;

            previousPosition = initialPosition;
        }

        /// <summary>
        /// Updates the trail emitter.
        /// </summary>
        public void Update(GameTime gameTime, Vector3 newPosition)
        {
            if (gameTime == null)
                throw new ArgumentNullException("gameTime");
            float elapsedTime = (float)gameTime.ElapsedGameTime.TotalSeconds;

            // If no time has passed, there's no need to emit any particles.
            if (elapsedTime > 0)
            {
                // Work out how fast we are moving.
                Vector3 positionDelta = newPosition - previousPosition;
        // Every particle emitted this frame gets the emitter's average velocity over the frame.
        Vector3 velocity = positionDelta / elapsedTime;

                // If we had any time left over that we didn't use during the
                // previous update, add that to the current elapsed time.
        float timeToSpend = timeLeftOver + elapsedTime;

                // Counter for looping over the time interval.
        float currentTime = -timeLeftOver;

                // Create particles backwards from the previous position at a rate of
                // 'particlesPerSecond' as the emitter moved during the frame.
                 while (timeToSpend > timeBetweenParticles)
                {
                    currentTime += timeBetweenParticles;
                    timeToSpend -= timeBetweenParticles;

            // Fraction of the frame at which this particle falls. At 100 per second, with a 0.025
            // s frame and 0.004 s carried over, mu is 0.24 and 0.64, and 0.009 s carries over to
            // the next frame.
            float mu = currentTime / elapsedTime;

            Vector3 position = Vector3.Lerp(previousPosition, newPosition, mu);

                    particleSystem.AddParticle(position, velocity);
                    
                }

        // Carrying the remainder keeps the rate steady when frames are shorter than the interval.
        timeLeftOver = timeToSpend;
            }
            
            // Save the current position for use during the next update.
            previousPosition = newPosition;
        }
    }
}
