/*
 * Keeps the best time and the music and vibration switches as static state read across the game,
 * and copies them to and from isolated storage settings.
 */
using System.IO.IsolatedStorage;

namespace From1to50.GameData
{
    class Data
    {
        /// <summary>
        /// Starts at 999, so any finished round under 999 seconds counts as a new record.
        /// </summary>
        public static float BestScore = 999f;
        public static bool Music = true;
        public static bool Shake = true;

        public static void Save(IsolatedStorageSettings settings)
        {
            settings["Level"] = BestScore;
            settings["Music"] = Music;
            settings["Shake"] = Shake;
            settings.Save();
        }
     
        public static void Open(IsolatedStorageSettings settings)
        {
            // Only keys present in storage are read, so missing ones keep their defaults.
            foreach (string key in settings.Keys)        //读取存储的数据中的数据
            {
                if (key == "Level")
                    BestScore = (float)settings[key];
                else if (key == "Music")
                {
                    Music = (bool)settings["Music"];
                }
                else if (key == "Shake")
                {
                    Shake = (bool)settings["Shake"];
                }
            }
        }
    }
}
