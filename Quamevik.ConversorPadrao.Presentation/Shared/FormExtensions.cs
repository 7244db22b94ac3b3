using System.Windows.Forms;

namespace Quamevik.ConversorPadrao.Presentation.Shared
{
    public static class FormExtensions
    {
        /// <summary>
        /// Cria um formulário do tipo pedido a partir de outro formulário.
        /// </summary>
        public static T CriarFormulario<T>(this Form owner) where T : Form, new()
        {
            return new T();
        }

        /// <summary>
        /// Mostra o formulário como diálogo sobre o dono e devolve a resposta.
        /// </summary>
        public static DialogResult ShowForm(this Form form, IWin32Window owner)
        {
            return form.ShowDialog(owner);
        }
    }
}
