/*
 * Runs one particle effect on the CPU and draws it with SpriteBatch. Initialize takes the settings
 * and sizes the ring, and LoadContent loads the texture and blend state. Callers pass fresh
 * matrices to SetCamera before Draw. AddParticle writes at the ring's tail, and Update advances a
 * shared clock and retires particles from the head. Draw works out each particle's state from its
 * birth time and random bytes; no particle is stepped frame by frame.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// A 3D particle effect. Subclasses only choose settings. Particles are kept in a ring of
    /// MaxParticles; when it is full a new particle takes the oldest one's place. Each particle
    /// is drawn as the settings' texture, projected with the camera given to SetCamera.
    /// </summary>
    public abstract class ParticleSystem : DrawableGameComponent
    {
        ParticleSettings settings = new ParticleSettings();
        ContentManager content;
        Texture2D texture;
        SpriteBatch spriteBatch;
        BlendState blendState;

        /// <summary>
        /// Live particles are the particleCount slots that start at firstParticle and wrap at the
        /// end of the array.
        /// </summary>
        ParticleVertex[] particles;
        int firstParticle;
        int particleCount;

        /// <summary>
        /// Seconds since the system started; a particle's Time is this value at its birth.
        /// </summary>
        float currentTime;

        Matrix view = Matrix.Identity;
        Matrix projection = Matrix.Identity;

        static Random random = new Random();

        protected ParticleSystem(Game game, ContentManager content)
            : base(game)
        {
            this.content = content;
        }

        protected abstract void InitializeSettings(ParticleSettings settings);

        public override void Initialize()
        {
            // The settings must be chosen before the array is made, because MaxParticles sets its
            // length.
            InitializeSettings(settings);
            particles = new ParticleVertex[settings.MaxParticles];
            base.Initialize();
        }

        protected override void LoadContent()
        {
            texture = content.Load<Texture2D>("Content\\" + settings.TextureName);
            spriteBatch = new SpriteBatch(GraphicsDevice);
            // Colour and alpha use the same factors. SourceAlpha with One adds each sprite onto
            // what is already drawn; SourceAlpha with InverseSourceAlpha gives ordinary blending.
            blendState = new BlendState
            {
                ColorSourceBlend = settings.SourceBlend,
                AlphaSourceBlend = settings.SourceBlend,
                ColorDestinationBlend = settings.DestinationBlend,
                AlphaDestinationBlend = settings.DestinationBlend,
            };
        }

        public void SetCamera(Matrix view, Matrix projection)
        {
            this.view = view;
            this.projection = projection;
        }

        /// <summary>
        /// Starts a particle at position with the given velocity plus the settings' random
        /// horizontal and vertical speeds.
        /// </summary>
        public void AddParticle(Vector3 position, Vector3 velocity)
        {
            float horizontalVelocity = MathHelper.Lerp(settings.MinHorizontalVelocity,
                settings.MaxHorizontalVelocity, (float)random.NextDouble());
            double horizontalAngle = random.NextDouble() * MathHelper.TwoPi;
            velocity.X += horizontalVelocity * (float)Math.Cos(horizontalAngle);
            velocity.Z += horizontalVelocity * (float)Math.Sin(horizontalAngle);
            velocity.Y += MathHelper.Lerp(settings.MinVerticalVelocity,
                settings.MaxVerticalVelocity, (float)random.NextDouble());

            // The tail slot comes just after the live range. When the ring is full, that slot is
            // the head, so the head moves on and the oldest particle is overwritten. For example,
            // with length 4, first 1 and count 4, the slot is 1 and first becomes 2.
            int slot = (firstParticle + particleCount) % particles.Length;
            if (particleCount == particles.Length)
                firstParticle = (firstParticle + 1) % particles.Length;
            else
                particleCount++;

            particles[slot].Position = position;
            particles[slot].Velocity = velocity;
            // Four random bytes fix the particle's look for its whole life: R stretches its
            // lifetime, G picks its start size, B its end size and A its colour.
            particles[slot].Random = new Color((byte)random.Next(256), (byte)random.Next(256),
                (byte)random.Next(256), (byte)random.Next(256));
            particles[slot].Time = currentTime;
        }

        /// <summary>
        /// Age as a fraction of the particle's own life: 1 or more once it is over.
        /// </summary>
        float NormalizedAge(ParticleVertex particle)
        {
            float age = currentTime - particle.Time;
            // Scaling age by 1 + randomness·R/255 shortens the particle's life. With randomness 1
            // and R 255, age counts double, so the particle ends at half of Duration.
            age *= 1 + settings.DurationRandomness * particle.Random.R / 255f;
            return age / (float)settings.Duration.TotalSeconds;
        }

        /// <summary>
        /// Advances the clock and drops the oldest particles whose life is over.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            currentTime += (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Only the head is tested, so removal stops at the first live particle. Lifetimes
            // differ, so particles behind it may already have ended; Draw skips those itself.
            while (particleCount > 0 && NormalizedAge(particles[firstParticle]) >= 1)
            {
                firstParticle = (firstParticle + 1) % particles.Length;
                particleCount--;
            }
            base.Update(gameTime);
        }

        public override void Draw(GameTime gameTime)
        {
            if (particleCount == 0)
                return;
            Viewport viewport = GraphicsDevice.Viewport;
            Matrix viewProjection = view * projection;
            Vector2 origin = new Vector2(texture.Width / 2f, texture.Height / 2f);

            spriteBatch.Begin(SpriteSortMode.Deferred, blendState);
            for (int n = 0; n < particleCount; n++)
            {
                ParticleVertex particle = particles[(firstParticle + n) % particles.Length];
                float normalizedAge = NormalizedAge(particle);
                if (normalizedAge >= 1)
                    continue;

                // Position is computed from the launch values as p + v·t + g·t²/2, so no
                // per-particle motion is stored between frames.
                float age = currentTime - particle.Time;
                Vector3 position = particle.Position + particle.Velocity * age +
                    settings.Gravity * (age * age / 2);
                Vector4 clip = Vector4.Transform(new Vector4(position, 1), viewProjection);
                // A W of zero or less puts the point at or behind the camera, where dividing by W
                // would mirror it onto the screen.
                if (clip.W <= 0)
                    continue;

                // Screen Y grows downward while clip Y grows upward, hence the flip: a clip Y/W of
                // 1 maps to the viewport's top edge.
                Vector2 screen = new Vector2(
                    (clip.X / clip.W + 1) * viewport.Width / 2 + viewport.X,
                    (1 - clip.Y / clip.W) * viewport.Height / 2 + viewport.Y);
                float size = MathHelper.Lerp(
                    MathHelper.Lerp(settings.MinStartSize, settings.MaxStartSize, particle.Random.G / 255f),
                    MathHelper.Lerp(settings.MinEndSize, settings.MaxEndSize, particle.Random.B / 255f),
                    normalizedAge);
                // M22 is the projection's vertical scale. size·M22/W is the particle's height in
                // clip units, and half the viewport height turns that into pixels. The scale
                // passed to Draw then divides by the texture width, so the sprite comes out that
                // many pixels wide.
                float pixels = size * projection.M22 * viewport.Height / 2 / clip.W;

                Color color = Color.Lerp(settings.MinColor, settings.MaxColor, particle.Random.A / 255f);
                // Alpha falls linearly to zero at the end of life, so particles fade out rather
                // than vanish.
                color.A = (byte)(color.A * (1 - normalizedAge));

                spriteBatch.Draw(texture, screen, null, color, 0f, origin, pixels / texture.Width,
                    SpriteEffects.None, 0f);
            }
            spriteBatch.End();
        }
    }
}
