/*
 * Coordinates a draw session over the current schema. It loads a schema file, copying Sample.xml
 * when the file is absent, and restores results from a JSON cache file. It also picks the next
 * prize item and starts or cancels draws. Much of the work goes through Global: ReLoad sets
 * CurrentSchema, then names Global.CurSchema and links it back to this manager before load_cache
 * passes any cache to it. Results and IsShowResult are the only members marked for JSON.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BaseLib;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Obremex.LuckyDraw.Schema;
using System.Media;
using Obremex.LuckyDraw.BLL;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.App;
using Newtonsoft.Json;
using System.Data;
using Obremex.CommonLib.Util;
using SharpDX.WIC;
using SharpDX.DirectWrite;
using SharpDX.Direct2D1;
using Obremex.LuckyDraw.ResourceCache;
using static BaseLib.BaseController;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// The JSON shape of the result cache file. load_cache deserializes it for
    /// CurSchema.BeginLucky, and CacheIsOver inspects it.
    /// </summary>
    public class Cache
    {
        public List<LuckyResult> Results { get; set; }
        //已完成的奖项
        public List<LuckyItem> LuckyItems { get; set; }
        public Cache() { }
    }
    /// <summary>
    /// With OptIn, only members marked JsonProperty are serialized, so the scenes, lock and thread
    /// manager are left out.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class SchemaManager : BaseSchemaManager
    {
        /// <summary>
        /// Guards the Results count read in HasResult.
        /// </summary>
        private object _lockResult = new object();

        /// <summary>
        /// Starts full screen with an empty result list and fresh scenes, and sets the tip font
        /// used by PrizeScrollScene.scroll.
        /// </summary>
        public SchemaManager(BaseUIManager uiManager) : base(uiManager)
        {
            this.IsFullScreen = true;

            Results = new List<LuckyResult>();

            NewResultScene = new NewResultScene();
            this.DebugInfo = "";

            this.PrizeScene = new PrizeScrollScene();

            lfTip.Position = ShowPosition.MD;
            lfTip.Size = 10;
            lfTip.Family = "微软雅黑";
        }

        [JsonProperty]
        public List<LuckyResult> Results { get; set; }

        public bool HasResult
        {
            get
            {
                bool bRes = false;
                lock (_lockResult)
                {
                    bRes = Results.Count > 0;
                }
                return bRes;
            }
        }

        private Obremex.CommonLib.App.MultiThreadManager mtmExecute = new Obremex.CommonLib.App.MultiThreadManager();
        /// <summary>
        /// Recomputes the schema layout for the current canvas size, then regenerates the rolling
        /// names for the current item, if there is one. CurrentSchema must be a Schema.Schema, or
        /// the cast gives null.
        /// </summary>
        public override void do_task()
        {
            Schema.Schema schema = this.CurrentSchema as Schema.Schema;

            int w = this.uiManager.GetCanvasCopy().Width;
            int h = this.uiManager.GetCanvasCopy().Height;
            schema.CountLayout(w, h);

            //生成滚动名字
            if(schema.CurrentLuckyItem!=null)
            {
                schema.CurrentLuckyItem.generateNames();
            }
        }

        /// <summary>
        /// 是否显示中奖结果，允许隐藏结果
        /// </summary>
        [JsonProperty]
        public bool IsShowResult { get; set; }

        public NewResultScene NewResultScene { get; set; }
        public NewResultScene CurResultScene { get; set; }

        public PrizeScrollScene PrizeScene { get; set; }

        /// <summary>
        /// Any exception, such as unreadable JSON, is logged and swallowed, so the schema then
        /// starts without restored results.
        /// </summary>
        public void load_cache()
        {
            try
            {
                if (File.Exists(Global.Instance.ResultCacheFile))
                {
                    var text = Obremex.CommonLib.IO.File.readEntireFileContent(Global.Instance.ResultCacheFile);
                    Cache cache = JsonConvert.DeserializeObject<Cache>(text);

                    Global.CurSchema.BeginLucky(cache);
                }
            }
            catch (Exception e)
            {
                Obremex.CommonLib.App.Log.OutputException(e);
            }
        }

        /// <summary>
        /// If neither the schema file nor Sample.xml exists, LoadFromXml gets a missing path. A
        /// null result shows a message and returns before the cache is read.
        /// </summary>
        public void ReLoad(string SchemaName = "系统默认.xml")
        {
            //先初始化人名残留数据，否则导致抽奖异常
            NameManager.Reload();

            string schemaFile = string.Format("{0}\\Schema\\{1}", Application.StartupPath, SchemaName);
            //方案如果没通过首先复制默认方案
            if (!File.Exists(schemaFile))
            {
                string sample = string.Format("{0}\\Schema\\{1}", Application.StartupPath, "Sample.xml");
                if (File.Exists(sample))
                {
                    File.Copy(sample, schemaFile, true);
                }
            }
            this.CurrentSchema = Schema.Schema.LoadFromXml(schemaFile);

            if (this.CurrentSchema == null)
            {
                MessageBox.Show(SchemaName + "方案读取错误，请重新安装软件");
                return;
            }
            Global.CurSchema.Name = SchemaName;
            Global.CurSchema.Number = SchemaName;
            Global.CurSchema.sm = this;

            //读取结果缓存
            load_cache();
        }

        /// <summary>
        /// With no current item, this is true whenever the schema has any items. Otherwise it needs
        /// an item in Plan, Running or Stop whose LuckyCount exceeds its winners. For example,
        /// LuckyCount 5 with 3 winners in Stop gives true. Items with a count of 0 never qualify.
        /// </summary>
        public bool HasNextLuckyItem()
        {
            if (Global.CurSchema.CurrentLuckyItem == null)
            {
                return Global.CurSchema.LuckyItems.Count > 0;
            }
            else
            {
                //判断后面还有没有奖项（有可能抽奖人数是0，跳过）
                foreach (var item in Global.CurSchema.LuckyItems)
                {
                    if (item.Status == LuckyRunStatus.Plan || item.Status == LuckyRunStatus.Running ||
                        item.Status == LuckyRunStatus.Stop)
                    {
                        if (item.LuckyCount > item.Luckys.Count)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 获取指定的下一个奖项，--
        /// </summary>
        public void Next()
        {
            LuckyItem liSpec = null;
            if (Global.CurSchema.CurrentLuckyItem != null)
            {
                // The current item is kept while the database's last index for its caption is
                // below its LuckyCount.
                int dbCount = Obremex.LuckyDraw.BLL.Goal.get_last_index(Global.CurSchema.CurrentLuckyItem.Title.Caption);
                if (Global.CurSchema.CurrentLuckyItem.LuckyCount > dbCount)
                {
                    liSpec = Global.CurSchema.CurrentLuckyItem;
                }
            }

            // Scans a copy of the item list, reversed when IsDescOrder is set. It takes the first
            // item with a positive LuckyCount whose database count is below it or is 0. For
            // example, a count of 3 with a last index of 3 is skipped.
            if (liSpec == null)
            {
                //先获取一个符合条件的抽奖项目
                List<LuckyItem> lis = new List<LuckyItem>();
                lis.AddRange(Global.CurSchema.LuckyItems);
                if (Global.CurSchema.IsDescOrder)
                {
                    lis.Reverse();
                }
                foreach (var item in lis)
                {
                    if (item.LuckyCount > 0)
                    {
                        int dbCount = Obremex.LuckyDraw.BLL.Goal.get_last_index(item.Title.Caption);
                        if (item.LuckyCount > dbCount || dbCount == 0)
                        {
                            liSpec = item;
                            break;
                        }
                    }
                }
            }

            if (liSpec == null)
            {
                MessageBox.Show("所有奖项都已抽取完毕");
                return;
            }

            // The round index is reset and the batch recomputed before CurLuckyCount is used for
            // the query.
            liSpec.cur_xn_index = 1;
            liSpec.CountBatchIndex();

            bool res = true;
            var mans = Obremex.LuckyDraw.BLL.Goal.query(liSpec.Number, Model.Goal.get_list_status(5), liSpec.CurLuckyCount);
            // Temporary items with no matching goals get their goal names generated, then the
            // query runs again.
            if (mans.Count == 0 && liSpec.IsTemp)
            {
                liSpec.pre_generate_goal_names();
                mans = Obremex.LuckyDraw.BLL.Goal.query(liSpec.Number, Model.Goal.get_list_status(5), liSpec.CurLuckyCount);
            }
            // If the matched goals differ from this round's count, goals are prepared again. On
            // failure, a message shows the needed count and NameManager.RunNameNoGoalCount, and
            // CurrentLuckyItem stays unchanged.
            if (mans.Count != liSpec.CurLuckyCount)
            {
                //抽奖人物有调动，重新开始抽奖
                if (Global.CurSchema.prepare_goals())
                {
                    res = true;
                }
                else
                {
                    MessageBox.Show(string.Format("“{0}”本轮需要抽取{1}{2}，本次仅能抽取{3}{2}，如奖项有改动需要重置抽奖才能继续。", liSpec.Title.Caption, liSpec.CurLuckyCount,
                                Global.CurSchema.LuckyItemUnit, NameManager.RunNameNoGoalCount));
                    res = false;
                }
            }
            if (res)
            {
                Global.CurSchema.CurrentLuckyItem = liSpec;
                // A Once item that has not yet been drawn waits in Plan. Any other item goes
                // straight to Running with its display names generated.
                if (Global.CurSchema.CurrentLuckyItem.LIShowType == LIShowType.Once && Global.CurSchema.CurrentLuckyItem.DidCount == 0)
                {
                    Global.CurSchema.CurrentLuckyItem.Status = LuckyRunStatus.Plan;
                }
                else
                {
                    Global.CurSchema.CurrentLuckyItem.Status = LuckyRunStatus.Running;
                    Global.CurSchema.CurrentLuckyItem.pre_generate_show_names();
                }
            }
        }

        /// <summary>
        /// 开始抽奖
        /// </summary>
        public bool BeginLucky()
        {
            // Clears the results and deletes the cache file first, so a new draw can't be restored
            // from an earlier session's cache.
            Global.schemaManager.Results.Clear();
            if (File.Exists(Global.Instance.ResultCacheFile))
            {
                File.Delete(Global.Instance.ResultCacheFile);
            }
            return Global.CurSchema.BeginLucky();
        }

        /// <summary>
        /// True only when each cached item has at least one result with the same caption, and every
        /// such result's DidCount equals the item's. An empty item list gives true.
        /// </summary>
        public bool CacheIsOver(Cache cache)
        {
            //最大的Index是要完成的，检查缓存中的最大的Index的数量是否等于设置的抽奖数量
            foreach (var item in cache.LuckyItems)
            {
                bool isFind = false;
                foreach (var res in cache.Results)
                {
                    if (item.Title.Caption == res.LuckyItem.Title.Caption)
                    {
                        isFind = true;
                        if (item.DidCount != res.LuckyItem.DidCount)
                        {
                            return false;
                        }
                    }
                }

                if (!isFind)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// With no current item, the draw is over only when there are no items. Otherwise it is
        /// over only if no item follows the first item whose caption matches the current one. If
        /// the caption matches none, it returns true.
        /// </summary>
        public bool IsOver()
        {
            //方案已完成，则返回
            if (Global.CurSchema.CurrentLuckyItem == null)
            {
                return Global.CurSchema.LuckyItems.Count == 0;
            }
            else
            {
                bool find = false;
                foreach (var item in Global.CurSchema.LuckyItems)
                {
                    if (find)
                    {
                        return false;
                    }

                    if (item.Title.Caption == Global.CurSchema.CurrentLuckyItem.Title.Caption)
                    {
                        find = true;
                    }
                }
            }
            return true;
        }



        /// <summary>
        /// 取消当前抽出的奖品
        /// </summary>
        public bool CancelResult(LuckyItem li, List<Model.Goal> mans)
        {
            Global.CurSchema.ResetResult(true);
            return true;
        }

        /// <summary>
        /// 保存名单到数据库
        /// </summary>
        public bool SaveNames(List<Model.LuckyName> names)
        {
            foreach (var item in names)
            {
                if (!Obremex.LuckyDraw.BLL.LuckyName.add(item))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// 将名单记录保存单EXCEL文件
        /// </summary>
        public bool SaveNamesForFile(string filepath, List<Model.LuckyName> names)
        {
            System.Data.DataTable dt = new DataTable();
            dt.Columns.Add("名称");

            for (int i = 0; i < names.Count; i++)
            {
                DataRow dr = dt.NewRow();
                dr[0] = names[i].ShowName;
                dt.Rows.Add(dr);
            }


            if (Obremex.CommonLib.IO.Path.getExtName(filepath) == ".xlsx")
            {
                return ExcelIOHelper.Instance.Save07File(filepath, dt);
            }
            else
            {
                return ExcelIOHelper.Instance.Save03File(filepath, dt);
            }
        }
    }
}
