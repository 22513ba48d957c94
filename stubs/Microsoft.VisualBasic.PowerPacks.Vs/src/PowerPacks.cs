// Stand-in for the Visual Basic Power Packs controls, which no registry serves and Mono lacks:
// the rectangle shape and the container that draws it (the desktop's design grid, the focus frame
// of the filters, the profile grid) and the data repeater of the touch browser. Plain Windows
// Forms controls that draw what they are, with only what the program calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Microsoft.VisualBasic.PowerPacks
{
    public enum BackStyle { Transparent, Opaque }

    public enum FillStyle { Transparent, Solid, DottedGrid, Plaid }

    /// <summary>A shape drawn by its container.</summary>
    public abstract class Shape : Component
    {
        private Rectangle _oBounds;
        private bool _lVisible = true;

        public string Name { get; set; }
        public bool Enabled { get; set; } = true;
        public AnchorStyles Anchor { get; set; } = AnchorStyles.Top | AnchorStyles.Left;
        public ShapeContainer Parent { get; internal set; }

        public bool Visible { get { return _lVisible; } set { _lVisible = value; Redraw(); } }
        public Point Location { get { return _oBounds.Location; } set { _oBounds.Location = value; Redraw(); } }
        public Size Size { get { return _oBounds.Size; } set { _oBounds.Size = value; Redraw(); } }
        public int Left { get { return _oBounds.X; } set { _oBounds.X = value; Redraw(); } }
        public int Top { get { return _oBounds.Y; } set { _oBounds.Y = value; Redraw(); } }
        public int Width { get { return _oBounds.Width; } set { _oBounds.Width = value; Redraw(); } }
        public int Height { get { return _oBounds.Height; } set { _oBounds.Height = value; Redraw(); } }
        public Rectangle Bounds { get { return _oBounds; } }

        public void BringToFront() { Parent?.Shapes.Move(this, true); }
        public void SendToBack() { Parent?.Shapes.Move(this, false); }

        protected void Redraw() { Parent?.Invalidate(); }

        protected internal abstract void Draw(Graphics graphics);
    }

    public abstract class SimpleShape : Shape
    {
        public Color BackColor { get; set; } = SystemColors.Control;
        public BackStyle BackStyle { get; set; }
        public Color BorderColor { get; set; } = SystemColors.ControlText;
        public DashStyle BorderStyle { get; set; }
        public int BorderWidth { get; set; } = 1;
        public Color FillColor { get; set; } = Color.Black;
        public FillStyle FillStyle { get; set; }

        protected internal override void Draw(Graphics graphics)
        {
            Rectangle loRect = new Rectangle(Location, new Size(Math.Max(0, Width - 1), Math.Max(0, Height - 1)));
            if (BackStyle == BackStyle.Opaque)
                using (Brush loBack = new SolidBrush(BackColor)) graphics.FillRectangle(loBack, loRect);
            if (FillStyle == FillStyle.Solid)
                using (Brush loFill = new SolidBrush(FillColor)) graphics.FillRectangle(loFill, loRect);
            else if (FillStyle != FillStyle.Transparent)
                using (Brush loFill = new HatchBrush(FillStyle == FillStyle.Plaid ? HatchStyle.Plaid : HatchStyle.DottedGrid, FillColor, Color.Transparent))
                    graphics.FillRectangle(loFill, loRect);
            using (Pen loPen = new Pen(BorderColor, BorderWidth) { DashStyle = BorderStyle })
                graphics.DrawRectangle(loPen, loRect);
        }
    }

    public class RectangleShape : SimpleShape { }

    /// <summary>The shapes of a container, drawn in order (the last on top).</summary>
    public class ShapeCollection : IEnumerable, IDisposable
    {
        private readonly List<Shape> _oShapes = new List<Shape>();
        private readonly ShapeContainer _oOwner;

        internal ShapeCollection(ShapeContainer owner) { _oOwner = owner; }

        public int Count { get { return _oShapes.Count; } }

        public void Add(Shape shape) { shape.Parent = _oOwner; _oShapes.Add(shape); _oOwner.Invalidate(); }

        public void AddRange(Shape[] shapes) { foreach (Shape loShape in shapes) Add(loShape); }

        public void Remove(Shape shape) { _oShapes.Remove(shape); shape.Parent = null; _oOwner.Invalidate(); }

        public void Clear() { foreach (Shape loShape in _oShapes) loShape.Parent = null; _oShapes.Clear(); _oOwner.Invalidate(); }

        internal void Move(Shape shape, bool toFront)
        {
            _oShapes.Remove(shape);
            if (toFront) _oShapes.Add(shape); else _oShapes.Insert(0, shape);
            _oOwner.Invalidate();
        }

        public IEnumerator GetEnumerator() { return _oShapes.ToArray().GetEnumerator(); }

        public void Dispose() { foreach (Shape loShape in _oShapes.ToArray()) loShape.Dispose(); _oShapes.Clear(); }
    }

    /// <summary>A transparent control that draws its shapes.</summary>
    public class ShapeContainer : UserControl
    {
        public ShapeContainer()
        {
            Shapes = new ShapeCollection(this);
            Dock = DockStyle.Fill;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;
        }

        public ShapeCollection Shapes { get; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (Shape loShape in Shapes)
                if (loShape.Visible) loShape.Draw(e.Graphics);
        }
    }

    /// <summary>One repeated copy of the template, bound to one item of the data source.</summary>
    public class DataRepeaterItem : Panel
    {
        public int ItemIndex { get; internal set; }
    }

    public class DataRepeaterItemEventArgs : EventArgs
    {
        public DataRepeaterItemEventArgs(DataRepeaterItem item) { DataRepeaterItem = item; }
        public DataRepeaterItem DataRepeaterItem { get; }
    }

    public delegate void DataRepeaterItemEventHandler(object sender, DataRepeaterItemEventArgs e);

    /// <summary>
    /// Shows one copy of its item template per item of its data source, one under another, with
    /// the template's bound controls showing that item's values; DrawItem is raised for each.
    /// </summary>
    public class DataRepeater : ContainerControl
    {
        private object _oDataSource;
        private int _nCurrentItemIndex = -1;
        private readonly List<DataRepeaterItem> _oItems = new List<DataRepeaterItem>();

        public DataRepeater() { ItemTemplate = new DataRepeaterItem(); AutoScroll = true; }

        public DataRepeaterItem ItemTemplate { get; }
        public bool AllowUserToAddItems { get; set; }
        public bool AllowUserToDeleteItems { get; set; }
        public Color SelectionColor { get; set; } = SystemColors.Highlight;
        public int FirstDisplayedItemIndex { get; set; }

        public event DataRepeaterItemEventHandler DrawItem;

        public object DataSource { get { return _oDataSource; } set { _oDataSource = value; Build(); } }

        public int CurrentItemIndex
        {
            get { return _nCurrentItemIndex; }
            set { _nCurrentItemIndex = value; }
        }

        public DataRepeaterItem CurrentItem
        {
            get { return _nCurrentItemIndex >= 0 && _nCurrentItemIndex < _oItems.Count ? _oItems[_nCurrentItemIndex] : null; }
        }

        private void Build()
        {
            foreach (DataRepeaterItem loOld in _oItems) { Controls.Remove(loOld); loOld.Dispose(); }
            _oItems.Clear();
            IList loList = (_oDataSource as IListSource)?.GetList() ?? _oDataSource as IList;
            if (loList == null) { _nCurrentItemIndex = -1; return; }
            for (int i = 0; i < loList.Count; i++)
            {
                DataRepeaterItem loItem = new DataRepeaterItem { ItemIndex = i, Size = ItemTemplate.Size, Top = i * ItemTemplate.Height, Width = ClientSize.Width };
                foreach (Control loTemplateControl in ItemTemplate.Controls)
                {
                    Control loCopy = (Control)Activator.CreateInstance(loTemplateControl.GetType());
                    loCopy.Name = loTemplateControl.Name;
                    loCopy.Bounds = loTemplateControl.Bounds;
                    foreach (Binding loBinding in loTemplateControl.DataBindings)
                        loCopy.Text = Convert.ToString(TypeDescriptor.GetProperties(loList[i])[loBinding.BindingMemberInfo.BindingField]?.GetValue(loList[i]));
                    loItem.Controls.Add(loCopy);
                }
                _oItems.Add(loItem);
                Controls.Add(loItem);
                DrawItem?.Invoke(this, new DataRepeaterItemEventArgs(loItem));
            }
            _nCurrentItemIndex = _oItems.Count > 0 ? 0 : -1;
        }
    }
}
