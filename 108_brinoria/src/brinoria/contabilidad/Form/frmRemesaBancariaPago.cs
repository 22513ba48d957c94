/*
 * Windows Forms screen for a payment bank remittance, built on frmRemesaBancaria, with a SEPA
 * scheme combo bound to the document's _nEsquemaSepa and handlers on the grid of forecast lines.
 * F4 on the invoice or order column opens the forecast search, filters what the user picks and
 * adds the rest through the remittance. Any forecasts that could not be added are listed in a
 * read-only chooser that opens each picked one. F5 on the same columns passes the current line's
 * composite key to the maintenance button. Both constructors run InitializeComponent before the
 * document setup, and binding is skipped in design mode or when not running as the executable.
 */
using brinoria.botones;
using brinoria.contabilidad.Form;
using brinoria.docscompra;
using brinoria.enumerations;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.objetos.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static brinoria.objetos.UserControls.Mantegrid;

namespace brinoria.contabilidad.Form
{
    /// <summary>
    /// Payment variant of the remittance form; every document access in this class goes through
    /// _oRemesa as a RemesaBancariaPago.
    /// </summary>
    public class frmRemesaBancariaPago : frmRemesaBancaria
    {
        private IContainer components;
        /// <summary>
        /// Casts Documento on each access, so a form built with an IRemesaBancaria of another
        /// concrete type throws InvalidCastException on first use.
        /// </summary>
        private RemesaBancariaPago _oRemesa => (RemesaBancariaPago)Documento;
        /// <summary>
        /// Created in InitializeComponent, added to ewPanelContenido and bound in _Binding from its
        /// _CodigoSEPA property to the document's _nEsquemaSepa.
        /// </summary>
        private docscompra.UserControls.ewComboEsquemaSEPAPagos ewcomboboxTipoEsquemaSepa;

        /// <summary>
        /// Starts a new, empty payment remittance; the controls must exist before
        /// ajustesVisualesFormulario renames the form and reorders the tab stops.
        /// </summary>
        public frmRemesaBancariaPago()
        {
            InitializeComponent();
            _Pantalla = "REM_PAGO";
            ajustesVisualesFormulario();
            // Runtime-only setup; in the designer the form is built with no document and no
            // bindings.
            if (!DesignMode && EW_GLOBAL._EsEjecutable)
            {
                this._Constructor_Base(new RemesaBancariaPago());
                // Runs after _Constructor_Base has received the document and before _Binding, so
                // the grid is attached before the bindings are created.
                _oDocumento._Set_GridDetalleRemesaPrevisiones(mantegridLinies);
                _Binding();
            }
        }

        /// <summary>
        /// Same sequence as the default constructor, but it opens the given remittance instead of a
        /// new one.
        /// </summary>
        public frmRemesaBancariaPago(IRemesaBancaria documento)
        {
            InitializeComponent();
            _Pantalla = "REM_PAGO";
            ajustesVisualesFormulario();
            if (!DesignMode && EW_GLOBAL._EsEjecutable)
            {
                this._Constructor_Base(documento);
                _oDocumento._Set_GridDetalleRemesaPrevisiones(mantegridLinies);
                _Binding();
            }
        }

        /// <summary>
        /// Can run more than once: the first call adds the binding with formatting enabled, and
        /// later calls only refresh the combo from the document through ReadValue on its first
        /// binding.
        /// </summary>
        protected override void _Binding()
        {
            if (DesignMode || !EW_GLOBAL._EsEjecutable) { return; }

            base._Binding();

            // The name indexer of DataBindings returns null when no binding exists for that
            // property, which marks the first call.
            if (this.ewcomboboxTipoEsquemaSepa.DataBindings["_CodigoSEPA"] != null)
            {
                this.ewcomboboxTipoEsquemaSepa.DataBindings[0].ReadValue();
            }
            else
            {
                this.ewcomboboxTipoEsquemaSepa.DataBindings.Add("_CodigoSEPA", this.Documento, "_nEsquemaSepa", true);
            }
        }

