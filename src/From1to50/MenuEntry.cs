/*
 * Holds one menu line's text and an event. MenuScreen calls OnSelectEntry on a tap, which passes
 * the player index to the handlers of Selected; with no handler, nothing happens.
 */
using System;
using Microsoft.Xna.Framework;

namespace From1to50
{
    // One line of a MenuScreen; a tap on it raises Selected.
    class MenuEntry
    {
        public string Text { get; set; }

        public event EventHandler<PlayerIndexEventArgs> Selected;

        public MenuEntry(string text)
        {
            Text = text;
        }

        public void OnSelectEntry(PlayerIndex playerIndex)
        {
            Selected?.Invoke(this, new PlayerIndexEventArgs { PlayerIndex = playerIndex });
        }
    }

    class PlayerIndexEventArgs : EventArgs
    {
        public PlayerIndex PlayerIndex { get; set; }
    }
}
