/*
 * Holds the single texture loaded from "message/blank" and a fixed 250 by 250 rectangle at (285,
 * 175) exposed alongside it; both are set once in the constructor and are read-only from outside.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RockBlocks
{
    public class PauseMenu
    {
        private Texture2D _videoFrames;
        private Rectangle _dimensions;

        public Texture2D videoFrames
        {
            get { return _videoFrames; }
            private set { _videoFrames = value; }
        }
        public Rectangle dimensions
        {
            get { return _dimensions; }
            private set { _dimensions = value; }
        }

        public PauseMenu(RockBlocksGame rockBlocksGame)
        {
            videoFrames = rockBlocksGame.Content.Load<Texture2D>("message/blank");
            dimensions = new Rectangle(285, 175, 250, 250);
        }
    }
}
