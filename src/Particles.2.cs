using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace AirPlay
{
    /// <summary>
    /// Plain field bag with no behaviour. Every value starts at zero or false.
    /// </summary>
    class Particles
    {
       
        public Vector2 xyorg=new Vector2();
        public Vector2 xyoffset = new Vector2();
        public bool used;
        public int type;
        public int clr;
        public int lifespan;
        public float rot;
        public int halflife;
        public int vspd;
        public int hspd;
        public int size;
    }
}
