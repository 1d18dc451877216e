/*
 * Loads a 30-frame logo animation, its sound and a fixed 400 by 500 drawing rectangle at (200, 25)
 * from the game's content. The animator is created lazily. startAnimator or getAnimator builds one
 * spanning frame indexes 0 to 29, stopAnimator drops it, and isAnimatorLive reports whether one
 * exists. playLogoSound plays the sound through a cache of instances that the caller owns, and
 * hands the cache back because it may have replaced it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;

namespace RockBlocks
{
    public class JaldeZo
    {
        private Animator animator;

        public Texture2D[] videoFrames
        {
            get; private set;
        }


        // Logo Graphic Surface Dimensions
        public Rectangle dimensions
        {
            get; private set;
        }

        public SoundEffect logoSound
        {
            get; private set;
        }




        // Constructors
        public JaldeZo ( RockBlocksGame rockBlocksGame )
        {
            // Video the Logo.
            videoFrames = new Texture2D[30];

            // Frames load from assets named only by their index, 0 through 29, so the number of
            // assets must match the array length.
            for ( int i = 0; i < videoFrames.Length; i++ )
            {
                string texPath = "IntroVideo/jaldezo/" + i;
                videoFrames[i] = rockBlocksGame.Content.Load<Texture2D>( texPath );
            }

            // The Sound for the Logo.
            string audPath = "IntroVideo/jaldezo/logo";
            logoSound = rockBlocksGame.Content.Load<SoundEffect>( audPath );

            // Logo Surface Dimensions
            dimensions = new Rectangle( 200, 25, 400, 500 );

            // animator
            animator = null;
        }




        // Animator Component
        public void startAnimator()
        {
            animator = new Animator( 0, 29 );
        }




        public void stopAnimator()
        {
            animator = null;
        }




        /// <summary>
        /// Never returns null: with no animator it creates a fresh one, so calling this also makes
        /// isAnimatorLive return true.
        /// </summary>
        public Animator getAnimator()
        {
            if ( animator != null )
            {
                return animator;
            }

            else
            {
                animator = new Animator( 0, 29 );
                return animator;
            }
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



  

        // Plays the logo sound in the first free slot of the instance cache.
        public SoundEffectInstance[] playLogoSound ( SoundEffectInstance[] soundEffectInstances )
        {
            int i;

            try
            {
                // Takes the first null slot; filled slots are skipped whether or not their sound
                // has finished.
                for ( i = 0; i < soundEffectInstances.Length; i++ )
                {
                    if ( soundEffectInstances[i] == null )
                    {
                        soundEffectInstances[i] = logoSound.CreateInstance ();
                        soundEffectInstances[i].Volume = 0.02f;
                        soundEffectInstances[i].Play ();
                        break;
                    }
                }
                // if no slot was free, start a new cache.
                if ( i == soundEffectInstances.Length ) 
                {
                    // For example, with all 16 slots of a 16-slot cache filled, the loop ends at i
                    // = 16, and the returned cache holds only the new instance in slot 0; the
                    // earlier instances are no longer referenced by it.
                    soundEffectInstances = new SoundEffectInstance[16];

                    soundEffectInstances[0] = logoSound.CreateInstance ();
                    soundEffectInstances[0].Volume = 0.02f;
                    soundEffectInstances[0].Play ();
                }
            }

            catch ( InstancePlayLimitException )
            {
            }

            // Callers must keep the returned array, which may differ from the one passed in; if
            // the play limit is hit the exception is swallowed, and the cache may then hold an
            // instance that is not playing.
            return soundEffectInstances;
        }
    }
}
