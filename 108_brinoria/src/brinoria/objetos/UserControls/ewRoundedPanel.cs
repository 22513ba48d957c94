/*
 * An ewpanel whose shape is clipped to a rounded rectangle. On every paint, after the base
 * drawing, ExtendedDraw builds a closed path of four corner arcs joined by straight edges and
 * assigns it as the control's Region. The width, height and rounding used are cached, so the
 * region is rebuilt only when one of them changes. The border colour and pen width feed a Pen kept
 * for the border-drawing helpers.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace brinoria.objetos.UserControls
{
    /// <summary>
    /// Control con bordes redondeados. No es un design.
    /// </summary>
    public class ewRoundedPanel : ewpanel
    {
        /// <summary>
        /// Recreated whenever _BorderColor is set, using the current pen width.
        /// </summary>
        private Pen _oPen;
        /// <summary>
        ///     Redondeo de la esquina
        /// </summary>
        public int _Redondeo
        {
            get
            {
                return this._nEdge;
            }
            set
            {
                // Only a real change invalidates. The resulting paint sees _Redondeo differ from
                // _nRegionEdge and rebuilds the region.
                if (this._nEdge != value)
                {
                    this._nEdge = value;
                    this.Invalidate();
                }
            }
        }
        /// <summary>
        ///     Color del borde del panel
        /// </summary>
        public System.Drawing.Color _BorderColor
        {
            get
            {
                return this._oBorderColor;
            }
            set
            {
                this._oBorderColor = value;
                // A new Pen replaces the previous one on each set, keeping the pen width of 2.
                _oPen = new Pen(this._oBorderColor, this._nPenWidth);
                this.Invalidate();
            }
        }

        /// <summary>
        /// _Redondeo is the side of the square that each corner arc is drawn in, so 24 gives
        /// corners with a 12 px radius.
        /// </summary>
        private int _nEdge = 24;
        /// <summary>
        /// The -1 values match no real size or rounding, so the first paint always builds the
        /// region.
        /// </summary>
        private int _nRegionWidth = -1;
        private int _nRegionHeight = -1;
        private int _nRegionEdge = -1;
        private float _nPenWidth = 2f;
        private Color _oBorderColor = Color.White;
        /// <summary>
        ///     ewPanelRoundBordes
        /// </summary>
        public ewRoundedPanel()
        {
            _oPen = new Pen(this._oBorderColor, this._nPenWidth);
        }
        /// <summary>
        /// <para>On paint del panel</para>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            ExtendedDraw(e);
        }
        /// <summary>
        ///     Dibujar el panel
        /// </summary>
        /// <param name="e"></param>
        private void ExtendedDraw(PaintEventArgs e)
        {
            // Any exception while building the path or region is swallowed, and the paint finishes
            // with the previous region in place.
            try
            {
                //esto cambia el renderizado de la propia region
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                // Rebuilding is skipped when a region exists and was built for the same width,
                // height and rounding.
                if (Region != null && Width == _nRegionWidth && Height == _nRegionHeight && _Redondeo == _nRegionEdge)
                {
                    return;
                }

                // Each arc sweeps 90 degrees, starting at 180, 270, 0 and 90, inside the corner
                // squares from the Get* helpers. At 200x100 with rounding 24, the top-right square
                // is (176,0,24,24) and the bottom-right is (176,76,24,24).
                GraphicsPath graph = new GraphicsPath();

                graph.StartFigure();
                graph.StartFigure();

                graph.AddArc(GetLeftUpper(_Redondeo), 180, 90);
                graph.AddLine(_Redondeo, 0, Width - _Redondeo, 0);
                graph.AddArc(GetRightUpper(_Redondeo), 270, 90);
                graph.AddLine(Width, _Redondeo, Width, Height - _Redondeo);
                graph.AddArc(GetRightLower(_Redondeo), 0, 90);
                graph.AddLine(Width - _Redondeo, Height, _Redondeo, Height);
                graph.AddArc(GetLeftLower(_Redondeo), 90, 90);
                graph.AddLine(0, Height - _Redondeo, 0, _Redondeo);
                graph.CloseFigure();

                // Setting Region clips the control itself, not just the drawing, and is reassigned
                // only when the size or rounding changes.
                Region = new Region(graph);
                // These cached inputs let later paints skip the rebuild.
                _nRegionWidth = Width;
                _nRegionHeight = Height;
                _nRegionEdge = _Redondeo;
            }
            catch
            {
            }
        }
        private Rectangle GetLeftUpper(int e)
        {
            return new Rectangle(0, 0, e, e);
        }

        private Rectangle GetRightUpper(int e)
        {
            return new Rectangle(this.Width - e - 0, 0, e, e);
        }

        private Rectangle GetRightLower(int e)
        {
            return new Rectangle(this.Width - e - 0, this.Height - e - 0, e, e);
        }

        private Rectangle GetLeftLower(int e)
        {
            return new Rectangle(0, this.Height - e, e, e);
        }

        /// <summary>
        /// Draws the four corner arcs, pulled in by 1 px on the right and bottom, plus a full
        /// rectangle outline, all with the cached pen.
        /// </summary>
        private void DrawSingleBorder(Graphics graphics)
        {
            graphics.DrawArc(_oPen, new Rectangle(0, 0, _Redondeo, _Redondeo), 180, 90);
            graphics.DrawArc(_oPen, new Rectangle(Width - _Redondeo - 1, -1, _Redondeo, _Redondeo), 270, 90);
            graphics.DrawArc(_oPen, new Rectangle(Width - _Redondeo - 1, Height - _Redondeo - 1, _Redondeo, _Redondeo), 0, 90);
            graphics.DrawArc(_oPen, new Rectangle(0, Height - _Redondeo - 1, _Redondeo, _Redondeo), 90, 90);
            graphics.DrawRectangle(_oPen, 0, 0, Width - 1, Height - 1);
        }

        private void DrawBorder(Graphics graphics)
        {
            DrawSingleBorder(graphics);
        }
    }
}
