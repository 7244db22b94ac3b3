/*
 * Wraps MessageBox.Show so every message carries the same title and one icon per severity. The
 * three OK methods discard the result, and QuestionYesNo turns the answer into a bool that is true
 * only for Yes.
 */
using System.Windows.Forms;

namespace Quamevik.ConversorPadrao.Presentation.Shared
{
    /// <summary>
    /// Mensagens ao usuário; QuestionYesNo devolve true quando a resposta é Sim.
    /// </summary>
    public static class Alert
    {
        private const string Titulo = "Conversor Padrão";

        public static void InformationOK(string mensagem) =>
            MessageBox.Show(mensagem, Titulo, MessageBoxButtons.OK, MessageBoxIcon.Information);

        public static void WarningOK(string mensagem) =>
            MessageBox.Show(mensagem, Titulo, MessageBoxButtons.OK, MessageBoxIcon.Warning);

        public static void ErrorOK(string mensagem) =>
            MessageBox.Show(mensagem, Titulo, MessageBoxButtons.OK, MessageBoxIcon.Error);

        public static bool QuestionYesNo(string mensagem) =>
            MessageBox.Show(mensagem, Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
    }
}
