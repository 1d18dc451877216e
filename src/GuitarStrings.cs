#region Using Directives
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace RockBlocks
{
    /// <summary>
    /// This is gimmick for the game that is a fancy HUD display. 
    /// </summary>
    public class GuitarStrings
    {
        /// <summary>
        /// Four textures per string, in the order Chord, ChordLit, Dark, Bright, so string n uses
        /// indices 4n to 4n+3. Example: Red is string 2, so its textures sit at 8 to 11.
        /// </summary>
        private Texture2D[] video;
        /// <summary>
        /// Three rectangles per string: the 400x8 bar, then the 30x30 left end cap at x 170, then
        /// the right cap at x 600. String n uses indices 3n to 3n+2.
        /// </summary>
        private Rectangle[] dim;
        /// <summary>
        /// Indexed by string: 0 Blue, 1 Yellow, 2 Red, 3 Green. The same index picks the textures,
        /// the rectangles and the kz bounds.
        /// </summary>
        private bool[] chordLit;
        /// <summary>
        /// Top y of the band each string covers. The bands step up by 30 per string, from 404 for
        /// Blue to 314 for Green.
        /// </summary>
        private int[] kzhighCords;
        /// <summary>
        /// Bottom y of each band. Blue ends at high + 30, the others at high + 29, so the bands do
        /// not overlap.
        /// </summary>
        private int[] kzlowCords;

        public Texture2D[] videoFrames
        {
            get { return video; }
            private set { video = value; }
        }
        public Rectangle[] dimensions
        {
            get { return dim; }
            private set { dim = value; }
        }
        public bool[] isLit // Used to determine whether or not the strings/chords are lit up.
        {
            get { return chordLit; }
            private set { chordLit = value; }
        }
        public int[] kzhigh
        {
            get { return kzhighCords; }
            private set { kzhighCords = value; }
        }
        public int[] kzlow
        {
            get { return kzlowCords; }
            private set { kzlowCords = value; }
        }

        public GuitarStrings(RockBlocksGame rockBlocksGame)
        {
            videoFrames = new Texture2D[16];
            dimensions = new Rectangle[12];
            isLit = new bool[4];
            kzhigh = new int[4];
            kzlow = new int[4];

            isLit[0] = false; // Blue string 
            isLit[1] = false; // Yellow string
            isLit[2] = false; // Red string
            isLit[3] = false; // Green string

            kzhigh[0] = 404; // Blue string Rock Shape Height
            kzlow[0] = 434; // Blue string Rock Shape Low
            kzhigh[1] = 374; // Yellow string Rock Shape Height
            kzlow[1] = 403; // Yellow string Rock Shape Low
            kzhigh[2] = 344; // Red string Rock Shape Height
            kzlow[2] = 373; // Red string Rock Shape Low
            kzhigh[3] = 314; // Green string Rock Shape Height
            kzlow[3] = 343; // Green string Rock Shape Low

            // Order load BlueChord, BlueChordLit, BlueDark, BlueBright, (Then also YellowChord, YellowChordLit, YellowDark, YellowBright, and finally RedChord, RedChordLit, RedDark, RedBright, GreenChord, GreenChordLit, GreenDark, GreenBright)
            videoFrames[0] = rockBlocksGame.Content.Load<Texture2D>("gstrings/BlueChord");
            videoFrames[1] = rockBlocksGame.Content.Load<Texture2D>("gstrings/BlueChordLit");
            videoFrames[2] = rockBlocksGame.Content.Load<Texture2D>("gstrings/BlueDark");
            videoFrames[3] = rockBlocksGame.Content.Load<Texture2D>("gstrings/BlueBright");
            
            // Each bar sits 11 pixels below its kzhigh and its caps start at kzhigh. Moving a
            // string means changing the bar, both caps and both kz values together.
            dimensions[0] = new Rectangle(200, 415, 400, 8);
            dimensions[1] = new Rectangle(170, 404, 30, 30);
            dimensions[2] = new Rectangle(600, 404, 30, 30);
            
            videoFrames[4] = rockBlocksGame.Content.Load<Texture2D>("gstrings/YellowChord");
            videoFrames[5] = rockBlocksGame.Content.Load<Texture2D>("gstrings/YellowChordLit");
            videoFrames[6] = rockBlocksGame.Content.Load<Texture2D>("gstrings/YellowDark");
            videoFrames[7] = rockBlocksGame.Content.Load<Texture2D>("gstrings/YellowBright");

            dimensions[3] = new Rectangle(200, 385, 400, 8);
            dimensions[4] = new Rectangle(170, 374, 30, 30);
            dimensions[5] = new Rectangle(600, 374, 30, 30);

            videoFrames[8] = rockBlocksGame.Content.Load<Texture2D>("gstrings/RedChord");
            videoFrames[9] = rockBlocksGame.Content.Load<Texture2D>("gstrings/RedChordLit");
            videoFrames[10] = rockBlocksGame.Content.Load<Texture2D>("gstrings/RedDark");
            videoFrames[11] = rockBlocksGame.Content.Load<Texture2D>("gstrings/RedBright");

            dimensions[6] = new Rectangle(200, 355, 400, 8);
            dimensions[7] = new Rectangle(170, 344, 30, 30);
            dimensions[8] = new Rectangle(600, 344, 30, 30);

            videoFrames[12] = rockBlocksGame.Content.Load<Texture2D>("gstrings/GreenChord");
            videoFrames[13] = rockBlocksGame.Content.Load<Texture2D>("gstrings/GreenChordLit");
            videoFrames[14] = rockBlocksGame.Content.Load<Texture2D>("gstrings/GreenDark");
            videoFrames[15] = rockBlocksGame.Content.Load<Texture2D>("gstrings/GreenBright");

            dimensions[9] = new Rectangle(200, 325, 400, 8);
            dimensions[10] = new Rectangle(170, 314, 30, 30);
            dimensions[11] = new Rectangle(600, 314, 30, 30);
        }

        /// <summary>
        /// chord must be 0 to 3, or the array index throws. Calling this on a string that is
        /// already lit changes nothing.
        /// </summary>
        public void setLit(int chord)
        {
            isLit[chord] = true;
        }

        public void setDark(int chord)
        {
            isLit[chord] = false;
        }
    }
}
