/*
 * Holds one texture, loaded through the game's content manager from a loading-screen asset,
 * together with a fixed rectangle at x 200, y 25, 400 by 550.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
namespace RockBlocks
{
    public class ResetHighScore
    {
        public Texture2D videoFrames { get; private set; }
        public Rectangle dimensions { get; private set; }

        public ResetHighScore(RockBlocksGame rockBlocksGame)
        {
            videoFrames = rockBlocksGame.Content.Load<Texture2D>("loadingscreens/loading1");
            dimensions = new Rectangle(200,25,400,550);
        }
    }
}
