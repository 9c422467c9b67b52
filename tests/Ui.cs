using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace RandomSampleTool.Tests
{
    /// <summary>
    /// One thread runs every window of the tests, as one ArcMap session does, and answers the modal
    /// windows (message boxes, the save dialog) that a test's action opens.
    /// </summary>
    internal static class Ui
    {
        private static readonly Control s_invoker = Start();

        private static Control Start()
        {
            Control invoker = null;
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                invoker = new Control();
                invoker.CreateControl();
                ready.Set();
                Application.Run();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            if (!ready.Wait(TimeSpan.FromMinutes(1))) throw new TimeoutException("Windows Forms did not start.");
            return invoker;
        }

        /// <summary>
        /// Runs the action on the windows' thread and hands back its exception, if any; a window
        /// left waiting fails the test after two minutes rather than hanging it.
        /// </summary>
        public static void Run(Action action)
        {
            Exception failure = null;
            var done = s_invoker.BeginInvoke(new Action(() =>
            {
                try { action(); }
                catch (Exception ex) { failure = ex; }
            }));
            if (!done.AsyncWaitHandle.WaitOne(TimeSpan.FromMinutes(2))) throw new TimeoutException("The windows' thread is still busy.");
            if (failure != null) throw new AggregateException(failure);
        }

        /// <summary>
        /// Runs the action, giving each modal window that it opens the next answer in turn, and
        /// returns the texts of those windows. A window beyond the answers is cancelled.
        /// </summary>
        public static List<string> Answering(Action action, params Action<Form>[] answers)
        {
            var texts = new List<string>();
            var pending = new Queue<Action<Form>>(answers);
            var answered = new HashSet<Form>();
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var modal = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !answered.Contains(f));
                    if (modal == null) return;
                    answered.Add(modal);
                    texts.Add(TextOf(modal));
                    (pending.Count > 0 ? pending.Dequeue() : Press(DialogResult.Cancel))(modal);
                };
                timer.Start();
                action();
            }
            return texts;
        }

        public static Action<Form> Press(DialogResult result)
        {
            return form => form.DialogResult = result;
        }

        /// <summary>Answers the save dialog with a full path.</summary>
        public static Action<Form> SaveAs(string path)
        {
            return form =>
            {
                form.Controls.OfType<TextBox>().Single().Text = path;
                form.DialogResult = ((Button)form.AcceptButton).DialogResult;
            };
        }

        /// <summary>A message box's text, or another window's title.</summary>
        private static string TextOf(Form form)
        {
            var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text != null ? (string)text.GetValue(form) : form.Text;
        }
    }
}
