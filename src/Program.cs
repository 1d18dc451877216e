namespace RockBlocks
{
    /// <summary>
    /// The main class.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        static void Main(string[] args)
        {
            // The using block disposes the game and its content when Run returns.
            using (RockBlocksGame game = new RockBlocksGame())
            {
                game.Run();
            }
        }
    }
}
