/*
 * Loads fifteen how-to-play page textures into an array and tracks the current page by a one-based
 * number. Callers change the page only through setCurrentFrameId, which keeps currentFrame and
 * currentFrameId in step. The display rectangle never changes after construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
namespace RockBlocks
{
    public class HowToPlay
    {
        public Texture2D[] videoFrames { get; private set; }
        public Rectangle dimensions { get; private set; }

        public Texture2D currentFrame { get; private set; }
        public int currentFrameId { get; private set; }
        public int totalFrames { get; private set; }

        public HowToPlay(RockBlocksGame rockBlocksGame)
        {
            // Slot i holds asset P(i+1): array slots are zero-based while the page names start at
            // one.
            videoFrames = new Texture2D[15];
            videoFrames[0] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P1");
            videoFrames[1] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P2");
            videoFrames[2] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P3");
            videoFrames[3] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P4");
            videoFrames[4] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P5");
            videoFrames[5] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P6");
            videoFrames[6] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P7");
            videoFrames[7] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P8");
            videoFrames[8] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P9");
            videoFrames[9] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P10");
            videoFrames[10] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P11");
            videoFrames[11] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P12");
            videoFrames[12] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P13");
            videoFrames[13] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P14");
            videoFrames[14] = rockBlocksGame.Content.Load<Texture2D>("howtoplay/P15");
            // totalFrames is a separate literal, so it equals the array length only while both
            // stay at 15.
            totalFrames = 15;
            currentFrame = videoFrames[0];
            // The id starts at 1 while the texture comes from slot 0, because ids are one-based
            // throughout.
            currentFrameId = 1;
            dimensions = new Rectangle(200,25,400,550);
        }

        public void setCurrentFrameId(int id)
        {
            currentFrameId = id;
            // The id is converted to an array index, so valid ids run from 1 to 15; for example,
            // id 3 shows videoFrames[2], which is P3. Id 0 or 16 throws IndexOutOfRangeException
            // after currentFrameId has already been changed.
            currentFrame = videoFrames[currentFrameId - 1];
        }
    }
}
