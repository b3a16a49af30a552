/*
 * A puck model whose update places it at Position and damps its Velocity.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace AirPlay
{
    class Puck : ModelHandler 
    {
        
        
        //Puck Details
        public Vector3 Velocity = new Vector3(0, 0, 0);
        public float Radius = 3.05f;
        public float Weight = 100;



        /// <summary>
        /// Damping is per call, not per second: after 500 calls the speed is about 37% of its
        /// start, since 0.998^500 ≈ 0.37.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            Matrix TranslationMatrix = Matrix.CreateTranslation(Position);
  
            WorldTransformMatrix = TranslationMatrix;

            //Decrease speed
            Velocity *= new Vector3(.998f, .998f, .998f);

        }
    }
}
