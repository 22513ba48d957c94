/*
 * Shows the promissory notes held in _Proceso._Pagares in a grid, lets the user tick rows, and
 * keeps a read-only running total of the ticked amounts formatted with the company currency mask.
 * Accept runs a fixed sequence: validation, confirmation, the process's own update, optional
 * display of the generated accounting entries, optional printing, and finally removal of the
 * ticked rows so the form stays open for another batch. The grid is bound to the process's
 * DataTable with one column per field. The "sel" checkbox column therefore writes straight into
 * the table, where validation, totals and removal read it back. _Proceso must be assigned by the
 * caller before the form loads, and its _TipoActualizacionPagares decides which columns appear and
 * which detail screen opens.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.functions;
using brinoria.enumerations;
using brinoria.reports;
using brinoria.botones;
using brinoria.ewbase;
using brinoria.listados;
using brinoria.listados.Procesos;
using brinoria.objetos;
using brinoria.images;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.docscompra;
using brinoria.cliente;
using brinoria.contabilidad;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.formul.Clases;
using brinoria.objetos.UserControls;

namespace brinoria.formul.Forms
{
    public partial class frmActualizacionPagares : FormDialog
    {
        #region Propiedades

        /// <summary>
        /// Currency object for the company currency, built in the constructor outside design mode;
        /// its amount mask drives every amount shown on this form.
        /// </summary>
        private global::brinoria.ewbase.Divisa _oDivisaMonedaEmpresa;
        /// <summary>
        /// These session values are read once, when the instance is created, so later changes to
        /// the same global variables are not seen by an already-built form.
        /// </summary>
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        private bool _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        protected DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));
        /// <summary>
        /// Placeholder mask that the constructor replaces with the company currency's mask. Both
        /// the total box and the Importe column format with its _Mascara_Net, and the cell-click
        /// handler parses that formatted text back into a decimal.
        /// </summary>
        private ewMascara _oMascaraMonedaEmpresa = new ewMascara();
        /// <summary>
        /// Process supplied by the caller. It owns the notes table, the collection/payment type,
        /// the other-fiscal-year check, the posting, the generated entries and the printing; this
        /// form only drives it.
        /// </summary>
        public brinoria.listados.Procesos.ActualizacionPagares _Proceso;
        /// <summary>
        /// Direct cast of _Proceso: it throws InvalidCastException when the process is not the
        /// collections subtype, so read it only when the type is Cobros (the accept handler checks
        /// the type first).
        /// </summary>
        public brinoria.listados.Procesos.ActualizacionPagaresCobro _ProcesoCobros
        {
            get { return (ActualizacionPagaresCobro)_Proceso; }
        }
        /// <summary>
        /// Same cast for the payments subtype, with the same rule: it is valid only when _Proceso
        /// really is an ActualizacionPagaresPago.
        /// </summary>
        public brinoria.listados.Procesos.ActualizacionPagaresPago _ProcesoPagos
        {
            get { return (ActualizacionPagaresPago)_Proceso; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Hides the favourites, shortcut, access-management and scheduled-task options, then
        /// performs runtime-only setup and wires the event handlers.
        /// </summary>
        public frmActualizacionPagares()
        {
            InitializeComponent();
            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearTareaProgramada = false;

            // The designer also constructs the form, and there the session currency and image
            // resources are not needed, so the currency, mask, image and handlers are set up only
            // at run time.
            if( !this.DesignMode )
            {
                _oDivisaMonedaEmpresa = new Divisa( _cMonedaEmpresa );
                _oMascaraMonedaEmpresa = _oDivisaMonedaEmpresa._MascaraImporte;

                btVerPagare.TextAlign = ContentAlignment.MiddleCenter;
                btVerPagare.ImageAlign = ContentAlignment.MiddleLeft;
                btVerPagare.Image     = brinoria.images.Properties.Resources.docs_32x32_1;

                // Handlers are attached here rather than in the designer file, so they exist only
                // at run time and are attached once per instance.
                ewgridDatos.CellContentClick += ewgridDatos_CellContentClick;
                btVerPagare.Click            += btVerPagare_Click;
                btDocAceptar1.Click += btDocAceptar1_Click;
                ewChkSelTodos.Click          += ewChkSelTodos_Click;

                // The running total starts at zero in the currency mask. Later clicks parse this
                // text with Convert.ToDecimal, so the mask's output must stay readable as a number
                // in the current culture.
                txtTotalPagaresSeleccionados.Text = 0.ToString( this._oMascaraMonedaEmpresa._Mascara_Net );
            }
        }
        #endregion
        #region Eventos
        #region Overrides
        // Evento Load
        protected override void OnLoad(EventArgs e)
        {
            // Base load runs first. Everything below needs _Proceso to be assigned already; a null
            // _Proceso would throw here.
            base.OnLoad(e);

            // With no notes table the grid is never configured and stays empty, and the print
            // checkbox keeps its designer visibility.
            if (_Proceso._Pagares != null) // Si hay pagarés que mostrar.
            {
                txtTotalPagaresSeleccionados.ReadOnly = true;
                configurarGrid();

                // The print option is shown only for payment processes; its Checked state still
                // comes from the designer, where it is checked.
                ewchkImprimir.Visible = _Proceso is ActualizacionPagaresPago;
            }
        } // OnLoad
        #endregion

        /// <summary>
        /// Select-all: writes the checkbox state into every row's sel field, flips the caption and
        /// recomputes the total from the table rather than from the grid.
        /// </summary>
        private void ewChkSelTodos_Click(object sender, EventArgs e)
        {
            ewcheckbox ewchkSelTodos = (ewcheckbox)sender;

            // Loops over the DataTable rather than the grid, so rows hidden by a column filter are
            // ticked or unticked as well.
            foreach( DataRow dr in _Proceso._Pagares.Rows )
            {
                dr[ "sel" ] = ( ewchkSelTodos.Checked ? true : false );
            }

            ewchkSelTodos.Text = ( ewchkSelTodos.Checked ? "Deseleccionar" : "Seleccionar" ) + " todos los pagarés";

            // Sum over all rows with an empty filter. Compute returns DBNull for an empty table,
            // and that case becomes zero. Example: amounts 100 and 250.50 give 350.50 when
            // checking and 0 when unchecking.
            object loSuma = _Proceso._Pagares.Compute( "Sum(importe)", "" );
            decimal ldSubtotal = ( ewchkSelTodos.Checked && loSuma != DBNull.Value ? Convert.ToDecimal( loSuma ) : decimal.Zero );

            this.txtTotalPagaresSeleccionados.Text = ldSubtotal.ToString( this._oMascaraMonedaEmpresa._Mascara_Net );
        } // ewChkSelTodos_Click

        /// <summary>
        /// Toggles the sel cell itself and moves the running total by that row's amount, instead of
        /// summing the whole table again.
        /// </summary>
        private void ewgridDatos_CellContentClick( object sender,
                                                   DataGridViewCellEventArgs e )
        {
            // A click on the header row arrives with RowIndex -1 and has no row to toggle.
            if( e.RowIndex == -1 )
            {
                return;
            }

            // The column name is trimmed and lower-cased before comparing, so the "sel" column
            // matches whatever case it was given.
            if( ewgridDatos.Columns[ e.ColumnIndex ].Name.Trim().ToLower() == "sel" )
            {
                // The current total is recovered by parsing the text box, so this handler and
                // every writer of that box must agree on the format.
                decimal ldSubtotal = Convert.ToDecimal( this.txtTotalPagaresSeleccionados.Text );
                
                // The cell still holds its value from before the click, so an unticked row is
                // about to become ticked and adds its amount. Example: total 100, row amount 50,
                // unticked → 150 and the cell becomes true.
                if( ! Convert.ToBoolean( ewgridDatos.CurrentCell.Value ) )
                {
                    ldSubtotal += Convert.ToDecimal( ewgridDatos.CurrentRow.Cells[ "importe" ].Value );
                }
                else
                {
                    ldSubtotal -= Convert.ToDecimal( ewgridDatos.CurrentRow.Cells[ "importe" ].Value );
                }

                // The flip happens after the total is adjusted, because the adjustment reads the
                // old value; swapping these steps would invert the sign.
                ewgridDatos.CurrentCell.Value = ! Convert.ToBoolean( ewgridDatos.CurrentCell.Value );
                this.txtTotalPagaresSeleccionados.Text = ldSubtotal.ToString( this._oMascaraMonedaEmpresa._Mascara_Net );
            }

        } // ewgridDatos_CellContentClick

        /// <summary>
        /// Accept button: stops on failed validation, asks for confirmation, posts through the
        /// process, then runs the optional follow-ups and clears the posted rows.
        /// </summary>
        private void btDocAceptar1_Click( object sender,
                                          EventArgs e )
        {
            if(! validacionesPrevias())
            {
                return;
            }

            // The explanatory text is chosen by process type and, for collections, by bank type,
            // and is prefixed to the confirmation question.
            String msg = "";
            if (_Proceso._TipoActualizacionPagares == TipoActualizacionPagares.Cobros)
            {
                if (_ProcesoCobros._TipoBanco == 0)
                {
                   msg = "Todos los pagarés seleccionados se contabilizarán en un solo asiento usando la cuenta de tesorería y fecha que definirá en el paso siguiente." + Environment.NewLine + Environment.NewLine;
                }
                else
                {
                    msg = "Todos los pagarés seleccionados se contabilizarán en un solo asiento usando la cuenta de tesorería y fecha que definirá en el paso siguiente." + Environment.NewLine + Environment.NewLine;
                }
            }
            else
            {
                msg = "Todos los pagarés seleccionados se contabilizarán en un solo asiento usando la cuenta de tesorería y fecha que definirá en el paso siguiente." + Environment.NewLine + Environment.NewLine;
            }

            // Confirmación
            if( FUNCTIONS._MessageBox( msg + "¿Está seguro de realizar la contabilización de los pagarés?",
                             "Contabilización de pagarés",
                             MessageBoxButtons.YesNo,
                             MessageBoxIcon.Question,
                             MessageBoxDefaultButton.Button2) != DialogResult.Yes )
            {
                // Clearing the dialog result keeps a modal form open after the user declines.
                DialogResult = DialogResult.None;
                return;
            }

            // All posting is delegated to the process; its boolean result decides whether the
            // success message and the follow-up steps run.
            bool lbActualizadoCorrectamente = _Proceso._ActualizarPagares();

            if (lbActualizadoCorrectamente)
            {
                FUNCTIONS._MessageBox("Proceso de contabilización de pagarés ejecutado correctamente.", 
                            "Contabilización de pagarés",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1); 
            }

            // Reset after both success and failure, so the form stays open in either case and the
            // user can process more notes.
            DialogResult = DialogResult.None;

            if (!lbActualizadoCorrectamente)
            {
                return;
            }

            // Entries are listed only when the user asked for them and the process recorded at
            // least one.
            if (ewchkVerAsientos.Checked && _Proceso._AsisAsientosGenerados.Count > 0)
            {
                CONTABILIDAD._PresentarListaAsientos(_Proceso._AsisAsientosGenerados, "Asientos generados");
            }

            if (ewchkImprimir.Checked)
            {
                _Proceso._ShowPrint();
            }

            // Removal comes last, after the entries and the print step have run with the table as
            // it was after posting.
            eliminarPagaresActualizadosEnGrid();

        } // btDocAceptar1_Click

        /// <summary>
        /// Returns false and leaves the form open, or closes it when access is missing. The checks
        /// run in this order: something selected, full access, then the process's other-fiscal-year
        /// check.
        /// </summary>
        private bool validacionesPrevias()
        {
            // Comprobar que hay al menos un pagaré seleccionado
            if (_Proceso._Pagares.Select("sel=true").Count() == 0)
            {
                // Select("sel=true") returns the matching rows as an array; zero matches means
                // nothing would be posted.
                FUNCTIONS._MessageBox("No ha seleccionado ningún pagaré para actualizar.",
                            "Actualización de pagarés",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Hand,
                            MessageBoxDefaultButton.Button1);

                DialogResult = DialogResult.None;
                return false;
            }

            
            // Without full access to this screen the form is closed outright rather than just
            // staying open. The message says collection or payment according to the process type.
            if (_NivelAcceso != _TiposAccesosPantalla.Completo)
            {
               String msg = ( _Proceso._TipoActualizacionPagares == TipoActualizacionPagares.Cobros ? "cobro" : "pago" );
                FUNCTIONS._MessageBox("No tiene derechos de acceso para ejecutar el proceso de actualización de pagarés de " + msg + ".",
                        "Actualización de pagarés",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Hand,
                        MessageBoxDefaultButton.Button1);
                Close();
                return false;
            }

            // When the process's check fails, the total is rebuilt from the rows still flagged sel
            // in the table, so the box matches the table state that check left behind.
            if (!_Proceso._ComprobarPagaresEnOtrosEjercicios())
            {
                decimal ldImporteSeleccionados = Convert.ToDecimal(_Proceso._Pagares.Compute("Sum(importe)", "sel=true"));
                txtTotalPagaresSeleccionados.Text = ldImporteSeleccionados.ToString(this._oMascaraMonedaEmpresa._Mascara_Net);
                DialogResult = DialogResult.None;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Drops the rows that were ticked for posting, resets the total and clears the process's
        /// list of notes in other years.
        /// </summary>
        private void eliminarPagaresActualizadosEnGrid()
        {
            // The loop walks backwards so that removing a row does not shift a not-yet-visited row
            // into the index just processed. Example: rows 0–3 with 1 and 2 ticked: i=3 is kept, 2
            // and 1 are removed, 0 is kept.
            for( int i = _Proceso._Pagares.Rows.Count - 1; i >= 0; i-- )
            {
                DataRow dr = _Proceso._Pagares.Rows[ i ];
                if( Convert.ToBoolean( dr[ "sel" ] ) )
                {
                    _Proceso._Pagares.Rows.Remove( dr );
                }
            }

            // Commits the pending row edits, such as sel changes on the remaining rows, so the
            // table holds no leftover changes.
            _Proceso._Pagares.AcceptChanges();
            // Every ticked row has just been removed, so the selected total is zero by
            // construction.
            this.txtTotalPagaresSeleccionados.Text = 0.ToString( this._oMascaraMonedaEmpresa._Mascara_Net );
            this._Proceso._PagaresEnOtrosEjer.Clear();
        } // eliminarPagaresActualizadosEnGrid

        /// <summary>
        /// Opens the detail screen of the note in the row holding the current cell; the columns
        /// read depend on the process type.
        /// </summary>
        private void btVerPagare_Click(object sender, EventArgs e)
        {
            // With no current cell there is no row index to read, so the user is asked to pick
            // one.
            if (ewgridDatos.CurrentCell == null)
            {
                _MessageBox("Debe seleccionar el pagaré al que desea navegar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            int indice = ewgridDatos.CurrentCell.RowIndex;
            // Only Cobros and Pagos are handled; any other type does nothing.
            switch (_Proceso._TipoActualizacionPagares)
            {
                case TipoActualizacionPagares.Cobros:
                    string Cliente = Convert.ToString(ewgridDatos["cliente", indice].Value);
                    string Pagare = Convert.ToString(ewgridDatos["pagare", indice].Value);
                    verPagareCobro(Cliente, Pagare);
                    break;

                case TipoActualizacionPagares.Pagos:
                    string Banco = Convert.ToString(ewgridDatos["banco", indice].Value);
                    string Pagarepago = Convert.ToString(ewgridDatos["pagare", indice].Value);
                    verPagarePago(Banco, Pagarepago);
                    break;
            }
        }

        /// <summary>
        /// Builds a collection note object and shows it. Its _Codigo joins company, client and note
        /// with "|", for example company E, client C and note P give "E|C|P".
        /// </summary>
        private void verPagareCobro(string tcCliente, string tcPagare)
        {
            PagareCobro lP = new PagareCobro();
            lP._Empresa = _cEmpresa;
            lP._Cliente = tcCliente;
            lP._Pagare = tcPagare;

            lP._Codigo = _cEmpresa + "|" + tcCliente + "|" + tcPagare;
            lP._ForzarShowDialog = true;
            lP._Show();
        }

        /// <summary>
        /// Same pattern for payment notes, keyed on bank instead of client: company E, bank B and
        /// note P give "E|B|P".
        /// </summary>
        private void verPagarePago(string tcBanco, string tcPagare)
        {
            PagarePago lP = new PagarePago();
            lP._Empresa = _cEmpresa;
            lP._Banco = tcBanco;
            lP._Pagare = tcPagare;

            lP._Codigo = _cEmpresa + "|" + tcBanco + "|" + tcPagare;
            lP._ForzarShowDialog = true;
            lP._Show();
        }

        #region Configurar grid
        /// <summary>
        /// Builds the grid columns by hand, then binds the notes table. AutoGenerateColumns is off,
        /// so only these columns appear and each is tied to the table field of the same name.
        /// </summary>
        private void configurarGrid()
        {
            // Next display position for the shared trailing columns. Both known process types set
            // it to 5, giving emision 5, vencim 6 and Importe 7.
            int nColumna = 0; 
            ewgridDatos.BorderStyle = BorderStyle.FixedSingle;
            ewgridDatos.AutoGenerateColumns = false;
            ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            ewgridDatos.AllowUserToAddRows = false;
            ewgridDatos.AllowUserToResizeColumns = false;
            ewgridDatos.AllowUserToResizeRows = false;
            ewgridDatos._FiltrarPorColumna = true;


            using (ewDataGridViewTextBoxColumn lclPagaresColumn1 = new ewDataGridViewTextBoxColumn())
            {
                lclPagaresColumn1.Name = "Pagare";
                lclPagaresColumn1.HeaderText = "Pagaré";
                lclPagaresColumn1.ValueType = typeof(string);
                lclPagaresColumn1.DisplayIndex = 1;
                lclPagaresColumn1.ReadOnly = true;
                lclPagaresColumn1.Width = 105;
                lclPagaresColumn1.ToolTipText = "Pagaré";
                lclPagaresColumn1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                lclPagaresColumn1.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                lclPagaresColumn1.SortMode = DataGridViewColumnSortMode.Automatic;

                ewgridDatos.Columns.Add(lclPagaresColumn1);
            }

            // Payments show bank, supplier and supplier name after the note number; the name
            // column fills the remaining width.
            if( _Proceso._TipoActualizacionPagares == TipoActualizacionPagares.Pagos )
            {
                using( ewDataGridViewTextBoxColumn lclPagaresColumn2 = new ewDataGridViewTextBoxColumn() )
                {
                    lclPagaresColumn2.Name = "banco";
                    lclPagaresColumn2.HeaderText = "Banco";
                    lclPagaresColumn2.ValueType = typeof( string );
                    lclPagaresColumn2.DisplayIndex = 2;
                    lclPagaresColumn2.ReadOnly = true;
                    lclPagaresColumn2.Width = 105;
                    lclPagaresColumn2.ToolTipText = "Banco";
                    lclPagaresColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn2.SortMode = DataGridViewColumnSortMode.Automatic;

                    ewgridDatos.Columns.Add(lclPagaresColumn2);
                }

                using( ewDataGridViewTextBoxColumn lclPagaresColumn3 = new ewDataGridViewTextBoxColumn() )
                {
                    lclPagaresColumn3.Name = "proveedor";
                    lclPagaresColumn3.HeaderText = "Proveedor";
                    lclPagaresColumn3.ValueType = typeof( string );
                    lclPagaresColumn3.DisplayIndex = 3;
                    lclPagaresColumn3.ReadOnly = true;
                    lclPagaresColumn3.Width = 105;
                    lclPagaresColumn3.ToolTipText = "Proveedor";
                    lclPagaresColumn3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn3.SortMode = DataGridViewColumnSortMode.Automatic;

                    ewgridDatos.Columns.Add(lclPagaresColumn3);
                }

                using( ewDataGridViewTextBoxColumn lclPagaresColumn4 = new ewDataGridViewTextBoxColumn() )
                {
                    lclPagaresColumn4.Name = "nombre";
                    lclPagaresColumn4.HeaderText = "Nombre proveedor";
                    lclPagaresColumn4.ValueType = typeof( string );
                    lclPagaresColumn4.DisplayIndex = 4;
                    lclPagaresColumn4._NoParar = true;
                    lclPagaresColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    lclPagaresColumn4.ReadOnly = true;
                    lclPagaresColumn4.ToolTipText = "Nombre del proveedor";
                    lclPagaresColumn4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn4.SortMode = DataGridViewColumnSortMode.Automatic;

                    ewgridDatos.Columns.Add(lclPagaresColumn4);
                }

                nColumna = 5;
            }

            // Collections show client, client name and then bank; the same column names "banco"
            // and "nombre" are reused, so the bindings and lookups stay the same for both types.
            if( _Proceso._TipoActualizacionPagares == TipoActualizacionPagares.Cobros )
            {
                using( ewDataGridViewTextBoxColumn lclPagaresColumn3 = new ewDataGridViewTextBoxColumn() )
                {
                    lclPagaresColumn3.Name = "cliente";
                    lclPagaresColumn3.HeaderText = "Cliente";
                    lclPagaresColumn3.ValueType = typeof( string );
                    lclPagaresColumn3.DisplayIndex = 2;
                    lclPagaresColumn3.ReadOnly = true;
                    lclPagaresColumn3.ToolTipText = "Cliente";
                    lclPagaresColumn3.Width = 105;
                    lclPagaresColumn3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn3.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn3.SortMode = DataGridViewColumnSortMode.Automatic;

                    ewgridDatos.Columns.Add(lclPagaresColumn3);
                }

                using( ewDataGridViewTextBoxColumn lclPagaresColumn4 = new ewDataGridViewTextBoxColumn() )
                {
                    lclPagaresColumn4.Name = "nombre";
                    lclPagaresColumn4.HeaderText = "Nombre cliente";
                    lclPagaresColumn4.ValueType = typeof( string );
                    lclPagaresColumn4.DisplayIndex = 3;
                    lclPagaresColumn4._NoParar = true;
                    lclPagaresColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    lclPagaresColumn4.ReadOnly = true;
                    lclPagaresColumn4.ToolTipText = "Nombre del cliente";
                    lclPagaresColumn4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn4.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn4.SortMode = DataGridViewColumnSortMode.Automatic;

                    ewgridDatos.Columns.Add(lclPagaresColumn4);
                }

                using (ewDataGridViewTextBoxColumn lclPagaresColumn2 = new ewDataGridViewTextBoxColumn())
                {
                    lclPagaresColumn2.Name = "banco";
                    lclPagaresColumn2.HeaderText = "Banco";
                    lclPagaresColumn2.ValueType = typeof(string);
                    lclPagaresColumn2.DisplayIndex = 4;
                    lclPagaresColumn2.ReadOnly = true;
                    lclPagaresColumn2.Width = 105;
                    lclPagaresColumn2.ToolTipText = "Banco";
                    lclPagaresColumn2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn2.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    lclPagaresColumn2.SortMode = DataGridViewColumnSortMode.Automatic;

                    ewgridDatos.Columns.Add(lclPagaresColumn2);
                }

                nColumna = 5;
            }

            using( ewDataGridViewTextBoxColumn lclPagaresColumn5 = new ewDataGridViewTextBoxColumn() )
            {
                lclPagaresColumn5.Name = "emision";
                // The date header reads Expedición for collections and Emisión for payments; the
                // bound field is "emision" either way.
                lclPagaresColumn5.HeaderText = ( _Proceso._TipoActualizacionPagares == TipoActualizacionPagares.Cobros ) ? "Expedición" : "Emisión";
                lclPagaresColumn5.ValueType = typeof( string );
                lclPagaresColumn5.DisplayIndex = nColumna++;
                lclPagaresColumn5.Width = 120;
                lclPagaresColumn5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                lclPagaresColumn5.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                lclPagaresColumn5.ReadOnly = true;
                lclPagaresColumn5.SortMode = DataGridViewColumnSortMode.Automatic;

                ewgridDatos.Columns.Add(lclPagaresColumn5);
            }

            using( ewDataGridViewTextBoxColumn lclPagaresColumn5 = new ewDataGridViewTextBoxColumn() )
            {
                lclPagaresColumn5.Name = "vencim";
                lclPagaresColumn5.HeaderText = "Vencimiento" ;
                lclPagaresColumn5.ValueType = typeof( string );
                lclPagaresColumn5.DisplayIndex = nColumna++;
                lclPagaresColumn5.Width = 120;
                lclPagaresColumn5.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                lclPagaresColumn5.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                lclPagaresColumn5.ReadOnly = true;
                lclPagaresColumn5.SortMode = DataGridViewColumnSortMode.Automatic;

                ewgridDatos.Columns.Add( lclPagaresColumn5 );
            }

            // The amount is shown with the company currency mask and a thousands separator, and it
            // is read-only like every other column except sel.
            using( var column12 = new DataGridViewNumericUpDownColumn() )
            {
                column12.Name = "Importe";
                column12.HeaderText = "Importe";
                column12.DisplayIndex = nColumna++;
                column12._NoParar = false;
                column12.Width = 105;
                column12.ToolTipText = "Importe";
                column12.ValueType = typeof( decimal );
                column12.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                column12.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                column12.DefaultCellStyle.Format = this._oMascaraMonedaEmpresa._Mascara_Net;
                column12.ThousandsSeparator = true;
                column12.ReadOnly = true;
                column12.SortMode = DataGridViewColumnSortMode.Automatic;
                ewgridDatos.Columns.Add( column12 );
            }

            // The only editable column. Its values go into the table's sel field, which
            // select-all, validation and removal read.
            using( ewDataGridViewCheckBoxColumn lclSelColumn = new ewDataGridViewCheckBoxColumn() )
            {
                lclSelColumn.Name = "sel";
                lclSelColumn.HeaderText = "Sel.";
                lclSelColumn.ValueType = typeof( bool );
                lclSelColumn.Visible = true;
                lclSelColumn.ReadOnly = false;
                lclSelColumn.Width = 60;
                lclSelColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                lclSelColumn.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                lclSelColumn.SortMode = DataGridViewColumnSortMode.Automatic;

                ewgridDatos.Columns.Add( lclSelColumn );
            }

            // Shared formatting handler. configurarGrid is called once per load, so the handler is
            // attached only once.
            ewgridDatos.CellFormatting += new DataGridViewCellFormattingEventHandler( ExtensionesGrids.__Grid_CellFormatting );

            // The data source is set after all columns exist, so the bindings assigned just below
            // apply to a grid that already has its full column set.
            ewgridDatos.DataSource = _Proceso._Pagares;

            // Each column binds to the table field with its own name, so renaming a column also
            // breaks the string lookups in the handlers ("sel", "importe", "cliente", "banco",
            // "pagare").
            foreach( DataGridViewColumn column in ewgridDatos.Columns )
            {
                column.DataPropertyName = column.Name;
            }

            // The column-filter flag is set again after binding, so filtering applies to the bound
            // columns.
            ewgridDatos._FiltrarPorColumna = true;

        } // configurarGrid

        #endregion
        #endregion

    }
}
