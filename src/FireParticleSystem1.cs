/*
 * Configures a fire-style particle effect by filling a ParticleSettings object in the
 * InitializeSettings override; all other particle behaviour comes from the ParticleSystem base
 * class.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using Microsoft.Xna.Framework.Content;


namespace AirPlay
{
    class FireParticleSystem1 : ParticleSystem
    {
        public FireParticleSystem1(Game game, ContentManager content)
            : base(game, content)
        { }


        protected override void InitializeSettings(ParticleSettings settings)
        {
            settings.TextureName = "fire";

            settings.MaxParticles = 540;

            settings.Duration = TimeSpan.FromSeconds(4);

            settings.DurationRandomness = 1;

            settings.MinHorizontalVelocity = 0;
            settings.MaxHorizontalVelocity = 15;

            settings.MinVerticalVelocity = 0;
            settings.MaxVerticalVelocity = 30;

            // Set gravity upside down, so the flames will 'fall' upward.
            settings.Gravity = new Vector3(0, 35, 0);

            // Both tints are white, so only alpha differs between the bounds: 100 at the low end,
            // 255 at the high end.
            settings.MinColor = new Color(255, 255, 255, 100);
            settings.MaxColor = new Color(255, 255, 255, 255);

            settings.MinStartSize = 5;
            settings.MaxStartSize = 10;

            // The end-size bounds (50 to 100) are ten times the start-size bounds (5 to 10).
            settings.MinEndSize = 50;
            settings.MaxEndSize = 100;

            // Use additive blending.
            settings.SourceBlend = Blend.SourceAlpha;
            // With SourceAlpha and One, each particle's colour, weighted by its alpha, is added
            // onto what is already drawn, so overlapping particles get brighter.
            settings.DestinationBlend = Blend.One;
            
        }
    }
}
