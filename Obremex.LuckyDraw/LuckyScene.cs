/*
 * Scene subclass that carries the state of a draw in progress: the collected LuckyName entries,
 * white and black name lists, the current and parent prize, run status and whether the roll area
 * shows winners. Reset and AddLuckyName keep the entry list free of repeats. ExceptLuckyMans walks
 * the global schema manager's results for prizes that forbid repeat wins. CountLayout and
 * generateNames are virtual hooks that are empty here.
 */
using System.Collections.Generic;
using Obremex.LuckyDraw.Model;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 【BLL层】
    /// 检验结果集的场景
    /// </summary>
    public class LuckyScene : Scene
    {
        public bool IsGenerateResult;

        public LuckyScene()
        {
            // Only Luckys is created here; WhiteNames and BlackNames stay null until something
            // assigns them.
            Luckys = new List<LuckyName>();
        }
        #region 属性
        /// <summary>
        /// 测试结果集
        /// </summary>
        public List<LuckyName> Luckys { get; set; }

        /// <summary>
        /// 清空所有中奖者
        /// </summary>
        public void Reset()
        {
            // Clears the list in place, so any other holder of this same list sees it emptied too.
            Luckys.Clear();
        }
        /// <summary>
        /// 添加中奖者（姓名唯一）
        /// </summary>
        /// <param name="name"></param>
        public void AddLuckyName(LuckyName name)
        {
            foreach(LuckyName item in Luckys)
            {
                // Same linear duplicate check as LuckyResult.AddLuckyName, using the == operator
                // on LuckyName.
                if(item==name)
                {
                    return;
                }

            }
            Luckys.Add(name);
        }
        /// <summary>
        /// 白名单
        /// </summary>
        public List<string> WhiteNames { get; set; }
        /// <summary>
        /// 黑名单
        /// </summary>
        public List<string> BlackNames { get; set; }

        /// <summary>
        /// 正在中的奖项
        /// </summary>
        public LuckyItem item { get; set; }

        /// <summary>
        /// 当前的运行中状态
        /// </summary>
        public LuckyRunStatus Status { get; set; }
        /// <summary>
        /// 滚动区域的状态，true为要显示中奖的人，false为为显示滚动的姓名
        /// </summary>
        public bool IsShowLuckyItem { get; set; }
        /// <summary>
        /// 父奖项
        /// </summary>
        public LuckyItem liParent { get; set; }

        #endregion
        #region 方法

        /// <summary>
        /// 遍历不允许重复中奖的奖项的中奖者
        /// </summary>
        ///<param name="isInInit">初始化时为true，非初始化时为空</param> 
        public void ExceptLuckyMans(bool isInInit)
        {
            // Reads Global.schemaManager.Results, so that manager must be set before this is
            // called; a result whose LuckyItem is null throws here.
            foreach(LuckyResult result in Global.schemaManager.Results)
            {
                // Only results whose prize does not allow repeat wins are looked at.
                if(!result.LuckyItem.IsAllowRepeatGoal)
                {
                    foreach(Goal g in result.LuckyMans)
                    { 
                    }

                }


            }



        }

        /// <summary>
        /// Virtual and empty in this class, so it does nothing unless a subclass overrides it.
        /// </summary>
        public virtual void CountLayout(int scrWidth, int scrHeight)
        {
        }

        /// <summary>
        /// 生成名字滚动区域，只有大于3个名字才调用
        /// </summary>
        public virtual void generateNames()
        {
        }


        #endregion
    }
}
