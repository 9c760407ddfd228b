namespace TalroVia
{
    static class Program
    {
        /// <summary>
        /// The using block disposes the game, with its graphics and content, when Run returns.
        /// </summary>
        static void Main(string[] args)
        {
            // Les noms des pays passent par la page de code 1251 avant d'être affichés.
            System.Text.Encoding.RegisterProvider(System.Text.CodePagesEncodingProvider.Instance);
            using (GameRisk game = new GameRisk())
            {
                game.Run();
            }
        }
    }
}
