/*
 * Simulates the stream run without a server. Each loop takes the first item whose result is still
 * Undefined and resolves it from its object state, turning an On item Off eight times in ten and
 * failing it otherwise. It then sleeps a second and refreshes the stream's result info. Loops
 * repeat until no items remain or Stop sets the flag.
 */
using System;
using TmCommander.Model;
using SSH.Eula.Util;
using System.Threading;

namespace TmCommander.Threads
{
  public class StreamThreadCoreDummy : IStreamThreadCore
  {
    public StreamThreadCoreDummy(JobStream pJobStream)
    {
      mJobStream = pJobStream;
    }

    public void Start()
    {
      try {
        mJobItemCursor = new JobItemCursor();
        // Stop can come before Start runs, so the flag is checked both before and after the
        // connection wait.
        if (mStopRequested)
          return;
        DoTillConnectToServer();
        if (mStopRequested)
          return;
        try {
          MainCycle();
        }
        catch (Exception ex) {
          AppShell.Instance.TraceFileService.Write(ExceptionFns.ParseException(ex, true));
        }
      }
      finally {
        mJobItemCursor.Dispose();
      }
    }

    private void DoTillConnectToServer()
    {
      for (; ; ) {
        if (mStopRequested)
          return;
        try {
        }
        catch (ConnectException ex) {
          if (!ex.AutoConnectionPossible)
            throw;
          Thread.Sleep(500);
          continue;
        }
        break;
      }
    }

    public void Stop()
    {
      mStopRequested = true;
    }

    private const double MAINCYCLE_IntervalInMs = 0d;
    private readonly JobStream mJobStream;
    private bool mStopRequested;
    private DateTime? mLastCycleBeginDt;
    private uint mCycleNum;
    private JobItemCursor mJobItemCursor;
    private static readonly Random msRandom = new Random();

    private void MainCycle()
    {
      for (; ; ) {
        if (mJobStream.RemainItemCount == 0)
          break;
        if (mStopRequested)
          break;
        if (mLastCycleBeginDt.HasValue) {
          var timeSpan = DateTime.Now.Subtract(mLastCycleBeginDt.Value);
          // Sleeps for whatever part of the interval the last loop left unused. With a 500 ms
          // interval and 200 ms elapsed, it sleeps 300 ms; with the interval at 0, the result is
          // normally not positive, so no sleep happens.
          var millisecondsTimeout = Convert.ToInt32(MAINCYCLE_IntervalInMs - timeSpan.TotalMilliseconds);
          if (millisecondsTimeout > 0) {
            Thread.Sleep(millisecondsTimeout);
            if (mStopRequested)
              break;
          }
        }
        mCycleNum += 1U;
        mLastCycleBeginDt = DateTime.Now;
        // Handles only the first Undefined item per loop. The break after the sleep returns to the
        // outer loop, which rechecks RemainItemCount and Stop.
        foreach (var jobItem in mJobStream.Items) {
          if (jobItem.JobResult.Equals(JobResult.Undefined)) {
            mJobItemCursor.Go(jobItem);
            switch (jobItem.RestrItem.ObjectState) {
              case ObjectState.Off:
                jobItem.JobResult = JobResult.Success;
                break;
              case ObjectState.On:
                jobItem.CommandTime = DateTime.Now;
                jobItem.AttemptCount += 1;
                // Next(0, 100) returns 0 to 99, so 80 of the 100 outcomes write Off and succeed,
                // and the other 20 fail.
                var percent = msRandom.Next(0, 100);
                if (percent < 80) {
                  jobItem.RestrItem.WriteValues(ObjectState.Off);
                  jobItem.JobResult = JobResult.Success;
                } else {
                  jobItem.Message = "Ошибка такая-то";
                  jobItem.JobResult = JobResult.Failed;
                }
                break;
              case ObjectState.Undefined:
                // An object whose state is Undefined is failed without any attempt being counted.
                jobItem.JobResult = JobResult.Failed;
                break;
            }
            Thread.Sleep(1000);
            break;
          }
        }
        mJobStream.UpdateResultInfo();
      }
    }
  }
}
