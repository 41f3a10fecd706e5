namespace Obremex.LuckyDraw.UI
{
    #region using

    using System;
    using System.Windows.Forms;
    using Obremex.CommonLib.App;
    #endregion

    public partial class WaitForm : Form
    {
        MultiThreadManager mtmExecute = new MultiThreadManager();
        public WaitForm()
        {
            InitializeComponent();
        }

        public ProgressInfo progress { get; set; }

        /// <summary>
        /// Runs on the UI thread and polls the ProgressInfo that the task updates.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            // IsOver is set once the called function has returned and its result is stored.
            if (progress.IsOver)
            {
                this.Close();
                timer1.Stop();
            }

            progressBar.Maximum = progress.Max;

            // ProgressBar throws when Value is above Maximum, so an out-of-range Cur is skipped.
            if (progressBar.Maximum >= progress.Cur)
                progressBar.Value = progress.Cur;

            lblText.Text = progress.Message;
        }

        public object InputParam1 { get; set; }
        public object InputParam2 { get; set; }

        public object OutputParam { get; set; }

        public CallbackFunction Function { get; set; }
        public void Begin(CallbackFunction function)
        {
            // Created before the timer starts, so Tick never reads a null progress.
            progress = new ProgressInfo();

            Function = function;

            mtmExecute.UseSingleThread = true;

            mtmExecute.AddThread(execute_task, this, 1, null, this);


            // The worker starts once the dialog shows: a message box it opens before the modal
            // loop has begun would be disabled by ShowDialog and take no input.
            this.Shown += delegate { mtmExecute.Start(); };

            timer1.Start();
        }

        public bool execute_task(object param)
        {
            WaitForm form = param as WaitForm;

            // Runs on the worker thread; the form closes only once OutputParam is stored.
            OutputParam = form.Function.Invoke(form);
            form.progress.IsOver = true;

            return false;
        }

        public delegate object CallbackFunction(WaitForm form);
    }

    public class ProgressInfo
    { 
        public bool IsOver
        {
            get;
            set;
        }

        public int Max { get; set; }
        public int Cur { get; set; }

        public string Message { get; set; }
    }
}
