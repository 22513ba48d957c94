namespace CallaBex.Controls
{
  /// <summary>
  /// Kind of a MessageToast; SkinMessageToast picks its colours and icon from it.
  /// </summary>
  public enum MessageToastStyles
  {
    Information,
    Warning,
    Error,
    Success,
  }

  /// <summary>
  /// Header layout of a DataGridView: Columns shows both headers, Rows only the row headers, any
  /// other restores the headers saved before.
  /// </summary>
  public enum DataGridViewStyles
  {
    Normal,
    Columns,
    Rows,
    WideColumnDataGridViewStyle,
  }

  /// <summary>
  /// Look of a GroupBox; Expandable lets it collapse to its header.
  /// </summary>
  public enum GroupStyles
  {
    Normal,
    SingleLine,
    Expandable,
  }

  /// <summary>
  /// Look of a ComboBox, for its skin.
  /// </summary>
  public enum ComboBoxStyles
  {
    Normal,
    Themed,
    TimeLabel,
  }
}
