/*
 * Shows, edits and prints the commission lines of a sales document held in a dynamic object. The
 * caller must set _Documento before the form is shown, because the Shown handler reads its
 * _Comisiones collection and _Cabecera. On Shown the grid columns are built by hand and bound to
 * _Comisiones, the totals are filled through ewgridDatos_CellValueChanged, the seller and rate
 * boxes show header values read-only, and the print data is prepared. The recalculate buttons call
 * methods on the document, clear and rebind _Comisiones, then refresh the totals. Before each
 * print the report table and filters are rebuilt from the current collection and text boxes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.docventatpv;
using brinoria.docsven;
using brinoria.cliente;
using brinoria.listados.Clases;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.formul.Forms
{
    public partial class frmDocVentaComisiones : FormSalir
    {
        #region Documento

        /// <summary>
        /// Typed dynamic, so every member used on it (_Comisiones, _Cabecera,
        /// _Calcular_Comision_Doc and others) is resolved at run time, and a document lacking one
        /// fails only when that line runs.
        /// </summary>
        private dynamic _oDocumento = null;
        [Description("Documento de venta")]
        [DefaultValue("")]
        public dynamic _Documento
        {
            get { return _oDocumento; }
            // The commission collection is cleared each time a document is assigned, so the grid
            // bound later starts from an empty collection. Assigning null fails at the Clear call.
            set 
            {
                _oDocumento = value;

                _oDocumento._Comisiones.Clear();
            }
        }
        #endregion

        #region Mascaras

        /// <summary>
        /// Each mask is built once per form from the global mask dictionary. The import mask
        /// formats the commission amount and both totals; the price mask is used for PVP, price and
        /// cost; the percent mask is used for both percentage columns.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_total));
        private ewMascara _oMascaraPrecio = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven));
        private ewMascara _oMascaraPorcent = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_tpc));
        private ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
        private ewMascara _oMascaraPeso = new ewMascara(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
        #endregion

        public frmDocVentaComisiones()
        {
            InitializeComponent();
            _Pantalla = "ALBCOMI"; 
        }

        /// <summary>
        /// Columns are built here rather than by the designer because AutoGenerateColumns is off.
        /// Each column Name equals a property of ComisionDoc, which the loop after binding copies
        /// into DataPropertyName.
        /// </summary>
        private void frmDocVentaComisiones_Shown(object sender, EventArgs e)
        {
            btImprimir1.Image = brinoria.images.Properties.Resources.doc_print;

            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            ewgridDatos.AutoGenerateColumns = false;

            ewDataGridViewTextBoxColumn lColumnArticulo = new ewDataGridViewTextBoxColumn();
            lColumnArticulo.Name = "_Articulo";
            lColumnArticulo.HeaderText = "Artículo";
            lColumnArticulo.ValueType = typeof(string);
            lColumnArticulo.Visible = true;
            lColumnArticulo._NoParar = false;
            lColumnArticulo.ReadOnly = true;
            lColumnArticulo.Width = 100;
            lColumnArticulo.ToolTipText = "Artículo";
            ewgridDatos.Columns.Add(lColumnArticulo);

            ewDataGridViewTextBoxColumn lColumnDefinicion = new ewDataGridViewTextBoxColumn();
            lColumnDefinicion.Name = "_Definicion";
            lColumnDefinicion.HeaderText = "Definición";
            lColumnDefinicion.ValueType = typeof(string);
            lColumnDefinicion.Visible = true;
            lColumnDefinicion._NoParar = false;
            lColumnDefinicion.ReadOnly = true;
            lColumnDefinicion.Width = 180;
            lColumnDefinicion.ToolTipText = "Definición";
            ewgridDatos.Columns.Add(lColumnDefinicion);

            // Numeric columns take their display format, decimal places and allowed range from the
            // matching mask, so an entry outside Rango_Min to Rango_Max cannot be typed into the
            // cell.
            DataGridViewNumericUpDownColumn lColumnPVP = new DataGridViewNumericUpDownColumn();
            lColumnPVP.Name = "_PVP";
            lColumnPVP.HeaderText = "PVP";
            lColumnPVP.ValueType = typeof(decimal);
            lColumnPVP.Visible = true;
            lColumnPVP._NoParar = false;
            lColumnPVP.ReadOnly = false;
            lColumnPVP.Width = 85;
            lColumnPVP.ValueType = typeof(decimal);
            lColumnPVP.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumnPVP.DefaultCellStyle.Format = this._oMascaraPrecio._Mascara_Net;
            lColumnPVP.DecimalPlaces = this._oMascaraPrecio._Num_Decimales;
            lColumnPVP.Maximum = this._oMascaraPrecio._Rango_Max;
            lColumnPVP.Minimum = this._oMascaraPrecio._Rango_Min;
            lColumnPVP.Increment = 1;
            lColumnPVP.ThousandsSeparator = false;
            lColumnPVP.ToolTipText = "PVP";
            ewgridDatos.Columns.Add(lColumnPVP);

            DataGridViewNumericUpDownColumn lColumnPrecio = new DataGridViewNumericUpDownColumn();
            lColumnPrecio.Name = "_Precio";
            lColumnPrecio.HeaderText = "Precio";
            lColumnPrecio.ValueType = typeof(decimal);
            lColumnPrecio.Visible = true;
            lColumnPrecio._NoParar = false;
            lColumnPrecio.ReadOnly = false;
            lColumnPrecio.Width = 85;
            lColumnPrecio.ValueType = typeof(decimal);
            lColumnPrecio.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumnPrecio.DefaultCellStyle.Format = this._oMascaraPrecio._Mascara_Net;
            lColumnPrecio.DecimalPlaces = this._oMascaraPrecio._Num_Decimales;
            lColumnPrecio.Maximum = this._oMascaraPrecio._Rango_Max;
            lColumnPrecio.Minimum = this._oMascaraPrecio._Rango_Min;
            lColumnPrecio.Increment = 1;
            lColumnPrecio.ThousandsSeparator = false;
            lColumnPrecio.ToolTipText = "Precio";
            ewgridDatos.Columns.Add(lColumnPrecio);

            // The commission amount uses the import mask, the same one used for the total in
            // txtComision, so a line and the total show the same number of decimals.
            DataGridViewNumericUpDownColumn lColumnComision = new DataGridViewNumericUpDownColumn();
            lColumnComision.Name = "_Comision";
            lColumnComision.HeaderText = "Comisión";
            lColumnComision.ValueType = typeof(decimal);
            lColumnComision.Visible = true;
            lColumnComision._NoParar = false;
            lColumnComision.ReadOnly = false;
            lColumnComision.Width = 85;
            lColumnComision.ValueType = typeof(decimal);
            lColumnComision.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumnComision.DefaultCellStyle.Format = this._oMascaraImport._Mascara_Net;
            lColumnComision.DecimalPlaces = this._oMascaraImport._Num_Decimales;
            lColumnComision.Maximum = this._oMascaraImport._Rango_Max;
            lColumnComision.Minimum = this._oMascaraImport._Rango_Min;
            lColumnComision.Increment = 1;
            lColumnComision.ThousandsSeparator = false;
            lColumnComision.ToolTipText = "Comisión";
            ewgridDatos.Columns.Add(lColumnComision);

            DataGridViewNumericUpDownColumn lColumnComisionTPC = new DataGridViewNumericUpDownColumn();
            lColumnComisionTPC.Name = "_ComisionTPC";
            lColumnComisionTPC.HeaderText = "% Comisión";
            lColumnComisionTPC.ValueType = typeof(decimal);
            lColumnComisionTPC.Visible = true;
            lColumnComisionTPC._NoParar = false;
            lColumnComisionTPC.ReadOnly = false;
            lColumnComisionTPC.Width = 85;
            lColumnComisionTPC.ValueType = typeof(decimal);
            lColumnComisionTPC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumnComisionTPC.DefaultCellStyle.Format = this._oMascaraPorcent._Mascara_Net;
            lColumnComisionTPC.DecimalPlaces = this._oMascaraPorcent._Num_Decimales;
            lColumnComisionTPC.Maximum = this._oMascaraPorcent._Rango_Max;
            lColumnComisionTPC.Minimum = this._oMascaraPorcent._Rango_Min;
            lColumnComisionTPC.Increment = 1;
            lColumnComisionTPC.ThousandsSeparator = false;
            lColumnComisionTPC.ToolTipText = "% Comisión";
            ewgridDatos.Columns.Add(lColumnComisionTPC);

            DataGridViewNumericUpDownColumn lColumnBeneficioTPC = new DataGridViewNumericUpDownColumn();
            lColumnBeneficioTPC.Name = "_BeneficioTPC";
            lColumnBeneficioTPC.HeaderText = "% Beneficio";
            lColumnBeneficioTPC.ValueType = typeof(decimal);
            lColumnBeneficioTPC.Visible = true;
            lColumnBeneficioTPC._NoParar = false;
            lColumnBeneficioTPC.ReadOnly = false;
            lColumnBeneficioTPC.Width = 85;
            lColumnBeneficioTPC.ValueType = typeof(decimal);
            lColumnBeneficioTPC.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumnBeneficioTPC.DefaultCellStyle.Format = this._oMascaraPorcent._Mascara_Net;
            lColumnBeneficioTPC.DecimalPlaces = this._oMascaraPorcent._Num_Decimales;
            lColumnBeneficioTPC.Maximum = this._oMascaraPorcent._Rango_Max;
            lColumnBeneficioTPC.Minimum = this._oMascaraPorcent._Rango_Min;
            lColumnBeneficioTPC.Increment = 1;
            lColumnBeneficioTPC.ThousandsSeparator = false;
            lColumnBeneficioTPC.ToolTipText = "% Beneficio";
            ewgridDatos.Columns.Add(lColumnBeneficioTPC);

            DataGridViewNumericUpDownColumn lColumnCoste = new DataGridViewNumericUpDownColumn();
            lColumnCoste.Name = "_Coste";
            lColumnCoste.HeaderText = "Coste";
            lColumnCoste.ValueType = typeof(decimal);
            lColumnCoste.Visible = true;
            lColumnCoste._NoParar = false;
            lColumnCoste.ReadOnly = false;
            lColumnCoste.Width = 85;
            lColumnCoste.ValueType = typeof(decimal);
            lColumnCoste.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            lColumnCoste.DefaultCellStyle.Format = this._oMascaraPrecio._Mascara_Net;
            lColumnCoste.DecimalPlaces = this._oMascaraPrecio._Num_Decimales;
            lColumnCoste.Maximum = this._oMascaraPrecio._Rango_Max;
            lColumnCoste.Minimum = this._oMascaraPrecio._Rango_Min;
            lColumnCoste.Increment = 1;
            lColumnCoste.ThousandsSeparator = false;
            lColumnCoste.ToolTipText = "Coste";
            ewgridDatos.Columns.Add(lColumnCoste);

            // Cuenta is the only editable text column; Artículo and Definición are read-only.
            ewDataGridViewTextBoxColumn lColumnCuenta = new ewDataGridViewTextBoxColumn();
            lColumnCuenta.Name = "_Cuenta";
            lColumnCuenta.HeaderText = "Cuenta";
            lColumnCuenta.ValueType = typeof(string);
            lColumnCuenta.Visible = true;
            lColumnCuenta._NoParar = false;
            lColumnCuenta.ReadOnly = false;
            lColumnCuenta.Width = 100;
            lColumnCuenta.ToolTipText = "Cuenta";
            ewgridDatos.Columns.Add(lColumnCuenta);

            // The grid binds to the same collection object the document holds, so edits made in
            // the grid change the document's commission lines directly.
            ewgridDatos.DataSource = _oDocumento._Comisiones;

            // Called with null arguments because the handler never reads sender or e; this fills
            // the two total boxes once at start-up.
            ewgridDatos_CellValueChanged(null, null);

            foreach (DataGridViewColumn oColumn in ewgridDatos.Columns)
                oColumn.DataPropertyName = oColumn.Name;

            // Totals are computed only from the grid, never typed by the user.
            txtComision.ReadOnly = true;
            txtBeneficio.ReadOnly = true;

            // Seller and rate come from the document header and are for display only, with their
            // lookup browser disabled.
            txtVendedor._Codigo = this._Documento._Cabecera._Vendedor;

            txtVendedor._Mostrar_Browser = false;
            txtVendedor._ReadOnly = true;

            txtTarifa._Codigo = this._Documento._Cabecera._Tarifa;

            txtTarifa._Mostrar_Browser = false;
            txtTarifa._ReadOnly = true;

            // Preparing print data here lets the print button work even if nothing changes; it is
            // rebuilt again in btImprimir1__Click_Before.
            _PrepararImpresion();
        }

        /// <summary>
        /// Refuses to recalculate advance-payment invoices and then rebuilds the grid and totals
        /// from the recalculated document.
        /// </summary>
        private void btRecalcularComisiones_Click(object sender, EventArgs e)
        {

            // First guard: an obveVanFRA document whose _EsFacturaAnticipo is true stops with a
            // message.
            if (_Documento is brinoria.docsven.obveVanFRA && _Documento._EsFacturaAnticipo)
            {
                _MessageBox("No es posible recalcular comisiones en una factura de venta de entrega a cuenta.",
                    MessageBoxButtons.OK, MessageBoxIcon.Hand,
                    MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Second guard applies only to obveVanTPV documents with _Tipo_Doc 3 and a non-blank
            // _Factura; for example, a TPV document with _Tipo_Doc 2 skips the inner check and is
            // recalculated.
            if (_Documento is brinoria.docventatpv.obveVanTPV && _Documento._Cabecera._Tipo_Doc == 3 && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Factura))
            {
                if (_Documento._EsFacturaEntregaACuentaCliente())
                {
                    _MessageBox("No es posible recalcular comisiones en una factura de venta de entrega a cuenta.",
                        MessageBoxButtons.OK, MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
            }

            _Documento._Calcular_Comision_Doc(true);

            // After recalculation the collection is cleared and bound again, then the grid is
            // repainted and the totals recomputed, so the boxes match what the grid now holds.
            _Documento._Comisiones.Clear();
            ewgridDatos.DataSource = _Documento._Comisiones;

            ewgridDatos.Refresh();
            ewgridDatos_CellValueChanged(null, null);

            _MessageBox("Se han recalculado las comisiones del documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk,
                                        MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        /// <summary>
        /// Cost recalculation has no document-type guard; every document gets _Calcular_Costes_Doc
        /// and TPV documents also get _Calcular_Costes_Cab, after which the grid and totals are
        /// rebuilt as in the commission case.
        /// </summary>
        private void btRecalcularCostes_Click(object sender, EventArgs e)
        {
            _Documento._Calcular_Costes_Doc();            

            if (_Documento is brinoria.docventatpv.obveVanTPV)
                _Documento._Calcular_Costes_Cab();

            _Documento._Comisiones.Clear();
            ewgridDatos.DataSource = _Documento._Comisiones;

            ewgridDatos.Refresh();
            ewgridDatos_CellValueChanged(null, null);

            _MessageBox("Se han recalculado los costes del documento", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, 
                                        MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        /// <summary>
        /// Does nothing when there is no document or the header seller is blank; otherwise opens
        /// the commission settings of that seller.
        /// </summary>
        private void btCaracVendedor_Click(object sender, EventArgs e)
        {
            if (_Documento != null && !String.IsNullOrWhiteSpace(_Documento._Cabecera._Vendedor))
            {
                new Vendedor(_Documento._Cabecera._Vendedor)._ShowComisiones("");
            }
        }

        /// <summary>
        /// Recomputes both totals from scratch on every cell change. Lines with _Comision 1.50 and
        /// 2.25 give 3.75, formatted with the import mask.
        /// </summary>
        private void ewgridDatos_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            decimal lTotalComisiones = 0.0m;
            // The foreach casts each element to obveVanTPV.ComisionDoc, so any other element type
            // in _Comisiones throws an invalid cast exception here.
            foreach (brinoria.docventatpv.obveVanTPV.ComisionDoc lRowComision in this._Documento._Comisiones)
                lTotalComisiones += lRowComision._Comision;

            txtComision.Text = lTotalComisiones.ToString(_oMascaraImport._Mascara_Net);

            decimal lTotalBeneficio = (decimal)0.0;
            // _Beneficio_doc fills lTotalBeneficio through the out parameter, but the assignment
            // runs after the call returns, so the value kept is the method's return value.
            lTotalBeneficio = this._Documento._Beneficio_doc(out lTotalBeneficio);
            txtBeneficio.Text = lTotalBeneficio.ToString(_oMascaraImport._Mascara_Net);
        }

        /// <summary>
        /// Opens the listing VEN_COM with its seller range filter preset to the single seller of
        /// this document, then clicks it through code.
        /// </summary>
        private void btComisiones_Click(object sender, EventArgs e)
        {
            btListados btListados = new btListados();
            btListados._NombreListado = "VEN_COM";

            ConfiguradorFiltroVisual C = new ConfiguradorFiltroVisual();
            C._Unico = _Documento._Cabecera._Vendedor;
            // The key names the filter control of that listing, and the value restricts it to one
            // code through _Unico.
            btListados._DefaultValues.Add("txtVendedorDesdeHasta", C);

            btListados.PerformClick();
        }

        /// <summary>
        /// Runs before each print so that grid edits made since the form opened reach the report.
        /// </summary>
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            _PrepararImpresion();
        }

        /// <summary>
        /// Copies the commission lines into a new DataTable and sets the report filters on
        /// btImprimir1.
        /// </summary>
        private void _PrepararImpresion()
        {
            #region Datatable

            DataTable odt = new DataTable();
            odt.Columns.Add("articulo");
            odt.Columns.Add("definicion");
            // Each decimal column carries its display mask in the extended property Mascara,
            // matching the masks used by the grid columns.
            odt.Columns.Add("pvp", typeof(decimal));
            odt.Columns["pvp"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
            odt.Columns.Add("precio", typeof(decimal));
            odt.Columns["precio"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
            odt.Columns.Add("comision", typeof(decimal));
            odt.Columns["comision"].ExtendedProperties.Add("Mascara", _oMascaraImport._Mascara_Net);
            odt.Columns.Add("comisiontpc", typeof(decimal));
            odt.Columns["comisiontpc"].ExtendedProperties.Add("Mascara", _oMascaraPorcent._Mascara_Net);
            // The column name bebeficiotpc is used as written both here and in the fill loop
            // below; renaming it in one place breaks the other.
            odt.Columns.Add("bebeficiotpc", typeof(decimal));
            odt.Columns["bebeficiotpc"].ExtendedProperties.Add("Mascara", _oMascaraPorcent._Mascara_Net);
            odt.Columns.Add("coste", typeof(decimal));
            odt.Columns["coste"].ExtendedProperties.Add("Mascara", _oMascaraPrecio._Mascara_Net);
            odt.Columns.Add("cuenta");

            // One table row per commission line, in collection order; an empty collection gives an
            // empty table.
            foreach (obveVanTPV.ComisionDoc RowComision in _oDocumento._Comisiones)
            {
                DataRow oRow = odt.NewRow();

                oRow["articulo"] = RowComision._Articulo;
                oRow["definicion"] = RowComision._Definicion;
                oRow["pvp"] = RowComision._PVP;
                oRow["precio"] = RowComision._Precio;
                oRow["comision"] = RowComision._Comision;
                oRow["comisiontpc"] = RowComision._ComisionTPC;
                oRow["bebeficiotpc"] = RowComision._BeneficioTPC;
                oRow["coste"] = RowComision._Coste;
                oRow["cuenta"] = RowComision._Cuenta;
                odt.Rows.Add(oRow);
            }

            #endregion

            Vendedor comercial = new Vendedor(_Documento._Cabecera._Vendedor);

            // _Filtros is a Dictionary, and Add throws on a key that already exists, so clearing
            // first is what lets this method run again on each print.
            btImprimir1._Filtros.Clear();
            btImprimir1._Filtros.Add("Titulo", Text.ToUpper());
            // Code and name of the seller are trimmed and joined as code - name, for example 001 -
            // NAME.
            btImprimir1._Filtros.Add("Vendedor", string.Format("{0} - {1}", comercial._Codigo.Trim(), comercial._Nombre.Trim()));
            btImprimir1._Filtros.Add("Tarifa", _Documento._Cabecera._Tarifa);
            // Totals are taken as the formatted text of the boxes, so they reflect the last run of
            // ewgridDatos_CellValueChanged.
            btImprimir1._Filtros.Add("Comision",txtComision.Text);
            btImprimir1._Filtros.Add("Beneficio", txtBeneficio.Text);
            btImprimir1._DataTable = odt;
        }

    }
}
