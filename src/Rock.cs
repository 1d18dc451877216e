/*
 * Models one falling game piece: its horizontal slot (row), screen rectangle, color, shape,
 * texture index, fall speed, stopping height and alive flag. A piece is built either randomly or
 * for a given color and shape code. It then moves on each call to advance, which pushes its
 * rectangle down by speed until its top passes the bottom value and clears moving. Color codes map
 * 1 to Yellow, 2 to Red, 3 to Green and anything else to Blue, and together with shape they select
 * graphicId. makeSet builds one piece per color and shape pair, and resetBlocks or reviveRock put
 * pieces back at row 1 for reuse.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RockBlocks
{
    /*
     * This class creates "rocks", or game pieces that rain down from the sky and need
     * to be correctly elimiated based on the rock colors and rock shapes.
     */
    public class Rock
    {
        /// <summary>
        /// Texture index chosen from color and shape: Blue is shape + 5, Green shape + 17, Red
        /// shape + 29 and Yellow shape + 41 for shapes 1 to 5, with every other shape value using
        /// the shape-6 numbers (11, 23, 35, 47).
        /// </summary>
        private int _graphicId;
        /// <summary>
        /// Always 30 by 30; X comes from the row and Y is the current top edge, which advance
        /// increases.
        /// </summary>
        private Rectangle _dimensions;
        /// <summary>
        /// Only 1 to 10 have their own X position; every other value shares the X of 11.
        /// </summary>
        private int _row;
        private Color _color;
        /// <summary>
        /// Holds the shape code exactly as passed in, even when it falls outside 1 to 6.
        /// </summary>
        private int _shape;
        /// <summary>
        /// Pixels added to the top edge on each advance call.
        /// </summary>
        private int _speed;
        /// <summary>
        /// Cleared by advance when the piece reaches its bottom; set again by setMoving or a reset.
        /// </summary>
        private bool _moving;
        /// <summary>
        /// Largest allowed top edge, in the same coordinates as dimensions.Y; 545 by default, the
        /// same value GameMap starts its entries at.
        /// </summary>
        private int _bottom;
        /// <summary>
        /// Cleared only by killRock and set again by the constructors, reviveRock and resetBlocks.
        /// </summary>
        private bool _isAlive;

        public int graphicId
        {
            get { return _graphicId; }
            private set { _graphicId = value; }
        }
        public Rectangle dimensions
        {
            get { return _dimensions; }
            private set { _dimensions = value;  }
        }
        public int row
        {
            get { return _row; }
            private set { _row = value; }
        }
        public Color color
        {
            get { return _color; }
            private set { _color = value; }
        }
        public int shape
        {
            get { return _shape; }
            private set { _shape = value; }
        }
        public int speed
        {
            get { return _speed; }
            private set { _speed = value; }
        }
        public bool moving
        {
            get { return _moving; }
            private set { _moving = value; }
        }
        public int bottom
        {
            get { return _bottom; }
            private set { _bottom = value; }
        }
        public bool isAlive
        {
            get { return _isAlive; }
            private set { _isAlive = value; }
        }

        /// <summary>
        /// Draws row, then color, then shape from the generator; keeping this order means a seeded
        /// Random yields the same sequence of pieces.
        /// </summary>
        public Rock(Random randomNumberGenerator)
        {
            row = randomNumberGenerator.Next(11) + 1; // random row between 1 and 11, inclusive
            int colorRandom = randomNumberGenerator.Next(4) + 1; //random color number between 1 and 4, inclusive
            int shapeRandom = randomNumberGenerator.Next(6) + 1; // random shape between 1 and 6, inclusive

            // X starts at 210 and steps 35 per row, so row 4 gives 210 + 3 * 35 = 315; each piece
            // is 30 wide, leaving a 5-pixel gap. Every piece starts with its top edge at Y 20.
            switch (row)
            {
                case 1:
                    dimensions = new Rectangle(210, 20, 30, 30);
                    break;
                case 2:
                    dimensions = new Rectangle(245, 20, 30, 30);
                    break;
                case 3:
                    dimensions = new Rectangle(280, 20, 30, 30);
                    break;
                case 4:
                    dimensions = new Rectangle(315, 20, 30, 30);
                    break;
                case 5:
                    dimensions = new Rectangle(350, 20, 30, 30);
                    break;
                case 6:
                    dimensions = new Rectangle(385, 20, 30, 30);
                    break;
                case 7:
                    dimensions = new Rectangle(420, 20, 30, 30);
                    break;
                case 8:
                    dimensions = new Rectangle(455, 20, 30, 30);
                    break;
                case 9:
                    dimensions = new Rectangle(490, 20, 30, 30);
                    break;
                case 10:
                    dimensions = new Rectangle(525, 20, 30, 30);
                    break;
                // Reached only by row 11 here, since row is limited to 1 to 11.
                default:
                    dimensions = new Rectangle(560, 20, 30, 30);
                    break;
            }

            // The outer switch picks the shape and the inner switch the color; for example shape 3
            // with color 2 lands on Red and graphicId 32.
            switch (shapeRandom)
            {
                case 1:
                    switch (colorRandom)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 42;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 30;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 18;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 6;
                            break;
                    }
                    
                    break;
                case 2:
                    switch (colorRandom)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 43;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 31;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 19;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 7;
                            break;
                    }
                    break;
                case 3:
                    switch (colorRandom)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 44;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 32;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 20;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 8;
                            break;
                    }
                    break;
                case 4:
                    switch (colorRandom)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 45;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 33;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 21;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 9;
                            break;
                    }

                    break;
                case 5:
                    switch (colorRandom)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 46;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 34;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 22;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 10;
                            break;
                    }
                    break;
                // Reached only by shape 6 here, since shapeRandom is 1 to 6.
                default:
                    switch (colorRandom)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 47;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 35;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 23;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 11;
                            break;
                    }
                    break;

            }
                    
            // Every new piece starts moving at speed 1, with bottom 545 and alive.
            speed = 1;
            moving = true;
            bottom = 545;
            // shapeRandom is kept but colorRandom is not; the color survives only through color
            // and graphicId.
            shape = shapeRandom;
            isAlive = true;
        }

        /// <summary>
        /// Builds a piece from a chosen color code and shape code, always placed at row 1. Shape
        /// values outside 1 to 5 get the shape-6 graphics, and color values outside 1 to 3 get
        /// Blue.
        /// </summary>
        public Rock(int colorDesired, int shapeDesired)
        {
            switch (shapeDesired)
            {
                case 1:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 42;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 30;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 18;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 6;
                            break;
                    }

                    break;
                case 2:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 43;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 31;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 19;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 7;
                            break;
                    }
                    break;
                case 3:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 44;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 32;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 20;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 8;
                            break;
                    }
                    break;
                case 4:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 45;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 33;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 21;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 9;
                            break;
                    }

                    break;
                case 5:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 46;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 34;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 22;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 10;
                            break;
                    }
                    break;
                // Covers shape 6 and any out-of-range shape, such as 0 or 7.
                default:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 47;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 35;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 23;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 11;
                            break;
                    }
                    break;

            }

            // Row 1 agrees with the rectangle set next, at X 210 and Y 20.
            row = 1;
            dimensions = new Rectangle(210, 20, 30, 30);
            speed = 1;
            moving = true;
            bottom = 545;
            shape = shapeDesired;
            isAlive = true;
        }

        // mutator methods

        public void setRow(int row)
        {
            // Updates both the row and the rectangle. The rectangle's Y goes back to 20, so
            // calling this mid-fall moves the piece back to the top.
            this.row = row;

            switch (this.row)
            {
                case 1:
                    dimensions = new Rectangle(210, 20, 30, 30);
                    break;
                case 2:
                    dimensions = new Rectangle(245, 20, 30, 30);
                    break;
                case 3:
                    dimensions = new Rectangle(280, 20, 30, 30);
                    break;
                case 4:
                    dimensions = new Rectangle(315, 20, 30, 30);
                    break;
                case 5:
                    dimensions = new Rectangle(350, 20, 30, 30);
                    break;
                case 6:
                    dimensions = new Rectangle(385, 20, 30, 30);
                    break;
                case 7:
                    dimensions = new Rectangle(420, 20, 30, 30);
                    break;
                case 8:
                    dimensions = new Rectangle(455, 20, 30, 30);
                    break;
                case 9:
                    dimensions = new Rectangle(490, 20, 30, 30);
                    break;
                case 10:
                    dimensions = new Rectangle(525, 20, 30, 30);
                    break;
                // Covers 11 and any out-of-range row, so a row of 0 or 12 is stored as given but
                // placed at X 560.
                default:
                    dimensions = new Rectangle(560, 20, 30, 30);
                    break;
            }
        }

        /// <summary>
        /// Uses the same row-to-X table as setRow but leaves the row field unchanged, so the two
        /// can disagree; Y is also reset to 20.
        /// </summary>
        public void setDimensions(int row)
        {
            switch (row)
            {
                case 1:
                    dimensions = new Rectangle(210, 20, 30, 30);
                    break;
                case 2:
                    dimensions = new Rectangle(245, 20, 30, 30);
                    break;
                case 3:
                    dimensions = new Rectangle(280, 20, 30, 30);
                    break;
                case 4:
                    dimensions = new Rectangle(315, 20, 30, 30);
                    break;
                case 5:
                    dimensions = new Rectangle(350, 20, 30, 30);
                    break;
                case 6:
                    dimensions = new Rectangle(385, 20, 30, 30);
                    break;
                case 7:
                    dimensions = new Rectangle(420, 20, 30, 30);
                    break;
                case 8:
                    dimensions = new Rectangle(455, 20, 30, 30);
                    break;
                case 9:
                    dimensions = new Rectangle(490, 20, 30, 30);
                    break;
                case 10:
                    dimensions = new Rectangle(525, 20, 30, 30);
                    break;
                default:
                    dimensions = new Rectangle(560, 20, 30, 30);
                    break;
            }
        }

        /// <summary>
        /// Reassigns color, graphicId and shape with the same tables as the constructors, without
        /// touching position, speed or the moving and alive flags.
        /// </summary>
        public void setColorAndShape(int colorDesired, int shapeDesired)
        {
            switch (shapeDesired)
            {
                case 1:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 42;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 30;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 18;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 6;
                            break;
                    }

                    break;
                case 2:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 43;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 31;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 19;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 7;
                            break;
                    }
                    break;
                case 3:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 44;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 32;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 20;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 8;
                            break;
                    }
                    break;
                case 4:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 45;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 33;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 21;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 9;
                            break;
                    }

                    break;
                case 5:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 46;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 34;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 22;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 10;
                            break;
                    }
                    break;
                default:
                    switch (colorDesired)
                    {
                        case 1:
                            color = Color.Yellow;
                            graphicId = 47;
                            break;
                        case 2:
                            color = Color.Red;
                            graphicId = 35;
                            break;
                        case 3:
                            color = Color.Green;
                            graphicId = 23;
                            break;
                        default:
                            color = Color.Blue;
                            graphicId = 11;
                            break;
                    }
                    break;
            }

            // Stored as given, so an out-of-range shape keeps its raw value while graphicId uses
            // the shape-6 entry.
            shape = shapeDesired;
        }

        public void setSpeed(int value)
        {
            // The next advance call overwrites this with its own speed argument, so the value
            // lasts only until then.
            this.speed = value;
        }

        public void setMoving(bool value)
        {
            // advance never reads this flag and only clears it, so callers decide whether to keep
            // calling advance.
            moving = value;
        }

        public void setBottom(int bottom)
        {
            // Likewise replaced by the bottom argument of the next advance call.
            this.bottom = bottom;
        }
        // end mutator methods

        public static Rock[] resetBlocks(Rock[] rockSet)
        {
            // Restores each piece in place to row 1, speed 1, moving, bottom 545 and alive,
            // keeping its color and shape; a null element throws NullReferenceException.
            for (int i = 0; i < rockSet.Length; i++)
            {
                rockSet[i].setRow(1);
                rockSet[i].setDimensions(1);
                rockSet[i].setSpeed(1);
                rockSet[i].setMoving(true);
                rockSet[i].setBottom(545);
                // isAlive is assigned directly because its private setter is reachable from this
                // static method of the same class.
                rockSet[i].isAlive = true;
            }
            // Returns the same array object that was passed in, not a copy.
            return rockSet;
        }

        public static Rock[] makeSet()
        {
            // Grouped by color, then shape, so index = (color - 1) * 6 + (shape - 1); index 14 is
            // color 3 with shape 3, which is Green with graphicId 20.
            Rock[] rockSet = new Rock[] {new Rock(1,1), new Rock(1,2), new Rock(1,3), new Rock(1,4), new Rock(1,5), new Rock(1,6),
                                         new Rock(2,1), new Rock(2,2), new Rock(2,3), new Rock(2,4), new Rock(2,5), new Rock(2,6),
                                         new Rock(3,1), new Rock(3,2), new Rock(3,3), new Rock(3,4), new Rock(3,5), new Rock(3,6),
                                         new Rock(4,1), new Rock(4,2), new Rock(4,3), new Rock(4,4), new Rock(4,5), new Rock(4,6)};
            return rockSet;
        }

        public void killRock()
        {
            // Only the alive flag changes; the piece keeps its position and moving state until
            // reviveRock or resetBlocks.
            this.isAlive = false;
        }

        /// <summary>
        /// Applies to one piece the same reset that resetBlocks applies to each element of an
        /// array.
        /// </summary>
        public void reviveRock()
        {
            setRow(1);
            setDimensions(1);
            setSpeed(1);
            setMoving(true);
            setBottom(545);
            isAlive = true;
        }

        /// <summary>
        /// Stores the given speed and bottom, then moves the top edge down by speed and clamps it
        /// at bottom. From Y 530 with speed 20 and bottom 545 the top would be 550, so it is held
        /// at 545 and moving is cleared.
        /// </summary>
        public void advance(int bottom, int speed)
        {
            this.speed = speed;
            this.bottom = bottom;
            int top = dimensions.Y; // top of rock
            top = top + this.speed;
            // Only a top strictly past bottom stops the piece: from Y 525 with speed 20 the top
            // lands exactly on 545, and moving stays true until the next call.
            if (top > bottom) { top = bottom; moving = false; } // make it stop when at bottom
            // A new Rectangle is built because dimensions returns a copy of the struct, so its Y
            // cannot be changed in place through the property.
            dimensions = new Rectangle(dimensions.X, top, dimensions.Width, dimensions.Height);
        }
    }
}
