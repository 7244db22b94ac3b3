/*
 * Borderless 200 by 50 form whose constructor only adds one label reading "Aguarde..."; it has no
 * behaviour of its own.
 */
using System.Windows.Forms;

namespace Quamevik.GeradorRelatorios.Desktop.Forms
{
    /// <summary>
    /// Janela de espera do SplashScreenManager de FrmPrincipal.
    /// </summary>
    public class FrmWaitForm : DevExpress.XtraEditors.XtraForm
    {
        public FrmWaitForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ClientSize = new System.Drawing.Size(200, 50);
            Controls.Add(new DevExpress.XtraEditors.LabelControl { Text = "Aguarde...", Location = new System.Drawing.Point(70, 18) });
        }
    }
}
