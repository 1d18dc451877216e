/*
 * Holds the game speed from 1 to 10 and drives a 100-frame gauge animation between speeds.
 * setSpeed only stages a new speed. It takes effect when initiateSpeedChange runs, which animates
 * from the old speed's frame to the new one and raises SpeedChanged with the new speed. A
 * ShapeGauge listening to SpeedChanged uses that speed to set its cap. The speed-level message
 * texture, its rectangle and the displayMessage flag are held for drawing, and callers set the
 * flag.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RockBlocks
{
    public class SpeedGauge
    {



        // Event Handlers

        public event EventHandler SpeedChanged;



        // Variables
        private Animator animator;
        /// <summary>
        /// Frame range of the latest speed change; the initial range of 0 to 10 matches the default
        /// animator.
        /// </summary>
        private int frStartFrame;
        private int frEndFrame;



        // Objects
        public Texture2D[] videoFrames
        {
            get; private set;
        }

        public Rectangle dimensions
        {
            get; private set;
        }

        public Texture2D message
        {
            get; private set;
        }

        public Rectangle mdimensions
        {
            get; private set;
        }


        public bool displayMessage
        {
            get; private set;
        }

        public bool speedChange
        {
            get; private set;
        }

        // Holds the speed we have right now.
        public int currentSpeed
        {
            get; private set;
        }

        // Holds the requested speed until the speed change takes place.
        public int proposedSpeed
        {
            get; private set;
        }



        // Constructors
        public SpeedGauge ( RockBlocksGame rockBlocksGame )
        {
            // Video the Speed Gauge.
            videoFrames = new Texture2D[100];

            for ( int i = 0; i < videoFrames.Length; i++ )
            {
                // Assets are numbered 0 through 99, and each speed s has its frame at s * 10;
                // speed 10 lands past the end and is clamped to 99.
                string texPath = "speedgauge/SPEEDGUAGE" + i;
                videoFrames[i] = rockBlocksGame.Content.Load<Texture2D> ( texPath );
            }

            message = rockBlocksGame.Content.Load<Texture2D>(

                "message/speedLevel");
            // Message Surface Dimensions.
            mdimensions = new Rectangle ( 275, 100, 250, 250 );

            // Speed Gauge Surface Dimensions.
            dimensions = new Rectangle ( 600, 420, 160, 155 );

            // animator
            animator = null;

            displayMessage = false;
            // currentSpeed and proposedSpeed start equal, so calling initiateSpeedChange before
            // any setSpeed keeps speed 1.
            currentSpeed = 1;
            proposedSpeed = 1;
            speedChange = false;

            frEndFrame = 10;
            frStartFrame = 0;
        }

        // Animator Component
        public void startAnimator ()
        {
            animator = new Animator ( 0, 10 );
        }

        public void stopAnimator ()
        {
            animator = null;
        }

        public Animator getAnimator ()
        {
            if ( animator != null )
            {
                return animator;
            }

            else
            {
                animator = new Animator ( 0, 10 );
                return animator;
            }
        }

        public void setAnimator ( int startFrame, int endFrame )
        {
            animator = new Animator ( startFrame, endFrame );
        }


        public bool isAnimatorLive ()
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


        public void setDisplayMessage ( bool settings )
        {
            displayMessage = settings;
        }


        // Accepts speeds from 1 to 10 only.
        public void setSpeed ( int desire )
        {
            // Values outside 1 to 10 are ignored and leave the previous proposal in place.
            if ( desire >= 1 && desire <= 10 )
            {
                proposedSpeed = desire;
            }
        }

        public void initiateSpeedChange ()
        {
            // Set to true here and not cleared anywhere in this class.
            speedChange = true;
            // The start frame is taken from the old speed before currentSpeed is overwritten;
            // doing these steps in the other order would make start and end equal.
            frStartFrame = currentSpeed * 10;

            if ( frStartFrame < 0 )
            {
                frStartFrame = 0;
            }

            else if ( frStartFrame > 99 )
            {
                frStartFrame = 99;
            }

            currentSpeed = proposedSpeed;

            // Example: going from speed 3 with 4 proposed, the range is 30 to 40; going from 9 to
            // 10 it is 90 to 100, clamped to 99.
            frEndFrame = currentSpeed * 10;

            if ( frEndFrame > 99 )
            {
                frEndFrame = 99;
            }

            else if ( frEndFrame < 0 )
            {
                frEndFrame = 0;
            }

            proposedSpeed = currentSpeed;
            // When the proposal equals the current speed, start and end match and the event still
            // fires.
            animator = new Animator ( frStartFrame, frEndFrame );

            //Fire Event to Communicate Speed
            SpeedArgs sArgs = new SpeedArgs( currentSpeed );
            // Subscribers run synchronously, so a listening ShapeGauge already has its new cap
            // when this method returns.
            OnSpeedChange( sArgs );

        }


        public void OnSpeedChange ( SpeedArgs e )
        {
            if ( SpeedChanged != null )
            {
                SpeedChanged ( this, e );
            }
        }
    }
}
