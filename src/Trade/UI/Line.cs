/*
 * Draws a line segment with SpriteBatch by stretching and rotating a single-pixel texture.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Trade.UI
{
    public class Line
    {
        private static Texture2D texture;

        public static void DrawLine(SpriteBatch sb, Vector2 a, Vector2 b, int thickness, Color color)
        {
            // One white 1x1 texture is made for the graphics device and tinted with the line's colour.
            if (texture == null || texture.GraphicsDevice != sb.GraphicsDevice)
            {
                texture = new Texture2D(sb.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
                texture.SetData(new uint[] { Color.White.PackedValue }, 0, 1);
            }
            // The rectangle's top-left corner sits at a; it is thickness wide and as tall as the
            // segment, and rotation turns it about that corner.
            Rectangle lineRect = new Rectangle((int)a.X, (int)a.Y, thickness, (int)(a - b).Length());
            // This angle turns the unrotated +Y direction onto b - a: for b 10 pixels right of a,
            // the angle is -π/2.
            float angle = (float)Math.Atan2((a - b).X, (b - a).Y);
            sb.Draw(texture, lineRect, null, color, angle, new Vector2(0, 0), SpriteEffects.None, 0);
        }
    }
}
