/*
 * Loads three sound effects into reusable instances and plays them by index when the shared music
 * setting is on. LoadContent must run before PlayMusic, because the instance slots start null.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace From1to50.Music
{
    class Music
    {
        static SoundEffect[] NameMusic = new SoundEffect[3];
        static SoundEffectInstance[] Effect = new SoundEffectInstance[3];

        /// <summary>
        /// Each index matches the asset path at the same position in fileName.
        /// </summary>
        public const int MUSIC_BUTTON = 0;
        public const int MUSIC_O= 1;
        public const int MUSIC_X = 2;

        static string[] fileName = new string[] 
        {
            "Music\\button",
            "Music\\o",
            "Music\\x"
        };

        public static void LoadContent(ContentManager content)
        {
            for (int i = 0; i < fileName.Length; i++)
            {
                NameMusic[i] = content.Load<SoundEffect>(fileName[i]);
                Effect[i] = NameMusic[i].CreateInstance();  //产生3D声音
                Effect[i].Apply3D(new AudioListener(), new AudioEmitter());
            }
        }

        public static void PlayMusic(int index)
        {
            // Sounds are skipped when Data.Music is false; an index outside 0 to 2 throws.
            if(GameData.Data.Music)
            Effect[index].Play();
        }
    }
}
