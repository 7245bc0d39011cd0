using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Predictive.Tests
{
    /// <summary>
    /// Answers, in order, the dialogs that a call opens, as a user would: a timer on the test's
    /// thread looks at the open forms while the call's own message loop runs.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        private readonly Timer _timer = new Timer();
        private readonly ArrayList _answers = new ArrayList();
        private readonly ArrayList _seen = new ArrayList();
        /// <summary>The title of each message box answered.</summary>
        public readonly ArrayList MessageBoxes = new ArrayList();

        public Dialogs()
        {
            _timer.Interval = 50;
            _timer.Tick += Tick;
            _timer.Start();
        }

        public Dialogs On<T>(Action<T> answer) where T : Form
        {
            return Add(f => f is T, f => answer((T)f));
        }

        /// <summary>Fills in the new-project wizard and accepts it.</summary>
        public Dialogs OnNewProject(string name, string source)
        {
            return On<PredInterface.Forms.NewProjectWizard>(w =>
            {
                SetText(w, "tbProjectName", name);
                SetText(w, "tbSource", source);
                Click(w, "btnOK");
            });
        }

        /// <summary>Reads a Details window's text into texts, then closes it.</summary>
        public Dialogs OnDetails(ArrayList texts)
        {
            return On<PredInterface.Forms.Details>(d =>
            {
                texts.Add(d.rtbDetails.Text);
                d.Close();
            });
        }

        public Dialogs OnMessageBox(DialogResult result)
        {
            return Add(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                MessageBoxes.Add(f.Text);
                f.DialogResult = result;
            });
        }

        /// <summary>Answers a file dialog with a path, as if typed and accepted.</summary>
        public Dialogs OnFileDialog(string path)
        {
            return Add(f => f.GetType().Name == "DialogForm" && f.Controls.Count > 0, f =>
            {
                foreach (Control c in All(f))
                {
                    if (c is ComboBox && c.Name == "") c.Text = path;
                }
                foreach (Control c in All(f))
                {
                    if (c is Button && (c.Text == "Save" || c.Text == "Open" || c.Text == "&Save" || c.Text == "&Open")) ((Button)c).PerformClick();
                }
            });
        }

        /// <summary>Accepts the print dialog for the default printer.</summary>
        public Dialogs OnPrint()
        {
            return Add(f => f.Text == "Print" && f.AcceptButton != null, f => ((Button)f.AcceptButton).PerformClick());
        }

        private Dialogs Add(Predicate<Form> match, Action<Form> answer)
        {
            _answers.Add(new object[] { match, answer });
            return this;
        }

        public static void Click(Form form, string name)
        {
            ((Button)form.Controls.Find(name, true)[0]).PerformClick();
        }

        public static void SetText(Form form, string name, string text)
        {
            form.Controls.Find(name, true)[0].Text = text;
        }

        private static ArrayList All(Control parent)
        {
            ArrayList all = new ArrayList();
            foreach (Control c in parent.Controls)
            {
                all.Add(c);
                all.AddRange(All(c));
            }
            return all;
        }

        /// <summary>
        /// The answer runs after the tick returns, so that a dialog it opens in turn is answered
        /// by later ticks.
        /// </summary>
        private void Tick(object sender, EventArgs e)
        {
            if (_answers.Count == 0) return;
            object[] next = (object[])_answers[0];
            foreach (Form f in new ArrayList(Application.OpenForms))
            {
                if (!f.Visible || _seen.Contains(f) || !((Predicate<Form>)next[0])(f)) continue;
                _seen.Add(f);
                _answers.RemoveAt(0);
                Form form = f;
                form.BeginInvoke(new MethodInvoker(() => ((Action<Form>)next[1])(form)));
                return;
            }
        }

        /// <summary>True when every queued answer was used.</summary>
        public bool AllAnswered
        {
            get { return _answers.Count == 0; }
        }

        public void Dispose()
        {
            _timer.Stop();
            _timer.Dispose();
        }
    }
}
