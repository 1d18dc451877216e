/*
 * Maps a score and a count of score flips to a level from 1 to 15 and keeps frameId one below it,
 * so it indexes the 15 loaded level textures. The score arrives through setScore, directly through
 * determineLevel, or through the ScoreIncreased event of a ScoreCounter attached with
 * setScoreCounter, whose ScoreCounterArgs carries both numbers. setLevel bypasses the calculation
 * and sets the level outright. Two extra textures for the endless and speed modes are loaded and
 * given the same rectangle as the level frames.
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
    /// <summary>
    /// Event data pairing the unsigned score with the flip count; both are fixed after
    /// construction.
    /// </summary>
    public class ScoreCounterArgs : EventArgs
    {
        public uint theScore { get; private set; }
        public int scoreFlips { get; private set; }

        public ScoreCounterArgs(uint theScore, int scoreFlips)
        {
            this.theScore = theScore;
            this.scoreFlips = scoreFlips;
        }
    }


    public class LevelArea
    {
        private ScoreCounter scoreCounter;

        public Texture2D[] videoFrames { get; private set; }
        public Rectangle dimensions { get; private set; }
        public int currentLevel { get; private set; }
        public int frameId { get; private set; }

        public bool scoreCounterStatus { get; private set; }

        //Will be drawn on if the user hits endless play mode.
        public Texture2D endlessPlayFrame { get; private set; }
        public Rectangle endlessDimensions { get; private set; }

        //Will be drawn on if the user hits speed play mode.
        public Texture2D speedPlayFrame { get; private set; }
        public Rectangle speedPlayDimensions { get; private set; }
        



        /*Setting up the frames*/
        public LevelArea(RockBlocksGame rockBlocksGame)
        {
            // Asset names run from levelArea/0 to levelArea/14, matching frameId values for levels
            // 1 to 15.
            videoFrames = new Texture2D[15];
            dimensions = new Rectangle(40, 440, 160, 140);

            int i = 0;//Loads the frames.
            while(i < videoFrames.Length)
            {
                String assetName = "levelArea/" + i.ToString();
                videoFrames[i] = rockBlocksGame.Content.Load<Texture2D>(assetName);
                i++;
            }
            speedPlayFrame = rockBlocksGame.Content.Load<Texture2D>("levelArea/speed");
            endlessPlayFrame = rockBlocksGame.Content.Load<Texture2D>("levelArea/endless");
            // Same rectangle as dimensions, so a mode frame occupies the same spot on screen as
            // the level frame.
            endlessDimensions = new Rectangle(40, 440, 160, 140);
            speedPlayDimensions = new Rectangle(40, 440, 160, 140);
            currentLevel = 1;
            frameId = currentLevel - 1;          
            
            scoreCounterStatus = false;
            scoreCounter = null;
        }

        public void setLevel(int value)
        {
            currentLevel = value;
            // There is no range check: frameId only indexes videoFrames for values 1 to 15.
            frameId = value - 1;
        }

        //Passes the score on to the level calculation.
        public void setScore(uint theScore, int scoreFlips)
        {
            determineLevel(theScore, scoreFlips);
        }

        public void setScoreCounter(ScoreCounter scoreCounter)
        {
            scoreCounterStatus = true;
            this.scoreCounter = scoreCounter;
            this.scoreCounter.ScoreIncreased += scoreCounter_ScoreIncreased;

        }

        public void scoreCounter_ScoreIncreased(object sender, EventArgs e)
        {
            ScoreCounterArgs scoreCounterArgs = e as ScoreCounterArgs;
            // Applies the same thresholds as setScore.
            determineLevel(scoreCounterArgs.theScore, scoreCounterArgs.scoreFlips);
        }


        /// <summary>
        /// The flip count takes priority over the score: one, two, or more flips give levels 13, 14
        /// and 15 whatever the score. With zero flips or a negative count, the score picks levels 1
        /// to 12; for example 750,000 falls under 1,000,000 and gives level 3 with frameId 2.
        /// </summary>
        public void determineLevel(uint theScore, int scoreFlips)
        {
            if (scoreFlips == 1)
            {
                currentLevel = 13;
                frameId = currentLevel - 1;
            }
            else if (scoreFlips == 2)
            {
                currentLevel = 14;
                frameId = currentLevel - 1;
            }
            else if (scoreFlips > 2)
            {
                currentLevel = 15;
                frameId = currentLevel - 1;
            }
            else if (theScore < 200000)
            {
                currentLevel = 1;
                frameId = currentLevel - 1;
            }
            else if (theScore < 500000)
            {
                currentLevel = 2;
                frameId = currentLevel - 1;
            }
            else if (theScore < 1000000)
            {
                currentLevel = 3;
                frameId = currentLevel - 1;
            }
            else if (theScore < 5000000)
            {
                currentLevel = 4;
                frameId = currentLevel - 1;
            }
            else if (theScore < 60000000)
            {
                currentLevel = 5;
                frameId = currentLevel - 1;
            }
            else if (theScore < 250000000)
            {
                currentLevel = 6;
                frameId = currentLevel - 1;
            }
            else if (theScore < 500000000)
            {
                currentLevel = 7;
                frameId = currentLevel - 1;
            }
            else if (theScore < 750000000)
            {
                currentLevel = 8;
                frameId = currentLevel - 1;
            }
            else if (theScore < 1000000000)
            {
                currentLevel = 9;
                frameId = currentLevel - 1;
            }
            else if (theScore < 2000000000)
            {
                currentLevel = 10;
                frameId = currentLevel - 1;
            }
            else if (theScore < 3000000000)
            {
                // Literals above the int range are typed uint, so these comparisons against the
                // uint score need no cast.
                currentLevel = 11;
                frameId = currentLevel - 1;
            }
            else if (theScore < 4000000000)
            {
                // A score of 4,000,000,000 or more with no flips matches no branch, leaving the
                // previous level and frameId in place.
                currentLevel = 12;
                frameId = currentLevel - 1;
            }
        }

    }
}
