using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using brinoria.db;


namespace brinoria.objetos
{
    public partial class StylePropertiesGridCombo : IStyleProperties
    {
        /// <summary>
        /// Método para dibujar el marco del control.
        /// </summary>
        /// <param name="r">Rectángulo.</param>
        /// <param name="e">PaintEventArg</param>
        /// <returns>Graphicspath.</returns>
        public GraphicsPath DrawBorder(Rectangle r, PaintEventArgs e)
        {
            // Returned only when no rounded outline is drawn; in the rounded branch this is
            // reassigned and disposed, so callers receive an already disposed path there.
            GraphicsPath g_Perfil = new GraphicsPath();

            //Si el estilo del borde es redondeado o plano
            if (_eEstiloDeBorde == _EstilosDeBorde.Redondeado || _eEstiloDeBorde == _EstilosDeBorde.Flat)
            {

                //Si el estilo es plano
                if (_eEstiloDeBorde == _EstilosDeBorde.Flat || _nRadioRedondeo < 1)
                {

                    //Creamos la región para saber cuando un punto del control está pintado
                    IntPtr ircr;//Crear Region Control
                    // Zero ellipse size gives square corners; the region starts one pixel in from
                    // the rectangle origin.
                    ircr = StylePropertiesGridCombo.CreateRoundRectRgn(r.X + 1, r.Y + 1, r.Width, r.Height, 0, 0);
                    try
                    {
                        // The control is reached through dynamic binding, so a control without a
                        // settable Region fails at run time and is only logged below.
                        dynamic ddCtr = _oControl;
                        ddCtr.Region = System.Drawing.Region.FromHrgn(ircr);
                    }
                    catch (Exception ex)
                    {
                        brinoria.db.DB.Registrar_Error(ex);
                    }
                    finally
                    {
                        // Region.FromHrgn copies the GDI region, so the handle is freed here
                        // whether or not the assignment succeeded.
                        DeleteObject(ircr);//Esto se ha de hacer cuando terminemos de utilizar la memoria ocupada por la región
                    }

                    //Dibujamos el borde del control
                    ButtonBorderStyle oEstiloBorde = ButtonBorderStyle.Solid;
                    System.Drawing.Rectangle rdv = r;
                    // Hard-coded offsets assume the rectangle starts at the control origin; the
                    // highlight sits two pixels in, the border one pixel in, drawn over it.
                    rdv.X = 2;
                    rdv.Y = 2;
                    rdv.Width = r.Width - 4;
                    rdv.Height = r.Height - 4;
                    ControlPaint.DrawBorder(e.Graphics, rdv, _ColorResalte, oEstiloBorde);
                    rdv.X = 1;
                    rdv.Y = 1;
                    rdv.Width = r.Width - 2;
                    rdv.Height = r.Height - 2;
                    ControlPaint.DrawBorder(e.Graphics, rdv, _eColorBorde, oEstiloBorde);
                }
                else
                {
                    //Si el estilo es redondeado                    
                    int ir_radioBorde = _nRadioRedondeo;

                    //Si el radio es más grande que la mitad del alto del control.
                    if (r.Width < r.Height && r.Width < _nRadioRedondeo * 2)
                    {
                        // Clamp the radius to half the shorter side so opposite corners never
                        // overlap, e.g. width 10, height 30, radius 8 gives 5.
                        ir_radioBorde = r.Width / 2;
                    }
                    if (r.Height < r.Width && r.Height < _nRadioRedondeo * 2)
                    {
                        ir_radioBorde = r.Height / 2;
                    }

                    //Creamos la región para saber cuando un punto del control está pintado
                    IntPtr ircr;//Crear Region Control
                    // Width and height grow by one because the GDI region excludes its right and
                    // bottom edges; ellipse size is the diameter minus one.
                    ircr = StylePropertiesGridCombo.CreateRoundRectRgn(r.X, r.Y, r.Width + 1, r.Height + 1, ir_radioBorde * 2 - 1, ir_radioBorde * 2 - 1);

                    try
                    {
                        dynamic ddCtr = _oControl;
                        ddCtr.Region = System.Drawing.Region.FromHrgn(ircr);
                    }
                    catch (Exception ex)
                    {
                        brinoria.db.DB.Registrar_Error(ex);
                    }
                    finally
                    {
                        DeleteObject(ircr);//Esto se ha de hacer cuando terminemos de utilizar la memoria ocupada por la región
                    }

                    //Dibujamos el borde del control
                    Pen orcr_BordeColor = new Pen(_ColorResalte, tenimFoco ? 2.2f : 1.6f);
                    g_Perfil = DrawRoundRect(e.Graphics, orcr_BordeColor, r.X, r.Y, r.Width, r.Height, ir_radioBorde);
                    g_Perfil.Dispose();
                    Pen orc_BordeColor = new Pen(_eColorBorde, tenimFoco ? 1.6f : 1.2f);
                    g_Perfil = DrawRoundRect(e.Graphics, orc_BordeColor, r.X, r.Y, r.Width, r.Height, ir_radioBorde);
                    g_Perfil.Dispose();
                }
            }
            else
            {
                //Si el estilo de borde es el del control nativo
                Border3DStyle oEstilo = (Border3DStyle)_eEstiloDeBorde;
                // Relies on the remaining enum values matching Border3DStyle numerically.
                ControlPaint.DrawBorder3D(e.Graphics, r, oEstilo);
            }

            // Rounded frames show focus through pen width, so the dotted focus rectangle is only
            // for the other styles.
            if (_eEstiloDeBorde != _EstilosDeBorde.Redondeado || _nRadioRedondeo < 1)
            {
                if (tenimFoco)
                {
                    Rectangle rc = r;
                    // Inset three pixels to stay inside the two-pixel frame.
                    rc.Inflate(-3, -3);
                    ControlPaint.DrawFocusRectangle(e.Graphics, rc);
                }
            }
            return g_Perfil;
        }
    }
}
