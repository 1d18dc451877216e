/*
 * Event data carrying a single hit count, set once by the constructor; the private setter means
 * listeners can read the value but never change it.
 */
#region Using Directives
using System;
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
    /// The data that is sent to any listener
    /// </summary>
    public class HitsArgs : EventArgs
    {
        private int totalHitsInAnimationSequence;
        public int totalHits
        {
            get { return totalHitsInAnimationSequence; }
            private set { totalHitsInAnimationSequence = value; }
        }

        /// <summary>
        /// No range check is made here, so zero or negative counts pass through to listeners
        /// unchanged.
        /// </summary>
        public HitsArgs(int totalHits)
        {
            this.totalHits = totalHits;
        }
	}
}
