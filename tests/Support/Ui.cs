using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace NetSign.Tests
{
    /// <summary>
    /// Drives the program's windows as a user would: waits for a dialog, clicks its buttons. The
    /// windows live on one UI thread, as in Word: the first to make a control, so that Mono's
    /// WinForms synchronization context (which posts to that thread) reaches it.
    /// </summary>
    internal static class Ui
    {
        private static readonly Lazy<Control> uiThread = new Lazy<Control>(() =>
        {
            Control invoker = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.WaitOne();
            return invoker;
        });

        /// <summary>
        /// Runs the action on the UI thread, and throws what it throws.
        /// </summary>
        public static void Run(Action action)
        {
            Exception error = null;
            uiThread.Value.Invoke(new MethodInvoker(() =>
            {
                try
                {
                    action();
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            }));
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(owner, args);
        }

        /// <summary>
        /// Lets the UI thread work until done: from the UI thread by pumping its messages, from
        /// another thread by waiting.
        /// </summary>
        public static void Pump(Func<bool> done)
        {
            var clock = Stopwatch.StartNew();
            while (!done() && clock.ElapsedMilliseconds < 15000)
            {
                if (uiThread.IsValueCreated && !uiThread.Value.InvokeRequired)
                    Application.DoEvents();
                else
                    Thread.Sleep(50);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Once a visible form of type T is open and act returns true for it, stops watching.
        /// </summary>
        public static void When<T>(Func<T, bool> act) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (form != null && act(form))
                    timer.Stop();
            };
            timer.Start();
        }

        public static bool Click(Control root, string text)
        {
            Button button = Find<Button>(root, b => b.Text == text);
            button.PerformClick();
            return true;
        }

        public static T Find<T>(Control root, Func<T, bool> match) where T : Control
        {
            return root.Controls.Cast<Control>().Select(c => c as T != null && match((T)c) ? (T)c : Find(c, match)).FirstOrDefault(c => c != null);
        }
    }
}
