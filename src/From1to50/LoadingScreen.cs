/*
 * Load tells every current screen to exit and pushes a LoadingScreen that carries the next
 * screens. Its Draw notices the frame in which it is Active and alone in the manager. Its next
 * Update then removes it, adds the waiting screens with its controlling player and resets the
 * game's elapsed time. Draw does this check in every frame; only the "Loading..." text depends on
 * loadingIsSlow.
 */
using System;
using Microsoft.Xna.Framework;

namespace From1to50
{
    // Takes every shown screen off, then puts the next screens on; says "Loading..." when that is slow.
    class LoadingScreen : GameScreen
    {
        readonly bool loadingIsSlow;
        readonly GameScreen[] screensToLoad;
        bool otherScreensAreGone;

        /// <summary>
        /// The constructor is private, so a loading screen comes only from Load. TransitionOffTime
        /// stays zero.
        /// </summary>
        LoadingScreen(bool loadingIsSlow, GameScreen[] screensToLoad)
        {
            this.loadingIsSlow = loadingIsSlow;
            this.screensToLoad = screensToLoad;
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
        }

        public static void Load(ScreenManager screenManager, bool loadingIsSlow, PlayerIndex? controllingPlayer, params GameScreen[] screensToLoad)
        {
            // The background is told to exit too, so screensToLoad must bring back anything that
            // should stay underneath.
            foreach (GameScreen screen in screenManager.GetScreens())
                screen.ExitScreen();
            screenManager.AddScreen(new LoadingScreen(loadingIsSlow, screensToLoad), controllingPlayer);
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);
            if (otherScreensAreGone)
            {
                // Removing itself before adding keeps the new screens at the top of the stack, in
                // the order given.
                ScreenManager.RemoveScreen(this);
                foreach (GameScreen screen in screensToLoad)
                    ScreenManager.AddScreen(screen, ControllingPlayer);
                // Keeps the time spent adding and loading the new screens out of the next update's
                // elapsed time, so their transitions and timers do not jump.
                ScreenManager.Game.ResetElapsedTime();
            }
        }

        // Loading starts in the update after the frame that showed this screen alone.
        public override void Draw(GameTime gameTime)
        {
            // A count of one means every other screen has finished sliding off and removed itself.
            if (ScreenState == ScreenState.Active && ScreenManager.GetScreens().Length == 1)
                otherScreensAreGone = true;
            if (!loadingIsSlow)
                return;
            ScreenManager.SpriteBatch.Begin();
            ScreenManager.SpriteBatch.DrawString(ScreenManager.Font, "Loading...", new Vector2(160, 600), Color.White * TransitionAlpha);
            ScreenManager.SpriteBatch.End();
        }
    }
}
