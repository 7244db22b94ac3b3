// Stands in for DevExpress WinForms controls (not served here): DevExpress.XtraEditors (panels,
// labels, buttons, text/combo/check/memo editors, progress bar) with their .Controls and
// .Repository option types, a form, each built on the System.Windows.Forms control that does the work.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A panel; BorderStyles.NoBorder draws no frame, any other style a single line.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl() { base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle; }

        public new BorderStyles BorderStyle
        {
            get => borderStyle;
            set
            {
                borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder
                    ? System.Windows.Forms.BorderStyle.None
                    : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A group box captioned with its Text.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupStyle GroupStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A label sized to its text; ImageOptions.Image is drawn at its left.</summary>
    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
            ImageOptions.Changed += (s, e) =>
            {
                Image = ImageOptions.Image;
                ImageAlign = ContentAlignment.MiddleLeft;
                if (Image != null && string.IsNullOrEmpty(Text))
                {
                    AutoSize = false;
                    Size = new Size(Math.Max(Width, Image.Width), Math.Max(Height, Image.Height));
                }
            };
        }

        public ImageOptions ImageOptions { get; } = new ImageOptions();
    }

    /// <summary>A form (the base of the program's dialogs).</summary>
    public class XtraForm : Form
    {
    }

    /// <summary>A push button.</summary>
    public class SimpleButton : Button
    {
    }

    /// <summary>A text box; its Properties mask the text (UseSystemPasswordChar, PasswordChar) and make it read-only.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit() { Properties = new RepositoryItemTextEdit(this); }

        public RepositoryItemTextEdit Properties { get; }
    }

    /// <summary>A multi-line text box.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            WordWrap = true;
        }
    }

    /// <summary>A drop-down list of Properties.Items that reports the chosen item.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
            DropDownStyle = ComboBoxStyle.DropDown;
        }

        public RepositoryItemComboBox Properties { get; }

        /// <summary>The selected item, or the typed text when nothing in the list is selected.</summary>
        public object EditValue
        {
            get => SelectedIndex >= 0 ? SelectedItem : (string.IsNullOrEmpty(Text) ? null : Text);
            set
            {
                int index = value == null ? -1 : Items.IndexOf(value);
                if (index < 0 && value != null)
                {
                    for (int i = 0; i < Items.Count; i++)
                        if (Equals(Items[i]?.ToString(), value.ToString())) { index = i; break; }
                }
                SelectedIndex = index;
                if (index < 0 && DropDownStyle != ComboBoxStyle.DropDownList)
                    Text = value?.ToString() ?? string.Empty;
            }
        }

        public event EventHandler EditValueChanged;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            EditValueChanged?.Invoke(this, e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (SelectedIndex < 0) EditValueChanged?.Invoke(this, e);
        }
    }

    /// <summary>A check box.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit() { Properties = new RepositoryItemCheckEdit(this); }

        public RepositoryItemCheckEdit Properties { get; }
    }

    /// <summary>A progress bar: Position between Properties.Minimum and Properties.Maximum.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl() { Properties = new RepositoryItemProgressBar(this); }

        public RepositoryItemProgressBar Properties { get; }

        public int Position
        {
            get => Value;
            set => Value = Math.Max(Minimum, Math.Min(Maximum, value));
        }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder }

    public enum ButtonPredefines { Combo }

    public enum TextEditStyles { Standard, DisableTextEditor }

    /// <summary>A button of an editor; the combo's own drop-down arrow plays the Combo button.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
    }

    /// <summary>The items of a ComboBoxEdit: the list its drop-down shows.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly ComboBox owner;

        internal ComboBoxItemCollection(ComboBox owner) { this.owner = owner; }

        public int Count => owner.Items.Count;
        public object this[int index] { get => owner.Items[index]; set => owner.Items[index] = value; }

        public int Add(object item) => owner.Items.Add(item);

        public void AddRange(ICollection items)
        {
            var array = new object[items.Count];
            items.CopyTo(array, 0);
            owner.Items.AddRange(array);
        }

        public void Clear() => owner.Items.Clear();
        public IEnumerator GetEnumerator() => owner.Items.GetEnumerator();
    }

    /// <summary>Options of the floating label shown by editors in advanced mode; recorded only.</summary>
    public class AdvancedModeOptions
    {
        public string Label { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of a TextEdit, applied to its text box.</summary>
    public class RepositoryItemTextEdit : Component, ISupportInitialize
    {
        private readonly TextBox owner;

        internal RepositoryItemTextEdit(TextBox owner) { this.owner = owner; }

        public bool ReadOnly { get => owner.ReadOnly; set => owner.ReadOnly = value; }
        public bool UseSystemPasswordChar { get => owner.UseSystemPasswordChar; set => owner.UseSystemPasswordChar = value; }
        public char PasswordChar { get => owner.PasswordChar; set => owner.PasswordChar = value; }
        public AdvancedModeOptions AdvancedModeOptions { get; } = new AdvancedModeOptions();

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Settings of a ComboBoxEdit: its items, buttons and whether text can be typed.</summary>
    public class RepositoryItemComboBox : Component, ISupportInitialize
    {
        private readonly ComboBox owner;
        private TextEditStyles textEditStyle;

        internal RepositoryItemComboBox(ComboBox owner)
        {
            this.owner = owner;
            Items = new ComboBoxItemCollection(owner);
        }

        public ComboBoxItemCollection Items { get; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public AdvancedModeOptions AdvancedModeOptions { get; } = new AdvancedModeOptions();

        public TextEditStyles TextEditStyle
        {
            get => textEditStyle;
            set
            {
                textEditStyle = value;
                owner.DropDownStyle = value == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Settings of a CheckEdit: its caption.</summary>
    public class RepositoryItemCheckEdit : Component, ISupportInitialize
    {
        private readonly CheckBox owner;

        internal RepositoryItemCheckEdit(CheckBox owner) { this.owner = owner; }

        public string Caption { get => owner.Text; set => owner.Text = value; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>Settings of a ProgressBarControl: its range.</summary>
    public class RepositoryItemProgressBar : Component, ISupportInitialize
    {
        private readonly ProgressBar owner;

        internal RepositoryItemProgressBar(ProgressBar owner) { this.owner = owner; }

        public int Minimum { get => owner.Minimum; set => owner.Minimum = value; }
        public int Maximum { get => owner.Maximum; set => owner.Maximum = value; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
