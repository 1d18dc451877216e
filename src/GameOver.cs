#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace RockBlocks
{
    /// <summary>
    /// This is the GameOver
    /// </summary>
    public class GameOver
    {
        /// <summary>
        /// These are the image frames for the "Game Over" graphic
        /// </summary>
        public Texture2D videoFrames { get; private set; }

        /// <summary>
        /// This is the dimensions of the "Game Over" Dimensions
        /// </summary>
        public Rectangle dimensions { get; private set;}

        /// <summary>
        /// This is the "Game Over" sound effect
        /// </summary>
        public SoundEffect soundEffect { get; private set; }

        /// <summary>
        /// This is the GameOver Constructor
        /// </summary>
        /// <param name="rockBlocksGame">This is the RockBlocksGame Class, <see cref="RockBlocksGame"/></param>
        public GameOver(RockBlocksGame rockBlocksGame)
        {
            // Both the graphic and the sound are loaded once, through the game's ContentManager,
            // when the object is constructed.
            this.videoFrames = rockBlocksGame.Content.Load<Texture2D>("message/gameOver");
            // The message box is 250 by 250 pixels and sits at x 275, y 100.
            this.dimensions = new Rectangle(275, 100, 250, 250);
            this.soundEffect = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/GameOver");
        }
    }
}
