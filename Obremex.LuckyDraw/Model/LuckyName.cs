/*
 * One entry of the LuckyName table, with a group id that starts at -1, picture fields that start
 * empty, and a picture file path built under the app root.
 */
using System;

namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// 名字
    /// </summary>
    public class LuckyName
    {
        public static string TableName = "LuckyName";
        
        public int Id;
        public string ShowName;
        public int GroupId;
        public string PictureName;
        public string PicturePath;
        
        /// <summary>
        /// 是否固定到奖品
        /// </summary>
        public bool isFixed {get;set;}

        public LuckyName()
        {
            GroupId = -1;
            PictureName = "";
            PicturePath = "";
        }

        public IDisposable image {
            get;
            set;
        }

        public string ImageFilePath {
            get {
                // A PicturePath of a.jpg gives the root path followed by \NameImages\a.jpg.
                return string.Format("{0}\\NameImages\\{1}", BaseLib.BaseGlobal.RootPath, PicturePath);
            }
        }
    }
}
