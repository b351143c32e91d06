using System.IO;
using UnityEngine;

namespace SwitchSaveData
{
    /// <summary>
    /// Reads and writes save files by name in Application.persistentDataPath.
    /// </summary>
    public static class SaveDataManager
    {
        /// <summary>
        /// False when there is no such file or it can't be read; data is then left as it was.
        /// </summary>
        public static bool Load(ref string data, string filename)
        {
            string path = Path.Combine(Application.persistentDataPath, filename);
            if (!File.Exists(path))
            {
                return false;
            }
            try
            {
                data = File.ReadAllText(path);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        public static void Save(string data, string filename)
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(Path.Combine(Application.persistentDataPath, filename), data);
        }
    }
}
