/*
 * Each of the two entries flips one flag of GameData.Data and then rewrites both labels from the
 * current flags, so the labels follow the stored values.
 */
namespace From1to50
{
    // Turns the sounds (Data.Music) and the vibration (Data.Shake) on and off.
    class OptionsMenuScreen : MenuScreen
    {
        /// <summary>
        /// Text starts as null and is filled in by SetMenuEntryText in the constructor, before
        /// either entry is added.
        /// </summary>
        readonly MenuEntry musicMenuEntry = new MenuEntry(null);
        readonly MenuEntry shakeMenuEntry = new MenuEntry(null);

        public OptionsMenuScreen()
            : base("Options")
        {
            SetMenuEntryText();
            // Example: tapping y 350 and then y 450 with both flags on gives "Music: off" and
            // "Shake: off".
            musicMenuEntry.Selected += (sender, e) => { GameData.Data.Music = !GameData.Data.Music; SetMenuEntryText(); };
            shakeMenuEntry.Selected += (sender, e) => { GameData.Data.Shake = !GameData.Data.Shake; SetMenuEntryText(); };
            MenuEntries.Add(musicMenuEntry);
            MenuEntries.Add(shakeMenuEntry);
        }

        void SetMenuEntryText()
        {
            musicMenuEntry.Text = "Music: " + (GameData.Data.Music ? "on" : "off");
            shakeMenuEntry.Text = "Shake: " + (GameData.Data.Shake ? "on" : "off");
        }
    }
}
