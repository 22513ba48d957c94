/*
 * Lets the user split an article's quantity over a grid of its sizes (columns) and colors (rows),
 * and for purchase documents also set a price and two discounts. The caller builds the form with
 * an article, whose size and color tables load at once, with an out flag reporting whether both
 * have rows. The caller then sets properties such as _TipoDocumento, _Talla, _Color, _Unidades or
 * _Cajas and the _n price/discount values. OnLoad builds the grid, picks units or boxes mode and
 * prepares the fields. OnShown attaches the handlers that keep the row, column and grand totals.
 * Accept gathers the size columns of every color row into _Tallas_Colores_Sel and copies the price
 * and discount fields into the public properties; cancel clears them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.articulo;
using brinoria.ewbase;
using brinoria.docsven;
using static brinoria.docsven.PlantillasVenta.PersonalizacionesArtCli;
using brinoria.interficies;

namespace brinoria.formul.Forms
{
    /// <summary>
    /// Formulario para la introducción de las unidades por tallas y colores
    /// </summary>
    public partial class frmUnidadesTallasColores : FormSatelite
    {

        #region ATRIBUTOS

        /// <summary>
        /// Backing field of _TrabajarConUnidadesACero; when true, _Obtener_DataTable_Grid keeps
        /// cells holding 0 and skips only empty (null) cells.
        /// </summary>
        private bool _lTrabajarConUnidadesACero = false;
        /// <summary>
        /// Set in OnLoad when the grid counts boxes instead of units; read on accept so box mode
        /// never hands back a box count of 0.
        /// </summary>
        private bool _IntroducirCajas = false;

        /// <summary>
        /// Indica si se trata de un documento de compras. Si es así, se muestran los campos de precio y descuentos
        /// </summary>
        [DefaultValue(false)]
        private bool lDocCompras = false;

        /// <summary>
        /// Tallas del artículo.
        /// NO establecer como readonly. Evita que se pueda utilizar con un DataGridView y se incluya automáticamente
        /// (se duplicará el grid si se hace. Por este motivo no se utiliza la propiedad DataSource de los Grid)
        /// </summary>
        private DataTable _dtTallas = null;

        /// <summary>
        /// Colores del artículo.
        /// NO establecer como readonly. Evita que se pueda utilizar con un DataGridView y se incluya automáticamente
        /// (se duplicará el grid si se hace. Por este motivo no se utiliza la propiedad DataSource de los Grid)
        /// </summary>
        private DataTable _dtColores = null;
        /// <summary>
        /// Template detail lines, consulted only for PlantillaVenta documents, where a size and
        /// color with no matching entry cannot be given units. Only the five-argument constructor
        /// sets it.
        /// </summary>
        private List<InformacionLineas> infoArticulo = null;
        /// <summary>
        /// Personalizations already made; an entry with the same article, size and color blocks a
        /// new quantity in the grid.
        /// </summary>
        private BindingList<PersonalizacionArtCli> ItemPersonalizados = null;
        /// <summary>
        /// Only switches the wording of messages between "artículo" and "concepto".
        /// </summary>
        private bool _lbAsesor = false;
        #endregion ATRIBUTOS

        #region PROPIEDADES


        /// <summary>
        /// The constructors set this. Its _Tallas() and _Colores() feed the grid, its "unicaja"
        /// field enables box mode, and its code and name fill the caption label.
        /// </summary>
        public Articulo _Articulo { get; set; }

        /// <summary>
        /// Size to preselect, compared trimmed against the "codigo" field of each size row; an
        /// empty or unmatched value means no size is preselected.
        /// </summary>
        public String _Talla { get; set; }

        /// <summary>
        /// Color to preselect, compared against the "codigo" field of each color row; if it is
        /// unmatched, the first color row is used.
        /// </summary>
        public String _Color { get; set; }

        /// <summary>
        /// Expected total shown in txtTotal. With a matched size, it is also written into the grid
        /// before display.
        /// </summary>
        public decimal _Unidades { get; set; }
        /// <summary>
        /// In box mode this wins over _Unidades when the grid is preset. OnLoad resets it to 0 when
        /// box mode does not apply.
        /// </summary>
        public decimal _Cajas { get; set; }

        /// <summary>
        /// Rellenará esta propiedad con las tallas y colores indicados.
        /// El DataTable obtenido contendrá tres columnas:
        /// - "talla": Código de la talla
        /// - "color": Código del color
        /// - "unidades": Las unidades indicadas para la talla y color.
        /// </summary>
        public DataTable _Tallas_Colores_Sel { get; set; }

        /// <summary>
        /// Indica si se guardaran las lineas con unidades cero.
        /// </summary>
        public bool _TrabajarConUnidadesACero
        {
            get { return _lTrabajarConUnidadesACero; }
            set { _lTrabajarConUnidadesACero = value; }
        }

        /// <summary>
        /// On accept, each _l flag tells whether its checkbox was ticked, and the box gets ticked
        /// as soon as its field changes. The matching _n value carries the number and also prefills
        /// the field on load.
        /// </summary>
        [DefaultValue(false)]
        public bool _lPrecioTodos { get; set; }

        public decimal _nPrecioTodos { get; set; }

        [DefaultValue(false)]
        public bool _lDto1Todos { get; set; }

        public decimal _nDto1Todos { get; set; }

        [DefaultValue(false)]
        public bool _lDto2Todos { get; set; }

        public decimal _nDto2Todos { get; set; }

        /// <summary>
        /// Indicará el tipo de documento en el que estamos. En caso de ser un documento de compras,
        /// se mostraran los campos de descuentos y precio.
        /// </summary>
        [DefaultValue(eTipoDocumento.Indeterminado)]
        public eTipoDocumento _TipoDocumento { get; set; }
        public IDocumentLinea _LineaDocumento { get; set; }

        /// <summary>
        /// Units mask from the global settings; it sets format, decimals and range for every size
        /// column and the format of the total box.
        /// </summary>
        private readonly ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades).ToString());
        /// <summary>
        /// Starts with a fixed pattern, but OnLoad replaces it with the global percentage mask
        /// before the discount fields read its decimals and range.
        /// </summary>
        private ewMascara _oMascaraTpc = new ewMascara("999.99");
        /// <summary>
        /// Gives the price field its decimals and allowed range.
        /// </summary>
        private readonly ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_precioven).ToString());

        /// <summary>
        /// When true, OnLoad and OnShown skip all setup and closing shows no warning, so the form
        /// can be closed without user interaction.
        /// </summary>
        public bool EsUnCierreForzado { get; set; } = false;

        #endregion

        #region CONSTRUCTORES
        /// <summary>
        /// Leaves the size and color tables null, so loading this instance makes _Preparar_Grid
        /// report missing sizes or colors and close the form.
        /// </summary>
        public frmUnidadesTallasColores()
        {
            // Hidden until OnLoad has built the grid and decided whether to show it.
            this.Visible = false;

            InitializeComponent();

            _Pantalla = "COLTAL";
        }

        /// <summary>
        /// Loads the article's sizes and colors; tlvalido tells the caller whether both tables have
        /// rows. When they do not, the error message is shown here, before the form is ever
        /// displayed.
        /// </summary>
        public frmUnidadesTallasColores(Articulo toArticulo, out Boolean tlvalido)
        {
            this.Visible = false;

            InitializeComponent();

            _Pantalla = "COLTAL";

            _Articulo = toArticulo;

            _dtTallas = _Articulo._Tallas();
            _dtColores = _Articulo._Colores();

            // Either table being null or empty makes the grid impossible: e.g. 3 sizes but 0
            // colors gives tlvalido false.
            if (_dtTallas == null || _dtTallas.Rows.Count == 0 || _dtColores == null || _dtColores.Rows.Count == 0)
            {
                DialogResult = _MessageBox("No se han encontrado las Tallas y/o Colores definidos para este artículo.",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Hand
                               , MessageBoxDefaultButton.Button1);

                tlvalido = false;
            }
            else tlvalido = true;

        }

        /// <summary>
        /// Same as the two-argument constructor, plus the template lines, personalizations and
        /// wording flag that the PlantillaVenta checks in GridTyC_CellValueChanged need.
        /// </summary>
        public frmUnidadesTallasColores(Articulo toArticulo, out Boolean tlvalido, List<InformacionLineas> toInfoArticulo, BindingList<PersonalizacionArtCli> toItemPersonalizados, Boolean lbAsesor)
        {
            this.Visible = false;

            InitializeComponent();

            _Pantalla = "COLTAL";

            _Articulo = toArticulo;
            infoArticulo = toInfoArticulo;
            ItemPersonalizados = toItemPersonalizados;
            _lbAsesor = lbAsesor;

            _dtTallas = _Articulo._Tallas();
            _dtColores = _Articulo._Colores();

            if (_dtTallas == null || _dtTallas.Rows.Count == 0 || _dtColores == null || _dtColores.Rows.Count == 0)
            {
                DialogResult = _MessageBox("No se han encontrado las Tallas y/o Colores definidos para este artículo.",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Hand
                               , MessageBoxDefaultButton.Button1);

                tlvalido = false;
            }
            else tlvalido = true;
        }

        #endregion

        #region METODOS
        /// <summary>
        /// Runs after the caller has set the properties. It decides the document kind, builds the
        /// grid, picks units or boxes mode and prepares the price and discount fields. At this
        /// point only the designer-wired handlers (txtDto1 and cancel) are attached.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            if (EsUnCierreForzado)
            {
                return;
            }

            // Only these five purchase types show the price and discount inputs.
            lDocCompras = _TipoDocumento == eTipoDocumento.AlbaranCompra
                || _TipoDocumento == eTipoDocumento.DepositoCompra
                || _TipoDocumento == eTipoDocumento.FacturaCompra
                || _TipoDocumento == eTipoDocumento.PedidoCompra
                || _TipoDocumento == eTipoDocumento.PropuestaCompra;

            if (!lDocCompras)
            {
                lblPrecio.Visible = false;
                lblDto1.Visible = false;
                lblDto2.Visible = false;
                chkPrecio.Visible = false;
                chkDto1.Visible = false;
                chkDto2.Visible = false;
                txtPrecio.Visible = false;
                txtDto1.Visible = false;
                txtDto2.Visible = false;
            }

            // _Preparar_Grid returns false after warning and closing the form itself.
            if (!_Preparar_Grid())
            {
                this.Visible = false;
            }
            else
            {
                this.Visible = true;
            }

            // Outside Sage50 mode, a dropped WL_COLOR subscription disables accepting. The
            // Contains check keeps the suffix from being appended twice if the form loads again.
            if (!Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Sage50")) && LICENCIAS._BajaSuscripcion("WL_COLOR"))
            {
                btDocAceptar1.Enabled = false;
                if (!this.Text.Contains("Baja suscripción"))
                {
                    this.Text = this.Text + " (Baja suscripción)";
                }
            }

            // Box mode needs both global flags, a positive units-per-box value in the article, and
            // either a box quantity or no unit quantity. E.g. unicaja 12 with _Cajas 0 and
            // _Unidades 0 gives boxes; _Cajas 0 with _Unidades 5 gives units.
            if (Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_color"))
                && Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_cajas"))
                && Convert.ToDecimal(_Articulo._Campo("unicaja")) > 0
                && (_Cajas != 0 || _Unidades == 0))
            {
                this.Text = "Introducción de cajas por tallas y colores";
                lbTotal.Text = "Total Cajas:";
                txtTotal.Text = _Cajas.ToString(_oMascaraUnidades._Mascara_Net);
                _IntroducirCajas = true;
            }
            else
            {
                // In units mode the box count is zeroed, so the accept handler words a mismatch as
                // units and does not return a box count.
                _Cajas = 0;
                txtTotal.Text = _Unidades.ToString(_oMascaraUnidades._Mascara_Net);
                _IntroducirCajas = false;
            }

            txtPrecio.DecimalPlaces = _oMascaraPrecio._Num_Decimales;
            txtPrecio.Maximum = _oMascaraPrecio._Rango_Max;
            txtPrecio.Minimum = _oMascaraPrecio._Rango_Min;
            txtPrecio.ThousandsSeparator = true;
            // En caso de pulsar un cursor del cuadro de texto
            txtPrecio.Increment = 1;

            // The percentage mask has to be assigned before its decimals and range are read for
            // both discount fields.
            _oMascaraTpc._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_tpc));
            txtDto1.DecimalPlaces = _oMascaraTpc._Num_Decimales;
            txtDto1.Maximum = _oMascaraTpc._Rango_Max;
            txtDto1.Minimum = _oMascaraTpc._Rango_Min;
            txtDto1.ThousandsSeparator = true;
            // En caso de pulsar un cursor del cuadro de texto
            txtDto1.Increment = 1;
            // A changed Value raises TxtDto1_ValueChanged, which the designer already wired, and
            // that ticks chkDto1. The box is unticked right after, so the prefilled value alone
            // does not count as an edit.
            txtDto1.Value = _nDto1Todos;
            chkDto1.Checked = false;

            txtDto2.DecimalPlaces = _oMascaraTpc._Num_Decimales;
            txtDto2.Maximum = _oMascaraTpc._Rango_Max;
            txtDto2.Minimum = _oMascaraTpc._Rango_Min;
            txtDto2.ThousandsSeparator = true;
            // En caso de pulsar un cursor del cuadro de texto
            txtDto2.Increment = 1;
            // The txtDto2 and txtPrecio handlers are attached only in OnShown, so these
            // assignments do not tick their boxes; they are still unticked explicitly so all three
            // start alike.
            txtDto2.Value = _nDto2Todos;
            chkDto2.Checked = false;

            txtPrecio.Value = _nPrecioTodos;
            chkPrecio.Checked = false;

            // Caption label shows the trimmed article code and name.
            ewArtículo.Text = _Articulo._Codigo.ToString().Trim() + " - " + _Articulo._Nombre.ToString().Trim();
        }

        protected override void OnShown(EventArgs e)
        {
            // On a forced close even base.OnShown is skipped, so Shown subscribers are not raised
            // either.
            if (EsUnCierreForzado)
            {
                return;
            }

            base.OnShown(e);
            // Handlers are attached only now, so the values written while building the grid in
            // OnLoad raised no total calculation or template check. That is why _Preparar_Grid
            // writes the preset totals itself.
            SuscripcionEventos();

            // Calls the click handler by hand so the touch keypad targets the preselected cell
            // without the user clicking it.
            if (gridTyC.CurrentCell != null)
            {
                GridTyC_CellClick(gridTyC, new DataGridViewCellEventArgs(gridTyC.CurrentCell.ColumnIndex, gridTyC.CurrentCell.RowIndex));
            }
            gridTyC.Focus();
        }

        /// <summary>
        /// txtDto1's ValueChanged is absent because the designer already wires it; adding it here
        /// would make its handler run twice per change.
        /// </summary>
        private void SuscripcionEventos()
        {
            btDocAceptar1.Click += BtDocAceptar1_Click;

            gridTyC.CellClick += GridTyC_CellClick;
            gridTyC.CellValueChanged += GridTyC_CellValueChanged;


            txtDto2.ValueChanged += TxtDto2_ValueChanged;
            txtPrecio.ValueChanged += TxtPrecio_TextChanged;

            this.FormClosing += FrmUnidadesTallasColores_FormClosing;


        }

        /// <summary>
        /// Detaches exactly the handlers SuscripcionEventos attaches, leaving the designer-wired
        /// ones in place.
        /// </summary>
        private void CancelarSuscripcionEventos()
        {
            btDocAceptar1.Click -= BtDocAceptar1_Click;

            gridTyC.CellClick -= GridTyC_CellClick;
            gridTyC.CellValueChanged -= GridTyC_CellValueChanged;

            txtDto2.ValueChanged -= TxtDto2_ValueChanged;
            txtPrecio.ValueChanged -= TxtPrecio_TextChanged;

            this.FormClosing -= FrmUnidadesTallasColores_FormClosing;
        }

        /// <summary>
        /// Devuelve "true" si reviso el prepar_grid si no "false"
        /// </summary>
        /// <returns></returns>
        private bool _Preparar_Grid()
        {
            // Grid column and row of the preset size and color. A 0 in lnTalla means no size
            // matched, because column 0 is the hidden rgb column.
            int lnTalla = 0;
            int lnColor = 0;

            // Builds one column per size plus rgb, color and total columns, and one row per color
            // plus a totals row. Returns false after warning and closing when either table is
            // missing.
            if (_dtTallas != null && _dtTallas.Rows.Count > 0 && _dtColores != null && _dtColores.Rows.Count > 0)
            {
                gridTyC.Columns.Clear();
                gridTyC.Rows.Clear();

                //Formatear las cabeceras del Datagridview
                gridTyC.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                Font lofont = new Font(gridTyC.DefaultCellStyle.Font, FontStyle.Regular);

                brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn loColumnNum = null;

                // The loop runs to lnCols inclusive. With 3 sizes lnCols is 5, and columns 0..5
                // are rgb, color, uni2, uni3, uni4 and total, so size i sits at column i+2.
                int lnCols = _dtTallas.Rows.Count + 2;
                for (int x = 0; x <= lnCols; x++)
                {
                    loColumnNum = new brinoria.objetos.UserControls.Mantegrid.DataGridViewNumericUpDownColumn();

                    loColumnNum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;

                    loColumnNum.Resizable = DataGridViewTriState.False;

                    loColumnNum.DefaultCellStyle.Font = lofont;

                    switch (x)
                    {
                        case 0:
                            loColumnNum.Name = "rgb";
                            loColumnNum.Width = 20;
                            loColumnNum.HeaderText = "";
                            loColumnNum.ReadOnly = true;
                            loColumnNum.Visible = false;
                            break;
                        case 1:
                            loColumnNum.Name = "color";
                            loColumnNum.Width = 100;
                            loColumnNum.HeaderText = "Color";
                            loColumnNum.ReadOnly = true;
                            break;
                        default:
                            // Size and total columns hold decimals whose format, decimals and
                            // range come from the units mask.
                            loColumnNum.ValueType = typeof(decimal);

                            loColumnNum.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                            loColumnNum.DefaultCellStyle.Format = _oMascaraUnidades._Mascara_Net;
                            loColumnNum.DecimalPlaces = _oMascaraUnidades._Num_Decimales;
                            loColumnNum.Maximum = _oMascaraUnidades._Rango_Max;
                            loColumnNum.Minimum = _oMascaraUnidades._Rango_Min;

                            loColumnNum.Increment = 1;
                            loColumnNum.ThousandsSeparator = false;

                            if (x != lnCols)
                            {
                                // The "uni" prefix is how _Obtener_DataTable_Grid picks size
                                // columns. The header shows the first field of the size row, and
                                // that header text is what gets returned as the size.
                                loColumnNum.Name = "uni" + x.ToString().Trim();
                                loColumnNum.HeaderText = _dtTallas.Rows[x - 2][0].ToString().Trim();

                                // Preselection compares _Talla with the "codigo" field, not with
                                // the header text.
                                if (!String.IsNullOrWhiteSpace(_Talla) &&
                                    _Talla.ToString().Trim() == _dtTallas.Rows[x - 2]["codigo"].ToString().Trim())
                                    lnTalla = x;

                            }
                            else
                            {
                                // Read-only, so when totals are written into it
                                // GridTyC_CellValueChanged returns at once instead of
                                // recalculating.
                                loColumnNum.Name = "total";
                                loColumnNum.HeaderText = "Total";
                                loColumnNum.ReadOnly = true;

                            }

                            break;
                    }

                    this.gridTyC.Columns.Add(loColumnNum);
                }

                DataGridViewRow loRow = null;
                int lnColores = _dtColores.Rows.Count;
                int lnLastIdex = lnColores;
                // The inclusive bound adds the totals row after the colors: with 4 colors, rows
                // 0..3 are colors and row 4 is totals.
                for (int y = 0; y <= lnColores; y++)
                {

                    loRow = new DataGridViewRow();
                    loRow.CreateCells(gridTyC);

                    if (_TipoFormulario == _TiposFormulario.Tactil)
                    {
                        loRow.Height = 60;
                    }
                    else
                    {
                        loRow.Height = 30;
                    }

                    loRow.Resizable = DataGridViewTriState.True;

                    if (y != lnColores)
                    {
                        // The hidden rgb cell is painted with the color. The name is displayed,
                        // and the code is kept in Tag, which is what the results and the template
                        // checks use.
                        loRow.Cells[0].Style.BackColor = _RGB_TO_ARGB(Convert.ToInt32(_dtColores.Rows[y]["rgb"]));
                        loRow.Cells[1].Value = _dtColores.Rows[y]["nombre"].ToString().Trim();
                        loRow.Cells[1].Tag = _dtColores.Rows[y]["codigo"].ToString().Trim();

                        loRow.Cells[lnCols].Style.BackColor = Color.FromArgb(240, 240, 240);

                        if (!String.IsNullOrWhiteSpace(_Color) &&
                            _Color.ToString().Trim() == _dtColores.Rows[y]["codigo"].ToString().Trim())
                            lnColor = y;

                    }
                    else
                    {
                        // This "Total" text marks the row; _Obtener_DataTable_Grid skips any row
                        // whose color cell reads "total", and its read-only cells stop the cell
                        // handler.
                        loRow.Cells[1].Value = "Total";

                        for (int i = 2; i <= lnCols; i++)
                        {
                            loRow.Cells[i].Style.BackColor = Color.FromArgb(240, 240, 240);
                            loRow.Cells[i].ReadOnly = true;
                        }
                    }

                    gridTyC.Rows.Add(loRow);
                }

                // Touch layout widens the form by 20 px plus 100 px per column beyond 5, capped at
                // 8 columns. E.g. 4 sizes give lnCols 6, so the form grows by 120 px.
                if (_TipoFormulario == _TiposFormulario.Tactil)
                {
                    if (lnCols > 4)
                    {
                        lnCols = lnCols > 8 ? 8 : lnCols;
                        this.Width = 20 + this.Width + ((lnCols - 5) * 100);
                    }

                    // Touch height: 5 or more colors add 60 px per color beyond 4, capped at 6
                    // colors, i.e. at most 120 px.
                    if (lnColores + 1 > 5)
                    {
                        lnColores = lnColores > 6 ? 6 : lnColores;
                        this.Height += (lnColores - 4) * 60;
                    }
                }
                else
                {
                    // Desktop layout adds 100 px per column beyond 5, up to 10 columns. More than
                    // 10 colors add 30 px each, up to 15 colors.
                    if (lnCols > 5)
                    {
                        lnCols = lnCols > 10 ? 10 : lnCols;
                        this.Width += (lnCols - 5) * 100;
                    }
                    if (lnColores > 10)
                    {
                        lnColores = lnColores > 15 ? 15 : lnColores;
                        this.Height += (lnColores - 10) * 30;
                    }
                }

                // A preset quantity is put in the cell for the given size and color, along with
                // its row and column totals. Boxes win over units when both are set. If no size
                // matched, editing starts at the first size of the first color.
                if (_Unidades != 0 || _Cajas != 0)
                {
                    if (lnTalla != 0)
                    {
                        decimal lnAnadir = _Cajas != 0 ? _Cajas : _Unidades;
                        // El orden es importante para que no se deshabilite la caja de texto de las unidades
                        gridTyC[lnTalla, lnColor].Value = lnAnadir;
                        gridTyC.CurrentCell = gridTyC[lnTalla, lnColor];
                        // En otra posicion no funciona correctamente
                        gridTyC["Total", lnColor].Value = lnAnadir;
                        // With no handlers attached yet, the row total and this column's cell in
                        // the totals row are set directly; lnLastIdex equals the color count,
                        // which is the totals row.
                        gridTyC[lnTalla, lnLastIdex].Value = lnAnadir;
                        gridTyC.Focus();
                    }
                    else
                    {
                        gridTyC.CurrentCell = gridTyC[2, 0];
                    }
                }
                else
                {
                    gridTyC.CurrentCell = gridTyC[2, 0];
                }
            }
            else
            {
                this.Visible = false;
                DialogResult = _MessageBox("No se han encontrado las Tallas y/o Colores definidos para este artículo.",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Hand
                                , MessageBoxDefaultButton.Button1);
                this.Close();
                return false;
            }

            // The tables are released once the grid exists, so a second call would find them null
            // and take the error branch.
            _dtTallas = null;
            _dtColores = null;

            // Desktop layout drops the touch keypad and shrinks the form by a fixed 359 px,
            // keeping purchase documents at least 642 px wide. The frame and the grid then follow
            // the new width.
            if (_TipoFormulario != _TiposFormulario.Tactil)
            {
                this.StartPosition = FormStartPosition.Manual; //en vez de CenterScreen
                btNumerosTactiles.Visible = false;

                Size = new System.Drawing.Size(this.Width - 359, this.Height);
                this.Width = lDocCompras && this.Width < 642 ? 642 : this.Width;
                ewRecuadro1.Width = this.Width - 20;
                gridTyC.Width = ewRecuadro1.Width - 14;

                this.StartPosition = FormStartPosition.CenterParent;
            }

            return true;

        }

        /// <summary>
        /// Obtiene un DataTable con los datos de las tallas, colores y unidades indicados en el grid.
        /// </summary>
        /// <returns></returns>
        private DataTable _Obtener_DataTable_Grid()
        {
            string lcColor;
            string lcTalla;
            decimal lUnidades;

            // Walks every cell but keeps only size columns of color rows. E.g. 2 units under size
            // header M in the row whose Tag is R give the result row (M, R, 2).
            lUnidades = default(decimal);

            var loTalyCol = new DataTable();
            loTalyCol.Columns.Add("talla");
            loTalyCol.Columns.Add("color");
            loTalyCol.Columns.Add("unidades", typeof(decimal));

            foreach (DataGridViewRow dgvr in gridTyC.Rows)
            {
                foreach (DataGridViewCell dgvc in dgvr.Cells)
                {
                    // Obligatorio que sea '.Value.ToString()' y no '.Value' porque en caso de ser un DatagridviewNumericUpDownColumn da problemas
                    // Hay que excluir que no sea nulo, porque si se usa TrataConCeros (valores por defecto nulos), dará una excepcion si lee el campo total de las columnas
                    if (!dgvr.Cells["color"].Value.ToString().Trim().ToLower().Equals("total") && gridTyC.Columns[dgvc.ColumnIndex].Name.IndexOf("uni") >= 0)
                    {
                        // With zero-unit mode on, empty cells are skipped but explicit zeros are
                        // kept. Otherwise Convert.ToDecimal turns an empty cell into 0, and every
                        // zero is dropped.
                        if (_TrabajarConUnidadesACero)
                        {
                            //valor =  No nulo?
                            if (dgvc.Value == null)
                                continue;

                            lUnidades = Convert.ToDecimal(dgvc.Value);
                        }
                        else
                        {

                            //valor no nulo asiganrlo
                            lUnidades = Convert.ToDecimal(dgvc.Value);

                            //es diferente de cero
                            if (lUnidades == 0)
                                continue;

                        }

                        // The size comes from the column header text, and the color from the code
                        // stored in the name cell's Tag.
                        lcTalla = gridTyC.Columns[dgvc.ColumnIndex].HeaderText;
                        lcColor = dgvr.Cells["color"].Tag.ToString();

                        loTalyCol.Rows.Add(lcTalla, lcColor, lUnidades);
                    }
                }
            }

            return loTalyCol;

        }

        /// <summary>
        /// Convierte el numero entero rgb (proveniente de la BD) a un objeto System.Drawing.Color
        /// </summary>
        /// <param name="tnColorRGB"></param>
        /// <returns></returns>
        private Color _RGB_TO_ARGB(int tnColorRGB)
        {
            // Red sits in the lowest byte: 255 gives pure red, 65280 gives green (65280/256 =
            // 255), and 16711680 gives blue. Bits above the low three bytes are dropped by the
            // last modulo.
            int red = Convert.ToInt32(tnColorRGB % 256);
            int green = Convert.ToInt32((tnColorRGB / 256) % 256);
            int blue = Convert.ToInt32((tnColorRGB / 256 / 256) % 256);
            return Color.FromArgb(red, green, blue);
        }

        #endregion METODOS

        #region EVENTOS

        /// <summary>
        /// Stores the grid selection and the price and discount fields, then compares the grid sum
        /// with the expected total. A No answer resets DialogResult to None, which keeps a modal
        /// form open.
        /// </summary>
        private void BtDocAceptar1_Click(object sender, EventArgs e)
        {
            _Tallas_Colores_Sel = _Obtener_DataTable_Grid();

            GuardarPrecioDtos(true);

            // The check is skipped when nothing was entered or the expected total is 0. E.g. a
            // total of 10 against a grid sum of 8 asks; a total of 0 never asks.
            if (_Tallas_Colores_Sel.Rows.Count > 0 && Convert.ToDecimal(txtTotal.Text) != decimal.Zero)
            {
                // Rows exist here, so Compute returns the decimal sum of the unidades column.
                var lunidades = Convert.ToDecimal(_Tallas_Colores_Sel.Compute("Sum(unidades)", ""));

                if (Convert.ToDecimal(txtTotal.Text) != lunidades)
                {
                    string lcunidades = _Cajas != 0 ? "cajas" : "unidades";
                    if (DialogResult.No == _MessageBox("La suma de las " + lcunidades + " indicadas (" + Convert.ToString(lunidades) +
                                          ") no coincide con las especificadas en el documento (" + Convert.ToString(txtTotal.Text) + ").\n¿Desea continuar de todas formas?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK))
                    {
                        // The selection and the price/discount values were already stored above,
                        // so they stay set after a No as well.
                        DialogResult = DialogResult.None;
                        return;
                    }
                }
            }
            // In box mode a zero box count is returned as 1.
            _Cajas = _IntroducirCajas && _Cajas == 0 ? 1 : _Cajas;

        }

        private void GridTyC_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Points the touch keypad at the current editable cell. Read-only cells (names,
            // totals) and the desktop layout detach it. It reads CurrentCell rather than e, so
            // OnShown can call it with constructed arguments.
            if (_TipoFormulario == _TiposFormulario.Tactil && !this.gridTyC.CurrentCell.ReadOnly)
            {
                DataGridViewCell dgvc = this.gridTyC.CurrentCell;
                this.btNumerosTactiles._otxtBox = dgvc;
            }
            else
            {
                this.btNumerosTactiles._otxtBox = null;
            }
        }

        private void BtDocCancelar1_Click(object sender, EventArgs e)
        {
            // Wired by the designer. It warns, then clears the selection and zeroes price and
            // discounts, so the caller gets no grid data back.
            _MessageBox("Es necesario indicar una Talla y un Color",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Exclamation
                               , MessageBoxDefaultButton.Button1);

            _Tallas_Colores_Sel = null;

            GuardarPrecioDtos(false);
        }

        // Solo cuando un valor sea distinto se activa
        private void GridTyC_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Read-only cells are the rgb, name and total cells; returning here stops the total
            // writes below from re-entering the calculation.
            if (gridTyC[e.ColumnIndex, e.RowIndex].ReadOnly)
            {
                return;
            }

            // Only for sales templates and a nonzero value. The size and color need a template
            // line and must not already be personalized for this article.
            if (_TipoDocumento == eTipoDocumento.PlantillaVenta &&
                Convert.ToDecimal(gridTyC[e.ColumnIndex, e.RowIndex].Value) != decimal.Zero)
            {
                var lcTalla = gridTyC.Columns[e.ColumnIndex].HeaderText.Trim();
                string lcColor = string.Empty;

                //Si no viene informado está mal seleccionada la talla y el color
                foreach (DataGridViewRow loRows in gridTyC.Rows)
                {
                    // Only the edited row matters; its color code is read from the name cell's
                    // Tag.
                    if (loRows.Index == e.RowIndex)
                    {
                        foreach (DataGridViewCell loCell in loRows.Cells)
                        {
                            lcColor = loRows.Cells["color"].Tag.ToString().Trim();

                            if (!infoArticulo.Any(item => item.Talla.Trim() == lcTalla && item.Color.Trim() == lcColor))
                            {
                                _MessageBox("No existe línea de detalle en la plantilla para el " + (!_lbAsesor ? "artículo" : "concepto") + ", talla y color indicados. " +
                                                "No se puede personalizar unidades para dicho " + (!_lbAsesor ? "artículo" : "concepto") + ", talla y color.",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Exclamation
                                              , MessageBoxDefaultButton.Button1);

                                // Writing 0 raises this handler again. The zero skips the template
                                // checks, so that nested call recomputes the totals and returning
                                // here is enough.
                                gridTyC[e.ColumnIndex, e.RowIndex].Value = 0;
                                return;
                            }
                        }
                    }
                }

                // A personalization with the same color, size and article code rejects the entry
                // the same way.
                if (!string.IsNullOrEmpty(lcTalla) && !string.IsNullOrEmpty(lcColor) &&
                    ItemPersonalizados.FirstOrDefault(item => item._Color.Trim() == lcColor && item._Talla.Trim() == lcTalla &&
                                                           item._Articulo.Trim() == _Articulo._Codigo.Trim()) != null)
                {
                    _MessageBox("El " + (!_lbAsesor ? "artículo" : "concepto") + " ya se ha personalizado para el cliente. " +
                                                "Imposible añadir otra personalización.",
                                              MessageBoxButtons.OK,
                                              MessageBoxIcon.Exclamation
                                             , MessageBoxDefaultButton.Button1);

                    gridTyC[e.ColumnIndex, e.RowIndex].Value = 0;
                    return;
                }
            }

            // Calcular el Total Talla
            decimal lnTotal;
            lnTotal = default(decimal);
            // Row total sums columns 2 to Count-2, leaving out rgb, color and total, and empty
            // cells count as 0. With 3 sizes Count is 6, so X runs 2..4.
            for (int X = 2; X < (gridTyC.Columns.Count - 1); X++)
                lnTotal += Convert.ToDecimal(gridTyC[X, e.RowIndex].Value);
            gridTyC["total", e.RowIndex].Value = lnTotal;

            // Calcular el Total Color de la talla
            lnTotal = default(decimal);  //No puede ser Nothing en el siguiente bucle

            // Column total covers every color row and goes into the totals row.
            int lnRows_Count = gridTyC.Rows.Count - 1; // -1 por la ultima fila que es un resumen

            for (int Y = 0; Y < lnRows_Count; Y++)
                lnTotal += Convert.ToDecimal(gridTyC[e.ColumnIndex, Y].Value);
            gridTyC[e.ColumnIndex, lnRows_Count].Value = lnTotal;

            // Calcular el Total (Unidades)
            lnTotal = default(decimal); //No puede ser Nothing en el siguiente bucle

            // Grand total adds the row totals of all color rows into the totals row's total cell;
            // txtTotal is not updated from it.
            for (int Z = 0; Z < lnRows_Count; Z++)
                lnTotal += Convert.ToDecimal(gridTyC["total", Z].Value);
            gridTyC["total", lnRows_Count].Value = lnTotal;

        }

        #endregion EVENTOS

        private void GuardarPrecioDtos(bool tlGuardar)
        {
            // Passing true copies the ticks and values into the public properties for the caller.
            // Passing false unticks the boxes and zeroes the numbers but leaves the _l flags as
            // they were.
            if (tlGuardar)
            {
                _lPrecioTodos = chkPrecio.Checked;
                _lDto1Todos = chkDto1.Checked;
                _lDto2Todos = chkDto2.Checked;

                _nPrecioTodos = Convert.ToDecimal(txtPrecio.Value);
                _nDto1Todos = Convert.ToDecimal(txtDto1.Value);
                _nDto2Todos = Convert.ToDecimal(txtDto2.Value);
            }
            else
            {
                chkPrecio.Checked = false;
                chkDto1.Checked = false;
                chkDto2.Checked = false;

                _nPrecioTodos = 0;
                _nDto1Todos = 0;
                _nDto2Todos = 0;
            }
        }

        private void TxtPrecio_TextChanged(object sender, EventArgs e)
        {
            // Any change to a field ticks its box, so the caller sees it as set; the user can
            // still untick it before accepting.
            chkPrecio.Checked = true;
        }

        private void TxtDto1_ValueChanged(object sender, EventArgs e)
        {
            chkDto1.Checked = true;
        }

        private void TxtDto2_ValueChanged(object sender, EventArgs e)
        {
            chkDto2.Checked = true;
        }

        private void FrmUnidadesTallasColores_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only warns: e.Cancel is not set, so the form still closes. The warning is skipped on
            // forced closes and on closes not started by the user.
            if (e.CloseReason == CloseReason.UserClosing && !EsUnCierreForzado)
            {
                this._MessageBox("Es necesario indicar una Talla y un Color",
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Exclamation
                               , MessageBoxDefaultButton.Button1);
            }
        }



    }
}
