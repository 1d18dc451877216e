/*
 * Loads every block texture, one screen rectangle and three sound effects for the rock from the
 * game's content manager, all in the constructor. Textures are stored in one flat array of 48:
 * four colour groups of twelve in the order Blue, Green, Red, Yellow. Each group holds six "Block"
 * shape variants and then six plain shapes, both in the shape order Circle, Cross, Diamond,
 * Square, Star, Triangle. So a frame index is colour * 12 + (0 for Block, 6 for plain) + shape.
 * Nothing changes after construction; callers only read the arrays and rectangle.
 */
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
    /// That cute little rock. It holds a texture for every block colour and shape, its on-screen dimensions and its sound effects.
    /// </summary>
    public class RockGraphic
    {
        private Texture2D[] video;
        private Rectangle dim;
        private SoundEffect[] sounds;

        /// <summary>
        /// The private setter only stops the array from being replaced; callers still get the array
        /// itself and can overwrite its elements.
        /// </summary>
        public Texture2D[] videoFrame
        {
            get { return video; }
            private set { video = value; }
        }
        /// <summary>
        /// Rectangle is a struct, so this getter hands out a copy; changing the returned value does
        /// not move the rock.
        /// </summary>
        public Rectangle dimensions
        {
            get { return dim; }
            private set { dim = value; }
        }
        public SoundEffect[] soundEffects
        {
            get { return sounds; }
            private set { sounds = value; }
        }

        /// <summary>
        /// Every asset is loaded eagerly here. A missing asset makes Content.Load throw, so the
        /// constructor fails and no partial object is returned.
        /// </summary>
        public RockGraphic(RockBlocksGame rockBlocksGame)
        {
            // 48 = 4 colours × 12 frames (6 Block shapes + 6 plain shapes).
            videoFrame = new Texture2D[48];

            // Blue occupies indices 0–11. The Block variants come first, at offsets 0–5.
            videoFrame[0] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueBlockCircle10001");
            videoFrame[1] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueBlockCross10001");
            videoFrame[2] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueBlockDiamond10001");
            videoFrame[3] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueBlockSquare10001");
            videoFrame[4] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueBlockStar10001");
            videoFrame[5] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueBlockTriangle10001");
            // Plain shapes start at offset 6 within each colour group and keep the same shape
            // order as the Block variants above.
            videoFrame[6] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueCircle10001");
            videoFrame[7] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueCross10001");
            videoFrame[8] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueDiamond10001");
            videoFrame[9] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueSquare10001");
            videoFrame[10] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueStar10001");
            videoFrame[11] = rockBlocksGame.Content.Load<Texture2D>("blocks/BlueTriangle10001");

            // Green is the second group (12–23). This colour order differs from GuitarStrings,
            // whose strings run Blue, Yellow, Red, Green, so a string index cannot be used as a
            // colour group here without mapping.
            videoFrame[12] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenBlockCircle10001");
            videoFrame[13] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenBlockCross10001");
            videoFrame[14] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenBlockDiamond10001");
            videoFrame[15] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenBlockSquare10001");
            videoFrame[16] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenBlockStar10001");
            videoFrame[17] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenBlockTriangle10001");
            videoFrame[18] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenCircle10001");
            videoFrame[19] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenCross10001");
            videoFrame[20] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenDiamond10001");
            videoFrame[21] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenSquare10001");
            videoFrame[22] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenStar10001");
            videoFrame[23] = rockBlocksGame.Content.Load<Texture2D>("blocks/GreenTriangle10001");

            // Red is group 2 (24–35). For example, plain Red Star = 2 * 12 + 6 + 4 = 34, and Red
            // Block Star = 24 + 4 = 28.
            videoFrame[24] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedBlockCircle10001");
            videoFrame[25] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedBlockCross10001");
            videoFrame[26] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedBlockDiamond10001");
            videoFrame[27] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedBlockSquare10001");
            videoFrame[28] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedBlockStar10001");
            videoFrame[29] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedBlockTriangle10001");
            videoFrame[30] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedCircle10001");
            videoFrame[31] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedCross10001");
            videoFrame[32] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedDiamond10001");
            videoFrame[33] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedSquare10001");
            videoFrame[34] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedStar10001");
            videoFrame[35] = rockBlocksGame.Content.Load<Texture2D>("blocks/RedTriangle10001");

            // Yellow is the last group, 36–47.
            videoFrame[36] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowBlockCircle10001");
            videoFrame[37] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowBlockCross10001");
            videoFrame[38] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowBlockDiamond10001");
            videoFrame[39] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowBlockSquare10001");
            videoFrame[40] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowBlockStar10001");
            videoFrame[41] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowBlockTriangle10001");
            videoFrame[42] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowCircle10001");
            videoFrame[43] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowCross10001");
            videoFrame[44] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowDiamond10001");
            videoFrame[45] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowSquare10001");
            videoFrame[46] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowStar10001");
            videoFrame[47] = rockBlocksGame.Content.Load<Texture2D>("blocks/YellowTriangle10001");

            // One 30×30 rectangle at (210, 20) is shared by all 48 frames, so every frame is drawn
            // at the same size.
            dimensions = new Rectangle(210, 20, 30, 30);

            // Callers pick a sound by index, so the order 0, 1, 2 below must stay as it is.
            soundEffects = new SoundEffect[3];
            soundEffects[0] = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/DestroyBlockWithRock");
            soundEffects[1] = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/RockIntoBlock");
            soundEffects[2] = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/DestroyRockWithChord");
        }
    }
}
