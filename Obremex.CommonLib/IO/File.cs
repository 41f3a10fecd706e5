using System;
using System.IO;
using System.Text;

namespace Obremex.CommonLib.IO
{
    public static class File
    {
        /// <summary>
        /// Whole text of the file (UTF-8 unless it has another byte order mark); "" when it is
        /// missing.
        /// </summary>
        public static string readEntireFileContent(string filepath)
        {
            return readEntireFileContent(filepath, Encoding.UTF8);
        }

        public static string readEntireFileContent(string filepath, Encoding encoding)
        {
            if (!System.IO.File.Exists(filepath))
            {
                return "";
            }
            return System.IO.File.ReadAllText(filepath, encoding);
        }

        /// <summary>
        /// The file's bytes; an empty stream when the file is missing.
        /// </summary>
        public static MemoryStream readEntireFileContent4Stream(string filepath)
        {
            if (!System.IO.File.Exists(filepath))
            {
                return new MemoryStream();
            }
            return new MemoryStream(System.IO.File.ReadAllBytes(filepath));
        }

        /// <summary>
        /// Replaces the file with content in UTF-8; false when it cannot be written.
        /// </summary>
        public static bool WriteFileContent(string filepath, string content)
        {
            return WriteFileContent(filepath, content, Encoding.UTF8, false);
        }

        public static bool WriteFileContent(string filepath, string content, Encoding encoding, bool append)
        {
            try
            {
                string folder = Path.getFolder(filepath);
                if (folder.Length > 0)
                {
                    Directory.CreateDirectory(folder);
                }
                if (append)
                {
                    System.IO.File.AppendAllText(filepath, content, encoding);
                }
                else
                {
                    System.IO.File.WriteAllText(filepath, content, encoding);
                }
                return true;
            }
            catch (Exception ex)
            {
                App.Log.OutputException(ex);
                return false;
            }
        }
    }
}
