/*
 * Keeps a ten-digit on-screen score and turns point awards into digit textures. The constructor
 * loads ten digit textures and lays out ten fixed 16-pixel slots starting at (40, 75), then fills
 * the drawn arrays with zeros. Once setPlaceHolder attaches a PlaceHolder, each ScoreAchieved
 * event adds scoreBase * scoreMod to the score. A score above 3,999,999,999 resets to zero and
 * counts a rollover, capped at 100. The digits are then redrawn through convertNumber, and
 * ScoreIncreased is raised with the new score and rollover count. resetScore takes the same
 * redraw-and-raise path.
 */
#region Using Directives
using System;
using System.Linq;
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
    /// A Score Counter is a eye candy type thing... I wanted the score to look real cool!
    /// </summary>
    public class ScoreCounter
    {
        private PlaceHolder placeHolder; // Reference to the PlaceHolder object. Events are fired off from the placeHolder and the ScoreCounter does indeed listen for the placeHolder to broadcast these messages.
        /// <summary>
        /// Backing delegate for the custom ScoreIncreased accessors. It is null while nobody is
        /// subscribed, which is why OnScoreIncreased checks it.
        /// </summary>
        private EventHandler scoreIncreasedEvent; // Equivalent to self documented code. Yep.
        private Texture2D[] video; // Score digits stored here
        private Rectangle[] dim; // Dimensions of the score digits...
        private Texture2D[] displayF; // Only two animation frames in existance. Score sign and score slider.
        private Rectangle[] dfDim; // Dimensions...
        private Texture2D[] actualDisp; // This is were the score actually lives! The score digits are put into this actualDisp array whenever convertNumber method has been invoked.
        /// <summary>
        /// Every write to this array copies dimensions[i] into the same index i, so it always
        /// matches dimensions slot for slot.
        /// </summary>
        private Rectangle[] actualDim; // Actual dimensions... Actual dimensions refers to the score digits thats being drawn on-screen as the actual score. I use the term video.. to explain animation sequence.
        private bool placeHolderSet; // Set once a placeHolder has been assigned.
        private int flipCount; // Counts how often the score rolled over, never higher than 100!
        private uint scoreValue; // The big boss.
        private SoundEffect[] sounds; // The 3 scoring sound effects.

		/// <summary>
		/// These getters return the arrays themselves, so a drawing caller can read them each frame
		/// without copying.
		/// </summary>
		public Texture2D[] videoFrames
		{
            get { return video; }
            private set { video = value; }
        }
        public Rectangle[] dimensions
		{
            get { return dim; }
            private set { dim = value; }
        }
        public Texture2D[] displayFrame
        {
            get { return displayF; }
            private set { displayF = value; }
        }
        public Rectangle[] dfDimensions
        {
            get { return dfDim; }
            private set { dfDim = value; }
        }
        public Texture2D[] actualDisplay
        {
            get { return actualDisp; }
            private set { actualDisp = value; }
        }
        public Rectangle[] actualDimensions
        {
            get { return actualDim; }
            private set { actualDim = value; }
        }
        public bool placeHolderStatus
        {
            get { return placeHolderSet; }
            private set { placeHolderSet = value; }
        }
        public int scoreFlips
        {
            get { return flipCount; }
            private set { flipCount = value; }
        }
        public uint theScore
        {
            get { return scoreValue; }
            private set { scoreValue = value; }
        }
        public SoundEffect[] soundEffects
        {
            get { return sounds; }
            private set { sounds = value; }
        }

        /// <summary>
        /// Subscriptions go straight onto scoreIncreasedEvent; OnScoreIncreased is the only place
        /// that invokes it.
        /// </summary>
        public event EventHandler ScoreIncreased
        {
			add { scoreIncreasedEvent += value; }
			remove { scoreIncreasedEvent -= value; }
		}

		public ScoreCounter(RockBlocksGame rockBlocksGame)
		{
            videoFrames = new Texture2D[10]; // This is a weird setup if you look at it from an animation standpoint, but the idea is that the player sees a score counter! Not animated to a player, but rather in the code.
            dimensions = new Rectangle[10];
            displayFrame = new Texture2D[2];
            dfDimensions = new Rectangle[2];
            actualDisplay = new Texture2D[10];
            actualDimensions = new Rectangle[10];

            videoFrames[0] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/00");
            videoFrames[1] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/01");
            videoFrames[2] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/02");
            videoFrames[3] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/03");
            videoFrames[4] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/04");
            videoFrames[5] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/05");
            videoFrames[6] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/06");
            videoFrames[7] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/07");
            videoFrames[8] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/08");
            videoFrames[9] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/numbers/09");

            int slot = 0;
            int startingXPos = 40;
            int startingYPos = 75;

            // Slot x = 40 + 16 * slot. Slot 0 sits at x = 40 and slot 9 at x = 184, so the row
            // ends at 200, the same right edge as the 160-wide sign and bar.
            while (slot < dimensions.Length)
            {
                dimensions[slot] = new Rectangle(startingXPos, startingYPos, 16, 30);
                slot++;
                startingXPos += 16;
            }

            displayFrame[0] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/ScoreSign");
            displayFrame[1] = rockBlocksGame.Content.Load<Texture2D>("scoreCounter/ScoreBar");

            // The sign spans y 25–75, the digits then fill y 75–105, and the bar starts at 105, so
            // the three stack without gaps.
            dfDimensions[0] = new Rectangle(40, 25, 160, 50);
            dfDimensions[1] = new Rectangle(40, 105, 160, 25);

            slot = 0;

            // The counter starts out showing "0000000000".
            while (slot < 10)
            {
                actualDisplay[slot] = videoFrames[0];
                actualDimensions[slot] = dimensions[slot];
                slot++;
            }

            // Sounds are indexed by position, so this order is the contract for whoever plays
            // them.
            soundEffects = new SoundEffect[3];
            soundEffects[0] = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/ChordScore");
            soundEffects[1] = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/ColorScore");
            soundEffects[2] = rockBlocksGame.Content.Load<SoundEffect>("soundeffects/ShapeScore");

            // The counter starts unattached, and no score events arrive until setPlaceHolder is
            // called.
            placeHolder = null;
            placeHolderStatus = false;
            scoreFlips = 0;
            theScore = 0;
		}

        /// <summary>
        /// The number is right-aligned in the ten slots. For example, 4071 becomes "4071":
        /// totalDigits is 4 and numberOfZeros is 6, so slots 0–5 get the zero texture and slots 6–9
        /// get 4, 0, 7, 1.
        /// </summary>
        public void convertNumber(uint value) // hideous...
        {
            string convertToString = value.ToString();
            int totalDigits = convertToString.Length;

            // uint.MaxValue, 4294967295, has ten digits, so every uint value fits the ten slots.
            if (totalDigits <= 10)
            {
                int numberOfZeros = 10 - totalDigits;

                for (int i = 0; i < numberOfZeros; i++)
                {
                    actualDisplay[i] = videoFrames[0];
                    actualDimensions[i] = dimensions[i];
                }

                // From here on, numberOfZeros is reused as the write cursor. It starts at the
                // first slot after the padding and advances once per digit.
                int digitIndex = 0;
                char[] individualNumber = convertToString.ToCharArray();
                while (digitIndex < totalDigits)
                {
                    // There is no case for '0'; a zero digit is drawn by the default branch using
                    // videoFrames[0].
                    switch (individualNumber[digitIndex])
                    {
                        case '1':
                            actualDisplay[numberOfZeros] = videoFrames[1];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '2':
                            actualDisplay[numberOfZeros] = videoFrames[2];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '3':
                            actualDisplay[numberOfZeros] = videoFrames[3];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '4':
                            actualDisplay[numberOfZeros] = videoFrames[4];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '5':
                            actualDisplay[numberOfZeros] = videoFrames[5];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '6':
                            actualDisplay[numberOfZeros] = videoFrames[6];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '7':
                            actualDisplay[numberOfZeros] = videoFrames[7];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '8':
                            actualDisplay[numberOfZeros] = videoFrames[8];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        case '9':
                            actualDisplay[numberOfZeros] = videoFrames[9];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                        default:
                            actualDisplay[numberOfZeros] = videoFrames[0];
                            actualDimensions[numberOfZeros] = dimensions[numberOfZeros];
                            break;
                    }
                    numberOfZeros++;
                    digitIndex++;
                }
            }
        }

        /// <summary>
        /// placeHolder must not be null, because it is dereferenced to subscribe. Each call adds
        /// another handler and never removes an earlier one, so attaching the same holder twice
        /// makes every award count twice.
        /// </summary>
        public void setPlaceHolder(PlaceHolder placeHolder)
        {
            placeHolderStatus = true;
            this.placeHolder = placeHolder;
            this.placeHolder.ScoreAchieved += new EventHandler(placeHolder_ScoreAchieved);
        }

        public void placeHolder_ScoreAchieved(Object sender, EventArgs e)
        {
            // The `as` cast yields null for any args that are not PlaceHolderArgs, and the next
            // line would then throw.
            PlaceHolderArgs broadcasted = e as PlaceHolderArgs;
            // Convert.ToUInt32 throws OverflowException if the product is negative or larger than
            // uint.MaxValue.
            uint pointAward = Convert.ToUInt32(broadcasted.scoreBase * broadcasted.scoreMod);

            theScore += pointAward;

            // The limit leaves 294,967,296 of headroom below uint.MaxValue. For example,
            // 3,999,999,900 + 200 = 4,000,000,100, which adds one flip and sets the score to 0,
            // discarding the excess 100.
            if (theScore > 3999999999)
            { 
                scoreFlips += 1;

                if (scoreFlips > 100)
                {
                    scoreFlips = 100;
                }
                theScore = 0;
            }
            // The digits are redrawn before the event fires, so listeners that draw in response
            // see the new score.
            convertNumber(theScore);

            ScoreCounterArgs sendBack = new ScoreCounterArgs(theScore, scoreFlips);
            OnScoreIncreased(sendBack);
        }

        /// <summary>
        /// The digits are refreshed here too, so the display shows the reset score at once.
        /// </summary>
        public void resetScore()
        {
            // scoreFlips is left untouched, so a reset clears only the current score. Listeners
            // still receive ScoreIncreased even though the score went down.
            theScore = 0;
            convertNumber(theScore);

            ScoreCounterArgs sendBack = new ScoreCounterArgs(theScore, scoreFlips);
            OnScoreIncreased(sendBack);
        }

        /// <summary>
        /// This method is public, so outside code can raise ScoreIncreased with any args, not only
        /// the counter's own values.
        /// </summary>
        public void OnScoreIncreased(ScoreCounterArgs e)
        {
            if (scoreIncreasedEvent != null)
            {
                scoreIncreasedEvent(this, e);
            }
        }

        public uint getScore()
        {
            return theScore;
        }

        public int getFlips()
        {
            return scoreFlips;
        }
    }
}
