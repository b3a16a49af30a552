/*
 * Sets up the smoke left after a burst. ParticleSystem reads these settings once, in Initialize
 * and LoadContent, and each particle then takes its speeds, size and colour from these ranges.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// Slow grey smoke left behind by an explosion.
    /// </summary>
    class ExplosionSmokeParticleSystem : ParticleSystem
    {
        public ExplosionSmokeParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";

            settings.MaxParticles = 200;

            settings.Duration = TimeSpan.FromSeconds(4);
            // Randomness 0 gives every particle exactly four seconds of life.
            settings.DurationRandomness = 0;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 50;

            settings.MinVerticalVelocity = -10;
            settings.MaxVerticalVelocity = 50;

            // Draw adds gravity as g·t²/2, so after 4 seconds a puff has sunk 160 units below its
            // straight path (20·16/2).
            settings.Gravity = new Vector3(0, -20, 0);

            settings.MinColor = Color.LightGray;
            settings.MaxColor = Color.White;

            settings.MinStartSize = 10;
            settings.MaxStartSize = 20;

            settings.MinEndSize = 100;
            settings.MaxEndSize = 200;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.InverseSourceAlpha;
        }
    }
}
