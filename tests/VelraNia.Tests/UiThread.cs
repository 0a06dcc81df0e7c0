using System;
using System.Threading;
using System.Windows.Forms;

namespace VelraNia.Tests
{
    /// <summary>
    /// The one thread on which the tests create and drive controls. Mono's
    /// WindowsFormsSynchronizationContext posts every background worker's completion to the thread
    /// that created the first control of the process, so that thread has to pump messages for the
    /// whole run.
    /// </summary>
    public static class UiThread
    {
        private static readonly Control s_Invoker = Start();

        private static Control Start()
        {
            Control invoker = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(delegate ()
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return invoker;
        }

        public static T Run<T>(Func<T> code)
        {
            return (T)s_Invoker.Invoke(code);
        }

        public static void Run(Action code)
        {
            s_Invoker.Invoke(code);
        }

        /// <summary>Starts the code without waiting, for actions that open a modal dialog.</summary>
        public static void Post(Action code)
        {
            s_Invoker.BeginInvoke(code);
        }
    }
}
