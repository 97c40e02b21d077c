using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>Acts on windows that a job opens modally, as a user would, while ShowDialog blocks.</summary>
    public static class FormDriver
    {
        /// <summary>Runs <paramref name="act"/> once on the first visible open form that matches.</summary>
        public static void When(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        public static void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next message box with the given result.</summary>
        public static void AnswerMessageBox(DialogResult result)
        {
            When(f => f.GetType().Name.Contains("MessageBox"), f => { f.DialogResult = result; f.Close(); });
        }

        /// <summary>The host folder as the plug-ins see it: the folder of the running executable.</summary>
        public static string HostFolder
        {
            get { return Path.GetDirectoryName(Application.ExecutablePath); }
        }
    }
}