        /// <summary>
        /// The scheme can change only while the form is unlocked and the grid is still empty. For
        /// example, with 3 lines the combo stays disabled, which keeps the scheme that the F4
        /// negative-amount check used when those lines were added.
        /// </summary>
        protected override void _Bloquear_Controles()
        {
            bool lbBloquearControles = this.obtenerBloquearControles();
            ewcomboboxTipoEsquemaSepa.Enabled = !lbBloquearControles && mantegridLinies._Grid.Rows.Count == 0;
            base._Bloquear_Controles();
        }

        protected override void _SubscripcionEventos()
        {
            base._SubscripcionEventos();

            // Subscribed here rather than in the designer code, so the handler only exists on
            // runtime forms where the base calls this method.
            this.ewcomboboxTipoEsquemaSepa.Enter += new System.EventHandler(this.ewcomboboxTipoEsquemaSepa_Enter);
        }

        protected override void _SubscripcionEventosMantegrid()
        {
            // The grid handlers depend on a loaded document, so nothing is attached in the
            // designer.
            if (DesignMode || !EW_GLOBAL._EsEjecutable) { return; }

            base._SubscripcionEventosMantegrid();

            this.mantegridLinies._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(this.mantegridLinies__Row_Delete_Before);
            this.mantegridLinies._F4_BeforeClick += new Mantegrid._F4_BeforeClick_Handler(this.mantegrid__F4_BeforeClick);
            this.mantegridLinies._F5_BeforeClick += new Mantegrid._F5_BeforeClick_Handler(this.mantegrid__F5_BeforeClick);
        }
        /// <summary>
        /// Printing needs both a remittance number and at least one forecast; each missing piece
        /// stops with its own message before the base print runs.
        /// </summary>
        protected override void _Imprimir()
        {
            if (string.IsNullOrWhiteSpace(_oRemesa._Numero))
            {
                FUNCTIONS._MessageBox("No tiene cargada ninguna remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
                return;
            }

            if (_Documento._Documento_Vacio())
            {
                FUNCTIONS._MessageBox("No hay previsiones declaradas en la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
                return;
            }

            base._Imprimir();
        }

        protected override void ajustesVisualesFormulario()
        {
            base.ajustesVisualesFormulario();
            this.Text = "Remesa bancaria de pago";

            // Runs after the base adjustments so these indexes override any tab order the base
            // sets.
            ajustarOrdenTabulacion();
        }

        /// <summary>
        /// Acts only while a record is shown, it has no lines and automatic numbering is on.
        /// Clearing _lNumeroAutomatico before sending the keys makes this fire once until that flag
        /// is set again.
        /// </summary>
        private void ewcomboboxTipoEsquemaSepa_Enter(object sender, System.EventArgs e)
        {
            if (_oRemesa._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro && _oRemesa._NumeroLiniasRemesa == 0 && _lNumeroAutomatico == true)
            {
                _lNumeroAutomatico = false;
                // En este punto estoy en el campo del tipo de remesa y salgo de él para precisamente bloquear el
                // campo del número, por tanto si me voy al TAB-1 dejaría editar el campo
                SendKeys.Send("+{TAB}");
            }
        }

        /// <summary>
        /// Confirmation is asked only for complete lines, meaning an invoice, a non-zero order and
        /// an account. Incomplete rows are deleted without a prompt, and the dialog defaults to No
        /// so Enter keeps the line.
        /// </summary>
        private void mantegridLinies__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            if (tdgvRowDelete == null) { return; }

            // The row must be bound to an IRemesaBancariaLineaPrevision; another bound type makes
            // this cast throw.
            IRemesaBancariaLineaPrevision loLinea = (IRemesaBancariaLineaPrevision)tdgvRowDelete.DataBoundItem;

            if (!string.IsNullOrWhiteSpace(loLinea._Factura) && loLinea._Orden != 0 && !string.IsNullOrWhiteSpace(loLinea._Cuenta))
            {
                DialogResult loDlgRes = _MessageBox("¿Seguro que desea eliminar la previsión de pago seleccionada de la remesa?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                tlOk = (loDlgRes == DialogResult.Yes);
            }
            else
            {
                tlOk = true;
            }
        }

        /// <summary>
        /// Projects the rejected forecasts into a DataTable with lower-case column names that the
        /// loop below reads back, then lets the user open them one at a time.
        /// </summary>
        private void mostrarPrevPagoNoAnadidas(List<PrevisionPago> tlstPrevPagoNoAnadidas)
        {
            var vDataTable = tlstPrevPagoNoAnadidas.AsEnumerable().Select(a => new
            {
                proveedor = a._Proveedor,
                fecha_emision = a._Fecha_Emision,
                factura = a._Factura,
                numereb = a._Numereb,
                fecha_vencim = a._Fecha_Vencim,
                importe = a._Importe,
                ejercicio = a._Ejercicio,
                pendiente = a._Pendiente,
                empresa = a._Empresa
            }).__CopyToDataTable();
            // The hidden columns stay in the table because opening a forecast needs the company
            // and the pending value from the selected row.
            vDataTable.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
            vDataTable.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);

            Seleccionar frmSel = new Seleccionar();
            frmSel._Boto_Aceptar = true;
            frmSel.MinimumSize = new Size(400, 250);
            // Height may grow with the rows, up to the screen height minus 100 pixels.
            frmSel.MaximumSize = new Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
            frmSel._Ajustar_Alto_A_Registros = true;
            frmSel._HeightMin = 250;
            frmSel._Texto_Cancelar = "Salir";
            frmSel._ReadOnly = true;
            frmSel._Solo_lectura = true;
            frmSel._Redimensionable = false;
            frmSel._MultipleSeleccion = true;
            frmSel._Titulo = "Previsiones de pago no añadidas a la remesa";
            frmSel._Texto_Aceptar = "Ver previsión";
            frmSel._DataTable = vDataTable;

            // The dialog is shown again after each forecast is opened, so the user can open
            // several in turn.
            bool blFinalizar = false;

            do
            {
                frmSel._ShowDialog();

                // Ends the loop on Salir, on closing, or on OK with no row selected.
                if (DialogResult.OK == frmSel.DialogResult && frmSel._DataRowSelect != null)
                {
                    string lcEmpresa = Convert.ToString(frmSel._DataRowSelect["empresa"]);
                    // Convert.ToInt32 turns a DBNull cell into an exception, so these columns must
                    // hold values in every row.
                    int lnPeriodo = Convert.ToInt32(frmSel._DataRowSelect["ejercicio"]);
                    string lcProveedor = Convert.ToString(frmSel._DataRowSelect["proveedor"]);
                    string lcFactura = Convert.ToString(frmSel._DataRowSelect["factura"]);
                    int lnOrden = Convert.ToInt32(frmSel._DataRowSelect["numereb"]);
                    int lnPendiente = Convert.ToInt32(frmSel._DataRowSelect["pendiente"]);

                    // Rows without an invoice or with period 0 are skipped, and the chooser
                    // reopens.
                    if (!string.IsNullOrWhiteSpace(lcFactura) && lnPeriodo != 0)
                    {
                        presentarPrevisionPago(lcEmpresa, lnPeriodo, lcProveedor, lcFactura, lnOrden, lnPendiente);
                    }
                }
                else
                {
                    blFinalizar = true;
                }

            } while (!blFinalizar);
        }

        /// <summary>
        /// Opens one payment forecast from its key. It does nothing when the invoice or the
        /// supplier is blank.
        /// </summary>
        private void presentarPrevisionPago(string tcEmpresa, int tnEjercicio, string tcProveedor, string tcFactura, int tnOrden, int tnPendiente)
        {
            if (string.IsNullOrWhiteSpace(tcFactura) || string.IsNullOrWhiteSpace(tcProveedor)) { return; }

            // No lo instanciamos sin más con frmPrevisionPago loForm = new frmPrevisionPago() porque siempre que instanciemos
            // el formulario de previsiones con este constructor, se va a ir a la _CargarRegistro
            PrevisionPago loPrev = new PrevisionPago()
            {
                _Empresa = tcEmpresa,
                _Ejercicio = tnEjercicio,
                _Proveedor = tcProveedor,
                _Factura = tcFactura,
                _Numereb = tnOrden,
                _Pendiente = tnPendiente,
            };

            // The key fields set in the initializer above must be in place before _Load runs.
            loPrev._Load();
            // Set before _Show so the forecast opens modally and the chooser loop waits for it to
            // close.
            loPrev._ForzarShowDialog = true;
            loPrev._Show();
        }

        /// <summary>
        /// Handles F4 only on the _Factura and _Orden columns. Every path inside that branch sets
        /// toBrowser to null so the default browser does not open, while other columns keep it.
        /// </summary>
        private void mantegrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            if (sender != null && sender is Mantegrid)
            {
                Mantegrid curMantegrid = sender as Mantegrid;
                int columnIndex = (sender as Mantegrid)._CurrentCel.ColumnIndex;
                int nColumnIndexPrevision = curMantegrid._Grid.Columns.IndexOf(curMantegrid._Grid.Columns["_Factura"]);
                int nColumnIndexOrden = curMantegrid._Grid.Columns.IndexOf(curMantegrid._Grid.Columns["_Orden"]);

                if (columnIndex == nColumnIndexPrevision || columnIndex == nColumnIndexOrden)
                {
                    // Search mode for remittances, preset to the remittance's current SEPA scheme.
                    frmPrevisionPago loForm = new frmPrevisionPago();
                    loForm._TipoFormBusqueda = TipoBusquedaPrevisiones.Remesas;
                    loForm._TipoEsquemaSepaDefecto = _oRemesa._EsquemaSepa;
                    loForm._ShowDialog();

                    // A null list means the search closed without a selection.
                    if (loForm.lstSeleccionadas == null)
                    {
                        toBrowser = null;
                        return;
                    }

                    List<PrevisionPago> lstPrevisiones = loForm.lstSeleccionadas;
                    // Si el tipo de esquema SEPA no es '0' y nos entra alguna seleccionada que sea de menos, damos un error:
                    // no se pueden añadir previsiones de menos con este tipo de esquema.
                    if ((_oRemesa._EsquemaSepa != 0) && lstPrevisiones.Where(x => x._Importe < 0).Count() > 0)
                    {
                        // The whole selection is rejected, not just the negative rows. For
                        // example, scheme 1 with amounts 100 and -20 adds nothing.
                        FUNCTIONS._MessageBox("No es posible incluir previsiones con signo negativo en los ficheros SEPA, utilice el tipo " +
                            "de esquema 'Ninguno' para gestionar remesas sin fichero para gestión interna.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);
                        toBrowser = null;
                        return;
                    }

                    // Si hay facturas con una divisa diferente a la de la empresa, le preguntamos si quiere cargarlas
                    List<PrevisionPago> lstPrevisionesDivDiferente = lstPrevisiones
                        .Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Numereb != 0 && !string.IsNullOrWhiteSpace(x._Proveedor) && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa != _cMonedaEmpresa).ToList();

                    // Counts only complete forecasts (invoice, non-zero receipt, supplier) whose
                    // currency is set and differs from _cMonedaEmpresa.
                    if (lstPrevisionesDivDiferente != null && lstPrevisionesDivDiferente.Count > 0)
                    {
                        if (FUNCTIONS._MessageBox("Existen previsiones de pago seleccionadas con divisa diferente a la de la empresa." + Environment.NewLine + Environment.NewLine
                            + "Si contabiliza la remesa, con estas previsiones no se generará ningún asiento por diferencia de cambio." + Environment.NewLine + Environment.NewLine + "¿Desea incluir las previsiones de diferente divisa en la remesa?",
                            "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2, null) == DialogResult.No)
                        {
                            // Answering No keeps only complete forecasts in the company currency,
                            // so ones with a blank currency are dropped too. With company EUR and
                            // picks A(EUR), B(USD) and C(no currency), only A remains.
                            lstPrevisiones = lstPrevisiones
                                .Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Numereb != 0 && !string.IsNullOrWhiteSpace(x._Proveedor) && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa == _cMonedaEmpresa).ToList();
                        }
                    }

                    // Ahora comprobamos el crédito de la entidad, pero no mostraremos mensajes de excedido ni etc, simplemente volverá
                    // false y salimos de la F4
                    if (!_oRemesa._RevisarCreditoEntidad(lstPrevisiones.Sum(x => x._Importe), false))
                    {
                        // Reached when the entity's credit does not admit the summed amounts left
                        // after filtering, for example 100 + 250 checked as 350; nothing is added.
                        toBrowser = null;
                        return;
                    }

                    List<PrevisionPago> lstPrevisionesNoAnadidas = null;
                    bool lbResultado = _oRemesa._AddPrevisiones(lstPrevisiones, out lstPrevisionesNoAnadidas, false);

                    if (!lbResultado)
                    {
                        string lcMensaje = "";
                        // Prefers the remittance's own error text and falls back to a generic
                        // message.
                        if (!string.IsNullOrWhiteSpace(_oRemesa._Error_Message))
                        {
                            lcMensaje = _oRemesa._Error_Message;
                        }
                        else
                        {
                            lcMensaje = "No se han podido añadir correctamente las previsiones de pago a la remesa.";
                        }
                        FUNCTIONS._MessageBox(lcMensaje, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, null);

                    }
                    else
                    {
                        // Partial success: the added forecasts stay in the remittance, and the
                        // rejected ones are listed for review.
                        if (lstPrevisionesNoAnadidas.Count > 0)
                        {
                            FUNCTIONS._MessageBox("Algunas de las previsiones de pago seleccionadas no se han añadido a la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, null);
                            mostrarPrevPagoNoAnadidas(lstPrevisionesNoAnadidas);
                        }
                        SendKeys.Send("{ENTER}");
                    }

                    // The forecasts are already handled here, so the base browser must not open
                    // afterwards.
                    toBrowser = null;
                }
            }
        }

        /// <summary>
        /// On _Factura or _Orden, builds the key "empresa|periodo|cuenta|factura|orden|pendiente"
        /// from the current line, for example "E1|5|400001|F12|2|0", and tells the button not to
        /// capture its own code. Other columns clear both fields.
        /// </summary>
        private void mantegrid__F5_BeforeClick(object sender, ref btMante toMante)
        {
            if (sender != null && sender is Mantegrid)
            {
                Mantegrid curMantegrid = sender as Mantegrid;
                int columnIndex = (sender as Mantegrid)._CurrentCel.ColumnIndex;
                int nColumnIndexPrevision = curMantegrid._Grid.Columns.IndexOf(curMantegrid._Grid.Columns["_Factura"]);
                int nColumnIndexOrden = curMantegrid._Grid.Columns.IndexOf(curMantegrid._Grid.Columns["_Orden"]);

                if (columnIndex == nColumnIndexPrevision || columnIndex == nColumnIndexOrden)
                {
                    // The current row must be bound to RemesaBancariaDetallePrevis.Linea; another
                    // bound type makes this cast throw.
                    var loLinRemesa = (RemesaBancariaPago.RemesaBancariaDetallePrevis.Linea)curMantegrid._Grid.CurrentRow.DataBoundItem;
                    toMante._Codigo = loLinRemesa._Empresa + "|" + loLinRemesa._Periodo.ToString() + "|" + loLinRemesa._Cuenta + "|" + loLinRemesa._Factura + "|" + loLinRemesa._Orden.ToString() + "|" + loLinRemesa._Pendiente.ToString();
                    toMante._F5NoCaptarCodigo = true;
                }
                else
                {
                    toMante._Codigo = null;
                    toMante._F5NoCaptarCodigo = false;
                }
            }
        }

        private void ajustarOrdenTabulacion()
        {
            // Puts number, date, SEPA scheme and bank first, in that order.
            this.ewtextboxNumero.TabIndex = 0;
            this.txtFecha.TabIndex = 1;
            this.ewcomboboxTipoEsquemaSepa.TabIndex = 2;
            this.txtBanco.TabIndex = 3;
        }

        #region Metodos Publicos

        /// <summary>
        /// After the base refresh, focus returns to the grid with the current cell in column 4.
        /// This assumes the grid has at least five columns.
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();

            this.mantegridLinies._Grid.Focus();
            if (this.mantegridLinies._Grid.Rows.Count > 0)
            {
                // With no current cell, or one still at the initial (0,0), it moves to (4,0).
                // Otherwise the row is kept, so (1,3) becomes (4,3).
                if (this.mantegridLinies._Grid.CurrentCell == null ||
                     (this.mantegridLinies._Grid.CurrentCell.ColumnIndex == 0 && this.mantegridLinies._Grid.CurrentCell.RowIndex == 0))
                {
                    this.mantegridLinies._Grid.CurrentCell = this.mantegridLinies._Grid[4, 0];
                }
                else
                {
                    this.mantegridLinies._Grid.CurrentCell = this.mantegridLinies._Grid[4, this.mantegridLinies._Grid.CurrentCell.RowIndex];
                }
            }
        }

        #endregion Metodos Publicos

        #region Codigo generado por el W.F.D.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on explicit disposal and only when one was
            // created.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base disposes the inherited controls and the rest of the form.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRemesaBancariaPago));
            this.ewcomboboxTipoEsquemaSepa = new brinoria.docscompra.UserControls.ewComboEsquemaSEPAPagos();
            this.ewPanelBorderCabecera._Panel.SuspendLayout();
            this.ewPanelContenido.SuspendLayout();
            this.ewpanelLineas.SuspendLayout();
            this.ewpanelLineasInterior.SuspendLayout();
            this.ewpanelCabecera.SuspendLayout();
            this.ewtabcontrolLineas.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // ewtextboxNumero
            // 
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.ewtextboxNumero._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // txtBanco
            // 
            this.txtBanco._Browser_Usar_Extensiones = brinoria.enumerations.eUsarExtensionesBrowser.Default;
            // 
            // ewlblRemesaContabilizadEn
            // 
            this.ewlblRemesaContabilizadEn._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            // 
            // ewlblPrevPaga2
            // 
            this.ewlblPrevPaga2._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(127)))), ((int)(((byte)(100)))));
            // 
            // btNuevo
            // 
            this.btNuevo._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btNuevo._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.White;
            this.btNuevo._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.Black;
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btNuevo._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btNuevo.FlatAppearance.BorderSize = 0;
            // 
            // btBorrar
            // 
            this.btBorrar._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btBorrar._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btBorrar.FlatAppearance.BorderSize = 0;
            // 
            // btImprimir
            // 
            this.btImprimir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btImprimir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btImprimir.FlatAppearance.BorderSize = 0;
            // 
            // btSalir
            // 
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir.FlatAppearance.BorderSize = 0;
            // 
            // ewPanelBorderCabecera
            // 
            this.ewPanelBorderCabecera.TabIndex = 0;
            // 
            // ewPanelContenido
            // 
            this.ewPanelContenido.Controls.Add(this.ewcomboboxTipoEsquemaSepa);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtBanco, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblCuentaBancaria, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblTipoEsquemaSepa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewtextboxNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumero, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblIRem, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblPrevPaga, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblRemesaContabilizadEn, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlblNumElementosRemesa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewLblImporteTotalRemesa, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewlabelFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.txtFecha, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.lbEnUso, 0);
            this.ewPanelContenido.Controls.SetChildIndex(this.ewcomboboxTipoEsquemaSepa, 0);
            // 
            // mantegridLinies
            // 
            this.mantegridLinies.TabIndex = 0;
            // 
            // ewpanelLineas
            // 
            this.ewpanelLineas.TabIndex = 1;
            this.ewpanelLineas.TabStop = true;
            // 
            // ewpanelLineasInterior
            // 
            this.ewpanelLineasInterior.TabIndex = 0;
            this.ewpanelLineasInterior.TabStop = true;
            // 
            // ewtabcontrolLineas
            // 
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewtabcontrolLineas._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            // 
            // ewcomboboxTipoEsquemaSepa
            // 
            this.ewcomboboxTipoEsquemaSepa._DescripcionError = "";
            this.ewcomboboxTipoEsquemaSepa._DescripcionOpcional = null;
            this.ewcomboboxTipoEsquemaSepa._EditMode = false;
            this.ewcomboboxTipoEsquemaSepa._ErrorValidation = false;
            this.ewcomboboxTipoEsquemaSepa._EsOpcionalConfigUser = false;
            this.ewcomboboxTipoEsquemaSepa._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcomboboxTipoEsquemaSepa._ModoRemesa = true;
            this.ewcomboboxTipoEsquemaSepa._PermitirConfigUser = true;
            this.ewcomboboxTipoEsquemaSepa._PropiedadesDeEstilos._ColorFondoTextBoxAsociado = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoEsquemaSepa._PropiedadesDeEstilos._ColorFunteTextBoxAsociado = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoEsquemaSepa._UsuarioPermiteConfigUser = false;
            this.ewcomboboxTipoEsquemaSepa.BackColor = System.Drawing.SystemColors.Window;
            this.ewcomboboxTipoEsquemaSepa.DisplayMember = "nombre";
            this.ewcomboboxTipoEsquemaSepa.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ewcomboboxTipoEsquemaSepa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewcomboboxTipoEsquemaSepa.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewcomboboxTipoEsquemaSepa.FormattingEnabled = true;
            this.ewcomboboxTipoEsquemaSepa.Location = new System.Drawing.Point(159, 51);
            this.ewcomboboxTipoEsquemaSepa.Name = "ewcomboboxTipoEsquemaSepa";
            this.ewcomboboxTipoEsquemaSepa.Size = new System.Drawing.Size(121, 24);
            this.ewcomboboxTipoEsquemaSepa.TabIndex = 95;
            this.ewcomboboxTipoEsquemaSepa.ValueMember = "codigo";
            // 
            // frmRemesaBancariaPago
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1008, 626);
            this.Name = "frmRemesaBancariaPago";
            this.Text = "Remesa bancaria de pago";
            this.Controls.SetChildIndex(this.ewSelloCerrada, 0);
            this.Controls.SetChildIndex(this.ewSelloContabilizada, 0);
            this.Controls.SetChildIndex(this.ewpanelLineas, 0);
            this.Controls.SetChildIndex(this.ewPanelBorderCabecera, 0);
            this.Controls.SetChildIndex(this.ewlblPrevPaga2, 0);
            this.ewPanelBorderCabecera._Panel.ResumeLayout(false);
            this.ewPanelContenido.ResumeLayout(false);
            this.ewPanelContenido.PerformLayout();
            this.ewpanelLineas.ResumeLayout(false);
            this.ewpanelLineasInterior.ResumeLayout(false);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtabcontrolLineas.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
        #endregion
    }
}
