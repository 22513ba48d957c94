/*
 * Expands the article grid over the lower part of the form while the F2 profile line is shown, and
 * puts the layout back when it is hidden. Maximizing moves the grid up to the profile line's row
 * and stretches it to the bottom of the window. It also hides controls that now overlap the grid
 * and shifts the tracked controls down by the same offset. Hidden controls are recorded so that
 * restoring can show them again; restoring also returns the grid and tracked controls through
 * RestoreRectangleControl.
 */
using brinoria.@global;
using brinoria.docsven;
using brinoria.formul;
using brinoria.objetos.UserControls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.perfiles.Forms
{
  public partial class frmGestionPerfil : FormBase
  {
    private void ChangeSizeGridF2(bool tlMazimize = true)
    {
      // Without the profile line control there is nothing to position or size against.
      if (_oLineaGridPerfilesF2 == null)
        return;
      int lnDesplazamiento = 0;
      Point tpPoint;
      Size size;
      bool llEsFactura = false;
      this.SuspendLayout();
      this._LockScreen(true);
      this._lMaximizedGridF2 = tlMazimize;
      if (tlMazimize)
      {
        llEsFactura = this._Documento._TipoDocumento == eTipoDocumento.FacturaCompra || this._Documento._TipoDocumento == eTipoDocumento.FacturaVenta;
        // The _lBotonNuevoClick flag ensures the restore handler is attached to the new-document
        // button once, so repeated maximizing does not stack handlers.
        if (!this._lBotonNuevoClick)
        {
          Control[] controlsL = null;
          if (this._oDocumento._TipoDocumentoGeneral == eTipoDocumentoGeneral.Ventas)
            controlsL = this.Controls.Find("btDocNuevoVentas", true);
          else
            controlsL = this.Controls.Find("btDocNuevoCompras", true);
          if (controlsL.Length != 0)
            controlsL[0].Click += new EventHandler(this.btDocNuevo_ClickRestoreF2);
          this._lBotonNuevoClick = true;
        }
        if (llEsFactura && this._oLineaGridPerfilesF2.Width != this._oGridArt.Width)
          this._oLineaGridPerfilesF2.Width = (int) this._oGridArt.Width;

        tpPoint = (Point) this._oGridArt.Location;
        tpPoint.Y = this._oLineaGridPerfilesF2.Location.Y;
        size = (Size) this._oGridArt.Size;
        // The grid now reaches from the profile line's top to the form bottom, less the caption
        // height and four border widths.
        size.Height = this.Height - this._oLineaGridPerfilesF2.Location.Y - (int) System.Windows.SystemParameters.CaptionHeight - (int) (System.Windows.SystemParameters.BorderWidth * 4.0);
        // Example: profile line at Y=300 and grid at Y=120 give an offset of 180, which is added
        // to every control in _listControlsLineaGridArtLocationF2.
        lnDesplazamiento = (int) (this._oLineaGridPerfilesF2.Location.Y - this._oGridArt.Location.Y);
        this._oGridArt.Location = tpPoint;
        this._oGridArt.Size = size;

        // Controls are collected only while the list is empty, so a second maximize before a
        // restore does not record them again.
        if (this._listControlsLineaGridArtChangeVisibilityF2.Count == 0)
        {
          foreach (Control control in this.Controls)
          {
            // A control is hidden if it is not a stamp, not the grid, and not one of the controls
            // that are moved instead. It must also sit at or below the grid's new top and overlap
            // its enlarged bounds.
            bool llOcultar = !(control is ewSello) && control != this._oGridArt && control.Location.Y >= this._oGridArt.Location.Y && control.Bounds.IntersectsWith(this._oGridArt.Bounds) && !this._listControlsLineaGridArtLocationF2.Contains(control);
            // Only controls that are visible are recorded, so restoring shows just what this
            // method hid.
            if (llOcultar && control.Visible)
            {
              control.Visible = false;
              this._listControlsLineaGridArtChangeVisibilityF2.Add(control);
            }
          }
        }
        foreach (Control current in this._listControlsLineaGridArtLocationF2)
        {
          Point point = current.Location;
          point.Y = point.Y + lnDesplazamiento;
          current.Location = point;
        }

        // Invoices align the profile line with the grid's left edge; other documents align it to
        // the grid's right edge with a 5 pixel margin.
        Point location = this._oLineaGridPerfilesF2.Location;
        if (llEsFactura)
          location.X = (int) this._oGridArt.Location.X;
        else
          location.X = (int) (this._oGridArt.Location.X + this._oGridArt.Width - this._oLineaGridPerfilesF2.Width - 5);
        this._oLineaGridPerfilesF2.Location = location;

        // For invoices the grid is pushed below the profile line and shortened by the line's
        // height, so the line sits above the grid instead of over it.
        if (llEsFactura)
        {
          tpPoint = (Point) this._oGridArt.Location;
          tpPoint.Y = tpPoint.Y + this._oLineaGridPerfilesF2.Height;
          this._oGridArt.Location = tpPoint;
          size.Height -= this._oLineaGridPerfilesF2.Height;
          this._oGridArt.Size = size;
        }
      }
      else
      {
        foreach (Control current in this._listControlsLineaGridArtChangeVisibilityF2)
        {
          if (!current.Visible)
            current.Visible = true;
        }
        foreach (Control current in this._listControlsLineaGridArtLocationF2)
          this.RestoreRectangleControl(current, true);
        // The list is cleared so the next maximize captures the controls that overlap at that
        // time.
        this._listControlsLineaGridArtChangeVisibilityF2.Clear();
        this.RestoreRectangleControl(this._oGridArt, true);
      }
      this._oLineaGridPerfilesF2.Visible = tlMazimize;
      if (tlMazimize)
        ((ewLineaGridPerfiles) this._oLineaGridPerfilesF2)._Refresh();
      // Visible stamps are repainted, since the grid and the hidden controls around them have
      // changed.
      foreach (Control current in this.Controls)
      {
        if (current is ewSello && current.Visible)
          current.Invalidate();
      }
      this._LockScreen(false);
      this.ResumeLayout(false);
    }
  }
}
