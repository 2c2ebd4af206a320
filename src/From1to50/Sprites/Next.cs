/*
 * Shows "Next: n" at a fixed spot above the board, starting at 1. SetNext only rewrites the text.
 */
using Microsoft.Xna.Framework;

namespace From1to50.Sprites
{
    // The number to tap next.
    class Next : Sprite
    {
        public Next()
        {
            Font = GameplayScreen.NextFont;
            Position = new Vector2(40, 100);
            SetNext(1);
        }

        public void SetNext(int num)
        {
            Text = "Next: " + num;
        }
    }
}
