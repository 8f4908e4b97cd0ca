// Stand-in for MessageBoxManager, the outside helper that relabels the buttons of System.Windows.Forms.MessageBox
// (Helper.messageBoxSpecial and the update-check prompts set OK/Cancel/Yes/No, Register(), show the box, Unregister()).
// Here: the labels are held; while registered, a timer looks for the open message box window and gives its
// buttons the labels set (works with Mono's MessageBox, which is an ordinary form with Button controls).
using System.Collections.Generic;

namespace System.Windows.Forms
{
    public static class MessageBoxManager
    {
        public static string OK = "OK";
        public static string Cancel = "Cancel";
        public static string Yes = "Yes";
        public static string No = "No";

        private static Timer timer;

        public static void Register()
        {
            if (timer != null) return;
            timer = new Timer { Interval = 20 };
            timer.Tick += (s, e) => Relabel();
            timer.Start();
        }

        public static void Unregister()
        {
            if (timer == null) return;
            timer.Stop();
            timer.Dispose();
            timer = null;
            relabeled.Clear();
        }

        private static readonly HashSet<Button> relabeled = new HashSet<Button>();

        private static void Relabel()
        {
            // A button is known by its DialogResult, or (Mono's OK button has none) by its standard text.
            var labels = new Dictionary<string, string>
            {
                { "OK", OK }, { "Cancel", Cancel }, { "Yes", Yes }, { "No", No }
            };
            foreach (Form form in Application.OpenForms)
            {
                if (!form.GetType().Name.Contains("MessageBox")) continue;
                foreach (Control c in form.Controls)
                {
                    if (!(c is Button b) || relabeled.Contains(b)) continue;
                    string key = b.DialogResult != DialogResult.None ? b.DialogResult.ToString() : b.Text.Replace("&", "");
                    if (labels.TryGetValue(key, out var text))
                    {
                        b.Text = text;
                        relabeled.Add(b);
                    }
                }
            }
        }
    }
}
