using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BriefClips.Tests
{
    /// <summary>
    /// Builds the main form as the program does, and sets it up through its own initBriefClips,
    /// which runs the license check; only the registration dialog and exit that follow a refused
    /// license in Shown are left out. Private members are reached by reflection.
    /// </summary>
    static class Harness
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// <summary>Forgets every stored option, clipbook and license value.</summary>
        public static void FreshRegistry()
        {
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\BriteFen", false);
        }

        public static BriefClipsForm Start(string clipbookFile = null)
        {
            FreshRegistry();
            return Restart(clipbookFile);
        }

        /// <summary>Starts again on the stored state, as a second run of the program does.</summary>
        public static BriefClipsForm Restart(string clipbookFile = null)
        {
            BriefClipsForm form = new BriefClipsForm(clipbookFile);
            form.Shown -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), form, typeof(BriefClipsForm).GetMethod("BriefClipsForm_Shown", Members));
            // Leaves the clipboard viewers as the program does when its window closes.
            form.HandleDestroyed += (s, e) => Call(form, "WatchClipboard", false);
            form.Show();
            // Activation arrives a little after Show; the tests then say which window is active
            // through the form's Activated and Deactivate handlers.
            PumpUntil(() => false, 300);
            Call(form, "initBriefClips", clipbookFile);
            return form;
        }

        public static object Call(object target, string method, params object[] args)
        {
            try
            {
                return target.GetType().GetMethod(method, Members).Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, Members).GetValue(target);
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, Members).SetValue(target, value);
        }

        public static TreeView Tree(BriefClipsForm form)
        {
            return Get<TreeView>(form, "treClips");
        }

        public static Clipbook Book(BriefClipsForm form)
        {
            return Get<Clipbook>(form, "_clipbook");
        }

        /// <summary>
        /// Acts on the first visible form that matches once it is open, e.g. a modal dialog or
        /// message box, from a timer that ticks inside its modal loop.
        /// </summary>
        public static void WhenOpen(Func<Form, bool> match, Action<Form> act)
        {
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.Visible && match(f))
                    {
                        timer.Stop();
                        timer.Dispose();
                        act(f);
                        return;
                    }
                }
            };
            timer.Start();
        }

        public static void WhenOpen<T>(Action<T> act) where T : Form
        {
            WhenOpen(f => f is T, f => act((T)f));
        }

        /// <summary>Closes the next message box and hands back its caption.</summary>
        public static Func<string> CloseNextMessageBox()
        {
            string caption = null;
            WhenOpen(f => f.GetType().Name == "MessageBoxForm", f => { caption = f.Text; f.Close(); });
            return () => caption;
        }

        /// <summary>Lets the form handle its messages until the condition holds or time runs out.</summary>
        public static bool PumpUntil(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                if (watch.ElapsedMilliseconds > milliseconds) { return false; }
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return true;
        }

        /// <summary>
        /// Runs xsel on the clipboard as another program would: "-i" copies the input, "-o"
        /// prints what is there. The form keeps handling messages meanwhile, since it serves the
        /// clipboard it owns.
        /// </summary>
        public static string Xsel(string args, string input = null)
        {
            // The form's own clipboard requests reach the X server first.
            PumpUntil(() => false, 100);
            ProcessStartInfo psi = new ProcessStartInfo("xsel", "--clipboard " + args);
            psi.UseShellExecute = false;
            psi.RedirectStandardInput = true;
            psi.RedirectStandardOutput = input == null;
            Process p = Process.Start(psi);
            if (input != null) { p.StandardInput.Write(input); }
            p.StandardInput.Close();
            System.Threading.Tasks.Task<string> output = input == null ? p.StandardOutput.ReadToEndAsync() : null;
            Assert.True(PumpUntil(() => p.HasExited), "xsel did not finish");
            return output == null ? null : output.Result;
        }

        public static string TempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "briefclips-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }
}
