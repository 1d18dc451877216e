/*
 * Counts a streak of successful hits and a run of consecutive misses, and raises HitsChanged with
 * the current hit count after every result passed to setHitSuccess. The miss run is compared
 * against maxMisses to set warningZone. That limit is 1 until a SpeedGauge is attached with
 * setSpeedGauge; after that it follows the gauge's currentSpeed, first when attached and then on
 * each SpeedChanged event. The two loaded textures and the fixed rectangle are exposed for
 * drawing.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace RockBlocks
{
    public class HitsAndMisses
    {
        private Texture2D[] _videoFrames;
        private Rectangle _dimensions;
        private bool _hitsSuccess;
        private bool _warningZone;
        private int _totalHits;
        private int _totalMisses;
        private int _maxMisses;
        private SpeedGauge speedGauge;

        public Texture2D[] videoFrames
        {
            get { return _videoFrames; }
            private set {  _videoFrames = value;  }
        }
        public Rectangle dimensions
        {
            get { return _dimensions; }
            private set { _dimensions = value;  }
        }
        public bool hitsSuccess
        {
            get { return _hitsSuccess; }
            private set { _hitsSuccess = value;  }
        }
        public bool warningZone
        {
            get { return _warningZone; }
            private set { _warningZone = value; }
        }
        public int totalHits
        {
            get { return _totalHits; }
            private set { _totalHits = value;  }
        }
        public int totalMisses
        {
            get { return _totalMisses; }
            private set { _totalMisses = value;  }
        }
        public int maxMisses
        {
            get { return _maxMisses; }
            private set { _maxMisses = value;  }
        }

        public event EventHandler HitsChanged;

        public HitsAndMisses(RockBlocksGame rockBlocksGame)
        {
            videoFrames = new Texture2D[2];
            videoFrames[0] = rockBlocksGame.Content.Load<Texture2D>("hitsandmisses/hits");
            videoFrames[1] = rockBlocksGame.Content.Load<Texture2D>("hitsandmisses/miss");
            dimensions = new Rectangle(650, 326, 80, 80);

            hitsSuccess = true;
            warningZone = false;
            // The streak starts at 1, not 0, and a miss resets it to 1 as well, so listeners never
            // receive a hit count below 1.
            totalHits = 1;
            totalMisses = 0;
            maxMisses = 1;
            speedGauge = null;
        }

        /// <summary>
        /// A hit adds one to the streak, capped at 50, and clears the miss run and the warning. A
        /// miss drops the streak to 1 and sets warningZone once consecutive misses reach maxMisses:
        /// with maxMisses 3, the first two misses leave it false and the third turns it true.
        /// </summary>
        public void setHitSuccess(bool value)
        {
            this.hitsSuccess = value;
            HitsArgs e;

            if (hitsSuccess)
            {
                totalHits = totalHits + 1;
                if (totalHits > 50) { totalHits = 50; }
                totalMisses = 0;
                warningZone = false;
            }
            else
            {
                totalHits = 1;
                totalMisses = totalMisses + 1;
                if (totalMisses > maxMisses)
                {
                    warningZone = true;
                }
                else if (totalMisses == maxMisses)
                {
                    warningZone = true;
                }
                else {
                    warningZone = false;
                }
            }

            // The event fires for hits and misses alike, so after a miss listeners receive 1.
            e = new HitsArgs(totalHits);
            OnHitsChanged(e);
        }

        public void OnHitsChanged(HitsArgs e)
        {
            // Copying the delegate first means an unsubscription between the null check and the
            // call cannot lead to invoking null.
            EventHandler handler = HitsChanged;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        public bool speedGaugeStatus()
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
            this.speedGauge.SpeedChanged += new EventHandler(speedGauge_SpeedChanged);
            maxMisses = speedGauge.currentSpeed;
        }

        /// <summary>
        /// A new limit only affects warningZone at the next setHitSuccess call; the current flag is
        /// not recomputed here.
        /// </summary>
        public void speedGauge_SpeedChanged(object sender, EventArgs e)
        {SpeedArgs speedArgs = e as SpeedArgs;
            this.maxMisses = speedArgs.currentSpeed;
        }
    }
}
