/*
 * Draws one texture stretched over the whole viewport and keeps itself from ever being hidden, so
 * the ScreenManager draws it beneath every other screen.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace From1to50
{
    // The picture behind the menus; it stays drawn whatever covers it.
    class BackgroundScreen : GameScreen
    {
        Texture2D backgroundTexture;

        public override void LoadContent()
        {
            backgroundTexture = ScreenManager.Game.Content.Load<Texture2D>("Texture\\back");
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Passing false instead of coveredByOtherScreen keeps the base transition heading
            // towards Active. Unless ExitScreen was called, as LoadingScreen.Load does,
            // ScreenState never becomes Hidden and ScreenManager.Draw keeps painting this layer.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.Draw(backgroundTexture, ScreenManager.GraphicsDevice.Viewport.Bounds, Color.White);
            ScreenManager.SpriteBatch.End();
        }
    }
}
