using System;
using System.Collections.Generic;
using System.Threading;

namespace Obremex.CommonLib.App
{
    /// <summary>
    /// Runs added callbacks repeatedly on background threads, sleeping between calls. A callback
    /// that returns false (or throws) ends its thread; Stop ends them all.
    /// </summary>
    public class MultiThreadManager
    {
        private class WorkItem
        {
            public ExecuteCallbackFunction Function;
            public object Param;
            public int ThreadCount;
            public object Param2;
            public object Param3;
            public bool Started;
        }

        private class Worker
        {
            public WorkItem Item;
            public volatile bool Stopping;
            public ManualResetEvent Wake = new ManualResetEvent(false);
        }

        private readonly object _lock = new object();
        private readonly List<WorkItem> _items = new List<WorkItem>();
        private readonly List<Worker> _workers = new List<Worker>();
        private int _sleepTimeOut = 1000;

        /// <summary>
        /// One thread per callback, whatever thread count was asked for.
        /// </summary>
        public bool UseSingleThread { get; set; }

        public MultiThreadManager()
        {
        }

        public void AddThread(ExecuteCallbackFunction function, object param, int threadCount = 1, object param2 = null, object param3 = null)
        {
            lock (_lock)
            {
                _items.Add(new WorkItem() { Function = function, Param = param, ThreadCount = threadCount, Param2 = param2, Param3 = param3 });
            }
        }

        /// <summary>
        /// Starts the threads of every callback that is not running yet.
        /// </summary>
        public void Start()
        {
            lock (_lock)
            {
                foreach (WorkItem item in _items)
                {
                    if (item.Started)
                    {
                        continue;
                    }
                    item.Started = true;
                    int count = UseSingleThread ? 1 : Math.Max(1, item.ThreadCount);
                    for (int i = 0; i < count; i++)
                    {
                        Worker worker = new Worker() { Item = item };
                        _workers.Add(worker);
                        Thread thread = new Thread(Run);
                        thread.IsBackground = true;
                        thread.Name = "MultiThreadManager";
                        thread.Start(worker);
                    }
                }
            }
        }

        /// <summary>
        /// Asks every thread to end after its current call; a later Start runs the callbacks again.
        /// </summary>
        public void Stop()
        {
            lock (_lock)
            {
                foreach (Worker worker in _workers)
                {
                    worker.Stopping = true;
                    worker.Wake.Set();
                }
                _workers.Clear();
                foreach (WorkItem item in _items)
                {
                    item.Started = false;
                }
            }
        }

        /// <summary>
        /// Ends every thread and forgets the added callbacks.
        /// </summary>
        public void RemoveAllThread()
        {
            Stop();
            lock (_lock)
            {
                _items.Clear();
            }
        }

        /// <summary>
        /// Number of threads still running (not ended and not asked to stop).
        /// </summary>
        public int GetThreadCount()
        {
            lock (_lock)
            {
                return _workers.Count;
            }
        }

        /// <summary>
        /// Pause between two calls of a callback, in milliseconds.
        /// </summary>
        public void ChangeSleepTimeOut(int sleepMilliseconds)
        {
            _sleepTimeOut = sleepMilliseconds;
        }

        private void Run(object state)
        {
            Worker worker = (Worker)state;
            try
            {
                while (!worker.Stopping)
                {
                    bool goOn;
                    try
                    {
                        goOn = worker.Item.Function(worker.Item.Param);
                    }
                    catch (Exception ex)
                    {
                        Log.OutputException(ex);
                        goOn = false;
                    }
                    if (!goOn || worker.Stopping)
                    {
                        break;
                    }
                    worker.Wake.WaitOne(Math.Max(0, _sleepTimeOut));
                }
            }
            finally
            {
                lock (_lock)
                {
                    _workers.Remove(worker);
                }
                worker.Wake.Close();
            }
        }
    }
}
