/*
 * Steers a paddle model toward TargetPosition. GetNextPosition computes a chase velocity
 * proportional to the remaining gap, caps it at MaxVelocity, stores it in ImpulseVelocity and
 * returns a proposed position. It does not move the model, so the caller decides whether to apply
 * the result.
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
    class Player : ModelHandler
    {
        public Vector3 TargetPosition = new Vector3(0,0,0);

        public Vector3 GetNextPosition(float seconds)
        {
            // Within 0.01 units the target itself is returned and the impulse is cleared, so the
            // position snaps onto it.
            if (Vector3.Distance(Position, TargetPosition) < .01)
            {
                ImpulseVelocity = Vector3.Zero;
                return TargetPosition;
            }

            Vector3 Direction = TargetPosition - Position;
            // Scaling by 60 covers the gap in one sixtieth of a second. A 1-unit gap gives speed
            // 60, and seconds = 1/60 lands exactly on the target.
            ImpulseVelocity = Direction * 60.0f;

            // Clamp the velocity to MaxVelocity
            float velocityMagnitude = ImpulseVelocity.Length();
            if (velocityMagnitude > MaxVelocity)
            {
                ImpulseVelocity.Normalize();
                ImpulseVelocity *= MaxVelocity;

            }
            Vector3 testPosition = Position + ImpulseVelocity * seconds;
            return (testPosition);

            
        }

        /// <summary>
        /// Overwritten on every GetNextPosition call, and zero once the target has been reached.
        /// </summary>
        public Vector3 ImpulseVelocity = new Vector3(0, 0, 0);

        public Vector3 Velocity = new Vector3(0, 0, 0);
        public float MaxVelocity = 180f;

        //Player Details. Radius is the actual size of the model
        public float Radius = 7.15f;
        public float Weight = 10f;

        //And CollisionRadius is the size of the collision box
        public float CollisionRadius = 7.00f;
    }
}
