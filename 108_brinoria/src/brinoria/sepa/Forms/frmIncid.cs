/*
 * Shows SEPA incidences in a grid in one of two modes, chosen by the constructor. The string-array
 * constructor fills a DataTable from pipe-separated lines and leaves PreValidate false, which is
 * the after-generation view. The BindingList constructor binds MandatoIncidencia items, sets
 * PreValidate true and lets only the exclusion column be edited. frmIncid_Shown then adapts
 * columns, buttons and panels to the mode and to the public fields _IncidenciasPagos and
 * _FilePath, so callers must set those before showing the form. In prevalidation, accept runs
 * ValidarContinuar over the shared Incidencias list, the row buttons act on the current row's
 * bound item, and printing turns Incidencias into a report table.
 */
using brinoria.cliente;
using brinoria.formul.Forms;
using brinoria.global;
using brinoria.objetos.Clases;
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace brinoria.sepa.Forms
{
    public partial class frmIncid : FormDialog
    {

        /// <summary>
        /// Set only by the BindingList constructor and null otherwise, which is why printing checks
        /// for null. ValidarContinuar reads it without a check because it runs only when
        /// PreValidate is true.
        /// </summary>
        private BindingList<MandatoIncidencia> Incidencias;
        private bool PreValidate;        // False = Formulario de incidencias al postcomprobar. True = Prevalidar incidencias.
        public string _FilePath = "";    // Para almacenar la ruta y nombre del fichero. Sólo se utiliza al postcomprobar.
        /// <summary>
        /// When true the rows are payments: _Cliente holds a supplier code, mandate column and
        /// buttons are hidden, and invoice and forecast actions use purchase documents. It is read
        /// in Shown, when printing and on button clicks, never in the constructors.
        /// </summary>
        public bool _IncidenciasPagos;


        public frmIncid()
        {
            InitializeComponent();
        }

        /// <summary>
        /// PreValidate stays false here, so Shown takes the postvalidation branch and sizes these
        /// five columns by name.
        /// </summary>
        public frmIncid(ref string[] tcIncid)
        {
            InitializeComponent();

            // Creación de DataTable para Presentación de las incidencias.
            DataTable tblIncid = new DataTable();
            tblIncid.Columns.Add("Fecha");
            tblIncid.Columns.Add("Tipo");
            tblIncid.Columns.Add("Opción");
            tblIncid.Columns.Add("Descripción");
            tblIncid.Columns.Add("Identificador");

            for (int i = 0; i < tcIncid.Length; i++)
            {
                // The parts fill the columns in order, e.g. "a|b|c|d|e" gives one full row; fewer
                // parts leave the last cells empty, and more than five make Rows.Add throw.
                string[] lcLinea = tcIncid[i].Split('|');
                tblIncid.Rows.Add(lcLinea);
            }

            // Cargar el dataGridView para mostrar las incidencias.
            dgvIncid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvIncid.DataSource = tblIncid;
            this.Text = "Incidencias detectadas durante la generación del fichero SEPA";

        }

        public frmIncid(BindingList<MandatoIncidencia> incidencias)
        {
            InitializeComponent();
            PreValidate = true;  // Siempre es prevalidar a partir de este constructor

            this.Incidencias = incidencias;
            // Cargar el dataGridView para mostrar las incidencias.
            this.dgvIncid.AutoGenerateColumns = true;
            this.dgvIncid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvIncid.DataSource = incidencias;

            // The designer makes the whole grid read-only; clearing that lets the per-column
            // settings below apply, leaving _Excluir as the only editable column.
            dgvIncid.ReadOnly = false;
            this.dgvIncid.AllowUserToResizeColumns = true;
            this.dgvIncid.AllowUserToOrderColumns = true;

            dgvIncid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dgvIncid.Columns["_Excluir"].HeaderText = "Excluir";
            dgvIncid.Columns["_Image"].HeaderText = "";
            dgvIncid.Columns["_Incidencia"].HeaderText = "Incidencia";
            dgvIncid.Columns["_Factura"].HeaderText = "Factura";
            dgvIncid.Columns["_Orden"].HeaderText = "Orden";
            dgvIncid.Columns["_Periodo"].HeaderText = "Periodo";
            dgvIncid.Columns["_FechaVencim"].HeaderText = "Fecha vencimiento";
            dgvIncid.Columns["_Cliente"].HeaderText = "Cliente";
            dgvIncid.Columns["_NombreCliente"].HeaderText = "Nombre cliente";
            dgvIncid.Columns["_Mandato"].HeaderText = "Mandato";
            dgvIncid.Columns["_TipoIncidencia"].HeaderText = "Tipo";

            dgvIncid.Columns["_Excluir"].ReadOnly = false;

            dgvIncid.Columns["_Image"].ReadOnly = true;
            dgvIncid.Columns["_Incidencia"].ReadOnly = true;
            dgvIncid.Columns["_Factura"].ReadOnly = true;
            dgvIncid.Columns["_Orden"].ReadOnly = true;
            dgvIncid.Columns["_Periodo"].ReadOnly = true;
            dgvIncid.Columns["_FechaVencim"].ReadOnly = true;
            dgvIncid.Columns["_Cliente"].ReadOnly = true;
            dgvIncid.Columns["_NombreCliente"].ReadOnly = true;
            dgvIncid.Columns["_Mandato"].ReadOnly = true;
            dgvIncid.Columns["_TipoIncidencia"].ReadOnly = true;

            this.Text = "Incidencias detectadas durante la validación SEPA";
        }

        /// <summary>
        /// Returning true marks copy, paste and cut as handled, so no control on the form receives
        /// them; every other key goes on to the base handling.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)   //OVERRIDE PARA CAPTURAR EVENTOS DE TECLADO
        {
            switch (keyData)
            {
                case Keys.Control | Keys.C:
                case Keys.Control | Keys.V:
                case Keys.Control | Keys.X:
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Writes the checkbox state into every row's _Excluir cell, so unchecking also clears
        /// exclusions set one by one. The values reach the bound items, which ValidarContinuar
        /// reads.
        /// </summary>
        private void ewcheckboxExcluirTodas_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgvIncid.Rows)
            {
                row.Cells["_Excluir"].Value = ewcheckboxExcluirTodas.Checked;
            }
        }

        /// <summary>
        /// Fills the invoice button before it navigates; setting tlOk to false cancels the
        /// navigation. With no current row it returns without touching tlOk.
        /// </summary>
        private void btNavegarFactura1__Click_Before(object sender, ref bool tlOk)
        {
            if (dgvIncid.CurrentRow == null) return;

            var item = (MandatoIncidencia)dgvIncid.CurrentRow.DataBoundItem;
            if (_IncidenciasPagos)
            {
                this.btNavegarFactura1._TipoDocumentoGeneral = eTipoDocumentoGeneral.Compras;
                this.btNavegarFactura1._Proveedor = item._Cliente;
            }
            this.btNavegarFactura1._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            // When both series flags are set, the first two characters are the series and the rest
            // the number, e.g. "A 0012" gives _Letra "A " and _Numero "0012".
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")) && !string.IsNullOrWhiteSpace(item._Factura))
            {
                this.btNavegarFactura1._Letra = item._Factura.Substring(0, 2);
                this.btNavegarFactura1._Numero = item._Factura.Substring(2);
            }
            else
            {
                this.btNavegarFactura1._Numero = item._Factura;
            }

            if (ExisteFactura())
                tlOk = true;
            else
                tlOk = false;
        }

        /// <summary>
        /// Loads the invoice only to check that it exists, shows a message and returns false when
        /// _Load fails; _DescargarDatos runs whether or not loading worked. Purchase invoices are
        /// looked up by company, number and supplier; sales invoices by company, number and series.
        /// </summary>
        private bool ExisteFactura()
        {
            bool tlOk = true;
            if (_IncidenciasPagos)
            {
                var oDoc = new brinoria.docscompra.ewDocCompraFACTURA();
                if (!oDoc._Load(this.btNavegarFactura1._Empresa, this.btNavegarFactura1._Numero, this.btNavegarFactura1._Proveedor, "GESTION"))
                {
                    this._MessageBox("El nº de factura " + this.btNavegarFactura1._Numero.Trim() + " del proveedor " + this.btNavegarFactura1._Proveedor + " no ha sido entrada desde la gestión de compras." + Environment.NewLine + "No se puede visualizar la factura de compra.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    tlOk = false;
                }
                oDoc._DescargarDatos();
                oDoc = null;
            }
            else
            {
                var oDoc = new brinoria.docsven.obveVanFRA();
                string lcSerie = string.Empty;
                // The series is passed only under the same two flags used when the number was
                // split, otherwise it stays empty.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
                {
                    lcSerie = this.btNavegarFactura1._Letra;
                }

                if (!oDoc._Load(this.btNavegarFactura1._Empresa, this.btNavegarFactura1._Numero, lcSerie, "GESTION"))
                {
                    this._MessageBox("El nº de factura " + lcSerie + " " + this.btNavegarFactura1._Numero.Trim() + " no ha sido entrada desde la gestión de venta." + Environment.NewLine + "No se puede visualizar la factura de venta.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                    tlOk = false;
                }
                oDoc._DescargarDatos();
                oDoc = null;
            }
            return tlOk;
        }

        /// <summary>
        /// The consolidated-company check comes first, so it blocks even with no row selected. Rows
        /// without an invoice get a warning instead of a forecast window.
        /// </summary>
        private void btPrevisionCliente_Click(object sender, EventArgs e)
        {
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                this._MessageBox("En una empresa consolidada no se pueden consultar previsiones de cobro." + Environment.NewLine + Environment.NewLine + "Opción no disponible.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (dgvIncid.CurrentRow == null) return;

            var item = (MandatoIncidencia)dgvIncid.CurrentRow.DataBoundItem;
            if (!string.IsNullOrWhiteSpace(item._Factura))
            {
                if (!_IncidenciasPagos)
                {
                    var frm = new PrevisionCobro();
                    frm._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                    frm._Ejercicio = item._Periodo;
                    frm._Factura = item._Factura;
                    frm._Orden = item._Orden;
                    frm._Impagado = 0;
                    frm._Pendiente = 0;
                    frm._ForzarShowDialog = true;
                    frm._Show();
                }
                else
                {
                    // For payments the supplier comes from _Cliente and the receipt number from
                    // _Orden.
                    var frm = new brinoria.docscompra.PrevisionPago();
                    frm._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                    frm._Ejercicio = item._Periodo;
                    frm._Factura = item._Factura;
                    frm._Proveedor = item._Cliente;
                    frm._Numereb = item._Orden;
                    frm._Pendiente = 0;
                    frm._ForzarShowDialog = true;
                    frm._Show();
                }
            }
            else
            {
                this._MessageBox("No está situado sobre ningún registro de previsión de cobro.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Opens the customer record on its mandates page for the current row's _Cliente; a blank
        /// code does nothing. The form object is disposed when the using block ends.
        /// </summary>
        private void btNavigateMandato_Click(object sender, EventArgs e)
        {
            if (dgvIncid.CurrentRow == null) return;

            var item = (MandatoIncidencia)dgvIncid.CurrentRow.DataBoundItem;
            if (!string.IsNullOrWhiteSpace(item._Cliente))
            {
                using (var oClientes = new brinoria.cliente.Cliente())
                {
                    oClientes._Codigo = item._Cliente;
                    oClientes._TabSeleccionado = "tpCondiPago";
                    oClientes._SubPaginaSeleccion = "tabMandatos";
                    oClientes._Show();
                }
            }
        }

        /// <summary>
        /// Sales only, as Shown hides this button for payments. The cast expects _ObjetoAsociado to
        /// hold a remittance forecast line; any other object makes it throw InvalidCastException.
        /// </summary>
        private void ewbuttonAsignarMandato_Click(object sender, EventArgs e)
        {
            if (dgvIncid.CurrentRow == null) return;

            brinoria.contabilidad.RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea linea = (brinoria.contabilidad.RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea)((MandatoIncidencia)dgvIncid.CurrentRow.DataBoundItem)._ObjetoAsociado;
            using (var frmPrevi = new PrevisionCobro())
            {
                frmPrevi._Empresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
                frmPrevi._Ejercicio = linea._Periodo;
                frmPrevi._Factura = linea._Factura;
                frmPrevi._Cliente = linea._Cuenta;
                frmPrevi._Orden = linea._Orden;
                frmPrevi._Pendiente = (int)linea._Pendiente;
                // The forecast is loaded without being shown, only to read and change its mandate.
                frmPrevi._Load();

                // An existing mandate is replaced only if the user answers Yes; a forecast without
                // one goes straight on.
                if (!string.IsNullOrWhiteSpace(frmPrevi._Mandato) && _MessageBox("Esta previsión ya tiene mandato asignado."
                    + Environment.NewLine + "¿Desea asignarle el mandato vigente del cliente?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.No) == DialogResult.No)
                {
                    return;
                }

                bool tlMandatoMostrado = false;
                var lcMandato = "";
                // The current mandate is looked up for the forecast's bank number; a blank result
                // means nothing to assign and is reported, otherwise it is saved and success is
                // confirmed only when _Save returns true.
                lcMandato = frmPrevi._oCliente._Consultar_Mandato_Vigente(frmPrevi._Num_Banco, ref tlMandatoMostrado);
                if (string.IsNullOrWhiteSpace(lcMandato)) this._MessageBox("No se ha asignado ningún mandato.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);  
                if (!string.IsNullOrWhiteSpace(lcMandato))
                {
                    frmPrevi._Mandato = lcMandato;
                    if (frmPrevi._Save()) 
                        this._MessageBox("Se ha asignado el mandato.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
        }

        /// <summary>
        /// Runs after construction, once the caller has set the public fields, and lays out the
        /// form for the mode fixed by the constructor.
        /// </summary>
        private void frmIncid_Shown(object sender, EventArgs e)
        {
            ewbuttonVerFichero.Image = global::brinoria.images.Properties.Resources.open_folder_review_16;
            btImprimir1.Image = null;
            btImprimir1.TextAlign = ContentAlignment.MiddleCenter;

            if (PreValidate) // PreValidación
            {
                if (_IncidenciasPagos)
                {
                    dgvIncid.Columns["_Cliente"].HeaderText = "Proveedor";
                    dgvIncid.Columns["_NombreCliente"].HeaderText = "Nombre proveedor";
                    dgvIncid.Columns["_Mandato"].Visible = false;
                    btNavigateMandato.Visible = false;
                    ewbuttonAsignarMandato.Visible = false;
                }

                // These properties get generated columns too but have no header set in the
                // constructor and are kept out of view.
                dgvIncid.Columns["_Banco"].Visible = false;
                dgvIncid.Columns["_ObjetoAsociado"].Visible = false;
                dgvIncid.Columns["_TipoIncidencia"].Visible = false;

                // The post-increment gives consecutive positions 0 to 9; the mandate column takes
                // position 9 only for sales.
                int index = 0;
                dgvIncid.Columns["_Excluir"].DisplayIndex = index++;
                dgvIncid.Columns["_Image"].DisplayIndex = index++;
                dgvIncid.Columns["_Incidencia"].DisplayIndex = index++;
                dgvIncid.Columns["_Factura"].DisplayIndex = index++;
                dgvIncid.Columns["_Orden"].DisplayIndex = index++;
                dgvIncid.Columns["_Periodo"].DisplayIndex = index++;
                dgvIncid.Columns["_FechaVencim"].DisplayIndex = index++;
                dgvIncid.Columns["_Cliente"].DisplayIndex = index++;
                dgvIncid.Columns["_NombreCliente"].DisplayIndex = index++;
                if (!_IncidenciasPagos) dgvIncid.Columns["_Mandato"].DisplayIndex = index++;


                dgvIncid.Columns["_Excluir"].Width = 20;
                dgvIncid.Columns["_Image"].Width = 10;
                dgvIncid.Columns["_Incidencia"].Width = 130;
                dgvIncid.Columns["_Factura"].Width = 35;
                dgvIncid.Columns["_Orden"].Width = 20;
                dgvIncid.Columns["_Periodo"].Width = 30;
                dgvIncid.Columns["_FechaVencim"].Width = 30;
                dgvIncid.Columns["_Cliente"].Width = 40;
                if (!_IncidenciasPagos)
                {
                    dgvIncid.Columns["_NombreCliente"].Width = 80;
                    dgvIncid.Columns["_Mandato"].Width = 100;
                }
                else
                    dgvIncid.Columns["_NombreCliente"].Width = 180;

                // The icon is stored on the bound item and shown through the binding, while the
                // tooltip sits on the cell. Only Bloqueante gets the delete icon; every other type
                // gets the warning icon.
                foreach (DataGridViewRow row in dgvIncid.Rows)
                {
                    MandatoIncidencia obj = (MandatoIncidencia)row.DataBoundItem;
                    if (obj._TipoIncidencia == MandatoIncidencia.TipoIncidencia.Bloqueante)
                    {
                        obj._Image = global::brinoria.images.Properties.Resources.mant_delete_16;
                        row.Cells["_Image"].ToolTipText = "\u200BIncidencia grave que no permite generar el fichero. Debe solucionar o excluir este registro.";
                    }
                    else
                    {
                        obj._Image = global::brinoria.images.Properties.Resources.warning_16;
                        row.Cells["_Image"].ToolTipText = "Incidencia leve que permite generar el fichero, pero con incidencias.";
                    }
                }
            }
            else // POSTVALIDACIÓN
            {
                // These names are the columns built by the string-array constructor.
                dgvIncid.Columns["Fecha"].Width = 60;
                dgvIncid.Columns["Tipo"].Width = 30;
                dgvIncid.Columns["Opción"].Width = 60;
                dgvIncid.Columns["Descripción"].Width = 200;
                dgvIncid.Columns["Identificador"].Width = 160;

                // When the path does not point to an existing file, the text box and open button
                // are hidden and the label states that no file was generated.
                if (File.Exists(_FilePath))
                {
                    ewtextboxFichero.ReadOnly = true;
                    ewtextboxFichero.Text = _FilePath;
                }
                else
                {
                    ewtextboxFichero.Visible = false;
                    ewbuttonVerFichero.Visible = false;
                    ewlabelFicheroGenerado.Text = "No se ha generado el fichero SEPA.";
                }
                // Both panels sit at the same place in the bottom bar, so hiding one and showing
                // the other swaps the row actions for the file view. Only closing is left, as
                // accept is hidden.
                ewpanelAccesos.Visible = false;
                ewpanelFichero.Visible = true;
                btDocAceptar1.Visible = false;

                btDocCancelar1.Text = "&Cerrar";
            }

            btSalir1.Image = null;
        }

        /// <summary>
        /// Informative incidences never block. A blocking one without an invoice fails in the first
        /// pass even when excluded; a blocking one with invoice "F1" and _Excluir false fails in
        /// the second pass, and passes once it is excluded. An empty list returns true.
        /// </summary>
        private Boolean ValidarContinuar()
        {
            Boolean tlOk = true;

            // Las incidencias bloqueantes que NO TENGAN FACTURA no se pueden excluir.
            foreach (MandatoIncidencia item in Incidencias)
            {
                if (item._TipoIncidencia == MandatoIncidencia.TipoIncidencia.Bloqueante && string.IsNullOrWhiteSpace(item._Factura))
                {
                    _MessageBox("Existen incidencias graves que no permiten generar el fichero."
                        + Environment.NewLine + Environment.NewLine + "Debe solucionarlas para poder continuar con el proceso.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }
            // Todas las incidencias bloqueantes tienen que estar excluidas o solucionadas para continuar.
            foreach (MandatoIncidencia item in Incidencias)
            {
                if (item._TipoIncidencia == MandatoIncidencia.TipoIncidencia.Bloqueante && !item._Excluir)
                {
                    _MessageBox("Existen incidencias graves que no permiten generar el fichero."
                        + Environment.NewLine + Environment.NewLine + "Debe solucionarlas o excluirlas para poder continuar con el proceso.", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return false;
                }
            }

            return tlOk;
        }

        /// <summary>
        /// Outside prevalidation it closes with OK without any check.
        /// </summary>
        private void ewbuttonContinuar_Click(object sender, EventArgs e)
        {
            if (PreValidate && !ValidarContinuar())
                return;

            this.DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Clearing and restoring the current cell ends the edit, so a click on the exclusion
        /// checkbox is committed to the bound item at once instead of when the user leaves the
        /// cell.
        /// </summary>
        private void dgvIncid_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            DataGridViewCell cell = dgvIncid.CurrentCell;
            dgvIncid.CurrentCell = null;
            dgvIncid.CurrentCell = cell;
        }

        private void dgvIncid_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void btNavegarFactura1_TextChanged(object sender, EventArgs e)
        {
            // Puts the caption back whenever it is changed; the comparison stops the handler from
            // setting the text again when it is already right.
            if (btNavegarFactura1.Text != "Ver &factura")
            {
                btNavegarFactura1.Text = "Ver &factura";
            }
        }

        /// <summary>
        /// Opens the generated file with the program the shell associates with it; a blank path or
        /// a missing file does nothing.
        /// </summary>
        private void ewbuttonVerFichero_Click(object sender, EventArgs e)
        {
            string lcFile = ewtextboxFichero.Text;
            if (!string.IsNullOrWhiteSpace(lcFile) && File.Exists(lcFile))
            {
                Process.Start(lcFile);
            }
        }

        /// <summary>
        /// In postvalidation Incidencias is null, so printing is cancelled through tlOk. The table
        /// name must match the report name set on the button.
        /// </summary>
        private void btImprimir1__Click_Before(ref bool tlOk)
        {
            String lcInforme = "sepaincident";

            if (Incidencias == null)
            {
                tlOk = false;
                // Resetting DialogResult keeps the dialog open after the print click.
                this.DialogResult = DialogResult.None;
                return;
            }

            Object loPrint = ConverToDataTable();
            ((DataTable)loPrint).TableName = lcInforme;

            btImprimir1._Report = lcInforme;
            btImprimir1._TipoReport = brinoria.reports.Report.TipoReport.Informe;
            btImprimir1._DataTable = ((DataTable)loPrint);
            this.DialogResult = DialogResult.None;

        }

        /// <summary>
        /// Builds a flat table for the report: captions switch to supplier wording for payments,
        /// and the Mandato column exists only for sales. The string fields of each item must be
        /// non-null, as each one is trimmed.
        /// </summary>
        private DataTable ConverToDataTable()
        {

            DataTable dataTable = new DataTable();
            DataColumn col;

            col = new DataColumn("Excluir", typeof(System.Boolean));
            col.Caption = "Excluir";
            dataTable.Columns.Add(col);

            col = new DataColumn("TipoIncidencia", typeof(System.String));
            col.Caption = "Tipo incidencia";
            dataTable.Columns.Add(col);

            col = new DataColumn("Incidencia", typeof(System.String));
            col.Caption = "Incidencia";
            dataTable.Columns.Add(col);

            col = new DataColumn("Factura", typeof(System.String));
            col.Caption = "Factura";
            dataTable.Columns.Add(col);

            col = new DataColumn("Orden", typeof(System.Int32));
            col.Caption = "Orden";
            dataTable.Columns.Add(col);

            col = new DataColumn("Periodo", typeof(System.Int32));
            col.Caption = "Periodo";
            dataTable.Columns.Add(col);

            col = new DataColumn("FechaVencim", typeof(System.DateTime));
            col.Caption = "Fecha vencimiento";
            dataTable.Columns.Add(col);

            col = new DataColumn("Cliente", typeof(System.String));
            col.Caption = _IncidenciasPagos ? "Proveedor" : "Cliente";
            dataTable.Columns.Add(col);

            col = new DataColumn("NombreCliente", typeof(System.String));
            col.Caption = _IncidenciasPagos ? "Nombre proveedor" : "Nombre cliente";
            dataTable.Columns.Add(col);

            if(!_IncidenciasPagos)
            {
                col = new DataColumn("Mandato", typeof(System.String));
                col.Caption = "Mandato";
                dataTable.Columns.Add(col);
            }

            foreach (MandatoIncidencia item in Incidencias)
            {
                DataRow row = dataTable.NewRow();
                row["Excluir"] = item._Excluir;
                // Informativa maps to "Leve" and any other type to "Grave".
                row["TipoIncidencia"] = item._TipoIncidencia == MandatoIncidencia.TipoIncidencia.Informativa ? "Leve" : "Grave";
                row["Incidencia"] = item._Incidencia.Trim();
                row["Factura"] = item._Factura.Trim();
                row["Orden"] = item._Orden;
                row["Periodo"] = item._Periodo;
                row["FechaVencim"] = item._FechaVencim;
                row["Cliente"] = item._Cliente.Trim();
                row["NombreCliente"] = item._NombreCliente.Trim();
                if (!_IncidenciasPagos)
                {
                    row["Mandato"] = item._Mandato.Trim();
                }

                dataTable.Rows.Add(row);
            }

            return dataTable;
        }

        /// <summary>
        /// In prevalidation a failed check sets DialogResult to None so the dialog stays open;
        /// otherwise it closes with OK. In postvalidation this button is hidden.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            if (PreValidate && !ValidarContinuar())
            { 
                this.DialogResult = DialogResult.None;
            }
            else
            {
                this.DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
