/*
 * A drawable game component that owns the stack of screens (bottom first), the shared SpriteBatch
 * and font, and one InputState. Update reads input once, then walks a copy of the stack from top
 * to bottom, telling each screen whether a higher one already has focus or covers it; only the
 * first active screen from the top gets HandleInput. Draw then paints the non-hidden screens from
 * bottom to top. AddScreen wires a screen to this manager and loads its content before it joins
 * the stack.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace From1to50
{
    // Keeps the stack of screens: the top-most active one gets the input, the rest are drawn beneath it.
    class ScreenManager : DrawableGameComponent
    {
        readonly List<GameScreen> screens = new List<GameScreen>();
        readonly InputState input = new InputState();
        Texture2D blankTexture;

        public SpriteBatch SpriteBatch { get; private set; }
        public SpriteFont Font { get; private set; }

        public ScreenManager(Game game) : base(game) { }

        protected override void LoadContent()
        {
            SpriteBatch = new SpriteBatch(GraphicsDevice);
            Font = Game.Content.Load<SpriteFont>("Font\\boxfont");
            // A 1x1 white texture that FadeBackBufferToBlack stretches over the viewport and tints
            // black at the given alpha.
            blankTexture = new Texture2D(GraphicsDevice, 1, 1);
            blankTexture.SetData(new[] { Color.White });
        }

        public override void Update(GameTime gameTime)
        {
            input.Update();
            bool otherScreenHasFocus = false;
            bool coveredByOtherScreen = false;
            // Walking a copy means screens that add or remove screens during Update or
            // HandleInput, as LoadingScreen and exits do, don't disturb this loop. Screens added
            // now get their first update next frame.
            GameScreen[] current = screens.ToArray();
            for (int i = current.Length - 1; i >= 0; i--)
            {
                GameScreen screen = current[i];
                screen.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
                if (screen.IsActive)
                {
                    screen.HandleInput(input);
                    // Once a screen has taken input, every screen below it is told another has
                    // focus, so it fails IsActive and gets none.
                    otherScreenHasFocus = true;
                }
                // A popup does not cover: under a MessageBoxScreen the board is told it is not
                // covered and stays drawn. It has still lost focus, so it gets no input.
                if (screen.ScreenState <= ScreenState.Active && !screen.IsPopup)
                    coveredByOtherScreen = true;
            }
        }

        public override void Draw(GameTime gameTime)
        {
            foreach (GameScreen screen in screens)
                if (screen.ScreenState != ScreenState.Hidden)
                    screen.Draw(gameTime);
        }

        public void AddScreen(GameScreen screen, PlayerIndex? controllingPlayer)
        {
            screen.ControllingPlayer = controllingPlayer;
            screen.ScreenManager = this;
            // LoadContent runs before the screen joins the stack. It can already use ScreenManager
            // and ControllingPlayer, but is not yet in GetScreens.
            screen.LoadContent();
            screens.Add(screen);
        }

        /// <summary>
        /// Removing a screen that is not in the stack does nothing.
        /// </summary>
        public void RemoveScreen(GameScreen screen) => screens.Remove(screen);

        public GameScreen[] GetScreens() => screens.ToArray();

        public void FadeBackBufferToBlack(float alpha)
        {
            SpriteBatch.Begin();
            SpriteBatch.Draw(blankTexture, GraphicsDevice.Viewport.Bounds, Color.Black * alpha);
            SpriteBatch.End();
        }
    }
}
