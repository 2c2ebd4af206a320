/*
 * Runs one round of the game: boxes numbered 1 to 25 are shuffled into 25 slots, and each box that
 * goes away is replaced in its slot by a random number from 26 to 50 until that pool is empty.
 * Touch input marks the box holding the expected number. Update removes dead boxes, advances that
 * number and, past 50, compares the Score time with Data.BestScore and shows a message box. Fonts,
 * the content manager and textures are static and loaded once, then shared by every instance and
 * by sprites such as Score.
 */
#region Using Statements
using System;
using System.Threading;

using Microsoft.Devices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;
using Microsoft.Xna.Framework.Media;
using From1to50.Sprites;
using System.Collections.Generic;
#endregion

namespace From1to50
{
    /// <summary>
    /// This screen implements the actual game logic.
    /// </summary>
    class GameplayScreen : GameScreen
    {
        #region Fields

        private static ContentManager content;
        public static SpriteFont NextFont;
        public static SpriteFont BoxFont;
        public static SpriteFont ScoreFont;
        private Next next;
        Random random = new Random();
        List<Box> boxes = new List<Box>();
        private  Score score;
        /// <summary>
        /// The number the player must touch next; it starts at 1 and passes 50 once the round is
        /// over.
        /// </summary>
        private int next_num = 1;

        /// <summary>
        /// Seconds since the last box was removed or the screen started; at 2.9 the expected box is
        /// flagged as a hint.
        /// </summary>
        private float HintTime=0.0f;
        VibrateController vc=VibrateController.Default;
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public GameplayScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(1.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }


        public override void LoadContent()
        {           
            // Textures live in a static dictionary whose Add throws on a repeated name, so loading
            // happens only for the first instance.
            if(!isLoaded)
             Load();

            // The one-second pause blocks the calling thread; ResetElapsedTime then keeps the
            // pause and the loading out of the next frame's elapsed time, so Score and HintTime do
            // not jump.
            System.Threading.Thread.Sleep(1000);

            ScreenManager.Game.ResetElapsedTime();

            // Must follow Load, since the Next and Score constructors run here and Score reads
            // ScoreFont.
            InitGame();
        }


        /// <summary>
        /// Pool of numbers not yet placed on the board; it holds 1 to 25 while shuffling and 26 to
        /// 50 afterwards.
        /// </summary>
        List<int> numbersLeft=new List<int>();
        private void InitGame()
        {             
            next = new Next();
            score = new Score();

            for (int i = 0; i <  25; i++)
            {
                numbersLeft.Add(1+i);  
            }          
            // Fills slots 0 to 24 with random picks from the pool until it is empty; for example,
            // picking x = 7 first puts number 8 in slot 0.
            for (int i = 0; numbersLeft.Count !=0; i++)
            {
                int x = random.Next(0, numbersLeft.Count);               
                boxes.Add(new Box(numbersLeft[x], i));
                numbersLeft.RemoveAt(x);
            }
            for (int i = 0; i < 25; i++)
            {
                numbersLeft.Add(26 + i);
            }
        }


        static bool isLoaded;
        public static void LoadTexture(string name, string filename)
        {
            textures.Add(name, content.Load<Texture2D>(filename));
        }

        public static Texture2D GetTexture(string name)
        {
            return textures[name];
        }

        public static Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();
        private void Load()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");            

             NextFont = content.Load<SpriteFont>("Font\\nextfont");
             BoxFont = content.Load<SpriteFont>("Font\\boxfont");
             ScoreFont = content.Load<SpriteFont>("Font\\scorefont");
             LoadTexture("back", "Texture\\back");
             LoadTexture("sprite_box", "Texture\\sprite_box");
             LoadTexture("highscoreback", "Texture\\highscoreback"); 
             isLoaded = true;
        }


        #endregion

        #region Update and Draw

        /// <summary>
        /// Updates the state of the game. This method checks the GameScreen.IsActive
        /// property, so the game will stop updating when another screen is active,
        /// or if you tab away to a different application.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);            
            // Accumulates even when the screen is not active, unlike the timer in Score.
            HintTime += (float)gameTime.ElapsedGameTime.TotalSeconds;

