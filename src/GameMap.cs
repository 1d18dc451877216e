/*
 * Keeps a 12-entry array of integers, each starting at 545; bottom exposes it and setBottom
 * overwrites one entry.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RockBlocks
{
    public class GameMap
    {
        private int[] _bottom;

        public int[] bottom
        {
            get { return _bottom; }
            private set { _bottom = value; }
        }

        public GameMap()
        {
            bottom = new int[12];
            for(int i = 0; i < bottom.Length; i++)
            {
                bottom[i] = 545;
            }
        }

        public void setBottom(int row, int value)
        {
            // row is a zero-based index; values outside 0 to 11 throw IndexOutOfRangeException.
            this.bottom[row] = value;
        }
    }
}
