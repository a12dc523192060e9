/*
 * Entry point: creates Game1, runs its loop, disposes it afterwards.
 */
namespace monstertower
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (Game1 game = new Game1())
            {
                game.Run();
            }
        }
    }
}
