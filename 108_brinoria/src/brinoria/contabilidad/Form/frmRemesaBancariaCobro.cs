/*
 * Runs the screen for a collection bank remittance on top of frmRemesaBancaria; one remittance
 * holds either prevision lines (mantegridLinies) or pagaré lines (mantegridPagares). The
 * constructors create or receive the RemesaBancariaCobro, hand both grids to it and bind the type
 * combo, the SEPA scheme combo and the abono checkbox to its properties. The document-type combo
 * decides which grid is visible and whether a SEPA scheme may be chosen, and _Bloquear_Controles
 * recomputes what can still be edited from the lock state and the row count of the active grid. F4
 * on a key column opens a picker form, checks the selection (negative amounts, foreign currency,
 * entity credit) and adds the lines through the document, then lists any rejected items in a
 * Seleccionar dialog. For prevision remittances, printing goes through a context menu that offers
 * the remittance, the selected receipt or all receipts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.contabilidad;
using brinoria.interficies;
using brinoria.enumerations;
using brinoria.botones;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.listados.Clases;
using brinoria.cliente;
using brinoria.formul;
using brinoria.functions;
using brinoria.docsven;
using brinoria.ewbase;
using brinoria.docscompra;
using brinoria.formul.Forms;
using brinoria.@global;

namespace brinoria.contabilidad.Form
{
    public partial class frmRemesaBancariaCobro : frmRemesaBancaria
    {
        /// <summary>
        /// Typed view of the inherited Documento that the rest of the form uses. Every access
        /// casts, so Documento must be a RemesaBancariaCobro; the second constructor accepts any
        /// IRemesaBancaria, and with another implementation each use of this property throws
        /// InvalidCastException.
        /// </summary>
        private RemesaBancariaCobro _oRemesa { get { return (RemesaBancariaCobro)Documento; } }

        /// <summary>
        /// Created with the form and filled once in prepararMenuImpRecibos; both _Imprimir and
        /// ewbtImpRecibos_Click show it at the cursor position.
        /// </summary>
        private ewcontextmenustrip _oMenuImpresion = new ewcontextmenustrip();

        /// <summary>
        /// Este campo indica si esta activada la serie de facturas, en caso afirmativo algunos de los campos del Grid de previsiones se formatearán (campo Factura)
        /// </summary>
        private bool _llSerFact = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_serfact"));
        
        #region Constructores

        /// <summary>
        /// Default constructor: starts a new, empty RemesaBancariaCobro for this screen.
        /// </summary>
        public frmRemesaBancariaCobro()
        {
            // Must run first, because ajustesVisualesFormulario and the binding code below work on
            // the controls created here.
            InitializeComponent();

            _Pantalla = "REM_BANC";
            // Runs even in the designer, so it only adjusts controls and builds combo data;
            // nothing here needs a document.
            ajustesVisualesFormulario();

            // Outside a running executable (designer or tooling), no document is built and no
            // binding is made, so the form shows only its layout.
            if (!DesignMode && EW_GLOBAL._EsEjecutable)
            {
                _Constructor_Base(new RemesaBancariaCobro());
                // Both grids are handed to the document, whatever the remittance type. These calls
                // use _oDocumento, so they come after _Constructor_Base.
                _oDocumento._Set_GridDetalleRemesaPrevisiones(mantegridLinies);
                _oDocumento._Set_GridDetalleRemesaPagares(mantegridPagares);
                
                // Binding comes last, once the document and its grids are in place, so the header
                // controls read the values of a complete document.
                _Binding();
            }
        }

        /// <summary>
        /// Same start-up sequence as the default constructor, but it wraps a remittance the caller
        /// already has; the cast in _oRemesa requires it to be a RemesaBancariaCobro.
        /// </summary>
        public frmRemesaBancariaCobro(IRemesaBancaria documento)
        {
            InitializeComponent();

            _Pantalla = "REM_BANC";
            ajustesVisualesFormulario();

            if (!DesignMode && EW_GLOBAL._EsEjecutable)
            {
                _Constructor_Base(documento);
                _oDocumento._Set_GridDetalleRemesaPrevisiones(mantegridLinies);
                _oDocumento._Set_GridDetalleRemesaPagares(mantegridPagares);

                _Binding();
            }
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Can run more than once for the same form. For each of the three header controls, an
        /// existing binding is only re-read from the document; adding a second binding to the same
        /// control property would make WinForms throw ArgumentException.
        /// </summary>
        protected override void _Binding()
        {
            // Same guard as the constructors, so a call from the designer does not touch
            // Documento.
            if (DesignMode || !EW_GLOBAL._EsEjecutable) return;

            // The base class binds the shared header controls first; this override only adds the
            // three controls that exist only on the collection screen.
            base._Binding();

            // establezco los bindings

            if (ewcomboboxTipoDocRemesa.DataBindings["SelectedValue"] != null)
                ((BindingsCollection)ewcomboboxTipoDocRemesa.DataBindings)[0].ReadValue();
            else
                ewcomboboxTipoDocRemesa.DataBindings.Add("SelectedValue", Documento, "_nTipoDocumentoRemesa", true);

            // The scheme combo is bound through its own _CodigoSEPA property to the document's
            // _nEsquemaSepa, not through SelectedValue. ReadValue is called on the first binding
            // in the collection, which is the only one this method adds.
            if (ewcomboboxTipoEsquemaSepa.DataBindings["_CodigoSEPA"] != null)
                ((BindingsCollection)ewcomboboxTipoEsquemaSepa.DataBindings)[0].ReadValue();
            else
                ewcomboboxTipoEsquemaSepa.DataBindings.Add("_CodigoSEPA", Documento, "_nEsquemaSepa", true);

            // The abono checkbox is bound two-way to _Abono; ewchkAbono_Click also writes _Abono
            // and may force the box back to unchecked.
            if (ewchkAbono.DataBindings["Checked"] != null)
                ((BindingsCollection)ewchkAbono.DataBindings)[0].ReadValue();
            else
                ewchkAbono.DataBindings.Add("Checked", Documento, "_Abono", true);
        }

        /// <summary>
        /// Procedimiento que bloquea los controles del formulario en función de si el documento está cerrado o contabilizado y si es una nueva remesa. 
        /// En caso afirmativo, se bloqueará el documento si el Grid de lineas tiene más de una linea
        /// </summary>
        protected override void _Bloquear_Controles()
        {
            // The lock decision comes from the base class; true means the remittance must not be
            // edited.
            bool lbBloqueado = obtenerBloquearControles();

            // The pagaré grid follows the lock directly. The prevision grid is left to the base
            // class.
            mantegridPagares._ReadOnly = lbBloqueado;

            // The active grid is the one matching the document type: Previsiones uses
            // mantegridLinies, and every other type uses mantegridPagares.
            Mantegrid manteGridTipoDoc = (_oRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones) ? mantegridLinies : mantegridPagares;

            // The scheme combo is disabled for pagaré remittances whatever the lock or row count;
            // ewcomboboxTipoDocRemesa_SelectedIndexChanged also forces the scheme to Ninguno for
            // one of the types.
            bool lbTipoEsquemaPagare = (_oRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Pagares);
            // Example: unlocked, type Previsiones, mantegridLinies with 0 rows gives true, so the
            // scheme can be chosen; after one prevision is added this gives false, so the scheme
            // cannot change under existing lines.
            ewcomboboxTipoEsquemaSepa.Enabled = (!lbBloqueado) && (manteGridTipoDoc._Grid.Rows.Count == 0) && !lbTipoEsquemaPagare;
            // Same rule without the pagaré exclusion: the document type can only change while the
            // active grid is empty and the document is unlocked.
            ewcomboboxTipoDocRemesa.Enabled = (!lbBloqueado) && (manteGridTipoDoc._Grid.Rows.Count == 0);
            // The abono flag depends only on the lock, not on the lines; its compatibility with
            // the scheme is checked in ewchkAbono_Click.
            ewchkAbono.Enabled = (!lbBloqueado);

            // bloqueo el resto de controles generales
            base._Bloquear_Controles();
        }

        /// <summary>
        /// Hooks the grid events the base class does not handle. Both grids share one F4 and one F5
        /// handler, and those handlers branch on the remittance type rather than on which grid
        /// raised the event.
        /// </summary>
        protected override void _SubscripcionEventosMantegrid()
        {
            if (DesignMode || (!EW_GLOBAL._EsEjecutable)) return;

            // The base subscriptions run first; the handlers below are added to them, not swapped
            // in.
            base._SubscripcionEventosMantegrid();

            this.mantegridLinies._F4_BeforeClick += new Mantegrid._F4_BeforeClick_Handler(mantegrid__F4_BeforeClick);
            this.mantegridLinies._F5_BeforeClick += new Mantegrid._F5_BeforeClick_Handler(mantegrid__F5_BeforeClick);
            this.mantegridLinies._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(mantegridLinies__Row_Delete_Before);
            // Invoice formatting on cell edit is wired only when the invoice-series setting was
            // true when the form was created; otherwise mantegridLinies_Grid_CellEndEdit never
            // runs.
            if(_llSerFact) this.mantegridLinies._Grid.CellEndEdit += new DataGridViewCellEventHandler(mantegridLinies_Grid_CellEndEdit);

            this.mantegridPagares._F4_BeforeClick += new Mantegrid._F4_BeforeClick_Handler(mantegrid__F4_BeforeClick);
            this.mantegridPagares._F5_BeforeClick += new Mantegrid._F5_BeforeClick_Handler(mantegrid__F5_BeforeClick);
            // Each grid has its own delete confirmation, because the lines are different types and
            // the check uses different fields.
            this.mantegridPagares._Row_Delete_Before += new Mantegrid._Row_Delete_Before_Handler(mantegridPagares__Row_Delete_Before);
            this.mantegridPagares._Row_Delete_After += new Mantegrid._Row_Delete_After_Handler(mantegridPagares__Row_Delete_After);
            // Entering the pagaré grid re-runs _Bloquear_Controles, so the header combos follow
            // the current row count.
            this.mantegridPagares._Grid.Enter += new EventHandler(mantegridPagares_Grid_Enter);
            // Cell entry in the pagaré grid switches read-only on the key cells of rows that are
            // already filled in.
            this.mantegridPagares._Grid.CellEnter += new DataGridViewCellEventHandler(mantegridPagares_Grid_CellEnter);
        }

        /// <summary>
        /// Printing first requires a loaded remittance with at least one line; then the path
        /// depends on the document type.
        /// </summary>
        protected override void _Imprimir()
        {
            // A blank remittance number means nothing is loaded, so printing stops before any
            // document call.
            if (string.IsNullOrWhiteSpace(_oRemesa._Numero))
            {
                FUNCTIONS._MessageBox("No tiene cargada ninguna remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Si el Documento no tiene lineas, cancelamos la operacion
            if (_Documento._Documento_Vacio())
            {
                // The same message is shown for either type, although for pagaré remittances the
                // empty content is pagarés.
                FUNCTIONS._MessageBox("No hay previsiones declaradas en la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Prevision remittances let the user pick what to print from the context menu; any
            // other type falls back to the base print.
            if (_oRemesa._TipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
            {
                // The menu opens at the screen position of the mouse, not next to a button.
                _oMenuImpresion.Show(Cursor.Position.X, Cursor.Position.Y);
                // Focus goes back to the grid so keyboard work in the lines can carry on after the
                // menu opens.
                mantegridLinies.Focus();
            }
            else
            {
                base._Imprimir();
                // Focus goes to the pagaré grid after the base print, matching the prevision
                // branch.
                mantegridPagares.Focus();
            }
        }

        /// <summary>
        /// Adds the header control handlers after the base subscriptions.
        /// </summary>
        protected override void _SubscripcionEventos()
        {
            base._SubscripcionEventos();

            // Añadimos la subscripción al evento
            this.ewcomboboxTipoDocRemesa.SelectedIndexChanged += new EventHandler(this.ewcomboboxTipoDocRemesa_SelectedIndexChanged);
            // Scheme changes are checked against the date and the abono flag in
            // ewcomboboxTipoEsquemaSepa_SelectedIndexChanged.
            ewcomboboxTipoEsquemaSepa.SelectedIndexChanged += new EventHandler(ewcomboboxTipoEsquemaSepa_SelectedIndexChanged);
            // Click, not CheckedChanged, so the check runs on user clicks.
            ewchkAbono.Click += new EventHandler(ewchkAbono_Click);
            // A date change is checked against the current scheme, the same rule as the scheme
            // combo applies.
            txtFecha.ValueChanged += new EventHandler(txtFecha_ValueChanged);
            // Entering the type combo can send focus back one control; see
            // ewcomboboxTipoDocRemesa_Enter.
            ewcomboboxTipoDocRemesa.Enter += new EventHandler(ewcomboboxTipoDocRemesa_Enter);
        }

        /// <summary>
        /// Called from both constructors, also in the designer, before any document exists.
        /// </summary>
        protected override void ajustesVisualesFormulario()
        {
            // The base adjustments go first so that the settings below override them.
            base.ajustesVisualesFormulario();

            // Each call appends four entries (three options and a separator) to _oMenuImpresion,
            // so this method must run only once per form instance.
            prepararMenuImpRecibos(_oMenuImpresion);
            
            Text = "Remesa bancaria de cobro";
            // The pagaré grid keeps a fixed layout: the user cannot reorder or resize its columns
            // or rows.
            mantegridPagares._Grid.AllowUserToOrderColumns = false;
            mantegridPagares._Grid.AllowUserToResizeColumns = false;
            mantegridPagares._Grid.AllowUserToResizeRows = false;

            // NTS - T48280 - Rellenamos los datos del combo para el tipo de documento de la remesa
            preparaComboTipoDocRemesa();

            // Ajustaremos los ordenes de tabulación del formulario
            ajustarOrdenTabulacion();
        }

        #endregion

        #region Eventos

        /// <summary>
        /// When an existing remittance with no lines is shown and _lNumeroAutomatico is set, focus
        /// that lands on the type combo is sent back one step with Shift+Tab. By
        /// ajustarOrdenTabulacion that is txtFecha (tab index 1).
        /// </summary>
        private void ewcomboboxTipoDocRemesa_Enter(object sender, EventArgs e)
        {
            if ((_oRemesa._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro) && _oRemesa._NumeroLiniasRemesa == 0 && _lNumeroAutomatico)
            {
                // The flag is cleared before the keystroke is sent, so the Enter raised by coming
                // back later does not bounce focus again.
                _lNumeroAutomatico = false;
                System.Windows.Forms.SendKeys.Send("+{TAB}");
            }
        }

        private void txtFecha_ValueChanged(object sender, EventArgs e)
        {
            // With no remittance number the date is not checked at all.
            if (string.IsNullOrWhiteSpace(ewtextboxNumero.Text)) return;
            // Without a record (SinRegistro or state 0) there is no scheme to compare with, so
            // nothing is checked.
            if (_oRemesa._Estado == ewMante._EstadosMantenimiento.SinRegistro || _oRemesa._Estado == 0) return;

            // The sender is cast to ewdate, so this handler may only be attached to ewdate
            // controls such as txtFecha.
            ewdate ltxtFecha = (ewdate)sender;
            // A COR1 scheme combined with a date after the cut-off in this condition is rejected;
            // a date on or before it, or any other scheme, is accepted.
            if (_oRemesa._EsquemaSepa == TipoEsquemaRemesaSepa.COR1 && (ltxtFecha.Value) > new DateTime(2016, 11, 19))
            {
                // NTS - T45987 - Se avisa al usuario del cambio realizado en el esquema Sepa y se restablece el valor anterior
                FUNCTIONS._MessageBox("Las remesas con fecha de presentación posterior al 19/11/2016 y de tipo COR-1 " +
                            "se deben de generar con el tipo de esquema CORE.",
                            "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // The previous value is restored from the control's _OldValue instead of from the
                // document.
                ltxtFecha.Value = ltxtFecha._OldValue;
            }
        }

        /// <summary>
        /// Evento DeleteBefore del Grid de Lineas, donde se tendrán en cuenta los registros que hayan sido modificados y no se puedan eliminar (previsiones facturadas)
        /// </summary>
        private void mantegridLinies__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // With no row, tlOk keeps the value the caller passed in.
            if (tdgvRowDelete == null) return;

            // The row must be bound to an IRemesaBancariaLineaPrevision; another bound type makes
            // the cast throw.
            IRemesaBancariaLineaPrevision loLinea = (IRemesaBancariaLineaPrevision)tdgvRowDelete.DataBoundItem;
            // Confirmation is asked only for a filled prevision (invoice set and order not 0); a
            // blank or half-filled row is deleted without asking.
            if (!string.IsNullOrWhiteSpace(loLinea._Factura) && loLinea._Orden != 0)
            {
                // No is the default button and the fallback result, so pressing Enter or closing
                // the box keeps the line.
                DialogResult ldrRespuesta = _MessageBox("¿Seguro que desea eliminar la previsión de cobro seleccionada de la remesa?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                tlOk = (ldrRespuesta == DialogResult.Yes);
            }
            else
            {
                tlOk = true;
            }
        }

        /// <summary>
        /// Evento CellEndEdit del Grid de lineas, que se utilizará para el formateo del campo Factura en caso de que esté activada la serie de facturas
        /// </summary>
        private void mantegridLinies_Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing to format when the grid has no current cell.
            if (mantegridLinies._Grid.CurrentCell == null) return;

            //Si estamos en la columna Factura y pasamos parámetro de configuración Serie de facturas, formateamos el campo para que presente el mismo resultado que si estubiese activada la serie
            if (mantegridLinies._Grid.CurrentCell.ColumnIndex == mantegridLinies._Grid.Columns["_Factura"].Index && _llSerFact)
            {
                // Trimmed text of the invoice cell; null becomes an empty string through
                // Convert.ToString.
                string lcInvoice = Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim();
                //Si el número de factura introducido contiene como máximo nueve caracteres, consideramos que el número introducido es la serie y se formatea de la misma forma que si el usuario hubiese introducido la serie + factura
                if (lcInvoice.Length > 0 && lcInvoice.Length < 10)
                {
                    //En caso de que el usuario introduca como primer valor un carácter, éste lo considera serie, se formatea y se le asigna al Grid
                    if (char.IsLetter(System.Convert.ToChar(lcInvoice.Substring(0, 1))))
                    {
                        // Example: "AB123" starts with a letter and has 5 characters, so it goes
                        // to formatearSerieFactura, which splits it into series and number if the
                        // series exists.
                        mantegridLinies._Grid.CurrentCell.Value = formatearSerieFactura(Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim());
                    }
                    //En caso de que sea un número lo trata como si se tratase del número de la factura se formatea la misma forma que si se introdujesen serie + factura en blanco
                    else
                    {
                        // Example: "123" becomes "       123" (seven spaces and the digits),
                        // right-aligned to 10 characters. Text with 10 or more characters is never
                        // touched.
                        mantegridLinies._Grid.CurrentCell.Value = Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim().PadLeft(10, ' ');
                    }
                }

                // 95616 - En caso de que la celda esté vacía, se aplican los formateos correspondientes a la serie de factura vacía
                if (string.IsNullOrWhiteSpace(Convert.ToString(mantegridLinies._Grid.CurrentCell.Value)))
                {
                    // An empty or blank cell becomes ten spaces. The branches above never leave a
                    // blank value, so in practice only empty input reaches this line.
                    mantegridLinies._Grid.CurrentCell.Value = Convert.ToString(mantegridLinies._Grid.CurrentCell.Value).Trim().PadLeft(10, ' ');
                }
            }
        }

        
        /// <summary>
        /// Este método tiene el mismo objetivo que formato_serie_de_factura() de forms.FIFRAS110
        /// </summary>
        private string formatearSerieFactura(string tcFacturaEntradaUsuario)
        {
            // Series and number stay empty unless a Letras lookup below succeeds; the final check
            // relies on that.
            string lcSerieFinal = "";
            string lcSerieEncontrada = "";
            string lcFacturaEncontrada = "";
            Letras loLetras = new Letras();

            // Input that does not start with a letter has no series and is only right-aligned to
            // 10 characters.
            if (!char.IsLetter(System.Convert.ToChar(tcFacturaEntradaUsuario.Substring(0, 1))))
            {
                return tcFacturaEntradaUsuario.Trim().PadLeft(10, ' ');
            }

            // A two-letter series is tried only when at least one more character follows; "AB"
            // alone never gets here and is padded at the end.
            if (tcFacturaEntradaUsuario.Length > 2)
            {
                // The first two characters are set as the Letras code. A state of
                // MostrandoRegistro afterwards is taken to mean the series exists.
                loLetras._Codigo = tcFacturaEntradaUsuario.Substring(0, 2);
                if (loLetras._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    lcSerieEncontrada = loLetras._Codigo;
                    // The rest of the text after the two-letter series is used as the invoice
                    // number.
                    lcFacturaEncontrada = tcFacturaEntradaUsuario.Substring(2);
                }
            }

            // One-letter series are tried only when no two-letter series was found, at least one
            // character follows, and the first letter is not "A".
            if (string.IsNullOrWhiteSpace(lcSerieEncontrada) && tcFacturaEntradaUsuario.Length > 1 && tcFacturaEntradaUsuario.Substring(0, 1) != "A")
            {
                // One-letter codes are looked up padded with a trailing space, so "B45" is looked
                // up as "B ".
                loLetras._Codigo = (tcFacturaEntradaUsuario.Substring(0, 1)) + " ";
                if (loLetras._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    lcSerieEncontrada = loLetras._Codigo;
                    // The number starts after the single letter.
                    lcFacturaEncontrada = tcFacturaEntradaUsuario.Substring(1);
                }
            }
            if (!string.IsNullOrWhiteSpace(lcSerieEncontrada) && !string.IsNullOrWhiteSpace(lcFacturaEncontrada))
            {
                // Pads between series and number up to 10 characters. Example: series "AB" and
                // number "123" give "AB" + 5 spaces + "123"; series "B " and number "45" give "B "
                // + 6 spaces + "45".
                lcSerieFinal = lcSerieEncontrada + new string(' ', 10 - lcSerieEncontrada.Length - lcFacturaEncontrada.Length) + lcFacturaEncontrada;
            }
            else
            {
                // No known series (or nothing after it): the whole input is right-aligned, so
                // "ZZ9" becomes seven spaces followed by "ZZ9".
                lcSerieFinal = tcFacturaEntradaUsuario.Trim().PadLeft(10, ' ');
            }

            return lcSerieFinal;
        }

        /// <summary>
        /// Evento DeleteBefore del Grid de Pagares, donde se tendrán en cuenta los registros que hayan sido modificados
        /// </summary>
        private void mantegridPagares__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
        {
            // With no row, tlOk keeps the caller's value.
            if (tdgvRowDelete == null) return;

            RemesaBancariaCobro.RemesaBancariaDetallePagares.Linea loLinea = (RemesaBancariaCobro.RemesaBancariaDetallePagares.Linea)tdgvRowDelete.DataBoundItem;
            // Confirmation is asked only when the pagaré line has both account and pagaré number;
            // blank rows are deleted without asking.
            if (!string.IsNullOrWhiteSpace(loLinea._Cuenta) && !string.IsNullOrWhiteSpace(loLinea._Pagare))
            {
                // No is the default and fallback answer, so the line stays unless the user
                // explicitly chooses Yes.
                DialogResult ldrRespuesta = _MessageBox("¿Seguro que desea eliminar el pagaré seleccionado de la remesa?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                tlOk = (ldrRespuesta == DialogResult.Yes);
            }
            else
            {
                tlOk = true;
            }
        }

        /// <summary>
        /// Runs after a pagaré row has been removed.
        /// </summary>
        private void mantegridPagares__Row_Delete_After(DataGridViewRow trRowDelete)
        {
            // consideramos 0 que se ha empezado en 0 o y que el recuento del registro es el que había antes, 
            // por eso en el delete verificamos que registros tenemos
            if (mantegridLinies._Grid.RowCount == 0)
                _Bloquear_Controles();

            // Focus goes back to the pagaré grid at position 0 via the base helper
            // focusGridLineas.
            focusGridLineas(mantegridPagares, 0);
        }

        private void mantegridPagares_Grid_Enter(object sender, EventArgs e)
        {
            // Recomputes the header locks each time the pagaré grid gets focus, so the type and
            // scheme combos become unavailable once lines exist.
            _Bloquear_Controles();
        }

        private void mantegridPagares_Grid_CellEnter(object sender, DataGridViewCellEventArgs e)
        {
            // Nothing to do without a current cell, for example while the grid is being rebuilt.
            if (mantegridPagares._Grid.CurrentCell == null) return;

            // In a read-only grid nothing is switched per cell.
            if (!mantegridPagares._ReadOnly)
            {
                // Only the pagaré and account columns are affected; the other cells of the row
                // keep their own read-only state.
                if (mantegridPagares._Grid.CurrentCell.ColumnIndex == mantegridPagares._Grid.Columns["_Pagare"].Index ||
                    mantegridPagares._Grid.CurrentCell.ColumnIndex == mantegridPagares._Grid.Columns["_Cuenta"].Index)
                {
                    // Read through the IRemesaBancariaLineaPagare interface, so only the two key
                    // fields are used.
                    IRemesaBancariaLineaPagare loLinea = (IRemesaBancariaLineaPagare)mantegridPagares._Grid.CurrentRow.DataBoundItem;
                    // A row with both keys filled has them locked, so a pagaré already in the
                    // remittance cannot be retyped; a new or half-filled row stays editable.
                    mantegridPagares._Grid.CurrentCell.ReadOnly = (!string.IsNullOrWhiteSpace(loLinea._Pagare) && !string.IsNullOrWhiteSpace(loLinea._Cuenta));
                }
            }
        }

        /// <summary>
        /// Este método maneja el remate en los eventos del botón F4 del Grid de detalle
        /// </summary>
        private void mantegrid__F4_BeforeClick(object sender, ref btBrowser toBrowser)
        {
            // The handler is shared by both grids, so the sender is checked and used to read
            // columns and the current cell.
            if (sender != null && sender is Mantegrid)
            {
                Mantegrid manteGrid = (Mantegrid)sender;
                // _CurrentCel of the sending grid must be set; a null current cell makes this line
                // throw NullReferenceException.
                int liCurrentCellColumnIndex = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
                int liColumnIndexFactura, liColumnIndexOrden, liColumnIndexPagare;
                // The branch follows the document's type, not the sender, so the column lookups
                // below assume the grid of that type raised the event.
                switch (_oRemesa._TipoDocumentoRemesa)
                {
                    case TipoDocumentoRemesa.Previsiones:
                        liColumnIndexFactura = manteGrid._Grid.Columns.IndexOf(manteGrid._Grid.Columns["_Factura"]);
                        liColumnIndexOrden = manteGrid._Grid.Columns.IndexOf(manteGrid._Grid.Columns["_Orden"]);
                        // F4 on the invoice or order column opens the prevision picker; F4 on any
                        // other column keeps the default browser.
                        if (liCurrentCellColumnIndex == liColumnIndexFactura || liCurrentCellColumnIndex == liColumnIndexOrden)
                        {
                            frmPrevisionCobro loFormPrevision = new frmPrevisionCobro();
                            // The picker runs in its remittance search mode and starts from the
                            // remittance's current SEPA scheme.
                            loFormPrevision._TipoFormBusqueda = TipoBusquedaPrevisiones.Remesas;
                            loFormPrevision._TipoEsquemaSepaDefecto = _oRemesa._EsquemaSepa;
                            loFormPrevision._ShowDialog();

                            // A null selection means the picker was closed without choosing; the
                            // default browser is still suppressed.
                            if (loFormPrevision.lstSeleccionadas == null)
                            {
                                toBrowser = null;
                                return;
                            }
                            List<PrevisionCobro> llstPrevCobro = loFormPrevision.lstSeleccionadas;

                            // NTS - T45987 - En caso de que se intenten añadir previsiones con importe negativo y el tipo esquema SEPA 
                            // del documento de remesa sea distinto de Ninguno, habrá que soportarlo temporalmente mientras se desarrolla
                            // T46314 - Remesas bancarias. En el formulario de remesas, permitir abonos en remesas alteradas.
                            if (_oRemesa._EsquemaSepa != TipoEsquemaRemesaSepa.Ninguno && llstPrevCobro.Where(x => x._Importe < 0).Count() > 0)
                            {
                                // Under any scheme other than Ninguno, one negative amount is
                                // enough to reject the whole selection; nothing is added.
                                FUNCTIONS._MessageBox("No es posible incluir previsiones con signo negativo en los ficheros SEPA, " +
                                            "utilice el tipo de esquema 'Ninguno' para gestionar remesas sin fichero para gestión interna.",
                                            "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                toBrowser = null;
                                return;
                            }

                            // Foreign-currency lines are those with an invoice, a non-zero order
                            // and a currency that is set and differs from the company currency in
                            // _cMonedaEmpresa.
                            List<PrevisionCobro> llstPrevCobroOtraDivisa = llstPrevCobro.Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Orden != 0 && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa != _cMonedaEmpresa).ToList();
                            if (llstPrevCobroOtraDivisa != null && llstPrevCobroOtraDivisa.Count() > 0)
                            {
                                if (FUNCTIONS._MessageBox("Existen previsiones de cobro seleccionadas con divisa diferente a la de la empresa." + Environment.NewLine + Environment.NewLine +
                                    "Si contabiliza la remesa, con estas previsiones no se generará ningún asiento por diferencia de cambio." + Environment.NewLine + Environment.NewLine +
                                    "¿Desea incluir las previsiones de diferente divisa en la remesa?", "Remesa bancaria", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                                {
                                    // Answering No keeps only lines with invoice, non-zero order
                                    // and a currency equal to the company currency. Example: with
                                    // three selected lines in the company currency and one in
                                    // another currency, three remain. Answering Yes keeps the list
                                    // unchanged.
                                    llstPrevCobro = llstPrevCobro.Where(x => !string.IsNullOrWhiteSpace(x._Factura) && x._Orden != 0 && !string.IsNullOrWhiteSpace(x._Divisa) && x._Divisa == _cMonedaEmpresa).ToList();
                                }
                            }

                            // The entity credit check uses the sum of amounts of the filtered
                            // list, so dropped foreign-currency lines do not count. A false result
                            // stops before anything is added.
                            if (!_oRemesa._RevisarCreditoEntidad(llstPrevCobro.Sum(x => x._Importe), false))
                            {
                                toBrowser = null;
                                return;
                            }

                            List<PrevisionCobro> llstPrevCobroNoAnadidas;
                            // _AddPrevisiones reports overall success and, through the out list,
                            // the previsions it did not add.
                            if (!(_oRemesa._AddPrevisiones(llstPrevCobro, out llstPrevCobroNoAnadidas)))
                            {
                                string lcMessage = "";

                                if (!string.IsNullOrWhiteSpace(_oRemesa._Error_Message))
                                {
                                    // The document's own error text is preferred; the fixed
                                    // message is used only when it is blank.
                                    lcMessage = _oRemesa._Error_Message;
                                }
                                else
                                {
                                    lcMessage = "No se han podido añadir correctamente las previsiones de cobro en la remesa.";
                                }

                                FUNCTIONS._MessageBox(lcMessage, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // On success some previsions can still be rejected; they are
                                // reported and then listed so the user can open each one.
                                if (llstPrevCobroNoAnadidas.Count > 0)
                                {
                                    FUNCTIONS._MessageBox("Algunas de las previsiones de cobro seleccionadas no se han añadido a la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    mostrarPrevCobroNoAnadidas(llstPrevCobroNoAnadidas);
                                }

                                // An Enter keystroke is queued to the focused control once the
                                // additions are done.
                                SendKeys.Send("{ENTER}");
                            }

                            // Reached after a failed or successful add, so the default browser
                            // never opens once the picker has been used.
                            toBrowser = null;
                        }

                        break;
                    case TipoDocumentoRemesa.Pagares:
                        // For pagaré remittances only the pagaré column opens the picker; the
                        // account column keeps the default browser.
                        liColumnIndexPagare = manteGrid._Grid.Columns.IndexOf(manteGrid._Grid.Columns["_Pagare"]);
                        if (liCurrentCellColumnIndex == liColumnIndexPagare)
                        {
                            frmPagaresCobro loFormPagaresCobro = new frmPagaresCobro();
                            loFormPagaresCobro._ShowDialog();

                            // A null list means the pagaré picker was closed without a selection.
                            if (loFormPagaresCobro.lstSeleccionados == null)
                            {
                                toBrowser = null;
                                return;
                            }

                            // Pagarés get only the credit check on the total amount; unlike
                            // previsions there is no negative-amount or currency filter here.
                            if (!_oRemesa._RevisarCreditoEntidad(loFormPagaresCobro.lstSeleccionados.Sum(x => x._Importe), false))
                            {
                                toBrowser = null;
                                return;
                            }

                            List<PagareCobro> llstPagaresCobroNoAnadidos;
                            // Same contract as _AddPrevisiones: the return value is overall
                            // success and the out list holds the pagarés that were not added.
                            if (!(_oRemesa._AddPagares(loFormPagaresCobro.lstSeleccionados, out llstPagaresCobroNoAnadidos)))
                            {
                                string lcMessage = "";

                                if (!string.IsNullOrWhiteSpace(_oRemesa._Error_Message))
                                {
                                    lcMessage = _oRemesa._Error_Message;
                                }
                                else
                                {
                                    lcMessage = "No se han podido añadir correctamente los pagarés a la remesa.";
                                }

                                FUNCTIONS._MessageBox(lcMessage, "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                // Partial success: the rejected pagarés are announced and listed.
                                if (llstPagaresCobroNoAnadidos.Count > 0)
                                {
                                    FUNCTIONS._MessageBox("Algunos de los pagarés seleccionadas no se han añadido a la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    mostrarPagaresCobroNoAnadidos(llstPagaresCobroNoAnadidos);
                                }

                                SendKeys.Send("{ENTER}");
                            }

                            // Suppresses the default browser whatever the result of the add.
                            toBrowser = null;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Este método se encargará de muestrar los botones F5 del Grid de lineas y Gridpagares
        /// </summary>
        private void mantegrid__F5_BeforeClick(object sender, ref btMante toMante)
        {
            if (sender != null && sender is Mantegrid)
            {
                Mantegrid manteGrid = (Mantegrid)sender;
                // As in the F4 handler, the current cell of the sending grid must not be null.
                int liCurrentCellColumnIndex = ((Mantegrid)sender)._CurrentCel.ColumnIndex;
                int liColumnIndexFactura, liColumnIndexOrden, liColumnIndexPagare;
                switch (_oRemesa._TipoDocumentoRemesa)
                {
                    case TipoDocumentoRemesa.Previsiones:
                        liColumnIndexFactura = manteGrid._Grid.Columns.IndexOf(manteGrid._Grid.Columns["_Factura"]);
                        liColumnIndexOrden = manteGrid._Grid.Columns.IndexOf(manteGrid._Grid.Columns["_Orden"]);
                        if (liCurrentCellColumnIndex == liColumnIndexFactura || liCurrentCellColumnIndex == liColumnIndexOrden)
                        {
                            RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea loLinea = (RemesaBancariaCobro.RemesaBancariaDetallePreviCl.Linea)manteGrid._Grid.CurrentRow.DataBoundItem;
                            // Key order: empresa|periodo|factura|orden|impagado|pendiente, with
                            // pendiente passed through Convert.ToInt32. Example: empresa "E1",
                            // periodo 5, factura "F10", orden 2, impagado 0 and a pendiente that
                            // converts to 1 give "E1|5|F10|2|0|1".
                            toMante._Codigo = loLinea._Empresa + "|" + loLinea._Periodo.ToString() + "|" + loLinea._Factura + "|" + loLinea._Orden.ToString() + "|" + loLinea._Impagado.ToString() + "|" + Convert.ToInt32(loLinea._Pendiente).ToString();
                            // A key and _F5NoCaptarCodigo are always set together: true with a row
                            // key, false with a null key.
                            toMante._F5NoCaptarCodigo = true;
                        }
                        else
                        {
                            toMante._Codigo = null;
                            toMante._F5NoCaptarCodigo = false;
                        }
                        break;
                    case TipoDocumentoRemesa.Pagares:
                        liColumnIndexPagare = manteGrid._Grid.Columns.IndexOf(manteGrid._Grid.Columns["_Pagare"]);
                        if (liCurrentCellColumnIndex == liColumnIndexPagare)
                        {
                            RemesaBancariaCobro.RemesaBancariaDetallePagares.Linea loLinea = (RemesaBancariaCobro.RemesaBancariaDetallePagares.Linea)manteGrid._Grid.CurrentRow.DataBoundItem;
                            // Pagaré key order: empresa|cuenta|pagare, from the current row of the
                            // pagaré grid.
                            toMante._Codigo = loLinea._Empresa + "|" + loLinea._Cuenta + "|" + loLinea._Pagare;
                            toMante._F5NoCaptarCodigo = true;
                        }
                        else
                        {
                            toMante._Codigo = null;
                            toMante._F5NoCaptarCodigo = false;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Opens one prevision from its six key parts, in the same order as the F5 key, each number
        /// converted and trimmed.
        /// </summary>
        private void presentarPrevisionCobro(string tcEmpresa, int tnEjercicio, string tcFactura, int tnOrden, int tnImpagado, int tnPendiente)
        {
            // Without an invoice there is no key to load, so nothing opens.
            if (string.IsNullOrWhiteSpace(tcFactura)) return;

            PrevisionCobro loPrevision = new PrevisionCobro();
            loPrevision._Codigo = tcEmpresa + "|" + tnEjercicio.ToString().Trim() + "|" + tcFactura + "|" + tnOrden.ToString().Trim()
                + "|" + tnImpagado.ToString().Trim() + "|" + tnPendiente.ToString().Trim();
            // The prevision is loaded by key before it is shown, and it is shown as a modal
            // dialog.
            loPrevision._Load();
            loPrevision._ForzarShowDialog = true;
            loPrevision._Show();
        }

        /// <summary>
        /// Lists the previsions that _AddPrevisiones rejected in a read-only Seleccionar window;
        /// each accepted row opens that prevision, and the list comes back until the user leaves.
        /// </summary>
        private void mostrarPrevCobroNoAnadidas(List<PrevisionCobro> tlstPrevCobroNoAnadidas)
        {
            var llstPrevisiones = from a in tlstPrevCobroNoAnadidas.AsEnumerable()
                                  select new
                                  {
                                      cliente = a._Cliente,
                                      fecha_emision = a._Fecha_Emision,
                                      factura = a._Factura,
                                      orden = a._Orden,
                                      fecha_vencim = a._Fecha_Vencim,
                                      importe = a._Importe,
                                      periodo = a._Ejercicio,
                                      impagado = a._Impagado,
                                      pendiente = a._Pendiente,
                                      empresa = a._Empresa
                                  };
            // __CopyToDataTable turns the projection into a DataTable whose columns carry the
            // names given in the projection.
            DataTable ldtResultado = llstPrevisiones.__CopyToDataTable();
            // The impagado, pendiente and empresa columns are marked NoVisible but kept, because
            // they are read back below to rebuild the prevision key.
            ldtResultado.Columns["impagado"].ExtendedProperties.Add("NoVisible", true);
            ldtResultado.Columns["pendiente"].ExtendedProperties.Add("NoVisible", true);
            ldtResultado.Columns["empresa"].ExtendedProperties.Add("NoVisible", true);

            // Lo ponemos en un do while porque si abrimos un formulario de Previsión, al cerrarlo vuelve a abrirse el seleccionar
            Seleccionar loFormSeleccionar = new Seleccionar();
            loFormSeleccionar._Boto_Aceptar = true;
            loFormSeleccionar.MinimumSize = new System.Drawing.Size(400, 250);
            // The window may grow with its rows up to the primary screen size, minus 100 pixels in
            // height.
            loFormSeleccionar.MaximumSize = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
            loFormSeleccionar._Ajustar_Alto_A_Registros = true;
            loFormSeleccionar._HeightMin = 250;
            loFormSeleccionar._Texto_Cancelar = "Salir";
            loFormSeleccionar._ReadOnly = true;
            loFormSeleccionar._Solo_lectura = true;
            loFormSeleccionar._Redimensionable = false;
            loFormSeleccionar._MultipleSeleccion = true;
            loFormSeleccionar._Titulo = "Previsiones de cobro no añadidas a la remesa";
            // The accept button opens the selected prevision instead of returning a choice.
            loFormSeleccionar._Texto_Aceptar = "Ver previsión";
            loFormSeleccionar._DataTable = ldtResultado;

            // The loop ends on any result other than OK, or when no row is selected.
            bool llExit = false;
            do
            {
                loFormSeleccionar._ShowDialog();
                if (DialogResult.OK == loFormSeleccionar.DialogResult && loFormSeleccionar._DataRowSelect != null)
                {
                    string lcEmpresa = Convert.ToString(loFormSeleccionar._DataRowSelect["empresa"]);
                    // Convert.ToInt32 throws on DBNull, so every row must have periodo, orden,
                    // impagado and pendiente set.
                    int liEjercicio = Convert.ToInt32(loFormSeleccionar._DataRowSelect["periodo"]);
                    string lcFactura = Convert.ToString(loFormSeleccionar._DataRowSelect["factura"]);
                    int liOrden = Convert.ToInt32(loFormSeleccionar._DataRowSelect["orden"]);
                    int liImpagado = Convert.ToInt32(loFormSeleccionar._DataRowSelect["impagado"]);
                    int liPendiente = Convert.ToInt32(loFormSeleccionar._DataRowSelect["pendiente"]);

                    // Rows without an invoice or with period 0 are skipped, and the list is shown
                    // again.
                    if (!string.IsNullOrWhiteSpace(lcFactura) && liEjercicio != 0)
                    {
                        presentarPrevisionCobro(lcEmpresa, liEjercicio, lcFactura, liOrden, liImpagado, liPendiente);
                    }
                }
                else
                {
                    llExit = true;
                }
            }
            while (!llExit);
        }

        /// <summary>
        /// Opens one pagaré as a modal dialog; all three parts are required, and any blank part
        /// means nothing opens.
        /// </summary>
        private void presentarPagareCobro(string tcEmpresa, string tcCliente, string tcPagare)
        {
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcCliente) || string.IsNullOrWhiteSpace(tcPagare)) return;

            PagareCobro loPagareCobro = new PagareCobro();
            loPagareCobro._Empresa = tcEmpresa;
            loPagareCobro._Cliente = tcCliente;
            loPagareCobro._Pagare = tcPagare;
            // The key uses the same empresa|cliente|pagare order as the fields set above.
            loPagareCobro._Codigo = tcEmpresa + "|" + tcCliente + "|" + tcPagare;
            loPagareCobro._ForzarShowDialog = true;
            loPagareCobro._Show();
        }

        /// <summary>
        /// Same select-and-open loop as mostrarPrevCobroNoAnadidas, for the pagarés that
        /// _AddPagares rejected.
        /// </summary>
        private void mostrarPagaresCobroNoAnadidos(List<PagareCobro> tlstPagaresCobroNoAnadidos)
        {
            var llstPagares = from a in tlstPagaresCobroNoAnadidos.AsEnumerable()
                              select new
                              {
                                  cliente = a._Cliente,
                                  pagare = a._Pagare,
                                  empresa = a._Empresa
                              };
            // No column is hidden here, so cliente, pagare and empresa are all shown.
            DataTable ldtResultado = llstPagares.__CopyToDataTable();

            Seleccionar loFormSeleccionar = new Seleccionar();
            loFormSeleccionar._Boto_Aceptar = true;
            loFormSeleccionar.MinimumSize = new System.Drawing.Size(400, 250);
            loFormSeleccionar._Ajustar_Alto_A_Registros = true;
            loFormSeleccionar.MaximumSize = new System.Drawing.Size(Screen.PrimaryScreen.Bounds.Width, Screen.PrimaryScreen.Bounds.Height - 100);
            loFormSeleccionar._HeightMin = 250;
            loFormSeleccionar._Texto_Cancelar = "Salir";
            loFormSeleccionar._ReadOnly = true;
            loFormSeleccionar._Solo_lectura = true;
            loFormSeleccionar._Redimensionable = false;
            loFormSeleccionar._MultipleSeleccion = true;
            loFormSeleccionar._Titulo = "Pagarés de cobro no añadidos a la remesa";
            loFormSeleccionar._Texto_Aceptar = "Ver pagaré";
            loFormSeleccionar._DataTable = ldtResultado;

            bool llExit = false;
            do
            {
                loFormSeleccionar._ShowDialog();
                // Only OK with a selected row opens a pagaré; any other result ends the loop.
                if (DialogResult.OK == loFormSeleccionar.DialogResult && loFormSeleccionar._DataRowSelect != null)
                {
                    string lcEmpresa = Convert.ToString(loFormSeleccionar._DataRowSelect["empresa"]);
                    string lcPagare = Convert.ToString(loFormSeleccionar._DataRowSelect["pagare"]);
                    string lcCliente = Convert.ToString(loFormSeleccionar._DataRowSelect["cliente"]);

                    // Empresa is not checked here; presentarPagareCobro returns without opening
                    // anything when it is blank.
                    if (!string.IsNullOrWhiteSpace(lcPagare) && !string.IsNullOrWhiteSpace(lcCliente))
                    {
                        presentarPagareCobro(lcEmpresa, lcCliente, lcPagare);
                    }
                }
                else
                {
                    llExit = true;
                }
            }
            while (!llExit);
        }

        /// <summary>
        /// metodo que inicializa el menu contextual de impresión de recibos
        /// </summary>
        /// <param name="menuImpRecibos">Control dde tipo menu contextual</param>
        private void prepararMenuImpRecibos(ewcontextmenustrip menuImpRecibos)
        {
            // Each option is added by text and then reached through Items.Count - 1, which is the
            // item just added.
            menuImpRecibos.Items.Add("Imprimir remesa");
            // The item names are the keys the options can be found by in the Items collection.
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Name = "remesa";
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Click += new EventHandler(this.opcImpresion_Remesa);
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Visible = true;
            // The separator divides printing the remittance from the receipt options.
            menuImpRecibos.Items.Add(new ToolStripSeparator());
            menuImpRecibos.Items.Add("Imprimir recibo seleccionado");
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Name = "seleccionado";
            // The option for the selected receipt prints only the line under the current cell of
            // the prevision grid.
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Click += new EventHandler(this.opcImpresion_Seleccionado);
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Visible = true;
            menuImpRecibos.Items.Add("Imprimir todos los recibos");
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Name = "todos";
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Click += new EventHandler(this.opcImpresion_Todos);
            menuImpRecibos.Items[menuImpRecibos.Items.Count - 1].Visible = true;
        }

        /// <summary>
        /// Same preconditions as _Imprimir (a loaded number and at least one line), but it always
        /// shows the receipt menu, whatever the document type.
        /// </summary>
        private void ewbtImpRecibos_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(_oRemesa._Numero))
            {
                FUNCTIONS._MessageBox("No tiene cargada ninguna remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Si el Documento no tiene lineas, cancelamos la operacion
            if (_Documento._Documento_Vacio())
            {
                FUNCTIONS._MessageBox("No hay previsiones declaradas en la remesa.", "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The menu opens at the cursor; its options do the printing.
            _oMenuImpresion.Show(Cursor.Position.X, Cursor.Position.Y);
        }

        private void opcImpresion_Remesa(object sender, EventArgs e)
        {
            // Prints the whole remittance through the document.
            _oDocumento._Print();
        }

        private void opcImpresion_Seleccionado(object sender, EventArgs e)
        {
            // Prints the receipt only when the current cell's row is bound to an
            // IRemesaBancariaLinea; otherwise a warning is shown and nothing is printed.
            if (mantegridLinies._CurrentCel != null && mantegridLinies._CurrentCel.OwningRow.DataBoundItem is IRemesaBancariaLinea)
                _Documento._PrintRecibos(new List<IRemesaBancariaLinea>() { (IRemesaBancariaLinea)mantegridLinies._CurrentCel.OwningRow.DataBoundItem });
            else
                _MessageBox("No hay ningún registro seleccionado", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
        }

        private void opcImpresion_Todos(object sender, EventArgs e)
        {
            // Called with no list: this is the menu option for all receipts.
            _Documento._PrintRecibos();
        }
        
        /// <summary>
        /// Evento Click asociado al checkBox de remesa de abono
        /// </summary>
        private void ewchkAbono_Click(object sender, EventArgs e)
        {
            // The sender is cast to ewcheckbox, so this handler may only be attached to that
            // control type.
            ewcheckbox lchkAbono = (ewcheckbox)sender;
            // Under any SEPA scheme other than Ninguno, a click always ends with the box unchecked
            // and an error, so abono can only be set with scheme Ninguno.
            if (_oRemesa._EsquemaSepa != TipoEsquemaRemesaSepa.Ninguno)
            {
                FUNCTIONS._MessageBox("No es posible incluir previsiones con signo negativo en los ficheros SEPA, " +
                            "utilice el tipo de esquema 'Ninguno' para gestionar remesas sin fichero para gestión interna.",
                            "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Unchecking goes through the control, and the Checked binding carries the value
                // to the document.
                lchkAbono.Checked = false;
                return;
            }
            // With scheme Ninguno the clicked state is copied straight to the document as well as
            // through the binding.
            _oRemesa._Abono = lchkAbono.Checked;
        }

        /// <summary>
        /// Evento SelectedIndexChanged asociado al control ewcomboboxTipoEsquemaSepa
        /// </summary>
        private void ewcomboboxTipoEsquemaSepa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Comprobamos que no queremos que se entre en el if al iniciar el componente (de lo contrario, da error)
            if (DesignMode) return;

            // Comprobamos que si haga el cambio o no tiene que hacer nada
            if (!ewcomboboxTipoEsquemaSepa.Enabled || _oRemesa._Estado == 0 || mantegridLinies._Grid.RowCount > 0) return;

            // With no selected item, for example while the combo is being refilled, nothing is
            // checked.
            if (ewcomboboxTipoEsquemaSepa.SelectedItem != null)
            {
                // NTS - T45987 - Si el tipo de esquema es COR1 y la fecha es posterior al 19/11/2016, aviso y restauro el valor
                if (ewcomboboxTipoEsquemaSepa.SelectedIndex == 3 && _oRemesa._Fecha > new DateTime(2016, 11, 19))
                {
                    FUNCTIONS._MessageBox("Las remesas con fecha de presentación posterior al 19/11/2016 y de tipo COR-1 se deben de generar con el tipo de esquema CORE.",
                                "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The old choice is restored by using the enum value of _EsquemaSepa as the
                    // combo index, so combo item order must match the enum values.
                    ewcomboboxTipoEsquemaSepa.SelectedIndex = Convert.ToInt32(_oRemesa._EsquemaSepa);
                }

                // Si la remesa tiene el check de abono activo y se elige algún esquema distinto de ninguno, salta aviso
                if (ewcomboboxTipoEsquemaSepa.SelectedIndex != (int)TipoEsquemaRemesaSepa.Ninguno && _oRemesa._Abono)
                {
                    FUNCTIONS._MessageBox("No es posible incluir previsiones con signo negativo en los ficheros SEPA, " +
                                "utilice el tipo de esquema 'Ninguno' para gestionar remesas sin fichero para gestión interna.",
                                "Remesa bancaria", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Same restore for the abono rule: with _Abono set, only the index equal to
                    // Ninguno is accepted.
                    ewcomboboxTipoEsquemaSepa.SelectedIndex = Convert.ToInt32(_oRemesa._EsquemaSepa);
                }
            }
        }
        #endregion

        /// <summary>
        /// Reacts to a change of document type: it sets whether a SEPA scheme may be chosen and
        /// shows the grid for that type.
        /// </summary>
        private void ewcomboboxTipoDocRemesa_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Comprobamos que no queremos que se entre en el if al iniciar el componente (de lo contrario, da error)
            if (DesignMode) return;

            // With no selected item, for example while the DataSource is being assigned, nothing
            // changes.
            if (ewcomboboxTipoDocRemesa.SelectedItem != null)
            {

                // Index 1 maps to enum value 2 through the SelectedIndex + 1 conversion below. For
                // that type the scheme is forced to Ninguno and the scheme combo is disabled.
                if (ewcomboboxTipoDocRemesa.SelectedIndex == 1)
                {
                    _oRemesa._EsquemaSepa = TipoEsquemaRemesaSepa.Ninguno;
                    // The document was changed directly, so the scheme combo's binding is re-read
                    // to show Ninguno.
                    if (ewcomboboxTipoEsquemaSepa.DataBindings.Count > 0) ((BindingsCollection)ewcomboboxTipoEsquemaSepa.DataBindings)[0].ReadValue();
                    ewcomboboxTipoEsquemaSepa.Enabled = false;
                }
                else
                {
                    // Every other type re-enables the scheme combo here; _Bloquear_Controles can
                    // disable it again later.
                    ewcomboboxTipoEsquemaSepa.Enabled = true;
                }

                // Metodo que controla si se visualiza el grid de previsiones o el grid de pagares dependiendo del tipo de documento que se exporte
                visibilidadGridsTipoDocumentoRemesa((TipoDocumentoRemesa)(ewcomboboxTipoDocRemesa.SelectedIndex + 1));
            }
        }

        /// <summary>
        /// Builds the type combo from the TipoDocumentoRemesa enum, one row per value, with the
        /// numeric value as id and the enum description as text.
        /// </summary>
        private void preparaComboTipoDocRemesa()
        {
            DataTable ldtTipoDocumentoRemesa = new DataTable();
            // creamos las columnas
            ldtTipoDocumentoRemesa.Columns.Add("id", typeof(int));
            // The "id" and "nombre" column names must match the ValueMember and DisplayMember set
            // below.
            ldtTipoDocumentoRemesa.Columns.Add("nombre", typeof(string));

            // recorremos nuestro enumerable y le asignamos los valores
            foreach (TipoDocumentoRemesa enumVal in Enum.GetValues(typeof(TipoDocumentoRemesa)))
            {
                // Enum.GetValues returns values in ascending numeric order, so row index n holds
                // the n-th smallest value. ewcomboboxTipoDocRemesa_SelectedIndexChanged relies on
                // that when it adds 1 to SelectedIndex.
                ldtTipoDocumentoRemesa.Rows.Add((int)enumVal, FUNCTIONS._GetEnumDescription(enumVal));
            }

            // lo asignamos al combobox
            ewcomboboxTipoDocRemesa.DataSource = ldtTipoDocumentoRemesa;
            // ValueMember "id" makes SelectedValue the enum's integer, which the binding writes
            // into _nTipoDocumentoRemesa.
            ewcomboboxTipoDocRemesa.ValueMember = "id";
            ewcomboboxTipoDocRemesa.DisplayMember = "nombre";
        }

        /// <summary>
        /// Replaces the designer tab indices (90, 95 and 96 for the new controls) so that Tab moves
        /// through the header as number, date, type, scheme, abono, bank.
        /// </summary>
        private void ajustarOrdenTabulacion()
        {
            ewtextboxNumero.TabIndex = 0; // Número de remesa bancaria
            txtFecha.TabIndex = 1; // Fecha de remesa bancaria
            ewcomboboxTipoDocRemesa.TabIndex = 2; // Tipo de documento de la remesa bancaria (Cabecera)
            ewcomboboxTipoEsquemaSepa.TabIndex = 3; // Tipo de esquema SEPA de la remesa bancaria (Cabecera)
            ewchkAbono.TabIndex = 4; // Remesa de abono (Cabecera)
            txtBanco.TabIndex = 5; // Códido cuenta bancaria de la remesa bancaria (Cabecera)
        }        

        /// <summary>
        /// Este metodo lo usaremos para controlar los grids que perteneceran al tipo de documento de remesa, bien sea Previsiones o Pagares
        /// </summary>
        /// <param name="toTipoDocumentoRemesa">Parámetro con el enumerable del tipo de documento que queremos tratar</param>
        private void visibilidadGridsTipoDocumentoRemesa(TipoDocumentoRemesa toTipoDocumentoRemesa)
        {
            // Every type other than Previsiones is labelled as pagarés.
            ewlblPrevPaga2.Text = toTipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones ? "Previsiones" : "Pagarés";
            // Exactly one of the two grids is visible for Previsiones or Pagares.
            mantegridLinies.Visible = toTipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones;
            mantegridPagares.Visible = toTipoDocumentoRemesa == TipoDocumentoRemesa.Pagares;

            if (toTipoDocumentoRemesa == TipoDocumentoRemesa.Previsiones)
            {
                // Focus goes to the inner DataGridView, not to the Mantegrid wrapper.
                mantegridLinies._Grid.Focus();

                // si tenemos registro le colocamos el focus en la columna 4 
                if (mantegridLinies._Grid.Rows.Count > 0)
                {
                    // si venimos de pincharla la columna 0, fila 0
                    // o venimos el cabecera, la columna será -1
                    if ((mantegridLinies._Grid.CurrentCell == null) || ((mantegridLinies._Grid.CurrentCell.ColumnIndex == 0) && (mantegridLinies._Grid.CurrentCell.RowIndex == 0)))
                        mantegridLinies._Grid.CurrentCell = mantegridLinies._Grid[4, 0]; // si es nuevo me voy erdirectamente a esa columna
                    else
                        // si es carga colocamos el focus en el registro actual
                        mantegridLinies._Grid.CurrentCell = mantegridLinies._Grid[4, mantegridLinies._Grid.CurrentCell.RowIndex];
                }
            }
            else
            {
                // Same focusing rule for the pagaré grid, also using column index 4.
                mantegridPagares._Grid.Focus();

                // si tenemos registro le colocamos el focus en la columna 4 
                if (mantegridPagares._Grid.Rows.Count > 0)
                {
                    // si venimos de pincharla la columna 0, fila 0
                    // o venimos el cabecera, la columna será -1
                    if ((mantegridPagares._Grid.CurrentCell == null) || ((mantegridPagares._Grid.CurrentCell.ColumnIndex == 0) && (mantegridPagares._Grid.CurrentCell.RowIndex == 0)))
                        mantegridPagares._Grid.CurrentCell = mantegridPagares._Grid[4, 0]; 
                    else
                        // si es carga colocamos el focus en el registro actual
                        mantegridPagares._Grid.CurrentCell = mantegridPagares._Grid[4, mantegridPagares._Grid.CurrentCell.RowIndex];
                }
            }
        }

        /// <summary>
        /// After the base refresh, the grid shown follows the type stored in the document, so a
        /// loaded remittance shows its own grid even when the type combo raises no change event.
        /// </summary>
        public override void _Refresh()
        {
            base._Refresh();
            visibilidadGridsTipoDocumentoRemesa(_oRemesa._TipoDocumentoRemesa);
        }
    }
}
