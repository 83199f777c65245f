using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Answers the modal dialogs that a program's job opens on the test's thread, the way a user
    /// would: a timer hands each new dialog to the answer given. A message box is closed and kept in
    /// Messages (the programs' error handler shows its errors in one).
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        readonly Timer timer = new Timer { Interval = 50 };
        readonly HashSet<Form> seen = new HashSet<Form>();
        readonly Func<Form, bool> answer;
        public readonly List<string> Messages = new List<string>();
        readonly System.Threading.Thread thread = System.Threading.Thread.CurrentThread;

        /// <param name="answer">Gets each dialog; true when it has answered it (it is asked again on the next tick otherwise).</param>
        public Dialogs(Func<Form, bool> answer)
        {
            this.answer = answer;
            timer.Tick += delegate { Answer(); };
            timer.Start();
            Application.ThreadException += Unhandled;
        }

        /// <summary>An error that a window of the test's thread let through (Mono would print it and go on).</summary>
        void Unhandled(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (System.Threading.Thread.CurrentThread == thread)
                Messages.Add("Unhandled: " + e.Exception);
        }

        void Answer()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
            {
                if (!f.Modal || !f.Visible || f.InvokeRequired || seen.Contains(f))
                    continue;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    seen.Add(f);
                    // Mono's message box draws its text itself; it keeps it in this field
                    System.Reflection.FieldInfo text = f.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                    Messages.Add(text != null ? (string)text.GetValue(f) : f.Text);
                    f.Close();
                }
                else
                {
                    try
                    {
                        if (answer(f))
                            seen.Add(f);
                    }
                    catch (Exception e)
                    {
                        // an answer that does not fit the dialog: it is closed and the test fails
                        seen.Add(f);
                        Messages.Add("Could not answer " + f.GetType().Name + " \"" + f.Text + "\" (" + string.Join(", ", All(f).Select(c => c.GetType().Name + " " + c.Name + " '" + c.Text + "'")) + "): " + e.Message);
                        f.Close();
                    }
                }
            }
        }

        /// <summary>The control and all the controls inside it.</summary>
        public static IEnumerable<Control> All(Control c)
        {
            yield return c;
            foreach (Control child in c.Controls)
                foreach (Control d in All(child))
                    yield return d;
        }

        /// <summary>Clicks the dialog's button with this text.</summary>
        public static void Click(Form f, string text)
        {
            All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }

        /// <summary>Answers a file dialog with this file.</summary>
        public static Func<Form, bool> FileDialog(string file)
        {
            return f =>
            {
                // Mono's file dialog: the file name box, beside the file type box
                ComboBox name = All(f).OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*."));
                name.Text = file;
                // a save dialog's button is Save, whatever its title
                Click(f, All(f).OfType<Button>().Any(b => b.Text.Replace("&", "") == "Save") ? "Save" : "Open");
                return true;
            };
        }

        /// <summary>Lets the programs' windows handle what is waiting for them.</summary>
        public static void Pump()
        {
            for (int i = 0; i < 5; i++)
                Application.DoEvents();
        }

        public void Dispose()
        {
            Application.ThreadException -= Unhandled;
            timer.Stop();
            timer.Dispose();
        }
    }
}
