/*
 * Shows the running round time and the stored best time as two labelled rows, and advances the
 * time on each Update. Its font comes from GameplayScreen.ScoreFont, which must be loaded before
 * construction.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input.Touch;
using From1to50.Enum;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Audio;
using System.Windows;



namespace From1to50.Sprites
{
    class Score:Sprite
    {
        public Score():base()
        {
            Text = "Time Score";
            Font = GameplayScreen.ScoreFont;
            Position = new Vector2(300, 100);
        }


        public float time = 0.0f;
        float elapsed = 0.0f;
        public override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.DrawString(Font, Text, Position, Color.Red,0.0f,new Vector2(0, 0),1.0f,SpriteEffects.None,1.0f);

            // Values sit at Position plus Size from their labels; the best-time row is 50 pixels
            // lower.
            spriteBatch.DrawString(Font,(time).ToString(), Position + Size, Color.LightYellow,0.0f,new Vector2(0, 0),1.0f,SpriteEffects.None,1.0f);

            spriteBatch.DrawString(Font, "Best Score", Position +new Vector2(0,50), Color.RoyalBlue, 0.0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1.0f);

            spriteBatch.DrawString(Font, GameData.Data.BestScore.ToString(), Position + Size+new Vector2(0,50), Color.LightYellow, 0.0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1.0f);
        }

        public override void Update(GameTime gameTime)
        {
            elapsed += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
            // Truncates to hundredths: 12.3456 seconds gives 1234.56, cast to 1234, shown as
            // 12.34.
            time = (int)(elapsed * 100) / 100f;
        }
    }
}
