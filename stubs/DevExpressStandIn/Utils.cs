// Stands in for DevExpress WinForms controls (not served here): DevExpress.Utils (flyout panel,
// group style, appearance and image options), DevExpress.Utils.Svg, and the namespaces the
// program imports without using a type from them (DevExpress.Utils.Text, DevExpress.LookAndFeel).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum GroupStyle { Default, Title, Light }

    /// <summary>A panel that starts hidden and is shown by ShowPopup and hidden by HidePopup.</summary>
    public class FlyoutPanel : Panel, ISupportInitialize
    {
        public FlyoutPanel() { Visible = false; }

        public void ShowPopup()
        {
            Visible = true;
            BringToFront();
        }

        public void HidePopup() { Visible = false; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The content area of a FlyoutPanel.</summary>
    public class FlyoutPanelControl : Panel, ISupportInitialize
    {
        public FlyoutPanel FlyoutPanel { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Appearance of a form; Options.UseFont only records the designer's choice.</summary>
    public class AppearanceObject
    {
        public AppearanceOptions Options { get; } = new AppearanceOptions();
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }

    /// <summary>Image settings of a bar item, accordion element or label; Changed tells the owner.</summary>
    public class ImageOptions
    {
        private Image image;
        private Svg.SvgImage svgImage;
        internal event EventHandler Changed;

        public Image Image
        {
            get => image;
            set { image = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public Svg.SvgImage SvgImage
        {
            get => svgImage;
            set { svgImage = value; Changed?.Invoke(this, EventArgs.Empty); }
        }

        public Size SvgImageSize { get; set; }
    }
}

namespace DevExpress.Utils.Svg
{
    /// <summary>A vector image read from the form resources; it is held, not drawn.</summary>
    [Serializable]
    public class SvgImage
    {
    }
}

namespace DevExpress.Utils.Text
{
    // Imported by UctConexaoMoni without a type from it used; the namespace only has to exist.
    internal static class NamespaceAnchor { }
}

namespace DevExpress.LookAndFeel
{
    // Imported by UctConexaoMoni without a type from it used; the namespace only has to exist.
    internal static class NamespaceAnchor { }
}
