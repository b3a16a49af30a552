/*
 * Keeps parallel lists of item text and screen positions. The caller moves the selection with
 * selectNext and selectPrev and calls Draw each frame.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AirPlay
{
    /// <summary>
    /// A list of text items drawn at their own positions, the selected one in its own colour.
    /// Selection wraps around at both ends.
    /// </summary>
    class menu
    {
        Color itemColor;
        Color selectedColor;
        SpriteFont font;
        List<string> items = new List<string>();
        List<Vector2> positions = new List<Vector2>();

        public int curMenuItem = 0;

        public menu(Color itemColor, Color selectedColor, SpriteFont font)
        {
            this.itemColor = itemColor;
            this.selectedColor = selectedColor;
            this.font = font;
        }

        public void addMenuItem(string text, Vector2 position)
        {
            items.Add(text);
            positions.Add(position);
        }

        public void selectNext()
        {
            // The modulo wraps past the last item: with 3 items, index 2 goes to 0.
            curMenuItem = (curMenuItem + 1) % items.Count;
        }

        public void selectPrev()
        {
            // Adding Count before subtracting keeps the value non-negative, so 0 wraps to Count -
            // 1 rather than -1; with 3 items, 0 becomes 2.
            curMenuItem = (curMenuItem + items.Count - 1) % items.Count;
        }

        public void update(GameTime gameTime)
        {
        }

        public void Draw(SpriteBatch spriteBatch)
        {
            // Draw calls Begin and End itself, so it must not be called while another batch on the
            // same SpriteBatch is open.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend);
            for (int i = 0; i < items.Count; i++)
                spriteBatch.DrawString(font, items[i], positions[i], i == curMenuItem ? selectedColor : itemColor);
            spriteBatch.End();
        }
    }
}
