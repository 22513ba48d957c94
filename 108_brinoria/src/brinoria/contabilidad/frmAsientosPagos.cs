/*
 * Collects payment lines in a grid and passes them to an AsientosPagosGenerador, which builds and
 * posts the accounting entries. The generator held in _oGeneradorPagos is the state everything
 * shares: header controls are data-bound to its properties, and the grid's DataSource is its
 * _Detalle list. Grid and currency events edit that list, then call _RefrescarGrid to rebind,
 * recompute the header definition and restyle the exchange-rate column. Load runs
 * _PrepararFormulario, which reads the generator right away, so _GeneradorPagos must be assigned
 * before the form is shown. Generar drops zero-amount lines, asks about exchange differences,
 * posts through the generator, then installs a fresh generator and rebinds every control. Two
 * checkbox flags are saved and restored through the user options as ".T." and ".F." strings.
 */
using brinoria.botones;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.interficies;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.txtbox.UserControls;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmAsientosPagos : FormDialog
    {
        #region "Miembros"

        /// <summary>
        /// Each member's ToString() is used as a grid column Name, and _ConfigurarGrid copies that
        /// Name into DataPropertyName. Each member must therefore match a property of
        /// AsientosPagosGeneradorLinea, and renaming one breaks both the binding and every cell
        /// lookup by name in this form.
        /// </summary>
        public enum NomColsGeneradorPagos
        {
            _Cuenta,
            _Concepto,
            _Entrega,
            _DefinicionAsiento,
            _CuentaBancaria,
            _Cambio
        }

        /// <summary>
        /// Backing field behind _GeneradorPagos. Most handlers below read it without a null check,
        /// so it must hold a generator while the form is in use.
        /// </summary>
        private AsientosPagosGenerador _oGeneradorPagos;
        /// <summary>
        /// Guardé el cambio original al hacer focus en el número de la cotización
        /// </summary>
        private decimal _CambioOriginal;
        /// <summary>
        /// Read once when the form is built. It caps the header concept text (MaxLength) and the
        /// grid's DefinicionAsiento column (MaxInputLength) at the database field width.
        /// </summary>
        private int _nAnchuraDefinicion = DB.SQLAnchuraCampo("GESTION", "ASIENTOS", "DEFINICION");
        #region Propiedades
        /// <summary>
        /// The setter removes the handler before adding it, so assigning the same instance twice
        /// still leaves one subscription. Assigning null only clears the field.
        /// </summary>
        public AsientosPagosGenerador _GeneradorPagos
        {
            get { return _oGeneradorPagos; }
            set
            {
                _oGeneradorPagos = value;
                if (value != null)
                {
                    _oGeneradorPagos.PropertyChanged -= _oGeneradorPagos_PropertyChanged;
                    _oGeneradorPagos.PropertyChanged += _oGeneradorPagos_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Shows the generator's pending error and then blanks it. The non-blank test keeps a
        /// second notification from opening an empty message box, in case the reset itself raises
        /// PropertyChanged.
        /// </summary>
        private void _oGeneradorPagos_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (sender != null && e.PropertyName == "_Error_Message" && !string.IsNullOrWhiteSpace(_GeneradorPagos._Error_Message))
            {
                _MessageBox(_GeneradorPagos._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                _GeneradorPagos._Error_Message = string.Empty;
            }
        }
        #endregion
        /// <summary>
        /// Browse (F4) and maintenance (F5) buttons for the grid's Cuenta column. Load attaches
        /// them, and _PrepararFormulario gives the browse its account filter.
        /// </summary>
        private btBrowCuenta _btBrowProveedor = new btBrowCuenta();
        private btManteCuentas _btManteProveedores = new btManteCuentas();
        /// <summary>
        /// Browse and maintenance buttons for the grid's CuentaBancaria column, limited to bank
        /// accounts in _PrepararFormulario.
        /// </summary>
        private btBrowCuenta _btBrowCuenta = new btBrowCuenta();
        private btManteCuentas _btManteCuentas = new btManteCuentas();
        /// <summary>
        /// Read once. It decides whether the currency panel and the grid's Cambio column are
        /// visible.
        /// </summary>
        private bool _lDivisaActiva = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_divisacompra"));
        #endregion

        #region "Constructor"
        /// <summary>
        /// The currency control's _CambioMoneda event also has ewDivisa__CambioMoneda attached in
        /// InitializeComponent. A currency change therefore both offers to spread the new rate to
        /// the lines and rebuilds bindings and grid through _PrepararFormulario.
        /// </summary>
        public frmAsientosPagos()
        {
            InitializeComponent();
            //Asignar pantalla para ficheros de users y de GG / guardar el formulario
            _Pantalla = "ASIGEN_PAGOS";
            _MenuOpcionesBoton = true;
            _messageBoxAutomatic = true;

            //Suscribir eventos grid entradas
            ewgridPagos._DataSource_Row_New_Event += ewgridPagos__DataSource_Row_New_Event;
            ewgridPagos._DataSource_Row_Delete_Event += ewgridPagos__DataSource_Row_Delete_Event;
            ewgridPagos._Row_New_After += ewgridPagos__Row_New_After;
            ewgridPagos._Row_Ok += ewgridPagos__Row_Ok;
            ewgridPagos._ColChange += ewgridPagos__ColChange;
            ewgridPagos._BeforeColChange += ewgridPagos__BeforeColChange;
            ewgridPagos._Grid.CellValueChanged += _Grid_CellValueChanged;
            ewgridPagos._Grid.DataBindingComplete += _Grid_DataBindingComplete;

            //Suscripción eventos DIVISA
            ewDivisa._CambioMoneda += _CambioCotizacion;
            ewDivisa._GotFocusNudCotizacion += ewDivisa__GotFocusNudCotizacion;
            ewDivisa._LostFocusNudCotizacion += ewDivisa__LostFocusNudCotizacion;
        }



        /// <summary>
        /// Restores options from the first saved entry only. A value of ".T." gives true and any
        /// other value gives false. Each option goes to both the checkbox and the generator, so
        /// _oGeneradorPagos must already exist. The keys must match those written by
        /// GetOpcionesGenerales, and unknown keys are ignored.
        /// </summary>
        public override void SetOpcionesGenerales()
        {
            foreach (IUserGeneralesOpcion loUserOpc in _OpcionesGenerales[0]._Opciones)
            {
                switch (loUserOpc._Texto)
                {
                    case "ewchkAsientoPorLinea":
                        this.chkAsientoPorLinea.Checked = loUserOpc._Valor == ".T.";
                        this._oGeneradorPagos._AsientoPorLinea = loUserOpc._Valor == ".T.";
                        break;

                    case "ewchkPresentarAsiento":
                        this.chkPresentarAsiento.Checked = loUserOpc._Valor == ".T.";
                        this._oGeneradorPagos._PresentarAsiento = loUserOpc._Valor == ".T.";
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the two options from the checkboxes. For example, AsientoPorLinea unchecked and
        /// PresentarAsiento checked give ".F." and ".T.". A unified user with no saved entry gets
        /// one created first. The options are written only when exactly one entry exists, and the
        /// method returns true when any entry exists.
        /// </summary>
        public override bool GetOpcionesGenerales()
        {
            IUserGeneralesOpcion loUserOpc;
            BindingList<IUserGeneralesOpcion> loDatosUserGeneralesOpcion = new BindingList<IUserGeneralesOpcion>();

            loUserOpc = new UserGeneralesOpcion { _Texto = "ewchkAsientoPorLinea", _Valor = this.chkAsientoPorLinea.Checked ? ".T." : ".F." };
            loDatosUserGeneralesOpcion.Add(loUserOpc);

            loUserOpc = new UserGeneralesOpcion { _Texto = "ewchkPresentarAsiento", _Valor = this.chkPresentarAsiento.Checked ? ".T." : ".F." };
            loDatosUserGeneralesOpcion.Add(loUserOpc);

            // Si el usuario actual es un usuario unificado y no lo tenemos guardado aún lo añadimos
            if (_OpcionesGenerales.Count == 0 && new Usuario(Usuario._This._Codigo).EsUnUsuarioUnificado())
            {
                _OpcionesGenerales.Add(new UserGenerales() { _Usuario = Usuario._This._Codigo, _Pantalla = this._Pantalla });
            }

            if (_OpcionesGenerales.Count == 1)
            {
                // The Cast succeeds because every item added above was created as
                // UserGeneralesOpcion.
                _OpcionesGenerales[0]._Opciones = new BindingList<UserGeneralesOpcion>((loDatosUserGeneralesOpcion.Cast<UserGeneralesOpcion>().ToList()));
            }

            return _OpcionesGenerales.Count > 0;
        }

        /// <summary>
        /// Records the rate when the field gets focus, so leaving it can tell whether the user
        /// actually edited it.
        /// </summary>
        private void ewDivisa__GotFocusNudCotizacion(object sender, EventArgs e)
        {
            _CambioOriginal = (sender as ewnumericupdown).Value;
        }

        /// <summary>
        /// Runs only for an edited rate. It passes null event args to _CambioCotizacion, then takes
        /// the current value as the new baseline. For example, 1.10 on focus and 1.12 on leave
        /// spreads 1.12 to the lines; leaving again without an edit does nothing.
        /// </summary>
        private void ewDivisa__LostFocusNudCotizacion(object sender, EventArgs e)
        {
            if (_CambioOriginal != (sender as ewnumericupdown).Value)
            {
                _CambioCotizacion(sender, null);
                ewDivisa__GotFocusNudCotizacion(sender, e);
            }
        }

        /// <summary>
        /// Each rebind recreates the row styles, so the fixed-rate colouring and the read-only
        /// state must be applied again.
        /// </summary>
        private void _Grid_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            _MarcarCambioFijo();
        }

        /// <summary>
        /// Walks every grid row and treats its bound item as a detail line, so the grid must be
        /// bound to _Detalle. The Cambio cell is reset first. A line flagged as fixed keeps the
        /// flag only while the supplier's currency equals the header currency and the line rate
        /// equals the supplier's rate. For example, header USD, supplier USD at 1.08 and line at
        /// 1.08 stays green. Once the line is edited to 1.10, the flag is cleared here, and only
        /// _ValidaCambiosFijos sets it again.
        /// </summary>
        private void _MarcarCambioFijo()
        {
            string lsMonedaEmpresa = global.EW_GLOBAL._Empresa._Moneda;
            foreach (DataGridViewRow loRow in ewgridPagos._Grid.Rows)
            {
                AsientosPagosGeneradorLinea loLinea = (AsientosPagosGeneradorLinea)loRow.DataBoundItem;

                // resetamos el estilo del cambio de la línea
                loRow.Cells[NomColsGeneradorPagos._Cambio.ToString()].ToolTipText = "";
                loRow.Cells[NomColsGeneradorPagos._Cambio.ToString()].Style.BackColor = loRow.DefaultCellStyle.BackColor;
                if (loLinea._CambioFijo)
                {
                    //Si el cambio fijo, debe ser igual a la divisa de la cabecera, y el cambio del proveedor tiene que ser el mísmo que el cambio de la cabecera
                    if (loLinea._Proveedor._Moneda == _oGeneradorPagos._Divisa && (loLinea._Cambio == loLinea._Proveedor._Cambio))
                    {
                        // Re-asserts the flag, which was already true, before painting the cell as
                        // an agreed rate.
                        loLinea._CambioFijo = true;
                        loRow.Cells[NomColsGeneradorPagos._Cambio.ToString()].Style.BackColor = Color.LightGreen;
                        // A null limit date means the agreed rate has no expiry. Otherwise the
                        // tooltip shows the date in the company's date format.
                        loRow.Cells[NomColsGeneradorPagos._Cambio.ToString()].ToolTipText = loLinea._Proveedor._FechaLimiteCambio == null ?
                            "Cambio pactado con el proveedor sin fecha límite de cambio" :
                            string.Format("Cambio pactado con el proveedor hasta {0}", Convert.ToDateTime(loLinea._Proveedor._FechaLimiteCambio).ToString(global.EW_GLOBAL._CustomFormatDate));
                    }
                    else
                    {
                        // The currency or rate no longer matches the supplier agreement, so the
                        // line becomes a normal editable rate and the green styling reset above
                        // stays.
                        loLinea._CambioFijo = false;
                    }
                }
                //por la divisa si es divisa bloqueamos el cambio a 1
                loRow.Cells[NomColsGeneradorPagos._Cambio.ToString()].ReadOnly = loLinea._Divisa == lsMonedaEmpresa;
            }

        }

        /// <summary>
        /// Changing the amount needs a full refresh, so totals and the header definition follow.
        /// Changing the account or the rate only needs the fixed-rate styling recomputed. The
        /// amount test looks at the current cell, while the other test looks at the column that
        /// raised the event.
        /// </summary>
        private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            if (ewgridPagos._Grid.RowCount > 0)
            {
                //Refrescamos los totales cuando cambiemos un importe
                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].Index == ewgridPagos._Grid.CurrentCell.ColumnIndex)
                {
                    _RefrescarGrid();
                }
                else if (e.ColumnIndex == ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cuenta.ToString()].Index ||
                         e.ColumnIndex == ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cambio.ToString()].Index)
                {
                    _MarcarCambioFijo();
                }

            }
        }

        /// <summary>
        /// Column ReadOnly is a single grid-wide setting, so it is reset for the current row each
        /// time the column is about to change. Cuenta locks when the line comes from an invoice
        /// (_Factura). Entrega locks for forecast lines or lines with no account. DefinicionAsiento
        /// and CuentaBancaria lock while the line has no account. Rows are matched to _Detalle by
        /// CurrentCell.RowIndex, so grid order must equal list order.
        /// </summary>
        private void ewgridPagos__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
        {
            if ((tdgvCurrentCol != null) && (_oGeneradorPagos._Detalle.Count > 0))
            {
                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cuenta.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cuenta.ToString()].ReadOnly = false;
                    if (!string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Factura))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cuenta.ToString()].ReadOnly = true;
                    }

                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = true;
                    }

                    if (!string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        // Once the line has an account, a refresh rebinds the grid so the header
                        // definition and the styling reflect the account just entered.
                        _RefrescarGrid();
                    }
                }

                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = true;
                    }
                }

                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._DefinicionAsiento.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._DefinicionAsiento.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._DefinicionAsiento.ToString()].ReadOnly = true;
                    }
                }

                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._CuentaBancaria.ToString()].Index == tdgvCurrentCol.Index)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._CuentaBancaria.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[ewgridPagos._Grid.CurrentCell.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._CuentaBancaria.ToString()].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same locking rules as ewgridPagos__BeforeColChange, this time for the row of
        /// the cell just entered. It does not refresh when the cell is in the Cuenta column.
        /// </summary>
        private void ewgridPagos__ColChange(DataGridViewCell tdgvCurrentCel)
        {
            if ((tdgvCurrentCel != null) && (_oGeneradorPagos._Detalle.Count > 0))
            {

                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cuenta.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cuenta.ToString()].ReadOnly = false;
                    if (!string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[tdgvCurrentCel.RowIndex]._Factura))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Cuenta.ToString()].ReadOnly = true;
                    }

                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorPagos._Detalle[tdgvCurrentCel.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = true;
                    }
                }

                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = false;
                    if (_oGeneradorPagos._Detalle[tdgvCurrentCel.RowIndex]._Prevision || string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._Entrega.ToString()].ReadOnly = true;
                    }
                }

                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._DefinicionAsiento.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._DefinicionAsiento.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._DefinicionAsiento.ToString()].ReadOnly = true;
                    }
                }

                if (ewgridPagos._Grid.Columns[NomColsGeneradorPagos._CuentaBancaria.ToString()].Index == tdgvCurrentCel.ColumnIndex)
                {
                    ewgridPagos._Grid.Columns[NomColsGeneradorPagos._CuentaBancaria.ToString()].ReadOnly = false;
                    if (string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[tdgvCurrentCel.RowIndex]._Cuenta))
                    {
                        ewgridPagos._Grid.Columns[NomColsGeneradorPagos._CuentaBancaria.ToString()].ReadOnly = true;
                    }
                }
            }
        }

        /// <summary>
        /// Row validation can only clear tlOk; it never sets it back to true. A missing header bank
        /// account shows a message. Empty Cuenta, DefinicionAsiento or CuentaBancaria, or a zero
        /// Entrega on the current row, reject the row with no message.
        /// </summary>
        private void ewgridPagos__Row_Ok(DataGridViewRow tdgvRowLastInsert, ref bool tlOk)
        {
            if (string.IsNullOrWhiteSpace(_oGeneradorPagos._Cuenta))
            {
                _MessageBox("No se ha definido una cuenta bancaria.", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                tlOk = false;
            }
            if (ewgridPagos._Grid.RowCount > 0)
            {
                //Validar que existe información en los campos obligatorios
                if (string.IsNullOrWhiteSpace(ewgridPagos._Grid.CurrentRow.Cells[NomColsGeneradorPagos._Cuenta.ToString()].Value.ToString()))
                {
                    tlOk = false;
                }

                if (Convert.ToDecimal(ewgridPagos._Grid.CurrentRow.Cells[NomColsGeneradorPagos._Entrega.ToString()].Value) == 0.0M)
                {
                    tlOk = false;
                }

                if (string.IsNullOrWhiteSpace(ewgridPagos._Grid.CurrentRow.Cells[NomColsGeneradorPagos._DefinicionAsiento.ToString()].Value.ToString()))
                {
                    tlOk = false;
                }

                if (string.IsNullOrWhiteSpace(ewgridPagos._Grid.CurrentRow.Cells[NomColsGeneradorPagos._CuentaBancaria.ToString()].Value.ToString()))
                {
                    tlOk = false;
                }
            }
        }

        /// <summary>
        /// A newly created row gets focus in its account cell. The refresh then rebinds, locks the
        /// currency combo and recomputes the header definition.
        /// </summary>
        private void ewgridPagos__Row_New_After(DataGridViewRow tdgvRowLastInsert, bool tlInsert)
        {
            //Fijar el foco en la columna Cuenta cuando creamos un registro nuevo
            ewgridPagos._Grid.CurrentCell = ewgridPagos._Grid.CurrentRow.Cells[NomColsGeneradorPagos._Cuenta.ToString()];
            _RefrescarGrid();
        }

        /// <summary>
        /// Asks only when lines exist, and the default answer is No. The line is removed at the
        /// grid row's index, which relies on grid rows matching _Detalle positions.
        /// </summary>
        private void ewgridPagos__DataSource_Row_Delete_Event(DataGridViewRow trRowDelete)
        {
            if (_oGeneradorPagos._Detalle.Count > 0 &&
                _MessageBox("¿Desea borrar el registro actual?", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) == DialogResult.Yes)
            {
                _oGeneradorPagos._Detalle.RemoveAt(trRowDelete.Index);
                _RefrescarGrid();
            }
        }

        /// <summary>
        /// Appends a line tied to the current generator at the end of _Detalle. The refresh then
        /// makes the grid show it.
        /// </summary>
        private void ewgridPagos__DataSource_Row_New_Event(int tnInsertLinea)
        {
            _oGeneradorPagos._Detalle.Add(new AsientosPagosGeneradorLinea(_oGeneradorPagos));
            _RefrescarGrid();
        }

        #endregion

        #region "Métodos Comunes"
        /// <summary>
        /// Rebinding the same list forces the grid to re-read it. A single line with an account
        /// names the entry after that line. For example, DefinicionAsiento "PAGO " and Concepto "
        /// ACME" give "PAGO ACME". Zero lines, several lines, or one line with no account all give
        /// "PAGOS DEL DIA". The currency combo is locked while any row exists, so the currency
        /// cannot change under existing lines.
        /// </summary>
        private void _RefrescarGrid()
        {
            //Refrescamos la grilla
            ewgridPagos._Grid.DataSource = _oGeneradorPagos._Detalle;
            ewgridPagos._Grid.Refresh();

            _oGeneradorPagos._Definicion = (_oGeneradorPagos._Detalle.Count == 1 && !string.IsNullOrWhiteSpace(_oGeneradorPagos._Detalle[0]._Cuenta)) ? _oGeneradorPagos._Detalle[0]._DefinicionAsiento.Trim() + " " + _oGeneradorPagos._Detalle[0]._Concepto.Trim() : "PAGOS DEL DIA";
            ewDivisa._ReadOnlyoCmbDivisa = ewgridPagos._Grid.RowCount > 0;
            _MarcarCambioFijo();
        }

        /// <summary>
        /// Runs at Load, after each generation and on every currency change. Every binding is
        /// cleared before it is added again, so repeated calls never stack duplicate bindings.
        /// Decimal places come from the generator's current currency. After the grid is rebuilt,
        /// the browse filters are set up.
        /// </summary>
        private void _PrepararFormulario()
        {
            //Activar los bindings
            txtFechaPago.DataBindings.Clear();
            txtFechaPago.DataBindings.Add("Value", _oGeneradorPagos, "_Fecha", true);

            txtCuentaBancaria.DataBindings.Clear();
            txtCuentaBancaria.DataBindings.Add("_Codigo", _oGeneradorPagos, "_Cuenta", true);
            txtCuentaBancaria._DesactivarRespuestasAutomaticas = true;

            txtDefinicion.DataBindings.Clear();
            txtDefinicion.DataBindings.Add("Text", _oGeneradorPagos, "_Definicion", true);
            txtDefinicion.MaxLength = _nAnchuraDefinicion;

            txtCuentaGastos.DataBindings.Clear();
            txtCuentaGastos.DataBindings.Add("_Codigo", _oGeneradorPagos, "_CuentaGastos", true);
            txtCuentaGastos._DesactivarRespuestasAutomaticas = true;
            txtImporteGastos.DataBindings.Clear();
            txtImporteGastos.DataBindings.Add("Value", _oGeneradorPagos, "_ImporteGastos", true);
            txtImporteGastos.DecimalPlaces = _oGeneradorPagos._oDivisa._Decimales;
            txtTotalPagos.DataBindings.Clear();
            txtTotalPagos.DataBindings.Add("Value", _oGeneradorPagos, "_TotalEntregas", true);
            txtTotalPagos.DecimalPlaces = _oGeneradorPagos._oDivisa._Decimales;
            txtTotalPagos._ReadOnly = true;
            chkAsientoPorLinea.DataBindings.Clear();
            chkAsientoPorLinea.DataBindings.Add("Checked", _oGeneradorPagos, "_AsientoPorLinea", true);
            chkPresentarAsiento.DataBindings.Clear();
            chkPresentarAsiento.DataBindings.Add("Checked", _oGeneradorPagos, "_PresentarAsiento", true);
            ewPanelDivisa.Visible = _lDivisaActiva;
            // The currency control works on the generator as its document, so rate and currency
            // edits act on the same object the rest of the form is bound to.
            ewDivisa._Documento = _GeneradorPagos;


            //Configurar grid
            _ConfigurarGrid();

            //Condiciones para los browses.
            txtCuentaBancaria._Browser_Condicion = FUNCTIONS._Obtener_Cuentas_Bancarias();
            _btBrowCuenta._MostrarCif = false;
            _btBrowCuenta._Condicion = FUNCTIONS._Obtener_Cuentas_Bancarias();
            // Limits the expenses account browse to codes that start with the first two characters
            // of the configured expenses account. For example, a setting of "ABCDEF" gives "codigo
            // like 'AB%' ".
            txtCuentaGastos._Browser_Condicion = "codigo like '" + global.EW_GLOBAL._GetVariable("wc_GtosBanc").ToString().Trim().Substring(0, 2) + "%' ";

            // Builds an OR chain of LIKE filters inside one parenthesis. It starts with the
            // three-character prefixes of four configured accounts, adds every supplier prefix and
            // every short- and long-term debt account code, and closes the parenthesis at the end.
            // For example, prefixes ABC and XYZ give "(codigo like 'ABC%' OR ... OR CODIGO LIKE
            // 'XYZ%' )".
            _btBrowProveedor._Condicion = "(codigo like '" + global.EW_GLOBAL._GetVariable("wc_GtosBanc").ToString().Trim().Substring(0, 3) + "%' OR codigo like '" + global.EW_GLOBAL._GetVariable("wc_remupenpag").ToString().Trim().Substring(0, 3) + "%' OR codigo like '" + global.EW_GLOBAL._GetVariable("wc_proveed").ToString().Trim().Substring(0, 3) + "%' OR codigo like '" + global.EW_GLOBAL._GetVariable("wc_acreed").ToString().Trim().Substring(0, 3) + "%' ";
            foreach (DataRow loRow in CONTABILIDAD._PrefijosProveedores().Rows)
            {
                // TrimEnd removes trailing padding from the stored code, so the LIKE pattern
                // matches it as a prefix.
                _btBrowProveedor._Condicion += " OR CODIGO LIKE '" + Convert.ToString(loRow["codigo"]).TrimEnd() + "%' ";
            }
            foreach (DataRow loRow in CONTABILIDAD._CuentasDeudaCortoLargoPlazo().Rows)
            {
                _btBrowProveedor._Condicion += " OR CODIGO LIKE '" + Convert.ToString(loRow["codigo"]).TrimEnd() + "%' ";
            }
            _btBrowProveedor._Condicion += ")";
        }

        /// <summary>
        /// Rebuilds all six columns on every call. Turning off AutoGenerateColumns means only these
        /// columns appear, whatever properties the line type has. Entrega takes its format,
        /// decimals and range from the currency's amount mask. Cambio always shows six decimals,
        /// starts at zero and is visible only when currency handling is active.
        /// </summary>
        private void _ConfigurarGrid()
        {

            ewbase.ewMascara lsMasc = _oGeneradorPagos._oDivisa._MascaraImporte;

            ewgridPagos._Grid.Columns.Clear();
            ewgridPagos._Grid.AutoGenerateColumns = false;

            Mantegrid.ewDataGridViewTextBoxColumn loCol;
            Mantegrid.DataGridViewNumericUpDownColumn loColNumeric;

            loCol = new Mantegrid.ewDataGridViewTextBoxColumn()
            {
                Name = NomColsGeneradorPagos._Cuenta.ToString(),
                HeaderText = "Cuenta",
                ValueType = typeof(string),
                Width = 70,
                Visible = true,
                _NoParar = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            ewgridPagos._Grid.Columns.Add(loCol);

            loCol = new Mantegrid.ewDataGridViewTextBoxColumn()
            {
                Name = NomColsGeneradorPagos._Concepto.ToString(),
                HeaderText = "Definición",
                ValueType = typeof(string),
                Width = 300,
                Visible = true,
                _NoParar = false,
                ReadOnly = true
            };
            ewgridPagos._Grid.Columns.Add(loCol);

            loColNumeric = new Mantegrid.DataGridViewNumericUpDownColumn()
            {
                Name = NomColsGeneradorPagos._Entrega.ToString(),
                HeaderText = "Importe",
                Width = 80,
                Visible = true,
                _NoParar = false,
                ValueType = typeof(decimal),
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight, Format = lsMasc._Mascara_Net },
                DecimalPlaces = lsMasc._Num_Decimales,
                Maximum = lsMasc._Rango_Max,
                Minimum = lsMasc._Rango_Min,
                Increment = 1.0M,
                ThousandsSeparator = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            ewgridPagos._Grid.Columns.Add(loColNumeric);

            loColNumeric = new Mantegrid.DataGridViewNumericUpDownColumn()
            {
                Name = NomColsGeneradorPagos._Cambio.ToString(),
                HeaderText = "Cambio",
                Width = 100,
                Visible = _lDivisaActiva,
                _NoParar = false,
                DecimalPlaces = 6,
                Maximum = lsMasc._Rango_Max,
                Minimum = 0,
                Increment = 1.0M,
                ThousandsSeparator = false,
                ValueType = typeof(decimal),
                DefaultCellStyle = { Alignment = DataGridViewContentAlignment.MiddleRight, Format = "#,#0.000000" },
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            ewgridPagos._Grid.Columns.Add(loColNumeric);

            loCol = new Mantegrid.ewDataGridViewTextBoxColumn()
            {
                Name = NomColsGeneradorPagos._DefinicionAsiento.ToString(),
                HeaderText = "Concepto asiento",
                ValueType = typeof(string),
                Width = 250,
                Visible = true,
                _NoParar = false,
                MaxInputLength = _nAnchuraDefinicion,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill
            };
            ewgridPagos._Grid.Columns.Add(loCol);

            loCol = new Mantegrid.ewDataGridViewTextBoxColumn()
            {
                Name = NomColsGeneradorPagos._CuentaBancaria.ToString(),
                HeaderText = "Banco",
                ValueType = typeof(string),
                Width = 70,
                Visible = true,
                _NoParar = false,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells
            };
            ewgridPagos._Grid.Columns.Add(loCol);

            // Without a generator the columns exist but nothing is bound.
            if (_oGeneradorPagos == null)
            { return; }

            ewgridPagos._Grid.DataSource = _oGeneradorPagos._Detalle;
            // Locks the currency combo when the bound list already has lines, matching what
            // _RefrescarGrid does.
            ewDivisa._ReadOnlyoCmbDivisa = ewgridPagos._Grid.RowCount > 0;

            // Binds each column to the line property that has its name, which is why the enum
            // members must match property names.
            foreach (DataGridViewColumn loCol2 in ewgridPagos._Grid.Columns)
            {
                loCol2.DataPropertyName = loCol2.Name;
            }
        }

        #endregion

        #region "Eventos de Control"

        /// <summary>
        /// Because _PrepararFormulario runs here, the generator must be assigned before the form
        /// loads. F4 and F5 open a browse or a maintenance screen for the Cuenta and CuentaBancaria
        /// columns. The designer's fixed dialog border is replaced here with a resizable window.
        /// </summary>
        private void frmAsientosPagos_Load(object sender, EventArgs e)
        {
            //Preparar formulario
            _PrepararFormulario();
            //gestión teclas funcionales con el grid
            ewgridPagos._TeclaF4(NomColsGeneradorPagos._Cuenta.ToString(), _btBrowProveedor);
            ewgridPagos._TeclaF5(NomColsGeneradorPagos._Cuenta.ToString(), _btManteProveedores);

            ewgridPagos._TeclaF4(NomColsGeneradorPagos._CuentaBancaria.ToString(), _btBrowCuenta);
            ewgridPagos._TeclaF5(NomColsGeneradorPagos._CuentaBancaria.ToString(), _btManteCuentas);

            ewgridPagos._MostrarBrowMante = true;

            //Ajustar el formulario a las dimensiones adecuadas
            FormBorderStyle = FormBorderStyle.Sizable;
            MaximizeBox = true;
            MinimizeBox = true;

            txtFechaPago.InicializarFecha();
            txtFechaPago.Focus();
            btDocCancelar1.Visible = false;
            btSalir1.Visible = true;
        }

        /// <summary>
        /// The generator fills _Detalle with forecast payments, and the refresh shows them and
        /// locks the currency.
        /// </summary>
        private void ewcmdPrevisiones_Click(object sender, EventArgs e)
        {
            _oGeneradorPagos._Buscar_Previsiones();
            _RefrescarGrid();
        }

        /// <summary>
        /// The generator loads the day's payments into _Detalle, and the refresh shows them.
        /// </summary>
        private void ewcmdPagosDia_Click(object sender, EventArgs e)
        {
            _oGeneradorPagos._Pagos_Dia();
            _RefrescarGrid();
        }

        /// <summary>
        /// Setting DialogResult to None keeps the dialog open unless the steps below set it to OK.
        /// </summary>
        private void btDocAceptar1_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.None;
            _oGeneradorPagos._Error_Message_Temporal = "";
            //Quitar las líneas en blanco antes de generar el asiento.
            for (int i = _oGeneradorPagos._Detalle.Count - 1; i >= 0; i--)
            {
                if (_oGeneradorPagos._Detalle[i]._Entrega == 0.0M)
                { _oGeneradorPagos._Detalle.RemoveAt(i); }
            }
            //Preguntar si desean contabilizar las diferencias de cambio
            int nLineasConDifCambio = _oGeneradorPagos._Detalle.Where(loLinea => loLinea._Prevision && loLinea._CambioPrevision != loLinea._Cambio).Count();
            // The short-circuit means the question appears only when at least one difference
            // exists. The last argument lets a stored automatic answer for this screen replace the
            // question.
            _oGeneradorPagos._AsientoDiferenciaDivisa = nLineasConDifCambio > 0 && DialogResult.Yes == _MessageBox(string.Format("Se han detectado diferencias de cambio.{0}¿Desea contabilizar dichas diferencias?", Environment.NewLine), MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(_Pantalla, "F3EFA7A8-82CB-4852-B7FD-D3584C6C522E"));
            if (_oGeneradorPagos._Generar_Asiento())
            {
                //Visualizar asientos si se ha decidido.
                if (_oGeneradorPagos._PresentarAsiento)
                {
                    // When the generator was not opened from an entry form, the posted entry is
                    // reloaded by company and number and then shown. Otherwise the dialog closes
                    // with OK, and the reset below still runs first.
                    if (!_oGeneradorPagos._FormAsiento)
                    {
                        Asientos XAsientos = new Asientos();
                        XAsientos._Empresa = _oGeneradorPagos._AsientoGenerado._Empresa;
                        XAsientos._Numero = _oGeneradorPagos._AsientoGenerado._Numero;
                        XAsientos._Load();
                        _oGeneradorPagos._AsientoGenerado = XAsientos;
                        _oGeneradorPagos._AsientoGenerado._Show();
                    }
                    else
                    {
                        DialogResult = DialogResult.OK;
                    }
                }

                //recargar el generador y refrescar el grid
                _GeneradorPagos = new AsientosPagosGenerador();
                _oGeneradorPagos._AsientoPorLinea = chkAsientoPorLinea.Checked;
                _oGeneradorPagos._PresentarAsiento = chkPresentarAsiento.Checked;
                _oGeneradorPagos._Fecha = txtFechaPago.ObtenerFecha();
                _PrepararFormulario();
                ewgridPagos.Refresh();
                // An empty list still needs a refresh, so the header definition becomes "PAGOS DEL
                // DIA" and the currency combo is unlocked.
                if (_oGeneradorPagos._Detalle.Count == 0)
                {
                    _RefrescarGrid();
                }
            }
            // Runs whether or not generation succeeded, so the date is reset and focused again
            // either way.
            txtFechaPago.Initialize();
            txtFechaPago.Focus();
        }


        /// <summary>
        /// Used both for currency-change events and when the rate field is left after an edit; the
        /// event args are not read. The question is asked only when at least one line is not fixed.
        /// For example, with 3 lines of which 1 is fixed, the count of 1 is less than 3, so the
        /// question appears and 2 lines get the header rate. With every line fixed, nothing is
        /// asked.
        /// </summary>
        private void _CambioCotizacion(object sender, DivisaEventArgs e)
        {
            if (_oGeneradorPagos._Detalle.Count > 0)
            {
                if ((_oGeneradorPagos._Detalle.Where(loRow => ((AsientosPagosGeneradorLinea)loRow)._CambioFijo)).Count() < _oGeneradorPagos._Detalle.Count())
                {
                    if (DialogResult.Yes == _MessageBox("¿Desea aplicar el cambio modificado en la cabecera a los registros ya añadidos?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes, FUNCTIONS._MessageBoxAutomatico(_Pantalla, "CB0A9194-C9F6-4E9E-881A-18663AFD9422")))
                    {
                        foreach (var loRow in _oGeneradorPagos._Detalle.Where(loRow => !((AsientosPagosGeneradorLinea)loRow)._CambioFijo))
                        {
                            ((AsientosPagosGeneradorLinea)loRow)._Cambio = ewDivisa.oNudCotizaValue;
                        }
                        _RefrescarGrid();
                    }
                }
            }

        }

        /// <summary>
        /// The bound value is written into the generator before the currency control refreshes,
        /// because the rate lookup needs the new date. The binding-count test covers changes raised
        /// before _PrepararFormulario has bound the control. Agreed rates are then checked again
        /// against the new date.
        /// </summary>
        private void txtFechaPago_ValueChanged(object sender, EventArgs e)
        {
            //Asignamos el valor del control de Fecha al atributo de la clase, ya que necesitamos el valor correcto 
            //en la carga de la divisa, para buscar la cotización de la divisa
            if (txtFechaPago.DataBindings.Count > 0)
            {
                txtFechaPago.DataBindings[0].WriteValue();
            }
            _ValidaCambiosFijos();
            ewDivisa._Refresh();
        }

        /// <summary>
        /// A line gets the supplier's agreed rate and the fixed flag when four things hold: the
        /// supplier exists, its currency equals the header currency, its rate is above zero, and
        /// its limit date is unset, MinValue or strictly after the payment date. For example, a
        /// limit on day 15 still applies to a payment on day 14 but not to one on day 15. Every
        /// other line loses the flag, and the styling is then recomputed.
        /// </summary>
        private void _ValidaCambiosFijos()
        {
            foreach (AsientosPagosGeneradorLinea loRow in _oGeneradorPagos._Detalle)
            {
                if (loRow._Proveedor != null
                    && !string.IsNullOrEmpty(loRow._Proveedor._Moneda)
                    && loRow._Proveedor._Moneda == _oGeneradorPagos._Divisa
                    && loRow._Proveedor._Cambio > 0
                    && (loRow._Proveedor._FechaLimiteCambio == null
                        || loRow._Proveedor._FechaLimiteCambio == DateTime.MinValue
                        || loRow._Proveedor._FechaLimiteCambio > _oGeneradorPagos._Fecha)
                    )
                {
                    loRow._Cambio = loRow._Proveedor._Cambio;
                    loRow._CambioFijo = true;
                }
                else
                {
                    loRow._CambioFijo = false;
                }

            }
            _MarcarCambioFijo();
        }

        /// <summary>
        /// With lines present, the user may copy the new bank account to every line's
        /// CuentaBancaria. With no lines, the code goes straight into the generator, and the
        /// currency control is switched to the generator's currency and refreshed, so the currency
        /// follows the selected bank account.
        /// </summary>
        private void txtCuentaBancaria__Codigo_Cambiado()
        {
            if (_oGeneradorPagos != null && _oGeneradorPagos._Detalle.Count > 0)
            {
                if (DialogResult.Yes == _MessageBox("¿Desea aplicar la cuenta modificada a los registros ya añadidos?",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes))
                {
                    foreach (var loRow in _oGeneradorPagos._Detalle)
                    {
                        ((AsientosPagosGeneradorLinea)loRow)._CuentaBancaria = txtCuentaBancaria._Codigo;
                    }
                }
            }
            else
            {
                _oGeneradorPagos._Cuenta = txtCuentaBancaria._Codigo;
                ewDivisa._Divisa = _oGeneradorPagos._CodigoDivisa;
                ewDivisa._Refresh();
            }
        }

        /// <summary>
        /// Child panels of the flow layout are set to its width on every resize, so each header row
        /// stretches with the window.
        /// </summary>
        private void frmAsientosPagos_Resize(object sender, EventArgs e)
        {
            foreach (var loControl in ewFlowLayoutPanel1.Controls)
            {
                ((Control)loControl).Width = ewFlowLayoutPanel1.Width;
            }

        }

        /// <summary>
        /// Rebuilds bindings, grid columns and filters, so amount decimals and masks follow the
        /// newly selected currency's settings.
        /// </summary>
        private void ewDivisa__CambioMoneda(object sender, DivisaEventArgs e)
        {
            _PrepararFormulario();
        }
        #endregion

        #region "Código generado por el Diseñador de Windows Forms"

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container only when called with disposing set to
            // true, then leaves the rest of cleanup to the base dialog.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private IContainer components;
        // Note: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private ewPanelTitulo ewPanelGenerador;
        /// <summary>
        /// Wrapper grid: handlers reach the underlying DataGridView through its _Grid property.
        /// </summary>
        private Mantegrid ewgridPagos;
        private txtCuenta txtCuentaBancaria;
        private ewlabel lblCuentaBancaria;
        private ewlabel lblFechaPago;
        private ewdateAsiento txtFechaPago;
        private ewlabel lblDefinicion;
        private ewtextbox txtDefinicion;
        private ewcheckbox chkPresentarAsiento;
        private ewcheckbox chkAsientoPorLinea;
        private txtCuenta txtCuentaGastos;
        private ewlabel lblCuentaGastos;
        private ewlabel lblImporteGastos;
        private txtImporte txtImporteGastos;
        private ewPanelTitulo ewPanelGastos;
        private ewpanel ewpanelFechaPago;
        private ewpanel ewpanelCuentaBancaria;
        private ewpanel ewpanelDefinicion;
        private ewpanel ewpanelCuentaGasto;
        private ewpanel ewpanelTotal;
        private ewlabel lblTotalPagos;
        private txtImporte txtTotalPagos;
        private ewbutton ewcmdPrevisiones;
        private ewbutton ewcmdPagosDia;
        private ewpanel ewPanelDivisa;
        private ewlabel ewlabel1;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewFlowLayoutPanel ewFlowLayoutPanel1;
        /// <summary>
        /// Currency and rate control. It raises the currency-change and rate focus events that
        /// drive rate propagation, and it receives the generator as its _Documento.
        /// </summary>
        private DivisaDocumentos ewDivisa;



        /// <summary>
        /// Designer layout. The form starts as a fixed dialog with a minimum size, and Load makes
        /// it resizable. btSalir1 acts as CancelButton with DialogResult Cancel, and AcceptButton
        /// is null, so Enter does not trigger Generar. The date ValueChanged, bank account
        /// _Codigo_Cambiado and currency _CambioMoneda handlers are attached here rather than in
        /// the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAsientosPagos));
            this.ewPanelGenerador = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewgridPagos = new brinoria.objetos.UserControls.Mantegrid();
            this.lblCuentaBancaria = new brinoria.objetos.ewlabel();
            this.lblFechaPago = new brinoria.objetos.ewlabel();
            this.txtFechaPago = new brinoria.objetos.ewdateAsiento();
            this.lblDefinicion = new brinoria.objetos.ewlabel();
            this.txtDefinicion = new brinoria.objetos.ewtextbox();
            this.chkPresentarAsiento = new brinoria.objetos.ewcheckbox();
            this.chkAsientoPorLinea = new brinoria.objetos.ewcheckbox();
            this.lblCuentaGastos = new brinoria.objetos.ewlabel();
            this.lblImporteGastos = new brinoria.objetos.ewlabel();
            this.txtImporteGastos = new brinoria.objetos.txtImporte();
            this.ewPanelGastos = new brinoria.objetos.UserControls.ewPanelTitulo();
            this.ewpanelFechaPago = new brinoria.objetos.ewpanel();
            this.ewpanelCuentaBancaria = new brinoria.objetos.ewpanel();
            this.txtCuentaBancaria = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewpanelDefinicion = new brinoria.objetos.ewpanel();
            this.ewcmdPagosDia = new brinoria.objetos.ewbutton();
            this.ewcmdPrevisiones = new brinoria.objetos.ewbutton();
            this.ewpanelTotal = new brinoria.objetos.ewpanel();
            this.lblTotalPagos = new brinoria.objetos.ewlabel();
            this.txtTotalPagos = new brinoria.objetos.txtImporte();
            this.ewpanelCuentaGasto = new brinoria.objetos.ewpanel();
            this.txtCuentaGastos = new brinoria.txtbox.UserControls.txtCuenta();
            this.ewPanelDivisa = new brinoria.objetos.ewpanel();
            this.ewDivisa = new brinoria.objetos.UserControls.DivisaDocumentos();
            this.ewlabel1 = new brinoria.objetos.ewlabel();
            this.ewtablelayoutpanel1 = new brinoria.objetos.ewtablelayoutpanel();
            this.ewFlowLayoutPanel1 = new brinoria.objetos.ewFlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.ewPanelGenerador.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteGastos)).BeginInit();
            this.ewPanelGastos.SuspendLayout();
            this.ewpanelFechaPago.SuspendLayout();
            this.ewpanelCuentaBancaria.SuspendLayout();
            this.ewpanelDefinicion.SuspendLayout();
            this.ewpanelTotal.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPagos)).BeginInit();
            this.ewpanelCuentaGasto.SuspendLayout();
            this.ewPanelDivisa.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            this.ewFlowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocCancelar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocCancelar1.Image")));
            this.btDocCancelar1.Location = new System.Drawing.Point(895, 690);
            this.btDocCancelar1.Size = new System.Drawing.Size(99, 44);
            this.btDocCancelar1.TabIndex = 5;
            this.btDocCancelar1.TabStop = false;
            // 
            // btSalir1
            // 
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btSalir1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btSalir1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btSalir1.Image = ((System.Drawing.Image)(resources.GetObject("btSalir1.Image")));
            this.btSalir1.Location = new System.Drawing.Point(904, 690);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            this.btSalir1.TabIndex = 6;
            // 
            // btAceptar
            // 
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.btDocAceptar1._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.btDocAceptar1.Image = ((System.Drawing.Image)(resources.GetObject("btDocAceptar1.Image")));
            this.btDocAceptar1.Location = new System.Drawing.Point(790, 690);
            this.btDocAceptar1.Size = new System.Drawing.Size(99, 44);
            this.btDocAceptar1.TabIndex = 4;
            this.btDocAceptar1.Text = "&Generar";
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // ewPanelGenerador
            // 
            this.ewPanelGenerador._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGenerador._Panel.Name = "_Panel";
            this.ewPanelGenerador._Panel.Size = new System.Drawing.Size(1019, 25);
            this.ewPanelGenerador._Panel.TabIndex = 1;
            this.ewPanelGenerador._Titulo = "Generador de asientos de pago";
            this.ewPanelGenerador.AllowDrop = true;
            this.ewPanelGenerador.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGenerador.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGenerador.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGenerador.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGenerador.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGenerador.Name = "ewPanelGenerador";
            this.ewPanelGenerador.Size = new System.Drawing.Size(1019, 25);
            this.ewPanelGenerador.TabIndex = 0;
            this.ewPanelGenerador.TabStop = false;
            // 
            // ewgridPagos
            // 
            this.ewgridPagos._Anadir_Location = new System.Drawing.Point(1, 221);
            this.ewgridPagos._Anadir_Text = "&Añadir";
            this.ewgridPagos._Anadir_Tooltip = "";
            this.ewgridPagos._Borrar_Location = new System.Drawing.Point(82, 221);
            this.ewgridPagos._Borrar_Text = "&Borrar";
            this.ewgridPagos._Borrar_Tooltip = "";
            this.ewgridPagos._CurrentCel = null;
            this.ewgridPagos._Insertar_Text = "Insertar";
            this.ewgridPagos._Insertar_Tooltip = "";
            this.ewgridPagos._InsertarConIntro = true;
            this.ewgridPagos._ManteTRel = null;
            this.ewgridPagos._MostrarBrowMante = false;
            this.ewgridPagos._PrintTitle = null;
            this.ewgridPagos._ReadOnly = false;
            this.ewgridPagos._RecuadroVisible = false;
            this.ewgridPagos._Tactil = false;
            this.ewgridPagos._Texto_Borrar_Registro = "";
            this.ewgridPagos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewgridPagos.Location = new System.Drawing.Point(3, 168);
            this.ewgridPagos.Name = "ewgridPagos";
            this.ewgridPagos.Size = new System.Drawing.Size(1012, 404);
            this.ewgridPagos.TabIndex = 0;
            // 
            // lblCuentaBancaria
            // 
            this.lblCuentaBancaria._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCuentaBancaria.AutoSize = true;
            this.lblCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentaBancaria.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCuentaBancaria.Location = new System.Drawing.Point(10, 6);
            this.lblCuentaBancaria.Name = "lblCuentaBancaria";
            this.lblCuentaBancaria.Size = new System.Drawing.Size(105, 17);
            this.lblCuentaBancaria.TabIndex = 0;
            this.lblCuentaBancaria.Text = "Cuenta bancaria:";
            // 
            // lblFechaPago
            // 
            this.lblFechaPago._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblFechaPago.AutoSize = true;
            this.lblFechaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblFechaPago.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblFechaPago.Location = new System.Drawing.Point(10, 6);
            this.lblFechaPago.Name = "lblFechaPago";
            this.lblFechaPago.Size = new System.Drawing.Size(79, 17);
            this.lblFechaPago.TabIndex = 0;
            this.lblFechaPago.Text = "Fecha pago:";
            // 
            // txtFechaPago
            // 
            this.txtFechaPago._ErrorValidation = false;
            this.txtFechaPago._FechaFinIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaPago._FechaIniIntervalo = new System.DateTime(((long)(0)));
            this.txtFechaPago._Intervalo_Ejercicio = false;
            this.txtFechaPago.CustomFormat = "dd\'/\'MM\'/\'yyyy";
            this.txtFechaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtFechaPago.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.txtFechaPago.Location = new System.Drawing.Point(140, 3);
            this.txtFechaPago.Name = "txtFechaPago";
            this.txtFechaPago.Size = new System.Drawing.Size(126, 24);
            this.txtFechaPago.TabIndex = 1;
            this.txtFechaPago.ValueChanged += new System.EventHandler(this.txtFechaPago_ValueChanged);
            // 
            // lblDefinicion
            // 
            this.lblDefinicion._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblDefinicion.AutoSize = true;
            this.lblDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblDefinicion.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblDefinicion.Location = new System.Drawing.Point(10, 6);
            this.lblDefinicion.Name = "lblDefinicion";
            this.lblDefinicion.Size = new System.Drawing.Size(68, 17);
            this.lblDefinicion.TabIndex = 0;
            this.lblDefinicion.Text = "Concepto:";
            // 
            // txtDefinicion
            // 
            this.txtDefinicion._CanChangeStyle = false;
            this.txtDefinicion._DescripcionError = "";
            this.txtDefinicion._DescripcionOpcional = null;
            this.txtDefinicion._EditMode = false;
            this.txtDefinicion._ErrorValidation = false;
            this.txtDefinicion._EsOpcionalConfigUser = false;
            this.txtDefinicion._NoMostrarTecladoTactil = false;
            this.txtDefinicion._PasswordChar = '\0';
            this.txtDefinicion._PermitirConfigUser = true;
            this.txtDefinicion._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtDefinicion._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtDefinicion._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtDefinicion._SoloNumeros = false;
            this.txtDefinicion._Tactil_Teclat_Numeric = false;
            this.txtDefinicion._Tooltip = "";
            this.txtDefinicion._UsuarioPermiteConfigUser = false;
            this.txtDefinicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtDefinicion.Location = new System.Drawing.Point(140, 2);
            this.txtDefinicion.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtDefinicion.Name = "txtDefinicion";
            this.txtDefinicion.Size = new System.Drawing.Size(606, 24);
            this.txtDefinicion.TabIndex = 1;
            // 
            // chkPresentarAsiento
            // 
            this.chkPresentarAsiento._DescripcionError = "";
            this.chkPresentarAsiento._DescripcionOpcional = null;
            this.chkPresentarAsiento._EditMode = false;
            this.chkPresentarAsiento._EsOpcionalConfigUser = false;
            this.chkPresentarAsiento._GuardarEnSettings = false;
            this.chkPresentarAsiento._OpcionConfiguracion = "";
            this.chkPresentarAsiento._PermitirConfigUser = true;
            this.chkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkPresentarAsiento._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkPresentarAsiento._UsuarioPermiteConfigUser = false;
            this.chkPresentarAsiento.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkPresentarAsiento.AutoSize = true;
            this.chkPresentarAsiento.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkPresentarAsiento.Location = new System.Drawing.Point(24, 703);
            this.chkPresentarAsiento.Name = "chkPresentarAsiento";
            this.chkPresentarAsiento.Size = new System.Drawing.Size(129, 20);
            this.chkPresentarAsiento.TabIndex = 3;
            this.chkPresentarAsiento.Text = "Presentar asiento";
            this.chkPresentarAsiento.UseVisualStyleBackColor = true;
            // 
            // chkAsientoPorLinea
            // 
            this.chkAsientoPorLinea._DescripcionError = "";
            this.chkAsientoPorLinea._DescripcionOpcional = null;
            this.chkAsientoPorLinea._EditMode = false;
            this.chkAsientoPorLinea._EsOpcionalConfigUser = false;
            this.chkAsientoPorLinea._GuardarEnSettings = false;
            this.chkAsientoPorLinea._OpcionConfiguracion = "";
            this.chkAsientoPorLinea._PermitirConfigUser = true;
            this.chkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.chkAsientoPorLinea._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.chkAsientoPorLinea._UsuarioPermiteConfigUser = false;
            this.chkAsientoPorLinea.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkAsientoPorLinea.AutoSize = true;
            this.chkAsientoPorLinea.Font = new System.Drawing.Font("Arial", 9.5F);
            this.chkAsientoPorLinea.Location = new System.Drawing.Point(888, 6);
            this.chkAsientoPorLinea.Name = "chkAsientoPorLinea";
            this.chkAsientoPorLinea.Size = new System.Drawing.Size(124, 20);
            this.chkAsientoPorLinea.TabIndex = 2;
            this.chkAsientoPorLinea.Text = "Asiento por línea";
            this.chkAsientoPorLinea.UseVisualStyleBackColor = true;
            // 
            // lblCuentaGastos
            // 
            this.lblCuentaGastos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblCuentaGastos.AutoSize = true;
            this.lblCuentaGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblCuentaGastos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblCuentaGastos.Location = new System.Drawing.Point(10, 6);
            this.lblCuentaGastos.Name = "lblCuentaGastos";
            this.lblCuentaGastos.Size = new System.Drawing.Size(94, 17);
            this.lblCuentaGastos.TabIndex = 0;
            this.lblCuentaGastos.Text = "Cuenta gastos:";
            // 
            // lblImporteGastos
            // 
            this.lblImporteGastos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblImporteGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblImporteGastos.AutoSize = true;
            this.lblImporteGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblImporteGastos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblImporteGastos.Location = new System.Drawing.Point(795, 6);
            this.lblImporteGastos.Name = "lblImporteGastos";
            this.lblImporteGastos.Size = new System.Drawing.Size(57, 17);
            this.lblImporteGastos.TabIndex = 2;
            this.lblImporteGastos.Text = "Importe:";
            // 
            // txtImporteGastos
            // 
            this.txtImporteGastos._DescripcionError = "";
            this.txtImporteGastos._DescripcionOpcional = null;
            this.txtImporteGastos._Divisa = "";
            this.txtImporteGastos._EditMode = false;
            this.txtImporteGastos._ErrorValidation = false;
            this.txtImporteGastos._EsOpcionalConfigUser = false;
            this.txtImporteGastos._PermitirConfigUser = true;
            this.txtImporteGastos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtImporteGastos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtImporteGastos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtImporteGastos._ReadOnly = false;
            this.txtImporteGastos._SelectOnEntry = false;
            this.txtImporteGastos._Tooltip = "";
            this.txtImporteGastos._UsuarioPermiteConfigUser = false;
            this.txtImporteGastos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.txtImporteGastos.BackColor = System.Drawing.SystemColors.Window;
            this.txtImporteGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtImporteGastos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtImporteGastos.Location = new System.Drawing.Point(886, 3);
            this.txtImporteGastos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtImporteGastos.Name = "txtImporteGastos";
            this.txtImporteGastos.Size = new System.Drawing.Size(120, 24);
            this.txtImporteGastos.TabIndex = 3;
            this.txtImporteGastos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtImporteGastos.ThousandsSeparator = true;
            this.txtImporteGastos.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewPanelGastos
            // 
            this.ewPanelGastos._Panel.Location = new System.Drawing.Point(0, 0);
            this.ewPanelGastos._Panel.Name = "_Panel";
            this.ewPanelGastos._Panel.Size = new System.Drawing.Size(769, 28);
            this.ewPanelGastos._Panel.TabIndex = 1;
            this.ewPanelGastos._Titulo = "Gastos bancarios";
            this.ewPanelGastos.AllowDrop = true;
            this.ewPanelGastos.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelGastos.BackColor = System.Drawing.SystemColors.Control;
            this.ewPanelGastos.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewPanelGastos.Location = new System.Drawing.Point(0, 610);
            this.ewPanelGastos.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelGastos.Name = "ewPanelGastos";
            this.ewPanelGastos.Size = new System.Drawing.Size(1019, 25);
            this.ewPanelGastos.TabIndex = 1;
            this.ewPanelGastos.TabStop = false;
            // 
            // ewpanelFechaPago
            // 
            this.ewpanelFechaPago.Controls.Add(this.chkAsientoPorLinea);
            this.ewpanelFechaPago.Controls.Add(this.lblFechaPago);
            this.ewpanelFechaPago.Controls.Add(this.txtFechaPago);
            this.ewpanelFechaPago.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelFechaPago.Location = new System.Drawing.Point(3, 28);
            this.ewpanelFechaPago.Name = "ewpanelFechaPago";
            this.ewpanelFechaPago.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelFechaPago.TabIndex = 1;
            // 
            // ewpanelCuentaBancaria
            // 
            this.ewpanelCuentaBancaria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCuentaBancaria.Controls.Add(this.lblCuentaBancaria);
            this.ewpanelCuentaBancaria.Controls.Add(this.txtCuentaBancaria);
            this.ewpanelCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuentaBancaria.Location = new System.Drawing.Point(3, 98);
            this.ewpanelCuentaBancaria.Name = "ewpanelCuentaBancaria";
            this.ewpanelCuentaBancaria.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelCuentaBancaria.TabIndex = 3;
            // 
            // txtCuentaBancaria
            // 
            this.txtCuentaBancaria._Alto_Despleg_Combo = 106;
            this.txtCuentaBancaria._Ancho_Despleg_Combo = 197;
            this.txtCuentaBancaria._AnchoCombo = 0;
            this.txtCuentaBancaria._Autoload_Mante_FirstValue = false;
            this.txtCuentaBancaria._Browser_Campo_Predet = "NOMBRE";
            this.txtCuentaBancaria._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCuentaBancaria._Browser_Clave = "CODIGO";
            this.txtCuentaBancaria._Browser_Database = "GESTION";
            this.txtCuentaBancaria._Browser_Tabla = "CUENTAS";
            this.txtCuentaBancaria._Browser_Titulo = "Listado de cuentas";
            this.txtCuentaBancaria._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCuentaBancaria._CaracterAncho = ' ';
            this.txtCuentaBancaria._Clave = "CODIGO";
            this.txtCuentaBancaria._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaBancaria._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaBancaria._Database = "GESTION";
            this.txtCuentaBancaria._DescripcionError = "";
            this.txtCuentaBancaria._DescripcionOpcional = null;
            this.txtCuentaBancaria._EditMode = false;
            this.txtCuentaBancaria._EsOpcionalConfigUser = false;
            this.txtCuentaBancaria._Expandir = true;
            this.txtCuentaBancaria._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaBancaria._ListaTodosCodigos")));
            this.txtCuentaBancaria._Mante = "CUENTAS";
            this.txtCuentaBancaria._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuentaBancaria._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaBancaria._Mostrar_Mensaje = true;
            this.txtCuentaBancaria._MostrarCif = false;
            this.txtCuentaBancaria._Nombre = "NOMBRE";
            this.txtCuentaBancaria._PermitirConfigUser = true;
            this.txtCuentaBancaria._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaBancaria._Relleno = '0';
            this.txtCuentaBancaria._Tabla = "CUENTAS";
            this.txtCuentaBancaria._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaBancaria._UsuarioPermiteConfigUser = false;
            this.txtCuentaBancaria._Valor_Vacio = true;
            this.txtCuentaBancaria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCuentaBancaria.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaBancaria.Location = new System.Drawing.Point(140, 2);
            this.txtCuentaBancaria.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaBancaria.Name = "txtCuentaBancaria";
            this.txtCuentaBancaria.Size = new System.Drawing.Size(873, 25);
            this.txtCuentaBancaria.TabIndex = 1;
            this.txtCuentaBancaria._Codigo_Cambiado += new brinoria.txtbox.UserControls.ewtxtcodlabel.Delegar_Codigo_Cambiado(this.txtCuentaBancaria__Codigo_Cambiado);
            // 
            // ewpanelDefinicion
            // 
            this.ewpanelDefinicion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelDefinicion.Controls.Add(this.ewcmdPagosDia);
            this.ewpanelDefinicion.Controls.Add(this.lblDefinicion);
            this.ewpanelDefinicion.Controls.Add(this.txtDefinicion);
            this.ewpanelDefinicion.Controls.Add(this.ewcmdPrevisiones);
            this.ewpanelDefinicion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelDefinicion.Location = new System.Drawing.Point(3, 63);
            this.ewpanelDefinicion.Name = "ewpanelDefinicion";
            this.ewpanelDefinicion.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelDefinicion.TabIndex = 2;
            // 
            // ewcmdPagosDia
            // 
            this.ewcmdPagosDia._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmdPagosDia._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcmdPagosDia._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcmdPagosDia._Tooltip = "";
            this.ewcmdPagosDia.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcmdPagosDia.AutoSize = true;
            this.ewcmdPagosDia.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmdPagosDia.Location = new System.Drawing.Point(753, 1);
            this.ewcmdPagosDia.Name = "ewcmdPagosDia";
            this.ewcmdPagosDia.Size = new System.Drawing.Size(124, 26);
            this.ewcmdPagosDia.TabIndex = 2;
            this.ewcmdPagosDia.Text = "Pagos del día";
            this.ewcmdPagosDia.UseVisualStyleBackColor = true;
            this.ewcmdPagosDia.Click += new System.EventHandler(this.ewcmdPagosDia_Click);
            // 
            // ewcmdPrevisiones
            // 
            this.ewcmdPrevisiones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewcmdPrevisiones._PropiedadesDeEstilos._ColorUnderlineEntering = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(192)))), ((int)(((byte)(163)))));
            this.ewcmdPrevisiones._PropiedadesDeEstilos._ColorUnderlineSelected = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.ewcmdPrevisiones._Tooltip = "";
            this.ewcmdPrevisiones.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ewcmdPrevisiones.AutoSize = true;
            this.ewcmdPrevisiones.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewcmdPrevisiones.Location = new System.Drawing.Point(883, 1);
            this.ewcmdPrevisiones.Name = "ewcmdPrevisiones";
            this.ewcmdPrevisiones.Size = new System.Drawing.Size(124, 26);
            this.ewcmdPrevisiones.TabIndex = 3;
            this.ewcmdPrevisiones.Text = "Previsiones";
            this.ewcmdPrevisiones.UseVisualStyleBackColor = true;
            this.ewcmdPrevisiones.Click += new System.EventHandler(this.ewcmdPrevisiones_Click);
            // 
            // ewpanelTotal
            // 
            this.ewpanelTotal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelTotal.Controls.Add(this.lblTotalPagos);
            this.ewpanelTotal.Controls.Add(this.txtTotalPagos);
            this.ewpanelTotal.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTotal.Location = new System.Drawing.Point(0, 574);
            this.ewpanelTotal.Name = "ewpanelTotal";
            this.ewpanelTotal.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelTotal.TabIndex = 0;
            // 
            // lblTotalPagos
            // 
            this.lblTotalPagos._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.lblTotalPagos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTotalPagos.AutoSize = true;
            this.lblTotalPagos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblTotalPagos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTotalPagos.Location = new System.Drawing.Point(795, 7);
            this.lblTotalPagos.Name = "lblTotalPagos";
            this.lblTotalPagos.Size = new System.Drawing.Size(80, 17);
            this.lblTotalPagos.TabIndex = 0;
            this.lblTotalPagos.Text = "Total pagos:";
            // 
            // txtTotalPagos
            // 
            this.txtTotalPagos._DescripcionError = "";
            this.txtTotalPagos._DescripcionOpcional = null;
            this.txtTotalPagos._Divisa = "";
            this.txtTotalPagos._EditMode = false;
            this.txtTotalPagos._ErrorValidation = false;
            this.txtTotalPagos._EsOpcionalConfigUser = false;
            this.txtTotalPagos._PermitirConfigUser = true;
            this.txtTotalPagos._PropiedadesDeEstilos._ColorBorder = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(132)))), ((int)(((byte)(148)))));
            this.txtTotalPagos._PropiedadesDeEstilos._ColorBorderError = System.Drawing.Color.FromArgb(((int)(((byte)(199)))), ((int)(((byte)(56)))), ((int)(((byte)(79)))));
            this.txtTotalPagos._PropiedadesDeEstilos._ColorBorderFocus = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(130)))), ((int)(((byte)(0)))));
            this.txtTotalPagos._ReadOnly = false;
            this.txtTotalPagos._SelectOnEntry = false;
            this.txtTotalPagos._Tooltip = "";
            this.txtTotalPagos._UsuarioPermiteConfigUser = false;
            this.txtTotalPagos.BackColor = System.Drawing.SystemColors.Window;
            this.txtTotalPagos.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTotalPagos.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtTotalPagos.Location = new System.Drawing.Point(886, 3);
            this.txtTotalPagos.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.txtTotalPagos.Name = "txtTotalPagos";
            this.txtTotalPagos.Size = new System.Drawing.Size(120, 25);
            this.txtTotalPagos.TabIndex = 1;
            this.txtTotalPagos.TabStop = false;
            this.txtTotalPagos.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtTotalPagos.ThousandsSeparator = true;
            this.txtTotalPagos.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // ewpanelCuentaGasto
            // 
            this.ewpanelCuentaGasto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewpanelCuentaGasto.Controls.Add(this.lblCuentaGastos);
            this.ewpanelCuentaGasto.Controls.Add(this.txtCuentaGastos);
            this.ewpanelCuentaGasto.Controls.Add(this.lblImporteGastos);
            this.ewpanelCuentaGasto.Controls.Add(this.txtImporteGastos);
            this.ewpanelCuentaGasto.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuentaGasto.Location = new System.Drawing.Point(0, 640);
            this.ewpanelCuentaGasto.Name = "ewpanelCuentaGasto";
            this.ewpanelCuentaGasto.Size = new System.Drawing.Size(1016, 29);
            this.ewpanelCuentaGasto.TabIndex = 2;
            // 
            // txtCuentaGastos
            // 
            this.txtCuentaGastos._Alto_Despleg_Combo = 106;
            this.txtCuentaGastos._Ancho_Despleg_Combo = 197;
            this.txtCuentaGastos._AnchoCombo = 0;
            this.txtCuentaGastos._Autoload_Mante_FirstValue = false;
            this.txtCuentaGastos._Browser_Campo_Predet = "NOMBRE";
            this.txtCuentaGastos._Browser_Campos = "CODIGO,NOMBRE";
            this.txtCuentaGastos._Browser_Clave = "CODIGO";
            this.txtCuentaGastos._Browser_Database = "GESTION";
            this.txtCuentaGastos._Browser_Tabla = "CUENTAS";
            this.txtCuentaGastos._Browser_Titulo = "Listado de cuentas";
            this.txtCuentaGastos._Browser_Titulos_Campos = "Código,Nombre";
            this.txtCuentaGastos._CaracterAncho = ' ';
            this.txtCuentaGastos._Clave = "CODIGO";
            this.txtCuentaGastos._Consultar_Usuario_Seleccion_Multiple = true;
            this.txtCuentaGastos._CrearManteSiCodigoNoExiste = true;
            this.txtCuentaGastos._Database = "GESTION";
            this.txtCuentaGastos._DescripcionError = "";
            this.txtCuentaGastos._DescripcionOpcional = null;
            this.txtCuentaGastos._EditMode = false;
            this.txtCuentaGastos._EsOpcionalConfigUser = false;
            this.txtCuentaGastos._Expandir = true;
            this.txtCuentaGastos._Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaGastos._ListaTodosCodigos = ((System.Collections.Generic.List<string>)(resources.GetObject("txtCuentaGastos._ListaTodosCodigos")));
            this.txtCuentaGastos._Mante = "CUENTAS";
            this.txtCuentaGastos._Mensaje_No_Existe = "El código de cuenta no existe";
            this.txtCuentaGastos._MensajeNoSePuedeCrear = "El código no es válido.";
            this.txtCuentaGastos._Mostrar_Mensaje = true;
            this.txtCuentaGastos._MostrarCif = false;
            this.txtCuentaGastos._Nombre = "NOMBRE";
            this.txtCuentaGastos._PermitirConfigUser = true;
            this.txtCuentaGastos._PermitirFiltradoAutomaticoTextoParcial = true;
            this.txtCuentaGastos._Relleno = '0';
            this.txtCuentaGastos._Tabla = "CUENTAS";
            this.txtCuentaGastos._Tipo_Visual = brinoria.txtbox.UserControls.ewtxtcodlabel._Tipos_Visuales.Estandar;
            this.txtCuentaGastos._UsuarioPermiteConfigUser = false;
            this.txtCuentaGastos._Valor_Vacio = true;
            this.txtCuentaGastos.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.txtCuentaGastos.Location = new System.Drawing.Point(140, 2);
            this.txtCuentaGastos.Margin = new System.Windows.Forms.Padding(2);
            this.txtCuentaGastos.Name = "txtCuentaGastos";
            this.txtCuentaGastos.Size = new System.Drawing.Size(319, 25);
            this.txtCuentaGastos.TabIndex = 1;
            // 
            // ewPanelDivisa
            // 
            this.ewPanelDivisa.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewPanelDivisa.Controls.Add(this.ewDivisa);
            this.ewPanelDivisa.Controls.Add(this.ewlabel1);
            this.ewPanelDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelDivisa.Location = new System.Drawing.Point(3, 133);
            this.ewPanelDivisa.Name = "ewPanelDivisa";
            this.ewPanelDivisa.Size = new System.Drawing.Size(1016, 29);
            this.ewPanelDivisa.TabIndex = 4;
            // 
            // ewDivisa
            // 
            this.ewDivisa._BackColorCambioCompNegativa = System.Drawing.Color.AntiqueWhite;
            this.ewDivisa._BackColorCambioCompPositiva = System.Drawing.Color.White;
            this.ewDivisa._Browser_Condicion = "";
            this.ewDivisa._Cambio = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ewDivisa._CotizacionAComparar = new decimal(new int[] {
            0,
            0,
            0,
            65536});
            this.ewDivisa._DescripcionError = null;
            this.ewDivisa._DescripcionOpcional = "";
            this.ewDivisa._Divisa = "";
            this.ewDivisa._Documento = null;
            this.ewDivisa._EditMode = false;
            this.ewDivisa._EsOpcionalConfigUser = false;
            this.ewDivisa._Fecha = new System.DateTime(2022, 9, 12, 0, 0, 0, 0);
            this.ewDivisa._Mensaje_Info_Cambio = "";
            this.ewDivisa._PermitirConfigUser = false;
            this.ewDivisa._ReadOnly = false;
            this.ewDivisa._ReadOnlybtCotiza = false;
            this.ewDivisa._ReadOnlyoCmbDivisa = false;
            this.ewDivisa._ReadOnlyoNudCotiza = false;
            this.ewDivisa._TipoCambio = brinoria.ewbase.eTipoCambio.Indeterminado;
            this.ewDivisa._TooltipCambio = "";
            this.ewDivisa._UsuarioPermiteConfigUser = false;
            this.ewDivisa.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewDivisa.Location = new System.Drawing.Point(139, 0);
            this.ewDivisa.Name = "ewDivisa";
            this.ewDivisa.oNudCotizaValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.ewDivisa.Size = new System.Drawing.Size(285, 28);
            this.ewDivisa.TabIndex = 1;
            this.ewDivisa._CambioMoneda += new brinoria.objetos.UserControls.DivisaDocumentos._CambioMoneda_Handler(this.ewDivisa__CambioMoneda);
            // 
            // ewlabel1
            // 
            this.ewlabel1._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabel1.AutoSize = true;
            this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabel1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ewlabel1.Location = new System.Drawing.Point(10, 6);
            this.ewlabel1.Name = "ewlabel1";
            this.ewlabel1.Size = new System.Drawing.Size(45, 17);
            this.ewlabel1.TabIndex = 0;
            this.ewlabel1.Text = "Divisa:";
            // 
            // ewtablelayoutpanel1
            // 
            this.ewtablelayoutpanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ewtablelayoutpanel1.Controls.Add(this.ewFlowLayoutPanel1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewgridPagos, 0, 1);
            this.ewtablelayoutpanel1.Font = new System.Drawing.Font("Arial", 9.5F);
            this.ewtablelayoutpanel1.Location = new System.Drawing.Point(0, 0);
            this.ewtablelayoutpanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 2;
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ewtablelayoutpanel1.Size = new System.Drawing.Size(1018, 575);
            this.ewtablelayoutpanel1.TabIndex = 0;
            // 
            // ewFlowLayoutPanel1
            // 
            this.ewFlowLayoutPanel1.AutoSize = true;
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelGenerador);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelFechaPago);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelDefinicion);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewpanelCuentaBancaria);
            this.ewFlowLayoutPanel1.Controls.Add(this.ewPanelDivisa);
            this.ewFlowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ewFlowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.ewFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.ewFlowLayoutPanel1.Name = "ewFlowLayoutPanel1";
            this.ewFlowLayoutPanel1.Size = new System.Drawing.Size(1018, 165);
            this.ewFlowLayoutPanel1.TabIndex = 0;
            // 
            // frmAsientosPagos
            // 
            this.AcceptButton = null;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btSalir1;
            this.ClientSize = new System.Drawing.Size(1018, 750);
            this.Controls.Add(this.ewtablelayoutpanel1);
            this.Controls.Add(this.ewpanelTotal);
            this.Controls.Add(this.ewPanelGastos);
            this.Controls.Add(this.ewpanelCuentaGasto);
            this.Controls.Add(this.chkPresentarAsiento);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MinimumSize = new System.Drawing.Size(1024, 778);
            this.Name = "frmAsientosPagos";
            this.Text = "Generador asientos de pago";
            this.Load += new System.EventHandler(this.frmAsientosPagos_Load);
            this.Resize += new System.EventHandler(this.frmAsientosPagos_Resize);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.chkPresentarAsiento, 0);
            this.Controls.SetChildIndex(this.ewpanelCuentaGasto, 0);
            this.Controls.SetChildIndex(this.ewPanelGastos, 0);
            this.Controls.SetChildIndex(this.ewpanelTotal, 0);
            this.Controls.SetChildIndex(this.ewtablelayoutpanel1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ewPanelGenerador.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtImporteGastos)).EndInit();
            this.ewPanelGastos.ResumeLayout(false);
            this.ewpanelFechaPago.ResumeLayout(false);
            this.ewpanelFechaPago.PerformLayout();
            this.ewpanelCuentaBancaria.ResumeLayout(false);
            this.ewpanelCuentaBancaria.PerformLayout();
            this.ewpanelDefinicion.ResumeLayout(false);
            this.ewpanelDefinicion.PerformLayout();
            this.ewpanelTotal.ResumeLayout(false);
            this.ewpanelTotal.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtTotalPagos)).EndInit();
            this.ewpanelCuentaGasto.ResumeLayout(false);
            this.ewpanelCuentaGasto.PerformLayout();
            this.ewPanelDivisa.ResumeLayout(false);
            this.ewPanelDivisa.PerformLayout();
            this.ewtablelayoutpanel1.ResumeLayout(false);
            this.ewtablelayoutpanel1.PerformLayout();
            this.ewFlowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion


    }

}
