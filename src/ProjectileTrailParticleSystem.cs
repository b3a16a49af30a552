/*
 * Sets up the smoke fed by a Projectile's trail emitter. ParticleSystem reads these settings once,
 * and when many projectiles fly at once the 1000-slot ring overwrites the oldest puffs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// Thin smoke trail behind a flying projectile.
    /// </summary>
    class ProjectileTrailParticleSystem : ParticleSystem
    {
        public ProjectileTrailParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";

            settings.MaxParticles = 1000;

            settings.Duration = TimeSpan.FromSeconds(3);
            // Randomness 1.5 gives lifetimes from 3 seconds down to 1.2 seconds (3 / 2.5).
            settings.DurationRandomness = 1.5f;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 1;

            settings.MinVerticalVelocity = -1;
            settings.MaxVerticalVelocity = 1;

            settings.Gravity = Vector3.Zero;

            // Each puff's colour is picked between a dark blue-grey and white, with alpha between
            // 255 and 128.
            settings.MinColor = new Color(64, 96, 128, 255);
            settings.MaxColor = new Color(255, 255, 255, 128);

            settings.MinStartSize = 1;
            settings.MaxStartSize = 3;

            settings.MinEndSize = 4;
            settings.MaxEndSize = 11;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.InverseSourceAlpha;
        }
    }
}
