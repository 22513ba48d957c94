/*
 * Shows the invoices of one accounting entry whose account is a supplier, creditor, worker or
 * client, and lets the user generate payment or collection forecasts for them or open an existing
 * one. Setting _oAsiento fills the DataTable FacturasAsiento that backs the grid, and each row
 * gets a hidden "existe" flag from a query on previ_cl for sales entries or previs for purchase
 * entries. Both buttons send each chosen row to PresentarPrevisionCobro or PresentarPrevisionPago,
 * chosen by the entry type. Those methods may call _GenerarPrevisiones and open the forecast
 * dialog only while fewer than two rows are checked. After each action the flags are re-queried;
 * they colour rows red and lock the "sel" checkbox.
 */
using sage;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public partial class frmAsientosPrevisiones : brinoria.formul.Forms.FormSalir
    {
        /// <summary>
        /// Supplies the display format of the "importe" column through its _Mascara_Net property.
        /// </summary>
        private brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara(brinoria.global.Diccionarios.KeyDiccionarioMascara.wc_total);
        private brinoria.ewbase.ewMascara _oMascaraImportDivisa = new brinoria.ewbase.ewMascara("9,999,999.99");
        private bool llDivisaConta = Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_divisaconta"));
        /// <summary>
        /// Backing field for _oAsiento; the cast to Asientos in several methods expects this
        /// concrete type.
        /// </summary>
        private brinoria.interficies.IAsientos oAsiento = null;
        /// <summary>
        /// Read once when the form is built; used as the empresa filter in every query and as the
        /// first segment of the forecast codes.
        /// </summary>
        private string _cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// Replaced by the table that ConfigurarGrid builds; the grid stays bound to it, and the
        /// refresh handler clears its rows in place.
        /// </summary>
        private DataTable FacturasAsiento = new DataTable();

        /// <summary>
        /// Lista de previsiones de un asiento y sus facturas en particular.
        /// </summary>
        public brinoria.interficies.IAsientos _oAsiento
        {
            get { return oAsiento; }
            set 
            {
                // Rows are appended to FacturasAsiento, not replaced; the refresh handler clears
                // the table before it calls the loader again.
                oAsiento = value;
                // A null entry leaves the grid empty and the designer title in place.
                if (oAsiento!=null)
                    PresentarListaPrevisionesAsiento();
            }
        }

        /// <summary>
        /// Constructor de la clase frmAsientosPrevisiones
        /// </summary>
        public frmAsientosPrevisiones()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because ConfigurarGrid and the event wiring use the
            // grid that it creates.
            Init();
        }
        /// <summary>
        /// Constructor de la clase frmAsientosPrevisiones
        /// </summary>
        public frmAsientosPrevisiones(brinoria.interficies.IAsientos asiento)
            : this()
        {
            // The chained this() has already built and bound the table, so the setter can add rows
            // to it straight away.
            _oAsiento = asiento;
        }
        private void Init()
        {
            // Hides the base form's shortcut and access options on this dialog.
            _MostrarAccesoFavoritos = false;
            _MostrarGestionAccesos = false;
            _MostrarCrearAccesoDirecto = false;
            ConfigurarGrid();
            ewgridPrevisiones.CurrentCellChanged += new EventHandler(EwgridPrevisiones_CurrentCellChanged);
            ewgridPrevisiones.RowPrePaint += new DataGridViewRowPrePaintEventHandler(EwgridPrevisiones_RowPrePaint);
            ewgridPrevisiones.CellValueChanged += new DataGridViewCellEventHandler(EwgridPrevisiones_CellValueChanged);
            // Paired with the handler that commits the edit at once, so a ticked box reaches the
            // DataTable before RowsSelected reads it.
            ewgridPrevisiones.CurrentCellDirtyStateChanged += new EventHandler(EwgridPrevisiones_CurrentCellDirtyStateChanged);
        }
        /// <summary>
        /// Counts checked rows. The callers use the count to choose a mode: 0 is an error, 1 is
        /// interactive, and 2 or more is a batch with no per-invoice prompts or dialogs.
        /// </summary>
        private int RowsSelected()
        {
            int nRows = 0;

            foreach (DataGridViewRow row in ewgridPrevisiones.Rows)
            {
                if (Convert.ToBoolean(row.Cells["sel"].Value))
                {
                    nRows++;
                }
            }

            return nRows;
        }
        private void ConfigurarGrid()
        {
            ewgridPrevisiones.ReadOnly = false;
            ewgridPrevisiones.AllowUserToAddRows = false;
            ewgridPrevisiones.AllowUserToDeleteRows = false;
            ewgridPrevisiones.AllowUserToOrderColumns = false;
            ewgridPrevisiones.AllowUserToResizeRows = false;

            // Each entry gives a column name, a type, a length and a fourth value for
            // _Crear_DtTable. The "factura" and "cuenta" lengths come from the global field-length
            // dictionary. The names must match the strings used for cell access throughout the
            // form.
            object[,] aCampos = {{"sel","boolean",0,"Y"},
                                 {"factura","string",Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)),"Y"},
                                 {"cuenta","string",Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos)),"Y"},
                                 {"nombre","string",120,"Y"},
                                 {"importe","decimal",0,"Y"},
                                 {"existe","boolean",0,"Y"}};

            FacturasAsiento = brinoria.db.DBfunctions._Crear_DtTable(aCampos);
            
            // Binding creates the grid columns, which is why they can be set up by name only after
            // this line.
            ewgridPrevisiones.DataSource = FacturasAsiento;
            ewgridPrevisiones.Columns["sel"].HeaderText = "Selección";
            ewgridPrevisiones.Columns["sel"].Width = 70;
            ewgridPrevisiones.Columns["factura"].HeaderText = "Factura";
            ewgridPrevisiones.Columns["factura"].Width = 110;
            // The grid itself is editable, so marking these columns read-only leaves "sel" as the
            // only column the user can change.
            ewgridPrevisiones.Columns["factura"].ReadOnly = true;
            ewgridPrevisiones.Columns["cuenta"].HeaderText = "Cuenta";
            ewgridPrevisiones.Columns["cuenta"].Width = 110;
            ewgridPrevisiones.Columns["cuenta"].ReadOnly = true;
            ewgridPrevisiones.Columns["nombre"].HeaderText = "Nombre";
            ewgridPrevisiones.Columns["nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            ewgridPrevisiones.Columns["nombre"].ReadOnly = true;
            ewgridPrevisiones.Columns["importe"].HeaderText = "Importe";
            ewgridPrevisiones.Columns["importe"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            ewgridPrevisiones.Columns["importe"].DefaultCellStyle.Format = _oMascaraImport._Mascara_Net;
            ewgridPrevisiones.Columns["importe"].ReadOnly = true;

            ewgridPrevisiones.Columns["cuenta"].Width = 110;
            ewgridPrevisiones.Columns["cuenta"].ReadOnly = true;

            // Kept hidden but present: row painting, the checkbox lock, select-all and the view
            // button all read it.
            ewgridPrevisiones.Columns["existe"].Visible = false;

        }
        private void PresentarListaPrevisionesAsiento()
        {
            // With no invoices nothing is added, and the title keeps the designer's text.
            if (_oAsiento._Facturas != null && _oAsiento._Facturas.Count() > 0)
            {
                // The cast throws InvalidCastException if _oAsiento is any other IAsientos
                // implementation.
                eTipoAsiento lTipoAsiento = ((Asientos)_oAsiento)._eTipoAsiento;

                // Only sales and purchase entries get a title; ExistePrevision also returns false
                // for every other type.
                switch (lTipoAsiento)
                {
                    case eTipoAsiento.AsientoFacturaVenta:
                        this.Text = "Previsiones de cobro";
                        break;
                    case eTipoAsiento.AsientoFacturaCompra:
                        this.Text = "Previsiones de pago";
                        break;
                    default:
                        break;
                }

                foreach (brinoria.interficies.IAsientosBaseDatosIva asiento in _oAsiento._Facturas)
                {
                    // Invoices whose account fits none of these four checks are left out of the
                    // list.
                    if (((Asientos)_oAsiento)._EsProveedor(asiento._Cuenta) ||
                        ((Asientos)_oAsiento)._EsAcreedor(asiento._Cuenta) ||
                        ((Asientos)_oAsiento)._EsTrabajador(asiento._Cuenta) ||
                        ((Asientos)_oAsiento)._EsCliente(asiento._Cuenta))
                    {
                        DataRow dr = FacturasAsiento.NewRow();
                        dr["sel"] = false;
                        dr["factura"] = asiento._Factura;
                        dr["cuenta"] = asiento._Cuenta;
                        // Issues one lookup per row to fetch the account name from CUENTAS in the
                        // GESTION database.
                        dr["nombre"] = (brinoria.db.DB.SQLValor("CUENTAS", "CODIGO", asiento._Cuenta, "NOMBRE", "GESTION")).ToString();
                        dr["importe"] = _oAsiento._ImporteTotalPrevisiones(asiento._Factura,asiento._Cuenta);
                        // Issues another query per row, so loading costs two database round trips
                        // for each listed invoice.
                        dr["existe"] = ExistePrevision(asiento._Cuenta, asiento._Factura);

                        FacturasAsiento.Rows.Add(dr);
                    }
                }

            }
        }
        
        /// <summary>
        /// Looks for a collection forecast by empresa, client, invoice and a period taken from the
        /// invoice date through _PeriodoPrevision. The invoice is trimmed and left-padded to 10
        /// characters, so "45" is matched as eight spaces followed by "45".
        /// </summary>
        private bool ExistePrevisionCobro(string tcCuenta, string tcFactura, out int orden)
        {
            bool llResul = false;
            int lnOrden = 0;
            int period = brinoria.functions.FUNCTIONS._PeriodoPrevision(_oAsiento._FechaFactura(tcFactura,false,0));

            DataTable dtControl = new DataTable();
            brinoria.db.DB.SQLExec("Select empresa, periodo, cliente, factura, orden, divisa From " + brinoria.db.DB.SQLDatabase("comunes", "previ_cl") +
                                  " where empresa =" + brinoria.db.DB.SQLString(_cEmpresa) +
                                  " and cliente =" + brinoria.db.DB.SQLString(tcCuenta) +
                                  " and factura =" + brinoria.db.DB.SQLString(tcFactura.Trim().PadLeft(10)) +
                                  " and periodo =" + period, ref dtControl);

            // When several rows match, only the first row's orden is returned; when none match,
            // orden is 0.
            if (dtControl.Rows.Count > 0)
            {
                llResul = true;
                lnOrden = Convert.ToInt32(dtControl.Rows[0]["orden"]);
            }

            orden = lnOrden;

            return llResul;
        }

        /// <summary>
        /// Unlike the collection lookup, the period comes from the global "wc_any" variable and not
        /// from the invoice date. The padding width is the configured length of the
        /// purchase-invoice field. The period also goes through SQLString here.
        /// </summary>
        private bool ExistePrevisionPago(string tcCuenta, string tcFactura, out int numereb)
        {
            bool llResul = false;
            int lnNumereb = 0;
            int lnLen = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra));
            int period = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));

            DataTable dtControl = new DataTable();
            brinoria.db.DB.SQLExec("Select empresa, periodo, proveedor, factura, numereb, pendiente, divisa From " + brinoria.db.DB.SQLDatabase("comunes", "previs") +
                                  " where empresa =" + brinoria.db.DB.SQLString(_cEmpresa) +
                                  " and proveedor =" + brinoria.db.DB.SQLString(tcCuenta) +
                                  " and factura =" + brinoria.db.DB.SQLString(tcFactura.Trim().PadLeft(lnLen)) +
                                  " and periodo =" + brinoria.db.DB.SQLString(period), ref dtControl);

            if (dtControl.Rows.Count > 0)
            {
                llResul = true;
                // The first match gives numereb; when nothing matches, the out value stays 0.
                lnNumereb = Convert.ToInt32(dtControl.Rows[0]["numereb"]);
            }

            numereb = lnNumereb;

            return llResul;
        }

        /// <summary>
        /// Chooses the lookup by entry type and drops the out value, because only the yes/no answer
        /// feeds the "existe" column. Other entry types yield false.
        /// </summary>
        private bool ExistePrevision(string tcCuenta, string tcFactura)
        {
            bool llResul = false;
            int num = 0;
            eTipoAsiento lTipoAsiento = ((Asientos)_oAsiento)._eTipoAsiento;

            switch (lTipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaVenta:
                    llResul = ExistePrevisionCobro(tcCuenta, tcFactura, out num);
                    break;
                case eTipoAsiento.AsientoFacturaCompra:
                    llResul = ExistePrevisionPago(tcCuenta, tcFactura, out num);
                    break;
                default:
                    break;
            }

            return llResul;
        }

        /// <summary>
        /// Checks through PrevisionCobro whether a forecast exists. If none exists, it asks the
        /// user in single mode; in batch mode loRes keeps its initial Yes, so generation runs
        /// without a prompt. In single mode it then opens the forecast dialog.
        /// </summary>
        private void PresentarPrevisionCobro(string tcCliente, string tcFactura)
        {
            string lcCodigo = string.Empty;
            bool llResul = true;
            System.Windows.Forms.DialogResult loRes = System.Windows.Forms.DialogResult.Yes;
            int lnOrden = 0;

            brinoria.cliente.PrevisionCobro oPrevisioncl = new brinoria.cliente.PrevisionCobro();
            
            int period = brinoria.functions.FUNCTIONS._PeriodoPrevision(_oAsiento._FechaFactura(tcFactura, false, 0));
            llResul = oPrevisioncl.ExistePrevision(_cEmpresa, tcCliente, tcFactura, period, out lnOrden);

            if (!llResul)
            {
                // Cancel ends the method with no generation and no dialog, and No skips generation
                // but still opens the dialog below.
                if (RowsSelected() < 2)
                {
                    // Generar previsiones
                    loRes = _MessageBox("¿Desea generar automáticamente las previsiones correspondientes de la factura?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No);

                    if (loRes == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }

                if (System.Windows.Forms.DialogResult.Yes == loRes)
                {
                    llResul = _oAsiento._GenerarPrevisiones(tcFactura, tcCliente, eTipoAsiento.AsientoFacturaVenta);
                    // A freshly generated forecast is opened as orden 1.
                    lnOrden = 1;

                    if (!llResul)
                    {
                        _MessageBox(_oAsiento._Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                    }
                }
            }

            // Recounted here; with two or more rows checked, the batch loop gets no dialog per
            // invoice.
            if (RowsSelected() < 2)
            {
                if (llResul)
                {
                    oPrevisioncl._Factura = tcFactura.Trim().PadLeft(10);
                    oPrevisioncl._Orden = lnOrden;
                    // Code layout is empresa|period|padded invoice|orden|0|0, so empresa "E",
                    // period 3, invoice "45" and orden 1 give "E|3|        45|1|0|0".
                    // Convert.ToInt16 throws OverflowException for a period above 32767.
                    lcCodigo = _cEmpresa + "|" + Convert.ToInt16(period).ToString() + "|" + tcFactura.Trim().PadLeft(10) + "|" + lnOrden.ToString() + "|" + 0.ToString() + "|" + 0.ToString();
                    oPrevisioncl._Codigo = lcCodigo;
                }

                // If there is no forecast or generation failed, lcCodigo is still empty here, so
                // the dialog opens with an empty code.
                oPrevisioncl._Codigo = lcCodigo;
                oPrevisioncl._ForzarShowDialog = true;
                oPrevisioncl._Show();
            }
        }

        /// <summary>
        /// Follows the collection flow, with three differences: numereb is set to 1 as soon as no
        /// forecast is found, a failed generation only shows the error, and the dialog opens with
        /// numereb 1 even when the user answered No.
        /// </summary>
        private void PresentarPrevisionPago(string tcProveedor, string tcFactura)
        {
            string lcCodigo = string.Empty;
            System.Windows.Forms.DialogResult loRes = System.Windows.Forms.DialogResult.Yes;
            int lnNumereb = 0;
            brinoria.docscompra.PrevisionPago oPrevisionp = new brinoria.docscompra.PrevisionPago();

            // Comprobamos si existe previsión para esa factura
            int period = Convert.ToInt32(brinoria.global.EW_GLOBAL._GetVariable("wc_any"));
            bool llResul = oPrevisionp.ExistePrevision(_cEmpresa, tcProveedor, tcFactura, period, out lnNumereb);

            if (!llResul)
            {
                lnNumereb = 1;
                if (RowsSelected() < 2)
                {
                    loRes = _MessageBox("¿Desea generar automáticamente las previsiones correspondientes de la factura?", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No);

                    if (loRes == System.Windows.Forms.DialogResult.Cancel)
                    {
                        return;
                    }
                }
                // Short-circuit: _GenerarPrevisiones runs only when loRes is Yes, and its error
                // message is shown only if it returns false.
                if ((System.Windows.Forms.DialogResult.Yes == loRes) &&
                    !_oAsiento._GenerarPrevisiones(tcFactura, tcProveedor, eTipoAsiento.AsientoFacturaCompra))
                {
                    _MessageBox(_oAsiento._Mensaje_Error, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                }
            }

            if (RowsSelected() < 2)
            {
                oPrevisionp._Proveedor = tcProveedor;
                oPrevisionp._Factura = tcFactura.Trim().PadLeft(Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra)));
                oPrevisionp._Numereb = lnNumereb;
                oPrevisionp._Pendiente = 0;
                // Code layout is empresa|period|supplier|padded invoice|numereb|0, using the same
                // "wc_any" period as the existence check.
                lcCodigo = _cEmpresa + "|" + Convert.ToInt16(period).ToString() + "|" + tcProveedor + "|" + tcFactura.Trim().PadLeft(Convert.ToInt32(brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_factcompra))) + "|" + lnNumereb.ToString() + "|" + 0.ToString();

                oPrevisionp._Codigo = lcCodigo;
                oPrevisionp._ForzarShowDialog = true;
                oPrevisionp._Show();
            }
        }

        /// <summary>
        /// Generates forecasts for the checked rows. It refuses when none are checked, asks once
        /// for confirmation in batch mode, then sends each row with a non-blank invoice and account
        /// to the Presentar method for the entry type.
        /// </summary>
        private void ewbuttonGenerarPrevisiones_Click(object sender, EventArgs e)
        {
            eTipoAsiento lTipoAsiento = ((Asientos)_oAsiento)._eTipoAsiento;
            int rows = RowsSelected();

            if (rows == 0)
            {
                _MessageBox("No ha seleccionado ninguna factura para generar sus previsiones.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }

            if (rows > 1)
            {
                // A single selection gets no confirmation here, because the Presentar method asks
                // its own Yes/No/Cancel question.
                if (System.Windows.Forms.DialogResult.No == _MessageBox("¿Desea generar las previsiones correspondientes de las facturas seleccionadas?", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.No))
                {
                    return;
                }
            }

            // rows is at least 1 by this point, so only rows with "sel" checked are processed.
            foreach (DataGridViewRow row in ewgridPrevisiones.Rows)
            {
                //Si hay más de una seleccionada, solo se actuará sobre las que estén marcadas
                if (((rows == 0) && (row.Equals(ewgridPrevisiones.CurrentRow))) || (rows > 0))
                {
                    if ((rows == 0) || (Convert.ToBoolean(row.Cells["sel"].Value)))
                    {
                        string lcFactura = Convert.ToString(row.Cells["factura"].Value);
                        string lcCuenta = Convert.ToString(row.Cells["cuenta"].Value);

                        switch (lTipoAsiento)
                        {
                            case eTipoAsiento.AsientoFacturaVenta:
                                if ((!string.IsNullOrWhiteSpace(lcFactura)) &&
                                    (!string.IsNullOrWhiteSpace(lcCuenta)))
                                {
                                    PresentarPrevisionCobro(lcCuenta, lcFactura);
                                }
                                break;
                            case eTipoAsiento.AsientoFacturaCompra:
                                if ((!string.IsNullOrWhiteSpace(lcFactura)) &&
                                    (!string.IsNullOrWhiteSpace(lcCuenta)))
                                {
                                    PresentarPrevisionPago(lcCuenta, lcFactura);
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
            }

            // Unchecking select-all fires its handler, which clears "sel" on the rows without a
            // forecast. The loop below then re-queries every flag and clears every checkbox.
            ewcheckboxSelTodas.Checked = false;
            foreach (DataGridViewRow row in ewgridPrevisiones.Rows)
            {
                // Re-queried for every row and not only the processed ones, so the red colouring
                // and the checkbox locks follow the database.
                row.Cells["existe"].Value = ExistePrevision(row.Cells["cuenta"].Value.ToString(), row.Cells["factura"].Value.ToString());
                row.Cells["sel"].Value = false;
            }

            // The summary appears only in batch mode; a single invoice has already shown its
            // dialog or an error.
            if (rows > 1)
            {
                _MessageBox("Se han generado las previsiones de las facturas seleccionadas", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
            }
        }

        /// <summary>
        /// Opens the forecast of the current row. It relies on the cached "existe" flag and not on
        /// a fresh query, so the flag must have been set by the loader or by an earlier refresh.
        /// </summary>
        private void ewbuttonVerPrevision_Click(object sender, System.EventArgs e)
        {
            if (ewgridPrevisiones.CurrentCell == null)
            {
                return;
            }

            eTipoAsiento lTipoAsiento = ((Asientos)_oAsiento)._eTipoAsiento;
            int rows = RowsSelected();

            // Rows without a forecast are turned away here, so this button never offers
            // generation.
            if (!Convert.ToBoolean(ewgridPrevisiones.CurrentCell.OwningRow.Cells["existe"].Value))
            {
                _MessageBox("La factura seleccionada no tiene previsiones.", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.OK);
                return;
            }

            string lcFactura = Convert.ToString(ewgridPrevisiones.CurrentCell.OwningRow.Cells["factura"].Value);
            string lcCuenta = Convert.ToString(ewgridPrevisiones.CurrentCell.OwningRow.Cells["cuenta"].Value);


            // If two or more rows are checked, the Presentar methods skip the dialog and nothing
            // opens.
            switch (lTipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaVenta:
                    if ((!string.IsNullOrWhiteSpace(lcFactura)) &&
                        (!string.IsNullOrWhiteSpace(lcCuenta)))
                    {
                        PresentarPrevisionCobro(lcCuenta, lcFactura);
                    }
                    break;
                case eTipoAsiento.AsientoFacturaCompra:
                    if ((!string.IsNullOrWhiteSpace(lcFactura)) &&
                        (!string.IsNullOrWhiteSpace(lcCuenta)))
                    {
                        PresentarPrevisionPago(lcCuenta, lcFactura);
                    }
                    break;
                default:
                    break;
            }

            // Flags are re-queried after the dialog, so the grid reflects whatever the dialog left
            // in the database.
            foreach (DataGridViewRow row in ewgridPrevisiones.Rows)
            {
                row.Cells["existe"].Value = ExistePrevision(row.Cells["cuenta"].Value.ToString(), row.Cells["factura"].Value.ToString());
            }
        }

        /// <summary>
        /// Restyles the inherited exit button to match the flat buttons: it removes the image,
        /// copies the size of the view button, and gives every background state the light colour.
        /// This runs at Shown, after the base form has applied its own styling.
        /// </summary>
        private void frmAsientosPrevisiones_Shown(object sender, EventArgs e)
        {
            btSalir1.Image = null;
            btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btSalir1.Size = ewbuttonVerPrevision.Size;
            btSalir1._PropiedadesDeEstilos._ColorFondoClaroMouseDown = btSalir1._PropiedadesDeEstilos._ColorFondoClaro;
            btSalir1._PropiedadesDeEstilos._ColorFondoClaroMouseMove = btSalir1._PropiedadesDeEstilos._ColorFondoClaro;
            btSalir1._PropiedadesDeEstilos._ColorFondoOscuro = btSalir1._PropiedadesDeEstilos._ColorFondoClaro;
            btSalir1._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = btSalir1._PropiedadesDeEstilos._ColorFondoClaro;
            btSalir1._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = btSalir1._PropiedadesDeEstilos._ColorFondoClaro;
            btSalir1._PropiedadesDeEstilos._ColorResalte = System.Drawing.Color.FromArgb(250, 250, 250);
            btSalir1._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.FromArgb(250, 250, 250);

            // The refresh button has no text, so this image is its only visible content.
            ewbuttonRefrescar.Image = brinoria.images.Properties.Resources.refresh_16;
        }

        /// <summary>
        /// Clears and reloads the list, recomputing names, amounts and flags. The loader reads
        /// _oAsiento._Facturas, so with no entry assigned this throws NullReferenceException.
        /// </summary>
        private void ewbuttonRefrescar_Click(object sender, EventArgs e)
        {
            FacturasAsiento.Rows.Clear();
            PresentarListaPrevisionesAsiento();
        }

        /// <summary>
        /// The colour is set on both branches because a row's DefaultCellStyle persists; a row that
        /// gains a forecast returns to the grid's normal colour.
        /// </summary>
        private void EwgridPrevisiones_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
        {
            if (!Convert.ToBoolean(ewgridPrevisiones.Rows[e.RowIndex].Cells["existe"].Value))
            {
                ewgridPrevisiones.Rows[e.RowIndex].DefaultCellStyle.ForeColor = System.Drawing.Color.Red;
            }
            else ewgridPrevisiones.Rows[e.RowIndex].DefaultCellStyle.ForeColor = ewgridPrevisiones.ForeColor;
        }

        private void EwgridPrevisiones_CurrentCellChanged(object sender, EventArgs e)
        {
            if (ewgridPrevisiones.CurrentCell != null)
            {
                // Rows that already have a forecast cannot be ticked. The lock is applied only
                // when the current cell moves onto a row.
                ewgridPrevisiones.CurrentCell.OwningRow.Cells["sel"].ReadOnly = Convert.ToBoolean(ewgridPrevisiones.CurrentCell.OwningRow.Cells["existe"].Value);
            }
        }

        private void EwgridPrevisiones_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits checkbox edits at once, so the CellValueChanged handler fires and
            // RowsSelected sees the change without the user leaving the cell.
            if (ewgridPrevisiones.CurrentCell.ColumnIndex == ewgridPrevisiones.Columns["sel"].Index)
                ewgridPrevisiones.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        private void EwgridPrevisiones_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        /// <summary>
        /// Selecting or clearing all changes only rows without a forecast, in line with the lock on
        /// rows that have one.
        /// </summary>
        private void ewcheckboxSelTodas_CheckedChanged(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in ewgridPrevisiones.Rows)
            {
                if (!Convert.ToBoolean(row.Cells["existe"].Value))
                {
                    row.Cells["sel"].Value = ewcheckboxSelTodas.Checked;
                }

            }
        }
    }
}
