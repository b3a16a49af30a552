/*
 * A pooled 2D particle: an origin plus accumulated offset, per-step speeds, life counters,
 * rotation, colour index and a used flag.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace AirPlay
{
    public class Particles
    {
        public int type;
        public bool used;
        public Vector2 xyorg;
        public Vector2 xyoffset;
        public int vspd;
        public int hspd;
        public int size;
        public int fade;
        public int halflife;
        public int lifespan;
        public float rot;
        public int clr;
    }
}
