/*
 * Plain record for one grouped key/value setting with a remark, plus its table name.
 */
using Obremex.CommonLib.Util;

namespace BaseLib.Model
{
    public class Setting
    {
        public static string TableName = "setting";

        public int Id;
        public string GroupCode;
        public string Key;
        public string Value;
        public string Remark;
    }
}
