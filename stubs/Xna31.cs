// Stand-ins for two XNA 3.1 calls that MonoGame (the XNA 4.0 API) dropped.
namespace Microsoft.Xna.Framework.Graphics
{
    public enum SpriteBlendMode
    {
        AlphaBlend
    }

    public static class SpriteBatchXna31
    {
        /// <summary>
        /// XNA 3.1's alpha blending took colours that were not premultiplied.
        /// </summary>
        public static void Begin(this SpriteBatch spriteBatch, SpriteBlendMode blendMode)
        {
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.NonPremultiplied);
        }
    }
}

namespace Microsoft.Xna.Framework.Audio
{
    public static class SoundEffectXna31
    {
        /// <summary>
        /// A one-shot sound goes to MonoGame's pooled Play; a looping one gets its own instance.
        /// </summary>
        public static void Play(this SoundEffect soundEffect, float volume, float pitch, float pan, bool loop)
        {
            if (!loop)
            {
                soundEffect.Play(volume, pitch, pan);
                return;
            }
            SoundEffectInstance instance = soundEffect.CreateInstance();
            instance.Volume = volume;
            instance.Pitch = pitch;
            instance.Pan = pan;
            instance.IsLooped = true;
            instance.Play();
        }
    }
}
