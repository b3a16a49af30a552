/*
 * Sets up the bright burst drawn where a projectile bursts. The base ParticleSystem calls
 * InitializeSettings once from Initialize, sizes its ring from MaxParticles and loads the texture
 * by name in LoadContent, so these values hold for the whole run.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// Bright, fast burst where a projectile explodes, added together so the centre glows.
    /// </summary>
    class ExplosionParticleSystem : ParticleSystem
    {
        public ExplosionParticleSystem(Game game, ContentManager content)
            : base(game, content)
        { }

        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "explosion";

            settings.MaxParticles = 100;

            settings.Duration = TimeSpan.FromSeconds(2);
            // With randomness 1, a particle lives between 1 and 2 seconds, because NormalizedAge
            // can scale its age by up to 2.
            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 20;
            settings.MaxHorizontalVelocity = 30;

            settings.MinVerticalVelocity = -20;
            settings.MaxVerticalVelocity = 20;

            settings.Gravity = Vector3.Zero;

            settings.MinColor = Color.DarkGray;
            settings.MaxColor = Color.Gray;

            settings.MinStartSize = 10;
            settings.MaxStartSize = 10;

            // Each particle grows from 10 to an end size picked per particle between 100 and 200,
            // so the burst swells as it fades.
            settings.MinEndSize = 100;
            settings.MaxEndSize = 200;

            settings.SourceBlend = Blend.SourceAlpha;
            settings.DestinationBlend = Blend.One;
        }
    }
}
