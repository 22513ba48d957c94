// Stand-in for the third-party toolbar library DevComponents.DotNetBar, which no registry serves:
// the bars, buttons and labels of the report designer's toolbar that 045 looks up by name, hides,
// copies and adds to. Only what 045 calls; nothing is drawn by it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    public class BaseItem
    {
        public BaseItem() { SubItems = new SubItemsCollection(); }

        public BaseItem(string name) : this() { Name = name; }

        public string Name { get; set; }
        public string Text { get; set; }
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
        public bool BeginGroup { get; set; }
        public SubItemsCollection SubItems { get; }

        public event EventHandler Click;

        /// <summary>A copy of the item with its name, text, image and state, without handlers.</summary>
        public virtual BaseItem Copy()
        {
            BaseItem loCopy = (BaseItem)MemberwiseClone();
            loCopy.Click = null;
            return loCopy;
        }
    }

    public class ButtonItem : BaseItem
    {
        public ButtonItem() { }
        public ButtonItem(string name) : base(name) { }
    }

    public class LabelItem : BaseItem
    {
        public LabelItem() { }
        public LabelItem(string name) : base(name) { }
    }

    /// <summary>Items kept in order and found by name.</summary>
    public class SubItemsCollection : IEnumerable
    {
        private readonly List<BaseItem> _oItems = new List<BaseItem>();

        public int Count { get { return _oItems.Count; } }
        public BaseItem this[int index] { get { return _oItems[index]; } }
        public BaseItem this[string name] { get { return _oItems.Find(i => i.Name == name); } }
        public bool Contains(string name) { return _oItems.Exists(i => i.Name == name); }
        public void Add(BaseItem item) { _oItems.Add(item); }
        public void Insert(int index, BaseItem item) { _oItems.Insert(index, item); }
        public void Remove(BaseItem item) { _oItems.Remove(item); }
        public IEnumerator GetEnumerator() { return _oItems.GetEnumerator(); }
    }

    public class Bar
    {
        public Bar() { Items = new SubItemsCollection(); }
        public string Name { get; set; }
        public SubItemsCollection Items { get; }
    }

    public class Bars : IEnumerable
    {
        private readonly List<Bar> _oBars = new List<Bar>();

        public int Count { get { return _oBars.Count; } }
        public Bar this[int index] { get { return _oBars[index]; } }
        public Bar this[string name] { get { return _oBars.Find(b => b.Name == name); } }
        public void Add(Bar bar) { _oBars.Add(bar); }
        public IEnumerator GetEnumerator() { return _oBars.GetEnumerator(); }
    }

    public class DotNetBarManager
    {
        public Bars Bars { get; } = new Bars();
    }
}
