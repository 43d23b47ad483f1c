using System;
using System.Collections.Concurrent;
using System.Threading;

namespace MarcEdit.Tests
{
    // Windows Forms under Mono ends a message loop only on the thread that made the first window,
    // so every window of these tests is made on this one STA thread, one job after another.
    internal static class UiThread
    {
        private static readonly BlockingCollection<Action> Jobs = new BlockingCollection<Action>();

        static UiThread()
        {
            var t = new Thread(() => { foreach (var job in Jobs.GetConsumingEnumerable()) job(); }) { IsBackground = true };
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
        }

        public static ManualResetEventSlim Start(Action job)
        {
            var done = new ManualResetEventSlim();
            Jobs.Add(() => { try { job(); } finally { done.Set(); } });
            return done;
        }
    }
}
