/*
 * Watches the sequence of dropped pieces and sets one of seven numbered flags when a particular
 * run of shapes and colors is completed, playing a shared sound each time. depositEgg is meant to
 * run once per drop. When idle, it looks for the first piece of a sequence whose flag is not
 * already set. While a sequence is in progress, it advances a step counter, completes the
 * sequence, or resets and re-checks the same piece as a possible new start. Three private fields
 * hold that progress between calls. egg1 and egg6 clear themselves 15 minutes of game time after
 * being set; the other flags stay set until their finish method is called.
 */
#region Using Statements

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using System;

#endregion

namespace RockBlocks
{
    /// <summary>
    /// This is the Special Video EasterEggs Class
    /// </summary>
    public class EasterEggs
    {
        /// <summary>
        /// True while a sequence is in progress. Every reset in depositEgg sets it false together
        /// with currentCount and patternId at 0, so the three always change together.
        /// </summary>
        private bool onGoingPattern;
        /// <summary>
        /// Number of matching pieces seen so far in the current sequence, from 1 to 3 while a
        /// sequence is in progress.
        /// </summary>
        private int currentCount;
        /// <summary>
        /// Which sequence is in progress: 1, 2, 3, 4, 5 or 7. There is no sequence 6 of its own;
        /// egg6 is reached from sequence 5.
        /// </summary>
        private int patternId;
        /// <summary>
        /// Game time at which egg1 was last set. It is read only while egg1 is true, and egg1 only
        /// becomes true on the line that assigns it, so its default value is never used.
        /// </summary>
        private TimeSpan egg1TimeSpan;
        /// <summary>
        /// Same role for egg6, assigned on the same step that sets egg6.
        /// </summary>
        private TimeSpan egg6TimeSpan;

        /// <summary>
        /// This is the Video Image
        /// </summary>
        public Texture2D videoFrames { get; private set; }

        /// <summary>
        /// These are the dimensions of the Video Image
        /// </summary>
        public Rectangle dimensions { get; private set; }

        /// <summary>
        /// This is the Easter-Egg SoundEffect
        /// </summary>
        public SoundEffect eggSound { get; private set; }

        /// <summary>
        /// This is the Easter-Egg Status of egg1
        /// </summary>
        public bool egg1 { get; private set; }

        /// <summary>
        /// This is the Easter-Egg Status of egg2
        /// </summary>
        public bool egg2 { get; private set; }

        /// <summary>
        /// This is the Easter-Egg Status of egg3
        /// </summary>
        public bool egg3 { get; private set; }

        /// <summary>
        /// This is the Easter-Egg Status of egg4
        /// </summary>
        public bool egg4 { get; private set; }

        /// <summary>
        /// This is the Easter-Egg Status of egg5
        /// </summary>
        public bool egg5 { get; private set; }

        /// <summary>
        /// This is the Easter-Egg Status of egg6
        /// </summary>
        public bool egg6 { get; private set; }

        /// <summary>
        /// This is the Easter-Egg Status of egg7
        /// </summary>
        public bool egg7 { get; private set; }

        /// <summary>
        /// This is the EasterEggs Constructor
        /// </summary>
        public EasterEggs(RockBlocksGame rockBlocksGame)
        {
            // The texture and the sound are loaded once here through the game's content manager
            // and shared by every egg.
            this.videoFrames = rockBlocksGame.Content.Load<Texture2D>("backgrounds/egg");
            this.eggSound = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/easteregg");
            // Same rectangle as the background, 400 by 550 at (200, 25).
            this.dimensions = new Rectangle(200, 25, 400, 550);
            // Starts idle with no flags set, which matches the state every reset returns to.
            this.onGoingPattern = false;
            this.currentCount = 0;
            this.patternId = 0;
            this.egg1 = false;
            this.egg2 = false;
            this.egg3 = false;
            this.egg4 = false;
            this.egg5 = false;
            this.egg6 = false;
            this.egg7 = false;
        }

