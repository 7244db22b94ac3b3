namespace Quamevik.ConversorPadrao.Presentation.Properties {
    /// <summary>
    ///   Recursos do programa: as imagens ficam no .resx como bytes (png) e são lidas como Bitmap.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal Resources() {
        }

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Quamevik.ConversorPadrao.Presentation.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap Quamevik_Icone => Imagem("Quamevik_Icone");

        internal static global::System.Drawing.Bitmap excel_down => Imagem("excel_down");

        private static global::System.Drawing.Bitmap Imagem(string nome) {
            return new global::System.Drawing.Bitmap(new global::System.IO.MemoryStream((byte[])ResourceManager.GetObject(nome)));
        }
    }
}
