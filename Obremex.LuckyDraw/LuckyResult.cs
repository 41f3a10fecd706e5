/*
 * Records the winners of one prize as a list of Goal entries. AddLuckyName scans the list and adds
 * a winner only if no existing entry is == to it. AddLuckyNames sends each entry of a list through
 * that same check.
 */
using System.Collections.Generic;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 中奖结果
    /// </summary>
    public class LuckyResult
    {
        public LuckyResult()
        {
            LuckyMans = new List<Goal>();
        }

        #region 属性

        public LuckyItem LuckyItem { get; set; }

        /// <summary>
        /// 中奖人
        /// </summary>
        public List<Goal> LuckyMans { get; set; }

        #endregion

        /// <summary>
        /// 添加中奖者（名字唯一）
        /// </summary>
        /// <param name="name"></param>
        public void AddLuckyName(Goal name)
        {
            foreach (Goal item in LuckyMans)
            {
                // The scan is linear, so adding n winners one by one costs about n²/2 comparisons;
                // a match returns without adding.
                if (item == name)
                {
                    return;
                }

            }
            LuckyMans.Add(name);
        }

        public void AddLuckyNames(List<Goal> names)
        {
            // A repeat inside names itself is also dropped, since each entry passes the same
            // check.
            foreach (Goal item in names)
            {
                AddLuckyName(item);
            }
        }
    }
}
