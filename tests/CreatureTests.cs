/*
 * Checks movement, combat, healing, levelling and the monster's turn on a room built by
 * Game1.room(), with creatures made without textures. xUnit builds a new instance for each test,
 * so every test starts with the hero on (5,10) and the monster on (5,1). Both tiles are marked
 * taken, as LoadContent does. When a test moves a creature, place() keeps the map in step.
 */
using System;
using Microsoft.Xna.Framework;
using Xunit;
namespace monstertower
{
    public class CreatureTests
    {
        private int[,] map = Game1.room();
        private player hero = new player(null, null, null, null);
        private Monster monster = new Monster(null, null, null, null);
        // Facings and the tile steps they point at, in the same order.
        private static readonly direction[] faces = { direction.NORTH, direction.SOUTH, direction.EAST, direction.WEST };
        /// <summary>
        /// Index i pairs faces[i] with steps[i]. faces[i ^ 1] is the opposite facing, because XOR
        /// with 1 swaps 0 with 1 and 2 with 3.
        /// </summary>
        private static readonly int[][] steps = { new[] { 0, -1 }, new[] { 0, 1 }, new[] { 1, 0 }, new[] { -1, 0 } };

        public CreatureTests()
        {
            map[hero.XPOS, hero.YPOS] = -1;
            map[monster.XPOS, monster.YPOS] = -1;
        }
        /// <summary>
        /// Frees the creature's old tile before marking the new one, so the map keeps no stale -1
        /// that would block later moves.
        /// </summary>
        private void place(Creature c, int x, int y)
        {
            map[c.XPOS, c.YPOS] = 1;
            c.setpos(x, y);
            map[x, y] = -1;
        }

        /// <summary>
        /// Tile (5,10) is drawn at (327,727), and each step shifts the drawn position by 80 pixels.
        /// After north, east, south and two wests the hero ends on (4,10), and every tile it left
        /// is floor again.
        /// </summary>
        [Fact]
        public void StepMovesOneTileAndEightyPixels()
        {
            Assert.True(hero.move(direction.NORTH, map));
            Assert.Equal(new Vector2(327, 647), hero.getvec());
            Assert.True(hero.move(direction.EAST, map));
            Assert.Equal(new Vector2(407, 647), hero.getvec());
            Assert.True(hero.move(direction.SOUTH, map));
            Assert.Equal(new Vector2(407, 727), hero.getvec());
            Assert.True(hero.move(direction.WEST, map));
            Assert.True(hero.move(direction.WEST, map));
            Assert.Equal(new Vector2(247, 727), hero.getvec());
            Assert.Equal(new[] { 4, 10 }, new[] { hero.XPOS, hero.YPOS });
            Assert.Equal(-1, map[4, 10]);
            Assert.Equal(1, map[5, 10]);
            Assert.Equal(1, map[6, 10]);
            Assert.Equal(1, map[5, 9]);
        }

        /// <summary>
        /// The hero tries two moves: west into the taken tile (4,10), and south into the border
        /// wall at (5,11). Each returns false but still changes the facing, and leaves the position
        /// and both map marks as they were.
        /// </summary>
        [Fact]
        public void BlockedStepTurnsButStays()
        {
            map[4, 10] = -1;
            Assert.False(hero.move(direction.WEST, map));
            Assert.Equal(direction.WEST, hero.FACE);
            Assert.False(hero.move(direction.SOUTH, map));
            Assert.Equal(direction.SOUTH, hero.FACE);
            Assert.Equal(new Vector2(327, 727), hero.getvec());
            Assert.Equal(new[] { 5, 10 }, new[] { hero.XPOS, hero.YPOS });
            Assert.Equal(-1, map[5, 10]);
            Assert.Equal(-1, map[4, 10]);
        }

        /// <summary>
        /// Each of the four rounds puts the monster on one side and turns the two toward each
        /// other. Then each trades one blow: the monster goes 200 - 4*10 = 160 and the hero 70 -
        /// 4*10 = 30. With the hero's power cut to 10, a blow still takes 1 point.
        /// </summary>
        [Fact]
        public void AttackOnTheFacedNeighbourDealsPowerLessArmor()
        {
            place(hero, 5, 5);
            for (int i = 0; i < 4; i++)
            {
                place(monster, 5 + steps[i][0], 5 + steps[i][1]);
                hero.FACE = faces[i];
                monster.FACE = faces[i ^ 1];
                hero.attack(monster);
                monster.attack(hero);
            }
            Assert.Equal(160, monster.Currenthp);
            Assert.Equal(30, hero.Currenthp);
            hero.POWER = 10;
            hero.attack(monster);
            Assert.Equal(159, monster.Currenthp);
        }

