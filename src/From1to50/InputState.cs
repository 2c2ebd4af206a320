using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace From1to50
{
    // The game pads and touches of this and the last update.
    class InputState
    {
        /// <summary>
        /// Indices 0 to 3 are cast to PlayerIndex.One to Four.
        /// </summary>
        public const int MaxInputs = 4;

        public readonly GamePadState[] CurrentGamePadStates = new GamePadState[MaxInputs];
        public readonly GamePadState[] LastGamePadStates = new GamePadState[MaxInputs];
        public TouchCollection TouchState;

        public void Update()
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                // The old state must be copied before the new one is read, or IsNewButtonPress
                // would compare a state with itself.
                LastGamePadStates[i] = CurrentGamePadStates[i];
                CurrentGamePadStates[i] = PhoneInput.GetGamePadState((PlayerIndex)i);
            }
            // Touches keep no last state; each touch's own state tells a new press from a held
            // finger.
            TouchState = PhoneInput.GetTouches();
        }

        // Whether the button is down now and was up in the last update, for the given player or any when null.
        public bool IsNewButtonPress(Buttons button, PlayerIndex? controllingPlayer, out PlayerIndex playerIndex)
        {
            for (int i = 0; i < MaxInputs; i++)
            {
                playerIndex = (PlayerIndex)i;
                if ((controllingPlayer == null || controllingPlayer == playerIndex) &&
                    CurrentGamePadStates[i].IsButtonDown(button) && LastGamePadStates[i].IsButtonUp(button))
                    return true;
            }
            // An out parameter must be set, so a false result still reports player one; callers
            // ignore it then.
            playerIndex = PlayerIndex.One;
            return false;
        }
    }
}
