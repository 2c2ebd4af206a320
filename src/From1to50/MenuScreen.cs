/*
 * Lays entries out as 100-pixel bands across the 480-pixel width from y 300 downwards. The same
 * rectangles serve for hit-testing taps in HandleInput and for centring text in Draw. Subclasses
 * fill MenuEntries and hook each entry's Selected. OnCancel exits by default and can be
 * overridden.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace From1to50
{
    // A title over a column of entries: a tap selects an entry, Back cancels the menu.
    abstract class MenuScreen : GameScreen
    {
        readonly string menuTitle;

        public List<MenuEntry> MenuEntries { get; } = new List<MenuEntry>();

        public MenuScreen(string menuTitle)
        {
            this.menuTitle = menuTitle;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Example: entry 0 covers y 300–399 with its centre at 350, and entry 1 covers y 400–499
        /// with its centre at 450. This is why the tests tap (240, 350) and (240, 450).
        /// </summary>
        static Rectangle EntryRectangle(int index) => new Rectangle(0, 300 + index * 100, 480, 100);

        public override void HandleInput(InputState input)
        {
            PlayerIndex player;
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))
                OnCancel(player);

            // Only Pressed counts, so a finger held down (Moved) does not select again in later
            // frames.
            foreach (TouchLocation touch in input.TouchState)
                if (touch.State == TouchLocationState.Pressed)
                    for (int i = 0; i < MenuEntries.Count; i++)
                        if (EntryRectangle(i).Contains((int)touch.Position.X, (int)touch.Position.Y))
                        {
                            Music.Music.PlayMusic(Music.Music.MUSIC_BUTTON);
                            // The button sound plays before the handlers run. With no controlling
                            // player, PlayerIndex.One is passed.
                            MenuEntries[i].OnSelectEntry(ControllingPlayer ?? PlayerIndex.One);
                        }
        }

        protected virtual void OnCancel(PlayerIndex playerIndex) => ExitScreen();

        public override void Draw(GameTime gameTime)
        {
            ScreenManager.SpriteBatch.Begin();
            DrawCentered(menuTitle, 170, Color.Yellow);
            for (int i = 0; i < MenuEntries.Count; i++)
                DrawCentered(MenuEntries[i].Text, EntryRectangle(i).Center.Y, Color.White);
            ScreenManager.SpriteBatch.End();
        }

        void DrawCentered(string text, int y, Color color)
        {
            // Subtracting half the measured size from (240, y) centres the text across the
            // 480-pixel width and vertically on y.
            Vector2 position = new Vector2(240, y) - ScreenManager.Font.MeasureString(text) / 2;
            ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, text, position, color * TransitionAlpha);
        }
    }
}
