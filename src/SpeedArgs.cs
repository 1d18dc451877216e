#region Using Statements

using System;

#endregion

namespace RockBlocks
{
    /// <summary>
    /// This class is used to determine whether the speed of the game is altered
    /// </summary>
    public class SpeedArgs : EventArgs
    {
        /// <summary>
        /// This is the Current Speed of the Game
        /// </summary>
        public int currentSpeed { get; private set; }

        /// <summary>
        /// The SpeedArgs Constructor
        /// </summary>
        /// <param name="currentSpeed">This is the Current speed of the Game</param>
        public SpeedArgs(int currentSpeed)
        {
            // The value is passed through unchanged. Listeners receive whatever speed the sender
            // reports.
            this.currentSpeed = currentSpeed;
        }

    }
}
