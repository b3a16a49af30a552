/*
 * Uses the same chase-and-cap steering as Player, with a slightly smaller model and collision
 * radius. GetNextPosition sets ImpulseVelocity toward TargetPosition, limits it to MaxVelocity and
 * returns the position it would reach after the given seconds.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AirPlay
{
    class Player1 : ModelHandler
    {
        public Vector3 TargetPosition = new Vector3(0, 0, 0);

        public Vector3 GetNextPosition(float seconds)
        {
            if (Vector3.Distance(Position, TargetPosition) < .01)
            {
                ImpulseVelocity = Vector3.Zero;
                return TargetPosition;
            }

            Vector3 Direction = TargetPosition - Position;


           
            ImpulseVelocity = Direction * 60.0f;

            // Clamp the velocity to MaxVelocity
            float velocityMagnitude = ImpulseVelocity.Length();
            // A 10-unit gap asks for speed 600, which is cut to 180 along the same direction. At
            // 1/60 s that is a 3-unit step.
            if (velocityMagnitude > MaxVelocity)
            {
                ImpulseVelocity.Normalize();
                ImpulseVelocity *= MaxVelocity;

            }
            // Position is left unchanged; the returned point is only a candidate for the caller to
            // test or apply.
            Vector3 testPosition = Position + ImpulseVelocity * seconds;
            return (testPosition);

            
        }

        public Vector3 ImpulseVelocity = new Vector3(0, 0, 0);

        public Vector3 Velocity = new Vector3(0, 0, 0);
        public float MaxVelocity = 180f;

        //Player Details. Radius is the actual size of the model
        public float Radius = 6.15f;
        public float Weight = 10f;

        //And CollisionRadius is the size of the collision box
        public float CollisionRadius = 6.00f;
    }
}
