/*
 * Event data that carries a gauge's current amount, set once at construction.
 */
using System;

namespace RockBlocks
{
    public class ColorGaugeArgs : EventArgs
    {
        public int currentAmount { get; private set; }

        public ColorGaugeArgs ( int currentAmount )
        {
            this.currentAmount = currentAmount;
        }
    }
}
