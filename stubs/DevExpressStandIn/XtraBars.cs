// Stands in for DevExpress WinForms controls (not served here): DevExpress.XtraBars (bar items),
// DevExpress.XtraBars.FluentDesignSystem (the fluent form, its title bar and container) and
// DevExpress.XtraBars.Navigation (the accordion menu), built on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    public enum BarItemLinkAlignment { Default, Right }

    public enum BarItemPaintStyle { Standard, CaptionGlyph }

    public enum BarButtonStyle { Default, DropDown }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    /// <summary>A command shown in a bar; ItemClick is raised when the user picks it.</summary>
    public abstract class BarItem : Component
    {
        private string caption;

        protected BarItem() { ImageOptions.Changed += (s, e) => OnChanged(); }

        public string Caption
        {
            get => caption;
            set { caption = value; OnChanged(); }
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public BarItemLinkAlignment Alignment { get; set; }
        public BarItemPaintStyle PaintStyle { get; set; }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raised when what the bar shows for this item changes.</summary>
        internal event EventHandler Changed;

        internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);

        internal void RaiseItemClick() => ItemClick?.Invoke(this, new ItemClickEventArgs(this));
    }

    public class BarButtonItem : BarItem
    {
        public bool ActAsDropDown { get; set; }
        public BarButtonStyle ButtonStyle { get; set; }
    }

    /// <summary>An item that opens a menu of the items in LinksPersistInfo.</summary>
    public class BarSubItem : BarItem
    {
        public BarSubItem() { LinksPersistInfo = new LinksInfo(this); }
        public LinksInfo LinksPersistInfo { get; }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) { Item = item; }
        public BarItem Item { get; }
    }

    public class LinksInfo : Collection<LinkPersistInfo>
    {
        private readonly BarItem owner;

        internal LinksInfo(BarItem owner) { this.owner = owner; }

        public void AddRange(LinkPersistInfo[] links) { foreach (var l in links) Add(l); }

        protected override void InsertItem(int index, LinkPersistInfo item) { base.InsertItem(index, item); owner.OnChanged(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.OnChanged(); }
        protected override void ClearItems() { base.ClearItems(); owner.OnChanged(); }
    }

    /// <summary>The items a bar manager or title bar knows.</summary>
    public class BarItems : Collection<BarItem>
    {
        public void AddRange(BarItem[] items) { foreach (var i in items) Add(i); }
    }
}

namespace DevExpress.XtraBars.FluentDesignSystem
{
    /// <summary>A form with a title bar of bar items and a navigation menu beside its content.</summary>
    public class FluentDesignForm : Form
    {
        private readonly IconOptions iconOptions;

        public FluentDesignForm() { iconOptions = new IconOptions(this); }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public IconOptions IconOptions => iconOptions;
        public FluentDesignFormContainer ControlContainer { get; set; }
        public FluentDesignFormControl FluentDesignFormControl { get; set; }
        public Control NavigationControl { get; set; }
    }

    /// <summary>The form's icon (Icon sets the window icon; Image is the large picture, kept).</summary>
    public class IconOptions
    {
        private readonly Form owner;

        internal IconOptions(Form owner) { this.owner = owner; }

        public Icon Icon
        {
            get => owner.Icon;
            set { if (value != null) owner.Icon = value; }
        }

        public Image Image { get; set; }
    }

    /// <summary>The content area of a FluentDesignForm.</summary>
    public class FluentDesignFormContainer : Panel
    {
    }

    /// <summary>
    /// The title bar of a FluentDesignForm: a strip across the top showing the items of
    /// TitleItemLinks (sub items as drop-down menus); picking one raises its ItemClick.
    /// </summary>
    public class FluentDesignFormControl : Control, ISupportInitialize
    {
        private readonly ToolStrip strip;
        private readonly List<BarItem> watched = new List<BarItem>();
        private bool initializing;

        public FluentDesignFormControl()
        {
            strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden, Stretch = true };
            Controls.Add(strip);
            Dock = DockStyle.Top;
            Height = 30;
            TitleItemLinks = new TitleItemLinkCollection(this);
        }

