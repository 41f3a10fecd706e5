using System;
using System.IO;

namespace Obremex.CommonLib.IO
{
    public static class Folder
    {
        /// <summary>
        /// Copies the folder with all its files and subfolders into folderTo (created if needed),
        /// overwriting files already there. A folderTo inside folderFrom is not copied into itself.
        /// </summary>
        public static bool Copy(string folderFrom, string folderTo)
        {
            try
            {
                copy(new DirectoryInfo(folderFrom), new DirectoryInfo(folderTo).FullName);
                return true;
            }
            catch (Exception ex)
            {
                App.Log.OutputException(ex);
                return false;
            }
        }

        private static void copy(DirectoryInfo from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (FileInfo file in from.GetFiles())
            {
                file.CopyTo(System.IO.Path.Combine(to, file.Name), true);
            }
            foreach (DirectoryInfo sub in from.GetDirectories())
            {
                if (samePath(sub.FullName, to))
                {
                    continue;
                }
                copy(sub, System.IO.Path.Combine(to, sub.Name));
            }
        }

        private static bool samePath(string a, string b)
        {
            return a.Replace('\\', '/').TrimEnd('/') == b.Replace('\\', '/').TrimEnd('/');
        }
    }
}
