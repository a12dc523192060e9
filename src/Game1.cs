using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
namespace monstertower
{
    /// <summary>
    /// The game: a 10x10 room of 80-pixel tiles in an 800x800 window, one hero and one monster.
    /// Each key press is one turn for the hero, followed by the monster's.
    /// </summary>
    public class Game1 : Game
    {
        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private KeyboardState previous;
        private Texture2D[] monsterpics;
        public int[,] map;
        public player hero;
        public Monster monster;

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 800;
            Content.RootDirectory = "Content";
        }
        /// <summary>
        /// Tiles 1..10 are floor (1), and the border is wall (0), which keeps move() inside the
        /// array.
        /// </summary>
        public static int[,] room()
        {
            int[,] map = new int[12, 12];
            for (int x = 1; x <= 10; x++)
                for (int y = 1; y <= 10; y++)
                    map[x, y] = 1;
            return map;
        }
        protected override void LoadContent()
        {
            spriteBatch = new SpriteBatch(GraphicsDevice);
            map = room();
            hero = new player(load("hero_south"), load("hero_north"), load("hero_east"), load("hero_west"));
            map[hero.XPOS, hero.YPOS] = -1;
            monsterpics = new Texture2D[] { load("monster_south"), load("monster_north"), load("monster_east"), load("monster_west") };
            spawn();
            settitle();
        }
        private Texture2D load(string name)
        {
            using (Stream stream = TitleContainer.OpenStream(Path.Combine(Content.RootDirectory, name + ".png")))
            {
                return Texture2D.FromStream(GraphicsDevice, stream);
            }
        }
        /// <summary>
        /// A new monster on its start tile (5,1), which is marked taken.
        /// </summary>
        private void spawn()
        {
            monster = new Monster(monsterpics[0], monsterpics[1], monsterpics[2], monsterpics[3]);
            map[monster.XPOS, monster.YPOS] = -1;
        }
        private void settitle()
        {
            Window.Title = "HP " + hero.Currenthp + "/" + hero.HP + "  MP " + hero.Currentmp + "/" + hero.MP
                + "  LVL " + hero.LVL + "  Monster HP " + monster.Currenthp;
        }
        protected override void Update(GameTime gameTime)
        {
            KeyboardState keys = Keyboard.GetState();
            foreach (Keys key in keys.GetPressedKeys())
            {
                if (previous.IsKeyUp(key))
                    play(key);
            }
            previous = keys;
            base.Update(gameTime);
        }
        /// <summary>
        /// One turn: the hero's action for the key, then the monster's turn, or a new monster
        /// when the old one is dead. The game ends when the hero's HP runs out.
        /// </summary>
        public void play(Keys key)
        {
            if (key == Keys.Escape)
            {
                Exit();
                return;
            }
            if (key == Keys.Up)
                hero.move(direction.NORTH, map);
            else if (key == Keys.Down)
                hero.move(direction.SOUTH, map);
            else if (key == Keys.Right)
                hero.move(direction.EAST, map);
            else if (key == Keys.Left)
                hero.move(direction.WEST, map);
            else if (key == Keys.Space)
                hero.attack(monster);
            else if (key == Keys.H)
                hero.Heal();
            else
                return;
            if (monster.Currenthp <= 0)
            {
                hero.gainexp(monster);
                map[monster.XPOS, monster.YPOS] = 1;
                spawn();
            }
            else
                monster.AI(hero, map);
            settitle();
            if (hero.Currenthp <= 0)
                Exit();
        }
        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            spriteBatch.Begin();
            spriteBatch.Draw(hero.gettex(), hero.getvec(), Color.White);
            spriteBatch.Draw(monster.gettex(), monster.getvec(), Color.White);
            spriteBatch.End();
            base.Draw(gameTime);
        }
    }
}
