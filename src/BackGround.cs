#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using System;

#endregion
namespace RockBlocks
{
    /// <summary>
    /// This is the background class
    /// </summary>
    public class BackGround
    {
        /// <summary>
        /// These are the Image Frames for the Background
        /// </summary>
        public Texture2D[] videoFrame { get; private set; }

        /// <summary>
        /// These are the dimensions of the background 
        /// </summary>
        public Rectangle dimensions { get; private set; }

        /// <summary>
        /// This is the BackGround Constructor
        /// </summary>
        /// <param name="rockBlocksGame">This is the RockBlocksGame Class, <see cref="RockBlocksGame"/></param>
        public BackGround(RockBlocksGame rockBlocksGame)
        {
            // There are 15 frames, loaded from background0 to background14. A missing asset makes
            // the constructor throw.
            this.videoFrame = new Texture2D[15];
            for (int i = 0; i < videoFrame.Length; ++i)
            {
                String path = "backgrounds/background" + i;
                this.videoFrame[i] = rockBlocksGame.Content.Load<Texture2D>(path);
            }
            // This is the same 400 by 550 area that the egg clip uses, so the clip covers the
            // background.
            this.dimensions = new Rectangle(200, 25, 400, 550);
        }
    }
}
