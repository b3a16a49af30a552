/*
 * Moves the model toward TargetPosition each frame; GetNextPosition returns the new position and
 * leaves assigning Position to the caller.
 */
using System;
using Microsoft.Xna.Framework;

namespace AirPlay
{
    class Computer : ModelHandler
    {
        public Vector3 TargetPosition = new Vector3(0, 0, 0);
        public Vector3 ImpulseVelocity = new Vector3(0, 0, 0);
        public Vector3 Velocity = new Vector3(0, 0, 0);
        public float MaxVelocity = 180f;
        public float Radius = 7.15f;
        public float Weight = 10.0f;
        public float CollisionRadius = 7;

        public Vector3 GetNextPosition(float seconds)
        {
            // Within 0.01 units it snaps onto the target and stops.
            if (Vector3.Distance(Position, TargetPosition) < 0.01)
            {
                ImpulseVelocity = Vector3.Zero;
                return TargetPosition;
            }

            Vector3 dir = TargetPosition - Position;
            // Speed is 60 times the remaining distance: 2 units away gives 120 per second, and 5
            // away gives 300, which the cap cuts to 180.
            ImpulseVelocity = dir * 60;

            float velocity = ImpulseVelocity.Length();

            if (velocity > MaxVelocity)
            {
                ImpulseVelocity.Normalize();
                ImpulseVelocity *= MaxVelocity;
            }

            Vector3 nextPosition = Position + ImpulseVelocity * seconds;
            return nextPosition;
        }
    }
}
