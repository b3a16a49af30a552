using Microsoft.Xna.Framework;

namespace AirPlay
{
    /// <summary>
    /// Holds the view and projection. Each screen sets view itself; the camera makes the
    /// projection for the back buffer once the graphics device exists.
    /// </summary>
    public class Camera : GameComponent
    {
        public Matrix view = Matrix.Identity;
        public Matrix projection = Matrix.Identity;

        public float CameraArc = 0f;
        public float CameraRotation = 0f;
        public float CameraDistance = 0f;

        public Camera(Game game)
            : base(game)
        { }

        public Matrix View { get { return view; } }
        public Matrix Projection { get { return projection; } }

        public override void Initialize()
        {
            projection = Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4,
                Game.GraphicsDevice.Viewport.AspectRatio, 1f, 10000f);
            base.Initialize();
        }
    }
}
