/*
 * Wraps a BoundingSphere with weight, velocity and a rigidity flag. Position and Radius read and
 * write the sphere's center and radius directly, so there is no second copy to keep in step.
 */
using Microsoft.Xna.Framework;

namespace AirPlay
{
    struct RoundObject
    {
        public BoundingSphere Bounds;

        public Vector3 Position
        {
            get { return Bounds.Center; }
            set { Bounds.Center = value; }
        }

        public float Radius
        {
            get { return Bounds.Radius; }
            set { Bounds.Radius = value; }
        }
        public float Weight;
        public Vector3 Velocity;
        public bool IsRigid;

        /// <summary>
        /// Center and radius are written through Bounds directly rather than through the Position
        /// and Radius properties.
        /// </summary>
        public RoundObject(Vector3 position, Vector3 velocity, float radius, float weight, bool isRigid)
        {
            Bounds.Center = position;
            Velocity = velocity;
            Bounds.Radius = radius;

            Weight = weight;
            IsRigid = isRigid;
        }
    }
}