        /// <summary>
        /// Upon Every Drop, this method checks to see if Easter-Egg has been found
        /// </summary>
        /// <param name="shape">The is Block shape which helps determine if an Easter-Egg has been found</param>
        /// <param name="color">The is Block color which helps determine if an Easter-Egg has been found</param>
        /// <param name="gameTime">This is the RockBlocks GameTime which is used to disable the Easter-egg videos</param>
        public void depositEgg(int shape, Color color, GameTime gameTime)
        {
            // Each start test is skipped when its flag is already set, so a finished egg can't
            // begin again until it is cleared. The six start pairs are distinct: shape 5 Yellow, 4
            // Blue, 4 Red, 5 Red, 6 Blue and 1 Yellow. So at most one test matches a given piece,
            // and a piece matching none leaves the state idle.
            if (onGoingPattern == false)
            {
                if (egg1 == false)
                {
                    if (shape == 5)
                    {
                        if (color == Color.Yellow)
                        {
                            // The start piece counts as the first match, so currentCount begins at
                            // 1 and the next call looks for the second piece.
                            onGoingPattern = true;
                            currentCount = 1;
                            patternId = 1;
                        }
                    }
                }
                if (egg2 == false)
                {
                    if (shape == 4)
                    {
                        if (color == Color.Blue)
                        {
                            onGoingPattern = true;
                            currentCount = 1;
                            patternId = 2;
                        }
                    }
                }
                if (egg3 == false)
                {
                    if (shape == 4)
                    {
                        if (color == Color.Red)
                        {
                            onGoingPattern = true;
                            currentCount = 1;
                            patternId = 3;
                        }
                    }
                }
                if (egg4 == false)
                {
                    if (shape == 5)
                    {
                        if (color == Color.Red)
                        {
                            onGoingPattern = true;
                            currentCount = 1;
                            patternId = 4;
                        }
                    }
                }
                // This is the only start that leads to egg6 as well as egg5, so while egg5 is set
                // neither of them can be reached.
                if (egg5 == false)
                {
                    if (shape == 6)
                    {
                        if (color == Color.Blue)
                        {
                            onGoingPattern = true;
                            currentCount = 1;
                            patternId = 5;
                        }
                    }
                }
                if (egg7 == false)
                {
                    if (shape == 1)
                    {
                        if (color == Color.Yellow)
                        {
                            onGoingPattern = true;
                            currentCount = 1;
                            patternId = 7;
                        }
                    }
                }
            }
            else
            {
                // On every mismatch the three state fields are reset and depositEgg is called
                // again with the same piece. That call takes the idle branch, so the piece gets
                // one chance to start a new sequence, and recursion goes at most one level deep. A
                // completing piece resets without this second look, so it never also starts
                // another sequence.
                if (patternId == 1)
                {
                    // Sequence 1 is three shape-5 Yellow pieces in a row.
                    if (currentCount == 1)
                    {
                        if (shape == 5)
                        {
                            if (color == Color.Yellow)
                            {
                                // onGoingPattern and patternId are given the values they already
                                // hold; only currentCount changes.
                                onGoingPattern = true;
                                currentCount = 2;
                                patternId = 1;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                // For example, a shape-5 Red piece after one shape-5 Yellow
                                // abandons sequence 1 and, through this call, starts sequence 4
                                // with that same piece, provided egg4 is not set.
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                    else if (currentCount == 2)
                    {
                        if (shape == 5)
                        {
                            if (color == Color.Yellow)
                            {
                                egg1 = true;
                                playEggSound();
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                // This records total game time, so the 15-minute expiry below is
                                // measured in game time.
                                egg1TimeSpan = gameTime.TotalGameTime;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                }
                else if (patternId == 2)
                {
                    // Sequence 2 is two shape-4 Blue pieces and completes on the second one, so it
                    // has no currentCount 2 state.
                    if (currentCount == 1)
                    {
                        if (shape == 4)
                        {
                            if (color == Color.Blue)
                            {
                                egg2 = true;
                                playEggSound();
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                }
                else if (patternId == 3)
                {
                    // Sequence 3 is shapes 4, 3, 2 and then 6, all Red. currentCount reaches 3
                    // before the last piece arrives.
                    if (currentCount == 1)
                    {
                        if (shape == 3)
                        {
                            if (color == Color.Red)
                            {
                                onGoingPattern = true;
                                currentCount = 2;
                                patternId = 3;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            // A piece such as shape 4 Red here is re-checked and simply starts
                            // sequence 3 again from step 1.
                            depositEgg(shape, color, gameTime);
                        }
                    }
                    else if (currentCount == 2)
                    {
                        if (shape == 2)
                        {
                            if (color == Color.Red)
                            {
                                onGoingPattern = true;
                                currentCount = 3;
                                patternId = 3;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                    else if (currentCount == 3)
                    {
                        if (shape == 6)
                        {
                            if (color == Color.Red)
                            {
                                egg3 = true;
                                playEggSound();
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                }
                else if (patternId == 4)
                {
                    // Sequence 4 is three shape-5 Red pieces in a row.
                    if (currentCount == 1)
                    {
                        if (shape == 5)
                        {
                            if (color == Color.Red)
                            {
                                onGoingPattern = true;
                                currentCount = 2;
                                patternId = 4;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                    else if (currentCount == 2)
                    {
                        if (shape == 5)
                        {
                            if (color == Color.Red)
                            {
                                egg4 = true;
                                playEggSound();
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                }
                else if (patternId == 5)
                {
                    // After a shape-6 Blue start, a second shape-6 Blue continues toward egg5,
                    // while a shape-5 piece completes egg6 instead. A shape-6 piece of another
                    // color, or any other shape, resets and retries.
                    if (currentCount == 1)
                    {
                        if (shape == 6)
                        {
                            if (color == Color.Blue)
                            {
                                onGoingPattern = true;
                                currentCount = 2;
                                patternId = 5;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            // Color is not checked on this path, so a shape-5 piece of any color
                            // sets egg6 and records its time for the 15-minute expiry.
                            if (shape == 5)
                            {
                                egg6 = true;
                                playEggSound();
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                egg6TimeSpan = gameTime.TotalGameTime;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                    }
                    else if (currentCount == 2)
                    {
                        // Third step of sequence 5: egg5 needs three shape-6 Blue pieces in total.
                        if (shape == 6)
                        {
                            if (color == Color.Blue)
                            {
                                egg5 = true;
                                playEggSound();
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                }
                else if (patternId == 7)
                {
                    // Sequence 7 is three shape-1 Yellow pieces in a row.
                    if (currentCount == 1)
                    {
                        if (shape == 1)
                        {
                            if (color == Color.Yellow)
                            {
                                onGoingPattern = true;
                                currentCount = 2;
                                patternId = 7;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                    else if (currentCount == 2)
                    {
                        if (shape == 1)
                        {
                            if (color == Color.Yellow)
                            {
                                egg7 = true;
                                playEggSound();
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                            }
                            else
                            {
                                onGoingPattern = false;
                                currentCount = 0;
                                patternId = 0;
                                depositEgg(shape, color, gameTime);
                            }
                        }
                        else
                        {
                            onGoingPattern = false;
                            currentCount = 0;
                            patternId = 0;
                            depositEgg(shape, color, gameTime);
                        }
                    }
                }
            }
            // Expiry is checked on every call, after the sequence logic. So egg1 and egg6 clear
            // only when a piece is deposited at or after the deadline, not at the exact moment it
            // passes. For example, egg1 set at 3.0 minutes of game time is cleared by the first
            // call at 18.0 minutes or later. When a mismatch recursed, these checks already ran
            // inside that call with the same time.
            if (egg1 == true)
            {
                if (egg1TimeSpan.TotalMinutes + 15 <= gameTime.TotalGameTime.TotalMinutes)
                {
                    egg1 = false;
                }
            }
            // egg6 follows the same 15-minute rule using its own recorded time; egg6Finish can
            // also clear it earlier.
            if (egg6 == true)
            {
                if (egg6TimeSpan.TotalMinutes + 15 <= gameTime.TotalGameTime.TotalMinutes)
                {
                    egg6 = false;
                }
            }
        }

        /// <summary>
        /// This plays the Easter-Egg Sound Effect
        /// </summary>
        private void playEggSound()
        {
            // SoundEffect.Play throws InstancePlayLimitException when too many sound instances are
            // already playing. It is caught and ignored so that the state reset after this call
            // still runs and the flag stays set, just without the sound.
            try
            {
                eggSound.Play();
            }
            catch (InstancePlayLimitException)
            {
            }
        }
        /// <summary>
        /// This is the Easter-Egg End for egg2
        /// </summary>
        public void egg2Finish()
        {
            // Called from outside to end egg2. Clearing the flag lets sequence 2 start again on a
            // later idle drop. egg1 has no such method in this class and is cleared only by the
            // timer.
            egg2 = false;
        }
        /// <summary>
        /// This is the Easter-Egg End for egg3
        /// </summary>
        public void egg3Finish()
        {
            // Ends egg3, which has no timer and stays set until this is called.
            egg3 = false;
        }
        /// <summary>
        /// This is the Easter-Egg End for egg4
        /// </summary>
        public void egg4Finish()
        {
            // Ends egg4, which has no timer and stays set until this is called.
            egg4 = false;
        }
        /// <summary>
        /// This is the Easter-Egg End for egg5
        /// </summary>
        public void egg5Finish()
        {
            // Clearing egg5 also reopens the only start that leads to egg6.
            egg5 = false;
        }
        /// <summary>
        /// This is the Easter-Egg End for egg6
        /// </summary>
        public void egg6Finish()
        {
            // Ends egg6 before its 15-minute expiry. A later expiry check then does nothing,
            // because the flag is already false.
            egg6 = false;
        }
        /// <summary>
        /// This is the Easter-Egg End for egg7
        /// </summary>
        public void egg7Finish()
        {
            // Ends egg7, which has no timer and stays set until this is called.
            egg7 = false;
        }
    }
}
