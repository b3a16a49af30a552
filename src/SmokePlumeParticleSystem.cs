/*
 * Sets up a slow, long-lived smoke plume. ParticleSystem reads these settings once. With 10-second
 * lives, the 600-slot ring holds 60 new particles a second before the oldest are overwritten.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// Smoke rising behind a moving paddle and drifting with the wind.
    /// </summary>
    class SmokePlumeParticleSystem : ParticleSystem
    {
        public SmokePlumeParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "smoke";

            settings.MaxParticles = 600;

            settings.Duration = TimeSpan.FromSeconds(10);
            settings.DurationRandomness = 0;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 10;
            // A launch speed of 10 to 20 against gravity of -5 makes each puff peak after 2 to 4
            // seconds.
            settings.MaxVerticalVelocity = 20;

            // The -20 in X works as wind: after 10 seconds a puff has drifted 1000 units toward -X
            // (20·100/2).
            settings.Gravity = new Vector3(-20, -5, 0);

            settings.MinColor = Color.White;
            settings.MaxColor = Color.White;

            settings.MinStartSize = 5;
            settings.MaxStartSize = 10;

            settings.MinEndSize = 50;
            settings.MaxEndSize = 200;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.InverseSourceAlpha;
        }
    }
}
