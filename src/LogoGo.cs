#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AirPlay
{
    class LogoGo : ModelHandler
    {
        public float Depth = 100;
        public float Width = 100;
       
        //Shifted down
        public Vector3 YOffset = new Vector3(0, .35f, 0);

        /// <summary>
        /// The world transform is a pure translation. YOffset is added each frame without altering
        /// Position, and no rotation or scale is applied.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            Matrix TranslationMatrix = Matrix.CreateTranslation(Position + YOffset)  ;

            
            WorldTransformMatrix = TranslationMatrix;
           
        }
    }
}