            if (IsActive)
            {
                for (int i = 0; i < boxes.Count; i++)
                {
                    boxes[i].Update(gameTime);

                    // Once no box has been removed for 2.9 seconds, the box showing next_num gets
                    // its Hint flag.
                    if (HintTime >=  2.9f)
                    {
                        if (boxes[i].Num == next_num)
                        {
                            boxes[i].Hint = true;
                        }
                    }                    
                    // A dead box is replaced in the same slot by a random number from the pool;
                    // once all of 26 to 50 are used, the slot stays empty.
                    if (!boxes[i].IsLive)
                    {
                        if (numbersLeft.Count > 0)
                        {
                            int x = random.Next(0, numbersLeft.Count);
                            boxes.Add(new Box(numbersLeft[x], boxes[i].Index));
                            numbersLeft.RemoveAt(x);
                        }
                        // Each removed box advances the expected number by one and updates the
                        // Next display.
                        next_num++;
                        next.SetNext(next_num);
                        // Reached after the fiftieth removal; a lower time beats the stored best,
                        // and an equal one ties it.
                        if (next_num > 50)
                        {                           
                            string s="j";

                             if (score.time < GameData.Data.BestScore)
                             {
                                 s = "Very good,New Record!";
                                 GameData.Data.BestScore = score.time;
                             }
                             else if (score.time == GameData.Data.BestScore)
                             {
                                 s = "The same person?";
                             }
                             else
                             {
                                 s = "Meet the bottleneck?";
                             }

                            ScreenManager.AddScreen(new MessageBoxScreen(s), PlayerIndex.One);
                                                       
                        }
                        // The replacement was appended at the end, so removing index i and
                        // stepping back one keeps the loop from skipping the box that shifts into
                        // i, while the new box is still updated later in this pass.
                        boxes.RemoveAt(i);
                        i--;
                        HintTime = 0.0f;
                    }
                }

                
                // Next and Score advance only while the screen is active, so the round time pauses
                // when another screen covers it.
                next.Update(gameTime);
                score.Update(gameTime);                
            }
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Lets the game respond to player input. Unlike the Update method,
        /// this will only be called when the gameplay screen is active.
        /// </summary>
        public override void HandleInput(InputState input)
        {
            if (input == null)
                throw new ArgumentNullException("input");

             PlayerIndex player;
            // Back returns to the menu through a loading screen; otherwise only touches that just
            // began are checked.
            if (input.IsNewButtonPress(Buttons.Back, ControllingPlayer, out player))

            {
                LoadingScreen.Load(ScreenManager,  false, ControllingPlayer,
                                   new BackgroundScreen(),
                                   new MainMenuScreen()
                                   );
            }
            else
            {
                
                foreach (TouchLocation finger in input.TouchState)
                {                    
                    if (finger.State == TouchLocationState.Pressed)
                    {
                        foreach (Box box in boxes)
                        {
                            if (box.HitRectangle.Contains(new Point((int)(finger.Position.X), (int)(finger.Position.Y))))
                            {                                
                                // A correct touch sets RightDown with a 100 ms vibration and the o
                                // sound; a wrong one gives a 300 ms vibration and the x sound.
                                // Vibration depends on Data.Shake.
                                if (box.Num == next_num)
                                {
                                    box.RightDown = true;
                                    if(GameData.Data.Shake)
                                    vc.Start(TimeSpan.FromMilliseconds(100));
                                    Music.Music.PlayMusic(Music.Music.MUSIC_O);
                                }
                                else
                                {
                                     if(GameData.Data.Shake)
                                    vc.Start(TimeSpan.FromMilliseconds(300));
                                     Music.Music.PlayMusic(Music.Music.MUSIC_X);
                                }
                            }
                        }
                    }
                }               
              
            }
        }

        #endregion

        #region Draw



        /// <summary>
        /// Draws the gameplay screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            this.ScreenManager.GraphicsDevice.Clear(ClearOptions.Target,
                                               Color.CornflowerBlue, 0, 0);
            SpriteBatch spriteBatch = this.ScreenManager.SpriteBatch;
            Viewport viewport = this.ScreenManager.GraphicsDevice.Viewport;


            spriteBatch.Begin();

            // The background is stretched over the whole viewport before the boxes and labels are
            // drawn on top.
            spriteBatch.Draw(GetTexture("back"), new Rectangle(0, 0, viewport.Width, viewport.Height), Color.White);


          

            foreach (Box box in boxes)
            {    
                box.Draw(spriteBatch);                
            }
            next.Draw(spriteBatch);
            score.Draw(spriteBatch);

            spriteBatch.DrawString(NextFont,  "I'm Jordan , email:jordan@mail.example", new Vector2(20, 760),Color.ForestGreen);

            spriteBatch.End();
            if (TransitionPosition > 0)
                this.ScreenManager.FadeBackBufferToBlack(1f - TransitionAlpha);
        }

        #endregion
    }
}
