/*
 * Drives the real Game1 frame by frame inside xUnit. The static game's first frame puts the
 * background and main menu in place, and each test's constructor resets the stack to those two
 * screens and the stored Data values. Input is handed straight to the top screen's HandleInput,
 * followed by one frame. Private fields of GameplayScreen are read by reflection to check the
 * board, the next number, the score and the hint. VibrateController here prints each vibration, so
 * one test captures standard output to see the vibrations.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Reflection;
using From1to50.GameData;
using From1to50.Sprites;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Xunit;

// The game's OpenGL context belongs to one thread: all tests run on it.
[assembly: CollectionBehavior(MaxParallelThreads = 1)]

namespace From1to50.Tests
{
    // Steps the one Game1 of this process; input goes to the top screen, as the ScreenManager hands it.
    public class GameTests
    {
        static readonly Game1 game = new Game1();
        /// <summary>
        /// Static fields are initialised in textual order, so the game exists before this first
        /// frame runs. The screens present after that frame are kept for the start-up test.
        /// </summary>
        static readonly GameScreen[] startScreens = Step(1);
        static ScreenManager Manager => (ScreenManager)game.Components[0];
        static GameScreen Top => Manager.GetScreens().Last();

        public GameTests()
        {
            // GetScreens returns a copy, so removing screens inside this loop does not change what
            // it walks.
            foreach (GameScreen screen in Manager.GetScreens())
                Manager.RemoveScreen(screen);
            Manager.AddScreen(new BackgroundScreen(), null);
            Manager.AddScreen(new MainMenuScreen(), null);
            // A high stored best, so a game finished in these tests sets a new record.
            Data.BestScore = 999f;
            Data.Music = Data.Shake = true;
        }

        static GameScreen[] Step(int frames)
        {
            for (int i = 0; i < frames; i++)
                game.RunOneFrame();
            return Manager.GetScreens();
        }

        static void Send(InputState input, Buttons buttons = 0)
        {
            // Only player one's current pad state is set and the last states stay default, so any
            // button given here counts as a new press. The default 0 means no button.
            input.CurrentGamePadStates[0] = new GamePadState(default, default, new GamePadButtons(buttons), default);
            // Input goes straight to the top screen, outside ScreenManager's own input pass. The
            // frame that follows lets transitions, removals and additions take effect.
            Top.HandleInput(input);
            Step(1);
        }

        /// <summary>
        /// A fresh InputState holding one Pressed touch, which menus and the message box treat as a
        /// new tap.
        /// </summary>
        static void Tap(float x, float y) => Send(new InputState { TouchState = new TouchCollection(new[] { new TouchLocation(1, TouchLocationState.Pressed, new Vector2(x, y)) }) });

        static void Back() => Send(new InputState(), Buttons.Back);

        static T Await<T>()
        {
            // Steps up to 300 frames waiting for a T on top, then fails if none has appeared.
            for (int i = 0; i < 300 && !(Top is T); i++)
                Step(1);
            return Assert.IsType<T>(Top);
        }

        /// <summary>
        /// Reads a private instance field by name, so the names given must match the fields of the
        /// object passed.
        /// </summary>
        static T Field<T>(object owner, string name) => (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        static GameplayScreen Play()
        {
            // (240, 350) is the centre of the first main-menu entry.
            Tap(240, 350);
            Assert.IsType<LoadingScreen>(Top);
            return Await<GameplayScreen>();
        }

        static List<Box> Boxes(GameplayScreen gameplay) => Field<List<Box>>(gameplay, "boxes");

        static Box TapBox(GameplayScreen gameplay, int num)
        {
            // Single fails unless the number is on the board exactly once.
            Box box = Boxes(gameplay).Single(b => b.Num == num);
            Tap(box.HitRectangle.Center.X, box.HitRectangle.Center.Y);
            return box;
        }

        [Fact]
        public void StartShowsTheMainMenuOverTheBackground()
        {
            Assert.IsType<BackgroundScreen>(startScreens[0]);
            Assert.Equal(new[] { "Play Game", "Options" }, Assert.IsType<MainMenuScreen>(startScreens[1]).MenuEntries.Select(e => e.Text));
        }

        [Fact]
        public void PlayGameLoadsABoardOf1To25()
        {
            GameplayScreen gameplay = Play();
            Step(1);
            Assert.Equal(Enumerable.Range(1, 25), Boxes(gameplay).Select(b => b.Num).OrderBy(n => n));
            Assert.Equal("Next: 1", Field<Next>(gameplay, "next").Text);
            Assert.True(Field<Score>(gameplay, "score").time > 0);
        }

        [Fact]
        public void TapsVibrateAndOnlyTheNextNumberGoesForOneFrom26To50()
        {
            GameplayScreen gameplay = Play();
            StringWriter output = new StringWriter();
            // Captures what VibrateController prints, one line per vibration.
            Console.SetOut(output);
            TapBox(gameplay, 2);
            Data.Shake = false;
            TapBox(gameplay, 2);
            Data.Shake = true;
            int index = TapBox(gameplay, 1).Index;
            // The first wrong tap on 2 vibrates 300 ms, the wrong tap with Shake off prints
            // nothing, and the right tap on 1 vibrates 100 ms.
            Assert.Equal("vibrate 300 ms\nvibrate 100 ms\n", output.ToString());
            // The cell that held 1 now holds a number from 26 to 50.
            Assert.InRange(Boxes(gameplay).Single(b => b.Index == index).Num, 26, 50);
            Assert.Equal("Next: 2", Field<Next>(gameplay, "next").Text);
        }

        [Fact]
        public void TheNextBoxIsHintedAfter2_9Seconds()
        {
            GameplayScreen gameplay = Play();
            // At 60 updates a second, 175 frames are about 2.92 s, just past 2.9 s.
            Step(175);
            Assert.Equal(new[] { 1 }, Boxes(gameplay).Where(b => b.Hint).Select(b => b.Num));
            Assert.InRange(Field<float>(gameplay, "HintTime") - Field<Score>(gameplay, "score").time, 0f, 0.02f);
        }

        [Fact]
        public void FiftyRightTapsEndTheGameWithANewRecord()
        {
            GameplayScreen gameplay = Play();
            for (int num = 1; num <= 50; num++)
                TapBox(gameplay, num);
            Assert.Equal("Very good,New Record!", Field<string>(Await<MessageBoxScreen>(), "message"));
            Assert.InRange(Data.BestScore, 0.5f, Field<Score>(gameplay, "score").time);
            // Any tap closes the message box, leaving the board on top again.
            Tap(0, 0);
            Assert.IsType<GameplayScreen>(Top);
        }

        [Fact]
        public void BackDuringAGameReturnsToTheMainMenu()
        {
            Play();
            Back();
            // Back on the board goes through a LoadingScreen rather than straight to the menu.
            Assert.IsType<LoadingScreen>(Top);
            Await<MainMenuScreen>();
        }

        [Fact]
        public void OptionsToggleMusicAndShake()
        {
            // (240, 450) is the centre of the second main-menu entry.
            Tap(240, 450);
            OptionsMenuScreen options = Assert.IsType<OptionsMenuScreen>(Top);
            Tap(240, 350);
            Tap(240, 450);
            Assert.Equal(new[] { "Music: off", "Shake: off" }, options.MenuEntries.Select(e => e.Text));
            Assert.False(Data.Music || Data.Shake);
            // Back cancels Options, which slides off for 0.5 s before the main menu is on top
            // again.
            Back();
            Await<MainMenuScreen>();
        }

        [Fact]
        public void BackOnTheMainMenuExitsAndTheNextRunKeepsTheSettings()
        {
            bool exited = false;
            game.Exiting += (sender, e) => exited = true;
            Data.BestScore = 12.34f;
            Data.Music = Data.Shake = false;
            // The test expects this Back to raise Exiting; Game1.OnExiting saves Data first.
            Back();
            Assert.True(exited);
            // The values in memory are overwritten, so the check below can pass only from what was
            // read back.
            Data.BestScore = 999f;
            Data.Music = Data.Shake = true;
            // A fresh instance built through the private constructor reads the saved file again
            // instead of reusing the cached ApplicationSettings.
            Data.Open((IsolatedStorageSettings)Activator.CreateInstance(typeof(IsolatedStorageSettings), true));
            Assert.Equal((12.34f, false, false), (Data.BestScore, Data.Music, Data.Shake));
        }
    }
}
