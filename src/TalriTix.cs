/*
 * Loads thirty intro frames, numbered 0 to 29 in their asset paths, and manages an optional
 * Animator over those indices. startAnimator creates a fresh 0-to-29 animator, stopAnimator drops
 * it, and isAnimatorLive reports whether one exists.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
namespace RockBlocks
{
    public class TalriTix
    {
        public Texture2D[] videoFrames { get; private set; }
        public Rectangle dimensions { get; private set; }

        private Animator animator;

        public TalriTix(RockBlocksGame rockBlocksGame)
        {
            videoFrames = new Texture2D[30];
            for (int i = 0; i < videoFrames.Length; i++)
            {
                // The loop index becomes the asset name, so the frames load as 0 to 29 in order.
                string path = "IntroVideo/talritix/" + i;
                videoFrames[i] = rockBlocksGame.Content.Load<Texture2D>(path);
            }
            dimensions = new Rectangle(200, 25, 400, 500);
            animator = null;
        }

        public void startAnimator()
        {
            animator = new Animator(0,29);
        }

        public void stopAnimator()
        {
            animator = null;
        }

        /// <summary>
        /// Creates an animator on demand when none exists, so calling this makes isAnimatorLive
        /// true; startAnimator instead always replaces any existing animator, restarting it from
        /// frame 0.
        /// </summary>
        public Animator getAnimator()
        {
            if (animator != null)
            {
                return animator;
            }
            animator = new Animator(0, 29);
            return animator;
        }

        public bool isAnimatorLive()
        {
            if (animator != null)
            {
                return true;
            }
            return false;
        }
    }
}
