// Written from its callers (ewgrid, gridViewList, gridViewListDesktop, ColumnasOrdenables,
// LineaOrdenable, FUNCIONESESTILOS, the appearance editor frmAppaerance and the screens): no file
// held the grid's base class. It is the DataGridView that takes the grid style of the appearance
// profile (node "brinoria.objetos.ewgrid") and paints the column headers as the styled buttons.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;

namespace brinoria.objetos
{
    [ToolboxBitmap(typeof(DataGridView))]
    public class ewgridBase : DataGridView
    {
        #region Campos

        private const string _cClaseEstilo = "brinoria.objetos.ewgrid";

        private bool _bAplicarEstilos = true;
        private bool _bCargandoEstilo = false;
        private Color _oBackgroundColor = SystemColors.Window;
        private Color _oColorFondoCelda = SystemColors.Window;
        private Color _oColorFuenteCelda = SystemColors.WindowText;
        private Color _oColorFondoSelCelda = SystemColors.Highlight;
        private Color _oColorFuenteSelCelda = SystemColors.HighlightText;
        private float _nTamañoFuenteCelda = 8.25f;
        private int _nAlturaFila = 22;
        private _EstilosDeBotones _eEstiloDeBoton = _EstilosDeBotones.DegradadoLineal;
        private Color _oColorBorde = SystemColors.ActiveBorder;
        private Color _oColorResalte = Color.White;
        private Color _oColorFondoClaro = SystemColors.ButtonFace;
        private Color _oColorFondoOscuro = SystemColors.ButtonShadow;
        private Color _oColorFondoClaroMouseMove = SystemColors.Control;
        private Color _oColorFondoOscuroMouseMove = SystemColors.ControlDarkDark;
        private Color _oColorFondoClaroMouseDown = SystemColors.Control;
        private Color _oColorFondoOscuroMouseDown = SystemColors.ControlDark;
        private Color _oColorTransparenteImagen = Color.Purple;
        private Color _oColorFuente = SystemColors.ControlText;
        private Color _oColorDisabled = SystemColors.ControlLight;
        private Color _oColorFuenteDisabled = SystemColors.GrayText;

        /// <summary>
        /// Cell colours the grid had before the style was applied; they come back when styles are
        /// turned off.
        /// </summary>
        private DataGridViewCellStyle _oCellStyleSinEstilos = null;

        /// <summary>
        /// The cell style object those colours were read from: a designer that sets another
        /// DefaultCellStyle brings new own colours.
        /// </summary>
        private DataGridViewCellStyle _oCellStyleOrigen = null;

        private bool _bRatonEnCabecera = false;

        /// <summary>
        /// Background the grid shows while styles are off.
        /// </summary>
        protected Color _oDefaultBackgroundColor;

        /// <summary>
        /// State of the mouse on the column headers, as the button styles keep it: Pushed while the
        /// left button is down on a header.
        /// </summary>
        public ButtonState buttonState = ButtonState.Inactive;

        #endregion

        #region Eventos

        public delegate void _PaintHeaders_Handler(DataGridViewCellPaintingEventArgs e, float tnAngle);

        /// <summary>
        /// Raised for every header cell (column and row headers) once the grid has drawn its
        /// background, so that the column and line movers draw their marks on it. A handler that
        /// sets e.Handled on a row header keeps the default glyph away.
        /// </summary>
        public event _PaintHeaders_Handler _PaintHeaders;

        #endregion

        #region Constructor

        public ewgridBase()
        {
            _oDefaultBackgroundColor = BackgroundColor;

            if (LicenseManager.UsageMode != LicenseUsageMode.Designtime)
            {
                _CargarEstilo();
            }

            _AplicarEstilo();
        }

        #endregion

