using System;
using System.Collections.Generic;

namespace CallaBex.Controls
{
  /// <summary>
  /// Finds a skin by name, whatever the letter case, and hands out its part for each kind of
  /// control. An unknown or empty name, and a skin without a part for a control, give null: the
  /// control then keeps its standard look.
  /// </summary>
  public static class SkinService
  {
    private static readonly Dictionary<string, NamedSkin> _skins = new Dictionary<string, NamedSkin>(StringComparer.OrdinalIgnoreCase)
    {
      // The skin that MessageToast takes by default.
      { "default", new NamedSkin("default") { MessageToast = new SkinMessageToast() } },
    };

    public static ISkin Skin(string name)
    {
      NamedSkin skin;
      if (string.IsNullOrEmpty(name) || !_skins.TryGetValue(name, out skin))
        return null;
      return skin;
    }

    public static ISkinButton Button(ISkin skin)
    {
      return (skin as NamedSkin)?.Button;
    }

    public static ISkinButtonGroup ButtonGroup(ISkin skin)
    {
      return (skin as NamedSkin)?.ButtonGroup;
    }

    public static ISkinCheckBox CheckBox(ISkin skin)
    {
      return (skin as NamedSkin)?.CheckBox;
    }

    public static ISkinComboBox ComboBox(ISkin skin)
    {
      return (skin as NamedSkin)?.ComboBox;
    }

    public static ISkinContextMenuStrip ContextMenuStrip(ISkin skin)
    {
      return (skin as NamedSkin)?.ContextMenuStrip;
    }

    public static ISkinDataGridView DataGridView(ISkin skin)
    {
      return (skin as NamedSkin)?.DataGridView;
    }

    public static ISkinForm Form(ISkin skin)
    {
      return (skin as NamedSkin)?.Form;
    }

    public static ISkinGroupBox GroupBox(ISkin skin)
    {
      return (skin as NamedSkin)?.GroupBox;
    }

    public static ISkinListBox ListBox(ISkin skin)
    {
      return (skin as NamedSkin)?.ListBox;
    }

    public static ISkinMessageToast MessageToast(ISkin skin)
    {
      return (skin as NamedSkin)?.MessageToast;
    }

    public static ISkinTextBox TextBox(ISkin skin)
    {
      return (skin as NamedSkin)?.TextBox;
    }

    private class NamedSkin : ISkin
    {
      public NamedSkin(string name)
      {
        this.OriginalName = name;
      }

      public string OriginalName { get; private set; }

      public ISkinButton Button { get; set; }

      public ISkinButtonGroup ButtonGroup { get; set; }

      public ISkinCheckBox CheckBox { get; set; }

      public ISkinComboBox ComboBox { get; set; }

      public ISkinContextMenuStrip ContextMenuStrip { get; set; }

      public ISkinDataGridView DataGridView { get; set; }

      public ISkinForm Form { get; set; }

      public ISkinGroupBox GroupBox { get; set; }

      public ISkinListBox ListBox { get; set; }

      public ISkinMessageToast MessageToast { get; set; }

      public ISkinTextBox TextBox { get; set; }
    }
  }
}
