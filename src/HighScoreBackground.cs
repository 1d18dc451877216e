/*
 * Holds the high-score page texture, loaded through the game's content manager at construction,
 * together with a fixed rectangle at x 200, y 25, 400 by 550.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
namespace RockBlocks
{
    public class HighScoreBackground
    {
        public Texture2D videoFrames { get; private set; }
        public Rectangle dimensions { get; private set; }

        public HighScoreBackground(RockBlocksGame rockBlocksGame)
        {
            videoFrames = rockBlocksGame.Content.Load<Texture2D>("message/highScores");
            dimensions = new Rectangle(200,25,400,550);
        }
    }
}
