namespace Obremex.CommonLib.App
{
    /// <summary>
    /// Work run over and over by MultiThreadManager; returning false ends the thread that runs it.
    /// </summary>
    public delegate bool ExecuteCallbackFunction(object param);
}
