// Stand-in for the phone's touch screen and hardware Back button, which a desktop lacks: the left
// mouse button is the finger, held Escape is the Back button.
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;

namespace From1to50
{
    static class PhoneInput
    {
        static bool wasDown;
        static int id;

        public static TouchCollection GetTouches()
        {
            MouseState mouse = Mouse.GetState();
            bool down = mouse.LeftButton == ButtonState.Pressed;
            TouchLocationState state = down ? (wasDown ? TouchLocationState.Moved : TouchLocationState.Pressed)
                                            : TouchLocationState.Released;
            if (!down && !wasDown)
                return new TouchCollection();
            if (down && !wasDown)
                id++;
            wasDown = down;
            return new TouchCollection(new[] { new TouchLocation(id, state, new Vector2(mouse.X, mouse.Y)) });
        }

        public static GamePadState GetGamePadState(PlayerIndex player)
        {
            if (!Keyboard.GetState().IsKeyDown(Keys.Escape))
                return GamePad.GetState(player);
            // While Escape is held, the real pad is ignored and reads as only Back pressed.
            return new GamePadState(default, default, new GamePadButtons(Buttons.Back), default);
        }
    }
}
