using System;
using System.Threading.Tasks;

public static class AnalyticsBase
{
    /// <summary>
    /// Lets validate report a purchased receipt, and calls done with whether it did (a cancelled report is false).
    /// </summary>
    public static void ValidatePurchasedReceipt(Action<TaskCompletionSource<bool>> validate, DownloadResult result, Action<bool> done, string label)
    {
        TaskCompletionSource<bool> reported = new TaskCompletionSource<bool>();
        reported.Task.ContinueWith(task => done(!task.IsCanceled && task.Result), TaskContinuationOptions.ExecuteSynchronously);
        validate(reported);
    }
}
