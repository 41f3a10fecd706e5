using System;
using System.Collections;
using System.Collections.Generic;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.Util;

namespace Obremex.LuckyDraw.BLL
{
    public class CheatMan
    {
        protected static Model.CheatMan hash2model(Hashtable hash)
        {
            Model.CheatMan result = new Model.CheatMan();
            result.Id = int.Parse(hash["Id"].ToString());
            result.LuckyItemNumber = hash["LuckyItemNumber"].ToString();
            result.ShowName = hash["ShowName"] == null ? "" : hash["ShowName"].ToString();
            result.NameId = int.Parse(hash["NameId"].ToString());
            result.Index = to_int(hash["Index"]);
            result.Type = (CheatType)Enum.Parse(typeof(CheatType), hash["Type"].ToString(), true);
            result.GroupIndex = to_int(hash["GroupIndex"]);
            return result;
        }

        /// <summary>
        /// An empty (NULL) column reads as 0.
        /// </summary>
        private static int to_int(object value)
        {
            int result;
            int.TryParse(Convert.ToString(value), out result);
            return result;
        }

        /// <summary>
        /// Entries of one kind for the prize whose title caption is luckyItemNumber, in [Index]
        /// order. An empty list when there are none.
        /// </summary>
        public static List<Model.CheatMan> query_by_number(string luckyItemNumber, CheatType type)
        {
            string sql = string.Format("select * from {0} where LuckyItemNumber='{1}' and Type='{2}' order by [Index]",
                Model.CheatMan.TableName,
                SqlLiteHelper.Instance.replace_keword_for_string(luckyItemNumber),
                type.ToString());
            List<Hashtable> items = SqlLiteHelper.Instance.query(sql);
            List<Model.CheatMan> result = new List<Model.CheatMan>();
            foreach (Hashtable row in items)
            {
                result.Add(hash2model(row));
            }
            return result;
        }

        /// <summary>
        /// A Range list is drawn from only when it holds more names than the prize gives
        /// (LuckyItem.pre_verify_results refuses it otherwise), so every prize of the current
        /// scheme with a Range list must have more entries in it than its LuckyCount.
        /// </summary>
        public static bool check_range_success()
        {
            foreach (LuckyItem li in Global.CurSchema.LuckyItems)
            {
                List<Model.CheatMan> range = query_by_number(li.Title.Caption, CheatType.Range);
                if (range.Count > 0 && range.Count <= li.LuckyCount)
                {
                    return false;
                }
            }
            return true;
        }
    }
}
