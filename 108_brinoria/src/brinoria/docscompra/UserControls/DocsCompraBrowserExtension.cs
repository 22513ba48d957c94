/*
 * Shows, under a purchase document grid, the transfer status, pending amount, origin document and
 * latest destination document of the selected row, and opens either linked document in its own
 * form. On each current cell change the subclass's _GetSqlPorTipoDocumento query runs, and its
 * first row fills the status and origin labels; _GetDocDestinoPorTipoDocumento then supplies the
 * destination row. Both results are kept in fields so the two Ver documento buttons can open the
 * matching form later without querying again. The protected _TraspasadoA helpers search the
 * albaran, pedido and deposito tables and can be chained through their last argument to keep the
 * newest match. The resize handler splits the control's width among the visible group boxes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.db;
using brinoria.docscompra.Forms;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.UserControls;
using brinoria.objetos;

namespace brinoria.docscompra.UserControls
{
    /// <summary>
    /// Inherit your Browser controls from this class to display information 
    /// in your UserControl about any purchase document in navigation grid
    /// </summary>
    public abstract class DocsCompraBrowserExtension : BrowserPropiedadesExtendidas
    {
        #region Private Fields

        private DataRow previousRow; // used to determine if the UserControl should be 
                                     // updated when CurrentCellChanged event is fired in the grid
        private DataTable datosdocumento;
        /// <summary>
        /// Currency of the wc_moneda variable; its amount mask formats the pending amount. It stays
        /// null when EW_GLOBAL._EsEjecutable is false.
        /// </summary>
        private Divisa divisa;
        /// <summary>
        /// Destination row from the last refresh, read by the destination button; it must hold
        /// tipodocdestino, numero and proveedor.
        /// </summary>
        private DataRow datarowDocDestino;

        private System.ComponentModel.IContainer components = null;
        private ewbutton ewbuttonVerDocumentoDestino;
        private ewRecuadro ewRecuadroDocDestino;
        private ewlabel ewlabelNumDocOrigen;
        private ewlabel lblNumeroDocOrigen;
        private ewlabel ewlabelTipoDocOrigen;
        private ewRecuadro ewRecuadroDocOrigen;
        private ewbutton ewbuttonVerDocumentoOrigen;
        private ewlabel ewlabelEstadoTraspaso;
        private ewRecuadro ewRecuadroEstado;
        private ewlabel ewlabelImportePendiente;
        private ewlabel lblImprtePendiente;
        private ewlabel ewlabelNumDocDestino;
        private ewlabel lblNumeroDocDestino;
        private ewlabel ewlabelTipoDocDestino;
        #endregion

        #region Constructors

        public DocsCompraBrowserExtension()
        {
            // divisa is built before InitializeComponent and VaciarControles, and only when
            // _EsEjecutable is true.
            if (EW_GLOBAL._EsEjecutable)
                divisa = new Divisa(EW_GLOBAL._GetVariable("wc_moneda").ToString());
            InitializeComponent();
            VaciarControles();
            // These are the two columns _CurrentCellChanged reads from _CurrentRow to build both
            // lookups.
            _RequiredFields.Add("proveedor");
            _RequiredFields.Add("documento");
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Refreshes every label from the database when the grid moves to a different row, and
        /// clears them when there is no current row. Any exception is logged through
        /// DB.Registrar_Error, so the labels may stay cleared or half filled.
        /// </summary>
        public override void _CurrentCellChanged(object sender, EventArgs e)
        {
            try
            {
                if (this._CurrentRow != null)
                {
                    if (previousRow == null || previousRow != _CurrentRow)
                    {
                        // Defaults shown when the query returns no rows: empty status in black,
                        // zero pending amount, and the "No hay documento" texts.
                        string estado = "";
                        Color color = Color.Black;
                        string tipodoc = "No hay documento origen";
                        string tipodocdestino = "No hay documento destino";
                        string numdocorigen = "";
                        string nuninerdocdestino = "";
                        decimal impoortependiente = 0;
                        string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                        string fmtsubtotal = this.divisa._MascaraImporte._Mascara_Net;
                        string proveedor = _CurrentRow["proveedor"].ToString().Trim();
                        string numero = _CurrentRow["documento"].ToString();
                        string sql = _GetSqlPorTipoDocumento(empresa, numero, proveedor);

                        // Clearing first and replacing both cached fields means a failed query
                        // cannot leave the buttons pointing at the previous row's documents.
                        VaciarControles();
                        datosdocumento = new DataTable();
                        datarowDocDestino = null;
                        // Only the first row is used, so the subclass query must return the
                        // document's summary with the columns cancelado, unidades, servidas,
                        // traspasado, imppendiente, doc and doc_num.
                        if (DB.SQLExec(sql, ref datosdocumento) && datosdocumento != null && datosdocumento.Rows.Count > 0)
                        {
                            bool cancelado = Convert.ToBoolean(datosdocumento.Rows[0]["cancelado"]);

                            // A cancelled document keeps the default black color and skips the
                            // unit checks.
                            if (cancelado)
                                estado = "CANCELADO";
                            else
                            {
                                decimal unidades = Convert.ToDecimal(datosdocumento.Rows[0]["unidades"]);
                                decimal servidas = Convert.ToDecimal(datosdocumento.Rows[0]["servidas"]);
                                bool traspasado = Convert.ToBoolean(datosdocumento.Rows[0]["traspasado"]);
                                // Example: unidades 10, servidas 10 gives TOTAL; servidas 0 gives
                                // PENDIENTE; servidas 4 gives PARCIALMENTE. Since only equality is
                                // tested, servidas 12 also gives PARCIALMENTE unless traspasado is
                                // set.
                                if (unidades == servidas || traspasado)
                                {
                                    estado = "TOTAL";
                                    color = Color.Green;
                                }
                                else if (servidas == 0)
                                {
                                    estado = "PENDIENTE";
                                    color = Color.Red;
                                }
                                else
                                {
                                    estado = "PARCIALMENTE";
                                    color = Color.Orange;
                                }
                            }
                            impoortependiente = Convert.ToDecimal(datosdocumento.Rows[0]["imppendiente"]);
                            short tipodocumento = Convert.ToInt16(datosdocumento.Rows[0]["doc"]);
                            numdocorigen = datosdocumento.Rows[0]["doc_num"].ToString();
                            // A value made only of whitespace is left untrimmed.
                            if (!string.IsNullOrWhiteSpace(numdocorigen))
                                numdocorigen = numdocorigen.Trim();

                            // Codes outside 1 to 3 keep the "No hay documento origen" text even
                            // though doc_num may still be shown.
                            if (tipodocumento == 1)
                                tipodoc = "Pedido de compra";
                            if (tipodocumento == 2)
                                tipodoc = "Propuesta de compra";
                            if (tipodocumento == 3)
                                tipodoc = "Depósito de compra";

                            // Looked up only when the summary query found a row. A null result
                            // keeps the "No hay documento destino" text and leaves the destination
                            // button with nothing to open.
                            datarowDocDestino = _GetDocDestinoPorTipoDocumento(empresa, numero, proveedor);
                            if (datarowDocDestino != null)
                            {
                                var tipodocdestinoValue = Convert.ToInt16(datarowDocDestino["tipodocdestino"]);

                                nuninerdocdestino = datarowDocDestino["numero"].ToString();
                                nuninerdocdestino = nuninerdocdestino.Trim();
                                if (tipodocdestinoValue == 1)
                                    tipodocdestino = "Albarán de compra";
                                if (tipodocdestinoValue == 2)
                                    tipodocdestino = "Pedido de compra";
                                if (tipodocdestinoValue == 3)
                                    tipodocdestino = "Depósito de compra";
                                if (tipodocdestinoValue == 4)
                                    tipodocdestino = "Presupuesto de compra";
                            }
                        }

                        ewlabelEstadoTraspaso.Text = estado;
                        ewlabelEstadoTraspaso.ForeColor = color;
                        // Formatted with the currency's net amount mask, which requires divisa to
                        // have been created in the constructor.
                        ewlabelImportePendiente.Text = impoortependiente.ToString(fmtsubtotal);
                        ewlabelTipoDocOrigen.Text = tipodoc;
                        ewlabelNumDocOrigen.Text = numdocorigen;
                        ewlabelTipoDocDestino.Text = tipodocdestino;
                        ewlabelNumDocDestino.Text = nuninerdocdestino;
                    }
                }
                else
                    VaciarControles();
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
        }

        /// <summary>
        /// Blanks the six value labels only; the captions and group box titles stay.
        /// </summary>
        private void VaciarControles()
        {
            ewlabelEstadoTraspaso.Text = "";
            ewlabelImportePendiente.Text = "";
            ewlabelTipoDocOrigen.Text = "";
            ewlabelNumDocOrigen.Text = "";
            ewlabelTipoDocDestino.Text = "";
            ewlabelNumDocDestino.Text = "";
        }

        /// <summary>
        /// Each subclass supplies the summary query for its own document type; proveedor defaults
        /// to an empty string.
        /// </summary>
        protected internal abstract string _GetSqlPorTipoDocumento(string empresa, string numero, string proveedor = "");
        /// <summary>
        /// Must return the destination row with tipodocdestino, numero and proveedor, or null when
        /// there is none.
        /// </summary>
        protected internal abstract DataRow _GetDocDestinoPorTipoDocumento(string empresa, string numero, string proveedor = "");
        /// <summary>
        /// Finds the newest albaran whose lines name this document as origin (by doc type, doc_num
        /// and proveedor) and returns whichever of that row and datarowdocany has the later fecha.
        /// Passing one helper's result as the next one's datarowdocany chains them, so the newest
        /// destination across all tables wins; with no match datarowdocany is returned unchanged.
        /// </summary>
        protected internal DataRow _TraspasadoAAlbaran(string empresa, string numero, string proveedor, int tipodocorigen, DataRow datarowdocany = null)
        {
            DataRow result = datarowdocany;
            string sql = "Select c.fecha, c.proveedor, c.numero, 1 as tipodocdestino From "
                    + DB.SQLDatabase("d_albcom") + " d Inner Join " + DB.SQLDatabase("c_albcom")
                    + " c on d.empresa=c.empresa and d.proveedor=c.proveedor and d.numero=c.numero Where d.empresa = "
                    + DB.SQLString(empresa) + " and d.doc = " + tipodocorigen + " and d.doc_num = " + DB.SQLString(numero)
                    + " and d.proveedor = " + DB.SQLString(proveedor) + " Order by c.fecha desc ";
            DataTable resultdata = new DataTable();
            if (DB.SQLExec(sql, ref resultdata) && resultdata != null && resultdata.Rows.Count > 0)
            {                
                // Ordering by c.fecha desc makes row 0 this table's most recent match.
                result = this.GetDataRowMaxDate(resultdata.Rows[0], datarowdocany);
            }
            return result;
        }
        /// <summary>
        /// Same as _TraspasadoAAlbaran over the pedido tables, tagged tipodocdestino 2; the join
        /// and filter use empresa, numero, doc and doc_num only.
        /// </summary>
        protected internal DataRow _TraspasadoAPedido(string empresa, string numero, string proveedor, int tipodocorigen, DataRow datarowdocany = null)
        {
            DataRow result = datarowdocany;
            string sql = "Select c.fecha, c.proveedor, c.numero, 2 as tipodocdestino From "
                    + DB.SQLDatabase("d_pedico") + " d Inner Join " + DB.SQLDatabase("c_pedico")
                    + " c on d.empresa=c.empresa and d.numero=c.numero Where d.empresa = "
                    + DB.SQLString(empresa) + " and d.doc = " + tipodocorigen + " and d.doc_num = " + DB.SQLString(numero)
                    + " Order by c.fecha desc ";
            DataTable resultdata = new DataTable();
            if (DB.SQLExec(sql, ref resultdata) && resultdata != null && resultdata.Rows.Count > 0)
            {
                result = this.GetDataRowMaxDate(resultdata.Rows[0], datarowdocany);
            }
            return result;
        }
        /// <summary>
        /// Same pattern over the deposito tables, tagged tipodocdestino 3, matching on empresa,
        /// numero, doc and doc_num.
        /// </summary>
        protected internal DataRow _TraspasadoADeposito(string empresa, string numero, string proveedor, int tipodocorigen, DataRow datarowdocany = null)
        {
            DataRow result = datarowdocany;
            string sql = "Select c.fecha, c.proveedor, c.numero, 3 as tipodocdestino From "
                    + DB.SQLDatabase("d_depcom") + " d Inner Join " + DB.SQLDatabase("c_depcom")
                    + " c on d.empresa=c.empresa and d.numero=c.numero Where d.empresa = "
                    + DB.SQLString(empresa) + " and d.doc = " + tipodocorigen + " and d.doc_num = " + DB.SQLString(numero)
                    + " Order by c.fecha desc ";
            DataTable resultdata = new DataTable();
            if (DB.SQLExec(sql, ref resultdata) && resultdata != null && resultdata.Rows.Count > 0)
            {
                result = this.GetDataRowMaxDate(resultdata.Rows[0], datarowdocany);
            }
            return result;
        }

        /// <summary>
        /// Returns the non-null row when only one is given, and null when both are. When both exist
        /// it compares fecha, and a tie returns datarow2, so the row passed in earlier wins ties.
        /// </summary>
        private DataRow GetDataRowMaxDate(DataRow datarow1, DataRow datarow2)
        {
            DataRow datarowResult = datarow1 == null ? datarow2 : datarow1;

            if (datarow1 != null && datarow2 != null)
            {
                if (Convert.ToDateTime(datarow1["fecha"]) > Convert.ToDateTime(datarow2["fecha"]))
                    datarowResult = datarow1;
                else
                    datarowResult = datarow2;
            }
            return datarowResult;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Divides the width among the visible ewRecuadro boxes and places each one after the
        /// previous visible box. Example: width 912 with three visible gives (912 - 23) / 3 = 296
        /// each by integer division; with Estado at left 5, Origen goes to 307 and Destino to 609.
        /// </summary>
        private void DocsCompraBrowserExtension_Resize(object sender, EventArgs e)
        {
            int visibles = this.Controls.OfType<ewRecuadro>().Where((control) => control.Visible).Count();
            if (visibles > 0)
            {
                // All three boxes get the new width, even hidden ones, so a box shown later
                // already has the right size.
                var ewwidth = ((this.Width - 23) / visibles);
                ewRecuadroEstado.Width = ewwidth;
                ewRecuadroDocOrigen.Width = ewwidth;
                ewRecuadroDocDestino.Width = ewwidth;
                // A hidden box gives up its slot: the next box takes its Left instead of moving
                // one slot along.
                if (ewRecuadroEstado.Visible)
                    ewRecuadroDocOrigen.Left = ewRecuadroEstado.Left + (ewwidth + 6);
                else
                    ewRecuadroDocOrigen.Left = ewRecuadroEstado.Left;

                if (ewRecuadroDocOrigen.Visible)
                    ewRecuadroDocDestino.Left = ewRecuadroDocOrigen.Left + (ewwidth + 6);
                else
                    ewRecuadroDocDestino.Left = ewRecuadroDocOrigen.Left;
            }
        }

        /// <summary>
        /// Opens the origin document stored in datosdocumento with the form for its doc code,
        /// loading it by empresa and number. A warning is shown only when no number was found; a
        /// number with a doc code other than 1 to 3 opens nothing and shows no warning.
        /// </summary>
        private void ewbuttonVerDocumentoOrigen_Click(object sender, EventArgs e)
        {
            string numero = "";
            if (datosdocumento != null && datosdocumento.Rows.Count > 0)
            {
                var tipodocorigen = Convert.ToInt16(datosdocumento.Rows[0]["doc"]);
                numero = datosdocumento.Rows[0]["doc_num"].ToString();
                string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

                if (tipodocorigen > 0 && !string.IsNullOrWhiteSpace(numero))
                {
                    if (tipodocorigen == 1) // Pedido
                    {
                        var frmDocPedido = new frmDocCompraPedido();
                        ((dynamic)frmDocPedido)._Documento._Load(empresa, numero);
                        frmDocPedido._Show();
                    }
                    if (tipodocorigen == 2) // Propuesta
                    {
                        frmDocCompraPropuesta frmPropuesta = new frmDocCompraPropuesta();
                        ((dynamic)frmPropuesta)._Documento._Load(empresa, numero);
                        frmPropuesta._Show();
                    }
                    if (tipodocorigen == 3) // Depósito
                    {
                        var frmDocDeposito = new frmDocCompraDeposito();
                        ((dynamic)frmDocDeposito)._Documento._Load(empresa, numero);
                        frmDocDeposito._Show();
                    }
                }
            }
            // numero stays empty when nothing was cached or doc_num is blank, and both cases get
            // the same warning. FindForm must return a FormBase for the message to show.
            if (string.IsNullOrWhiteSpace(numero))
            {
                ((FormBase)this.FindForm())._MessageBox("El registro seleccionado no tiene documento origen.", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
        /// <summary>
        /// Opens the cached destination row with the form for its tipodocdestino code. Only the
        /// albaran form is loaded with proveedor as well; the others use empresa and number.
        /// </summary>
        private void ewbuttonVerDocumentoDestino_Click(object sender, EventArgs e)
        {
            string numero = "";
            if (datarowDocDestino != null)
            {
                var tipodocdestino = Convert.ToInt16(datarowDocDestino["tipodocdestino"]);
                numero = datarowDocDestino["numero"].ToString();
                string proveedor = datarowDocDestino["proveedor"].ToString();
                string empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();

                if (tipodocdestino > 0 && !string.IsNullOrWhiteSpace(numero))
                {                    
                    if (tipodocdestino == 1) // Albaran
                    {
                        var frmAlbaran = new frmDocCompraAlbaran();
                        ((dynamic)frmAlbaran)._Documento._Load(empresa, numero, proveedor);
                        frmAlbaran._Show();
                    }
                    if (tipodocdestino == 2) // Pedido
                    {
                        var frmPedido = new frmDocCompraPedido();
                        ((dynamic)frmPedido)._Documento._Load(empresa,numero);
                        frmPedido._Show();
                    }
                    if (tipodocdestino == 3) // Depósito
                    {
                        var frmDocDeposito = new frmDocCompraDeposito();
                        ((dynamic)frmDocDeposito)._Documento._Load(empresa, numero);
                        frmDocDeposito._Show();
                    }
                    // Code 4 is labelled "Presupuesto de compra" in the grid but opens
                    // frmDocCompraPropuesta.
                    if (tipodocdestino == 4) // Presupuesto
                    {
                        var frmPropuesta = new frmDocCompraPropuesta();
                        ((dynamic)frmPropuesta)._Documento._Load(empresa, numero);
                        frmPropuesta._Show();
                    }
                }
            }
            if (string.IsNullOrWhiteSpace(numero))
            {
                ((FormBase)this.FindForm())._MessageBox("El registro seleccionado no tiene documento destino.", MessageBoxButtons.OK, MessageBoxIcon.Warning,
                MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Disposes the designer's component container, if any, before the base class cleanup.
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
        /// Builds the three 221 by 97 group boxes at left 5, 232 and 459, each holding its value
        /// labels and, for origin and destination, a Ver documento button. It also wires both Click
        /// handlers and the Resize handler that later replaces these fixed positions.
        /// </summary>
        private void InitializeComponent()
        {
            this.ewbuttonVerDocumentoDestino = new ewbutton();
            this.ewRecuadroDocDestino = new ewRecuadro();
            this.ewlabelNumDocDestino = new ewlabel();
            this.lblNumeroDocDestino = new ewlabel();
            this.ewlabelTipoDocDestino = new ewlabel();
            this.ewlabelNumDocOrigen = new ewlabel();
            this.lblNumeroDocOrigen = new ewlabel();
            this.ewlabelTipoDocOrigen = new ewlabel();
            this.ewRecuadroDocOrigen = new ewRecuadro();
            this.ewbuttonVerDocumentoOrigen = new ewbutton();
            this.ewlabelEstadoTraspaso = new ewlabel();
            this.ewRecuadroEstado = new ewRecuadro();
            this.ewlabelImportePendiente = new ewlabel();
            this.lblImprtePendiente = new ewlabel();
            this.ewRecuadroDocDestino.SuspendLayout();
            this.ewRecuadroDocOrigen.SuspendLayout();
            this.ewRecuadroEstado.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewbuttonVerDocumentoDestino
            // 
            this.ewbuttonVerDocumentoDestino._Tooltip = "";
            this.ewbuttonVerDocumentoDestino.Font = new Font("Segoe UI", 9F);
            this.ewbuttonVerDocumentoDestino.Location = new Point(9, 64);
            this.ewbuttonVerDocumentoDestino.Name = "ewbuttonVerDocumentoDestino";
            this.ewbuttonVerDocumentoDestino.Size = new Size(108, 26);
            this.ewbuttonVerDocumentoDestino.TabIndex = 4;
            this.ewbuttonVerDocumentoDestino.Text = "Ver documento";
            this.ewbuttonVerDocumentoDestino.UseVisualStyleBackColor = true;
            this.ewbuttonVerDocumentoDestino.Click += new EventHandler(this.ewbuttonVerDocumentoDestino_Click);
            // 
            // ewRecuadroDocDestino
            // 
            this.ewRecuadroDocDestino.Controls.Add(this.ewlabelNumDocDestino);
            this.ewRecuadroDocDestino.Controls.Add(this.lblNumeroDocDestino);
            this.ewRecuadroDocDestino.Controls.Add(this.ewlabelTipoDocDestino);
            this.ewRecuadroDocDestino.Controls.Add(this.ewbuttonVerDocumentoDestino);
            this.ewRecuadroDocDestino.Font = new Font("Segoe UI", 9.5F);
            this.ewRecuadroDocDestino.ForeColor = SystemColors.ControlText;
            this.ewRecuadroDocDestino.Location = new Point(459, 3);
            this.ewRecuadroDocDestino.Name = "ewRecuadroDocDestino";
            this.ewRecuadroDocDestino.Size = new Size(221, 97);
            this.ewRecuadroDocDestino.TabIndex = 7;
            this.ewRecuadroDocDestino.TabStop = false;
            this.ewRecuadroDocDestino.Text = "Último documento destino";
            // 
            // ewlabelNumDocDestino
            // 
            this.ewlabelNumDocDestino.AutoSize = true;
            this.ewlabelNumDocDestino.Font = new Font("Segoe UI", 9F);
            this.ewlabelNumDocDestino.Location = new Point(85, 41);
            this.ewlabelNumDocDestino.Name = "ewlabelNumDocDestino";
            this.ewlabelNumDocDestino.Size = new Size(91, 15);
            this.ewlabelNumDocDestino.TabIndex = 7;
            this.ewlabelNumDocDestino.Text = "NumDocOrigen";
            // 
            // lblNumeroDocDestino
            // 
            this.lblNumeroDocDestino.AutoSize = true;
            this.lblNumeroDocDestino.Font = new Font("Segoe UI", 9F);
            this.lblNumeroDocDestino.Location = new Point(6, 41);
            this.lblNumeroDocDestino.Name = "lblNumeroDocDestino";
            this.lblNumeroDocDestino.Size = new Size(73, 15);
            this.lblNumeroDocDestino.TabIndex = 6;
            this.lblNumeroDocDestino.Text = "Documento:";
            // 
            // ewlabelTipoDocDestino
            // 
            this.ewlabelTipoDocDestino.AutoSize = true;
            this.ewlabelTipoDocDestino.Font = new Font("Segoe UI", 9F);
            this.ewlabelTipoDocDestino.Location = new Point(6, 20);
            this.ewlabelTipoDocDestino.Name = "ewlabelTipoDocDestino";
            this.ewlabelTipoDocDestino.Size = new Size(68, 15);
            this.ewlabelTipoDocDestino.TabIndex = 5;
            this.ewlabelTipoDocDestino.Text = "DocDestino";
            // 
            // ewlabelNumDocOrigen
            // 
            this.ewlabelNumDocOrigen.AutoSize = true;
            this.ewlabelNumDocOrigen.Font = new Font("Segoe UI", 9F);
            this.ewlabelNumDocOrigen.Location = new Point(85, 41);
            this.ewlabelNumDocOrigen.Name = "ewlabelNumDocOrigen";
            this.ewlabelNumDocOrigen.Size = new Size(91, 15);
            this.ewlabelNumDocOrigen.TabIndex = 2;
            this.ewlabelNumDocOrigen.Text = "NumDocOrigen";
            // 
            // lblNumeroDocOrigen
            // 
            this.lblNumeroDocOrigen.AutoSize = true;
            this.lblNumeroDocOrigen.Font = new Font("Segoe UI", 9F);
            this.lblNumeroDocOrigen.Location = new Point(6, 41);
            this.lblNumeroDocOrigen.Name = "lblNumeroDocOrigen";
            this.lblNumeroDocOrigen.Size = new Size(73, 15);
            this.lblNumeroDocOrigen.TabIndex = 1;
            this.lblNumeroDocOrigen.Text = "Documento:";
            // 
            // ewlabelTipoDocOrigen
            // 
            this.ewlabelTipoDocOrigen.AutoSize = true;
            this.ewlabelTipoDocOrigen.Font = new Font("Segoe UI", 9F);
            this.ewlabelTipoDocOrigen.Location = new Point(6, 20);
            this.ewlabelTipoDocOrigen.Name = "ewlabelTipoDocOrigen";
            this.ewlabelTipoDocOrigen.Size = new Size(64, 15);
            this.ewlabelTipoDocOrigen.TabIndex = 0;
            this.ewlabelTipoDocOrigen.Text = "DocOrigen";
            // 
            // ewRecuadroDocOrigen
            // 
            this.ewRecuadroDocOrigen.Controls.Add(this.ewbuttonVerDocumentoOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelNumDocOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.lblNumeroDocOrigen);
            this.ewRecuadroDocOrigen.Controls.Add(this.ewlabelTipoDocOrigen);
            this.ewRecuadroDocOrigen.Font = new Font("Segoe UI", 9.5F);
            this.ewRecuadroDocOrigen.ForeColor = SystemColors.ControlText;
            this.ewRecuadroDocOrigen.Location = new Point(232, 3);
            this.ewRecuadroDocOrigen.Name = "ewRecuadroDocOrigen";
            this.ewRecuadroDocOrigen.Size = new Size(221, 97);
            this.ewRecuadroDocOrigen.TabIndex = 6;
            this.ewRecuadroDocOrigen.TabStop = false;
            this.ewRecuadroDocOrigen.Text = "Documento origen";
            // 
            // ewbuttonVerDocumentoOrigen
            // 
            this.ewbuttonVerDocumentoOrigen._Tooltip = "";
            this.ewbuttonVerDocumentoOrigen.Font = new Font("Segoe UI", 9F);
            this.ewbuttonVerDocumentoOrigen.Location = new Point(9, 64);
            this.ewbuttonVerDocumentoOrigen.Name = "ewbuttonVerDocumentoOrigen";
            this.ewbuttonVerDocumentoOrigen.Size = new Size(108, 26);
            this.ewbuttonVerDocumentoOrigen.TabIndex = 3;
            this.ewbuttonVerDocumentoOrigen.Text = "Ver documento";
            this.ewbuttonVerDocumentoOrigen.UseVisualStyleBackColor = true;
            this.ewbuttonVerDocumentoOrigen.Click += new EventHandler(this.ewbuttonVerDocumentoOrigen_Click);
            // 
            // ewlabelEstadoTraspaso
            // 
            this.ewlabelEstadoTraspaso._PropiedadesDeEstilos._AplicarEstilos = false;
            this.ewlabelEstadoTraspaso.AutoSize = true;
            this.ewlabelEstadoTraspaso.Font = new Font("Segoe UI", 9F);
            this.ewlabelEstadoTraspaso.Location = new Point(6, 20);
            this.ewlabelEstadoTraspaso.Name = "ewlabelEstadoTraspaso";
            this.ewlabelEstadoTraspaso.Size = new Size(89, 15);
            this.ewlabelEstadoTraspaso.TabIndex = 3;
            this.ewlabelEstadoTraspaso.Text = "EstadoTraspaso";
            // 
            // ewRecuadroEstado
            // 
            this.ewRecuadroEstado.Controls.Add(this.ewlabelImportePendiente);
            this.ewRecuadroEstado.Controls.Add(this.lblImprtePendiente);
            this.ewRecuadroEstado.Controls.Add(this.ewlabelEstadoTraspaso);
            this.ewRecuadroEstado.Font = new Font("Segoe UI", 9.5F);
            this.ewRecuadroEstado.ForeColor = SystemColors.ControlText;
            this.ewRecuadroEstado.Location = new Point(5, 3);
            this.ewRecuadroEstado.Name = "ewRecuadroEstado";
            this.ewRecuadroEstado.Size = new Size(221, 97);
            this.ewRecuadroEstado.TabIndex = 4;
            this.ewRecuadroEstado.TabStop = false;
            this.ewRecuadroEstado.Text = "Estado traspaso";
            // 
            // ewlabelImportePendiente
            // 
            this.ewlabelImportePendiente.AutoSize = true;
            this.ewlabelImportePendiente.Font = new Font("Segoe UI", 9F);
            this.ewlabelImportePendiente.Location = new Point(120, 41);
            this.ewlabelImportePendiente.Name = "ewlabelImportePendiente";
            this.ewlabelImportePendiente.Size = new Size(84, 15);
            this.ewlabelImportePendiente.TabIndex = 5;
            this.ewlabelImportePendiente.Text = "ImpPendiente:";
            // 
            // lblImprtePendiente
            // 
            this.lblImprtePendiente.AutoSize = true;
            this.lblImprtePendiente.Font = new Font("Segoe UI", 9F);
            this.lblImprtePendiente.Location = new Point(6, 41);
            this.lblImprtePendiente.Name = "lblImprtePendiente";
            this.lblImprtePendiente.Size = new Size(108, 15);
            this.lblImprtePendiente.TabIndex = 4;
            this.lblImprtePendiente.Text = "Importe pendiente:";
            // 
            // DocsCompraBrowserExtension
            // 
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = false;
            this.Controls.Add(this.ewRecuadroDocDestino);
            this.Controls.Add(this.ewRecuadroDocOrigen);
            this.Controls.Add(this.ewRecuadroEstado);
            this.Name = "DocsVentaBrowserExtension";
            this.Size = new Size(912, 103);
            this.Resize += new EventHandler(this.DocsCompraBrowserExtension_Resize);
            this.ewRecuadroDocDestino.ResumeLayout(false);
            this.ewRecuadroDocDestino.PerformLayout();
            this.ewRecuadroDocOrigen.ResumeLayout(false);
            this.ewRecuadroDocOrigen.PerformLayout();
            this.ewRecuadroEstado.ResumeLayout(false);
            this.ewRecuadroEstado.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
