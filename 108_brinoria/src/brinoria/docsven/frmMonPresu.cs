/*
 * Lists the assemblies ("montajes") of the sales quote passed to the constructor, and lets the
 * user tick which to print, open one in its own form, or print every ticked one. Load checks the
 * document and fills ldtMontajesPresup through Obtener_Montajes_Presupuesto. _PrepararFormulario
 * then binds that table to the grid and adds the "Sel" and "Montaje" columns, which every later
 * handler reads by name. The two checkboxes set or clear "Sel" on all rows. The print button's
 * before-click handler prints each ticked assembly itself, one report at a time.
 */
using System;
using System.Data;
using System.Windows.Forms;

using brinoria.docsven;
using brinoria.serie;
using brinoria.formul.Forms;
using brinoria.netvfp;
using brinoria.reports;
using brinoria.@global;
using brinoria.usuario;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.docsven {
    public partial class frmMonPresu : FormDialog {
        /// <summary>
        /// Query result bound to the grid; its "Montaje" column feeds the text column through
        /// DataPropertyName.
        /// </summary>
        private DataTable ldtMontajesPresup;

        /// <summary>
        /// Typed dynamic, so members such as _Numero, _Letra and _Cabecera._Fecha are resolved only
        /// at run time, and a missing member throws when it is reached.
        /// </summary>
        public dynamic _Documento {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        private object _oDocumento;

        /// <summary>
        /// Only stores the document; nothing is queried until Load.
        /// </summary>
        public frmMonPresu(obveVanPRESUP toDocumento) {
            InitializeComponent();

            _Pantalla = "MONPRESU";
            _Documento = toDocumento;
        }

        private DataTable Obtener_Montajes_Presupuesto() {
            DataTable ldtRetorno = new DataTable();

            // The company comes from the global variable wc_empresa; the document supplies the
            // other three keys.
            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            string lcTipoPresu = "";
            string lcNumeroPresu = "";
            string lcEjerPresu = "";

            lcTipoPresu = _Documento._Numero;
            lcNumeroPresu = _Documento._Letra;
            // The exercise is the year of the header date; the cast throws if _Fecha is not a
            // DateTime.
            lcEjerPresu = Convert.ToString(((DateTime)_Documento._Cabecera._Fecha).Year);

            Montaje loMontaje = new Montaje();

            // The query fills ldtRetorno through the ref parameter, so a fresh empty table is
            // returned if it adds nothing.
            loMontaje._ConsultarMontajesPresupuesto(lcEmpresa, lcTipoPresu, lcNumeroPresu, lcEjerPresu, ref ldtRetorno);

            return ldtRetorno;
        }

        private void frmMonPresu_Load(object sender, EventArgs e) {
            // Warns and closes the form without running the query below.
            if (_Documento == null || string.IsNullOrWhiteSpace(_Documento._Numero)) {
                _MessageBox("Para acceder a la pantalla de consulta de montajes debe hacerse desde un presupuesto de venta.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                this.Close();
                return;
            }

            // Must run before _PrepararFormulario, which binds this table to the grid.
            ldtMontajesPresup = Obtener_Montajes_Presupuesto();

            // An empty result only warns; the form is still prepared, and _PrepararFormulario then
            // disables printing.
            if (ldtMontajesPresup.Rows.Count == 0) {
                _MessageBox("No se han detectado montajes en el presupuesto.", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            _PrepararFormulario();
        }

        private void _PrepararFormulario() {
            btMontaje._Tooltip = "Consulta de montajes";

            // Ocultamos los botones aceptar y cancelar de la base, en su lugar usamos Imprimir y Salir
            btDocAceptar1.Visible = false;
            btDocCancelar1.Visible = false;

            // Botón montajes
            btMontaje.Image = brinoria.images.Properties.Resources.doc_navigate;
            btMontaje.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btMontaje.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btMontaje.TextImageRelation = TextImageRelation.ImageBeforeText;

            // Botón imprimir
            btImprimir1.Image = brinoria.images.Properties.Resources.imprimir;
            btImprimir1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btImprimir1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btImprimir1.TextImageRelation = TextImageRelation.ImageBeforeText;

            // Botón salir
            btSalir.Image = brinoria.images.Properties.Resources.salir;
            btSalir.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            btSalir.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            btSalir.TextImageRelation = TextImageRelation.ImageBeforeText;


            // With auto-generation off, only the two columns added below appear, whatever else the
            // query returns.
            ewgridMontajes.AutoGenerateColumns = false;
            ewgridMontajes.DataSource = ldtMontajesPresup;

            // Añadir columna checkbox
            ewDataGridViewCheckBoxColumn ldgCheck = new ewDataGridViewCheckBoxColumn();
            ldgCheck.Name = "Sel";
            ldgCheck.HeaderText = "Sel.";
            ldgCheck.ValueType = typeof(Boolean);
            ldgCheck.Visible = true;
            ldgCheck._NoParar = false;
            ldgCheck.Width = 40;
            ewgridMontajes.Columns.Add(ldgCheck);

            // Añadir columna montajes
            ewDataGridViewTextBoxColumn ldgTexto = new ewDataGridViewTextBoxColumn();
            ldgTexto.Name = "Montaje";
            ldgTexto.HeaderText = "Montaje";
            ldgTexto.ValueType = typeof(string);
            // The text column fills the rest of the grid: with the designer width of 364 and the
            // 40-wide check column it gets 321.
            ldgTexto.Width = ewgridMontajes.Width - ldgCheck.Width - 3;
            ldgTexto.Visible = true;
            ldgTexto._NoParar = true;
            ldgTexto.ReadOnly = true;
            ldgTexto.DataPropertyName = "Montaje";
            ewgridMontajes.Columns.Add(ldgTexto);

            foreach (DataGridViewRow lDgvFilaAux in ewgridMontajes.Rows) {
                lDgvFilaAux.Cells["Sel"].Value = true;
            }
            ewchkMarcar.Checked = true;

            // With no rows there is nothing to print or tick.
            if (ewgridMontajes.Rows.Count == 0) {
                btImprimir1.Enabled = false;
                ewgridMontajes.Columns["Sel"].ReadOnly = true;
            }
        }

        private void ewchkMarcar_Click(object sender, EventArgs e) {
            // Acts only when the box becomes checked; unchecking it leaves the rows as they are.
            // Checking one box unchecks the other, so at most one shows as checked.
            if ((sender as ewcheckbox).Checked) {
                foreach (DataGridViewRow lDgvFilaAux in ewgridMontajes.Rows) {
                    lDgvFilaAux.Cells["Sel"].Value = true;
                }
                ewchkDesmarcar.Checked = false;
            }
        }

        private void ewchkDesMarcar_Click(object sender, EventArgs e) {
            if ((sender as ewcheckbox).Checked) {
                foreach (DataGridViewRow lDgvFilaAux in ewgridMontajes.Rows) {
                    lDgvFilaAux.Cells["Sel"].Value = false;
                }
                ewchkMarcar.Checked = false;
            }
        }

        private void btMontaje_Click(object sender, EventArgs e) {
            // CurrentRow is null when the grid is empty or has no current cell, and then nothing
            // opens.
            if (ewgridMontajes.CurrentRow != null) {
                // Same trim and pad to 15 characters as in printing, so "M12" is passed as "M12"
                // followed by 12 spaces.
                string lcNumeroMontaje = Convert.ToString(ewgridMontajes.CurrentRow.Cells["Montaje"].Value).Trim().PadRight(15, ' ');

                object[] loParametros = { lcNumeroMontaje };
                // Opens the "MONTAJES" form with the padded assembly number as its only parameter
                // and this form as owner.
                NETVFP._Abrir_Formulario_VFP("MONTAJES", loParametros, this.FindForm());
            }
        }

        private void btImprimir1__Click_Before(ref bool tlOk) {
            Boolean ldHayMontajesSeleccionados = false;

            // Obtener los montajes seleccionados
            foreach (DataGridViewRow ldgvFila in ewgridMontajes.Rows) {
                // Convert.ToBoolean turns a null cell into false, so a row never ticked counts as
                // not selected.
                if (Convert.ToBoolean(ldgvFila.Cells["Sel"].Value) == true) {
                    ldHayMontajesSeleccionados = true;
                    break;
                }
            }

            // Only warns: the print loop below then finds no ticked row, so no printer dialog
            // opens and nothing prints.
            if (ldHayMontajesSeleccionados == false) {
                _MessageBox("No ha seleccionado ningún montaje a imprimir.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }

            string lcEjercicio = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
            bool ldTorbetro = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro"));
            string lcMontaje = "";
            bool llSerieMultiArticulo = true;
            // The user "SUPERVISOR" always gets montaje1.report; any other user gets it only when
            // special option "0006" is true, otherwise montaje2.report.
            if (Usuario._This._Codigo.Trim().ToUpper() != "SUPERVISOR") {
                llSerieMultiArticulo = Usuario._This._Opcesp("0006");
            }

            btImprimir1._DataTable = null;
            btImprimir1._Report = llSerieMultiArticulo ? "montaje1.report" : "montaje2.report";
            btImprimir1._TipoReport = Report.TipoReport.Informe;
            btImprimir1._Title = "Gestión de montajes";
            btImprimir1._FieldNameOnAutosizeForze = "producto";
            // Both buttons stay disabled while printing runs and are re-enabled after the loop,
            // whether it finishes or breaks.
            btImprimir1.Enabled = false;
            btSalir.Enabled = false;

            // Recorrer el grid imprimiendo los montajes seleccionados
            int liImpresiones = 0;
            foreach (DataGridViewRow ldgvFila in ewgridMontajes.Rows) {
                if (Convert.ToBoolean(ldgvFila.Cells["Sel"].Value) == true) {
                    liImpresiones++;

                    // Solicitar la impresora únicamente en la primera impresión
                    if (liImpresiones == 1) {
                        // The printer is asked for once, on the first ticked row, and is reused
                        // for the rest. Cancelling ends the loop before anything prints.
                        PrintDialog loImpresora = new PrintDialog();
                        if (loImpresora.ShowDialog() != DialogResult.OK) {
                            break;
                        }
                        btImprimir1._Printer = loImpresora.PrinterSettings.PrinterName;
                    }

                    lcMontaje = Convert.ToString(ldgvFila.Cells["Montaje"].Value).Trim().PadRight(15, ' ');

                    // Each assembly is loaded by its padded number so its fields and series can be
                    // read.
                    Montaje loMontaje = new Montaje(lcMontaje, null);
                    DataTable ldtRetornoSeries = new DataTable();

                    loMontaje._ConsultarSeriesMontaje(ref ldtRetornoSeries);
                    // An assembly with no series is skipped with a warning, and printing goes on
                    // with the next one.
                    if (ldtRetornoSeries.Rows.Count == 0) {
                        _MessageBox("No se ha hallado detalle de series/artículos a imprimir para el montaje " + lcMontaje.Trim(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    } else {
                        btImprimir1._DataTable = ldtRetornoSeries;

                        // Cleared for each assembly because Dictionary.Add throws on a key already
                        // present from the previous print.
                        btImprimir1._Filtros.Clear();
                        btImprimir1._Filtros.Add("Ejercicio", lcEjercicio);
                        btImprimir1._Filtros.Add("Modelo", lcMontaje);
                        btImprimir1._Filtros.Add("Definicion", Convert.ToString(loMontaje._Campo("definicion")));
                        // The assembly date is passed as text in day/month/four-digit-year form.
                        btImprimir1._Filtros.Add("FechaMont", Convert.ToDateTime(loMontaje._Campo("montaje")).ToString("dd/MM/yyyy"));
                        btImprimir1._Filtros.Add("Coste", Convert.ToDecimal(loMontaje._Campo("coste")));

                        brinoria.cliente.Cliente loCliente = new brinoria.cliente.Cliente(Convert.ToString(loMontaje._Campo("cliente")));
                        // With wl_torbetro set, the customer is shown by its ERP code instead of its
                        // own code, as "code - name".
                        btImprimir1._Filtros.Add("Cliente", String.Format("{0} - {1}", ldTorbetro == true ? loCliente._ClienteERP : loCliente._Codigo, loCliente._Nombre));

                        btImprimir1._Print("");
                        // Pauses the UI thread for half a second after each report before the next
                        // one.
                        System.Threading.Thread.Sleep(500);
                    }
                }
            }

            btImprimir1.Enabled = true;
            btSalir.Enabled = true;
            // Set on every path through the handler, including no selection, a cancelled printer
            // dialog and skipped assemblies.
            tlOk = false;
        }

    }
}
