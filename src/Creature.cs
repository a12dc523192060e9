/*
 * Tracks a creature's stats, its cell on an int grid, its pixel position and four facing textures;
 * player and Monster set their starting values and override turning and melee. move walks the
 * grid, refusing cells holding 0 or -1, writing 1 into the cell it leaves and -1 into the one it
 * enters, and shifting the pixel position by 80 per cell. attack hurts only an orthogonally
 * adjacent target that the attacker faces. Monster.AI takes one action per call: a random step, a
 * step toward the enemy, or a turn plus attack.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
namespace monstertower
{
    /// <summary>
    /// AI maps Random.Next(4) results 0 to 3 onto these values in the same order.
    /// </summary>
    public enum direction { NORTH = 0, SOUTH = 1, EAST = 2, WEST = 3 };
    public class Creature
    {
        /// <summary>
        /// hp and mp are maximums; currenthp and currentmp are the running values that attack
        /// lowers and Heal raises.
        /// </summary>
        private int hp;
        private int mp;
        private int currenthp;
        private int currentmp;
        private int basearmor;
        private int basepower;
        private int level;
        /// <summary>
        /// Grid indices into the map, used as map[xpos, ypos]; kept separate from the pixel
        /// position, which move updates alongside them.
        /// </summary>
        private int xpos;
        private int ypos;
        private direction facing;
        /// <summary>
        /// Monsterpic is the texture gettex returns; the turn overrides copy one of the other four
        /// into it (1 south, 2 north, 3 east, 4 west).
        /// </summary>
        private Texture2D Monsterpic;
        private Texture2D Monsterpic1;
        private Texture2D Monsterpic2;
        private Texture2D Monsterpic3;
        private Texture2D Monsterpic4;
      
       
        //metodos 
        //con proyeccion
        public Vector2 position { get; set; }
        public Texture2D monsterpic
        {
            get { return Monsterpic; }
            set { Monsterpic = value; }
        }
        public Texture2D monsterpic1
        {
            get { return Monsterpic1; }
            set { Monsterpic1 = value; }
        }
        public Texture2D monsterpic2
        {
            get { return Monsterpic2; }
            set { Monsterpic2 = value; }
        }
        public Texture2D monsterpic3
        {
            get { return Monsterpic3; }
            set { Monsterpic3 = value; }
        }
        public Texture2D monsterpic4
        {
            get { return Monsterpic4; }
            set { Monsterpic4 = value; }
        }
        public int Currenthp
        {
            get { return currenthp; }
            set { currenthp = value; }
        }
        public int Currentmp
        {
            get { return currentmp; }
            set { currentmp = value; }
        }
        public Vector2 getvec()
        {
            return position;
        }
        public Texture2D gettex()
        {
            return monsterpic;
        }
        //proyeccion
        public Creature() { }
        public direction FACE
        {
            get { return facing; }
            set { facing = value; }
        }
        public int HP
        {
            get { return hp; }
            set { hp = value; }
        }
        public int MP
        {
            get { return mp; }
            set { mp = value; }
        }
        public int ARMOR
        {
            get { return basearmor; }
            set { basearmor = value; }
        }
        public int POWER
        {
            get { return basepower; }
            set { basepower = value; }
        }
        public int LVL
        {
            get { return level; }
            set { level = value; }
        }
        public int XPOS
        {
            get { return xpos; }
            set { xpos = value; }
        }
        public int YPOS
        {
            get { return ypos; }
            set { ypos = value; }
        }
        /// <summary>
        /// Turns first, so facing changes even when the step is refused. The neighbour cell is
        /// indexed directly, so the creature must not stand on the array's edge in direction d. A
        /// target of 0 or -1 refuses the step; since entered cells are marked -1, another
        /// creature's cell is also refused.
        /// </summary>
        public bool move(direction d, int[,] map)
        {
            if (d == direction.NORTH)
            {
                turn(direction.NORTH);
                // Y decreases going north, e.g. from (5,10) this checks map[5,9].
                if (map[XPOS, YPOS - 1] != 0 && map[XPOS, YPOS - 1] != -1)
                {
                    // The vacated cell becomes 1 whatever it held before.
                    map[XPOS, YPOS] = 1;
                    setpos(XPOS, YPOS - 1);
                    map[XPOS, YPOS] = -1;
                    // One grid cell equals 80 pixels on screen.
                    position = new Vector2(position.X, position.Y - 80);
                    return true;
                }
                return false;
            }
            else if (d == direction.SOUTH)
            {
                turn(direction.SOUTH);
                if (map[XPOS, YPOS + 1] != 0 && map[XPOS, YPOS + 1] != -1)
                {
                    map[XPOS, YPOS] = 1;
                    setpos(XPOS, YPOS + 1);
                    map[XPOS, YPOS] = -1;
                    position = new Vector2(position.X, position.Y + 80);
                    return true;
                }
                return false;
            }
            else if (d == direction.EAST)
            {
                turn(direction.EAST);
                if (map[XPOS + 1, YPOS] != 0 && map[XPOS + 1, YPOS] != -1)
                {
                    map[XPOS, YPOS] = 1;
                    setpos(XPOS + 1, YPOS);
                    map[XPOS, YPOS] = -1;
                    position = new Vector2(position.X + 80, position.Y);
                    return true;
                }
                return false;
            }
            else if (d == direction.WEST)
            {
                turn(direction.WEST);
                if (map[XPOS - 1, YPOS] != 0 && map[XPOS - 1, YPOS] != -1)
                {
                    map[XPOS, YPOS] = 1;
                    setpos(XPOS - 1, YPOS);
                    map[XPOS, YPOS] = -1;
                    position = new Vector2(position.X - 80, position.Y);
                    return true;
                }
                return false;
            }
            else
                return false;
        }
        /// <summary>
        /// Changes only the grid coordinates; position is left alone.
        /// </summary>
        public void setpos(int x, int y)
        {
            XPOS = x;
            YPOS = y;
        }
        /// <summary>
        /// The base version only records facing; the subclasses also swap the drawn texture.
        /// </summary>
        public virtual void turn(direction d)
        {
            FACE = d;
        }
        /// <summary>
        /// Empty here; player and Monster both override it with the same facing-based melee rule.
        /// </summary>
        public virtual void attack(Creature enemy)
        {
        }
        /// <summary>
        /// Empty here; only player overrides it.
        /// </summary>
        public virtual void Heal()
        {
        }
    }
    public class player : Creature
    {
        private int experience;
        private int tp;
        /// <summary>
        /// pic fills both the current texture and the south texture because the player starts
        /// facing south. Start cell is (5,10) at pixel (327,727).
        /// </summary>
        public player(Texture2D pic, Texture2D pic2, Texture2D pic3, Texture2D pic4)
        {
            HP = 70;
            MP = 60;
            Currenthp = HP;
            Currentmp = MP;
            ARMOR = 30;
            POWER = 45;
            LVL = 5;
            experience = 0;
            tp = 6;
            FACE = direction.SOUTH;
            position = new Vector2(327, 727);
            monsterpic = pic;
            monsterpic1 = pic;
            monsterpic2 = pic2;
            monsterpic3 = pic3;
            monsterpic4 = pic4;
            XPOS = 5;
            YPOS = 10;
        }
        /// <summary>
        /// Raises maximums only; Currenthp and Currentmp are not refilled.
        /// </summary>
        public void levelUP()
        {
            LVL += 1;
            HP += 10;
            MP += 10;
            ARMOR += 5;
            POWER += 5;
            tp += 1;
        }
        public void gainexp(Monster defeated)
        {
            // Integer math multiplies before dividing: a level 5 monster beaten at level 5 gives
            // 5*10/5 = 10; a level 3 monster at level 5 gives 30/5 = 6.
            experience += defeated.LVL * 10 / LVL;
            // A single check, so at most one level is gained per call and the excess over 100
            // carries over.
            if (experience >= 100)
            {
                experience -= 100;
                levelUP();
            }
        }
        /// <summary>
        /// Damage is POWER minus the target's ARMOR, floored at 1: 45 against a Monster's 35 gives
        /// 10. It lands only if the target is one cell away on a single axis and the player faces
        /// it; otherwise nothing happens. Currenthp is not clamped and can go below zero.
        /// </summary>
        public override void attack(Creature enemy)
        {
            // Positive y means the enemy is south, matching move's decreasing Y for north.
            int x = enemy.XPOS - XPOS;
            int y = enemy.YPOS - YPOS;
            int damage = POWER - enemy.ARMOR;
            if (damage < 1)
                damage = 1;
            if (y == 0 && x == 1)
            {
                if (FACE == direction.EAST)
                {
                    enemy.Currenthp -= damage;
                }
            }
            else if (y == 0 && x == -1)
            {
                if (FACE == direction.WEST)
                {
                    enemy.Currenthp -= damage;
                }
            }
            else if (y == 1 && x == 0)
            {
                if (FACE == direction.SOUTH)
                {
                    enemy.Currenthp -= damage;
                }
            }
            else if (y == -1 && x == 0)
            {
                if (FACE == direction.NORTH)
                {
                    enemy.Currenthp -= damage;
                }
            }
        }
        /// <summary>
        /// Same texture mapping as Monster.turn.
        /// </summary>
        public override void turn(direction d)
        {
            FACE = d;
            if (d == direction.WEST)
                monsterpic = monsterpic4;
            else if (d == direction.EAST)
                monsterpic = monsterpic3;
            else if (d == direction.SOUTH)
                monsterpic = monsterpic1;
            else if (d == direction.NORTH)
                monsterpic = monsterpic2;
        }
        /// <summary>
        /// Costs 5 MP and restores LVL*5 HP, e.g. 25 at level 5, capped at HP; does nothing with
        /// under 5 MP.
        /// </summary>
        public override void Heal()
        {
            if (Currentmp >= 5)
            {
                Currenthp += LVL * 5;
                Currentmp -= 5;
                if (Currenthp > HP)
                    Currenthp = HP;
            }
        }
    }
    public class Monster : Creature
    {
        /// <summary>
        /// Starts at cell (5,1), pixel (345,12), with 200 HP; its POWER 40 against the player's
        /// ARMOR 30 deals 10 per hit.
        /// </summary>
        public Monster(Texture2D pic, Texture2D pic2, Texture2D pic3, Texture2D pic4)
        {
            HP = 200;
            MP = 50;
            Currenthp = HP;
            Currentmp = MP;
            ARMOR = 35;
            POWER = 40;
            LVL = 5;
            FACE = direction.SOUTH;
            position = new Vector2(345, 12);
            monsterpic = pic;
            monsterpic1 = pic;
            monsterpic2 = pic2;
            monsterpic3 = pic3;
            monsterpic4 = pic4;
            XPOS = 5;
            YPOS = 1;
        }
        /// <summary>
        /// Each call does one action. A random direction is drawn first and used for the wander
        /// step and as the fallback in the diagonal case.
        /// </summary>
        public void AI(Creature enemy, int[,] map) 
        {
            Random rand = new Random();
            int num = rand.Next(4);
            direction d;
            switch (num)
            {
                case 0:
                    d = direction.NORTH;
                    break;
                case 1:
                    d = direction.SOUTH;
                    break;
                case 2:
                    d = direction.EAST;
                    break;
                case 3:
                    d = direction.WEST;
                    break;
                default:
                    d = direction.SOUTH;
                    break;
            }
            // The chase branch runs when either the row difference or the column difference is
            // under 5, not both.
            if (Math.Abs(enemy.YPOS - YPOS) < 5 || Math.Abs(enemy.XPOS - XPOS) < 5)
            {
                //si el personaje esta en el diametro de vision de 5 radio, persigue
                if ((Math.Abs(enemy.YPOS - YPOS) > 1) && (Math.Abs(enemy.YPOS - YPOS) > Math.Abs(enemy.XPOS - XPOS)))
                {

                    // Vertical gap is larger and more than 1: step along Y. Monster at (5,1),
                    // enemy at (5,10): dy 9 over dx 0, so it moves south.
                    if (enemy.YPOS < YPOS)
                        move(direction.NORTH, map);
                    else
                        move(direction.SOUTH, map);
                }
                else if ((Math.Abs(enemy.YPOS - YPOS) < Math.Abs(enemy.XPOS - XPOS)) && (Math.Abs(enemy.XPOS - XPOS) > 1))
                {

                    // Horizontal gap is larger and more than 1: step along X toward the enemy.
                    if (enemy.XPOS < XPOS)
                        move(direction.WEST, map);
                    else
                        move(direction.EAST, map);
                }

                else if (Math.Abs(enemy.YPOS - YPOS) == Math.Abs(enemy.XPOS - XPOS))
                {
                    // Equal gaps: picks one of the two directions that close the distance. When
                    // both gaps are 0 no quadrant matches and the random d from the top is used.
                    num = rand.Next(2);
                    // Enemy north-west: go north or west.
                    if (((enemy.YPOS - YPOS) < 0) && ((enemy.XPOS - XPOS) < 0))
                    {
                        if (num == 0)
                            d = direction.NORTH;
                        else
                            d = direction.WEST;
                    }
                    else if (((enemy.YPOS - YPOS) > 0) && ((enemy.XPOS - XPOS) < 0))
                    {
                        if (num == 0)
                            d = direction.WEST;
                        else
                            d = direction.SOUTH;
                    }
                    if (((enemy.YPOS - YPOS) > 0) && ((enemy.XPOS - XPOS) > 0))
                    {
                        if (num == 0)
                            d = direction.EAST;
                        else
                            d = direction.SOUTH;
                    }
                    else if (((enemy.YPOS - YPOS) < 0) && ((enemy.XPOS - XPOS) > 0))
                    {
                        if (num == 0)
                            d = direction.EAST;
                        else
                            d = direction.NORTH;
                    }
                    // The result is ignored; a refused step still leaves the monster turned.
                    move(d, map);
                }
                else
                {
                    //ataque melee en el mismo plano, cara al enemigo
                    int x = enemy.XPOS - XPOS;
                    // Reached only when one gap is exactly 1 and the other 0, i.e. orthogonal
                    // adjacency, since the branches above take every other case.
                    int y = enemy.YPOS - YPOS;
                    if (y == 0 && x == 1)
                    {
                        turn(direction.EAST);
                    }
                    else if (y == 0 && x == -1)
                    {
                        turn(direction.WEST);
                    }
                    else if (y == 1 && x == 0)
                    {
                        turn(direction.SOUTH);
                    }
                    else if (y == -1 && x == 0)
                    {
                        turn(direction.NORTH);
                    }
                    // Turning first makes attack's facing check pass for this adjacent enemy.
                    attack(enemy);
                }
            }
            //si el personaje esta fuera de los 5 de radio, se mueve al azar.
            else
                move(d, map);
        }
        /// <summary>
        /// Same rule as player.attack: POWER minus ARMOR, at least 1, only if adjacent and faced.
        /// </summary>
        public override void attack(Creature enemy)
        {
            int x = enemy.XPOS - XPOS;
            int y = enemy.YPOS - YPOS;
            int damage = POWER - enemy.ARMOR;
            if (damage < 1)
                damage = 1;
            if (y == 0 && x == 1)
            {
                if (FACE == direction.EAST)
                {
                    enemy.Currenthp -= damage;
                }
            }
            else if (y == 0 && x == -1)
            {
                if (FACE == direction.WEST)
                {
                    enemy.Currenthp -= damage;
                }
            }
            else if (y == 1 && x == 0)
            {
                if (FACE == direction.SOUTH)
                {
                    enemy.Currenthp -= damage;
                }
            }
            else if (y == -1 && x == 0)
            {
                if (FACE == direction.NORTH)
                {
                    enemy.Currenthp -= damage;
                }
            }
        }
        /// <summary>
        /// Maps facing to texture: west 4, east 3, south 1, north 2.
        /// </summary>
        public override void turn(direction d)
        {
            FACE = d;
            if (d == direction.WEST)
                monsterpic = monsterpic4;
            else if (d == direction.EAST)
                monsterpic = monsterpic3;
            else if (d == direction.SOUTH)
                monsterpic = monsterpic1;
            else if (d == direction.NORTH)
                monsterpic = monsterpic2;

        }
    }
}
