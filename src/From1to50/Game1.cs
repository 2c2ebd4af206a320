/*
 * Builds the ScreenManager as a game component and opens the saved settings in the constructor,
 * before any screen exists. Once the graphics device is ready, LoadContent loads the sounds and
 * pushes the first two screens. The settings are saved again as the game exits, and Program.Main
 * runs the game and disposes it afterwards.
 */
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;

namespace From1to50
{
    // The game that the phone's runtime started: a 480x800 portrait screen showing the screens.
    class Game1 : Game
    {
        readonly ScreenManager screenManager;

        public Game1()
        {
            GraphicsDeviceManager graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 480;
            graphics.PreferredBackBufferHeight = 800;
            Content.RootDirectory = "Content";
            IsMouseVisible = true;
            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
            // This runs in the constructor, ahead of LoadContent, so the stored values are in
            // GameData.Data before any menu reads them.
            GameData.Data.Open(IsolatedStorageSettings.ApplicationSettings);
        }

        protected override void LoadContent()
        {
            Music.Music.LoadContent(Content);
            // The background is added first so it sits at the bottom of the stack and is drawn
            // before the main menu.
            screenManager.AddScreen(new BackgroundScreen(), null);
            screenManager.AddScreen(new MainMenuScreen(), null);
        }

        protected override void OnExiting(object sender, ExitingEventArgs args)
        {
            // Writing the settings here is what lets a later run read back BestScore, Music and
            // Shake.
            GameData.Data.Save(IsolatedStorageSettings.ApplicationSettings);
            base.OnExiting(sender, args);
        }
    }

    static class Program
    {
        static void Main()
        {
            using (Game1 game = new Game1())
                game.Run();
        }
    }
}
