/*
 * Manages the list of draw names: it loads them from the database, imports them from Excel or text
 * files, saves them per group, and caches one picture per ShowName in htImage. Slow reads run
 * behind a modal WaitForm. A public loader stores its arguments in InputParam1/2, starts a
 * callback with Begin, blocks on ShowDialog and takes the list back from OutputParam. Excel
 * imports build each ShowName by joining a row's cells with a configured run of spaces, with
 * optional padding, then keep only the first 30 names unless the "All" registration is present.
 * Reload clears the picture cache, reads from the database (offering the sample sheet when it is
 * empty) and reloads pictures from NameImages.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.IO;
using BaseLib;
using Obremex.CommonLib.Util;
using Obremex.CommonLib.IO;
using System.Windows.Forms;
using Obremex.LuckyDraw.Model;
using Obremex.CommonLib.App;
using System.Data;
using Obremex.Framework.Cloud;
using Obremex.LuckyDraw.UI;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// 名单管理器
    /// </summary>
    public static class NameManager
    {
        /// <summary>
        /// 初始化人员名单
        /// </summary>
        private static object _lockInitNames = new object();
        private static object _lockRunNames = new object();
        /// <summary>
        /// Maps ShowName to an IDisposable image from Global.Controller.LoadImageFromFile. Entries
        /// are disposed when replaced or when Reload clears the table.
        /// </summary>
        private static Hashtable htImage = new Hashtable();


        /// <summary>
        /// 获取未中奖名单数量
        /// </summary>
        public static int RunNameNoGoalCount
        {
            get
            {
                // Queried from the database on each read; the count is not cached here.
                return BLL.LuckyName.get_nogoal_count(true);
            }
        }

        public static bool Reload()
        {
            // The image cache is keyed by ShowName. It is cleared first so stale pictures from a
            // previous list do not survive a reload; the images it drops are released.
            foreach (IDisposable image in htImage.Values)
                image.Dispose();
            htImage.Clear();

            // Default arguments are passed: groupId -1 and an empty name filter.
            List<LuckyName> names = LoadNamesFromDB();
            if (names.Count == 0)
            {
                // Answering No returns false with the cache already empty. Answering Yes when the
                // sample file is missing falls through with an empty list, and Reload still
                // returns true.
                if (MessageBox.Show("数据库无名单，是否导入测试数据？", "", MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    return false;
                }
                // The sample sheet is read with groupId -1 (not -99), so the single-group parser
                // is used, and it goes through the same 30-name limit.
                string default_excel_file = string.Format(@"{0}\Sample\Default.xls", BaseGlobal.RootPath);
                if (System.IO.File.Exists(default_excel_file))
                {
                    names = LoadNamesFromExcel(default_excel_file, -1);
                    foreach (LuckyName name in names)
                    {
                        // The picture path is relative to NameImages, so a name "Ann" points to
                        // NameImages\Default\Ann.jpg, which the loop below loads.
                        name.PicturePath = @"Default\" + name.ShowName + ".jpg";
                        name.PictureName = name.ShowName + ".jpg";
                        
                    }
                    // SaveNamesToDB clears group -1 before inserting the sample names.
                    SaveNamesToDB(names, -1);
                }
            }
            // Pictures are loaded from Application.StartupPath, while GetNameImageFilepath falls
            // back under BaseGlobal.RootPath.
            string imageroot = string.Format(@"{0}\NameImages\", Application.StartupPath);
            foreach (LuckyName name in names)
            {
                // A name without a PicturePath gets no cache entry.
                if (!string.IsNullOrEmpty(name.PicturePath))
                {
                    string image_file = string.Format(@"{0}{1}", imageroot, name.PicturePath);
                    loadImageFromImageFile(name, image_file);
                }
                
            }
            return true;
        }


        /// <summary>
        /// 从DB初始化名单
        /// </summary>
        /// <returns></returns>
        public static List<LuckyName> LoadNamesFromDB(int groupId=-1, string name ="")
        {
            // InputParam1 must be an int, because the callback unboxes it with a cast.
            WaitForm wait = new WaitForm();
            wait.InputParam1 = groupId;
            wait.InputParam2 = name;
            wait.Begin(CallbackFunction_FromDB);
            wait.ShowDialog();
            // ShowDialog blocks until the wait form closes. Whatever the callback left in
            // OutputParam comes back as a list, or null if it is not one.
            return wait.OutputParam as List<LuckyName>;
        }

        private static object CallbackFunction_FromDB(WaitForm form)
        {
            // The name filter becomes "" when InputParam2 is null, so a null name and an empty
            // name query alike.
            int groupId = (int)form.InputParam1;
            string name = "";
            if(form.InputParam2 != null)
            {
                name = form.InputParam2.ToString();
            }

            // The progress object is passed so the query can report while the dialog shows.
            form.OutputParam = BLL.LuckyName.query(form.progress, groupId, name);
       

            // The result is flagged done only after OutputParam is set.
            form.progress.IsOver = true;

            return form.OutputParam as List<LuckyName>;
        }

        /// <summary>
        /// 导入Excel
        /// </summary>
        /// <param name="filepath"></param>
        /// <returns></returns>
        public static bool ImportExcelNamesToDB(string filepath, int groupId)
        {
            // The same groupId labels the parsed names and chooses the group that SaveNamesToDB
            // clears.
            return SaveNamesToDB(LoadNamesFromExcel(filepath, groupId),groupId);
        }

        /// <summary>
        /// 保存名单
        /// </summary>
        /// <param name="names"></param>
        /// <returns></returns>
        public static bool SaveNamesToDB(List<LuckyName> names, int groupId)
        {
            // The group is cleared before inserting. A list that could not be read (empty) saves
            // nothing and leaves the group as it was; if clear fails, batch_add is skipped through
            // short-circuit evaluation. If batch_add fails, the old names are already gone.
            return names.Count > 0
                && BLL.LuckyName.clear(groupId) 
                && BLL.LuckyName.batch_add(names);
        }

        public static List<LuckyName> LoadNamesFromExcel(string filepath, int groupId)
        {
            WaitForm wait = new WaitForm();
            wait.InputParam1 = filepath;
            wait.InputParam2 = groupId;
            wait.Begin(CallbackFunction_ImportExcel);
            wait.ShowDialog();
            return wait.OutputParam as List<LuckyName>;
        }
        /// <summary>
        /// 回调方法：按表格导入
        /// </summary>
        /// <param name="form"></param>
        /// <returns></returns>
        private static object CallbackFunction_ImportExcel(WaitForm form)
        {
            // InputParam1 holds the path and InputParam2 a boxed int, as LoadNamesFromExcel sets
            // them.
            string file = form.InputParam1.ToString();
            int groupId = (int)form.InputParam2;
            List<LuckyName> repeatNames = new List<LuckyName>();
            // -99 selects the grouped sheet layout, whose first column gives each row's group.
            if (groupId == -99)
            {
                form.OutputParam = _LoadNamesFromExcelFileWithGroup(file, out repeatNames, form.progress);
            }
            else
            {
                form.OutputParam = _LoadNamesFromExcelFile(file, out repeatNames, form.progress, groupId);
            }

            // Both parsers return the list they created before their try block, so list is not
            // null here, though it may be empty.
            List<LuckyName> list = form.OutputParam as List<LuckyName>;


            if (Global.IsDebugMode)
            {
                Obremex.CommonLib.App.Log.OutputInfo("映射完毕：" + list.Count.ToString());
            }
            if (form.progress != null)
            {
                form.progress.Message = "正在查重...";
            }
            // i counts positions in the parsed list, starting at 1, not sheet rows. Header rows
            // and dropped blank rows shift it. If positions 2 and 5 match, the line reads "name :
            // 第5行与第2行".
            int i = 1;
            int j = 1;
            Hashtable ht = new Hashtable();
            string list_error_msg = "";
            foreach (LuckyName lucky_name in list)
            {
                if (ht.Contains(lucky_name.ShowName))
                {
                    // The duplicate report is capped: 10 entries are listed, and an 11th gives "..."
                    // and stops the loop.
                    if (j > 10)
                    {
                        list_error_msg += "...";
                        break;
                    }
                    // ht holds the first position seen for each ShowName, so every duplicate is
                    // reported against its first occurrence.
                    list_error_msg += string.Format("{0} : 第{1}行与第{2}行\r\n", lucky_name.ShowName, i, ht[lucky_name.ShowName].ToString());
                    j++;
                }
                else
                {
                    ht.Add(lucky_name.ShowName, i);
                }
                i++;
            }

            if (form.progress != null)
            {
                form.progress.Message = "处理完毕，正在完成显示";
            }

            // The message only informs. The list, duplicates included, is still returned for
            // saving.
            if (!string.IsNullOrEmpty(list_error_msg))
            {
                list_error_msg = string.Format("(1) 表格设计中是否已设置正确的唯一标识\r\n(2) 名单中唯一标识列的值是否存在重复\r\n\r\n重复名单<超过10个，仅显示前10个>：\r\n{0}",list_error_msg);
                MessageBox.Show(list_error_msg, "唯一标识出现重复，请确认如下内容：");
            }

            form.progress.IsOver = true;

            return form.OutputParam as List<LuckyName>;
        }

        /// <summary>
        /// 从Excel文件读取智能导入型名单
        /// 所谓智能型，即填2-3列，自动组合
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="repeatNames"></param>
        /// <returns></returns>
        private static List<LuckyName> _LoadNamesFromExcelFile(string filepath, out List<LuckyName> repeatNames, ProgressInfo progressInfo, int groupId)
        {
            //Loading Excel...
            string strHeadRowCount = Global.config.getValue("ImportHeadRowCount");
            // One header row is assumed when ImportHeadRowCount is not set. int.Parse runs outside
            // the try, so non-numeric text throws out of this method.
            if (string.IsNullOrEmpty(strHeadRowCount))
            {
                strHeadRowCount = "1";
            }
            int HeadRowCount = int.Parse(strHeadRowCount);

            string strSeperator = "";//多字段间隔符
            string strSpaceNumber = Global.config.getValue("ImportSpaceNumber");
            int SpaceNumber = 1;
            // int.TryParse gives 0 for missing or bad text, so no spaces are added. The
            // empty-separator check then falls back to one space. For "3", the separator is three
            // spaces.
            int.TryParse(strSpaceNumber, out SpaceNumber);
            for (int i = 0; i < SpaceNumber; i++)
            {
                strSeperator += " ";
            }
            if (string.IsNullOrEmpty(strSeperator))
            {
                strSeperator = " ";
            }

            // This parser never adds to repeatNames; duplicates are detected later in
            // CallbackFunction_ImportExcel.
            repeatNames = new List<LuckyName>();
            List<LuckyName> list_all = new List<LuckyName>();
            List<LuckyName> list = new List<LuckyName>();
            try
            {
                if (progressInfo != null)
                {
                    progressInfo.Message = "正在读取Excel文件...";
                }
                DataTable dt = new DataTable();

                // Only ".xlsx", in any case, uses Load07File; every other extension goes to
                // Load03File.
                if (Obremex.CommonLib.IO.Path.getExtName(filepath).ToLower() == ".xlsx")
                {
                    dt = ExcelIOHelper.Instance.Load07File(filepath, HeadRowCount);
                }
                else
                {
                    dt = ExcelIOHelper.Instance.Load03File(filepath, HeadRowCount);
                }

                if (progressInfo != null)
                {
                    progressInfo.Message = "正在解析Excel数据...";
                }

                // Padding is on unless ColSpaceFill is exactly "0"; a missing value (null) also
                // turns it on.
                string col_space_fill = Global.config.getValue("ColSpaceFill");
                Hashtable htFill = new Hashtable();
                //是否填补空位
                if (col_space_fill != "0")
                {
                    // htFill records, for each column index, the largest Encoding.Default byte
                    // count of any cell. It starts at -99, so the first cell always replaces it.
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        //找每一列是否有空格位置，是则用空格填补，基于UTF-8编码、简单考虑1中文=3字节 1英文=1字节 1空格=1字节
                        htFill.Add(j, -99);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string name_single = dt.Rows[i][j].ToString();
                            // The width is measured in bytes, not characters, so the padding
                            // depends on the system's default encoding.
                            int byte_count_single = System.Text.Encoding.Default.GetByteCount(name_single);
                            if (byte_count_single > (int)htFill[j])
                            {
                                htFill[j] = byte_count_single;
                            }
                        }
                    }
                }


                // Each cell is padded to its column width and followed by the separator. If a
                // column holds "Ann" (3 bytes) and "Bob Lee" (7), "Ann" gets 4 spaces, and the row
                // "Ann"/"Sales" becomes "Ann    " + " " + "Sales".
                foreach (DataRow row in dt.Rows)
                {
                    LuckyName name = new LuckyName();
                    name.ShowName = "";
                    for (int i = 0; i < dt.Columns.Count; i++)
                    {
                        string name_single = row[i].ToString();
                        if (col_space_fill != "0")
                        {
                            int wish_count = (int)htFill[i];
                            int byte_count_single = System.Text.Encoding.Default.GetByteCount(name_single);
                            if (byte_count_single < wish_count)
                            {
                                string temp_fill = "";
                                for (int j = 0; j < wish_count - byte_count_single; j++)
                                {
                                    temp_fill += " ";
                                }
                                name_single += temp_fill;
                            }
                        }

                        name.ShowName += name_single;
                        name.ShowName += strSeperator;
                    }
                    // The separator was appended after every cell, so its length is cut from the
                    // end. With zero columns ShowName stays "" and is skipped.
                    if (name.ShowName.Length > 0)
                    {
                        // Trim then removes padding on the last column and any blank edge cells,
                        // so only inner padding stays.
                        name.ShowName = name.ShowName.Substring(0, name.ShowName.Length - strSeperator.Length);
                    }

                    name.ShowName = name.ShowName.Trim();
                    name.GroupId = groupId;
                    //loadImage
                    loadImage(name, filepath);

                    // Empty names are dropped here, after loadImage has already probed for their
                    // pictures.
                    if (!string.IsNullOrEmpty(name.ShowName))
                    {
                        list_all.Add(name);
                    }
                }

                // Without the "All" registration, the first 30 names are kept. The 31st shows a
                // message and stops the loop; isOEM only changes the message text.
                bool is_reg_all = Global.Instance.IsReg("All");
                //试用版只读30个
                foreach (LuckyName name in list_all)
                {
                    bool can_join = false;
                    if (is_reg_all)
                    {
                        can_join = true;
                    }
                    else if (list.Count < 30)
                    {
                        can_join = true;
                    }

                    if (can_join)
                    {
                        list.Add(name);
                    }
                    else
                    {
                        if (OEMManager.Instance.isOEM)
                        {
                            MessageBox.Show("未获取授权，请联系软件供应商");
                            break;
                        }
                        else
                        {
                            MessageBox.Show("试用版本最多允许30位参与者，本次仅读取前30名。");
                            break;
                        }
                    }
                }
                if (progressInfo != null)
                {
                    progressInfo.Message = "读取完毕，正在完成显示";
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and not rethrown. Because list is filled only in the final
                // pass, a failure during reading returns an empty list.
                Obremex.CommonLib.App.Log.OutputException(ex);
            }

            return list;
        }
        /// <summary>
        /// 从Excel文件读取智能导入型名单
        /// 所谓智能型，即填2-3列，自动组合
        /// 格式：分组	名字
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="repeatNames"></param>
        /// <returns></returns>
        private static List<LuckyName> _LoadNamesFromExcelFileWithGroup(string filepath, out List<LuckyName> repeatNames, ProgressInfo progressInfo)
        {
            //Loading Excel...
            string strHeadRowCount = Global.config.getValue("ImportHeadRowCount");
            if (string.IsNullOrEmpty(strHeadRowCount))
            {
                strHeadRowCount = "1";
            }
            int HeadRowCount = int.Parse(strHeadRowCount);

            string strSeperator = "";//多字段间隔符
            string strSpaceNumber = Global.config.getValue("ImportSpaceNumber");
            int SpaceNumber = 1;
            int.TryParse(strSpaceNumber, out SpaceNumber);
            for (int i = 0; i < SpaceNumber; i++)
            {
                strSeperator += " ";
            }
            if (string.IsNullOrEmpty(strSeperator))
            {
                strSeperator = " ";
            }

            repeatNames = new List<LuckyName>();
            List<LuckyName> list_all = new List<LuckyName>();
            List<LuckyName> list = new List<LuckyName>();
            try
            {
                if (progressInfo != null)
                {
                    progressInfo.Message = "正在读取Excel文件...";
                }
                DataTable dt = new DataTable();

                if (Obremex.CommonLib.IO.Path.getExtName(filepath).ToLower() == ".xlsx")
                {
                    dt = ExcelIOHelper.Instance.Load07File(filepath, HeadRowCount);
                }
                else
                {
                    dt = ExcelIOHelper.Instance.Load03File(filepath, HeadRowCount);
                }

                // Unlike the single-group parser, an empty sheet shows a message here and returns
                // the empty list at once.
                if(dt.Rows.Count == 0 || dt.Columns.Count == 0)
                {
                    MessageBox.Show("无法读取Excel文件，请核对后重试");
                    return list;
                }

                if (progressInfo != null)
                {
                    progressInfo.Message = "正在解析Excel数据...";
                }

                string col_space_fill = Global.config.getValue("ColSpaceFill");
                Hashtable htFill = new Hashtable();
                //是否填补空位
                if (col_space_fill != "0")
                {
                    for (int j = 0; j < dt.Columns.Count; j++)
                    {
                        //找每一列是否有空格位置，是则用空格填补，基于UTF-8编码、简单考虑1中文=3字节 1英文=1字节 1空格=1字节
                        htFill.Add(j, -99);
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            string name_single = dt.Rows[i][j].ToString();
                            int byte_count_single = System.Text.Encoding.Default.GetByteCount(name_single);
                            if (byte_count_single > (int)htFill[j])
                            {
                                htFill[j] = byte_count_single;
                            }
                        }
                    }
                }


                foreach (DataRow row in dt.Rows)
                {
                    LuckyName name = new LuckyName();
                    name.ShowName = "";
                    // Column 0 holds the group name, which is looked up on every row, even when
                    // rows repeat the same group.
                    string groupName = row[0].ToString();
                    NameGroup ngroup = BLL.NameGroup.get_group(groupName);
                    if (ngroup == null)
                    {
                        ngroup = new NameGroup();
                        ngroup.GroupName = groupName;
                        // A new group is read back after adding, to get the Id that the database
                        // assigned.
                        if (BLL.NameGroup.add_group(ngroup))
                        {
                            ngroup = BLL.NameGroup.get_group(groupName);
                        }
                    }
                    // If the group can neither be found nor created, the name gets group -1.
                    int groupId = ngroup == null ? -1 : ngroup.Id;
                    
                    // Columns start at 1, so the group name is left out of ShowName. htFill still
                    // holds column 0's width, which is never used.
                    for (int i = 1; i < dt.Columns.Count; i++)
                    {
                        string name_single = row[i].ToString();
                        if (col_space_fill != "0")
                        {
                            int wish_count = (int)htFill[i];
                            int byte_count_single = System.Text.Encoding.Default.GetByteCount(name_single);
                            if (byte_count_single < wish_count)
                            {
                                string temp_fill = "";
                                for (int j = 0; j < wish_count - byte_count_single; j++)
                                {
                                    temp_fill += " ";
                                }
                                name_single += temp_fill;
                            }
                        }

                        name.ShowName += name_single;
                        name.ShowName += strSeperator;
                    }
                    if (name.ShowName.Length > 0)
                    {
                        name.ShowName = name.ShowName.Substring(0, name.ShowName.Length - strSeperator.Length);
                    }

                    name.ShowName = name.ShowName.Trim();
                    // groupId here is the per-row group found above, not a caller argument.
                    name.GroupId = groupId;
                    //loadImage
                    loadImage(name, filepath);

                    if (!string.IsNullOrEmpty(name.ShowName))
                    {
                        list_all.Add(name);
                    }
                }

                bool is_reg_all = Global.Instance.IsReg("All");
                //试用版只读30个
                foreach (LuckyName name in list_all)
                {
                    bool can_join = false;
                    if (is_reg_all)
                    {
                        can_join = true;
                    }
                    else if (list.Count < 30)
                    {
                        can_join = true;
                    }

                    if (can_join)
                    {
                        list.Add(name);
                    }
                    else
                    {
                        if (OEMManager.Instance.isOEM)
                        {
                            MessageBox.Show("未获取授权，请联系软件供应商");
                            break;
                        }
                        else
                        {
                            MessageBox.Show("试用版本最多允许30位参与者，本次仅读取前30名。");
                            break;
                        }
                    }
                }
                if (progressInfo != null)
                {
                    progressInfo.Message = "读取完毕，正在完成显示";
                }
            }
            catch (Exception ex)
            {
                Obremex.CommonLib.App.Log.OutputException(ex);
            }

            return list;
        }

        /// <summary>
        /// 从txt文件导入
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="repeatNames"></param>
        /// <returns></returns>
        public static List<LuckyName> LoadNamesFromTxtFile(string filepath, out List<LuckyName> repeatNames, ProgressInfo progressInfo, int groupId)
        {
            // Reads one name per line, then drops duplicates and applies the 30-name limit in a
            // second pass.
            repeatNames = new List<LuckyName>();
            List<LuckyName> list_all = new List<LuckyName>();
            List<LuckyName> list = new List<LuckyName>();
            try
            {
                if (progressInfo != null)
                {
                    progressInfo.Message = "正在读取txt文件...";
                }
                string chrset = Global.config.getValue("TxtCharSet");
                // TxtCharSet names an encoding; when it is empty, Encoding.Default is used.
                // Encoding.GetEncoding throws for an unknown name, which the catch below logs.
                Encoding encoding = string.IsNullOrEmpty(chrset) ? Encoding.Default : Encoding.GetEncoding(chrset);
                string txt_content = Obremex.CommonLib.IO.File.readEntireFileContent(filepath, encoding);
                // Splitting on '\n' and then removing '\r' reads both CRLF and LF files the same
                // way.
                string[] lines = txt_content.Split('\n');

                if (progressInfo != null)
                {
                    progressInfo.Message = "正在解析txt数据...";
                }
                foreach (string line in lines)
                {
                    // Only surrounding whitespace is trimmed; inner spaces stay part of the name.
                    string showname = line.Replace("\r", "");
                    showname = showname.Trim();
                    LuckyName name = new LuckyName();
                    name.ShowName = showname;
                    name.GroupId = groupId;
                    //loadImage
                    loadImage(name, filepath);

                    if (!string.IsNullOrEmpty(name.ShowName))
                    {
                        list_all.Add(name);
                    }
                }
                if (progressInfo != null)
                {
                    progressInfo.Message = "正在去重...";
                }
                int i = 1;
                Hashtable ht = new Hashtable();

                // Only unique names count toward the limit, so duplicates never take one of the 30
                // slots.
                bool is_reg_all = Global.Instance.IsReg("All");

                foreach (LuckyName name in list_all)
                {
                    if (!string.IsNullOrEmpty(name.ShowName))
                    {
                        // Later duplicates get a "-重复<i>" suffix, numbered from 1, and go only to
                        // repeatNames, never to the returned list.
                        if (ht.Contains(name.ShowName))
                        {
                            // One counter is shared across all names. If "Ann" appears three
                            // times, the copies get "-重复1" and "-重复2", and a later repeat of "Bob"
                            // gets "-重复3".
                            name.ShowName = name.ShowName + "-重复" + i.ToString();
                            repeatNames.Add(name);
                            i++;
                        }
                        else
                        {
                            ht.Add(name.ShowName, name);

                            bool can_join = false;
                            if (is_reg_all)
                            {
                                can_join = true;
                            }
                            else if (list.Count < 30)
                            {
                                can_join = true;
                            }

                            if (can_join)
                            {
                                list.Add(name);
                            }
                            else
                            {
                                // After this break, the remaining lines are not checked for
                                // duplicates.
                                MessageBox.Show("试用版本最多允许30位参与者，本次仅读取前30名。");
                                break;
                            }
                        }
                    }
                }

                if (progressInfo != null)
                {
                    progressInfo.Message = "读取完毕，正在完成显示";
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and the names gathered so far are returned.
                Obremex.CommonLib.App.Log.OutputException(ex);
            }
            return list;
        }
        /// <summary>
        /// 装载图片
        /// </summary>
        /// <param name="image_file"></param>
        /// <returns></returns>
        private static bool loadImageFromImageFile(LuckyName name, string image_file)
        {
            IDisposable image = null;
            // A missing file returns false and leaves any cached image for the name untouched.
            if (!System.IO.File.Exists(image_file))
            {
                return false;
            }
            // A null image also returns false, which lets loadImage try its next extension.
            image = Global.Controller.LoadImageFromFile(image_file);
            if (image == null)
            {
                return false;
            }

            // The cache keeps the last image loaded for a name; a replaced image is released.
            if (htImage.Contains(name.ShowName))
            {
                ((IDisposable)htImage[name.ShowName]).Dispose();
                htImage[name.ShowName] = image;
            }
            else
            {
                htImage.Add(name.ShowName, image);
            }
            return true;
        }

        /// <summary>
        /// 加载图片
        /// </summary>
        /// <param name="name"></param>
        /// <para name="filepath">当前名单EXCEL路径</para>
        /// <returns></returns>
        private static void loadImage(LuckyName name, string filepath)
        {//通过名称的图片名称
            // Pictures are looked for in a folder beside the imported file, named by getFileName
            // of that file, under the name's ShowName.
            string parentFolder = Obremex.CommonLib.IO.Path.getFolder(filepath);
            string file_name = Obremex.CommonLib.IO.Path.getFileName(filepath);
            // A name "Ann" imported from D:\lists\a.xls is probed as D:\lists\<getFileName
            // result>\Ann.jpg first.
            string image_file = string.Format(@"{0}\{1}\{2}.jpg", parentFolder, file_name, name.ShowName);

            // Extensions are tried in the order jpg, png, jpeg, gif, bmp, and the chain stops at
            // the first file that loads.
            if (!loadImageFromImageFile(name, image_file))
            {
                //尝试png
                image_file = string.Format(@"{0}\{1}\{2}.png", parentFolder, file_name, name.ShowName);
                if (!loadImageFromImageFile(name, image_file))
                {
                    //尝试jpeg
                    image_file = string.Format(@"{0}\{1}\{2}.jpeg", parentFolder, file_name, name.ShowName);
                    if (!loadImageFromImageFile(name, image_file))
                    {
                        //尝试gif
                        image_file = string.Format(@"{0}\{1}\{2}.gif", parentFolder, file_name, name.ShowName);
                        if (!loadImageFromImageFile(name, image_file))
                        {
                            //尝试bmp
                            image_file = string.Format(@"{0}\{1}\{2}.bmp", parentFolder, file_name, name.ShowName);
                            // The last step retries the .jpg path, the same one tried first.
                            if (!loadImageFromImageFile(name, image_file))
                            {
                                //尝试jpg
                                image_file = string.Format(@"{0}\{1}\{2}.jpg", parentFolder, file_name, name.ShowName);
                                loadImageFromImageFile(name, image_file);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 获取名字的图片文件
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetNameImageFilepath(string name)
        {
            // A stored name returns its own ImageFilePath, whatever that holds.
            LuckyName nameObj = BLL.LuckyName.query(name);
            if (nameObj != null)
            {
                return nameObj.ImageFilePath;
            }

            // Unknown names get the none.jpg placeholder under BaseGlobal.RootPath\NameImages.
            return string.Format(@"{0}\NameImages\none.jpg", BaseGlobal.RootPath);
        }

    }
}
