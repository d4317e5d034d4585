using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using NtCom.NtConst;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPD.Tests
{
    /// <summary>
    /// Drives the real forms: starts frmMain, pumps its messages, answers its modal dialogs and reaches its
    /// private parts by name.
    /// </summary>
    internal static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Removes the settings file and the trial stores, so the next start is a first run.</summary>
        public static void ResetStores()
        {
            if (Directory.Exists(SystemValue.APPLICATION_DATA_PATH)) Directory.Delete(SystemValue.APPLICATION_DATA_PATH, true);
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(SystemValue.REGISTRY_KEY, false);
        }

        /// <summary>
        /// Starts the main window as Program does and waits until it has faded in. frmMain_Shown opens the
        /// process's arguments as query files, which here are the test host's: they are made in a scratch folder
        /// and their tabs are taken away again.
        /// </summary>
        public static frmMain StartMain()
        {
            Environment.CurrentDirectory = Scratch;
            var form = new frmMain();
            form.Show();
            Pump(() => form.Enabled && form.Opacity >= 1.0);
            Get<TabControl>(form, "ntTabMain").TabPages.Clear();
            return form;
        }

        /// <summary>A folder of this test run's own for the files the tests make.</summary>
        public static readonly string Scratch = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "spd-tests-" + Guid.NewGuid().ToString("N"))).FullName;

        /// <summary>
        /// Takes the window down without its closing handler, which ends the process. What the test left behind is
        /// collected and finalized here, while nothing draws, and not beside the next test's drawing.
        /// </summary>
        public static void Stop(Form form)
        {
            form.Hide();
            form.Dispose();
            Pump(() => true);
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public static void Pump(Func<bool> done, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            bool ok;
            do { Application.DoEvents(); System.Threading.Thread.Sleep(10); } while (!(ok = done()) && DateTime.Now < end);
            Assert.True(ok, "timed out");
        }

        public static T Get<T>(object target, string name)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(target);
                PropertyInfo p = t.GetProperty(name, Any);
                if (p != null) return (T)p.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, name);
        }

        public static object Call(object target, string name, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethods(Any).First(x => x.Name == name && x.GetParameters().Length == args.Length
                && x.GetParameters().Select((p, i) => args[i] == null || p.ParameterType.IsInstanceOfType(args[i]) || p.ParameterType.IsByRef).All(ok => ok));
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        /// <summary>
        /// Runs xdotool on the test display (real pointer and keys) and returns what it prints, or null when an X error
        /// ended it (a window it was reading went away meanwhile).
        /// </summary>
        public static string XDo(string args)
        {
            var start = new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true, StandardOutputEncoding = Encoding.UTF8 };
            using (Process p = Process.Start(start))
            {
                string output = p.StandardOutput.ReadToEnd();
                string error = p.StandardError.ReadToEnd();
                p.WaitForExit();
                return error.Contains("X Error") ? null : output;
            }
        }

        /// <summary>Clicks a menu item or button of the form by its field name.</summary>
        public static void Click(object form, string name)
        {
            object item = Get<object>(form, name);
            if (item is ToolStripItem tsi) tsi.PerformClick(); else ((Button)item).PerformClick();
            Pump(() => true);
        }

        /// <summary>
        /// Answers the modal dialogs that open while it lives, the newest first: each one is handed to the answer
        /// function with its text (a message box's message, else the caption); the texts are kept in Seen.
        /// </summary>
        public sealed class Dialogs : IDisposable
        {
            public readonly List<string> Seen = new List<string>();
            readonly Timer timer = new Timer { Interval = 100 };
            readonly HashSet<Form> handled = new HashSet<Form>();

            public Dialogs(Func<Form, string, DialogResult?> answer)
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    {
                        if (!f.Modal || !f.Visible || handled.Contains(f)) continue;
                        FieldInfo msg = f.GetType().GetField("msgbox_text", Any);
                        string text = msg != null ? (string)msg.GetValue(f) : f.Text;
                        DialogResult? result = answer(f, text);
                        if (result == null) continue;
                        handled.Add(f);
                        Seen.Add(text);
                        f.DialogResult = result.Value;
                        break;
                    }
                };
                timer.Start();
            }

            public void Dispose() { timer.Dispose(); }
        }
    }
}
