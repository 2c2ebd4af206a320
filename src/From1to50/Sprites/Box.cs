/*
 * Each box takes a 90-pixel cell from its board index and centres its number inside it. Update
 * turns IsLive off once RightDown has been set. Draw paints a tile, orange-red when Hint is set
 * and steel blue otherwise, under the number.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace From1to50.Sprites
{
    // A number in one cell of the 5x5 board; tapped right, it goes.
    class Box : Sprite
    {
        public int Num { get; private set; }
        public int Index { get; private set; }
        public Rectangle HitRectangle { get; private set; }
        public bool Hint { get; set; }
        public bool RightDown { get; set; }
        public bool IsLive { get; private set; } = true;

        public Box(int num, int index)
        {
            Num = num;
            Index = index;
            Text = num.ToString();
            // Font must be set before Size is read two lines below, since Sprite.Size measures
            // Text with it.
            Font = GameplayScreen.BoxFont;
            // Example: index 7 is column 2, row 1, so its cell starts at (15 + 180, 250 + 90) =
            // (195, 340) and is 90x90.
            HitRectangle = new Rectangle(15 + index % 5 * 90, 250 + index / 5 * 90, 90, 90);
            Position = HitRectangle.Center.ToVector2() - Size / 2;
        }

        public override void Update(GameTime gameTime)
        {
            if (RightDown)
                IsLive = false;
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            Rectangle cell = HitRectangle;
            // Shrinking by 4 on each side leaves an 8-pixel gap between neighbouring tiles.
            cell.Inflate(-4, -4);
            spriteBatch.Draw(GameplayScreen.GetTexture("sprite_box"), cell, Hint ? Color.OrangeRed : Color.SteelBlue);
            base.Draw(spriteBatch);
        }
    }
}