        /// <summary>
        /// This uses the same four positions, but with each creature turned away from the other.
        /// Then the monster moves to the diagonal (6,4), where facing east or west points at
        /// neither. Both must keep their full 200 and 70 HP.
        /// </summary>
        [Fact]
        public void AttackMissesWhenNotFacedOrNotNext()
        {
            place(hero, 5, 5);
            for (int i = 0; i < 4; i++)
            {
                place(monster, 5 + steps[i][0], 5 + steps[i][1]);
                hero.FACE = faces[i ^ 1];
                monster.FACE = faces[i];
                hero.attack(monster);
                monster.attack(hero);
            }
            place(monster, 6, 4);
            hero.FACE = direction.EAST;
            monster.FACE = direction.WEST;
            hero.attack(monster);
            monster.attack(hero);
            Assert.Equal(200, monster.Currenthp);
            Assert.Equal(70, hero.Currenthp);
        }

        /// <summary>
        /// At level 4 one heal turns 40 HP into 60 and 60 MP into 55. The next heal is capped at
        /// the 70 maximum but still costs 5 MP. With only 4 MP, a heal changes nothing.
        /// </summary>
        [Fact]
        public void HealCostsFiveMpAndIsCappedAtMaximum()
        {
            hero.Currenthp = 40;
            hero.LVL = 4;
            hero.Heal();
            Assert.Equal(60, hero.Currenthp);
            Assert.Equal(55, hero.Currentmp);
            hero.Heal();
            Assert.Equal(70, hero.Currenthp);
            Assert.Equal(50, hero.Currentmp);
            hero.Currenthp = 30;
            hero.Currentmp = 4;
            hero.Heal();
            Assert.Equal(30, hero.Currenthp);
            Assert.Equal(4, hero.Currentmp);
        }

        /// <summary>
        /// The hero starts at level 5, and against the default monster nine kills are not enough to
        /// level up while the tenth is. The new level raises HP, MP, ARMOR and POWER, but current
        /// HP stays at 40 and current MP at 60.
        /// </summary>
        [Fact]
        public void TenKillsReachTheNextLevel()
        {
            hero.Currenthp = 40;
            for (int i = 0; i < 9; i++)
                hero.gainexp(monster);
            Assert.Equal(5, hero.LVL);
            hero.gainexp(monster);
            Assert.Equal(new[] { 6, 80, 70, 35, 50, 40, 60 },
                new[] { hero.LVL, hero.HP, hero.MP, hero.ARMOR, hero.POWER, hero.Currenthp, hero.Currentmp });
        }

        /// <summary>
        /// A level 7 monster is worth more: 15 kills reach level 6 and the 16th reaches 7. That
        /// needs the surplus past the first level-up to be kept.
        /// </summary>
        [Fact]
        public void SurplusExperienceCarriesOver()
        {
            monster.LVL = 7;
            for (int i = 0; i < 15; i++)
                hero.gainexp(monster);
            Assert.Equal(6, hero.LVL);
            hero.gainexp(monster);
            Assert.Equal(7, hero.LVL);
        }

        /// <summary>
        /// From (5,1) with the hero at (3,5), the gaps are 2 across and 4 down, so the monster
        /// steps down to (5,2). With the hero then at (1,3), the gaps are 4 and 1, so it steps west
        /// to (4,2), drawn at (265,92).
        /// </summary>
        [Fact]
        public void MonsterStepsAlongTheLargerGap()
        {
            place(hero, 3, 5);
            monster.AI(hero, map);
            Assert.Equal(new[] { 5, 2 }, new[] { monster.XPOS, monster.YPOS });
            place(hero, 1, 3);
            monster.AI(hero, map);
            Assert.Equal(new[] { 4, 2 }, new[] { monster.XPOS, monster.YPOS });
            Assert.Equal(new Vector2(265, 92), monster.getvec());
            Assert.Equal(-1, map[4, 2]);
        }

        [Fact]
        public void MonsterStepsTowardADiagonalNeighbour()
        {
            for (int i = 0; i < 80; i++)
            {
                // As i runs 0 to 3, d cycles through (-1,-1), (1,-1), (-1,1) and (1,1), so each
                // diagonal is tried 20 times. Whichever axis the monster picks, it must end
                // directly beside the hero.
                int[] d = { i % 2 * 2 - 1, i / 2 % 2 * 2 - 1 };
                place(monster, 5, 5);
                place(hero, 5 + d[0], 5 + d[1]);
                monster.AI(hero, map);
                Assert.Equal(1, Math.Abs(monster.XPOS - hero.XPOS) + Math.Abs(monster.YPOS - hero.YPOS));
            }
        }

        /// <summary>
        /// With the hero on any side, the monster stays on (5,5) and its turn costs the hero 10 HP,
        /// whatever the monster was facing before.
        /// </summary>
        [Fact]
        public void MonsterNextToTheHeroFacesItAndStrikes()
        {
            foreach (int[] d in steps)
            {
                place(monster, 5, 5);
                place(hero, 5 + d[0], 5 + d[1]);
                hero.Currenthp = 70;
                monster.AI(hero, map);
                Assert.Equal(new[] { 5, 5 }, new[] { monster.XPOS, monster.YPOS });
                Assert.Equal(60, hero.Currenthp);
            }
        }
    }
}
