using Microsoft.Xna.Framework;

namespace AirPlay
{
    /// <summary>
    /// Collisions on the table's plane: X and Z only, heights play no part.
    /// </summary>
    static class CollisionHandler
    {
        /// <summary>
        /// Two objects touch when their centres are closer than the sum of their radii.
        /// </summary>
        public static bool CheckForCollisionXZ(RoundObject a, RoundObject b)
        {
            Vector2 between = new Vector2(b.Position.X - a.Position.X, b.Position.Z - a.Position.Z);
            return between.Length() < a.Radius + b.Radius;
        }

        /// <summary>
        /// Bounces the two objects off each other along the line between their centres. A rigid
        /// object keeps its velocity and the other bounces off it, its motion included; two
        /// objects that are not rigid share the impulse by their weights. Objects already moving
        /// apart are left alone.
        /// </summary>
        public static void HandleCollisionXZ(ref RoundObject a, ref RoundObject b)
        {
            Vector3 normal = new Vector3(b.Position.X - a.Position.X, 0, b.Position.Z - a.Position.Z);
            if (normal == Vector3.Zero)
                return;
            normal.Normalize();

            // How fast a closes on b along the normal.
            float closing = Vector3.Dot(a.Velocity - b.Velocity, normal);
            if (closing <= 0)
                return;

            if (a.IsRigid && !b.IsRigid)
                b.Velocity += 2 * closing * normal;
            else if (b.IsRigid && !a.IsRigid)
                a.Velocity -= 2 * closing * normal;
            else if (!a.IsRigid && !b.IsRigid)
            {
                float totalWeight = a.Weight + b.Weight;
                a.Velocity -= 2 * closing * b.Weight / totalWeight * normal;
                b.Velocity += 2 * closing * a.Weight / totalWeight * normal;
            }
        }
    }
}
