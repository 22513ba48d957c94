/*
 * Paints the button style's radial gradient background and its border. DegradadoRadial fills an
 * ellipse the size of the control with a path gradient running from the first colour at its centre
 * to the second at the edge. DrawBorder first clips the control's Region to a square or rounded
 * rectangle built as a GDI region, and then paints the border over it. Redondeado and Flat borders
 * are drawn in two passes, the highlight colour first and the border colour second. Any other
 * style is drawn as a 3D border, and a focus rectangle is added when the border is not rounded.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using brinoria.db;

namespace brinoria.objetos {
    public partial class ewbuttonEstilosBase : EstilosBase {
        // Clase ancestra para los estilos del botón
        // Contiene el método para dibujar borde y el funcionamiento del RoundRect

        private void DegradadoRadial(PaintEventArgs e, Color teColor1, Color teColor2) {
            var teRuta = new System.Drawing.Drawing2D.GraphicsPath();

            // The ellipse spans the whole control, so the corners outside it keep whatever was
            // painted before.
            teRuta.AddEllipse(0, 0, _Control.Width, _Control.Height);

            var teCepillo = new System.Drawing.Drawing2D.PathGradientBrush(teRuta);

            teCepillo.CenterColor = teColor1; // Center color  
            teCepillo.SurroundColors = new Color[] { teColor2 };
            // The two fields are used directly as the x and y coordinates of the gradient centre,
            // in pixels.
            teCepillo.CenterPoint = new PointF(_AnguloDegradado, _DistanciaDegradado);

            e.Graphics.FillEllipse(teCepillo, 0, 0, _Control.Width, _Control.Height);
        }

        public System.Drawing.Drawing2D.GraphicsPath DrawBorder(Rectangle r, PaintEventArgs e) {
            var lenCamino = new System.Drawing.Drawing2D.GraphicsPath();

            if (_EstiloDeBorde == _EstilosDeBorde.Redondeado || _EstiloDeBorde == _EstilosDeBorde.Flat) {
                // Flat, or Redondeado with a radius below 1, falls back to square corners.
                if (_EstiloDeBorde == _EstilosDeBorde.Flat || _RadioRedondeo < 1) {
                    // Forma el destino cuadrado del tamaño esperado.
                    IntPtr ptRegion = CreateRoundRectRgn(r.X + 1, r.Y + 1, r.Width, r.Height, 0, 0);
                    try {
                        // Cambia la región del botón a la región Descrita.
                        _Control.Region = System.Drawing.Region.FromHrgn(ptRegion);
                    } catch (Exception e0) {
                        DB.Registrar_Error(e0);
                    } finally {
                        // Region.FromHrgn copies the region, so the GDI handle is released here
                        // whether or not the assignment failed.
                        DeleteObject(ptRegion);
                    }

                    // Cuadrado plantilla
                    ButtonBorderStyle teBorde = ButtonBorderStyle.Solid;
                    Rectangle teRectRotulo = r;
                    // The highlight goes 2 px inside the edge and the border colour 1 px inside,
                    // giving a double line.
                    teRectRotulo.X = 2; teRectRotulo.Y = 2; teRectRotulo.Width = r.Width - 4; teRectRotulo.Height = r.Height - 4;
                    ControlPaint.DrawBorder(e.Graphics, teRectRotulo, _ColorResalte, teBorde);
                    teRectRotulo.X = 1; teRectRotulo.Y = 1; teRectRotulo.Width = r.Width - 2; teRectRotulo.Height = r.Height - 2;
                    ControlPaint.DrawBorder(e.Graphics, teRectRotulo, _ColorBorde, teBorde);
                } else {
                    // Redondeamos el radio.
                    int lenRadio = _RadioRedondeo;
                    // The radius is clamped to half the shorter side. For example, a 30×40
                    // rectangle with radius 20 gives 40 > 30, so the radius becomes 15.
                    if (r.Width <= r.Height && r.Width < _RadioRedondeo * 2) { lenRadio = r.Width / 2; }
                    if (r.Height < r.Width && r.Height < _RadioRedondeo * 2) { lenRadio = r.Height / 2; }

                    // Forma el destino redondeado del tamaño esperado.
                    IntPtr ptRegion = CreateRoundRectRgn(r.X, r.Y, r.Width + 1, r.Height + 1, lenRadio * 2 - 1, lenRadio * 2 - 1);
                    try {
                        // Cambia la región del botón a la región Descrita.
                        _Control.Region = System.Drawing.Region.FromHrgn(ptRegion);
                    } catch (Exception e1) {
                        DB.Registrar_Error(e1);
                    } finally {
                        DeleteObject(ptRegion);
                    }

                    // Pintamos los bordes.
                    var laPintura = new Pen(_ColorResalte, tenimFoco ? 2.2f : 1.6f);
                    lenCamino = DrawRoundRect(e.Graphics, laPintura, r.X, r.Y, r.Width, r.Height, lenRadio);
                    lenCamino.Dispose();
                    var laPintura2 = new Pen(_ColorBorde, tenimFoco ? 1.6f : 1.2f);
                    lenCamino = DrawRoundRect(e.Graphics, laPintura2, r.X, r.Y, r.Width, r.Height, lenRadio);
                    lenCamino.Dispose();
                }
            } else {
                // This cast relies on the enum's remaining numeric values matching Border3DStyle.
                var laPintura = (Border3DStyle)_EstiloDeBorde;
                ControlPaint.DrawBorder3D(e.Graphics, r, laPintura);
            }

            if (_EstiloDeBorde != _EstilosDeBorde.Redondeado || _RadioRedondeo < 1) {
                if (tenimFoco) {
                    Rectangle teRectFoco = r;
                    // The focus rectangle is inset 3 px on each side so it sits inside the border
                    // lines.
                    teRectFoco.Inflate(-3, -3);
                    ControlPaint.DrawFocusRectangle(e.Graphics, teRectFoco);
                }
            }

            return lenCamino;
        }


    }

}
