/*
 * Event data carrying one integer, currentAmount, which is fixed at construction.
 */
using System;

namespace RockBlocks
{
    public class ShapeGaugeArgs : EventArgs
    {
        public int currentAmount { get; private set; }

        public ShapeGaugeArgs(int currentAmount)
        {
            this.currentAmount = currentAmount;
        }
    }
}