        #region Propiedades de estilo

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(bool), "true"), Description("Indica si se aplicarán estilos visuales al control."), Localizable(true), DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get { return _bAplicarEstilos; }
            set
            {
                _bAplicarEstilos = value;
                _AplicarEstilo();
            }
        }

        [Bindable(false), Category("Varios_Apariencia"), Description("Color de fondo de la cuadrícula."), Localizable(false), DisplayName("Color de fondo")]
        public Color _BackgroundColor
        {
            get { return _oBackgroundColor; }
            set { _oBackgroundColor = value; _AplicarEstilo(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Window"), Description("Color de fondo de las celdas."), Localizable(false), DisplayName("Color fondo celda")]
        public Color _ColorFondoCelda
        {
            get { return _oColorFondoCelda; }
            set { _oColorFondoCelda = value; _AplicarEstilo(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "WindowText"), Description("Color de la fuente de las celdas."), Localizable(false), DisplayName("Color fuente celda")]
        public Color _ColorFuenteCelda
        {
            get { return _oColorFuenteCelda; }
            set { _oColorFuenteCelda = value; _AplicarEstilo(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Highlight"), Description("Color de fondo de las celdas seleccionadas."), Localizable(false), DisplayName("Color fondo celda seleccionada")]
        public Color _ColorFondoSelCelda
        {
            get { return _oColorFondoSelCelda; }
            set { _oColorFondoSelCelda = value; _AplicarEstilo(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "HighlightText"), Description("Color de la fuente de las celdas seleccionadas."), Localizable(false), DisplayName("Color fuente celda seleccionada")]
        public Color _ColorFuenteSelCelda
        {
            get { return _oColorFuenteSelCelda; }
            set { _oColorFuenteSelCelda = value; _AplicarEstilo(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(8.25f), Description("Tamaño de la fuente de las celdas."), Localizable(false), DisplayName("Tamaño fuente celda")]
        public float _TamañoFuenteCelda
        {
            get { return _nTamañoFuenteCelda; }
            set { _nTamañoFuenteCelda = value; _AplicarEstilo(); }
        }

        /// <summary>
        /// Height of the rows; it goes to the row template (the touch screens double it).
        /// </summary>
        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(22), Description("Altura de las filas."), Localizable(false), DisplayName("Altura de fila")]
        public int _AlturaFila
        {
            get { return _nAlturaFila; }
            set
            {
                _nAlturaFila = value;
                if (value > 0)
                    RowTemplate.Height = value;
            }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(_EstilosDeBotones.DegradadoLineal), Description("Estilo de las cabeceras de columna."), Localizable(false), DisplayName("Estilo de las cabeceras")]
        public _EstilosDeBotones _EstiloDeBoton
        {
            get { return _eEstiloDeBoton; }
            set { _eEstiloDeBoton = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ActiveBorder"), Description("Color del borde de las cabeceras."), Localizable(false), DisplayName("Color del borde")]
        public Color _ColorBorde
        {
            get { return _oColorBorde; }
            set { _oColorBorde = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "White"), Description("Color de resalte de las cabeceras."), Localizable(false), DisplayName("Color de resalte")]
        public Color _ColorResalte
        {
            get { return _oColorResalte; }
            set { _oColorResalte = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ButtonFace"), Description("Color claro del degradado de las cabeceras."), Localizable(false), DisplayName("Color fondo claro")]
        public Color _ColorFondoClaro
        {
            get { return _oColorFondoClaro; }
            set { _oColorFondoClaro = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ButtonShadow"), Description("Color oscuro del degradado de las cabeceras."), Localizable(false), DisplayName("Color fondo oscuro")]
        public Color _ColorFondoOscuro
        {
            get { return _oColorFondoOscuro; }
            set { _oColorFondoOscuro = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Control"), Description("Color claro con el ratón encima."), Localizable(false), DisplayName("Color fondo claro ratón encima")]
        public Color _ColorFondoClaroMouseMove
        {
            get { return _oColorFondoClaroMouseMove; }
            set { _oColorFondoClaroMouseMove = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlDarkDark"), Description("Color oscuro con el ratón encima."), Localizable(false), DisplayName("Color fondo oscuro ratón encima")]
        public Color _ColorFondoOscuroMouseMove
        {
            get { return _oColorFondoOscuroMouseMove; }
            set { _oColorFondoOscuroMouseMove = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Control"), Description("Color claro con el botón pulsado."), Localizable(false), DisplayName("Color fondo claro pulsado")]
        public Color _ColorFondoClaroMouseDown
        {
            get { return _oColorFondoClaroMouseDown; }
            set { _oColorFondoClaroMouseDown = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlDark"), Description("Color oscuro con el botón pulsado."), Localizable(false), DisplayName("Color fondo oscuro pulsado")]
        public Color _ColorFondoOscuroMouseDown
        {
            get { return _oColorFondoOscuroMouseDown; }
            set { _oColorFondoOscuroMouseDown = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "Purple"), Description("Color que se toma como transparente en las imágenes."), Localizable(false), DisplayName("Color transparente imagen")]
        public Color _ColorTransparenteImagen
        {
            get { return _oColorTransparenteImagen; }
            set { _oColorTransparenteImagen = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlText"), Description("Color de la fuente de las cabeceras."), Localizable(false), DisplayName("Color de la fuente")]
        public Color _ColorFuente
        {
            get { return _oColorFuente; }
            set { _oColorFuente = value; _AplicarEstilo(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "ControlLight"), Description("Color de las cabeceras con el control deshabilitado."), Localizable(false), DisplayName("Color deshabilitado")]
        public Color _ColorDisabled
        {
            get { return _oColorDisabled; }
            set { _oColorDisabled = value; Invalidar(); }
        }

        [Bindable(false), Category("Varios_Apariencia"), DefaultValue(typeof(Color), "GrayText"), Description("Color de la fuente de las cabeceras con el control deshabilitado."), Localizable(false), DisplayName("Color fuente deshabilitado")]
        public Color _ColorFuenteDisabled
        {
            get { return _oColorFuenteDisabled; }
            set { _oColorFuenteDisabled = value; Invalidar(); }
        }

        /// <summary>
        /// The cell style the grid shows; while styles are off it holds the grid's own colours.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataGridViewCellStyle _oDefaultCellStyle
        {
            get { return DefaultCellStyle; }
        }

        #endregion

        #region Estilos

        /// <summary>
        /// Loads the grid style of the user's appearance profile, as EstilosBase does for the other
        /// controls: every element of the node sets the property of the same name. With no node
        /// for the grid, styles are turned off.
        /// </summary>
        public void _CargarEstilo()
        {
            if (!EW_GLOBAL._EsEjecutable)
                return;

            _bCargandoEstilo = true;
            try
            {
                XmlNode loNodo = FUNCIONESESTILOS._Get_Aparence_Config(this, "", _cClaseEstilo);
                if (loNodo == null)
                {
                    _bAplicarEstilos = false;
                    return;
                }

                foreach (XmlNode loElemento in loNodo.ChildNodes)
                {
                    if (!(loElemento is XmlElement))
                        continue;

                    PropertyInfo loProp = typeof(ewgridBase).GetProperty(loElemento.Name);
                    if (loProp == null || !loProp.CanWrite)
                        continue;

                    string lcValor = loElemento.InnerText;
                    Type ltTipo = loProp.PropertyType;
                    object loValor;
                    if (ltTipo == typeof(Color))
                        loValor = FUNCTIONS.Name_To_Color(lcValor);
                    else if (ltTipo == typeof(bool))
                        loValor = Convert.ToBoolean(lcValor);
                    else if (ltTipo == typeof(int))
                        loValor = Convert.ToInt32(lcValor);
                    else if (ltTipo == typeof(float))
                        // The appearance editor writes the size with "." whatever the locale.
                        loValor = Convert.ToSingle(lcValor, CultureInfo.InvariantCulture);
                    else if (ltTipo.IsEnum)
                        loValor = Enum.Parse(ltTipo, lcValor);
                    else
                        continue;

                    loProp.SetValue(this, loValor, null);
                }
            }
            finally
            {
                _bCargandoEstilo = false;
            }
        }

        public void _ResetAllProperties()
        {
            _bCargandoEstilo = true;
            foreach (PropertyInfo loProp in typeof(ewgridBase).GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                DefaultValueAttribute loDefecto = (DefaultValueAttribute)Attribute.GetCustomAttribute(loProp, typeof(DefaultValueAttribute));
                if (loDefecto != null && loProp.CanWrite)
                    loProp.SetValue(this, loDefecto.Value, null);
            }
            _oBackgroundColor = SystemColors.Window;
            _bCargandoEstilo = false;
            _AplicarEstilo();
        }

        /// <summary>
        /// Puts the style values on the grid, or the grid's own colours back when styles are off.
        /// </summary>
        private void _AplicarEstilo()
        {
            if (_bCargandoEstilo)
                return;

            if (_bAplicarEstilos)
            {
                if (_oCellStyleSinEstilos == null || !ReferenceEquals(_oCellStyleOrigen, DefaultCellStyle))
                {
                    _oCellStyleSinEstilos = DefaultCellStyle.Clone();
                    _oCellStyleOrigen = DefaultCellStyle;
                }

                BackgroundColor = _oBackgroundColor;
                DefaultCellStyle.BackColor = _oColorFondoCelda;
                DefaultCellStyle.ForeColor = _oColorFuenteCelda;
                DefaultCellStyle.SelectionBackColor = _oColorFondoSelCelda;
                DefaultCellStyle.SelectionForeColor = _oColorFuenteSelCelda;
                Font loFuente = DefaultCellStyle.Font ?? Font;
                if (_nTamañoFuenteCelda > 0 && loFuente != null && loFuente.Size != _nTamañoFuenteCelda)
                    DefaultCellStyle.Font = new Font(loFuente.FontFamily, _nTamañoFuenteCelda, loFuente.Style);
                ColumnHeadersDefaultCellStyle.ForeColor = _oColorFuente;
            }
            else
            {
                BackgroundColor = _oDefaultBackgroundColor;
                if (_oCellStyleSinEstilos != null)
                {
                    DefaultCellStyle.BackColor = _oCellStyleSinEstilos.BackColor;
                    DefaultCellStyle.ForeColor = _oCellStyleSinEstilos.ForeColor;
                    DefaultCellStyle.SelectionBackColor = _oCellStyleSinEstilos.SelectionBackColor;
                    DefaultCellStyle.SelectionForeColor = _oCellStyleSinEstilos.SelectionForeColor;
                    DefaultCellStyle.Font = _oCellStyleSinEstilos.Font;
                    _oCellStyleSinEstilos = null;
                }
            }

            Invalidar();
        }

        private void Invalidar()
        {
            if (!_bCargandoEstilo && IsHandleCreated)
                Invalidate();
        }

        /// <summary>
        /// The designer code of the screens sets the cell style after the constructor, so the style
        /// is put on again once the grid is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (_bAplicarEstilos)
                _AplicarEstilo();
        }

        #endregion

        #region Cabeceras

        /// <summary>
        /// True when the point (X, Y) lies inside the rectangle (same rule as the style classes).
        /// </summary>
        public bool TenimMouse(Rectangle bRect, int X, int Y)
        {
            return bRect.IntersectsWith(new Rectangle(X, Y, 1, 1));
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
            {
                buttonState = ButtonState.Pushed;
                InvalidarCabeceras();
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (buttonState == ButtonState.Pushed)
            {
                buttonState = ButtonState.Normal;
                InvalidarCabeceras();
            }
            base.OnMouseUp(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // The movers paint the header under the mouse with the hover colours, so the headers
            // are repainted while the mouse is on them and once when it leaves them.
            bool lbEnCabecera = (ColumnHeadersVisible && e.Y < ColumnHeadersHeight) || (RowHeadersVisible && e.X < RowHeadersWidth);
            if (_PaintHeaders != null && (lbEnCabecera || _bRatonEnCabecera))
                InvalidarCabeceras();
            _bRatonEnCabecera = lbEnCabecera;
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (buttonState != ButtonState.Pushed)
                buttonState = ButtonState.Inactive;
            base.OnMouseLeave(e);
            if (_PaintHeaders != null)
                InvalidarCabeceras();
        }

        private void InvalidarCabeceras()
        {
            if (!IsHandleCreated)
                return;
            if (ColumnHeadersVisible)
                Invalidate(new Rectangle(0, 0, ClientSize.Width, ColumnHeadersHeight));
            if (RowHeadersVisible)
                Invalidate(new Rectangle(0, 0, RowHeadersWidth, ClientSize.Height));
        }

        /// <summary>
        /// The CellPainting handlers run first (ewgrid and gridViewList put the check image of a
        /// selection column in the column's _ColumnHeaderImage and mark the cell handled). Then the
        /// grid paints the headers itself: the gradient of the style, the text, the column's header
        /// image, the sort arrow of the column the lookups mark "_ShowGlifoOrder" (Browser,
        /// BrowserUserControl), and the marks of the _PaintHeaders subscribers.
        /// </summary>
        protected override void OnCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            base.OnCellPainting(e);

            if (e.RowIndex != -1 && e.ColumnIndex != -1)
                return;

            IDataGridViewColumn loColumna = e.ColumnIndex > -1 ? Columns[e.ColumnIndex] as IDataGridViewColumn : null;
            bool lbImagen = e.RowIndex == -1 && loColumna != null && loColumna._ColumnHeaderImage != null;
            object loGlifo = e.RowIndex == -1 && e.ColumnIndex > -1 ? Columns[e.ColumnIndex].__GetValue("_ShowGlifoOrder", null) : null;
            SortOrder leGlifo = loGlifo is SortOrder ? (SortOrder)loGlifo : SortOrder.None;

            // A header a handler painted itself stays as it is, unless it left an image or an arrow to draw.
            if (e.Handled && !lbImagen && leGlifo == SortOrder.None)
                return;
            // Without style, image, arrow or subscribers the grid paints the header in its own way.
            if (!lbImagen && leGlifo == SortOrder.None && _PaintHeaders == null && !(_bAplicarEstilos && e.RowIndex == -1))
                return;

            if (e.RowIndex == -1 && e.ColumnIndex > -1)
            {
                PintarFondoCabecera(e);

                if (!lbImagen || loColumna._ColumnHeaderImageAlign != HorizontalAlignment.Center)
                {
                    Rectangle loTexto = e.CellBounds;
                    if (lbImagen && loColumna._ColumnHeaderImageAlign == HorizontalAlignment.Left)
                    {
                        loTexto.X += loColumna._ColumnHeaderImage.Width + 4;
                        loTexto.Width -= loColumna._ColumnHeaderImage.Width + 4;
                    }
                    if (leGlifo != SortOrder.None)
                        loTexto.Width -= 12;
                    PintarTextoCabecera(e, loTexto);
                }

                if (lbImagen)
                    PintarImagenCabecera(e, loColumna);
                if (leGlifo != SortOrder.None)
                    PintarGlifoOrden(e, leGlifo);

                e.Handled = true;
                _PaintHeaders?.Invoke(e, 90f);
            }
            else
            {
                e.PaintBackground(e.ClipBounds, false);
                e.Handled = false;
                _PaintHeaders?.Invoke(e, 90f);
                if (!e.Handled)
                    e.PaintContent(e.ClipBounds);
                e.Handled = true;
            }
        }

        private void PintarFondoCabecera(DataGridViewCellPaintingEventArgs e)
        {
            Rectangle loRect = e.CellBounds;
            if (!_bAplicarEstilos || loRect.Width <= 0 || loRect.Height <= 0)
            {
                e.PaintBackground(e.ClipBounds, false);
                return;
            }

            Color loClaro = Enabled ? _oColorFondoClaro : _oColorDisabled;
            Color loOscuro = Enabled ? _oColorFondoOscuro : _oColorDisabled;

            if (_eEstiloDeBoton == _EstilosDeBotones.DegradadoLineal)
            {
                using (Brush loBrush = new LinearGradientBrush(loRect, loClaro, loOscuro, 90f, true))
                    e.Graphics.FillRectangle(loBrush, loRect);
            }
            else
            {
                using (Brush loBrush = new SolidBrush(loClaro))
                    e.Graphics.FillRectangle(loBrush, loRect);
            }

            using (Pen loResalte = new Pen(_oColorResalte))
                e.Graphics.DrawLine(loResalte, loRect.Left, loRect.Top, loRect.Right - 1, loRect.Top);
            using (Pen loBorde = new Pen(_oColorBorde))
            {
                e.Graphics.DrawLine(loBorde, loRect.Right - 1, loRect.Top, loRect.Right - 1, loRect.Bottom - 1);
                e.Graphics.DrawLine(loBorde, loRect.Left, loRect.Bottom - 1, loRect.Right - 1, loRect.Bottom - 1);
            }
        }

        private void PintarTextoCabecera(DataGridViewCellPaintingEventArgs e, Rectangle toRect)
        {
            string lcTexto = Convert.ToString(e.FormattedValue);
            if (string.IsNullOrEmpty(lcTexto) || toRect.Width <= 0)
                return;

            Color loColor = e.CellStyle.ForeColor;
            if (_bAplicarEstilos)
                loColor = Enabled ? _oColorFuente : _oColorFuenteDisabled;

            TextFormatFlags leFlags = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix;
            switch (e.CellStyle.Alignment)
            {
                case DataGridViewContentAlignment.TopCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.BottomCenter:
                    leFlags |= TextFormatFlags.HorizontalCenter;
                    break;
                case DataGridViewContentAlignment.TopRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.BottomRight:
                    leFlags |= TextFormatFlags.Right;
                    break;
            }
            if (e.CellStyle.WrapMode == DataGridViewTriState.True)
                leFlags |= TextFormatFlags.WordBreak;

            Rectangle loTexto = toRect;
            loTexto.Inflate(-3, 0);
            TextRenderer.DrawText(e.Graphics, lcTexto, e.CellStyle.Font ?? Font, loTexto, loColor, leFlags);
        }

        private void PintarImagenCabecera(DataGridViewCellPaintingEventArgs e, IDataGridViewColumn toColumna)
        {
            Image loImagen = toColumna._ColumnHeaderImage;
            Rectangle loRect = e.CellBounds;
            int lnX;
            switch (toColumna._ColumnHeaderImageAlign)
            {
                case HorizontalAlignment.Center:
                    lnX = loRect.X + (loRect.Width - loImagen.Width) / 2;
                    break;
                case HorizontalAlignment.Right:
                    lnX = loRect.Right - loImagen.Width - 3;
                    break;
                default:
                    lnX = loRect.X + 3;
                    break;
            }
            int lnY = loRect.Y + (loRect.Height - loImagen.Height) / 2;
            e.Graphics.DrawImage(loImagen, lnX, lnY, loImagen.Width, loImagen.Height);
        }

        /// <summary>The sort arrow at the header's right: up ascending, down descending.</summary>
        private void PintarGlifoOrden(DataGridViewCellPaintingEventArgs e, SortOrder teOrden)
        {
            int lnX = e.CellBounds.Right - 12;
            int lnY = e.CellBounds.Y + e.CellBounds.Height / 2;
            Point[] laPuntos = teOrden == SortOrder.Ascending
                ? new[] { new Point(lnX, lnY + 2), new Point(lnX + 8, lnY + 2), new Point(lnX + 4, lnY - 2) }
                : new[] { new Point(lnX, lnY - 2), new Point(lnX + 8, lnY - 2), new Point(lnX + 4, lnY + 2) };
            Color loColor = _bAplicarEstilos ? (Enabled ? _oColorFuente : _oColorFuenteDisabled) : e.CellStyle.ForeColor;
            using (Brush loBrush = new SolidBrush(loColor))
                e.Graphics.FillPolygon(loBrush, laPuntos);
        }

        #endregion

        #region Cursor

        /// <summary>
        /// Makes a cursor of the image with its hot spot at (xHotSpot, yHotSpot): the image that the
        /// column and line movers show while dragging. The cursor is built as a .cur file in memory,
        /// which Windows and Mono both read with its hot spot.
        /// </summary>
        public Cursor CreateCursor(Bitmap bmp, int xHotSpot, int yHotSpot)
        {
            int lnAncho = Math.Min(bmp.Width, 256);
            int lnAlto = Math.Min(bmp.Height, 256);
            int lnFilaMascara = ((lnAncho + 31) / 32) * 4;
            int lnBytesColor = lnAncho * lnAlto * 4;
            int lnBytesMascara = lnFilaMascara * lnAlto;
            int lnBytesImagen = 40 + lnBytesColor + lnBytesMascara;

            MemoryStream loStream = new MemoryStream();
            BinaryWriter loW = new BinaryWriter(loStream);
            // Cabecera del fichero: reservado, tipo 2 (cursor), una imagen.
            loW.Write((short)0);
            loW.Write((short)2);
            loW.Write((short)1);
            // Entrada del directorio.
            loW.Write((byte)(lnAncho == 256 ? 0 : lnAncho));
            loW.Write((byte)(lnAlto == 256 ? 0 : lnAlto));
            loW.Write((byte)0);
            loW.Write((byte)0);
            loW.Write((short)Math.Max(0, Math.Min(xHotSpot, lnAncho - 1)));
            loW.Write((short)Math.Max(0, Math.Min(yHotSpot, lnAlto - 1)));
            loW.Write(lnBytesImagen);
            loW.Write(6 + 16);
            // BITMAPINFOHEADER (the height counts the colour image and the mask).
            loW.Write(40);
            loW.Write(lnAncho);
            loW.Write(lnAlto * 2);
            loW.Write((short)1);
            loW.Write((short)32);
            loW.Write(0);
            loW.Write(lnBytesColor + lnBytesMascara);
            loW.Write(0);
            loW.Write(0);
            loW.Write(0);
            loW.Write(0);
            // Colour rows, bottom-up, as BGRA.
            for (int y = lnAlto - 1; y >= 0; y--)
            {
                for (int x = 0; x < lnAncho; x++)
                {
                    Color c = bmp.GetPixel(x, y);
                    loW.Write(c.B);
                    loW.Write(c.G);
                    loW.Write(c.R);
                    loW.Write(c.A);
                }
            }
            // AND mask, bottom-up: a set bit leaves the screen pixel (transparent pixels).
            for (int y = lnAlto - 1; y >= 0; y--)
            {
                byte[] laFila = new byte[lnFilaMascara];
                for (int x = 0; x < lnAncho; x++)
                {
                    if (bmp.GetPixel(x, y).A == 0)
                        laFila[x / 8] |= (byte)(0x80 >> (x % 8));
                }
                loW.Write(laFila);
            }
            loW.Flush();
            loStream.Position = 0;
            return new Cursor(loStream);
        }

        #endregion
    }
}
