using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
namespace RockBlocks
{
    /// <summary>
    /// Holds three menu images, each paired with the rectangle it is drawn into; every value is
    /// fixed once in the constructor and never changes afterwards.
    /// </summary>
    public class GameMenu
    {
        /// <summary>
        /// The video frame
        /// </summary>
        public Texture2D videoFrame
        {
            get;
            private set;
        }
        /// <summary>
        /// The dimensions
        /// </summary>
        public Rectangle dimensions
        {
            get;
            private set;
        }
        /// <summary>
        /// The buy now
        /// </summary>
        public Texture2D buyNow
        {
            get;
            private set;
        }
        /// <summary>
        /// The buy now dimensions
        /// </summary>
        public Rectangle buyNowDimensions
        {
            get;
            private set;
        }
        /// <summary>
        /// The in game help
        /// </summary>
        public Texture2D inGameHelp
        {
            get;
            private set;
        }
        /// <summary>
        /// The in game help dimensions
        /// </summary>
        public Rectangle inGameHelpDimensions
        {
            get;
            private set;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="GameMenu"/> class.
        /// </summary>
        /// <param name="rockBlocksGame">The rock blocks game.</param>
        public GameMenu(RockBlocksGame rockBlocksGame)
        {
            // Content.Load caches by asset name, so repeated GameMenu instances share these
            // textures, and a missing asset throws ContentLoadException here.
            this.videoFrame = rockBlocksGame.Content.Load<Texture2D>("loadingscreens/loading1");
            // XNA Rectangle takes x, y, width, height, so this spans x 200–600 and y 25–575.
            this.dimensions = new Rectangle(200, 25, 400, 550);
            this.buyNow = rockBlocksGame.Content.Load<Texture2D>("message/PRESSYTOBUY0001");
            // Spans x 490–590 and y 370–470, which falls inside the loading-frame area.
            this.buyNowDimensions = new Rectangle(490, 370, 100, 100);
            this.inGameHelp = rockBlocksGame.Content.Load<Texture2D>("howtoplay/HelpMenu");
            this.inGameHelpDimensions = new Rectangle(40, 25, 730, 585);
        }
    }
}
