#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace RockBlocks
{
    /// <summary>
    /// This is the Splash Screen Class
    /// </summary>
    public class SplashScreen
    {
        /// <summary>
        /// This is the Splash Screen Graphic
        /// </summary>
        public Texture2D videoFrame { get; private set; }

        /// <summary>
        /// These are the Dimensions of the Splash Screen
        /// </summary>
        public Rectangle dimensions { get; private set; }

        /// <summary>
        /// This is the SplashScreen Constructor
        /// </summary>
        /// <param name="rockBlocksGame">This is the RockBlocksGame Class, <see cref="RockBlocksGame"/></param>
        public SplashScreen(RockBlocksGame rockBlocksGame)
        {
            // The splash area is 50 pixels shorter than the background area, which is 400 by 550.
            this.videoFrame = rockBlocksGame.Content.Load<Texture2D>("SplashScreen/rbcoverart");
            this.dimensions = new Rectangle(200, 25, 400, 500);
        }
    }
}
