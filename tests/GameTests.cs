using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Xunit;
namespace monstertower
{
    /// <summary>
    /// Every test that creates a Game1 stays in this class, since only one game runs at a time.
    /// </summary>
    public class GameTests
    {
        [Fact]
        public void StartsAndPlaysATurn()
        {
            using (Game1 game = new Game1())
            {
                game.RunOneFrame();
                Assert.NotNull(game.hero.gettex());
                Assert.NotNull(game.monster.gettex());
                game.play(Keys.Up);
                Assert.Equal(new Vector2(327, 647), game.hero.getvec());
                Assert.Equal(1, game.map[5, 10]);
                Assert.Equal(-1, game.map[5, 9]);
                Assert.Equal(2, game.monster.YPOS);
                Assert.Equal(1, game.map[5, 1]);
                Assert.Equal(-1, game.map[5, 2]);
            }
        }
    }
}
