// Written from its callers, the deposit screens of sales delivery notes, orders and quotes
// (frmEntregasAlbaran, frmEntregasPedido, frmEntregasPresupuesto) and the buttons that open them
// (_Documento, _ReadOnly, _ShowDialog; _AddEntrega, _ImprimirEntrega, _ControlCajaActiva and
// _SubscripcionEventos overridden; AddEntrega and _ImprimirEntrega(parameters, document name)
// called): no file of the first commit held this form. A new deposit is posted as the point of
// sale posts the deposits of a ticket moved to a delivery note (obveVanTPV: the bank or cash
// account to the debit, the customer to the credit) and written to the deposit type's own table;
// its receipt is printed as the customer's deposits are (CLIENTE: a ReciboEspecial in
// frmReciboEspecial). A deposit is deleted (button Borrar) and its date and concept edited in the
// grid through its own _Delete and _Save, the members IEntregasDoc gives for them.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmEntregasDoc : FormDialog
    {
        private IContainer components = null;
        private ewgrid ewgridEntregas;
        private ewlabel ewlabelFecha;
        private ewdate txtFecha;
        private ewlabel ewlabelConcepto;
        private ewtextbox txtConcepto;
        private ewlabel ewlabelImporte;
        private brinoria.txtbox.ewTxtImporte txtImporte;
        private ewlabel ewlabelCuenta;
        private brinoria.txtbox.UserControls.txtBanco txtCuenta;
        private ewbutton btAnadir;
        private ewbutton btImprimir;
        private ewbutton btBorrar;

        public frmEntregasDoc()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
                _MostrarGestionAccesos = false;
                btAnadir.Click += btAnadir_Click;
                btImprimir.Click += btImprimir_Click;
                btBorrar.Click += btBorrar_Click;
                ewgridEntregas.CellValueChanged += ewgridEntregas_CellValueChanged;
            }
        }

        #region Propiedades
        /// <summary>
        /// Document whose deposits are shown and added.
        /// </summary>
        public dynamic _Documento { get; set; }

        private IEntregasDoc _EntregaSeleccionada
        {
            get
            {
                return ewgridEntregas.CurrentRow?.DataBoundItem as IEntregasDoc;
            }
        }
        #endregion

        #region Métodos a sobreescribir
        /// <summary>
        /// Creates the deposit of the screen's document type and passes it to AddEntrega.
        /// </summary>
        public virtual void _AddEntrega()
        {
        }

        /// <summary>
        /// Prints the receipt of the deposit in toParametres through _ImprimirEntrega(parameters,
        /// document name).
        /// </summary>
        public virtual void _ImprimirEntrega(object[] toParametres)
        {
        }

        /// <summary>
        /// True when deposits on this screen are checked against the session's point-of-sale till:
        /// with a till active they are taken through the till's collections instead.
        /// </summary>
        public virtual bool _ControlCajaActiva()
        {
            return true;
        }

        /// <summary>
        /// Events beyond the add and print buttons: the print button follows the selection.
        /// </summary>
        public virtual void _SubscripcionEventos()
        {
            ewgridEntregas.SelectionChanged += ewgridEntregas_SelectionChanged;
        }
        #endregion

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            _SubscripcionEventos();
            txtFecha.Value = DateTime.Today;
            Refrescar();

            bool llReadOnly = _ReadOnly;
            txtFecha.Enabled = !llReadOnly;
            txtConcepto.ReadOnly = llReadOnly;
            txtImporte.Enabled = !llReadOnly;
            txtCuenta._ReadOnly = llReadOnly;
            btAnadir.Enabled = !llReadOnly;
            btBorrar.Enabled = !llReadOnly;
            ewgridEntregas.ReadOnly = llReadOnly;
        }

        private void Refrescar()
        {
            ewgridEntregas.DataSource = null;
            if (_Documento == null) return;

            ewgridEntregas.DataSource = _Documento._Entregas;
            foreach (DataGridViewColumn loColumna in ewgridEntregas.Columns)
                loColumna.Visible = false;
            MostrarColumna("_Fecha", "Fecha", 100);
            MostrarColumna("_Concepto", "Concepto", 0);
            MostrarColumna("_Importe", "Importe", 110);
            MostrarColumna("_Cuenta", "Cuenta", 100);
            btImprimir.Enabled = ewgridEntregas.Rows.Count > 0;
        }

        private void MostrarColumna(string tcColumna, string tcTitulo, int tnAncho)
        {
            if (!ewgridEntregas.Columns.Contains(tcColumna)) return;
            DataGridViewColumn loColumna = ewgridEntregas.Columns[tcColumna];
            loColumna.Visible = true;
            loColumna.HeaderText = tcTitulo;
            // The date and concept are edited in the grid and written by the deposit's _Save.
            loColumna.ReadOnly = tcColumna != "_Fecha" && tcColumna != "_Concepto";
            if (tnAncho > 0)
                loColumna.Width = tnAncho;
            else
                loColumna.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        }

        private void btAnadir_Click(object sender, EventArgs e)
        {
            _AddEntrega();
        }

        private void btImprimir_Click(object sender, EventArgs e)
        {
            _ImprimirEntrega(new object[] { _EntregaSeleccionada });
        }

        /// <summary>
        /// Deletes the selected deposit as the deposits list does (frmEntregasCuenta): not when it
        /// is in a till count, after asking, through the deposit's own _Delete.
        /// </summary>
        private void btBorrar_Click(object sender, EventArgs e)
        {
            IEntregasDoc loEntrega = _EntregaSeleccionada;
            if (_ReadOnly || loEntrega == null) return;
            if (loEntrega._Arqueo > 0)
            {
                _MessageBox("La entrega actual está arqueada. Para poder eliminar la entrega " + Environment.NewLine + "será necesario que elimine el arqueo de caja previamente.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (_MessageBox("¿Desea borrar la entrega a cuenta seleccionada?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.OK) != DialogResult.Yes)
                return;

            loEntrega._Documento = _Documento;
            if (loEntrega._Delete())
            {
                _Documento._Entregas.Remove(loEntrega);
                Refrescar();
            }
            else if (!string.IsNullOrWhiteSpace(loEntrega._Mensaje_Error))
                _MessageBox(loEntrega._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        private void ewgridEntregas_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            IEntregasDoc loEntrega = e.RowIndex < 0 ? null : ewgridEntregas.Rows[e.RowIndex].DataBoundItem as IEntregasDoc;
            if (loEntrega != null && !loEntrega._Save())
                _MessageBox("No se ha podido guardar la entrega a cuenta.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        private void ewgridEntregas_SelectionChanged(object sender, EventArgs e)
        {
            btImprimir.Enabled = _EntregaSeleccionada != null;
        }

        /// <summary>
        /// Posts and records a new deposit of toEntrega's type with the date, concept, amount
        /// (company currency) and bank or cash account entered.
        /// </summary>
        protected void AddEntrega(IEntregasDoc toEntrega)
        {
            if (_ReadOnly || _Documento == null || toEntrega == null) return;

            if (_ControlCajaActiva() && !string.IsNullOrWhiteSpace(Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"))))
            {
                _MessageBox("Con una caja del TPV activa las entregas a cuenta se registran desde los cobros de caja.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            string lcEmpresa = Convert.ToString(_Documento._Empresa);
            string lcNumero = Convert.ToString(_Documento._Numero);
            string lcLetra = Convert.ToString(_Documento._Letra);
            string lcCliente = Convert.ToString(_Documento._Cabecera._Cliente);
            decimal lnImporte = txtImporte.Value;
            string lcCuenta = txtCuenta._Codigo;
            DateTime ldFecha = txtFecha.Value.Date;

            string lcMensajeError = string.Empty;
            if (string.IsNullOrWhiteSpace(lcNumero))
                lcMensajeError = "El documento debe estar guardado para añadir entregas a cuenta.";
            else if (lnImporte == 0)
                lcMensajeError = "El importe de la entrega a cuenta no puede ser cero.";
            else if (string.IsNullOrWhiteSpace(lcCuenta))
                lcMensajeError = "Es necesario especificar la cuenta de banco o caja.";
            if (!string.IsNullOrEmpty(lcMensajeError))
            {
                _MessageBox(lcMensajeError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            string lcDocumento = lcLetra.Trim() + (string.IsNullOrWhiteSpace(lcLetra) ? "" : "-") + lcNumero.Trim();
            string lcConcepto = txtConcepto.Text.Trim();
            if (string.IsNullOrEmpty(lcConcepto))
                lcConcepto = toEntrega._Texto_Asiento.Trim() + " " + lcDocumento;

            // The bank or cash account takes the debit and the customer the credit.
            Asientos loAsientos = new Asientos();
            loAsientos._Empresa = lcEmpresa;
            loAsientos._Fecha = ldFecha;
            loAsientos._Add(lcCuenta, lcConcepto, Asientos.DebeHaber.Debe, lnImporte, 0);
            loAsientos._Add(lcCliente, lcConcepto, Asientos.DebeHaber.Haber, lnImporte, 0);
            if (!loAsientos._Save())
            {
                _MessageBox("No se han podido guardar los asientos.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            string lcAsi = loAsientos._dicLineas.First().Value._Asi;

            List<DB.QueryParams> loClave = new List<DB.QueryParams>()
            {
                new DB.QueryParams("@empresa", lcEmpresa, SqlDbType.Char),
                new DB.QueryParams("@numero", lcNumero, SqlDbType.Char),
                new DB.QueryParams("@letra", lcLetra, SqlDbType.Char),
            };
            string lcWhere = " WHERE empresa = @empresa AND " + toEntrega._CampoNumero + " = @numero AND letra = @letra";

            int lnLinea = 1;
            DataTable ldtLinea = new DataTable();
            if (DB.SQLExecParams("SELECT COALESCE(MAX(linea), 0) + 1 AS linea FROM " + DB.SQLDatabase("GESTION", toEntrega._Tabla) + lcWhere, ref ldtLinea, loClave) && ldtLinea.Rows.Count > 0)
                lnLinea = Convert.ToInt32(ldtLinea.Rows[0]["linea"]);

            List<DB.QueryParams> loValores = new List<DB.QueryParams>(loClave)
            {
                new DB.QueryParams("@linea", lnLinea.ToString(), SqlDbType.Int),
                new DB.QueryParams("@importe", lnImporte.ToString(System.Globalization.CultureInfo.InvariantCulture), SqlDbType.Decimal),
                new DB.QueryParams("@asi", lcAsi, SqlDbType.Char),
                new DB.QueryParams("@cuenta", lcCuenta, SqlDbType.Char),
                new DB.QueryParams("@fecha", ldFecha.ToString(), SqlDbType.DateTime),
                new DB.QueryParams("@concepto", lcConcepto, SqlDbType.VarChar),
                // The amount is in the company currency, at rate 1, taken by the session's user, as
                // the till (MovCajaLinea) and the carried deposits (EntregaPedido) write them.
                new DB.QueryParams("@divisa", Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda")), SqlDbType.Char),
                new DB.QueryParams("@usuario", Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")), SqlDbType.Char),
            };
            if (!DB.SQLExecParams("INSERT INTO " + DB.SQLDatabase("GESTION", toEntrega._Tabla) +
                                  " (EMPRESA, " + toEntrega._CampoNumero + ", LETRA, LINEA, IMPORTE, IMPORTEDIV, DIVISA, CAMBIO, ASI, CUENTA, FECHA, CONCEPTO, USUARIO)" +
                                  " VALUES (@empresa, @numero, @letra, @linea, @importe, @importe, @divisa, 1, @asi, @cuenta, @fecha, @concepto, @usuario)", loValores))
            {
                _MessageBox("No se ha podido guardar la entrega a cuenta.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // The document reads its deposits again on the next use of _Entregas.
            _Documento._Entregas = null;
            txtConcepto.Text = string.Empty;
            txtImporte.Value = 0;
            Refrescar();
        }

        /// <summary>
        /// Prints the receipt of the deposit in toParametres for the document named tcDocumento
        /// (e.g. "ALBARÁN").
        /// </summary>
        protected void _ImprimirEntrega(object[] toParametres, string tcDocumento)
        {
            IEntregasDoc loEntrega = toParametres?.OfType<IEntregasDoc>().FirstOrDefault();
            if (_Documento == null || loEntrega == null)
            {
                _MessageBox("Debe estar situado sobre una entrega a cuenta para imprimir su recibo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            string lcLetra = Convert.ToString(_Documento._Letra);
            string lcDocumento = lcLetra.Trim() + (string.IsNullOrWhiteSpace(lcLetra) ? "" : "-") + Convert.ToString(_Documento._Numero).Trim();

            brinoria.cliente.ReciboEspecial loRecibo = new brinoria.cliente.ReciboEspecial();
            loRecibo._Cliente = Convert.ToString(_Documento._Cabecera._Cliente);
            loRecibo._Concepto = string.Format("ENTREGA A CUENTA {0} {1}", tcDocumento, lcDocumento);
            loRecibo._Importe = loEntrega._Importe;
            loRecibo._Fecha_Expedicion = loEntrega._Fecha;
            loRecibo._Recibo = string.Format("A CTA. {0}", lcDocumento);

            brinoria.cliente.Forms.frmReciboEspecial loFrm = new brinoria.cliente.Forms.frmReciboEspecial(loRecibo);
            loFrm._ShowDialog();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewgridEntregas = new brinoria.objetos.ewgrid();
            this.ewlabelFecha = new brinoria.objetos.ewlabel();
            this.txtFecha = new brinoria.objetos.ewdate();
            this.ewlabelConcepto = new brinoria.objetos.ewlabel();
            this.txtConcepto = new brinoria.objetos.ewtextbox();
            this.ewlabelImporte = new brinoria.objetos.ewlabel();
            this.txtImporte = new brinoria.txtbox.ewTxtImporte();
            this.ewlabelCuenta = new brinoria.objetos.ewlabel();
            this.txtCuenta = new brinoria.txtbox.UserControls.txtBanco();
            this.btAnadir = new brinoria.objetos.ewbutton();
            this.btImprimir = new brinoria.objetos.ewbutton();
            this.btBorrar = new brinoria.objetos.ewbutton();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEntregas)).BeginInit();
            this.SuspendLayout();
            // 
            // ewgridEntregas
            // 
            this.ewgridEntregas.AllowUserToAddRows = false;
            this.ewgridEntregas.AllowUserToDeleteRows = false;
            this.ewgridEntregas.BackgroundColor = System.Drawing.SystemColors.Window;
            this.ewgridEntregas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ewgridEntregas.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewgridEntregas.Location = new System.Drawing.Point(12, 12);
            this.ewgridEntregas.MultiSelect = false;
            this.ewgridEntregas.Name = "ewgridEntregas";
            this.ewgridEntregas.RowHeadersVisible = false;
            this.ewgridEntregas.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ewgridEntregas.Size = new System.Drawing.Size(596, 180);
            this.ewgridEntregas.TabIndex = 0;
            // 
            // ewlabelFecha
            // 
            this.ewlabelFecha.AutoSize = true;
            this.ewlabelFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelFecha.Location = new System.Drawing.Point(12, 208);
            this.ewlabelFecha.Name = "ewlabelFecha";
            this.ewlabelFecha.Text = "Fecha:";
            // 
            // txtFecha
            // 
            this.txtFecha.CustomFormat = "dd'/'MM'/'yyyy";
            this.txtFecha.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFecha.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFecha.Location = new System.Drawing.Point(100, 204);
            this.txtFecha.Name = "txtFecha";
            this.txtFecha.Size = new System.Drawing.Size(120, 24);
            this.txtFecha.TabIndex = 1;
            // 
            // ewlabelConcepto
            // 
            this.ewlabelConcepto.AutoSize = true;
            this.ewlabelConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelConcepto.Location = new System.Drawing.Point(12, 240);
            this.ewlabelConcepto.Name = "ewlabelConcepto";
            this.ewlabelConcepto.Text = "Concepto:";
            // 
            // txtConcepto
            // 
            this.txtConcepto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtConcepto.Location = new System.Drawing.Point(100, 236);
            this.txtConcepto.Name = "txtConcepto";
            this.txtConcepto.Size = new System.Drawing.Size(390, 24);
            this.txtConcepto.TabIndex = 2;
            // 
            // ewlabelImporte
            // 
            this.ewlabelImporte.AutoSize = true;
            this.ewlabelImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelImporte.Location = new System.Drawing.Point(12, 272);
            this.ewlabelImporte.Name = "ewlabelImporte";
            this.ewlabelImporte.Text = "Importe:";
            // 
            // txtImporte
            // 
            this.txtImporte.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporte.Location = new System.Drawing.Point(100, 268);
            this.txtImporte.Name = "txtImporte";
            this.txtImporte.Size = new System.Drawing.Size(120, 24);
            this.txtImporte.TabIndex = 3;
            // 
            // ewlabelCuenta
            // 
            this.ewlabelCuenta.AutoSize = true;
            this.ewlabelCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelCuenta.Location = new System.Drawing.Point(12, 304);
            this.ewlabelCuenta.Name = "ewlabelCuenta";
            this.ewlabelCuenta.Text = "Banco/caja:";
            // 
            // txtCuenta
            // 
            this.txtCuenta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuenta.Location = new System.Drawing.Point(100, 300);
            this.txtCuenta.Name = "txtCuenta";
            this.txtCuenta.Size = new System.Drawing.Size(390, 25);
            this.txtCuenta.TabIndex = 4;
            // 
            // btAnadir
            // 
            this.btAnadir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btAnadir.Location = new System.Drawing.Point(498, 204);
            this.btAnadir.Name = "btAnadir";
            this.btAnadir.Size = new System.Drawing.Size(110, 30);
            this.btAnadir.TabIndex = 5;
            this.btAnadir.Text = "&Añadir";
            // 
            // btImprimir
            // 
            this.btImprimir.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btImprimir.Location = new System.Drawing.Point(498, 240);
            this.btImprimir.Name = "btImprimir";
            this.btImprimir.Size = new System.Drawing.Size(110, 30);
            this.btImprimir.TabIndex = 6;
            this.btImprimir.Text = "&Imprimir recibo";
            // 
            // btBorrar
            // 
            this.btBorrar.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.btBorrar.Location = new System.Drawing.Point(498, 276);
            this.btBorrar.Name = "btBorrar";
            this.btBorrar.Size = new System.Drawing.Size(110, 30);
            this.btBorrar.TabIndex = 7;
            this.btBorrar.Text = "&Borrar";
            // 
            // frmEntregasDoc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(620, 409);
            this.Controls.Add(this.ewgridEntregas);
            this.Controls.Add(this.ewlabelFecha);
            this.Controls.Add(this.txtFecha);
            this.Controls.Add(this.ewlabelConcepto);
            this.Controls.Add(this.txtConcepto);
            this.Controls.Add(this.ewlabelImporte);
            this.Controls.Add(this.txtImporte);
            this.Controls.Add(this.ewlabelCuenta);
            this.Controls.Add(this.txtCuenta);
            this.Controls.Add(this.btAnadir);
            this.Controls.Add(this.btImprimir);
            this.Controls.Add(this.btBorrar);
            this.Name = "frmEntregasDoc";
            this.Text = "Entregas a cuenta";
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ewgridEntregas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
