// Stands in for DevExpress WinForms controls (not served here): DevExpress.XtraSplashScreen
// (SplashScreenManager), which shows and closes a wait form over its parent form.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraSplashScreen
{
    /// <summary>Shows an instance of the wait form type centred on the parent form, and closes it.</summary>
    public class SplashScreenManager : Component
    {
        private readonly Form parentForm;
        private readonly Type waitFormType;
        private Form waitForm;

        /// <summary>
        /// useFadeIn and useFadeOut are ignored here, so the wait form appears and closes without
        /// the fade animation DevExpress plays when they are true.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type waitFormType, bool useFadeIn, bool useFadeOut)
        {
            this.parentForm = parentForm;
            this.waitFormType = waitFormType;
        }

        /// <summary>Milliseconds the wait form stays up after CloseWaitForm.</summary>
        public int ClosingDelay { get; set; }

        public bool IsSplashFormVisible => waitForm != null && !waitForm.IsDisposed && waitForm.Visible;

        public void ShowWaitForm()
        {
            if (parentForm != null && parentForm.InvokeRequired) { parentForm.Invoke((Action)ShowWaitForm); return; }
            if (IsSplashFormVisible) return;
            // The wait form is created and shown on the parent's UI thread here, whereas
            // DevExpress runs its splash forms on a separate thread.
            waitForm = (Form)Activator.CreateInstance(waitFormType);
            waitForm.ShowInTaskbar = false;
            waitForm.StartPosition = FormStartPosition.Manual;
            if (parentForm != null && parentForm.Visible)
            {
                var p = parentForm.Bounds;
                waitForm.Location = new Point(p.X + (p.Width - waitForm.Width) / 2, p.Y + (p.Height - waitForm.Height) / 2);
                waitForm.Show(parentForm);
            }
            else
            {
                var screen = Screen.PrimaryScreen.WorkingArea;
                waitForm.Location = new Point(screen.X + (screen.Width - waitForm.Width) / 2, screen.Y + (screen.Height - waitForm.Height) / 2);
                waitForm.Show();
            }
            waitForm.Update();
        }

        public void CloseWaitForm()
        {
            if (parentForm != null && parentForm.InvokeRequired) { parentForm.Invoke((Action)CloseWaitForm); return; }
            var form = waitForm;
            waitForm = null;
            if (form == null || form.IsDisposed) return;
            if (ClosingDelay <= 0) { form.Close(); form.Dispose(); return; }
            var timer = new Timer { Interval = ClosingDelay };
            timer.Tick += (s, e) => { timer.Dispose(); form.Close(); form.Dispose(); };
            timer.Start();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && waitForm != null && !waitForm.IsDisposed) waitForm.Dispose();
            base.Dispose(disposing);
        }
    }
}
