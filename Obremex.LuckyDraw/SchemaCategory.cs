/*
 * Plain category record that pairs a Number string with a Name string, with no behaviour.
 */
namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 名单的分类
    /// </summary>
    public class SchemaCategory
    {

        #region property

        public string Number { get; set; }

        public string Name { get; set; }

        #endregion
    }
}
