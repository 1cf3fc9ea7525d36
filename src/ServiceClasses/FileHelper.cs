using System;
using System.IO;

namespace TaskOrganizer.ServiceClasses
{
    public static class FileHelper
    {
        /// <summary>The user's application data folder of the given name, created if missing.</summary>
        public static string GetAppDataFolder(string name)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), name);
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>Deletes the file when it exists.</summary>
        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
