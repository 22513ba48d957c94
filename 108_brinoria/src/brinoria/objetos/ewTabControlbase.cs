/*
 * A TabControl that can draw its own tabs, using colors, corner radius and gradient angle held in
 * an ewtabcontrolEstilosBase object that the constructor creates and loads from a style profile.
 * OnPaint hands off to _AplicarEstilo, which paints the parent's image behind the control, then
 * every tab, then the page border, then a line that joins the selected tab to its page.
 * OnMouseMove and OnMouseLeave keep the hovered tab index, and the focus events keep a focus flag;
 * the tab painters read both to pick the hover brush and the focus outline. SetStyle turns user
 * painting on only when both style flags are set and the button style is not Normal.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using Microsoft.VisualBasic;

namespace brinoria.objetos
{
    public class ewtabcontrolbase : TabControl
    {
        /// <summary>
        /// Created by the constructor when DesignMode is false. Every paint method reads it without
        /// a null check.
        /// </summary>
        private ewtabcontrolEstilosBase _oPropiedadesDeEstilos = null;

        /// <summary>
        /// Content visibility makes the designer serialize the style object's own properties rather
        /// than a reference to it.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Apariencia")]
        [DisplayName("Propiedades del estilo")]
        public ewtabcontrolEstilosBase _PropiedadesDeEstilos
        {
            get
            {
                return _oPropiedadesDeEstilos;
            }
            set
            {
                _oPropiedadesDeEstilos = value;
            }
        }

        /// <summary>
        /// A private page whose _BackColor is copied to every real page on each paint and used for
        /// the selected-tab joining line. Its _AplicarEstilos follows this control's flag.
        /// </summary>
        ewTabPage _oewTabPage = new ewTabPage();
        /// <summary>
        /// Set by OnGotFocus and cleared by OnLostFocus. When true, the selected tab gets a dotted
        /// or focus outline.
        /// </summary>
        private bool _bTenimFoco = false;
        /// <summary>
        /// Index of the tab under the pointer, or -1. Only OnMouseLeave resets it, so moving to a
        /// spot outside every tab keeps the last hovered index.
        /// </summary>
        private int _nIndexMouseMove = -1;
        /// <summary>
        /// Last pointer point that OnMouseMove handled, used to ignore repeated events at the same
        /// spot.
        /// </summary>
        Nullable<Rectangle> _oldMouseRec = null;
        private bool _bAplicarEstilos = true;

        [Bindable(false)]
        [Category("Varios_Apariencia")]
        [DefaultValue(typeof(bool), "true")]
        [Description("Indica si se aplicarán estilos visulaes al control.")]
        [Localizable(true)]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get
            {
                return _bAplicarEstilos;
            }
            set
            {
                _bAplicarEstilos = value;

                // Keeps the private page in step so the page background color follows the same
                // switch.
                _oewTabPage._AplicarEstilos = value;

                // All three must hold to enable owner drawing. For example, _EstiloDeBoton set to
                // Normal leaves the native painting in place even with both flags true. This reads
                // _PropiedadesDeEstilos, so the style object must already exist.
                if (_AplicarEstilos && _PropiedadesDeEstilos._AplicarEstilos && _PropiedadesDeEstilos._EstiloDeBoton != _EstilosDeBotones.Normal)
                {
                    SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                }
                else
                {
                    SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, false);
                }

                // Repaint is forced in both branches so the switch takes effect at once.
                Invalidate();
            }
        }

        #region ' De ewtabcontrol '
        public ewtabcontrolbase()
        {
            if (!DesignMode)
            {
                Font = new Font("Segoe UI", 9.5f);

                // The type-name key given here is the same one that _CargarEstilo passes when it
                // reloads.
                _oPropiedadesDeEstilos = new ewtabcontrolEstilosBase(this, "", "brinoria.objetos.ewtabcontrol");

                if (_PropiedadesDeEstilos != null)
                {
                    // Loading comes before the SetStyle test, because that test reads the loaded
                    // _AplicarEstilos and _EstiloDeBoton values.
                    _CargarEstilo();
                    
                    if (_AplicarEstilos && _PropiedadesDeEstilos._AplicarEstilos && _PropiedadesDeEstilos._EstiloDeBoton != _EstilosDeBotones.Normal)
                    {
                        SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
                    }
                }
            }
        }
        #endregion
        #region """ PAINT Y MYPAINT """

        // Un tap que se muestra como que no esta seleccionado puede modificar
        // la imagen dela misma ventana de edicion, pueda ser que la de datos
        // la tape

        #region """ ONPAINT Y MYPAINT """

        protected override void OnPaint(PaintEventArgs e)
        {
            // The base painting runs first, and the styled drawing is laid over it.
            base.OnPaint(e);

            _AplicarEstilo(e);
        }

        public void _CargarEstilo()
        {
            _PropiedadesDeEstilos._CargarEstilo("brinoria.objetos.ewtabcontrol");
        }

        public void _ResetAllProperties()
        {
            _PropiedadesDeEstilos._ResetAllProperties();
        }

        /// <summary>
        /// Painting is skipped entirely while FUNCIONESESTILOS._CargandoPerfil is true, so
        /// half-loaded style values are never drawn.
        /// </summary>
        public void _AplicarEstilo(PaintEventArgs e)
        {
            if (FUNCIONESESTILOS._CargandoPerfil == false)
            {
                // This uses OR, so either flag alone enables the custom drawing, unlike the AND
                // test that decides SetStyle.
                if (_AplicarEstilos == true || _PropiedadesDeEstilos._AplicarEstilos == true)
                {
                    Rectangle rTabRect;

                    rTabRect = new Rectangle();

                    if (TabCount > 0)
                    {
                        rTabRect = GetTabRect(0);

                        // A first tab with zero width or height means the layout is not ready. The
                        // return also skips the page-color loop below.
                        if (rTabRect.Width == 0 || rTabRect.Height == 0)
                        {
                            return;
                        }
                    }

                    // The order matters: the background goes first so the tabs cover it, and the
                    // selected-tab line goes last so it paints over the border row under that tab.
                    PaintTransparentBackground(e.Graphics, ClientRectangle);
                    PaintAllTheTabs(e);
                    PaintTheTabPageBorder(e);
                    PaintTheSelectedTab(e);
                }

                // fondo estadar de los interiores
                foreach (var c in TabPages)
                {
                    // This runs whenever no profile is loading, even with custom drawing off, so
                    // every page takes the private page's _BackColor.
                    if (c is TabPage)
                    {
                        ((TabPage)c).BackColor = _oewTabPage._BackColor;
                    }
                }
            }
        }
        #endregion

        #region ' Leave & be Focused '
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _bTenimFoco = true;
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            _bTenimFoco = false;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);

            // Clearing the hover index and repainting removes the hover highlight once the pointer
            // leaves the control.
            _nIndexMouseMove = -1;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Rectangle rTabRec;

            Rectangle rCursor = new Rectangle(e.X, e.Y, 1, 1);

            // Returns early when the point matches the last one handled, which avoids a loop and
            // repaint for duplicate move events.
            if (_oldMouseRec != null && ((Rectangle)_oldMouseRec).X == rCursor.X && ((Rectangle)_oldMouseRec).Y == rCursor.Y)
            {
                return;
            }

            // A 1x1 rectangle at the pointer is tested against each tab rect, and the first tab
            // that contains it wins.
            for (int i = 0; i < TabCount; i++)
            {
                rTabRec = GetTabRect(i);

                if (rTabRec.IntersectsWith(rCursor))
                {
                    _nIndexMouseMove = i;
                    break;
                }
            }

            _oldMouseRec = rCursor;
            // The control repaints even when no tab was hit.
            Invalidate();
        }
        #endregion
        #region ' Paint functions '

        /// <summary>
        /// With a parent, this draws the parent's background and content into this Graphics,
        /// shifted so the parent shows through behind the tabs. For example, with Location (10,20),
        /// clipRect moves to (10,20) in parent space and the transform of (-10,-20) maps that point
        /// to this control's origin.
        /// </summary>
        protected void PaintTransparentBackground(Graphics g, Rectangle clipRect)
        {
            if (Parent != null)
            {
                clipRect.Offset(Location);
                PaintEventArgs e = new PaintEventArgs(g, clipRect);
                GraphicsState state = g.Save();
                g.SmoothingMode = SmoothingMode.HighSpeed;
                try
                {
                    g.TranslateTransform(-Location.X, -Location.Y);
                    // Any exception from the parent's painting is logged through
                    // DB.Registrar_Error, and the finally block still restores the Graphics state.
                    InvokePaintBackground(Parent, e);
                    InvokePaint(Parent, e);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
                finally
                {
                    g.Restore(state);
                    clipRect.Offset(-Location.X, -Location.Y);
                }
            }
            else
            {
                LinearGradientBrush backgroundBrush;
                // Without a parent, Bounds is filled with a vertical gradient from
                // ControlLightLight to ControlLight.
                backgroundBrush = new LinearGradientBrush(Bounds, SystemColors.ControlLightLight, SystemColors.ControlLight, LinearGradientMode.Vertical);
                g.FillRectangle(backgroundBrush, Bounds);
                backgroundBrush.Dispose();
            }
        }

        #region """ ESTILOS """

        /// <summary>
        /// Tabs are painted in index order, then the selected tab again so it sits above its
        /// neighbours. With no selection, PaintTab returns at once for index -1.
        /// </summary>
        private void PaintAllTheTabs(PaintEventArgs e)
        {
            int i;

            if (TabCount > 0)
            {
                for (i = 0; i < TabCount; i++)
                {
                    PaintTab(e, i);
                }

                PaintTab(e, SelectedIndex);
            }
            else
            {
                // With no tabs, this passes index -1. PaintTabBackground then keeps an empty
                // rectangle and returns at its zero-size check.
                GraphicsPath path = GetPath(-1);
                PaintTabBackground(e.Graphics, -1, path);
            }
        }

        /// <summary>
        /// Painting depends on Appearance. Buttons uses gradient fills, FlatButtons uses solid
        /// fills, and Normal uses the open three-sided path from GetPath. In both button styles the
        /// selected state is tested before hover, so a hovered selected tab keeps its selected
        /// look.
        /// </summary>
        private void PaintTab(PaintEventArgs e, int index)
        {
            LinearGradientBrush oLinearGradientBrush;
            SolidBrush oSolidBrush;
            Pen oPen;

            if (index < 0)
            {
                return;
            }

            Rectangle paintRect = GetTabRect(index);
            switch (Appearance)
            {
                case TabAppearance.Buttons:
                    if (index == SelectedIndex)
                    {
                        // The selected button uses the MouseDown colors from dark to light, the
                        // reverse of the other states, at _AnguloDegradado.
                        oLinearGradientBrush = new LinearGradientBrush(paintRect, _PropiedadesDeEstilos._ColorFondoOscuroMouseDown, _PropiedadesDeEstilos._ColorFondoClaroMouseDown, _PropiedadesDeEstilos._AnguloDegradado);
                        FillRoundRectangle(e.Graphics, oLinearGradientBrush, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }
                    else if (_nIndexMouseMove == index)
                    {
                        oLinearGradientBrush = new LinearGradientBrush(paintRect, _PropiedadesDeEstilos._ColorFondoClaroMouseMove, _PropiedadesDeEstilos._ColorFondoOscuroMouseMove, _PropiedadesDeEstilos._AnguloDegradado);
                        FillRoundRectangle(e.Graphics, oLinearGradientBrush, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }
                    else
                    {
                        oLinearGradientBrush = new LinearGradientBrush(paintRect, _PropiedadesDeEstilos._ColorFondoClaro, _PropiedadesDeEstilos._ColorFondoOscuro, _PropiedadesDeEstilos._AnguloDegradado);
                        FillRoundRectangle(e.Graphics, oLinearGradientBrush, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }

                    PaintTabText(e.Graphics, index);
                    PaintTabImage(e.Graphics, index);

                    oPen = new Pen(_PropiedadesDeEstilos._ColorBorde);
                    DrawRoundRectangle(e.Graphics, oPen, paintRect, _PropiedadesDeEstilos._RadioRedondeo);

                    // The highlight outline sits one pixel inside the border. The focus outline
                    // below sits one more pixel in.
                    paintRect.Inflate(-1, -1);
                    oPen = new Pen(_PropiedadesDeEstilos._ColorResalte);
                    DrawRoundRectangle(e.Graphics, oPen, paintRect, _PropiedadesDeEstilos._RadioRedondeo);

                    if (index == SelectedIndex && _bTenimFoco == true)
                    {
                        paintRect.Inflate(-1, -1);
                        oPen = new Pen(Color.Black);
                        oPen.DashStyle = DashStyle.Dot;
                        DrawRoundRectangle(e.Graphics, oPen, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }
                    break;

                case TabAppearance.FlatButtons:

                    if (index == SelectedIndex)
                    {
                        // The flat selected fill uses the light MouseDown color. Hovered tabs use
                        // _ColorFondoClaro and all others _ColorFondoOscuro.
                        oSolidBrush = new SolidBrush(_PropiedadesDeEstilos._ColorFondoClaroMouseDown);
                        FillRoundRectangle(e.Graphics, oSolidBrush, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }
                    else if (_nIndexMouseMove == index)
                    {
                        oSolidBrush = new SolidBrush(_PropiedadesDeEstilos._ColorFondoClaro);
                        FillRoundRectangle(e.Graphics, oSolidBrush, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }
                    else
                    {
                        oSolidBrush = new SolidBrush(_PropiedadesDeEstilos._ColorFondoOscuro);
                        FillRoundRectangle(e.Graphics, oSolidBrush, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }

                    PaintTabText(e.Graphics, index);
                    PaintTabImage(e.Graphics, index);

                    oPen = new Pen(_PropiedadesDeEstilos._ColorBorde);
                    DrawRoundRectangle(e.Graphics, oPen, paintRect, _PropiedadesDeEstilos._RadioRedondeo);

                    paintRect.Inflate(-1, -1);
                    oPen = new Pen(_PropiedadesDeEstilos._ColorResalte);
                    DrawRoundRectangle(e.Graphics, oPen, paintRect, _PropiedadesDeEstilos._RadioRedondeo);

                    if (index == SelectedIndex && _bTenimFoco == true)
                    {
                        paintRect.Inflate(-1, -1);
                        oPen = new Pen(Color.Black);
                        oPen.DashStyle = DashStyle.Dot;
                        DrawRoundRectangle(e.Graphics, oPen, paintRect, _PropiedadesDeEstilos._RadioRedondeo);
                    }
                    break;

                case TabAppearance.Normal:
                    // For Normal tabs the fill and the border share one path, so the border traces
                    // the filled edge exactly.
                    GraphicsPath path = GetPath(index);
                    PaintTabBackground(e.Graphics, index, path);
                    PaintTabText(e.Graphics, index);
                    PaintTabImage(e.Graphics, index);
                    PaintTabBorder(e.Graphics, index, path);
                    break;
            }
        }

        public void FillRoundRectangle(Graphics g, Brush brush, Rectangle r, int radius)
        {
            GraphicsPath gp = GetRoundedRect(r, radius);
            g.FillPath(brush, gp);
        }

        public void DrawRoundRectangle(Graphics g, Pen p, Rectangle r, int radius)
        {
            GraphicsPath gp = GetRoundedRect(r, radius);
            g.DrawPath(p, gp);
        }

        /// <summary>
        /// With radius 0 or less, the result is a plain rectangle. At half or more of the shorter
        /// side it becomes a capsule. Otherwise four corner arcs of diameter 2*radius are added
        /// clockwise from the top-left. For example, a 100x24 rect with radius 4 puts 8x8 arcs at
        /// offsets (0,0), (92,0), (92,16) and (0,16). Radius 12 reaches 24/2 and gives a capsule.
        /// </summary>
        private GraphicsPath GetRoundedRect(RectangleF baseRect, float radius)
        {
            // if corner radius is less than or equal to zero, return the original rectangle 
            if (radius <= 0.0F)
            {
                GraphicsPath mPath = new GraphicsPath();
                mPath.AddRectangle(baseRect);
                mPath.CloseFigure();
                return mPath;
            }

            // if the corner radius is greater than or equal to half the width, 
            // or height (whichever is shorter) then return a capsule instead 
            // of a lozenge 
            if (radius >= (Math.Min(baseRect.Width, baseRect.Height)) / 2.0)
            {
                return GetCapsule(baseRect);
            }

            // create the arc for the rectangle sides and declare a graphics path object for the drawing 
            float diameter = radius * 2.0F;
            SizeF sizeF = new SizeF(diameter, diameter);
            RectangleF arc = new RectangleF(baseRect.Location, sizeF);
            GraphicsPath path = new GraphicsPath();

            // top left arc 
            path.AddArc(arc, 180, 90);

            // top right arc 
            arc.X = baseRect.Right - diameter;
            path.AddArc(arc, 270, 90);

            // bottom right arc 
            arc.Y = baseRect.Bottom - diameter;
            path.AddArc(arc, 0, 90);

            // bottom left arc
            arc.X = baseRect.Left;
            path.AddArc(arc, 90, 90);

            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// A wider rect gets two half-circles of diameter Height at the ends. A taller rect gets
        /// half-circles of diameter Width at the top and bottom. A square or a negative height
        /// gives an ellipse. A failure adds an ellipse and logs the error, and the figure is closed
        /// in every case.
        /// </summary>
        private GraphicsPath GetCapsule(RectangleF baseRect)
        {
            float diameter;
            RectangleF arc;
            GraphicsPath path = new GraphicsPath();

            try
            {
                if (baseRect.Height < 0)
                {
                    // return a circle
                    path.AddEllipse(baseRect);
                }
                else if (baseRect.Width > baseRect.Height)
                {
                    // return horizontal capsule 
                    diameter = baseRect.Height;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 90, 180);
                    arc.X = baseRect.Right - diameter;
                    path.AddArc(arc, 270, 180);
                }
                else if (baseRect.Width < baseRect.Height)
                {
                    // return vertical capsule 
                    diameter = baseRect.Width;
                    SizeF sizeF = new SizeF(diameter, diameter);
                    arc = new RectangleF(baseRect.Location, sizeF);
                    path.AddArc(arc, 180, 180);
                    arc.Y = baseRect.Bottom - diameter;
                    path.AddArc(arc, 0, 180);
                }
                else
                {
                    // return circle 
                    path.AddEllipse(baseRect);
                }
            }
            catch (Exception ex)
            {
                // something went wrong
                path.AddEllipse(baseRect);
                DB.Registrar_Error(ex);
            }
            finally
            {
                path.CloseFigure();
            }

            return path;
        }

        private void PaintTabImage(Graphics graph, int index)
        {
            Image iTabImg = null;

            // ImageIndex takes precedence over ImageKey, and neither is used without an ImageList.
            if (TabPages[index].ImageIndex > -1 && ImageList != null)
            {
                iTabImg = ImageList.Images[TabPages[index].ImageIndex];
            }
            else if (TabPages[index].ImageKey.Trim().Length > 0 && ImageList != null)
            {
                iTabImg = ImageList.Images[TabPages[index].ImageKey];
            }

            if (iTabImg != null)
            {
                Rectangle oRect = GetTabRect(index);
                // The image is a square of side Height-2 placed Height+4 left of the tab's right
                // edge at a fixed y of 4. For example, a tab with Right 200 and Height 24 gets a
                // 22x22 image at (172,4).
                graph.DrawImage(iTabImg, oRect.Right - oRect.Height - 4, 4, oRect.Height - 2, oRect.Height - 2);
            }
        }

        private void PaintTabText(Graphics graph, int index)
        {
            Rectangle focusRect = GetTabRect(index);
            Rectangle textRect = GetTabRect(index);
            string sText = TabPages[index].Text;
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;
            sFormat.Trimming = StringTrimming.EllipsisCharacter;
            Brush myBrush = null;

            // Only the selected tab in Normal appearance uses _ColorFuenteSel. Button styles
            // always use _ColorFuente.
            if (index == SelectedIndex && Appearance == TabAppearance.Normal)
            {
                myBrush = new SolidBrush(_PropiedadesDeEstilos._ColorFuenteSel);
            }
            else
            {
                myBrush = new SolidBrush(_PropiedadesDeEstilos._ColorFuente);
            }

            Font w_Font = Font;

            if (index != SelectedIndex && Appearance == TabAppearance.Normal)
            {
                // Unselected Normal tabs move their text down 2 pixels, following GetPath's lower
                // top edge for unselected tabs.
                textRect = new Rectangle(focusRect.Left, focusRect.Top + 2, focusRect.Width, focusRect.Height);
            }

            // Tabs on the left or right are drawn with rotated text. Top and bottom tabs use
            // centered text trimmed with an ellipsis.
            if (Alignment == TabAlignment.Right || Alignment == TabAlignment.Left)
            {
                DrawRotatedString(graph, sText, textRect, w_Font, myBrush);
            }
            else
            {
                graph.DrawString(sText, w_Font, myBrush, textRect, sFormat);
            }

            if (index == SelectedIndex && _bTenimFoco == true && Appearance == TabAppearance.Normal)
            {
                //dibujo el focus
               focusRect.Inflate(-2, -2);

                if (Appearance == TabAppearance.Normal)
                {
                    // This is the same Left < Width test used by GetPath, PaintTabBackground and
                    // PaintTheSelectedTab to treat a tab near the left edge differently. For
                    // example, Left 2 with Width 80 counts as such a tab.
                    if (focusRect.Left < focusRect.Width)
                    {
                        //vuelvo a poner la imagen donde estaba
                        focusRect.Offset(2, 2);
                    }
                    else
                    {
                        //vuelvo a poner la imagen donde estaba
                        focusRect.Offset(0, 2);
                    }
                }

                ControlPaint.DrawFocusRectangle(graph, focusRect);
            }
        }

        /// <summary>
        /// An angle of 0 means the angle is chosen from Alignment. Right gives 90 degrees with the
        /// origin at the tab's top-right corner; any other alignment gives -90 with the origin at
        /// the bottom-left corner. Text is drawn 5 pixels along the rotated baseline from that
        /// origin. For example, a Right tab at (2,10,24,80) has its origin at (26,10), and the text
        /// runs downward.
        /// </summary>
        private void DrawRotatedString(Graphics toGraphics, string tcText, Rectangle toRect, Font toFont, Brush toBrush, float tnAngle = 0.0F)
        {
            float lnAngle = tnAngle;
            int lnX = toRect.X + toRect.Width;
            int lnY = toRect.Y;
            int lnPad = 5;
            int lnTop = 0;

            if (lnAngle == 0f)
            {
                if (Alignment == TabAlignment.Right)
                {
                    lnAngle = 90;
                }
                else
                {
                    lnAngle = -90;
                    lnX = toRect.X;
                    lnY = toRect.Y + toRect.Height;
                }
            }

            // The saved state includes any transform already on the Graphics. Restoring it undoes
            // the reset as well as the rotation.
            GraphicsState currentState = toGraphics.Save();
            // The transform is reset and rotation applied before the move, so the text turns about
            // its own origin and is then placed at the tab's right edge (bottom-left corner for
            // left tabs).
            toGraphics.ResetTransform();
            toGraphics.RotateTransform(lnAngle);
            toGraphics.TranslateTransform(lnX, lnY, MatrixOrder.Append);
            toGraphics.DrawString(tcText, toFont, toBrush, lnPad, lnTop);
            toGraphics.Restore(currentState);
        }

        private void PaintTabBorder(Graphics graph, int index, GraphicsPath path)
        {
            Pen borderPen;

            // Tabs on the left or right skip the border for the last tab.
            if ((Alignment == TabAlignment.Right || Alignment == TabAlignment.Left) && index == TabCount - 1)
            {
                return;
            }

            borderPen = new Pen(_PropiedadesDeEstilos._ColorBorde);

            // Unselected tabs get a highlight rectangle inset inside the tab and moved down 3
            // pixels. For example, a tab at (2,2,80,20) goes to the else branch and ends as
            // (6,6,74,18).
            if (index != SelectedIndex)
            {
                Rectangle iTagRec;

                iTagRec = GetTabRect(index);

                if (iTagRec.Left > iTagRec.Width)
                {
                    iTagRec.Inflate(-1, -1);
                    iTagRec.Width -= 1;
                }
                else
                {
                    iTagRec.Inflate(-3, -1);
                    iTagRec.X += 1;
                }

                iTagRec.Y += 3;
                graph.DrawRectangle(new Pen(_PropiedadesDeEstilos._ColorResalte), iTagRec);
            }

            // The border follows the same open path used for the fill.
            graph.DrawPath(borderPen, path);
            borderPen.Dispose();
        }

        private void PaintTheSelectedTab(PaintEventArgs e)
        {
            // The joining line applies only to Normal appearance with a tab selected.
            if (SelectedIndex == -1 || Appearance != TabAppearance.Normal)
            {
                return;
            }

            Rectangle selectedTabRect = GetTabRect(SelectedIndex);
            using (Pen tabPageBackgroundColorPen = new Pen(_oewTabPage._BackColor))
            {
                if (selectedTabRect.Left < selectedTabRect.Width)
                {
                    // The line is drawn one pixel below the tab in the page background color.
                    // Because it is painted last, it covers the border on that row so the tab
                    // appears to open onto its page. Its span depends on the Left < Width test.
                    e.Graphics.DrawLine(tabPageBackgroundColorPen, selectedTabRect.Left + 2, selectedTabRect.Bottom + 1, selectedTabRect.Right + 1, selectedTabRect.Bottom + 1);
                }                
                else
                {
                    e.Graphics.DrawLine(tabPageBackgroundColorPen, selectedTabRect.Left - 1, selectedTabRect.Bottom + 1, selectedTabRect.Right, selectedTabRect.Bottom + 1);
                }
            }
        }

        #endregion

        /// <summary>
        /// tabRect only places the gradient, offset by (3,4) or (0,4) to follow GetPath's shape.
        /// The area filled is always the path passed in.
        /// </summary>
        private void PaintTabBackground(Graphics graph, int index, GraphicsPath path)
        {
            LinearGradientBrush backgroundBrush;
            Rectangle tabRect = new Rectangle();

            if (TabCount > 0)
            {
                tabRect = GetTabRect(index);
                
                if (tabRect.Left < tabRect.Width)
                {
                    tabRect.Offset(3, 4);             
                }               
                else
                {
                    tabRect.Offset(0, 4);               
                }
            }

            if (tabRect.Width == 0 || tabRect.Height == 0)
            {
                return;
            }

            Brush backBrush;
            backBrush = new SolidBrush(SystemColors.ControlLightLight);


            if (_nIndexMouseMove == index)
            {
                backBrush = new LinearGradientBrush(tabRect, _PropiedadesDeEstilos._ColorFondoClaroMouseMove, _PropiedadesDeEstilos._ColorFondoOscuroMouseMove, LinearGradientMode.Vertical);
            }
            else
            {
                backBrush = new LinearGradientBrush(tabRect, _PropiedadesDeEstilos._ColorFondoClaro, _PropiedadesDeEstilos._ColorFondoOscuro, LinearGradientMode.Vertical);
            }

            // Selected overrides hover, and hover overrides normal. The selected gradient rect is
            // stretched 4 pixels up and down, and its colors run from dark to light.
            if (index == SelectedIndex)
            {
                tabRect.Inflate(0, 4);
                backBrush = new LinearGradientBrush(tabRect, _PropiedadesDeEstilos._ColorFondoOscuroMouseDown, _PropiedadesDeEstilos._ColorFondoClaroMouseDown, LinearGradientMode.Vertical);
            }

            graph.FillPath(backBrush, path);

            backBrush.Dispose();
        }

        private void PaintTheTabPageBorder(PaintEventArgs e)
        {
            Rectangle tabPageRect;
            if (TabCount > 0)
            {

                // TabControl sizes every page to the same display area, so the first page's bounds
                // stand for all pages. Inflating by 1 places the border just outside the page.
                tabPageRect = TabPages[0].Bounds;
                tabPageRect.Inflate(1, 1);
                ControlPaint.DrawBorder(e.Graphics, tabPageRect, _PropiedadesDeEstilos._ColorBorde, ButtonBorderStyle.Solid);
            }
            else
            {
                // With no tabs, the border is drawn one pixel inside the client area.
                Rectangle clientRect = this.ClientRectangle;
                clientRect.Inflate(-1, -1);
                ControlPaint.DrawBorder(e.Graphics, clientRect, _PropiedadesDeEstilos._ColorBorde, ButtonBorderStyle.Solid);
            }
        }

        /// <summary>
        /// Builds an open path of left side, top and right side with no bottom, so the tab stays
        /// open toward its page. Selected tabs run from their own top to Bottom+1 and are wider,
        /// while unselected tabs start 3 pixels lower and are narrower. For example, an unselected
        /// tab at (2,2,80,20) near the left edge gives x=5 and x=81 sides from y=24 to y=5.
        /// </summary>
        private GraphicsPath GetPath(int index)
        {
            Rectangle tabRect;
            GraphicsPath path = new GraphicsPath();
            path.Reset();

            if (TabCount == 0)
            {
                // With no tabs, the path outlines three sides of the client rectangle.
                tabRect = ClientRectangle;
                path.AddLine(tabRect.Left, tabRect.Bottom, tabRect.Left, tabRect.Top);
                path.AddLine(tabRect.Left, tabRect.Top, tabRect.Right, tabRect.Top);
                path.AddLine(tabRect.Right, tabRect.Top, tabRect.Right, tabRect.Bottom);
            }
            else
            {
                tabRect = GetTabRect(index);

                if (tabRect.Left < tabRect.Width)
                {
                    if (index == SelectedIndex)
                    {
                        path.AddLine(tabRect.Left + 1, tabRect.Bottom + 1, tabRect.Left + 1, tabRect.Top);
                        path.AddLine(tabRect.Left + 1, tabRect.Top, tabRect.Right + 2, tabRect.Top);
                        path.AddLine(tabRect.Right + 2, tabRect.Top, tabRect.Right + 2, tabRect.Bottom + 1);                       
                    }                    
                    else
                    {
                        path.AddLine(tabRect.Left + 3, tabRect.Bottom + 2, tabRect.Left + 3, tabRect.Top + 3);
                        path.AddLine(tabRect.Left + 3, tabRect.Top + 3, tabRect.Right - 1, tabRect.Top + 3);
                        path.AddLine(tabRect.Right - 1, tabRect.Top + 3, tabRect.Right - 1, tabRect.Bottom + 2);
                    }
                }
                else
                {
                    if (index == SelectedIndex)
                    {
                        path.AddLine(tabRect.Left - 2, tabRect.Bottom + 1, tabRect.Left - 2, tabRect.Top);
                        path.AddLine(tabRect.Left - 2, tabRect.Top, tabRect.Right + 1, tabRect.Top);
                        path.AddLine(tabRect.Right + 1, tabRect.Top, tabRect.Right + 1, tabRect.Bottom + 1);
                    }                   
                    else
                    {
                        path.AddLine(tabRect.Left, tabRect.Bottom + 2, tabRect.Left, tabRect.Top + 3);
                        path.AddLine(tabRect.Left, tabRect.Top + 3, tabRect.Right - 1, tabRect.Top + 3);
                        path.AddLine(tabRect.Right - 1, tabRect.Top + 3, tabRect.Right - 1, tabRect.Bottom + 2);
                    }
                }
            }

            return path;
        }
        #endregion
        #endregion

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            // Refresh repaints at once, so the newly selected tab's styling and joining line
            // appear without waiting for the next paint.
            Refresh();
        }
    }
}
