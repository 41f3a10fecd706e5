using System;
using System.Reflection;
using System.Windows.Forms;

namespace Obremex.CommonLib.App
{
    public static class WinAPI
    {
        private static readonly MethodInfo _wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Delivers a window message synchronously to the Windows Forms control with that handle
        /// (through its WndProc, on its UI thread) and returns the message result; 0 when no
        /// control has the handle. Works where user32 is missing.
        /// </summary>
        public static int SendMessage(int hWnd, int msg, int wParam, int lParam)
        {
            Control control = Control.FromHandle(new IntPtr(hWnd));
            if (control == null || control.IsDisposed)
            {
                return 0;
            }
            Func<int> deliver = () =>
            {
                object[] args = new object[] { Message.Create(control.Handle, msg, new IntPtr(wParam), new IntPtr(lParam)) };
                _wndProc.Invoke(control, args);
                return ((Message)args[0]).Result.ToInt32();
            };
            if (control.InvokeRequired)
            {
                return (int)control.Invoke(deliver);
            }
            return deliver();
        }
    }
}
