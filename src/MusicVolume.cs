/*
 * Loads a single texture at construction and exposes it with a fixed screen rectangle for drawing;
 * nothing changes either value afterwards, since both setters are private and only the constructor
 * assigns them.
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
    public class MusicVolume
    {
        public Texture2D videoFrames { get; private set; }

        public Rectangle dimensions { get; private set; }

        public MusicVolume(RockBlocksGame rockBlocksGame)
        {
            videoFrames = rockBlocksGame.Content.Load<Texture2D>("loadingscreens/loading1");
            dimensions = new Rectangle(200, 25, 400, 550);
        }
    }
}
