/*
 * Shows a score marker in a fixed 100 by 100 box: a default image, or one of three images for
 * scores of 1, 5 or 50. scorePt picks the image, sets the matching chord, color or shape flag,
 * restarts a frame counter, and raises ScoreAchieved with the flags, the multiplier's total and
 * the single value. Each advanceFrameCount call counts one tick, and the 61st tick after a score
 * restores the default image. setTotalMultiplier must come before any scoring call, because
 * scoring reads the multiplier.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
namespace RockBlocks
{
    public class PlaceHolder
    {
        public Texture2D[] videoFrames { get; private set; }
        public Rectangle dimensions { get; private set; }

        public Texture2D actualDisplay { get; private set; }
        public Rectangle actualDimensions { get; private set; }

        /// <summary>
        /// Null until setTotalMultiplier is called; scorePt dereferences it, so a score of 1, 5 or
        /// 50 before that call throws NullReferenceException.
        /// </summary>
        private TotalMultiplier totalMultiplier;

        /// <summary>
        /// True from a score until the counter runs out, marking that a score image is showing.
        /// </summary>
        public bool invokeFrameCount { get; private set; }
        private int frameCount;

        /// <summary>
        /// At most one of these four display flags is true at a time: noDisplayHolder by default,
        /// or the flag matching the last score.
        /// </summary>
        public bool noDisplayHolder { get; private set; }
        public bool chordDisplayHolder { get; private set; }
        public bool colorDisplayHolder { get; private set; }
        public bool shapeDisplayHolder { get; private set; }

        /// <summary>
        /// Becomes true once a multiplier is set and is never cleared in this class.
        /// </summary>
        public bool totalMultStatus { get; private set; }

        public event EventHandler ScoreAchieved;
        public PlaceHolder(RockBlocksGame rockBlocksGame)
        {
            videoFrames = new Texture2D[4];
            videoFrames[0] = rockBlocksGame.Content.Load<Texture2D>("placeHolder/PlaceHolder");
            videoFrames[1] = rockBlocksGame.Content.Load<Texture2D>("placeHolder/1");
            videoFrames[2] = rockBlocksGame.Content.Load<Texture2D>("placeHolder/5");
            videoFrames[3] = rockBlocksGame.Content.Load<Texture2D>("placeHolder/50");
            dimensions = new Rectangle(55,325,100, 100);
            frameCount = 0;
            invokeFrameCount = false;
            noDisplayHolder = true;
            shapeDisplayHolder = false;
            colorDisplayHolder = false;
            chordDisplayHolder = false;
            totalMultiplier = null;
            totalMultStatus = false;
            actualDimensions = dimensions;
            actualDisplay = videoFrames[0];
        }

        public void setTotalMultiplier(TotalMultiplier totalMultiplier)
        {
            totalMultStatus = true;
            this.totalMultiplier = totalMultiplier;
        }

        /// <summary>
        /// Raises ScoreAchieved only if a handler is attached; with none, the score image still
        /// changes but nothing is reported.
        /// </summary>
        public void OnScoreAchieved(PlaceHolderArgs e)
        {
            if (ScoreAchieved != null)
                ScoreAchieved(this, e);
        }
        public void scorePt(int value)
        {

            // Only 1, 5 and 50 are recognised; any other value changes nothing and raises no
            // event.
            if (value == 1)
            {
                actualDisplay = videoFrames[1];
                actualDimensions = dimensions;
                chordDisplayHolder = true;
                colorDisplayHolder = false;
                shapeDisplayHolder = false;
                noDisplayHolder = false;
                invokeFrameCount = true;
                // Resetting frameCount restarts the display timer, so a new score arriving while
                // one is showing gets its full 61 ticks.
                frameCount = 0;
                // The total is read from the multiplier at scoring time, while single carries the
                // raw point value, 1 in this branch.
                int total = totalMultiplier.getTheTotal();
                int single = 1;
                PlaceHolderArgs args = new PlaceHolderArgs(chordDisplayHolder, colorDisplayHolder, shapeDisplayHolder, total, single);
                OnScoreAchieved(args);
            }
            else if (value == 5)
            {
                actualDisplay = videoFrames[2];
                actualDimensions = dimensions;
                colorDisplayHolder = true;
                chordDisplayHolder = false;
                shapeDisplayHolder = false;
                noDisplayHolder = false;
                invokeFrameCount = true;
                frameCount = 0;
                int total = totalMultiplier.getTheTotal();
                int single = 5;
                PlaceHolderArgs args = new PlaceHolderArgs(chordDisplayHolder, colorDisplayHolder, shapeDisplayHolder, total, single);
                OnScoreAchieved(args);
            }
            else if (value == 50)
            {
                actualDisplay = videoFrames[3];
                actualDimensions = dimensions;
                shapeDisplayHolder = true;
                chordDisplayHolder = false;
                colorDisplayHolder = false;
                noDisplayHolder = false;
                invokeFrameCount = true;
                frameCount = 0;
                int total = totalMultiplier.getTheTotal();
                int single = 50;
                PlaceHolderArgs args = new PlaceHolderArgs(chordDisplayHolder, colorDisplayHolder, shapeDisplayHolder, total, single);
                OnScoreAchieved(args);
            }
        }

        public void advanceFrameCount()
        {
            frameCount++;
            // frameCount starts from 0, so calls 1 to 60 pass and the 61st exceeds 60 and resets.
            // This also happens if no score is showing.
            if(frameCount > 60)
            {
                frameCount = 0;
                invokeFrameCount = false;
                // Restores the constructor's default image and flags.
                actualDisplay = videoFrames[0];
                actualDimensions = dimensions;
                shapeDisplayHolder = false;
                chordDisplayHolder = false;
                colorDisplayHolder = false;
                noDisplayHolder = true;
            }
        }
    }
}
