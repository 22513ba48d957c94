/*
 * Lets the user pull units of the article on a sales document line from other warehouses into that
 * line's warehouse, and records each pull as a stock transfer note. On load, _CargarDatosAlmacenes
 * reads stock for the line's article, size and colour at the line's date. It lists every other
 * warehouse holding positive units and pre-fills the Traspaso column by spreading the line's
 * current units over them, largest stock first. Only Traspaso can be edited, and
 * ewgridDatos_CellValidating keeps the destination stock box in step with each edit. Accepting
 * calls CrearAlbaranTraspaso once per row with a positive Traspaso; _Articulo, _Documento and
 * _DocVentaLinea must be set before the form loads.
 */
using System;
using System.Data;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.tpv;


namespace velnetor.Forms
{
    /// <summary>
    /// Traspasar de forma automática una unidad de un albarán de venta al otro almacén con disponibilidad de unidades y menos <br />
    /// número de unidades posibles. 
    /// </summary>
    public class frmTraspasoArticuloAlmacen : brinoria.formul.Forms.FormDialog
    {
        #region Constructores
        //Constructor por defecto
        public frmTraspasoArticuloAlmacen()
        {
            InitializeComponent();

            this._Pantalla = "TRASALM";
        }//Public frmTraspasoArticuloAlmacen()
        #endregion

        #region Variables
        /// <summary>
        /// Backing fields for the public properties; the dynamic document objects are read by
        /// member name at run time, so a missing member or a null object fails only where it is
        /// used.
        /// </summary>
        string _cArticulo = string.Empty;
        dynamic _oDocumento = null;
        dynamic _oDocVentaLinea = null;
        decimal _nDisponible = 0.0m;

        /// <summary>
        /// _nUnidadesLineaAct is the quantity spread across warehouses in the pre-fill; the
        /// destination stock figure is computed as stock plus _nUnidadesLineaAnt minus
        /// _nUnidadesLineaAct.
        /// </summary>
        decimal _nUnidadesLineaAct = 0.0m;
        decimal _nUnidadesLineaAnt = 0.0m;
        /// <summary>
        /// Unit format mask, read once when the form is constructed; it formats the destination
        /// stock box both at load and after each Traspaso edit.
        /// </summary>
        string _cMascara = EW_GLOBAL._GetMascaraNet(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades);

        decimal _nUnidadesPendientes = 0.0m;
        #endregion

        #region Controles
        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewgrid ewgridDatos;
        private brinoria.objetos.ewRecuadro ewRecuadro;
        private brinoria.txtbox.UserControls.txtArticulo txtArticulo;
        private brinoria.objetos.ewlabel ewlabelArticulo;
        private brinoria.objetos.ewRecuadro ewRecuadro1;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewRecuadro ewRecuadro2;
        private brinoria.txtbox.UserControls.txtAlmacen txtAlmacen;
        private brinoria.objetos.ewtextbox txtStockDestino;
        private brinoria.objetos.ewlabel ewlabelStock;
        #endregion

        #region Propiedades
        /// <summary>
        /// Código del artículo
        /// </summary>
        [System.ComponentModel.Description("Código de artículo")]
        [System.ComponentModel.DefaultValue("")]
        public string _Articulo
        {
            get { return _cArticulo; }
            set { _cArticulo = value; }
        }
        /// <summary>
        /// Documento de venta
        /// </summary>
        [System.ComponentModel.Description("Documento de venta")]
        [System.ComponentModel.DefaultValue("")]
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        /// <summary>
        /// Linea del documento de venta
        /// </summary>
        [System.ComponentModel.Description("Linea del documento de venta")]
        [System.ComponentModel.DefaultValue("")]
        public dynamic _DocVentaLinea
        {
            get { return _oDocVentaLinea; }
            set { _oDocVentaLinea = value; }
        }
        /// <summary>
        /// unidades disponibles en el almacén del artículo de la linea del albaran
        /// </summary>
        [System.ComponentModel.Description("unidades disponibles en el almacén del artículo de la linea del albaran")]
        [System.ComponentModel.DefaultValue(0)]
        public decimal _Disponible
        {
            get { return _nDisponible; }
            set { _nDisponible = value; }
        }
        /// <summary>
        /// Cantidad de unidades de la línea del albaran
        /// </summary>
        public decimal _UnidadesLineaAct
        {
            get { return _nUnidadesLineaAct; }
            set { _nUnidadesLineaAct = value; }
        }
        /// <summary>
        /// Cantidad de unidades actuales de la línea de albarán modificacndo la cantidad
        /// </summary>
        public decimal _UnidadesLineaAnt
        {
            get { return _nUnidadesLineaAnt; }
            set { _nUnidadesLineaAnt = value; }
        }
        #endregion
        #region Control de formulario

