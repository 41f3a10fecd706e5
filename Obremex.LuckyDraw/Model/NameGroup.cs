/*
 * One row of the NameGroup table: its id and group name.
 */
namespace Obremex.LuckyDraw.Model
{
    /// <summary>
    /// 名单分组
    /// </summary>
    public class NameGroup
    {
        public static string TableName = "NameGroup";

        public int Id;
        public string GroupName;
    }
}
