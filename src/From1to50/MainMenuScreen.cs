#region Using Statements
using Microsoft.Xna.Framework;
#endregion

namespace From1to50
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Initialization

        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public MainMenuScreen()
            : base("Main Menu")
        {
            // Create our menu entries.
            
            MenuEntry playGameMenuEntry = new MenuEntry("Play Game");
            // Each entry raises Selected when chosen; the handlers below decide what happens.
            MenuEntry optionsMenuEntry = new MenuEntry("Options");

            // Hook up menu event handlers.
            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(playGameMenuEntry);
            // The order of adding sets the order the entries are shown in.
            MenuEntries.Add(optionsMenuEntry);
        }


        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Each game gets a new GameplayScreen, so the board, target number and timer always
            // start fresh. Fonts and textures stay loaded from the first time.
            LoadingScreen.Load(ScreenManager, true, e.PlayerIndex, new GameplayScreen());
        }

        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Options goes on top of this menu instead of replacing it.
            ScreenManager.AddScreen(new OptionsMenuScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// When the user cancels the main menu, exit the game.
        /// </summary>
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Cancelling at the top-level menu quits the application.
            ScreenManager.Game.Exit();
        }


        #endregion
    }
}
