using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// Holds a model and where it stands. Update builds WorldTransformMatrix as a translation;
    /// the scale and the turns are applied when drawing, before that translation.
    /// </summary>
    class ModelHandler
    {
        public Vector3 Position = new Vector3(0, 0, 0);
        public float rscale = 1f;
        public float rotationx = 0f;
        public float rotationy = 0f;
        public Matrix WorldTransformMatrix = Matrix.Identity;

        Model model;
        Matrix[] boneTransforms;

        /// <summary>
        /// Character select calls this every frame, so the same model is not set up twice.
        /// </summary>
        public void Initialize(Model model)
        {
            if (this.model == model)
                return;
            this.model = model;
            boneTransforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(boneTransforms);
        }

        public virtual void Update(GameTime gameTime)
        {
            WorldTransformMatrix = Matrix.CreateTranslation(Position);
        }

        /// <summary>
        /// The model's world matrix: scale, turn about X then Y, place, then the caller's world.
        /// </summary>
        public Matrix GetWorld(Matrix world)
        {
            return Matrix.CreateScale(rscale) * Matrix.CreateRotationX(rotationx) *
                Matrix.CreateRotationY(rotationy) * WorldTransformMatrix * world;
        }

        /// <summary>
        /// lit true is the normal pass. lit false is the shadow pass: world flattens the model onto
        /// the table, and it is drawn unlit and black. The effects are shared between models, so
        /// their colours are put back after the shadow is drawn.
        /// </summary>
        public void Draw(GameTime gameTime, Matrix world, Matrix projection, Matrix view, bool lit)
        {
            Matrix placed = GetWorld(world);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.World = boneTransforms[mesh.ParentBone.Index] * placed;
                    effect.View = view;
                    effect.Projection = projection;
                    if (lit)
                        effect.EnableDefaultLighting();
                    else
                        effect.LightingEnabled = false;
                }
                if (lit)
                {
                    mesh.Draw();
                    continue;
                }
                Vector3[] diffuse = new Vector3[mesh.Effects.Count];
                Vector3[] emissive = new Vector3[mesh.Effects.Count];
                for (int i = 0; i < mesh.Effects.Count; i++)
                {
                    BasicEffect effect = (BasicEffect)mesh.Effects[i];
                    diffuse[i] = effect.DiffuseColor;
                    emissive[i] = effect.EmissiveColor;
                    effect.DiffuseColor = Vector3.Zero;
                    effect.EmissiveColor = Vector3.Zero;
                }
                mesh.Draw();
                for (int i = 0; i < mesh.Effects.Count; i++)
                {
                    BasicEffect effect = (BasicEffect)mesh.Effects[i];
                    effect.DiffuseColor = diffuse[i];
                    effect.EmissiveColor = emissive[i];
                }
            }
        }
    }
}
