/*
 * Holds the credits page texture, loaded through the game's content manager at construction, with
 * a fixed rectangle at x 200, y 25, 400 wide and 550 tall.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
namespace RockBlocks
{
    public class Credits
    {
        public Texture2D videoFrames { get; private set; }
        public Rectangle dimensions { get; private set; }

        public Credits(RockBlocksGame rockBlocksGame)
        {
            videoFrames = rockBlocksGame.Content.Load<Texture2D>("message/creditsPage");
            dimensions = new Rectangle(200,25,400,550);
        }
    }
}
