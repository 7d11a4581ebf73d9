using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// Forms, dialogs and urllist.txt are shared by the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// Drives forms on the test's thread: pumps their messages and answers the modal dialogs they
    /// open, as a user would.
    /// </summary>
    internal static class Ui
    {
        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("the form did not get there in time");
                }
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Runs open, answering each modal dialog it shows in turn: a DialogResult closes a message
        /// box with that button, a string is typed as a file dialog's file name and accepted, an
        /// Action&lt;Form&gt; works the dialog itself. Returns the texts of the message boxes and the
        /// file names that the file dialogs offered.
        /// </summary>
        public static List<string> Answer(Action open, params object[] answers)
        {
            var messages = new List<string>();
            var next = 0;
            Form answered = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (sender, e) =>
                {
                    var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Modal && form.Visible && !form.IsDisposed);
                    if (dialog == null || dialog == answered || next == answers.Length)
                    {
                        return;
                    }
                    answered = dialog;
                    var answer = answers[next++];
                    if (answer is string)
                    {
                        var fileName = dialog.Controls.OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown);
                        messages.Add(fileName.Text);
                        fileName.Text = (string)answer;
                        dialog.Controls.OfType<Button>().First(button => button.Text == "Save" || button.Text == "Open").PerformClick();
                    }
                    else if (answer is DialogResult)
                    {
                        messages.Add((string)Field(dialog, "msgbox_text"));
                        dialog.DialogResult = (DialogResult)answer;
                    }
                    else
                    {
                        ((Action<Form>)answer)(dialog);
                    }
                };
                timer.Start();
                open();
                // Dialogs shown when background work ends come after open returns.
                WaitFor(() => next == answers.Length);
            }
            Application.DoEvents();
            return messages;
        }

        public static object Field(object target, string name)
        {
            return target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)Field(target, name);
        }
    }
}
