/*
 * Builds and draws the clickable cluster for one map node. The node icon is tinted with its
 * owner's colour, the output good's icon sits to its right and the input goods are stacked to its
 * left. Each part is an OldButton whose click reports this NodeButton through ClickCallback, and
 * only the node icon also reports mouse-over. Draw paints the parts and, when the owner is
 * controlled by MainUI, adds spinning stars plus a bobbing mark whenever the node loses money.
 * Update refreshes the tint and passes the mouse state to every part.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;

namespace Trade.UI
{
    // A visual node button representing a trader to all the players.
    public class NodeButton
    {
        private static Vector2 NodeIconSize = new Vector2(40, 40);
        private static Vector2 GoodIconSize = new Vector2(15, 15);

        public delegate void Callback(NodeButton sender);

        GameResources Resources;

        public Callback ClickCallback { get; private set; }
        public Callback MouseOverCallback { get; private set; }

        public Node UnderlyingNode { get; private set; }
        public Vector2 Center => UnderlyingNode.position;

        List<OldButton> Buttons = new List<OldButton>();

        public NodeButton(Node node, GameResources res, Callback clickCallback, Callback mouseOverCallback)
        {

            Resources = res;
            UnderlyingNode = node;

            ClickCallback = clickCallback;
            MouseOverCallback = mouseOverCallback;

            Texture2D nodeIcon = Resources.GetIcon(UnderlyingNode.Type.Icon);
            // This button is added first, so Update can find it as Buttons[0].
            var nodeButton = new OldButton(nodeIcon, Center, NodeIconSize, (sender, mousepos) => {ClickCallback(this); });
            nodeButton.Color = UnderlyingNode.Owner.CorpColor;
            nodeButton.OnMouseOver = (sender, mousepos) => {MouseOverCallback(this); };
            Buttons.Add(nodeButton);

            // Half the node icon plus half a good icon, (40 + 15) / 2 = 27.5 pixels, places the
            // good icon just beside the node icon.
            Vector2 goodPos = Center + new Vector2((NodeIconSize.X + GoodIconSize.X)/2, 0);

            var outputType = UnderlyingNode.Type.OutputGoodType;
            if(outputType != null)
            {
                Texture2D outputGoodIcon = Resources.GetIcon(outputType.Icon);
                var outputButton = new OldButton(outputGoodIcon, goodPos, GoodIconSize, (sender, mousepos) => { ClickCallback(this); });
                Buttons.Add(outputButton);
            }
          
            goodPos = Center - new Vector2((NodeIconSize.X + GoodIconSize.X) / 2, 0);

            foreach(var input in UnderlyingNode.Type.InputGoodTypes)
            {
                Texture2D goodIcon = Resources.GetIcon(input.Icon);
                var button = new OldButton(goodIcon, goodPos, GoodIconSize, (sender, mousepos) => { ClickCallback(this); });
                Buttons.Add(button);
                // Each further input sits one good-icon height, 15 pixels, higher than the one
                // before.
                goodPos = goodPos - new Vector2(0, GoodIconSize.Y);
            }
        }

        public void Draw(GameTime time, SpriteBatch sb)
        {
            foreach (var button in Buttons)
                sb.Draw(button.Image, button.Rect, button.Color);

            if (UnderlyingNode.Owner.MyController is MainUI)
            {
                var rect = new Rectangle((int)Center.X, (int)Center.Y, 30, 30);

                // Four copies a quarter turn apart all spin at one radian per second of game time.
                // They turn about the node's center, which is the rectangle's top-left corner.
                sb.Draw(Resources.GetIcon("Star"), rect, null, Color.White, (float)time.TotalGameTime.TotalSeconds, Vector2.Zero, SpriteEffects.None, .001f);
                sb.Draw(Resources.GetIcon("Star"), rect, null, Color.White, (float)time.TotalGameTime.TotalSeconds + (float)Math.PI/2, Vector2.Zero, SpriteEffects.None, .001f);
                sb.Draw(Resources.GetIcon("Star"), rect, null, Color.White, (float)time.TotalGameTime.TotalSeconds + (float)Math.PI, Vector2.Zero, SpriteEffects.None, .001f);
                sb.Draw(Resources.GetIcon("Star"), rect, null, Color.White, (float)time.TotalGameTime.TotalSeconds + 3*(float)Math.PI/2, Vector2.Zero, SpriteEffects.None, .001f);

                double profit = UnderlyingNode.GetDailyIncome() - UnderlyingNode.GetDailyCost();
                if (profit < 0)
                {
                    // A sine at 5 radians per second, scaled by 5 and truncated, bobs the mark up
                    // and down by about ±5 pixels.
                    int vOffset = (int)(Math.Sin(time.TotalGameTime.TotalSeconds* 5.0)*5);
                    
                    rect = new Rectangle((int)Center.X + 5, (int)Center.Y - 50 + vOffset, 11, 40);
                    sb.Draw(Resources.GetIcon("Exclame"), rect, null, Color.White, 0, Vector2.Zero, SpriteEffects.None, 0);
                }
            }
        }

        public void Update(GameTime time, Vector2 virtualMousePos, bool mouseDown)
        {
            // The node icon is re-tinted every frame so that a change of owner shows at once.
            Buttons[0].Color = UnderlyingNode.Owner.CorpColor;
            foreach (var b in Buttons)
                b.Update(virtualMousePos, mouseDown);
        }
    }
}
