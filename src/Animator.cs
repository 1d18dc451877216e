/*
 * Steps a frame index from startFrame toward endFrame, one frame per advance call, in either
 * direction, and reports when it has arrived. Callers read displayFrame after each advance to
 * choose which frame to show.
 */
namespace RockBlocks
{
    public class Animator
    {
        public int startFrame { get; private set; }
        public int endFrame { get; private set; }
        public int displayFrame { get; private set; }

        public Animator(int startFrame, int endFrame)
        {
            this.startFrame = startFrame;
            this.endFrame = endFrame;
            displayFrame = startFrame;
        }

        public void advance()
        {
            // Counting up: with 0 to 29, displayFrame reaches 29 after 29 calls and then stays
            // clamped there.
            if (startFrame < endFrame)
            {
                displayFrame++;
                if (displayFrame > endFrame)
                {
                    displayFrame = endFrame;
                }
            }
            else if (startFrame > endFrame)
            {
                displayFrame--;
                if (displayFrame < endFrame)
                {
                    displayFrame = endFrame;
                }
            }
            else if (startFrame == endFrame)
            {
                displayFrame = startFrame;
            }
        }

        /// <summary>
        /// If start equals end, the animator is over from construction onward.
        /// </summary>
        public bool isOver()
        {
            if (displayFrame == endFrame)
            {
                return true;
            }
            return false;
        }
    }
}