        public FluentDesignForm FluentDesignForm { get; set; }
        public FluentFormDefaultManager Manager { get; set; }
        public BarItems Items { get; } = new BarItems();
        public TitleItemLinkCollection TitleItemLinks { get; }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            Rebuild();
        }

        internal void Rebuild()
        {
            if (initializing) return;
            foreach (var item in watched) item.Changed -= ItemChanged;
            watched.Clear();
            strip.Items.Clear();
            foreach (var item in TitleItemLinks)
                strip.Items.Add(CreateStripItem(item, topLevel: true));
        }

        private void ItemChanged(object sender, EventArgs e) => Rebuild();

        /// <summary>
        /// Only Caption, Name and right alignment reach the strip. ImageOptions and PaintStyle are
        /// ignored, so title items show as plain text in this stub, unlike DevExpress, which draws
        /// their glyphs.
        /// </summary>
        private ToolStripItem CreateStripItem(BarItem item, bool topLevel)
        {
            item.Changed += ItemChanged;
            watched.Add(item);
            ToolStripItem result;
            if (item is BarSubItem sub)
            {
                ToolStripDropDownItem menu = topLevel
                    ? new ToolStripDropDownButton(item.Caption)
                    : (ToolStripDropDownItem)new ToolStripMenuItem(item.Caption);
                foreach (var link in sub.LinksPersistInfo)
                    menu.DropDownItems.Add(CreateStripItem(link.Item, topLevel: false));
                result = menu;
            }
            else
            {
                result = topLevel ? new ToolStripButton(item.Caption) : (ToolStripItem)new ToolStripMenuItem(item.Caption);
                result.Click += (s, e) => item.RaiseItemClick();
            }
            result.Name = item.Name;
            if (topLevel && item.Alignment == BarItemLinkAlignment.Right)
                result.Alignment = ToolStripItemAlignment.Right;
            return result;
        }
    }

    /// <summary>The items shown in the title bar.</summary>
    public class TitleItemLinkCollection : Collection<BarItem>
    {
        private readonly FluentDesignFormControl owner;

        internal TitleItemLinkCollection(FluentDesignFormControl owner) { this.owner = owner; }

        protected override void InsertItem(int index, BarItem item) { base.InsertItem(index, item); owner.Rebuild(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); owner.Rebuild(); }
        protected override void ClearItems() { base.ClearItems(); owner.Rebuild(); }
    }

    /// <summary>The bar manager of a FluentDesignForm: it holds the form's bar items.</summary>
    public class FluentFormDefaultManager : Component, ISupportInitialize
    {
        public FluentFormDefaultManager(IContainer container) { container?.Add(this); }

        public bool DockingEnabled { get; set; }
        public Form Form { get; set; }
        public BarItems Items { get; } = new BarItems();
        public int MaxItemId { get; set; }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraBars.Navigation
{
    public enum AccordionControlRootDisplayMode { Default, Footer }

    public enum ScrollBarMode { Default }

    public enum AccordionControlViewType { Standard, HamburgerMenu }

    public enum AccordionItemFooterAlignment { Default }

    public enum ElementStyle { Group, Item }

    /// <summary>
    /// A vertical menu of elements: each visible element is a row showing its Text, the elements of
    /// an expanded element are indented under it, and clicking an enabled row raises its Click.
    /// The active group is highlighted.
    /// </summary>
    public class AccordionControl : Control, ISupportInitialize
    {
        private const int RootRowHeight = 34, ChildRowHeight = 28, Indent = 18;
        private readonly List<(AccordionControlElement Element, Rectangle Bounds, int Depth)> rows = new List<(AccordionControlElement, Rectangle, int)>();
        private readonly ToolTip toolTip = new ToolTip();
        private AccordionControlElement activeGroup, hovered;
        private bool initializing;

        public AccordionControl()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            BackColor = Color.FromArgb(243, 243, 243);
            Elements = new AccordionControlElementCollection(this, null);
        }

        public AccordionControlElementCollection Elements { get; }
        public AccordionControlRootDisplayMode RootDisplayMode { get; set; }
        public ScrollBarMode ScrollBarMode { get; set; }
        /// <summary>
        /// ViewType, RootDisplayMode and ScrollBarMode are stored but never read here. This stub
        /// always draws a plain list with no scrollbar, so rows past the bottom edge are clipped,
        /// whereas DevExpress scrolls long lists and can render a hamburger menu.
        /// </summary>
        public AccordionControlViewType ViewType { get; set; }

        /// <summary>The group shown as current; setting it expands it.</summary>
        public AccordionControlElement ActiveGroup
        {
            get => activeGroup;
            set
            {
                activeGroup = value;
                if (value != null) value.Expanded = true;
                LayoutElements();
            }
        }

        public void BeginInit() { initializing = true; }

        public void EndInit()
        {
            initializing = false;
            LayoutElements();
        }

        internal void LayoutElements()
        {
            if (initializing) return;
            rows.Clear();
            int y = 0;
            AddRows(Elements, 0, ref y);
            Invalidate();
        }

        private void AddRows(IEnumerable<AccordionControlElement> elements, int depth, ref int y)
        {
            foreach (var element in elements)
            {
                if (!element.Visible) continue;
                int height = depth == 0 ? RootRowHeight : ChildRowHeight;
                rows.Add((element, new Rectangle(0, y, Width, height), depth));
                y += height;
                if (element.Expanded) AddRows(element.Elements, depth + 1, ref y);
            }
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutElements();
        }

        /// <summary>
        /// Element images set through ImageOptions are never drawn in this stub. DevExpress shows
        /// them beside the element text.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var (element, bounds, depth) in rows)
            {
                var row = new Rectangle(0, bounds.Y, Width, bounds.Height);
                if (element == activeGroup)
                    using (var b = new SolidBrush(Color.FromArgb(218, 218, 218))) e.Graphics.FillRectangle(b, row);
                else if (element == hovered && element.Enabled)
                    using (var b = new SolidBrush(Color.FromArgb(230, 230, 230))) e.Graphics.FillRectangle(b, row);
                var textBounds = new Rectangle(12 + depth * Indent, row.Y, Math.Max(0, Width - 16 - depth * Indent), row.Height);
                var font = depth == 0 ? new Font(Font, FontStyle.Bold) : Font;
                TextRenderer.DrawText(e.Graphics, element.Text ?? string.Empty, font, textBounds,
                    element.Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
                if (font != Font) font.Dispose();
            }
        }

        private AccordionControlElement HitTest(Point p)
        {
            foreach (var (element, bounds, _) in rows)
                if (p.Y >= bounds.Top && p.Y < bounds.Bottom) return element;
            return null;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var element = HitTest(e.Location);
            if (element == hovered) return;
            hovered = element;
            toolTip.SetToolTip(this, element?.Hint ?? string.Empty);
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hovered = null;
            Invalidate();
        }

        /// <summary>
        /// A click here only raises the element's Click. In DevExpress, clicking a group element
        /// also expands or collapses it, while this stub changes Expanded only through the property
        /// or ActiveGroup.
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button != MouseButtons.Left) return;
            var element = HitTest(e.Location);
            if (element != null && element.Enabled) element.RaiseClick();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A row of an AccordionControl; it may hold child elements.</summary>
    public class AccordionControlElement : Component
    {
        private string text;
        private bool expanded, visible = true, enabled = true;

        public AccordionControlElement() { Elements = new AccordionControlElementCollection(null, this); }

        public AccordionControlElementCollection Elements { get; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public string Name { get; set; }
        public string Hint { get; set; }
        public ElementStyle Style { get; set; }
        public AccordionItemFooterAlignment ControlFooterAlignment { get; set; }

        public string Text { get => text; set { text = value; Changed(); } }
        public bool Expanded { get => expanded; set { expanded = value; Changed(); } }
        public bool Visible { get => visible; set { visible = value; Changed(); } }
        public bool Enabled { get => enabled; set { enabled = value; Changed(); } }

        public event EventHandler Click;

        /// <summary>The collection this element is in (an element is in at most one).</summary>
        internal AccordionControlElementCollection OwnerCollection { get; set; }

        internal AccordionControl Control => OwnerCollection?.Control;

        internal void RaiseClick() => Click?.Invoke(this, EventArgs.Empty);

        private void Changed() => Control?.LayoutElements();
    }

    /// <summary>Elements of an accordion or of an element; adding an element moves it from its former collection.</summary>
    public class AccordionControlElementCollection : Collection<AccordionControlElement>
    {
        private readonly AccordionControl ownerControl;
        private readonly AccordionControlElement ownerElement;

        internal AccordionControlElementCollection(AccordionControl ownerControl, AccordionControlElement ownerElement)
        {
            this.ownerControl = ownerControl;
            this.ownerElement = ownerElement;
        }

        internal AccordionControl Control => ownerControl ?? ownerElement?.Control;

        public void AddRange(AccordionControlElement[] elements) { foreach (var e in elements) Add(e); }

        protected override void InsertItem(int index, AccordionControlElement item)
        {
            if (item.OwnerCollection != null && item.OwnerCollection != this)
                item.OwnerCollection.Remove(item);
            item.OwnerCollection = this;
            base.InsertItem(index, item);
            Control?.LayoutElements();
        }

        protected override void SetItem(int index, AccordionControlElement item)
        {
            RemoveAt(index);
            Insert(index, item);
        }

        protected override void RemoveItem(int index)
        {
            if (this[index].OwnerCollection == this) this[index].OwnerCollection = null;
            base.RemoveItem(index);
            Control?.LayoutElements();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
                if (item.OwnerCollection == this) item.OwnerCollection = null;
            base.ClearItems();
            Control?.LayoutElements();
        }
    }
}
