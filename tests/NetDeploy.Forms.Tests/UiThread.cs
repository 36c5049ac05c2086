using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;

namespace NetDeploy.Forms.Tests
{
    /// <summary>
    /// One STA thread running the WinForms message loop for all tests; test code runs on it through Run.
    /// </summary>
    internal static class UiThread
    {
        private static readonly Control Invoker = Start();

        private static Control Start()
        {
            Control invoker = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                invoker = new Control();
                IntPtr handle = invoker.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            return invoker;
        }

        public static T Run<T>(Func<T> func)
        {
            return (T)Invoker.Invoke(func);
        }

        public static void Run(Action action)
        {
            Invoker.Invoke(action);
        }

        /// <summary>
        /// Polls the condition on the UI thread until it holds; fails after 10 seconds.
        /// </summary>
        public static void WaitUntil(Func<bool> condition, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!Run(condition))
            {
                if (watch.Elapsed > TimeSpan.FromSeconds(10))
                {
                    throw new TimeoutException("Timed out waiting for " + what);
                }
                Thread.Sleep(20);
            }
        }
    }
}
