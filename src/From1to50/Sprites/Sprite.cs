/*
 * Base for the game's text sprites: it draws Text in white at Position. Size measures Text with
 * Font, so both must be set before Size is read. Update does nothing unless overridden.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace From1to50.Sprites
{
    // A text drawn in a font at a position.
    class Sprite
    {
        public string Text { get; set; }
        public SpriteFont Font { get; set; }
        public Vector2 Position { get; set; }

        public Vector2 Size => Font.MeasureString(Text);

        public virtual void Update(GameTime gameTime) { }

        public virtual void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Font, Text, Position, Color.White);
        }
    }
}
