/*
 * Each screen holds a transition position that runs from 1 (fully off) to 0 (fully on). Its
 * ScreenState is derived from that position on every Update, which ScreenManager calls with
 * whether a higher screen has focus or covers it. ExitScreen only sets a flag: the screen then
 * slides off over TransitionOffTime and removes itself from its manager. Subclasses override
 * LoadContent, HandleInput and Draw, and fade with TransitionAlpha.
 */
using System;
using Microsoft.Xna.Framework;

namespace From1to50
{
    // One layer of the game, such as a menu or the board, in the ScreenManager's stack.
    abstract class GameScreen
    {
        bool isExiting;
        bool otherScreenHasFocus;

        public TimeSpan TransitionOnTime { get; protected set; }
        public TimeSpan TransitionOffTime { get; protected set; }
        /// <summary>
        /// Starting at 1 makes a new screen fade in from fully off.
        /// </summary>
        public float TransitionPosition { get; private set; } = 1;
        public float TransitionAlpha => 1f - TransitionPosition;
        public ScreenState ScreenState { get; private set; }
        public bool IsPopup { get; protected set; }
        public ScreenManager ScreenManager { get; set; }
        public PlayerIndex? ControllingPlayer { get; set; }

        public bool IsActive => !otherScreenHasFocus && ScreenState <= ScreenState.Active;

        public virtual void LoadContent() { }

        public virtual void HandleInput(InputState input) { }

        public virtual void Draw(GameTime gameTime) { }

        public virtual void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            this.otherScreenHasFocus = otherScreenHasFocus;
            if (isExiting || coveredByOtherScreen)
            {
                bool moving = UpdateTransition(gameTime, TransitionOffTime, 1);
                // A covered screen that has finished sliding off becomes Hidden and stops being
                // drawn. An exiting one is removed instead, at that same point.
                ScreenState = moving || isExiting ? ScreenState.TransitionOff : ScreenState.Hidden;
                if (!moving && isExiting)
                    ScreenManager.RemoveScreen(this);
            }
            else
                ScreenState = UpdateTransition(gameTime, TransitionOnTime, -1) ? ScreenState.TransitionOn : ScreenState.Active;
        }

        // Moves TransitionPosition towards 0 (direction -1) or 1 (direction 1); true while on its way.
        bool UpdateTransition(GameTime gameTime, TimeSpan time, int direction)
        {
            // Example: with a 0.5 s time and a 60 Hz frame of about 16.7 ms, delta is about 0.033,
            // so the position crosses from 1 to 0 in 30 updates. A zero time gives delta 1, a jump
            // in a single update.
            float delta = time == TimeSpan.Zero ? 1 : (float)(gameTime.ElapsedGameTime.TotalMilliseconds / time.TotalMilliseconds);
            TransitionPosition = MathHelper.Clamp(TransitionPosition + delta * direction, 0, 1);
            return direction > 0 ? TransitionPosition < 1 : TransitionPosition > 0;
        }

        public void ExitScreen() => isExiting = true;
    }
}
