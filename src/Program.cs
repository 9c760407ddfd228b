namespace TalroVia
{
    static class Program
    {
        /// <summary>
        /// The using block disposes the game, with its graphics and content, when Run returns.
        /// </summary>
        static void Main(string[] args)
        {
            using (GameRisk game = new GameRisk())
            {
                game.Run();
            }
        }
    }
}
