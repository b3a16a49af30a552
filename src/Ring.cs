/*
 * A ring model with stored size, velocity, radius and weight. Its update only rebuilds the world
 * transform from Position plus a 0.35 upward Y offset.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace AirPlay
{
    class Ring : ModelHandler 
    {
        //The size of the ring
        public float Depth = 100;
        public float Width = 100;


        //Ring Details
        public Vector3 Velocity = new Vector3(0, 0, 0);
        public float Radius = 2.0f;
        //Translated down
        public Vector3 YOffset = new Vector3(0, .35f, 0);
        public float Weight = 100;



        public override void Update(GameTime gameTime)
        {
          
            // Velocity is not applied here, so the ring moves only when Position changes.
            Matrix TranslationMatrix = Matrix.CreateTranslation(Position + YOffset);
            WorldTransformMatrix = TranslationMatrix;

          

        }
    }
}
