using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Reports.Tests
{
    /// <summary>
    /// Runs window code as a user would meet it: on an STA thread with a message loop, where every modal window
    /// (a message box or a dialog) that opens is recorded and answered by the test's answerer.
    /// </summary>
    public sealed class FormDriver
    {
        /// <summary>Window tests share the process's open-forms list: one runs at a time.</summary>
        private static readonly object oGate = new object();
        /// <summary>Each modal window met, as "Type: Text".</summary>
        public readonly List<string> Seen = new List<string>();
        /// <summary>Answers a modal window; the default closes it with Yes (a message box) or Cancel.</summary>
        public Func<Form, DialogResult> Answer = f => DialogResult.Yes;

        public static FormDriver Run(Action<FormDriver> oTest, Func<Form, DialogResult> oAnswer = null)
        {
            FormDriver oDriver = new FormDriver();
            if (oAnswer != null) oDriver.Answer = oAnswer;
            Exception oError = null;
            Thread oThread = new Thread(() =>
            {
                System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 150 };
                HashSet<Form> oAnswered = new HashSet<Form>();
                oTimer.Tick += (s, e) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !oAnswered.Contains(f)).ToList())
                    {
                        oAnswered.Add(f);
                        oDriver.Seen.Add(f.GetType().Name + ": " + f.Text + " " + string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text)));
                        f.DialogResult = oDriver.Answer(f);
                    }
                };
                oTimer.Start();
                try { oTest(oDriver); }
                catch (Exception ex) { oError = ex; }
                finally
                {
                    oTimer.Stop();
                    // answered dialogs first, while their owners are still open (Mono's finalizer fails on them later)
                    foreach (Form f in oAnswered) f.Dispose();
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                    oTimer.Dispose();
                }
            });
            oThread.SetApartmentState(ApartmentState.STA);
            lock (oGate)
            {
                oThread.Start();
                if (!oThread.Join(TimeSpan.FromMinutes(2))) throw new TimeoutException("The window code did not return.");
            }
            if (oError != null) throw new Exception("The window code failed: " + oError.Message, oError);
            return oDriver;
        }

        /// <summary>Lets the window's queued events (Load, Shown, timers) run.</summary>
        public static void Pump(int iMilliseconds = 300)
        {
            DateTime dEnd = DateTime.Now.AddMilliseconds(iMilliseconds);
            while (DateTime.Now < dEnd) { Application.DoEvents(); Thread.Sleep(20); }
        }

        /// <summary>Calls a window's own (private) handler or method, as its control's event would.</summary>
        public static object Call(object oTarget, string sMethod, params object[] oArgs)
        {
            System.Reflection.MethodInfo oMethod = oTarget.GetType().GetMethods(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                .First(m => m.Name == sMethod && m.GetParameters().Length == oArgs.Length);
            try { return oMethod.Invoke(oTarget, oArgs); }
            catch (System.Reflection.TargetInvocationException ex) { throw ex.InnerException; }
        }

        public static T Find<T>(Control oParent, string sName) where T : Control
        {
            return (T)oParent.Controls.Find(sName, true).Single();
        }
    }
}
