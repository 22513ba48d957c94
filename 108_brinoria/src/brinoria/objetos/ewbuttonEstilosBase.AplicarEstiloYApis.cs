/*
 * Draws the background and shape of a custom button and resets its look to default values.
 * _AplicarEstilo only asks the control to repaint, and only when no profile load or style work is
 * under way. _ResetAllProperties holds the _CargandoEstilo flag while it restores every default,
 * so any _AplicarEstilo call made during the reset will not repaint. The other helpers do the
 * drawing work: hit-testing a point, building a rounded outline, clipping the control to a GDI
 * region and filling a linear gradient.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing.Text;
using brinoria.objetos;
using brinoria.db;
using CallaBex.Controls;


namespace brinoria.objetos
{
  public partial class ewbuttonEstilosBase : EstilosBase
  {
    #region "Propiedades Genericas de Estilo"

    #region "APIS"
    [DllImport("Gdi32.dll", EntryPoint = "CreateRoundRectRgn")]
    private static extern IntPtr CreateRoundRectRgn
    (
        int nLeftRect,     // x-coordinate of upper-left corner
        int nTopRect,      // y-coordinate of upper-left corner
        int nRightRect,    // x-coordinate of lower-right corner
        int nBottomRect,   // y-coordinate of lower-right corner
        int nWidthEllipse, // width of ellipse
        int nHeightEllipse // height of ellipse
     );

    [DllImport("gdi32.dll", EntryPoint = "DeleteObject")]
    private static extern bool DeleteObject(IntPtr hObject);
    #endregion "APIS"

    #endregion "Propiedades Genericas de Estilo"

    public override bool _AplicarEstilo(PaintEventArgs e = null)
    {
      // The guards stop repaints while a profile is loading, while a style is loading or being
      // applied, and when the control is hidden or missing.
      if (!FUNCIONESESTILOS._CargandoPerfil && _Control != null && _Control.Visible && !_CargandoEstilo && !_AplicandoEstilo)
        _Control.Invalidate();

      return true;
    }

    public override void _ResetAllProperties()
    {
      base._ResetAllProperties();
      // Setting the flag first keeps the property writes below from each starting a repaint
      // through _AplicarEstilo.
      _CargandoEstilo = true;

      //++Restauro Variables
      this._RadioRedondeo = this._nDefaultRadioRedondeo;
      this._AnguloDegradado = this._nDefaultAngulodegradado;
      this._DistanciaDegradado = this._nDefaultDistanciaDegradado;
      this._EstiloDeBorde = this._eDefaultEstiloDeBorde;
      this._EstiloDeBoton = this._eDefaultEstiloDeBoton;
      this._ColorFondoClaro = this._oDefaultColorFondoClaro;
      this._ColorFondoOscuro = this._oDefaultColorFondoOscuro;
      this._ColorBorde = this._oDefaultColorBorde;
      this._ColorResalte = this._oDefaultColorResalte;
      this._ColorFondoClaroMouseMove = this._oDefaultColorFondoClaroMouseMove;
      this._ColorFondoOscuroMouseMove = this._oDefaultColorFondoOscuroMouseMove;
      this._ColorFondoClaroMouseDown = this._oDefaultColorFondoClaroMouseDown;
      this._ColorFondoOscuroMouseDown = this._oDefaultColorFondoOscuroMouseDown;
      this._ColorTransparenteImagen = this._oDefaultColorTransparenteImagen;
      this._ColorDisabled = this._oDefaultColorDisabled;
      this._ColorFuenteDisabled = this._oDefaultColorFuenteDisabled;
      _CargandoEstilo = false;
    }

    public bool TenimMouse_NO_CAL(Rectangle bRect, int X, int Y)
    {
      bool bEstaRaton = false;
      // The point is tested as a 1x1 rectangle, so the right and bottom edges count as outside.
      // For bRect (0,0,10,10), X=10 gives false.
      Rectangle rectanguloRatonPosicion = new Rectangle(X, Y, 1, 1);
      if (bRect.IntersectsWith(rectanguloRatonPosicion))
        bEstaRaton = true;
      else
        bEstaRaton = false;

      return bEstaRaton;
    }

    private GraphicsPath DrawRoundRect(Graphics g, Pen p, float x, float y, float width, float height, float radius)
    {
      GraphicsPath RoundRectPath = new GraphicsPath();

      RoundRectPath.StartFigure();
      // The arcs go clockwise from the top-right corner and are inset by the pen width. With x=0,
      // y=0, width=100, height=40, radius=5 and pen width 1, the corners sit at (89,0), (89,29),
      // (0,29) and (0,0).
      RoundRectPath.AddArc(x + width - (radius * 2) - p.Width, y + p.Width - 1, radius * 2, radius * 2, 270, 90);
      RoundRectPath.AddArc(x + width - (radius * 2) - p.Width, y + height - (radius * 2) - p.Width, radius * 2, radius * 2, 0, 90);
      RoundRectPath.AddArc(x + p.Width - 1, y + height - (radius * 2) - p.Width, radius * 2, radius * 2, 90, 90);
      RoundRectPath.AddArc(x + p.Width - 1, y + p.Width - 1, radius * 2, radius * 2, 180, 90);
      RoundRectPath.CloseFigure();			// Close the figure
      g.DrawPath(p, RoundRectPath);

      // The caller gets the path and must dispose of it.
      return RoundRectPath;
    }

    public void RedrawRect()
    {
      IntPtr hrgn = CreateRoundRectRgn(1, 1, _Control.Width, _Control.Height, 0, 0);
      try
      {
        _Control.Region = System.Drawing.Region.FromHrgn(hrgn);
      }
      catch (Exception fe)
      {
        DB.Registrar_Error(fe);
      }
      finally
      {
        // The GDI handle is released whether or not setting the region threw.
        DeleteObject(hrgn);
      }
    }

    public void DegradadoLineal(System.Drawing.Rectangle r, PaintEventArgs e, Color teColor1, Color teColor2)
    {
      // The gradient runs across r at the _AnguloDegradado angle, and using disposes of the brush
      // after the fill.
      using (System.Drawing.Drawing2D.LinearGradientBrush FondoControl = new System.Drawing.Drawing2D.LinearGradientBrush(r, teColor1, teColor2, this._AnguloDegradado))
      {
        e.Graphics.FillRectangle(FondoControl, r);
      }
    }
  }
}
