/*
 * Steers the model toward TargetPosition at a speed proportional to distance, capped at
 * MaxVelocity; GetNextPosition only returns the next position, so the caller stores it in
 * Position.
 */
using System;
using Microsoft.Xna.Framework;

namespace AirPlay
{
    class Computer1 : ModelHandler
    {
        public Vector3 TargetPosition = new Vector3(0, 0, 0);
        public Vector3 ImpulseVelocity = new Vector3(0, 0, 0);
        public Vector3 Velocity = new Vector3(0, 0, 0);
        public float MaxVelocity = 180f;
        public float Radius = 6.15f;
        public float Weight = 10.0f;
        public float CollisionRadius = 6;

        public Vector3 GetNextPosition(float seconds)
        {
            if (Vector3.Distance(Position, TargetPosition) < 0.01)
            {
                ImpulseVelocity = Vector3.Zero;
                return TargetPosition;
            }

            Vector3 dir = TargetPosition - Position;
            // At 60 per unit of distance, a gap of 0.5 gives 30 per second, so a 1/60 s frame
            // moves 0.5 units and closes it; gaps above 3 units hit the 180 cap.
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
