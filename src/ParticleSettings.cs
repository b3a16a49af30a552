/*
 * Holds the values a ParticleSystem subclass fills in. The defaults apply to any field
 * InitializeSettings leaves alone, and AddParticle and Draw treat each Min/Max pair as a range,
 * lerping across it with random values stored per particle.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// What a ParticleSystem's subclass chooses in InitializeSettings.
    /// </summary>
    public class ParticleSettings
    {
        /// <summary>
        /// The subclass sets this name, and LoadContent adds the Content folder in front of it.
        /// </summary>
        public string TextureName = null;

        public int MaxParticles = 100;

        public TimeSpan Duration = TimeSpan.FromSeconds(1);

        /// <summary>
        /// A particle lives Duration / (1 + DurationRandomness * r), r random in 0..1.
        /// </summary>
        public float DurationRandomness = 0;

        public float MinHorizontalVelocity = 0;
        public float MaxHorizontalVelocity = 0;

        public float MinVerticalVelocity = 0;
        public float MaxVerticalVelocity = 0;

        public Vector3 Gravity = Vector3.Zero;

        public Color MinColor = Color.White;
        public Color MaxColor = Color.White;

        /// <summary>
        /// Sizes are in world units; Draw turns them into pixels according to each particle's
        /// depth.
        /// </summary>
        public float MinStartSize = 100;
        public float MaxStartSize = 100;

        public float MinEndSize = 100;
        public float MaxEndSize = 100;

        public Blend SourceBlend = Blend.SourceAlpha;
        public Blend DestinationBlend = Blend.InverseSourceAlpha;
    }
}
