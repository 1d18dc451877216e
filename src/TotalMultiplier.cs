/*
 * Computes a multiplier as the product of four values taken from a SpeedGauge, a HitsAndMisses
 * counter, a ColorGauge and a ShapeGauge, and turns it into seven digit textures with matching
 * rectangles for drawing. Each set method stores its source, subscribes to its change event,
 * copies the current value and redraws; each handler then updates one factor and redraws again.
 * Because all four factors start at zero, the total stays zero until every source has been
 * attached and reports a nonzero value. The status flags only record which sources have been
 * attached.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RockBlocks
{
    public class TotalMultiplier
    {

        private SpeedGauge speedGauge;
        private HitsAndMisses hitsAndMisses;
        private ColorGauge colorGauge;
        private ShapeGauge shapeGauge;

        /// <summary>
        /// Caches the last product computed by getTheTotal.
        /// </summary>
        private int totalValue;

        //speedGauge
        private int speedValue;
        //HitsAndMisses
        private int hitsValue;
        //ColorGauge
        private int colorValue;
        /// <summary>
        /// Latest ShapeGauge amount, the fourth factor of the product.
        /// </summary>
        private int shapeValue;

        /// <summary>
        /// Digit textures 0 to 9, indexed in convertNumber by the digit value they show.
        /// </summary>
        public Texture2D[] videoFrames { get; private set; }
        public Rectangle[] dimensions { get; private set; }

        public Texture2D displayFrame { get; private set; }
        public Rectangle dfDimensions { get; private set; }

        /// <summary>
        /// The seven digit slots that make up the display, left to right, filled by convertNumber.
        /// </summary>
        public Texture2D[] actualDisplay { get; private set; }
        public Rectangle[] actualDimensions { get; private set; }

        /// indicates whether the speed gague has been loaded up in the game.
        public bool speedGaugeStatus { get; private set; }
        public bool colorGaugeStatus { get; private set; }
        public bool shapeGaugeStatus { get; private set; }
        public bool hitsGaugeStatus { get; private set; }



        public TotalMultiplier(RockBlocksGame rockBlocksGame)
        {
            videoFrames = new Texture2D[10];
            dimensions = new Rectangle[10];


            actualDimensions = new Rectangle[7];
            actualDisplay = new Texture2D[7];


            videoFrames[0] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/0");
            videoFrames[1] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/1");
            videoFrames[2] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/2");
            videoFrames[3] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/3");
            videoFrames[4] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/4");
            videoFrames[5] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/5");
            videoFrames[6] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/6");
            videoFrames[7] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/7");
            videoFrames[8] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/8");
            videoFrames[9] = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/9");
            

            //Loads the video timed frames.
            int slot = 0;

            // Slots are 16 pixels wide and placed edge to edge, so slot 0 starts at x 60 and slot
            // 9 at x 204.
            int startingXPos = 60;
            int startingYPos = 262;

            for (slot = 0; slot < dimensions.Length; slot++)
            {
                dimensions[slot] = new Rectangle(startingXPos, startingYPos, 16, 35);
                startingXPos = startingXPos + 16;
            }

            // Only the first seven slot rectangles are copied into the display arrays, and the
            // display starts as seven zeros.
            for(slot = 0; slot < 7; slot++)
            {
                actualDisplay[slot] = videoFrames[0];
                actualDimensions[slot] = dimensions[slot];
            }

            speedGauge = null;
            shapeGauge = null;
            colorGauge = null;
            hitsAndMisses = null;

            speedGaugeStatus = false;
            shapeGaugeStatus = false;
            colorGaugeStatus = false;
            hitsGaugeStatus = false;

            totalValue = 0;
            speedValue = 0;
            hitsValue = 0;
            colorValue = 0;
            shapeValue = 0;

            displayFrame = rockBlocksGame.Content.Load<Texture2D>("totalmultiplier/multiplierx");
            dfDimensions = new Rectangle(40, 140, 160, 170);
            
        }

        /// <summary>
        /// Writes value into the seven display slots right-aligned with leading zeros. For 345 the
        /// string has length 3, so slots 0 to 3 get the 0 texture and slots 4 to 6 get 3, 4 and 5.
        /// Values needing more than seven characters leave the display unchanged.
        /// </summary>
        public void convertNumber(int value)
        {
            //Convert the score to per digit and then crossreference the value.

            String number = value.ToString();
            int numberLength = number.Length;

            if (numberLength <= 7)
            {
                int beginZeros = 7 - numberLength;

                int i;
                for (i = 0; i < beginZeros; i++)
                {
                    actualDisplay[i] = videoFrames[0];
                    actualDimensions[i] = dimensions[i];
                }

                // i carries on from the last padding slot, so the digits land right after the
                // zeros.
                int z;

                for (int y = 0; y < numberLength; y++)
                {
                    switch (number.ToCharArray()[y])
                    {
                        case '1': z = 1;
                            break;

                        case '2': z = 2;
                            break;

                        case '3': z = 3;
                            break;

                        case '4': z = 4;
                            break;

                        case '5': z = 5;
                            break;

                        case '6': z = 6;
                            break;

                        case '7': z = 7;
                            break;

                        case '8': z = 8;
                            break;

                        case '9': z = 9;
                            break;

                        // Any other character, such as a leading minus sign, shows as 0.
                        default: z = 0;
                            break;
                    }

                    actualDisplay[i] = videoFrames[z];
                    actualDimensions[i] = dimensions[i];
                    i++;

                }


            }

        }

        /// <summary>
        /// Each call adds a subscription, so calling it again with the same gauge runs the handler
        /// twice per event.
        /// </summary>
        public void setSpeedGauge(SpeedGauge speedGauge)
        {
            speedGaugeStatus = true;
            this.speedGauge = speedGauge;
            this.speedGauge.SpeedChanged += speedGauge_SpeedChanged;
            // Reads the current value right away so the display is correct before the first event
            // arrives.
            speedValue = speedGauge.currentSpeed;
            convertNumber(getTheTotal());
        }


        public void speedGauge_SpeedChanged(object sender, EventArgs e)
        {
            SpeedArgs speedArgs = e as SpeedArgs;
            speedValue = speedArgs.currentSpeed;
            convertNumber(getTheTotal());
        }

        public void setHitsAndMisses(HitsAndMisses hitsAndMisses)
        {
            hitsGaugeStatus = true;
            this.hitsAndMisses = hitsAndMisses;
            this.hitsAndMisses.HitsChanged += hitsAndMisses_HitsChanged;
            hitsValue = hitsAndMisses.totalHits;
            convertNumber(getTheTotal());
        }

        public void hitsAndMisses_HitsChanged(object sender, EventArgs e)
        {
            HitsArgs hitsArgs = e as HitsArgs;
            hitsValue = hitsArgs.totalHits;
            convertNumber(getTheTotal());
        }

        public void setColorGauge(ColorGauge colorGauge)
        {
            colorGaugeStatus = true;
            this.colorGauge = colorGauge;
            this.colorGauge.ColorGaugeChanged += colorGauge_ColorGaugeChanged;
            colorValue = colorGauge.currentAmount;
            convertNumber(getTheTotal());
        }

        public void colorGauge_ColorGaugeChanged(object sender, EventArgs e)
        {
            ColorGaugeArgs colorGaugeArgs = e as ColorGaugeArgs;
            colorValue = colorGaugeArgs.currentAmount;
            convertNumber(getTheTotal());
        }

        public void setShapeGauge(ShapeGauge shapeGauge)
        {
            shapeGaugeStatus = true;
            this.shapeGauge = shapeGauge;
            this.shapeGauge.ShapeGaugeChanged += shapeGauge_ShapeGaugeChanged;
            shapeValue = shapeGauge.currentAmount;
            convertNumber(getTheTotal());
        }

        public void shapeGauge_ShapeGaugeChanged(object sender, EventArgs e)
        {
            // Like the other handlers, replaces one factor and recomputes the whole product, so
            // the digits reflect the four latest values.
            ShapeGaugeArgs shapeGaugeArgs = e as ShapeGaugeArgs;
            shapeValue = shapeGaugeArgs.currentAmount;
            convertNumber(getTheTotal());
        }

        public int getTheTotal()
        {
            // Any factor of zero makes the total zero; for example speed 2, hits 10, color 3 and
            // shape 4 give 240, shown as 0000240.
            totalValue = speedValue * hitsValue * colorValue * shapeValue;
            return totalValue;
        }

    }
}
