/*
 * Describes one particle vertex: a struct of position, velocity, random colour and time, plus the
 * matching vertex element list and byte size.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace AirPlay
{
    struct ParticleVertex
    {
        public Vector3 Position;
        public Vector3 Velocity;
        public Color Random;
        public float Time;

        /// <summary>
        /// Offsets follow the field order: 0, then 12 after a 12-byte Vector3, 24 after the second,
        /// and 28 after the 4-byte Color. Velocity uses the Normal slot and time uses a texture
        /// coordinate.
        /// </summary>
        public readonly static VertexElement[] VertexElements = new[]
        {
            new VertexElement(0, VertexElementFormat.Vector3,
                              VertexElementUsage.Position, 0),

            new VertexElement(12, VertexElementFormat.Vector3,
                              VertexElementUsage.Normal, 0),

            new VertexElement(24, VertexElementFormat.Color,
                              VertexElementUsage.Color, 0),

            new VertexElement(28, VertexElementFormat.Single,
                              VertexElementUsage.TextureCoordinate, 0)
        };


        /// <summary>
        /// 12 + 12 + 4 + 4 = 32 bytes, which is the last offset, 28, plus the 4-byte float.
        /// </summary>
        public const int SizeInBytes = 3 * 4 + 3 * 4 + 4 + 4;
    }
}
