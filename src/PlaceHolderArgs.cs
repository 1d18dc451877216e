/*
 * Carries three boolean flags and two integers as event data; private setters keep them fixed once
 * built, so a handler sees exactly the values the raiser passed.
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
    public class PlaceHolderArgs : EventArgs
    {
        public bool chordDisplayHolder { get; private set; }
        public bool colorDisplayHolder { get; private set; }
        public bool shapeDisplayHolder { get; private set; }
        public int scoreBase { get; private set; }
        public int scoreMod { get; private set; }


        /// <summary>
        /// Arguments map one to one, in order, onto the properties of the same name; no values are
        /// checked or combined.
        /// </summary>
        public PlaceHolderArgs(bool chordDisplayHolder, bool colorDisplayHolder, 
            bool shapeDisplayHolder, int scoreBase, int scoreMod)
        {
            this.chordDisplayHolder = chordDisplayHolder;
            this.colorDisplayHolder = colorDisplayHolder;
            this.shapeDisplayHolder = shapeDisplayHolder;
            this.scoreBase = scoreBase;
            this.scoreMod = scoreMod;
        }
    }
}
