/*
 * Models one cell of a falling piece: its screen rectangle, its color, a shape number, a row, a
 * column taken from the rectangle's bottom edge, and a graphic index in the range 0 to 41. The
 * constructor turns the incoming bottom coordinate into a column number and the incoming graphic
 * index into that 0 to 41 range. setShape can later recolour and reshape the block, rebuilding
 * graphicId so it stays consistent with the chosen color and shape. detectCollision is given the
 * caller's shared array of blocks. It looks for one same-colored neighbour in the same row at the
 * previous column, writes null into that neighbour's slot, and raises shapeDestruct when the
 * neighbour's shape also matches.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

#endregion

namespace RockBlocks
{
    /// <summary>
    /// This is the Block class which contains all the Block functionality
    /// </summary>
    public class Block
    {
        /// <summary>
        /// This is the graphic Id of the block
        /// </summary>
        public int graphicId { get; private set; }

        /// <summary>
        /// This is the location of the block
        /// </summary>
        public Rectangle dimensions { get; private set; }

        /// <summary>
        /// This is the row of the block
        /// </summary>
        public int row { get; private set; }

        /// <summary>
        /// This is the column of the block
        /// </summary>
        public int column { get; private set; }

        /// <summary>
        /// This is the Color of the Block
        /// </summary>
        public Color color { get; private set; }

        /// <summary>
        /// This the distinctive shape of the block and helps with destroying the blocks
        /// </summary>
        public int shape { get; private set; }

        /// <summary>
        /// This is a flag which is used to signal that the block is to be destroyed
        /// </summary>
        public bool shapeDestruct { get; private set; }

        /// <summary>
        /// This is the constructor used to define a block
        /// </summary>
        /// <param name="row">This is the Row of block</param>
        /// <param name="bottom">This is the Bottom of the block which determines its column</param>
        /// <param name="color">This is the block color</param>
        /// <param name="shape">This is the shape of block used to destroy block</param>
        /// <param name="dimensions">This is the Rectangle of the Block</param>
        /// <param name="graphicId">This is the Id for the graphic given to the Block</param>
        public Block(int row, int bottom, Color color, int shape, Rectangle dimensions, int graphicId)
        {
            // Row, color, rectangle and shape are stored as given with no range checks; only
            // column and graphicId are derived below.
            this.row = row;
            this.color = color;
            this.dimensions = dimensions;
            this.shape = shape;

            // The column comes from the vertical bottom coordinate in steps of 30: 545 gives 1,
            // 515 gives 2, and so on down to 395, which gives 6. For example, a block whose bottom
            // is 485 lands in column 3.
            switch (bottom)
            {
                case 545:
                    {
                        column = 1;
                        break;
                    }
                case 515:
                    {
                        column = 2;
                        break;
                    }
                case 485:
                    {
                        column = 3;
                        break;
                    }
                case 455:
                    {
                        column = 4;
                        break;
                    }
                case 425:
                    {
                        column = 5;
                        break;
                    }
                case 395:
                    {
                        column = 6;
                        break;
                    }
                // Only exact matches select columns 1 to 6, so any other bottom falls here,
                // including a value between steps such as 500 or anything below 395.
                default:
                    {
                        column = 7;
                        break;
                    }
            }

            // Incoming ids in the bands 6 to 11, 18 to 23, 30 to 35 and 42 to 47 are shifted down
            // by 6 into 0 to 5, 12 to 17, 24 to 29 and 36 to 41, the same values setShape
            // produces. For example, 44 becomes 38 and 20 becomes 14. An id of 11 has no case of
            // its own and reaches 5 through the default.
            switch (graphicId)
            {
                case 42:
                    {
                        this.graphicId = 36;
                        break;
                    }
                case 30:
                    {
                        this.graphicId = 24;
                        break;
                    }
                case 18:
                    {
                        this.graphicId = 12;
                        break;
                    }
                case 6:
                    {
                        this.graphicId = 0;
                        break;
                    }
                case 43:
                    {
                        this.graphicId = 37;
                        break;
                    }
                case 31:
                    {
                        this.graphicId = 25;
                        break;
                    }
                case 19:
                    {
                        this.graphicId = 13;
                        break;
                    }
                case 7:
                    {
                        this.graphicId = 1;
                        break;
                    }
                case 44:
                    {
                        this.graphicId = 38;
                        break;
                    }
                case 32:
                    {
                        this.graphicId = 26;
                        break;
                    }
                case 20:
                    {
                        this.graphicId = 14;
                        break;
                    }
                case 8:
                    {
                        this.graphicId = 2;
                        break;
                    }
                case 45:
                    {
                        this.graphicId = 39;
                        break;
                    }
                case 33:
                    {
                        this.graphicId = 27;
                        break;
                    }
                case 21:
                    {
                        this.graphicId = 15;
                        break;
                    }
                case 9:
                    {
                        this.graphicId = 3;
                        break;
                    }
                case 46:
                    {
                        this.graphicId = 40;
                        break;
                    }
                case 34:
                    {
                        this.graphicId = 28;
                        break;
                    }
                case 22:
                    {
                        this.graphicId = 16;
                        break;
                    }
                case 10:
                    {
                        this.graphicId = 4;
                        break;
                    }
                case 47:
                    {
                        this.graphicId = 41;
                        break;
                    }
                case 35:
                    {
                        this.graphicId = 29;
                        break;
                    }
                case 23:
                    {
                        this.graphicId = 17;
                        break;
                    }
                // Any id outside those bands, such as 0, 12 or 48, also ends up as 5, so after
                // construction graphicId is always between 0 and 41.
                default:
                    {
                        this.graphicId = 5;
                        break;
                    }
            }
            // A new block starts unmarked. detectCollision is what sets this flag, and the
            // constructor is the only place in this class that sets it to false.
            this.shapeDestruct = false;
        }

        /// <summary>
        /// This is the method used to help determine whether to destroy block or not
        /// </summary>
        /// <param name="allBlocks">The list of all Blocks</param>
        /// <returns>True if a matching block was found next to this block</returns>
        public bool detectCollision(Block[] allBlocks)
        {
            // hit records whether a neighbour was found. counter tracks the array index of the
            // element being examined, so the match can be removed from the array afterwards.
            bool hit = false;
            int counter = 0;

            // A block in column 1 has no previous column to check, so it skips the scan, returns
            // false and leaves the array untouched. A block in column 7 also compares against
            // column 6.
            if (column > 1)
            {
                foreach (Block blockToCheck in allBlocks)
                {
                    // Null slots are skipped but still reach counter++ below, which keeps counter
                    // equal to the index of the current element.
                    if (blockToCheck != null)
                    {
                        // Reference comparison stops the block from matching itself when it is
                        // stored in the same array it is scanning.
                        if (blockToCheck != this)
                        {
                            // A neighbour needs the same Color, the same row and a column exactly
                            // one lower. Only the first such block in array order is taken, even
                            // if several qualify.
                            if (blockToCheck.color == color)
                            {
                                if (blockToCheck.row == row)
                                {
                                    if (blockToCheck.column == column - 1)
                                    {
                                        hit = true;
                                        // Breaking before counter++ leaves counter pointing at the
                                        // matched element. For example, a match at index 4 leaves
                                        // counter at 4, because indices 0 to 3 each incremented it
                                        // once.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    counter++;
                }
            }
            // The neighbour is removed whether or not its shape matches; only shapeDestruct
            // depends on the shape.
            if (hit == true)
            {
                // Matching shape as well as color marks this block. The mark stays set even when
                // later calls find nothing and return false.
                if (allBlocks[counter].shape == shape)
                {
                    shapeDestruct = true;
                }
                // This writes null into the caller's array, so the neighbour is gone for every
                // later check that reuses the same array. Calling again can then take the next
                // qualifying neighbour, if there is one.
                allBlocks[counter] = null;
            }
            // The return is true exactly when one slot of the array was cleared by this call.
            return hit;
        }

        /// <summary>
        /// This is the setShape method which is used in conjunction with the destruction of the blocks
        /// </summary>
        /// <param name="colorDesired">This is the preferred color of the blocks</param>
        /// <param name="shapeDesired">This is the preferred shape of the blocks</param>
        public void setShape(int colorDesired, int shapeDesired)
        {
            // graphicId is rebuilt as a color base plus a shape offset. The bases are Yellow 36,
            // Red 24, Green 12 and Blue 0. The offset is shapeDesired minus 1 for shapes 1 to 5,
            // and 5 for any other shape. For example, setShape(2, 3) gives Red and 24 + 2 = 26,
            // and setShape(4, 6) gives Blue and 0 + 5 = 5.
            switch (shapeDesired)
            {
                case 1:
                    {
                        switch (colorDesired)
                        {
                            case 1:
                                {
                                    this.color = Color.Yellow;
                                    this.graphicId = 36;
                                    break;
                                }
                            case 2:
                                {
                                    this.color = Color.Red;
                                    this.graphicId = 24;
                                    break;
                                }
                            case 3:
                                {
                                    this.color = Color.Green;
                                    this.graphicId = 12;
                                    break;
                                }
                            // Any colorDesired other than 1, 2 or 3, including 0 or a negative
                            // value, selects Blue. The same fallback applies in every shape branch
                            // below.
                            default:
                                {
                                    this.color = Color.Blue;
                                    this.graphicId = 0;
                                    break;
                                }
                        }
                        break;
                    }
                case 2:
                    {
                        switch (colorDesired)
                        {
                            case 1:
                                {
                                    this.color = Color.Yellow;
                                    this.graphicId = 37;
                                    break;
                                }
                            case 2:
                                {
                                    this.color = Color.Red;
                                    this.graphicId = 25;
                                    break;
                                }
                            case 3:
                                {
                                    this.color = Color.Green;
                                    this.graphicId = 13;
                                    break;
                                }
                            default:
                                {
                                    this.color = Color.Blue;
                                    this.graphicId = 1;
                                    break;
                                }
                        }
                        break;
                    }
                case 3:
                    {
                        switch (colorDesired)
                        {
                            case 1:
                                {
                                    this.color = Color.Yellow;
                                    this.graphicId = 38;
                                    break;
                                }
                            case 2:
                                {
                                    this.color = Color.Red;
                                    this.graphicId = 26;
                                    break;
                                }
                            case 3:
                                {
                                    this.color = Color.Green;
                                    this.graphicId = 14;
                                    break;
                                }
                            default:
                                {
                                    this.color = Color.Blue;
                                    this.graphicId = 2;
                                    break;
                                }
                        }
                        break;
                    }
                case 4:
                    {
                        switch (colorDesired)
                        {
                            case 1:
                                {
                                    this.color = Color.Yellow;
                                    this.graphicId = 39;
                                    break;
                                }
                            case 2:
                                {
                                    this.color = Color.Red;
                                    this.graphicId = 27;
                                    break;
                                }
                            case 3:
                                {
                                    this.color = Color.Green;
                                    this.graphicId = 15;
                                    break;
                                }
                            default:
                                {
                                    this.color = Color.Blue;
                                    this.graphicId = 3;
                                    break;
                                }
                        }
                        break;
                    }
                case 5:
                    {
                        switch (colorDesired)
                        {
                            case 1:
                                {
                                    this.color = Color.Yellow;
                                    this.graphicId = 40;
                                    break;
                                }
                            case 2:
                                {
                                    this.color = Color.Red;
                                    this.graphicId = 28;
                                    break;
                                }
                            case 3:
                                {
                                    this.color = Color.Green;
                                    this.graphicId = 16;
                                    break;
                                }
                            default:
                                {
                                    this.color = Color.Blue;
                                    this.graphicId = 4;
                                    break;
                                }
                        }
                        break;
                    }
                // Every shapeDesired outside 1 to 5, such as 0, 6 or 9, uses the offset-5 graphic
                // for its color.
                default:
                    {
                        switch (colorDesired)
                        {
                            case 1:
                                {
                                    this.color = Color.Yellow;
                                    this.graphicId = 41;
                                    break;
                                }
                            case 2:
                                {
                                    this.color = Color.Red;
                                    this.graphicId = 29;
                                    break;
                                }
                            case 3:
                                {
                                    this.color = Color.Green;
                                    this.graphicId = 17;
                                    break;
                                }
                            default:
                                {
                                    this.color = Color.Blue;
                                    this.graphicId = 5;
                                    break;
                                }
                        }
                        break;
                    }
            }
            // The raw shapeDesired is stored even when it fell to the default case. So a shape of
            // 9 is kept as 9 while taking the same graphicId as shape 6, and detectCollision
            // compares this stored value, not the graphic.
            this.shape = shapeDesired;
        }
    }
}
