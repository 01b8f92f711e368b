using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

namespace Trade.UI
{
    public class Line
    {
        public static void DrawLine(SpriteBatch sb, Vector2 a, Vector2 b, int thickness, Color color)
        {
            // A new 1x1 texture of the colour is made on every call and used as the line's fill.
            Texture2D texture = new Texture2D(sb.GraphicsDevice, 1, 1, false, SurfaceFormat.Color);
            texture.SetData(new uint[] { color.PackedValue }, 0, 1);
            Rectangle lineRect = new Rectangle((int)a.X, (int)a.Y, thickness, (int)(a - b).Length());
            float angle = (float)Math.Atan2((a - b).X, (b - a).Y);
            // The rectangle is thickness wide and as tall as the distance between a and b. It is
            // rotated by angle about its top-left corner at a, so it reaches toward b.
            sb.Draw(texture, lineRect, null, Color.White, angle, new Vector2(0, 0), SpriteEffects.None, 0);
        }
    }
}
