/*
 * Prints queued winner lists on a background worker. PrintEntity objects wait in caches;
 * LaunchTask starts a single-thread MultiThreadManager that calls execute_task, which dequeues an
 * entity and hands it to DoPrint. DoPrint stores the entity in _pe, resets the row and page
 * counters and picks one of two page handlers by isManual. Each handler draws a header, as many
 * rows as fit and a page-number footer, and keeps _curRow so the next PrintPage call carries on
 * from there. stop() ends the worker, and LaunchTask re-enables it.
 */
using Obremex.CommonLib.App;
using Obremex.CommonLib.Util;
using Obremex.LuckyDraw.Model;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using Log = Obremex.CommonLib.App.Log;

namespace Obremex.LuckyDraw
{
    /// <summary>
    /// One print job: the prize item and the goals drawn for it.
    /// </summary>
    public class PrintEntity
    {
        /// <summary>
        /// The current-batch layout reads its Title.Caption and PrizeName into every row.
        /// </summary>
        public LuckyItem li { get; set; }
        //抽取的结果
        public List<Goal> goals = new List<Goal>();
    }

    /// <summary>
    /// Prints queued winner lists on a single background worker, one entity per pass.
    /// </summary>
    public class PrintManager
    {
        /// <summary>
        /// Created on first read of Instance. The public constructor still allows other instances.
        /// </summary>
        protected static PrintManager _Instance;

        private MultiThreadManager mtmExecute = new MultiThreadManager();
        /// <summary>
        /// Gates execute_task. LaunchTask sets it and stop clears it, so a paused worker stays
        /// registered but prints nothing.
        /// </summary>
        private bool EnableRunTask = false;
        /// <summary>
        /// While true, the next DoPrint uses the full-list layout. DoPrint clears it on that first
        /// use.
        /// </summary>
        public bool isManual = true;

        public PrintManager()
        {
        }

        public static PrintManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new PrintManager();
                }

