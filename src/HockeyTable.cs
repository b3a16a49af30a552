/*
 * Holds a hockey table model with a 325 by 500 footprint and a goal radius of 18.
 */
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace AirPlay
{
    class HockeyTable:ModelHandler
    {
        
        public float Depth = 500;
        public float Width = 325;
        

       
        public float GoalRadius = 18f;
    }
}
