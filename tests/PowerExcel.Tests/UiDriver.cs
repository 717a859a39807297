using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace PowerExcel.Tests
{
    /// <summary>
    /// Answers the modal windows (forms and message boxes) that the code under test opens, as a user would.
    /// Queue the answers before the call that opens the windows: each one handles the next matching open form.
    /// Message boxes are closed and their text is kept in <see cref="Messages"/>.
    /// </summary>
    public sealed class UiDriver : IDisposable
    {
        private readonly Queue<KeyValuePair<Type, Action<Form>>> _answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        private readonly Queue<DialogResult> _replies = new Queue<DialogResult>();
        private readonly HashSet<Form> _seen = new HashSet<Form>();
        /// <summary>
        /// This is a WinForms timer, so it ticks on the UI thread only while messages are pumped,
        /// as they are inside a modal dialog's loop.
        /// </summary>
        private readonly Timer _timer = new Timer { Interval = 50 };

        public List<string> Messages { get; } = new List<string>();

        public UiDriver()
        {
            _timer.Tick += OnTick;
            _timer.Start();
        }

        /// <summary>When a form of type T opens, runs <paramref name="answer"/> on it (set fields, press OK).</summary>
        public UiDriver When<T>(Action<T> answer) where T : Form
        {
            _answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => answer((T)f)));
            return this;
        }

        /// <summary>The next message box is answered with this button (by default: OK).</summary>
        public UiDriver Reply(DialogResult reply)
        {
            _replies.Enqueue(reply);
            return this;
        }

        private void OnTick(object sender, EventArgs e)
        {
            // This is a copy, because closing a form changes OpenForms.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                // Forms already answered are skipped, so each form is handled once even while it
                // stays open.
                if (!form.Visible || _seen.Contains(form))
                    continue;
                if (form.GetType().Name == "MessageBoxForm")
                {
                    _seen.Add(form);
                    // The message box form and its msgbox_text field are not public, so they are
                    // matched by name and read by reflection.
                    Messages.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(form));
                    form.DialogResult = _replies.Count > 0 ? _replies.Dequeue() : DialogResult.OK;
                    form.Close();
                    // Only one form is handled per tick; any other waits for the next 50 ms tick.
                    return;
                }
                // Only the head of the queue is tried, so answers apply strictly in the order
                // queued; a form of another type leaves the answer in place.
                if (_answers.Count > 0 && _answers.Peek().Key.IsInstanceOfType(form))
                {
                    _seen.Add(form);
                    _answers.Dequeue().Value(form);
                    return;
                }
            }
        }

        /// <summary>Presses a button of the form: sets its DialogResult (when it has one) and raises its Click.</summary>
        public static void Press(Button button)
        {
            button.PerformClick();
            Form form = button.FindForm();
            // DialogResult is set only if the Click handler has not already closed the form.
            if (button.DialogResult != DialogResult.None && form != null && form.Visible)
                form.DialogResult = button.DialogResult;
        }

        /// <summary>Answers the login dialog of Login.Connect as the user: user name, password, OK.</summary>
        public static void LogIn(LorlaTra.Services.LoginForm form, string user, string password)
        {
            // Children are searched at any depth; [0] throws if the control is not found.
            form.Controls.Find("userNameTextBox", true)[0].Text = user;
            form.Controls.Find("passwordTextBox", true)[0].Text = password;
            Press((Button)form.Controls.Find("okButton", true)[0]);
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