                return _Instance;
            }
        }
        public LuckyItem CurLuckItem { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Removes the worker, clears the flag, then stops the manager.
        /// </summary>
        public void stop()
        {
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }

        /// <summary>
        /// Jobs are added elsewhere. execute_task always reads the singleton's queue, not this
        /// instance's.
        /// </summary>
        public SmartCache<PrintEntity> caches = new SmartCache<PrintEntity>();

        /// <summary>
        /// Only the first call, with no thread registered, sets up and starts the worker. Later
        /// calls just turn printing back on. control is passed to execute_task as its parameter.
        /// </summary>
        public void LaunchTask(System.Windows.Forms.Control control)
        {
            if (mtmExecute.GetThreadCount() == 0)
            {
                string sleep = Obremex.CommonLib.App.Global.config.getValue("Sleep");
                // Fails on a non-numeric Sleep setting, even though the next line overrides the
                // value.
                int iSleep = string.IsNullOrEmpty(sleep) ? 1000 * 10 : int.Parse(sleep);
                // Whatever Sleep holds, the worker's sleep timeout is set to 1.
                iSleep = 1;
                mtmExecute.UseSingleThread = true;

                mtmExecute.ChangeSleepTimeOut(iSleep);
                mtmExecute.AddThread(new ExecuteCallbackFunction(execute_task), control, 1, null, null);

                EnableRunTask = true;
                mtmExecute.Start();
            }
            else
            {
                EnableRunTask = true;
            }
        }

        /// <summary>
        /// The entity being printed. The page handlers read it, not an argument.
        /// </summary>
        PrintEntity _pe = new PrintEntity();
        /// <summary>
        /// Returning false while disabled lets the worker idle. Exceptions are logged and still
        /// return true.
        /// </summary>
        public bool execute_task(object param)
        {
            try
            {
                if (!EnableRunTask)
                {
                    return false;
                }
                // Asks for one entity per pass. An empty queue means no print, and the method
                // still returns true.
                foreach (var item in Instance.caches.Dequeue(1))
                {
                    DoPrint(item);
                }
                return true;
            }
            catch (Exception e)
            {
                Log.OutputInfo("任务执行异常");
                Log.OutputException(e);
            }

            return true;
        }

        /// <summary>
        /// Shared by both layouts for every page.
        /// </summary>
        private Font fontTitle = new Font("Arial", 16, FontStyle.Bold);
        private Font fontGoal = new Font("Arial", 9, FontStyle.Bold);
        private Brush brush = System.Drawing.SystemBrushes.ActiveCaptionText;
        private Pen pen = System.Drawing.SystemPens.ActiveCaptionText;

        public void DoPrint(PrintEntity pe)
        {
            // Row and page state are fields shared with the page handlers, so each print resets
            // them.
            _curRow = 0;
            _curPage = 1;
            _pe = pe;

            // A new PrintDocument per job means page handlers never pile up across jobs.
            PrintDocument documentToPrint = new PrintDocument();

            // StandardPrintController prints without the progress dialog that Windows Forms shows
            // by default.
            System.Drawing.Printing.StandardPrintController standardPrintController = new StandardPrintController();
            documentToPrint.PrintController = standardPrintController;

            // Only the first job uses the full-list layout; every later job prints just the
            // current batch.
            if (isManual)
            {
                isManual = false;

                documentToPrint.PrintPage += new PrintPageEventHandler(PrintPage_All);
            }
            else
            {
                documentToPrint.PrintPage += new PrintPageEventHandler(PrintPage_CurBatch);
            }
            // Print raises PrintPage again for as long as a handler sets HasMorePages, all on this
            // worker thread.
            documentToPrint.Print();
        }

        /// <summary>
        /// Index into _pe.goals of the next row to print. It survives between PrintPage calls.
        /// </summary>
        int _curRow = 0;
        int _curPage = 1;

        /// <summary>
        /// Called once per page; _curRow carries the next row across pages.
        /// </summary>
        private void PrintPage_CurBatch(object sender, PrintPageEventArgs e)
        {
            // Header columns sit at x = 0, 40, 320, 440, 560 and 700. Data rows reuse the first
            // five, so the remark column stays empty.
            int left = 0;
            int top = 0;
            e.Graphics.DrawString(Global.CurSchema.Title.Caption + " - 中奖名单", fontTitle, brush, left, top);
            top += 60;
            e.Graphics.DrawString("序号", fontGoal, brush, left, top);
            left += 40;
            e.Graphics.DrawString("中奖人", fontGoal, brush, left, top);
            left += 280;
            e.Graphics.DrawString("奖项", fontGoal, brush, left, top);
            left += 120;
            e.Graphics.DrawString("奖品", fontGoal, brush, left, top);
            left += 120;
            e.Graphics.DrawString("中奖时间", fontGoal, brush, left, top);
            left += 140;
            e.Graphics.DrawString("备注", fontGoal, brush, left, top);

            top += 20;
            left = 0;
            e.Graphics.DrawLine(pen, left, top, e.PageBounds.Right, top);

            top += 5;
            //输出打印内容

            int j = _curRow;
            // Resumes at _curRow, and j numbers rows from there. If one page ends after 39 rows,
            // _curRow is 39 and the next page starts with goal index 39, labelled 40.
            for (int i = _curRow; i < _pe.goals.Count; i++)
            {
                Model.Goal g = _pe.goals[i];
                int cur_left = left;
                e.Graphics.DrawString((j+1).ToString(), fontGoal, brush, cur_left, top);
                cur_left += 40;

                // Names are shortened with cutString(…, 40, true) before being drawn into the
                // 280-wide column.
                string showName = StringHelper.cutString(g.ShowName,40,true);
                e.Graphics.DrawString(showName, fontGoal, brush, cur_left, top);
                cur_left += 280;

                e.Graphics.DrawString(_pe.li.Title.Caption, fontGoal, brush, cur_left, top);
                cur_left += 120;
                e.Graphics.DrawString(_pe.li.PrizeName, fontGoal, brush, cur_left, top);
                cur_left += 120;
                e.Graphics.DrawString(g.Time.ToString("yyyy-MM-dd HH:mm:ss"), fontGoal, brush, cur_left, top);

                // Each row takes 25 units, after a header that ends at top 85. With a printable
                // bottom of 1100 the limit is 1040, so the page breaks after row 39, at top 1060.
                top += 20;

                left = 0;
                e.Graphics.DrawLine(pen, left, top, e.PageBounds.Right, top);

                top += 5;                
                j++;
                // Keeps a 60-unit bottom margin, leaving room for the footer drawn at Bottom - 50.
                if (top > e.PageSettings.PrintableArea.Bottom - 60)
                {
                    // Saves where the next page must start before asking for another page.
                    _curRow = j;
                    e.HasMorePages = true;
                    break;
                }
            }
            
            // Footer is drawn on every page, including after a page break.
            top = (int)(e.PageSettings.PrintableArea.Bottom - 50);
            // _curPage starts at 1 in DoPrint and goes up once per page drawn.
            string str = string.Format(" - 第 {0} 页 -", _curPage);
            e.Graphics.DrawString(str, fontGoal, brush, 0, top);
            _curPage++;
        }

        /// <summary>
        /// Same layout as the current batch, but each row shows the goal's own LuckyItemNumber and
        /// looks up its prize in the schema. A list that mixes several items therefore prints
        /// correctly.
        /// </summary>
        private void PrintPage_All(object sender, PrintPageEventArgs e)
        {
            int left = 0;
            int top = 0;
            e.Graphics.DrawString(Global.CurSchema.Title.Caption + " - 中奖名单", fontTitle, brush, left, top);
            top += 60;
            e.Graphics.DrawString("序号", fontGoal, brush, left, top);
            left += 40;
            e.Graphics.DrawString("中奖人", fontGoal, brush, left, top);
            left += 280;
            e.Graphics.DrawString("奖项", fontGoal, brush, left, top);
            left += 120;
            e.Graphics.DrawString("奖品", fontGoal, brush, left, top);
            left += 120;
            e.Graphics.DrawString("中奖时间", fontGoal, brush, left, top);
            left += 140;
            e.Graphics.DrawString("备注", fontGoal, brush, left, top);

            top += 20;
            left = 0;
            e.Graphics.DrawLine(pen, left, top, e.PageBounds.Right, top);

            top += 5;            
            //输出打印内容

            int j = _curRow;
            for (int i = _curRow; i < _pe.goals.Count; i++)
            {
                Model.Goal g = _pe.goals[i];
                int cur_left = left;
                e.Graphics.DrawString((j+1).ToString(), fontGoal, brush, cur_left, top);
                cur_left += 40;

                string showName = StringHelper.cutString(g.ShowName, 40, true);
                e.Graphics.DrawString(showName, fontGoal, brush, cur_left, top);
                cur_left += 280;

                e.Graphics.DrawString(g.LuckyItemNumber, fontGoal, brush, cur_left, top);
                cur_left += 120;
                // The prize name is looked up again for every row, so it follows the current
                // schema and not _pe.li.
                e.Graphics.DrawString(Global.CurSchema.GetLuckyItemPrizeName(g.LuckyItemNumber), fontGoal, brush, cur_left, top);
                cur_left += 120;
                e.Graphics.DrawString(g.Time.ToString("yyyy-MM-dd HH:mm:ss"), fontGoal, brush, cur_left, top);

                top += 20;

                left = 0;
                e.Graphics.DrawLine(pen, left, top, e.PageBounds.Right, top);

                top += 5;
                j++;
                if (top > e.PageSettings.PrintableArea.Bottom - 60)
                {
                    _curRow = j;
                    e.HasMorePages = true;
                    break;
                }
                // Reset on each row, so HasMorePages ends false unless the loop broke at a page
                // end.
                e.HasMorePages = false;
            }

            // Footer position and page number work as in the current-batch layout.
            top = (int)(e.PageSettings.PrintableArea.Bottom - 50);
            string str = string.Format(" - 第 {0} 页 -", _curPage);
            e.Graphics.DrawString(str, fontGoal, brush, 0, top);

            _curPage++;
        }

    }
}
