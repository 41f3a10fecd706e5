/*
 * Runs result saving on a worker: a single thread repeatedly calls execute_task, which carries out
 * whatever Action was last requested. SaveResult moves queued results into the database, the
 * schema and the log, then rewrites the result cache file. update_cache also writes that file on
 * request. Callers set Action, or call call_update_cache, and LaunchTask must have started the
 * worker for anything to run.
 */
using Obremex.CommonLib.App;
using Obremex.CommonLib.IO;
using Newtonsoft.Json;
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Obremex.LuckyDraw
{
    public class CancelEntity
    {
        public LuckyItem li;
        public List<string> mans;
    }

    public class TaskManager
    {
        protected static TaskManager _Instance;
        /// <summary>
        /// Created on first access.
        /// </summary>
        public static TaskManager Instance
        {
            get
            {
                if (_Instance == null)
                {
                    _Instance = new TaskManager();
                }
                return _Instance;
            }
        }

        MultiThreadManager mtmExecute = new MultiThreadManager();

        public bool EnableRunTask { get; set; }
        public TaskAction Action { get; set; }
        /// <summary>
        /// Adds and starts a worker only when none exists. Later calls just re-enable running.
        /// </summary>
        public void LaunchTask(MainForm mainForm)
        {
            if (mtmExecute.GetThreadCount() == 0)
            {
                string sleep = CommonLib.App.Global.config.getValue("Sleep");
                int sleep_time = string.IsNullOrEmpty(sleep) ? 10000 : int.Parse(sleep);
                sleep_time = 1;
                mtmExecute.UseSingleThread = true;
                mtmExecute.ChangeSleepTimeOut(sleep_time);
                mtmExecute.AddThread(execute_task, mainForm);
                EnableRunTask = true;
                mtmExecute.Start();
            }
            else
            {
                EnableRunTask = true;
            }
        }

        public object lock_list = new object();

        public SmartCache<LuckyResult> results = new SmartCache<LuckyResult>();
        public SmartCache<CancelEntity> cancels = new SmartCache<CancelEntity>();

        /// <summary>
        /// Returns false while disabled. Action is reset to None before the work runs, so a request
        /// made during the work is kept for the next call instead of being lost.
        /// </summary>
        public bool execute_task(object param)
        {
            if (!EnableRunTask)
                return false;
            switch (Action)
            {
                case TaskAction.SaveResult:
                    Action = TaskAction.None;
                    SaveResult();
                    break;
                case TaskAction.UpdateCache:
                    Action = TaskAction.None;
                    update_cache();
                    break;
                default:
                    break;
            }
            return true;
        }

        public void stop()
        {
            mtmExecute.RemoveAllThread();
            EnableRunTask = false;
            mtmExecute.Stop();
        }

        public void call_update_cache()
        {
            Instance.Action = TaskAction.UpdateCache;
        }

        public bool isSaving { get; set; }

        /// <summary>
        /// Writes the schema's results and the current lucky items as JSON to result.cache in the
        /// startup folder. Any exception is logged and not rethrown.
        /// </summary>
        void update_cache()
        {
            try
            {
                string res_str = JsonConvert.SerializeObject(new Cache
                {
                    Results = Global.schemaManager.Results,
                    LuckyItems = Global.CurSchema.LuckyItems
                });
                File.WriteFileContent($"{Application.StartupPath}\\result.cache", res_str, Encoding.GetEncoding("utf-8"), false);
            }
            catch (Exception ex)
            {
                Log.OutputException(ex);
            }
        }

        /// <summary>
        /// Handles at most 10 queued results per call; the rest wait for the next SaveResult
        /// action. Winners are stored, the results are appended to the schema, one log line is
        /// written per winner, and the cache is rewritten. isSaving is true while this runs.
        /// </summary>
        bool SaveResult()
        {
            isSaving = true;

            List<LuckyResult> batch = new List<LuckyResult>();
            lock (lock_list)
            {
                batch = results.Dequeue(10);
            }

            foreach (LuckyResult lr in batch)
            {
                BLL.Goal.batch_add(lr.LuckyMans);
            }
            Global.schemaManager.Results.AddRange(batch);
            Global.CurSchema.ResetResult(true);
            List<string> log = new List<string>();
            foreach (LuckyResult lr in batch)
            {
                foreach (Model.Goal lm in lr.LuckyMans)
                {
                    string text = $"{lr.LuckyItem.Title.Caption} 抽中: {lm.ShowName}";
                    log.Add(text);
                }
            }
            BLL.Log.batch_add(Model.LogType.Result, log);
            update_cache();
            isSaving = false;
            return true;
        }
    }
}
