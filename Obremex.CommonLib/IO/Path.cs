namespace Obremex.CommonLib.IO
{
    /// <summary>
    /// File path parts. Both '\' and '/' count as separators, so the Windows-style paths the
    /// program builds split the same on every system.
    /// </summary>
    public static class Path
    {
        /// <summary>
        /// Extension with its dot (".xlsx"), or "" when there is none.
        /// </summary>
        public static string getExtName(string filepath)
        {
            string name = getFullFileName(filepath);
            int pos = name.LastIndexOf('.');
            return pos < 0 ? "" : name.Substring(pos);
        }

        /// <summary>
        /// File name without folder and extension: "a\b\list.xls" gives "list".
        /// </summary>
        public static string getFileName(string filepath)
        {
            string name = getFullFileName(filepath);
            int pos = name.LastIndexOf('.');
            return pos < 0 ? name : name.Substring(0, pos);
        }

        /// <summary>
        /// File name with extension, without folder.
        /// </summary>
        public static string getFullFileName(string filepath)
        {
            if (filepath == null)
            {
                return "";
            }
            return filepath.Substring(lastSeparator(filepath) + 1);
        }

        /// <summary>
        /// Folder part without the trailing separator: "a\b\list.xls" gives "a\b".
        /// </summary>
        public static string getFolder(string filepath)
        {
            if (filepath == null)
            {
                return "";
            }
            int pos = lastSeparator(filepath);
            return pos < 0 ? "" : filepath.Substring(0, pos);
        }

        /// <summary>
        /// Creates the folder and its parents; true when it exists afterwards.
        /// </summary>
        public static bool createFolder(string folder)
        {
            try
            {
                System.IO.Directory.CreateDirectory(folder);
                return true;
            }
            catch (System.Exception ex)
            {
                App.Log.OutputException(ex);
                return false;
            }
        }

        private static int lastSeparator(string filepath)
        {
            return System.Math.Max(filepath.LastIndexOf('\\'), filepath.LastIndexOf('/'));
        }
    }
}
