/*
 * Draws a check image in the button's top-right corner once its document header is marked printed,
 * and exposes a repaint call.
 */
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.images;
namespace brinoria.tpv
{
  public partial class btCobrosCaja : brinoria.objetos.ewbutton, IObjetoDocumento
  {
    #region IObjetoDocumento
    #endregion
  

    protected override void OnPaint(PaintEventArgs pevent)
    {
      base.OnPaint(pevent);
      System.Drawing.Graphics g = pevent.Graphics;
      // With no document or header, only the base button is painted.
      if (_oDocumento != null && _oDocumento._Cabecera != null && _oDocumento._Cabecera._Impreso)
      {
        // Inset 5 pixels from the right and top edges.
        g.DrawImage(brinoria.images.Properties.Resources.check, (this.ClientRectangle.Width - brinoria.images.Properties.Resources.check.Width - 5), this.ClientRectangle.Y + 5);
      }
    }

    public void _Refresh()
    {
      // Repaints immediately, so OnPaint re-reads the printed flag.
      Refresh();
    }
  }
}
