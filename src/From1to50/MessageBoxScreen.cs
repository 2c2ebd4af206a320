/*
 * A popup whose text is centred on the 480x800 screen over a 20-pixel margin of GameplayScreen's
 * "highscoreback" texture. Because IsPopup is set, ScreenManager does not count it as covering
 * what lies below, so the board stays drawn. Any new Back press or new touch closes it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace From1to50
{
    // A message over the board; a tap or Back closes it.
    class MessageBoxScreen : GameScreen
    {
        readonly string message;

        public MessageBoxScreen(string message)
        {
            this.message = message;
            // The transition times stay zero, so the box appears at once and is removed in the
            // first update after ExitScreen.
            IsPopup = true;
        }

        public override void HandleInput(InputState input)
        {
            PlayerIndex player;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))
                ExitScreen();
            foreach (TouchLocation touch in input.TouchState)
                if (touch.State == TouchLocationState.Pressed)
                    ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            Vector2 size = ScreenManager.Font.MeasureString(message);
            // Example: a message measuring 200x40 is drawn at (140, 380), over a backing rectangle
            // at (120, 360) of 240x80.
            Vector2 position = (new Vector2(480, 800) - size) / 2;
            Rectangle back = new Rectangle((int)position.X - 20, (int)position.Y - 20, (int)size.X + 40, (int)size.Y + 40);
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(GameplayScreen.GetTexture("highscoreback"), back, Color.White);
            ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, message, position, Color.White);
            ScreenManager.SpriteBatch.End();
        }
    }
}