        /// <summary>
        /// Shows the article and the line's warehouse in the read-only header controls before
        /// loading the grid; _DocVentaLinea must already be assigned, because member access on a
        /// null dynamic throws at run time.
        /// </summary>
        private void frmTraspasoArticuloAlmacen_Load(object sender, EventArgs e)
        {
            txtArticulo._Codigo = _Articulo;
            txtAlmacen._Codigo = _DocVentaLinea._Almacen;

            this._Cargar_Datos();
        }
        /// <summary>
        /// Cargar datos del formulario.
        /// </summary>
        private void _Cargar_Datos()
        {
            DataTable table = this._CargarDatosAlmacenes();
            // With no other warehouse holding positive stock of this size and colour, the dialog
            // warns (only when the line's DocVenta has a _FormDocumento) and asks to close; the
            // empty table is still bound below.
            if (table.Rows.Count == 0)
            {
                //No existe ningún otro almacén con stock disponible
                if (_DocVentaLinea != null && _DocVentaLinea.DocVenta._FormDocumento != null)
                    this._MessageBox("No existe ningún almacén con stock disponible. No se ha podido realizar el traspaso.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Cancel);

                this.Close();
            }

            ewgridDatos.DataSource = table;

            // Columns are configured after binding because _Configurar_Grid looks them up by the
            // DataTable's column names.
            this._Configurar_Grid();
        }
        /// <summary>
        /// Row headers and the new-row placeholder are turned off once the form is shown, so only
        /// the bound warehouse rows remain visible.
        /// </summary>
        private void frmTraspasoArticuloAlmacen_Shown(object sender, EventArgs e)
        {
            ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            ewgridDatos.RowHeadersVisible = false;
            ewgridDatos.AllowUserToAddRows = false;
        }
        #endregion
        #region Grid
        private void _Configurar_Grid()
        {
            // Skips formatting when nothing is bound. Every column except Traspaso is read-only,
            // so Traspaso is the single editable value per row; Final and Traspaso share the unit
            // mask.
            if (ewgridDatos.Columns.Count > 0)
            {
                ewMascara win32Mask = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades);

                //Almacen
                ewgridDatos.Columns["Almacen"].ValueType = typeof(string);
                ewgridDatos.Columns["Almacen"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["Almacen"].ReadOnly = true;
                ewgridDatos.Columns["Almacen"].HeaderText = "Almacén";

                //Nombre
                ewgridDatos.Columns["Nombre"].ValueType = typeof(string);
                ewgridDatos.Columns["Nombre"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                ewgridDatos.Columns["Nombre"].ReadOnly = true;
                ewgridDatos.Columns["Nombre"].MinimumWidth = 250;
                ewgridDatos.Columns["Nombre"].HeaderText = "Nombre almacén";
                ewgridDatos.Columns["Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                
                //Unidades traspaso
                ewgridDatos.Columns["Final"].ValueType = typeof(decimal);
                ewgridDatos.Columns["Final"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["Final"].DefaultCellStyle.Format = win32Mask._Mascara_Net;
                ewgridDatos.Columns["Final"].ReadOnly = true;
                ewgridDatos.Columns["Final"].HeaderText = "Unidades";
                
                //Traspaso
                ewgridDatos.Columns["Traspaso"].ValueType = typeof(decimal);
                ewgridDatos.Columns["Traspaso"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                ewgridDatos.Columns["Traspaso"].DefaultCellStyle.Format = win32Mask._Mascara_Net;
                ewgridDatos.Columns["Traspaso"].HeaderText = "Traspaso";
            }
        }
        /// <summary>
        /// Cargar datasource del grid de almacenes.
        /// </summary>
        /// <returns></returns>
        private DataTable _CargarDatosAlmacenes()
        {
            DataTable data = new DataTable();
            // Stock is computed for the line's date, article, size and colour; its detail is then
            // filtered twice, once for the other warehouses and once for the line's own warehouse.
            StockArt stock = new StockArt(_DocVentaLinea._Fecha, "", _DocVentaLinea._Articulo, _DocVentaLinea._Talla, _DocVentaLinea._Color);
            stock._GetStock();
            // Keeps other warehouses with positive final stock of the same size and colour, sorted
            // by final descending and projected to Almacen and Final, so the largest holder comes
            // first in the pre-fill below.
            data = stock._FiltrarDetalleStock("Almacen <> '" + _DocVentaLinea._Almacen + "' AND Final > 0 AND Talla = '" + _DocVentaLinea._Talla + "' AND Color = '" + _DocVentaLinea._Color + "'", "final desc", new string[] { "Almacen", "Final" });

            // Inserting Nombre at ordinal 1 gives the order Almacen, Nombre, Final, Traspaso;
            // ewgridDatos_CellValidating relies on Traspaso being column index 3.
            data.Columns.Add("Nombre").SetOrdinal(1);

            data.Columns.Add("Traspaso", typeof(decimal));
            
            // Each warehouse is loaded individually to fill in its name.
            foreach(DataRow row in data.Rows)
            {
                brinoria.articulo.Almacen almacen = new brinoria.articulo.Almacen();
                almacen._Codigo = row["Almacen"].ToString();
                almacen._Load();

                row["Nombre"] = almacen._Nombre;
            }

            DataTable stockAlmacenOrig = stock._FiltrarDetalleStock("Almacen = '" + _DocVentaLinea._Almacen + "' AND Talla = '" + _DocVentaLinea._Talla + "' AND Color = '" + _DocVentaLinea._Color + "'", "final desc");
            decimal unidAlmacenOrig = 0.0m;
            if (stockAlmacenOrig.Rows.Count > 0)
                unidAlmacenOrig = Convert.ToDecimal(stockAlmacenOrig.Rows[0]["final"])  + _nUnidadesLineaAnt - _nUnidadesLineaAct;

            // The pre-fill runs only when the line's own warehouse has a stock row; otherwise
            // every Traspaso cell stays DBNull.
            if (stockAlmacenOrig.Rows.Count > 0)
            {
                decimal unidLinea = new decimal();
                unidLinea = _nUnidadesLineaAct;

                // Greedy spread over warehouses in descending stock order: a warehouse covering
                // the remainder takes all of it and the loop stops, otherwise it gives all its
                // units. With 5 units and stocks 3, 2, 1, Traspaso becomes 3 and 2 and the third
                // row stays DBNull. When total stock is short, every row is filled to its Final.
                for (int i = 0; i < data.Rows.Count; i++)
                {
                    if (Convert.ToDecimal(data.Rows[i]["final"]) >= unidLinea)
                    {
                        data.Rows[i]["Traspaso"] = unidLinea;
                        unidLinea = 0;
                    }
                    else
                    {
                        data.Rows[i]["Traspaso"] = Convert.ToDecimal(data.Rows[i]["final"]);
                        unidLinea -= Convert.ToDecimal(data.Rows[i]["final"]);
                    }

                    if (unidLinea == 0.0m)
                        break;
                }
            }

            // Convert.ToInt32 rounds the figure to a whole number before the mask is applied;
            // pre-filled Traspaso values are not added here, only later edits change this box.
            txtStockDestino.Text = Convert.ToInt32(unidAlmacenOrig).ToString(_cMascara);

            return data;
        }
        #endregion
        #region Eventos aceptar, cancelar y salir(X)
        private void ewgridDatos_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Skips the placeholder row, which can still exist until the Shown handler disables
            // adding rows.
            if (ewgridDatos.Rows[e.RowIndex].IsNewRow) return;
            
            if(e.ColumnIndex == 3)
            {
                decimal value;
                // Rejects a non-empty entry that is not a decimal, is negative or exceeds the
                // row's Final; the edit is cancelled and the stock box is left unchanged. An empty
                // entry passes and counts as zero below.
                if(e.FormattedValue.ToString() != "" && (!decimal.TryParse(e.FormattedValue.ToString(), out value) || value < 0 || value > Convert.ToDecimal(ewgridDatos.Rows[e.RowIndex].Cells["Final"].Value)))
                {
                    ewgridDatos.CancelEdit();
                    this._MessageBox("El valor debe ser positivo y menor o igual que las unidades disponibles en el almacén ",System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.Cancel);

                    return;
                }

                // Reads the displayed stock text back as a number, so the mask must produce text
                // that Convert.ToDecimal can parse.
                decimal nProvisional = Convert.ToDecimal(txtStockDestino.Text);
                decimal nPendienteInicial = 0;
                if (ewgridDatos["Traspaso", e.RowIndex].Value != DBNull.Value)
                    nPendienteInicial = Convert.ToDecimal(ewgridDatos["Traspaso", e.RowIndex].Value);

                decimal actual = 0;

                if (e.FormattedValue != DBNull.Value && e.FormattedValue != null && Convert.ToString(e.FormattedValue) != "")
                    actual = Convert.ToDecimal(e.FormattedValue);

                // Only the change against the cell's previous value is applied: with 7 shown,
                // changing Traspaso from 3 to 4 gives 8, and clearing a cell that held 2 gives 5.
                decimal nPendienteFinal = actual - nPendienteInicial;

                if (nPendienteFinal == 0) // si es cero no hacer calculo
                    return;

                txtStockDestino.Text = (nProvisional + nPendienteFinal).ToString(_cMascara);
            }
        }
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            // Each row with a positive Traspaso (empty or DBNull cells are skipped) becomes one
            // call to CrearAlbaranTraspaso, with that row's warehouse as the origin.
            _nUnidadesPendientes = _nUnidadesLineaAct;
            DataTable dtTable = (DataTable)ewgridDatos.DataSource;
            foreach (DataRow row in dtTable.Rows)
            {
                if (!string.IsNullOrEmpty(row["Traspaso"].ToString()) && Convert.ToDecimal(row["Traspaso"]) > 0)
                {
                    CrearAlbaranTraspaso(row["Almacen"].ToString(), Convert.ToDecimal(row["Traspaso"]));
                }
            }
        }

        /// <summary>
        /// Records one transfer of tnUnidades from tcAlmacenOrigen into the sales line's warehouse.
        /// When the line's _Traspaso trimmed is longer than 9 characters, its first 10 characters
        /// are loaded as a note number, and that note is reused only if its origin matches;
        /// otherwise a new note is built with header, operator and observations.
        /// </summary>
        private void CrearAlbaranTraspaso(string tcAlmacenOrigen, decimal tnUnidades)
        {
            StockAlbTraspaso oAlbaran = new StockAlbTraspaso();
            bool lCrearAlbaran = true;

            if (!string.IsNullOrEmpty((string)_DocVentaLinea._Traspaso) && ((string)_DocVentaLinea._Traspaso).Trim().Length > 9)
            {
                oAlbaran._Numero = ((string)_DocVentaLinea._Traspaso).Substring(0, 10).ToString();
                oAlbaran._Load();

                // A linked note with a different origin is left untouched; _New below starts a
                // fresh note in the same object instead.
                if (oAlbaran._AlmacenOrigen == tcAlmacenOrigen)
                    lCrearAlbaran = false;
            }

            if (lCrearAlbaran)
            {
                oAlbaran._New();
                
                //Almacén origen albarán
                oAlbaran._AlmacenOrigen = tcAlmacenOrigen;

                //Almacén destino albarán
                oAlbaran._AlmacenDestino = _DocVentaLinea._Almacen;

                //Número de albarán de traspaso
                oAlbaran._Numero = oAlbaran._Obten_Nuevo_Numero();

                //Operario
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
                {
                    // With wl_operari on, the operator comes first from the configured cash
                    // register's operario field, then from the first row of the CODIGOS table, and
                    // finally falls back to "01".
                    string cCaja = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
                    if (!string.IsNullOrWhiteSpace(cCaja))
                    {
                        CajaVenta oCaja = new CajaVenta(cCaja);
                        oAlbaran._Operario = Convert.ToString(oCaja._Campo("operario"));
                    }

                    if (string.IsNullOrWhiteSpace(oAlbaran._Operario))
                    {
                        var dtOperario = new DataTable();
                        DB.SQLExec("" +
                            " Select operario From " + DB.SQLDatabase("GESTION", "CODIGOS"),
                            ref dtOperario
                            , 0, false);
                        if (dtOperario.Columns.Count > 0 && dtOperario.Rows.Count > 0) oAlbaran._Operario = dtOperario.Rows[0].ItemArray[0].ToString();
                        else oAlbaran._Operario = "01";
                    }
                }

                //Observaciones albarán
                oAlbaran._Observaciones += "* TRASPASO AUTOMÁTICO, EMPRESA Nº " + oAlbaran._Empresa + ", ALBARÁN DE VENTA Nº ";
                // The observation text names the company, the sales document number (prefixed by
                // its letter and a slash when wl_factser is on) and the article.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_factser"))) oAlbaran._Observaciones += _Documento._Letra + "/";
                oAlbaran._Observaciones += _Documento._Numero.Trim() + ", ARTÍCULO Nº " + _Articulo;
            }

            //Añadir línea traspaso
            var oLinea = new StockAlbTraspaso.ArticuloStockAlbTraspaso(oAlbaran);
            // The new line takes size, colour and cost from the sales line and the article name
            // from a fresh load, and is appended with position -1.
            oLinea._Add(_Articulo, tnUnidades, _DocVentaLinea._Talla, _DocVentaLinea._Color);
            oLinea._Coste = _DocVentaLinea._Coste;

            brinoria.articulo.Articulo oArticulo = new brinoria.articulo.Articulo(_Articulo, "", "");
            oArticulo._Load();
            oLinea._NombreArticulo = oArticulo._Nombre;

            oAlbaran._AddLinea(oLinea, -1);

            //Grabar albaran
            oAlbaran._Bloquear_Documento(true);
            // The note is locked for the duration of the save and unlocked right after it.
            oAlbaran._Save();
            oAlbaran._Bloquear_Documento(false);

            //Iniciar variable id documento para que me cree un nuevo documento
            oAlbaran._New();
        }
        #endregion
        #region Métodos
        #endregion

        #region Diseño
        /// <summary>
        /// Liberar los recursos utilizados.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the article box on top, the grid inside the Origen frame, and the
        /// Destino frame holding the read-only warehouse and stock boxes; it also wires the Load,
        /// Shown, CellValidating and accept-button handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.ewgridDatos = new brinoria.objetos.ewgrid();
            this.ewRecuadro2 = new brinoria.objetos.ewRecuadro();
            this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
            this.txtStockDestino = new brinoria.objetos.ewtextbox();
            this.ewlabelStock = new brinoria.objetos.ewlabel();
            this.txtAlmacen = new brinoria.txtbox.UserControls.txtAlmacen();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewRecuadro = new brinoria.objetos.ewRecuadro();
            this.ewlabelArticulo = new brinoria.objetos.ewlabel();
            this.txtArticulo = new brinoria.txtbox.UserControls.txtArticulo();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).BeginInit();
            this.ewRecuadro1.SuspendLayout();
            this.ewRecuadro.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(484, 430);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(182, 220);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(359, 430);
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewgridDatos
            // 
            this.ewgridDatos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewgridDatos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.ewgridDatos.DefaultCellStyle = dataGridViewCellStyle1;
            this.ewgridDatos.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewgridDatos.Location = new System.Drawing.Point(22, 85);
            this.ewgridDatos.Name = "ewgridDatos";
            this.ewgridDatos.Size = new System.Drawing.Size(571, 270);
            this.ewgridDatos.TabIndex = 2;
            this.ewgridDatos.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.ewgridDatos_CellValidating);
            // 
            // ewRecuadro2
            // 
            this.ewRecuadro2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadro2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRecuadro2.Location = new System.Drawing.Point(12, 63);
            this.ewRecuadro2.Name = "ewRecuadro2";
            this.ewRecuadro2.Size = new System.Drawing.Size(592, 304);
            this.ewRecuadro2.TabIndex = 5;
            this.ewRecuadro2.TabStop = false;
            this.ewRecuadro2.Text = "Origen";
            // 
            // ewRecuadro1
            // 
            this.ewRecuadro1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadro1.Controls.Add(this.txtStockDestino);
            this.ewRecuadro1.Controls.Add(this.ewlabelStock);
            this.ewRecuadro1.Controls.Add(this.txtAlmacen);
            this.ewRecuadro1.Controls.Add(this.ewlabel1);
            this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewRecuadro1.Location = new System.Drawing.Point(12, 374);
            this.ewRecuadro1.Name = "ewRecuadro1";
            this.ewRecuadro1.Size = new System.Drawing.Size(592, 45);
            this.ewRecuadro1.TabIndex = 4;
            this.ewRecuadro1.TabStop = false;
            this.ewRecuadro1.Text = "Destino";
            // 
            // txtStockDestino
            // 
            this.txtStockDestino._CanChangeStyle = false;
            this.txtStockDestino._NoMostrarTecladoTactil = false;
            this.txtStockDestino._PasswordChar = '\0';
            this.txtStockDestino._SoloNumeros = false;
            this.txtStockDestino._Tactil_Teclat_Numeric = false;
            this.txtStockDestino.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.txtStockDestino.BackColor = System.Drawing.SystemColors.Control;
            this.txtStockDestino.Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtStockDestino.ForeColor = System.Drawing.Color.Black;
            this.txtStockDestino.Location = new System.Drawing.Point(499, 15);
            this.txtStockDestino.Margin = new System.Windows.Forms.Padding(2);
            this.txtStockDestino.Name = "txtStockDestino";
            this.txtStockDestino.ReadOnly = true;
            this.txtStockDestino.Size = new System.Drawing.Size(83, 22);
            this.txtStockDestino.TabIndex = 75;
            this.txtStockDestino.TabStop = false;
            this.txtStockDestino.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // ewlabelStock
            // 
            this.ewlabelStock.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewlabelStock.AutoSize = true;
            this.ewlabelStock.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelStock.Location = new System.Drawing.Point(453, 17);
            this.ewlabelStock.Name = "ewlabelStock";
            this.ewlabelStock.Size = new System.Drawing.Size(46, 16);
            this.ewlabelStock.TabIndex = 74;
            this.ewlabelStock.Text = "Stock:";
            // 
            // txtAlmacen
            // 
            this.txtAlmacen._Alto_Despleg_Combo = 106;
            this.txtAlmacen._Ancho_Despleg_Combo = 197;
            this.txtAlmacen._Browser_Campo_Predet = "NOMBRE";
            this.txtAlmacen._Browser_Campos = "CODIGO,NOMBRE";
            this.txtAlmacen._Browser_Clave = "CODIGO";
            this.txtAlmacen._Browser_Database = "GESTION";
            this.txtAlmacen._Browser_Tabla = "ALMACEN";
            this.txtAlmacen._Browser_Titulo = "Listado de almacenes";
            this.txtAlmacen._Browser_Titulos_Campos = "Código,Nombre";
            this.txtAlmacen._Clave = "CODIGO";
            this.txtAlmacen._Control_Valor_Vacio = true;
            this.txtAlmacen._Database = "GESTION";
            this.txtAlmacen._Documento = null;
            this.txtAlmacen._Expandir = false;
            this.txtAlmacen._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtAlmacen._Mante = "ALMACEN";
            this.txtAlmacen._Mensaje_No_Existe = "El código de almacén no existe";
            this.txtAlmacen._Mostrar_Mensaje = true;
            this.txtAlmacen._Nombre = "NOMBRE";
            this.txtAlmacen._ReadOnly = true;
            this.txtAlmacen._Relleno = '0';
            this.txtAlmacen._Tabla = "ALMACEN";
            this.txtAlmacen._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtAlmacen._Valor_Vacio = true;
            this.txtAlmacen.Location = new System.Drawing.Point(69, 16);
            this.txtAlmacen.Margin = new System.Windows.Forms.Padding(2);
            this.txtAlmacen.Name = "txtAlmacen";
            this.txtAlmacen.Size = new System.Drawing.Size(366, 23);
            this.txtAlmacen.TabIndex = 2;
            // 
            // ewlabel1
            // 
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabel1.Location = new System.Drawing.Point(6, 20);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(63, 16);
            this.ewlabel1.TabIndex = 1;
            this.ewlabel1.Text = "Almacén:";
            // 
            // ewRecuadro
            // 
            this.ewRecuadro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewRecuadro.Controls.Add(this.ewlabelArticulo);
            this.ewRecuadro.Controls.Add(this.txtArticulo);
            this.ewRecuadro.Font = new System.Drawing.Font("Arial", 8.25F);
            this.ewRecuadro.Location = new System.Drawing.Point(12, 12);
            this.ewRecuadro.Name = "ewRecuadro";
            this.ewRecuadro.Size = new System.Drawing.Size(592, 45);
            this.ewRecuadro.TabIndex = 3;
            this.ewRecuadro.TabStop = false;
            // 
            // ewlabelArticulo
            // 
            this.ewlabelArticulo.AutoSize = true;
            this.ewlabelArticulo.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewlabelArticulo.Location = new System.Drawing.Point(6, 18);
            this.ewlabelArticulo.Name = "ewlabelArticulo";
            this.ewlabelArticulo.Size = new System.Drawing.Size(56, 16);
            this.ewlabelArticulo.TabIndex = 1;
            this.ewlabelArticulo.Text = "Artículo:";
            // 
            // txtArticulo
            // 
            this.txtArticulo._Alto_Despleg_Combo = 106;
            this.txtArticulo._Ancho_Despleg_Combo = 197;
            this.txtArticulo._Clave = "CODIGO";
            this.txtArticulo._Database = "GESTION";
            this.txtArticulo._Expandir = false;
            this.txtArticulo._Font = new System.Drawing.Font("Arial", 9.5F);
            this.txtArticulo._Imagen = "IMAGEN";
            this.txtArticulo._Mante = "ARTICULO";
            this.txtArticulo._Mensaje_No_Existe = "El código de artículo no existe";
            this.txtArticulo._Mostrar_Mensaje = true;
            this.txtArticulo._Nombre = "NOMBRE";
            this.txtArticulo._ReadOnly = true;
            this.txtArticulo._Relleno = ' ';
            this.txtArticulo._Tabla = "ARTICULO";
            this.txtArticulo._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtArticulo._Valor_Vacio = true;
            this.txtArticulo.Location = new System.Drawing.Point(67, 15);
            this.txtArticulo.Margin = new System.Windows.Forms.Padding(2);
            this.txtArticulo.Name = "txtArticulo";
            this.txtArticulo.Size = new System.Drawing.Size(514, 23);
            this.txtArticulo.TabIndex = 0;
            // 
            // frmTraspasoArticuloAlmacen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(614, 482);
            this.Controls.Add(this.ewgridDatos);
            this.Controls.Add(this.ewRecuadro2);
            this.Controls.Add(this.ewRecuadro1);
            this.Controls.Add(this.ewRecuadro);
            this.MinimumSize = new System.Drawing.Size(630, 400);
            this.Name = "frmTraspasoArticuloAlmacen";
            this.ShowInTaskbar = true;
            this.Text = "Traspasar artículo del almacén";
            this.Load += new System.EventHandler(this.frmTraspasoArticuloAlmacen_Load);
            this.Shown += new System.EventHandler(this.frmTraspasoArticuloAlmacen_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro, 0);
            this.Controls.SetChildIndex(this.ewRecuadro1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewRecuadro2, 0);
            this.Controls.SetChildIndex(this.ewgridDatos, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridDatos)).EndInit();
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ewRecuadro.ResumeLayout(false);
            this.ewRecuadro.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
