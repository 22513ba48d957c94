/*
 * A user control that hosts a single FiltrosGestdoc filter panel, anchored on all four sides so it
 * resizes with the control. It exposes the panel read-only, so WidgetGestDoc can copy saved
 * selections into it and read them back when saving.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.UserControls
{
  public class FiltrosGesDocWidget : UserControl
  {
    private IContainer components;
    private FiltrosGestdoc filtrosGestdoc;

    #region "Constructor"
    public FiltrosGesDocWidget()
    {
      InitializeComponent();
      // DesignMode is checked so that setup work is skipped when the control is created inside the
      // designer.
      if (!DesignMode)
        ConstructorPrivado(); 
    }

    private void ConstructorPrivado()
    {

    }
    #endregion

    #region "Propiedades"
    public FiltrosGestdoc _FiltrosGestDoc
    {
      get { return filtrosGestdoc; }
    }
    #endregion 

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.filtrosGestdoc = new FiltrosGestdoc();
      this.SuspendLayout();
      // 
      // filtrosGestdoc
      // 
      this.filtrosGestdoc.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.filtrosGestdoc.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      this.filtrosGestdoc.Location = new Point(14, 7);
      this.filtrosGestdoc.Margin = new Padding(0);
      this.filtrosGestdoc.Name = "filtrosGestdoc";
      this.filtrosGestdoc.Size = new Size(231, 489);
      this.filtrosGestdoc.TabIndex = 1;
      // 
      // FiltrosGesDocWidget
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Controls.Add(this.filtrosGestdoc);
      this.Name = "FiltrosGesDocWidget";
      this.Size = new Size(252, 506);
      this.ResumeLayout(false);
    }
  }
}
