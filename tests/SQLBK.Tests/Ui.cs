using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using _001_SQLBK;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SQLBK.Tests
{
    /// <summary>
    /// Drives the Config window as a user does: on a UI thread of its own, answering the modal
    /// dialogs that a click opens.
    /// </summary>
    internal static class Ui
    {
        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!thread.Join(TimeSpan.FromMinutes(2))) throw new TimeoutException("The window hangs: a dialog that no test answers stays open");
            if (error != null) throw new Exception("On the UI thread", error);
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Clicks a control that has no PerformClick, through its Click event.</summary>
        public static void Click(Control control)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        /// <summary>
        /// Clicks, then answers each modal dialog that the click opens; returns the answers'
        /// results, one a line, or null when no dialog opened.
        /// </summary>
        public static string Answer(Action click, Func<Form, string> answer)
        {
            var answered = new List<Form>();
            var results = new List<string>();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && !answered.Contains(f));
                if (dialog == null) return;
                answered.Add(dialog);
                results.Add(answer(dialog));
            };
            timer.Start();
            click();
            timer.Dispose();
            return results.Count == 0 ? null : string.Join("\n", results);
        }

        /// <summary>Clicks, closes the message box that the click shows and returns its text.</summary>
        public static string Message(Action click)
        {
            return Answer(click, box =>
            {
                string text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                box.Close();
                return text;
            });
        }
    }

    /// <summary>
    /// Each test starts with no settings beside the program and removes what it wrote there.
    /// </summary>
    public abstract class WindowTests : IDisposable
    {
        protected static readonly string SettingsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Settings.json");
        protected static readonly string ServiceConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ServiceConfig.json");

        protected WindowTests() => Dispose();

        public void Dispose()
        {
            File.Delete(SettingsFile);
            File.Delete(ServiceConfigFile);
        }

        protected static ConfigForm Start()
        {
            var form = new ConfigForm();
            form.Show();
            return form;
        }
    }
}
