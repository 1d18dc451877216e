/*
 * Tracks a counter that rises by one per setCollision call, capped by a limit of five times the
 * speed reported by an attached SpeedGauge and by the 50 loaded frames, and picks the frame to
 * show from it. Every change to the counter, including reset, is raised through ColorGaugeChanged
 * with the new amount, so subscribers such as TotalMultiplier can use it. The animator field
 * doubles as a flag: null means no animation, and setCollision, reset and setAnimator replace it
 * with a new frame range.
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
    public class ColorGauge
    {

        //Holds the animator.
        private Animator animator;

        //If this object exist, then we have a speedGauge assigned to our object.
        private SpeedGauge speedGauge;

        public Texture2D[] videoFrames { get; private set; }

        public Rectangle dimensions { get; private set; }

        public int maxAmountBasedSpeed { get; private set; }

        public int currentAmount { get; private set; }

        //Setting up and calling our event handlers.
        private EventHandler colorGaugeChanged;

        public event EventHandler ColorGaugeChanged
        {
            add
            {
                colorGaugeChanged += value;
            }
            remove
            {
                colorGaugeChanged -= value;
            }
        }

        public void OnColorGaugeChanged(ColorGaugeArgs e)
        {
            // Copying the delegate first means the null check and the call use the same instance,
            // even if a subscriber is removed in between.
            EventHandler handler = colorGaugeChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }



        /*Animation frame count is 50, frame id (0 - 49) */
        public ColorGauge(RockBlocksGame rockBlocksGame)
        {

            // Index i holds asset C(i+1), so frame 0 is C1 and the last frame, 49, is C50.
            videoFrames = new Texture2D[50];

            int i = 0;
            while (i < videoFrames.Length)
            {
                String assetName = "colorgauge/C" + (i + 1).ToString();
                videoFrames[i] = rockBlocksGame.Content.Load<Texture2D>(assetName);
                i++;
            }

            dimensions = new Rectangle(600, 25, 160, 135);

            animator = null;

            speedGauge = null;

            // The starting limit equals a speed of one times five; a SpeedChanged event overwrites
            // it.
            maxAmountBasedSpeed = 5;

            currentAmount = 1;

        }

        public void startAnimator()
        {
            animator = new Animator(0, 0);
        }

        public void stopAnimator()
        {
            animator = null;
        }

        public Animator getAnimator()
        {
            if (animator != null)
            {
                return animator;
            }
            else
            {
                // Creates a default animator on demand, so callers never get null back; this also
                // makes isAnimatorLive return true afterwards.
                animator = new Animator(0, 0);
                return animator;
            }
        }

        //Transitions the animator between states.
        public void setAnimator(int startFrame, int endFrame)
        {
            animator = new Animator(startFrame, endFrame);
        }

        //If animator is not null, we're in the middle of a transition.
        public Boolean isAnimatorLive()
        {
            if (animator != null)
            {
                return true;
            }

            return false;
        }

        public Boolean speedGaugeStatus()
        {
            if (speedGauge == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void setSpeedGauge(SpeedGauge speedGauge)
        {
            this.speedGauge = speedGauge;
            this.speedGauge.SpeedChanged += speedGauge_SpeedChanged;

        }

        //Whenever speed gauge get's the event, this class is gonna take the event and act on it.
        public void speedGauge_SpeedChanged(object sender, EventArgs e)
        {
            SpeedArgs speedArgs = e as SpeedArgs;
            // A speed of 3 raises the limit to 15; the counter is not lowered if it already
            // exceeds a new, smaller limit.
            maxAmountBasedSpeed = speedArgs.currentSpeed * 5;
        }

        public void reset()
        {
            animator = new Animator(0, 0);
            currentAmount = 1;

            ColorGaugeArgs colorGaugeArgs = new ColorGaugeArgs(currentAmount);
            OnColorGaugeChanged(colorGaugeArgs);

        }

        public void setCollision()
        {
            if (currentAmount < maxAmountBasedSpeed)
            {
                // The counter only grows while below the limit; once currentAmount reaches
                // maxAmountBasedSpeed, later calls skip the event and just rebuild the animator.
                currentAmount = currentAmount + 1;

                // Keeps the frame index currentAmount - 1 within 0 to 49 when the speed-based
                // limit exceeds 50.
                if (currentAmount > 50)
                    currentAmount = 50;

                ColorGaugeArgs colorGaugeArgs = new ColorGaugeArgs(currentAmount);

                OnColorGaugeChanged(colorGaugeArgs);
            }

            // Runs on every call, so the gauge shows the single frame for the current amount; an
            // amount of 4 gives frames 3 to 3.
            animator = new Animator(currentAmount - 1, currentAmount - 1);
        }

    }
}
