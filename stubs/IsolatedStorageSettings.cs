// Stand-in for the phone's settings store (System.IO.IsolatedStorage.IsolatedStorageSettings), which
// .NET lacks: the settings live in one file of the user's isolated storage, read at first use.
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace System.IO.IsolatedStorage
{
    public class IsolatedStorageSettings
    {
        const string FileName = "ApplicationSettings.xml";
        static IsolatedStorageSettings applicationSettings;
        readonly DataContractSerializer serializer = new DataContractSerializer(typeof(Dictionary<string, object>));
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        IsolatedStorageSettings()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
                if (store.FileExists(FileName))
                    using (Stream stream = store.OpenFile(FileName, FileMode.Open))
                        values = (Dictionary<string, object>)serializer.ReadObject(stream);
        }

        public static IsolatedStorageSettings ApplicationSettings => applicationSettings ??= new IsolatedStorageSettings();

        public object this[string key] { get => values[key]; set => values[key] = value; }

        public ICollection<string> Keys => values.Keys;

        /// <summary>
        /// In this stub only this call writes the file; the phone's own settings were also saved
        /// automatically when the application closed.
        /// </summary>
        public void Save()
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForAssembly())
            using (Stream stream = store.CreateFile(FileName))
                serializer.WriteObject(stream, values);
        }
    }
}
