/*
 * Holds one draw result row of the GoalMan table, whose NameId, Status and IsAllowRepeat columns
 * the LuckyName queries use to decide who has already won, and maps numeric filter flags to lists
 * of GoalStatus values.
 */
using System;
using System.Collections.Generic;

namespace Obremex.LuckyDraw.Model
{
    public class Goal
    {
        /// <summary>
        /// Other classes build their SQL against GoalMan through Goal.TableName.
        /// </summary>
        public static string TableName = "GoalMan";

        public int Id;
        public string LuckyItemNumber;
        public int BatchId;
        public int Index;
        public string ShowName;
        public int NameId;
        /// <summary>
        /// Kept as an int; the LuckyName SQL compares it with 0.
        /// </summary>
        public int IsAllowRepeat;

        /// <summary>
        /// 中奖时间
        /// </summary>
        public DateTime Time { get; set; }

        /// <summary>
        /// 状态
        /// </summary>
        public GoalStatus Status { get; set; }

        public Goal()
        {
            // ShowName starts empty instead of null.
            ShowName = "";
        }


        /// <summary>
        /// Flags 1 to 5 each give one status. Flags 0 and 10 give the same list of New, Confirm and
        /// Append; 11 adds Cancel to that; 12 gives Confirm and Cancel; 99 gives all six statuses
        /// named here, Deleted included. Flags 6 to 9 and any value not listed give an empty list,
        /// never null.
        /// </summary>
        public static List<GoalStatus> get_list_status(int flag)
        {
            List<GoalStatus> result = new List<GoalStatus>();
            switch (flag) {
                case 0:
                    result.Add(GoalStatus.New);
                    result.Add(GoalStatus.Confirm);
                    result.Add(GoalStatus.Append);
                    break;
                case 1:
                    result.Add(GoalStatus.New);
                    break;
                case 2:
                    result.Add(GoalStatus.Confirm);
                    break;
                case 3:
                    result.Add(GoalStatus.Cancel);
                    break;
                case 4:
                    result.Add(GoalStatus.Append);
                    break;
                case 5:
                    result.Add(GoalStatus.Prepare);
                    break;
                case 10:
                    result.Add(GoalStatus.New);
                    result.Add(GoalStatus.Confirm);
                    result.Add(GoalStatus.Append);
                    break;
                case 11:
                    result.Add(GoalStatus.New);
                    result.Add(GoalStatus.Confirm);
                    result.Add(GoalStatus.Cancel);
                    result.Add(GoalStatus.Append);
                    break;
                case 12:
                    result.Add(GoalStatus.Confirm);
                    result.Add(GoalStatus.Cancel);
                    break;
                case 99:
                    result.Add(GoalStatus.New);
                    result.Add(GoalStatus.Prepare);
                    result.Add(GoalStatus.Confirm);
                    result.Add(GoalStatus.Cancel);
                    result.Add(GoalStatus.Append);
                    result.Add(GoalStatus.Deleted);
                    break;
                case 6:
                    break;
                case 7:
                    break;
                case 8:
                    break;
                case 9:
                    break;
            }
            return result;
        }
    }
}
