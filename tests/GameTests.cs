/*
 * Plays whole turns through Game1.play on a running game, after RunOneFrame has loaded the
 * textures and built the room. A first Up moves the hero from (5,10) to (5,9), and the monster's
 * reply moves it from (5,1) to (5,2).
 */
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

        /// <summary>
        /// Four Ups bring the hero to (5,6) facing north and the monster to (5,5). At 10 HP, one
        /// Space kills the monster, frees (5,5) and spawns a full-HP monster at (5,1). Nine more
        /// monsters are set to zero HP, each counted on an H turn, making ten kills and level 6.
        /// </summary>
        [Fact]
        public void KilledMonsterIsReplacedAndCountsTowardTheLevel()
        {
            using (Game1 game = new Game1())
            {
                game.RunOneFrame();
                for (int i = 0; i < 4; i++)
                    game.play(Keys.Up);
                Monster first = game.monster;
                first.Currenthp = 10;
                game.play(Keys.Space);
                Assert.NotSame(first, game.monster);
                Assert.Equal(200, game.monster.Currenthp);
                Assert.Equal(new[] { 5, 1 }, new[] { game.monster.XPOS, game.monster.YPOS });
                Assert.Equal(1, game.map[5, 5]);
                Assert.Equal(-1, game.map[5, 1]);
                for (int i = 0; i < 9; i++)
                {
                    game.monster.Currenthp = 0;
                    game.play(Keys.H);
                }
                Assert.Equal(6, game.hero.LVL);
            }
        }
    }
}
