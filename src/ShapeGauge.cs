/*
 * Tracks an amount from 1 to 50 and shows it as one of 50 preloaded frames, one frame per amount.
 * Each setCollision call raises the amount by one up to a cap, raises ShapeGaugeChanged with the
 * new amount, and points the animator at the matching frame. The cap comes from the SpeedGauge
 * passed to setSpeedGauge, whose SpeedChanged events map each new speed to a cap. Until
 * setSpeedGauge is called, the cap stays at 50. reset puts the amount back to 1 and announces it.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RockBlocks
{
    public class ShapeGauge
    {
        // Event Handlers
        public event EventHandler ShapeGaugeChanged;

        // Variables
        private Animator animator;


        // Speed Gauge reference, whose speed changes set the maximum amount.
        private SpeedGauge speedGauge;


        // Objects
        public Texture2D[] videoFrames
        {
            get; private set;
        }

        public Rectangle dimensions
        {
            get; private set;
        }

        // The maximum allowable amount in the ShapeGauge is 
        // determined by the speed of the game: 50 at speed 1,
        // down to 5 as the speed increments.
        public int maxAmountBasedSpeed
        {
            get; private set;
        }


        public int currentAmount
        {
            get; private set;
        }

        



        // Constructors
        public ShapeGauge( RockBlocksGame rockBlocksGame )
        {
            // Video the Shape Gauge.
            videoFrames = new Texture2D[50];

            for ( int i = 0; i < videoFrames.Length; i++ )
            {
                // Index i holds asset S(i + 1), so the frame index for an amount is amount - 1.
                string texPath = "shapegauge/S" + ( i + 1 );
                videoFrames[i] = rockBlocksGame.Content.Load<Texture2D>( texPath );
            }


            // Shape Gauge Surface Dimensions.
            dimensions = new Rectangle( 600, 175, 160, 135 );

            // animator
            animator = null;

            speedGauge = null;

            // Until a speed change arrives the maximum is 50, the cap for speed 1.
            maxAmountBasedSpeed = 50;
            // The amount starts at 1, not 0, so its frame index (amount - 1) is never negative.
            currentAmount = 1;

        }


        // Animator Component
        public void startAnimator()
        {
            animator = new Animator( 0, 0 );
        }




        public void stopAnimator()
        {
            animator = null;
        }




        public Animator getAnimator()
        {
            if ( animator != null )
            {
                return animator;
            }

            else
            {
                animator = new Animator( 0, 0 );
                return animator;
            }
        }




        public void setAnimator( int startFrame, int endFrame )
        {
            animator = new Animator( startFrame, endFrame );
        }




        public bool isAnimatorLive()
        {
            if ( animator != null )
            {
                return true;
            }

            else
            {
                return false;
            }
        }


        /// <summary>
        /// True once setSpeedGauge has been called; the constructor leaves it false.
        /// </summary>
        public bool speedGaugeStatus()
        {
            if ( speedGauge == null )
            {
                return false;
            }

            else
            {
                return true;
            }
        }




        // Stores the speedGauge reference and
        // adds a listener for Speed Changes
        public void setSpeedGauge( SpeedGauge speedGauge )
        {
            this.speedGauge = speedGauge;
            this.speedGauge.SpeedChanged += new EventHandler( speedGauge_SpeedChanged );
        }


        public void speedGauge_SpeedChanged( object sender, EventArgs e )
        {
            // Here We check out the Event Data
            SpeedArgs speedArgs = e as SpeedArgs;
            int maxAmountSnap;

            // Speeds 1 to 9 give caps from 50 down to 10 in steps of 5; speed 10 and any other
            // value fall to the default of 5. For example, speed 3 gives a cap of 40.
            switch( speedArgs.currentSpeed )
            {
                case 1:
                    maxAmountSnap = 50;
                    break;

                case 2:
                    maxAmountSnap = 45;
                    break;

                case 3:
                    maxAmountSnap = 40;
                    break;

                case 4:
                    maxAmountSnap = 35;
                    break;

                case 5:
                    maxAmountSnap = 30;
                    break;

                case 6:
                    maxAmountSnap = 25;
                    break;

                case 7:
                    maxAmountSnap = 20;
                    break;

                case 8:
                    maxAmountSnap = 15;
                    break;

                case 9:
                    maxAmountSnap = 10;
                    break;

                default:
                    maxAmountSnap = 5;
                    break;
            }


            // Lowering the cap does not pull currentAmount down; an amount already above the new
            // cap simply stops growing.
            this.maxAmountBasedSpeed = maxAmountSnap;
        }


        public void reset()
        {
            // Frame 0 is the frame for amount 1.
            animator = new Animator( 0, 0 );
            currentAmount = 1;
            ShapeGaugeArgs e = new ShapeGaugeArgs( currentAmount );
            // The event is raised even when the amount was already 1, and the cap is left
            // unchanged.
            this.OnShapeGaugeChanged( e );
        }




        public void setCollision()
        {
            // Traced at speed 3 (cap 40): amount 39 becomes 40 and the event fires; on the next
            // call 40 is not below 40, so the amount stays and no event is raised.
            if ( currentAmount < maxAmountBasedSpeed )
            {
                currentAmount += 1;
                // With the speed mapping capping at 50, this keeps the amount at most 50, so the
                // frame index stays at most 49, the last loaded frame.
                if ( currentAmount > 50 )
                {
                    currentAmount = 50;
                }
                ShapeGaugeArgs e = new ShapeGaugeArgs( currentAmount );
                this.OnShapeGaugeChanged( e );
            }

            // Runs on every call, whether or not the amount grew, so the animator always shows the
            // single frame for the current amount.
            animator = new Animator( ( currentAmount - 1 ), ( currentAmount - 1 ) );
        }


        public void OnShapeGaugeChanged( ShapeGaugeArgs e )
        {
            // The null check lets the gauge run with no subscribers.
            if ( ShapeGaugeChanged != null )
            {
                ShapeGaugeChanged( this, e );
            }
        }

    }
}
