/*
 * Keeps one payment promissory note as a record of table PAGARE_P in the GESTION database, keyed
 * by empresa, banco and pagare, on top of the ewMante record base. Loading fills the cached
 * provider account and the payment forecasts linked to the note (previs rows whose num_pag equals
 * the note number). It also snapshots the amount and issue date, so that _Save_Before can tell
 * whether the effects journal entry must be rebuilt. When the "wl_efectopag" global is set, saving
 * first creates or regenerates a journal entry that debits each selected forecast and credits a
 * derived effects account, and keeps its key in ASI_EFECTOS. Deleting removes that entry, unlinks
 * the forecasts and tries to step back the bank's note counter. The print and report-provider
 * methods build the parameter dictionaries and data tables for the note or cheque layout.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.ewbase;
using brinoria.empresa;
using brinoria.functions;
using brinoria.@global;
using brinoria.@global.Diccionarios;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.interficies;

namespace brinoria.docscompra
{
    /// <summary>
    /// Every persisted property reads and writes through the base _Campo accessor by column name.
    /// The class also acts as its own printable document and as the filter and data source for the
    /// report designer.
    /// </summary>
    public class PagarePago : ewMante, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region Variables de clase

        /// <summary>
        /// Backs _oProveedor. The _Proveedor setter and _Load keep its code in step with PROVEEDOR,
        /// and _DescargarDatos drops it.
        /// </summary>
        private Cuenta _oProv = null;
        /// <summary>
        /// Created lazily on the first read of _DocPrint, with this record passed to the
        /// DocPrintPagarePago constructor.
        /// </summary>
        private DocPrintPagarePago _oDocPrint = null;
        #endregion

        #region Propiedades

        [System.ComponentModel.DefaultValue("")]
        public string _Empresa
        {
            get
            {
                return Convert.ToString(this._Campo("EMPRESA"));
            }

            set
            {
                this._Campo("EMPRESA", value);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Banco
        {
            get
            {
                return Convert.ToString(this._Campo("BANCO"));
            }

            set
            {
                // Setting the bank or the note number first fills a blank EMPRESA from the
                // "wc_empresa" global, so the key can be completed even when the caller never sets
                // the company.
                if (string.IsNullOrWhiteSpace(this._Empresa))
                {
                    this._Empresa = this._cEmpresa;
                }

                this._Campo("BANCO", value);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Pagare
        {
            get
            {
                // The getter right-pads the value to 10 characters, so every SQL filter, message
                // and print name built from _Pagare uses the padded form; e.g. stored "A12" is
                // returned as "A12" plus seven spaces. Callers that need the bare number trim it.
                return Convert.ToString(this._Campo("PAGARE")).PadRight(10, ' ');
            }

            set
            {
                if (string.IsNullOrWhiteSpace(this._Empresa))
                {
                    this._Empresa = this._cEmpresa;
                }

                this._Campo("PAGARE", value);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Proveedor
        {
            get
            {
                return Convert.ToString(this._Campo("PROVEEDOR"));
            }
            set
            {
                // PROVEEDOR gets the raw value, but the cached account gets it after
                // _Punto_Por_Ceros, so the two codes may differ in form.
                this._Campo("PROVEEDOR", value);

                string lcValue = "";
                lcValue = FUNCTIONS._Punto_Por_Ceros(value);

                // A Cuenta is built only when none is cached; otherwise the code is reassigned
                // only when the converted value differs from the current one.
                if (this._oProveedor == null)
                {
                    this._oProveedor = new Cuenta(lcValue);
                }
                else
                {
                    if (lcValue != this._oProveedor._Codigo)
                    {
                        this._oProveedor._Codigo = lcValue;
                    }
                }
            }
        }

        public Cuenta _oProveedor
        {
            get
            {
                return this._oProv;
            }

            set
            {
                this._oProv = value;
            }
        }

        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _Fecha_Emision
        {
            get
            {
                // Any read writes the date part back into FECHA_EXPE, so a stored value that
                // carries a time is truncated in the record as a side effect of reading it.
                object ldValue = this._Campo("FECHA_EXPE");

                // Both DBNull and null come back as a null date.
                if (!(ldValue == DBNull.Value || ldValue == null))
                {
                    this._Campo("FECHA_EXPE", ((DateTime)ldValue).Date);
                    return ((DateTime)ldValue).Date;
                }
                else
                    return null;
            }

            set
            {
                if (value.HasValue)
                {
                    // Only the date part is stored; assigning null writes null into the column.
                    this._Campo("FECHA_EXPE", value.Value.Date);
                }
                else
                {
                    this._Campo("FECHA_EXPE", null);
                }
            }
        }

        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _Fecha_Emision_Origen { get; set; }

        [System.ComponentModel.DefaultValue(null)]
        public DateTime? _Fecha_Vencim
        {
            get
            {
                // Same truncating read as _Fecha_Emision, applied to column F_VTO.
                object ldValue = this._Campo("F_VTO");

                if (!(ldValue == DBNull.Value || ldValue == null))
                {
                    this._Campo("F_VTO", ((DateTime)ldValue).Date);
                    return ((DateTime)ldValue).Date;
                }
                else
                    return null;
            }

            set
            {
                if (value.HasValue)
                {
                    this._Campo("F_VTO", value.Value.Date);
                }
                else
                {
                    this._Campo("F_VTO", null);
                }
            }
        }

        [System.ComponentModel.DefaultValue(0d)]
        public decimal _Importe
        {
            get
            {
                return Convert.ToDecimal(this._Campo("IMPORTE"));
            }

            set
            {
                this._Campo("IMPORTE", value);
            }
        }

        [System.ComponentModel.DefaultValue(0d)]
        public decimal _Importe_Origen { get; set; }

        public bool _Cheque
        {
            get
            {
                return Convert.ToBoolean(this._Campo("CHEQUE"));
            }

            set
            {
                this._Campo("CHEQUE", value);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _Asiento
        {
            get
            {
                // Key of the payment journal entry. A non-blank value marks the note as posted,
                // which blocks deletion in _Permite_Delete_Pagare; _DesAsentarPagare clears it.
                return Convert.ToString(this._Campo("ASIENTO"));
            }

            set
            {
                this._Campo("ASIENTO", value);
            }
        }

        [System.ComponentModel.DefaultValue("")]
        public string _AsiEfectos
        {
            get
            {
                // Key of the effects journal entry written by generarAsientoEfectos; it is blank
                // while no such entry exists.
                return Convert.ToString(this._Campo("ASI_EFECTOS"));
            }

            set
            {
                this._Campo("ASI_EFECTOS", value);
            }
        }

        /// <summary>
        /// Forecast rows that are linked to this note or offered for it, with a boolean "sel"
        /// column marking those applied. _Load fills it with linked rows all preselected, and
        /// _SeleccionarPrevisiones returns a wider set.
        /// </summary>
        public DataTable _Previsiones { get; set; }
        #endregion



        /// <summary>
        /// These settings are read from EW_GLOBAL once, when the instance is constructed, so later
        /// changes to the globals don't reach an object that already exists.
        /// </summary>
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _cMonedaEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
        private string _cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private bool _lEmpresaNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        private bool _lEjerPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_parti"));
        private DateTime _dPeriodoIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
        private DateTime _dPeriodoFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
        private bool _lEfectoPag = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_efectopag"));
        private string _cEfecProv = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_pro"));
        private string _cEfecAcre = Convert.ToString(EW_GLOBAL._GetVariable("wc_efec_acre"));
        private string _cProveedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_proveed"));
        private string _cAcreedor = Convert.ToString(EW_GLOBAL._GetVariable("wc_acreed"));
        /// <summary>
        /// Account code length; cuentaEfectos copies characters 4 through _nDigitos of the provider
        /// account.
        /// </summary>
        private int _nDigitos = Convert.ToInt32(EW_GLOBAL._GetLenCampo(KeyDiccionarioLenCampos.wn_digitos));


        public override string _Nombre
        {
            get
            {
                // "PAGARE" followed by the padded note number, so with note "A12" the name ends in
                // seven spaces.
                return string.Format("PAGARE{0}", this._Pagare);
            }

            set
            {
            }
        }

        public string _ReportBase
        {
            // The report base and the preview title are fixed, and their setters discard any
            // assigned value.
            get
            {
                return "PAGARE";
            }

            set
            {
            }
        }

        public string _ReportTitlePreview
        {
            get
            {
                return "Pagaré de pago";
            }

            set
            {
            }
        }

        public IDocPrint _DocPrint
        {
            get
            {
                // Built on first use through Activator with this record as the only constructor
                // argument, then reused for every later read.
                if (this._oDocPrint == null)
                {
                    this._oDocPrint = (DocPrintPagarePago)Activator.CreateInstance(typeof(DocPrintPagarePago),
                        new object[] { this });
                }


                return this._oDocPrint;
            }

            set
            {
                // Assigning any IDocPrint that isn't a DocPrintPagarePago throws
                // InvalidCastException here.
                this._oDocPrint = (DocPrintPagarePago)value;
            }
        }

        public string _Fecha
        {
            get
            {
                // Today's date as short text, not the note's issue date.
                return DateTime.Now.ToShortDateString();
            }
        }

        public PagarePago() : base()
        {
            // The parameters are set before _Load, so the load runs with table and key columns
            // configured but no key values.
            this.establecerParametros();
            this._Load();
        }

        public PagarePago(string tcEmpresa = "", string tcBanco = "", string tcPagare = "")
            : base()
        {
            // A blank key part returns with only _Error_Message set: establecerParametros and
            // _Load are skipped, so callers must check the message before using the object.
            if (string.IsNullOrWhiteSpace(tcEmpresa) || string.IsNullOrWhiteSpace(tcBanco) || string.IsNullOrWhiteSpace(tcPagare))
            {
                this._Error_Message = "Parámetros incorrectos.";
                return;
            }

            // establecerParametros sets _Tabla, _Clave and _DataBase, and this order puts them in
            // place before the key is assigned and _Load runs.
            this.establecerParametros();

            this._Empresa = tcEmpresa;
            this._Banco = tcBanco;
            this._Pagare = tcPagare;

            this._Load();
        }

        public PagarePago(DataRow loRow)
           : base()
        {
            // Reads the key from a row with lower-case columns empresa, banco and pagare, then
            // applies the same blank check as the string constructor.
            string lcEmpresa = Convert.ToString(loRow["empresa"]);
            string lcBanco = Convert.ToString(loRow["banco"]);
            string lcPagare = Convert.ToString(loRow["pagare"]);

            if (string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcBanco) || string.IsNullOrWhiteSpace(lcPagare))
            {
                this._Error_Message = "Parámetros incorrectos.";
                return;
            }

            this.establecerParametros();

            this._Empresa = lcEmpresa;
            this._Banco = lcBanco;
            this._Pagare = lcPagare;

            this._Load();
        }

        protected override void _DescargarDatos()
        {
            // After the base clears the record, the cached provider and the amount and date
            // snapshots are reset too. Forecast rows are emptied, but the table object and its
            // columns are kept.
            base._DescargarDatos();

            this._oProv = null;
            this._Importe_Origen = 0;
            this._Fecha_Emision_Origen = null;

            if (this._Previsiones != null && this._Previsiones.Rows.Count > 0)
            {
                this._Previsiones.Clear();
            }
        }

        private bool controlesAsentarPagaresCtaEfectos()
        {
            // lOk records whether ASI_EFECTOS names an entry that loads with a nonzero number and
            // at least one line. Without one, a new entry is generated unless
            // _ExisteAsientoEfectosEjerAnt finds the key in the previous year. With one, the entry
            // is deleted and regenerated only when the amount or issue date differs from the _Load
            // snapshots. The method returns false only when generation fails.
            bool lOk = false;
            bool lResultado = true;

            if (!string.IsNullOrWhiteSpace(this._AsiEfectos))
            {
                Asientos loAsientoTemporal = new Asientos(this._AsiEfectos, eTipoOrigenAsiento.Defecto);

                if (loAsientoTemporal._Numero != 0 && loAsientoTemporal._Lineas.Count > 0)
                {
                    lOk = true;
                }
            }

            if (lOk == false)
            {
                // A key that exists only in the previous year's data isn't found by the check
                // above, but here it leaves the result true and nothing is generated.
                if (!this._ExisteAsientoEfectosEjerAnt())
                    lResultado = this.generarAsientoEfectos();
            }
            else
            {
                //Por instrucciones indicadas y rectificadas, el programa debe eliminar el asiento diario de VENCIMIENTOS 
                //DE PAGOS AGRUPADOS cuando cualquier previsión se liquida total o parcialmente fuera del pagaré. 
                //Por lo tanto, si se marca, desmarca o se cambia el importe de alguna de las previsiones del pagaré o 
                //la fecha de emisión del pagaré que genera el asiento en la cuenta 408X, entonces eliminar el asiento 
                //contable y volver a generar el asiento nuevo con el saldo del pagaré.

                if (this._Importe != this._Importe_Origen || this._Fecha_Emision != this._Fecha_Emision_Origen)
                {
                    // Deleting before generating leaves a single effects entry per note.
                    // borrarAsientoEfectos also blanks ASI_EFECTOS, which generarAsientoEfectos
                    // then fills with the new key.
                    if (!string.IsNullOrWhiteSpace(this._AsiEfectos))
                    {
                        this.borrarAsientoEfectos();
                    }
                    lResultado = this.generarAsientoEfectos();
                }
            }

            return lResultado;
        }

        private bool generarAsientoEfectos()
        {
            bool lOk = false;
            // Convert.ToDateTime on a null issue date yields DateTime.MinValue, so the entry date
            // depends on _Save_Before having required the date.
            DateTime ldFecha = Convert.ToDateTime(this._Fecha_Emision);

            // The entry is opened for the "wc_empresa" company in the company currency at exchange
            // rate 1.
            Asientos laAsiento = new Asientos();
            laAsiento._New(this._cEmpresa, eTipoOrigenAsiento.Defecto);
            laAsiento._Fecha = ldFecha;
            laAsiento._Divisa = _cMonedaEmpresa;
            laAsiento._Cambio = 1;
            laAsiento._Tipo_mov = 31;

            string lcFactura = "";
            string lcDefinicion = "";
            int lnOrden = 0;
            decimal lnImporte = 0;

            string lcCuenta;
            // Requires _Previsiones to be loaded, since a null table throws NullReferenceException
            // here. Each selected row adds one debit line on the provider account for that row's
            // own importe.
            foreach (DataRow loRow in this._Previsiones.Rows)
            {
                if (Convert.ToBoolean(loRow["sel"]) == true)
                {
                    lcFactura = Convert.ToString(loRow["factura"]);
                    lnOrden = Convert.ToInt32(loRow["numereb"]);
                    lnImporte = Convert.ToDecimal(loRow["importe"]);
                    // For factura "F001  ", numereb 2 and note "A12", the text reads "Pago factura
                    // F001/2 en pagaré A12" followed by the note's padding spaces, because only
                    // the invoice is trimmed.
                    lcDefinicion = "Pago factura " + lcFactura.Trim() + "/" + Convert.ToString(lnOrden) + " en pagaré " + this._Pagare;
                    this.asientoNuevaLinea(laAsiento, this._Proveedor, lcDefinicion, 1, "D", lnImporte);
                }
            }

            lcCuenta = this.cuentaEfectos(this._Proveedor);
            // A single credit line for the whole note amount. The debits add up to this credit
            // only when the selected forecast amounts sum to _Importe.
            this.asientoNuevaLinea(laAsiento, lcCuenta, "Pagaré " + this._Pagare, 1, "H", this._Importe);

            lOk = laAsiento._Save();

            if (!lOk)
            {
                this._Error_Message = "No se ha podido generar el asiento del pagaré utilizando cuenta de efectos a pagar." +
                    Environment.NewLine + Environment.NewLine +
                 "Mensaje de error: " + laAsiento._Mensaje_Error;
                return false;
            }

            // The key is taken from the first line, and the entry always has at least the credit
            // line added above.
            this._AsiEfectos = laAsiento._Lineas[0]._Asi;
            return lOk;
        }

        private bool borrarAsientoEfectos()
        {
            // Deletes the entry only when it loads with a nonzero number and lines, and blanks
            // ASI_EFECTOS in either case. It returns true whatever _Delete reports.
            bool lOk = true;

            if (!string.IsNullOrWhiteSpace(this._AsiEfectos))
            {
                Asientos laAsiento = new Asientos(this._AsiEfectos, eTipoOrigenAsiento.Defecto);
                if (laAsiento._Numero != 0 && laAsiento._Lineas.Count > 0)
                {
                    laAsiento._Delete();
                }
                laAsiento = null;

                this._AsiEfectos = "";
            }

            return lOk;
        }

        private bool asientoPeriodoCerrado(string tcAsi)
        {
            // Blank keys and entries that don't load count as not closed. The result is true, with
            // an explanatory _Error_Message, only when the entry's date falls in a month that
            // _Comprovar_Mes_Cerrado reports as closed.
            if (string.IsNullOrWhiteSpace(tcAsi))
            {
                return false;
            }

            Asientos laAsiento = new Asientos(tcAsi, eTipoOrigenAsiento.Defecto);
            if (laAsiento._Numero != 0 && laAsiento._Lineas.Count > 0)
            {
                DateTime ldFecha = laAsiento._Fecha;

                if (FUNCTIONS._Comprovar_Mes_Cerrado(ldFecha))
                {
                    this._Error_Message = "No se puede desasentar el pagaré, la fecha del asiento (" + ldFecha.ToShortDateString() + ") corresponde a un mes cerrado contablemente.";
                    return true;
                }
            }

            return false;
        }

        private void establecerParametros()
        {
            // Browser column titles line up, in order, with the eight selected columns below.
            this._Browser_Titulos_Campos = "Banco, Pagaré, Proveedor, Nombre, Importe, F.Emisión, F.Vencimiento, Contabilizado";
            // The contabilizado column is false when p.asiento equals a single space and true
            // otherwise.
            this._Browser_Campos = "p.banco, p.pagare, p.proveedor, "
                + DB.SQLNvl("c.nombre", "''") + " as nombre, p.importe, p.fecha_expe, p.f_vto, "
                + DB.SQLIif("p.asiento = ' ' ", DB.SQLFalse(), DB.SQLTrue()) + " as contabilizado ";

            this._Browser_Campos_No_Visibles = "p.empresa";
            this._Browser_Campo_Predet = "pagare ";
            // The inner join on provider account codes means a note whose provider isn't in that
            // account list doesn't appear in the browser.
            this._Browser_Tabla = "pagare_p p" +
                                  " inner join " + CONTABILIDAD._CuentasProveedores("codigo, nombre") + " c" +
                                  " on p.proveedor = c.codigo ";
            this._Browser_Clave = "empresa,banco,pagare";
            // Both the browser and record navigation are limited to the "wc_empresa" company.
            this._Browser_Condicion = "empresa= " + DB.SQLString(this._cEmpresa);
            this._Clave = "empresa,banco,pagare";

            this._DataBase = "GESTION";
            this._Tabla = "PAGARE_P";

            this._TituloMantenimiento = "Emisión de pagarés";
            this._Pregunta_Borrar = "¿Desea eliminar el pagaré?";

            // The form type the base opens to edit this record.
            this._FormManteBaseType = typeof(frmPagarePagoMante);

            Navegacion._Condicion = "empresa=" + DB.SQLString(this._cEmpresa);
        }

        private string cuentaEfectos(string tcCuenta)
        {
            // Builds the effects account from the provider account. When the account starts with
            // the same three characters as "wc_proveed" and "wc_efec_pro" is set, the prefix
            // becomes the first three of "wc_efec_pro". When it starts like "wc_acreed" and
            // "wc_efec_acre" is set, that prefix is used. Otherwise the third character is forced
            // to "1". Example with _nDigitos 8: when "wc_proveed" starts "111" and "wc_efec_pro"
            // starts "222", account "11100012" becomes "22200012"; with no prefix match,
            // "33300012" becomes "33100012".
            string lcCuentaEfectos = "";

            if (tcCuenta.Substring(0, 3) == this._cProveedor.Substring(0, 3) && !string.IsNullOrWhiteSpace(this._cEfecProv))
            {
                // tcCuenta needs at least _nDigitos characters, otherwise Substring throws
                // ArgumentOutOfRangeException.
                lcCuentaEfectos = this._cEfecProv.Substring(0, 3) + tcCuenta.Substring(3, this._nDigitos - 3);
            }
            else if (tcCuenta.Substring(0, 3) == this._cAcreedor.Substring(0, 3) && !string.IsNullOrWhiteSpace(this._cEfecAcre))
            {
                lcCuentaEfectos = this._cEfecAcre.Substring(0, 3) + tcCuenta.Substring(3, this._nDigitos - 3);
            }
            else
            {
                lcCuentaEfectos = tcCuenta.Substring(0, 2) + "1" + tcCuenta.Substring(3, this._nDigitos - 3);
            }

            // The account name handed to _CrearCuentaContable is read from a Cuenta whose code is
            // set to the provider account. The effects account is created, then its code is
            // returned.
            Cuenta loCuenta = new Cuenta();
            loCuenta._Codigo = tcCuenta;
            CONTABILIDAD._CrearCuentaContable(lcCuentaEfectos, loCuenta._Nombre);

            return lcCuentaEfectos;
        }

        private void asientoNuevaLinea(Asientos toAsiento, string tcCuenta, string tcDefinicion, decimal tnCambio, string tcDebeHaber, decimal tnImporte)
        {
            // The new line is numbered one past the entry's current _MaxLinea, so lines keep
            // increasing numbers as they are appended.
            AsientosLinea loLinea = new AsientosLinea(toAsiento, null);
            int lnLinea = toAsiento._MaxLinea + 1;
            loLinea._Linea = lnLinea;
            loLinea._Cuenta = tcCuenta;
            loLinea._Definicion = tcDefinicion;
            loLinea._Cambio = tnCambio;

            // "D" puts the amount in Debe; any other value puts it in Haber, and the other side is
            // set to zero.
            if (tcDebeHaber == "D")
            {
                loLinea._Debe = tnImporte;
                loLinea._Haber = 0;
            }
            else
            {
                loLinea._Haber = tnImporte;
                loLinea._Debe = 0;
            }

            toAsiento._AddLinea(loLinea);
        }

        public bool _Print()
        {
            bool lOk;

            DataTable lDtDatosEntidadBanco;
            // Pushes the note's dates and the bank's entity codes into the printer object, shows
            // its dialog, and prints only when that dialog returns true. The due date is passed as
            // _MaxFechaEmision.
            DocPrintPagarePago loPrint = ((DocPrintPagarePago)this._DocPrint);

            loPrint._MaxFechaEmision = Convert.ToDateTime(this._Fecha_Vencim);
            loPrint._FechaEmision = Convert.ToDateTime(this._Fecha_Emision);

            lDtDatosEntidadBanco = CONTABILIDAD._ObtenerDatosEntidadCtaContableBanco(this._Banco);
            // The codes come from the first matching row. With no row, the printer keeps whatever
            // codes it already held.
            if (lDtDatosEntidadBanco.Rows.Count > 0)
            {
                loPrint._CodigoEntidad = Convert.ToString(lDtDatosEntidadBanco.Rows[0]["CODIGO"]);
                loPrint._CodigoBanco = Convert.ToString(lDtDatosEntidadBanco.Rows[0]["CODBANCO"]);
                loPrint._CodigoCarta = Convert.ToString(lDtDatosEntidadBanco.Rows[0]["CARTAPAG"]);
            }
            lOk = loPrint._Show_Print(1);

            if (lOk)
            {
                lOk = loPrint._Print();
            }

            return lOk;
        }

        public DataTable _SeleccionarPrevisiones(DateTime tdFEmisionIni, DateTime tdFEmisionFin)
        {
            // The first part of the union returns this provider's forecasts at this bank whose
            // emision lies in the inclusive range, with num_pag a single space, not posted, not in
            // a remittance and refundir blank, all with sel false. The second part adds every
            // forecast at this bank already linked to this note, with sel true and no provider or
            // date filter. The combined rows are ordered by factura, numereb, emision.
            DataTable dt = new DataTable();

            DB.SQLExec("select empresa, proveedor, factura, numereb, pendiente, emision, periodo, vencim, importe, banco, " + DB.SQLFalse() + " as sel" +
                       " from " + DB.SQLDatabase("comunes", "previs") +
                       " where empresa=" + DB.SQLString(this._cEmpresa) +
                       " and proveedor=" + DB.SQLString(this._Proveedor) +
                       " and banco=" + DB.SQLString(this._Banco) +
                       " and emision>=" + DB.SQLString(tdFEmisionIni) +
                       " and emision <= " + DB.SQLString(tdFEmisionFin) +
                       " and num_pag=" + DB.SQLString(" ") +
                       " and asiento=" + DB.SQLFalse() +
                       " and remesa=0 and  refundir=" + DB.SQLString(" ") +

                       " union all select  empresa, proveedor, factura, numereb, pendiente, emision, periodo, vencim, importe, banco, " + DB.SQLTrue() + " as sel" +
                       " from " + DB.SQLDatabase("comunes", "previs") +
                       " where empresa=" + DB.SQLString(this._cEmpresa) +
                        " and banco=" + DB.SQLString(this._Banco) +
                       " and num_pag=" + DB.SQLString(this._Pagare) +
                       " order by factura, numereb, emision", ref dt);

            return dt;
        }

        public void _Show_Asiento()
        {
            // A note with no payment entry shows nothing.
            if (string.IsNullOrWhiteSpace(this._Asiento))
            {
                return;
            }

            Asientos laAsiento = new Asientos(_Asiento, eTipoOrigenAsiento.Defecto);
            laAsiento._Show();
        }

        public bool _ExistePagare(string tcEmpresa, string tcBanco, string tcPagare)
        {
            // True when the current gestion table has a row with exactly this company, bank and
            // note number.
            bool lExiste = false;

            DataTable loDatosPagare = new DataTable();
            DB.SQLExec("Select empresa, banco, pagare" +
                       " From " + DB.SQLDatabase("gestion", "pagare_p") +
                       " where empresa =" + DB.SQLString(tcEmpresa) +
                       " and banco =" + DB.SQLString(tcBanco) +
                       " and pagare =" + DB.SQLString(tcPagare), ref loDatosPagare);

            if (loDatosPagare.Rows.Count > 0)
            {
                lExiste = true;
            }

            return lExiste;
        }

        public bool _ExistePagareEjerPost(ref string tcMensaje)
        {
            // Checks every fiscal year in comunes.ejercici whose [any] is greater than "wc_any",
            // querying each year's pagare_p through that year's conexion value. It returns true
            // when any of them holds this key.
            bool lExiste = false;

            DataTable loDatosPagare = new DataTable();

            tcMensaje = "";

            DataTable loEjercicios = new DataTable();
            DB.SQLExec(
                "select * from " + DB.SQLDatabase("comunes", "ejercici") + " where [any]>" + this._lcAny + " order by [any]",
                ref loEjercicios);

            if (loEjercicios.Rows.Count == 0)
            {
                return false;
            }

            string lcEjercicio = "";
            string lcConexionEjercicio = "";

            foreach (DataRow loRow in loEjercicios.Rows)
            {
                lcEjercicio = Convert.ToString(loRow["any"]).Trim();
                lcConexionEjercicio = Convert.ToString(loRow["conexion"]).Trim();

                DB.SQLExec("select empresa, banco, pagare, asiento from " + DB.SQLDatabaseReal(lcConexionEjercicio, "pagare_p") +
                    " where empresa=" + DB.SQLString(this._Empresa) +
                    " and banco = " + DB.SQLString(this._Banco) +
                    " and pagare = " + DB.SQLString(this._Pagare), ref loDatosPagare);

                if (loDatosPagare.Rows.Count > 0)
                {
                    lExiste = true;

                    // The message is reassigned for each year where the note is found, so it ends
                    // up naming the last such year in [any] order. A posted entry in that year
                    // adds a note that deletion must be done there.
                    tcMensaje = "Se han encontrado el pagaré en periodos posteriores al actual, debe eliminar el pagaré en el ejercicio " + lcEjercicio + " posterior al actual.";

                    if (!string.IsNullOrWhiteSpace(Convert.ToString(loDatosPagare.Rows[0]["asiento"])))
                    {
                        tcMensaje += Environment.NewLine + Environment.NewLine + "El pagaré # " + _Pagare + " tiene el asiento en el ejercicio " + lcEjercicio + ". Si quiere eliminarlo deberá hacerlo desde ese ejercicio.";
                    }
                }
            }

            return lExiste;
        }

        public bool _ExisteAsientoEfectosEjerAnt()
        {
            // True only when ASI_EFECTOS is set, comunes.ejercici lists the year one below
            // "wc_any", and the asientos table on connection "GESTION-1" returns a nonzero NUMERO
            // for the key. E.g. a "wc_any" of 15 looks for a year entry "14".
            bool lExiste = false;

            if (string.IsNullOrWhiteSpace(this._AsiEfectos))
            {
                return false;
            }

            DataTable loEjercicios = new DataTable();
            DB.SQLExec("select * from " + DB.SQLDatabase("comunes", "ejercici"), ref loEjercicios);

            var ltEjercicios = loEjercicios.AsEnumerable().Select(loRow => Convert.ToString(loRow["any"]).Trim()).ToList();

            // _lcAny must parse as an integer, otherwise Convert.ToInt32 throws FormatException.
            if (ltEjercicios.Contains(Convert.ToString(Convert.ToInt32(_lcAny) - 1)))
            {
                if (Convert.ToInt32(DB.SQLValor("asientos", "ASI", this._AsiEfectos, "NUMERO", "GESTION-1")) != 0)
                {
                    lExiste = true;
                }
            }

            return lExiste;
        }

        public bool _Restar_Numero_Pagare()
        {
            // Steps back the bank's note counter when this note carries the counter's current
            // number. The first three characters are the series, and the rest must parse as an
            // integer; int.TryParse accepts the trailing padding spaces. Example: note "ABC0057"
            // with a bank _Numero of 57 and series "ABC" saves _Numero as 56 and returns true. In
            // every other case the counter is left untouched and the method returns false.
            int lnPagare = 0;

            string lcSerie = "";

            if (this._Pagare.Trim().Length >= 3)
                lcSerie = this._Pagare.Trim().Substring(0, 3);

            if (this._Pagare.Trim().Length >= 4 && int.TryParse(this._Pagare.Substring(3), out lnPagare))
            {
                // The bank code comes from the bancos row whose cuenta equals _Banco; a blank
                // result skips the rest.
                string lcCodigoBanco = Convert.ToString(DB.SQLValor("bancos", "cuenta", this._Banco, "codigo", "GESTION"));
                if (!string.IsNullOrWhiteSpace(lcCodigoBanco))
                {
                    CuentaBancaria loCuentaBancaria = new CuentaBancaria(lcCodigoBanco);

                    bool cumple = Convert.ToInt32(loCuentaBancaria._Numero) == lnPagare;
                    // A bank with no series accepts any note prefix. A bank with a series needs
                    // the note's first three characters to match it.
                    if (cumple && !string.IsNullOrWhiteSpace(loCuentaBancaria._Serie) && lcSerie != loCuentaBancaria._Serie)
                        cumple = false;

                    if (cumple)
                    {
                        loCuentaBancaria._Numero = loCuentaBancaria._Numero - 1;
                        loCuentaBancaria._Save();

                        return true;
                    }
                }
            }

            return false;
        }

        public bool _DesAsentarPagare()
        {
            // Reverses posting and returns false when the payment entry lies in a closed month.
            // Otherwise it clears ASIENTO and saves the note, calls _Desasentar on every selected
            // forecast that loads, and finally deletes the old payment entry. The note is saved as
            // unposted before the entry is deleted; a failed deletion returns false with the entry
            // number in _Error_Message.
            bool lOk = true;

            Asientos loAsiento = null;

            string lcAsientoPago = "";

            try
            {
                if (!string.IsNullOrWhiteSpace(this._Asiento))
                {
                    if (this.asientoPeriodoCerrado(this._Asiento))
                    {
                        return false;
                    }
                    // The key is kept locally because ASIENTO is blanked before the entry is
                    // deleted.
                    lcAsientoPago = this._Asiento;
                }

                // Cleared and saved even when no entry key was set, so the save runs in every
                // non-closed case.
                this._Asiento = "";
                lOk = this._Save();

                if (!lOk)
                {
                    this._Error_Message = "No se ha podido desasentar el pagaré.";
                }
                else
                {
                    //' Desasentar las previsiones afectadas
                    string lcEmpresa = "";
                    string lcProveedor = "";
                    string lcFactura = "";
                    int lnPeriodo = 0;
                    int lnOrden = 0;
                    int lnPendiente = 0;

                    // Rows not flagged sel are skipped, and so is a forecast that doesn't load
                    // into MostrandoRegistro. Each forecast is identified by empresa, periodo,
                    // proveedor, factura, numereb and pendiente.
                    foreach (DataRow loRow in this._Previsiones.Rows)
                    {
                        lcEmpresa = Convert.ToString(loRow["empresa"]);
                        lnPeriodo = Convert.ToInt32(loRow["periodo"]);
                        lcProveedor = Convert.ToString(loRow["proveedor"]);
                        lcFactura = Convert.ToString(loRow["factura"]);
                        lnOrden = Convert.ToInt32(loRow["numereb"]);
                        lnPendiente = Convert.ToInt32(loRow["pendiente"]);
                        if (Convert.ToBoolean(loRow["sel"]) == true)
                        {
                            PrevisionPago loPrev = new PrevisionPago();
                            loPrev._Empresa = lcEmpresa;
                            loPrev._Ejercicio = lnPeriodo;
                            loPrev._Proveedor = lcProveedor;
                            loPrev._Factura = lcFactura;
                            loPrev._Numereb = lnOrden;
                            loPrev._Pendiente = lnPendiente;
                            loPrev._Load();
                            if (loPrev._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                            {
                                loPrev._Desasentar();
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(lcAsientoPago))
                    {
                        // Only an entry that loads with a nonzero number and lines is deleted; a
                        // key that no longer resolves leaves lOk from the save.
                        loAsiento = new Asientos(lcAsientoPago, eTipoOrigenAsiento.Defecto);
                        if (loAsiento != null && loAsiento._Numero != 0 && loAsiento._Lineas.Count > 0)
                        {
                            lOk = loAsiento._Delete();
                            if (!lOk)
                            {
                                this._Error_Message = "No se ha podido eliminar el asiento del pagaré nº " + Convert.ToString(loAsiento._Numero);
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception is logged, and its message is returned through _Error_Message with
                // a false result.
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                lOk = false;
            }

            return lOk;
        }

        public bool _Permite_Delete_Pagare()
        {
            // A posted note can't be deleted. The message box appears only when _LinkForm is set,
            // but false is returned either way.
            if (!(string.IsNullOrWhiteSpace(this._Asiento)))
            {
                if (_LinkForm) FUNCTIONS._MessageBox("El pagaré ya está contabilizado."
                        + Environment.NewLine + Environment.NewLine +
                        "Imposible eliminar pagaré.", "Pagarés de pago", MessageBoxButtons.OK, MessageBoxIcon.Stop, MessageBoxDefaultButton.Button1, null);
                return false;
            }

            return true;
        }

        public void _DescartarPrevisionesNoSelec()
        {
            // Walks backwards so removing a row doesn't shift the indices still to be visited.
            for(int i = this._Previsiones.Rows.Count -1; i >= 0 ; i--)
            {
                DataRow loRow = this._Previsiones.Rows[i];
                if (!Convert.ToBoolean(loRow["sel"]))
                {
                    this._Previsiones.Rows.Remove(loRow);
                }
            }

            // Rows.Remove takes rows out immediately; AcceptChanges then marks every remaining row
            // Unchanged.
            this._Previsiones.AcceptChanges();
        }

        public bool _EnlacePrevisionesPagare(bool tlDesenlazarForzado = false, bool tlCrearNuevaPrevision = false,
            int tnPeriodo = 0, string tcProveedor = "", string tcFactura = "", int tnOrden = 0, int tnPendiente = 0,
            decimal tnImporte = 0)
        {
            // Writes or clears the link fields on every forecast in _Previsiones: selected rows
            // are linked, unselected rows unlinked, and tlDesenlazarForzado unlinks all of them,
            // as _Delete does. The loop stops at the first failing save. nuevaPrevision runs
            // whenever tlCrearNuevaPrevision is set, even after an early stop; its failures
            // surface only in _Error_Message and never change the result.
            bool lOk = true;
            bool lHaySeleccionadasPrevisiones = false;
            string lcEmpresa = "";
            string lcProveedor = "";
            string lcFactura = "";
            int lnPeriodo = 0;
            int lnOrden = 0;
            int lnPendiente = 0;

            try
            {
                foreach (DataRow loRow in this._Previsiones.Rows)
                {
                    lcEmpresa = Convert.ToString(loRow["empresa"]);
                    lnPeriodo = Convert.ToInt32(loRow["periodo"]);
                    lcProveedor = Convert.ToString(loRow["proveedor"]);
                    lcFactura = Convert.ToString(loRow["factura"]);
                    lnOrden = Convert.ToInt32(loRow["numereb"]);
                    lnPendiente = Convert.ToInt32(loRow["pendiente"]);

                    // A forced unlink overrides the sel flag, so every row is written as unlinked.
                    lHaySeleccionadasPrevisiones = tlDesenlazarForzado == true ? false : Convert.ToBoolean(loRow["sel"]);
                    lOk = this.enlacePrevisionPagare(lcEmpresa, lnPeriodo, lcProveedor, lcFactura, lnOrden, lnPendiente, lHaySeleccionadasPrevisiones);
                    if (!lOk)
                    {
                        break;
                    }
                }

                if (tlCrearNuevaPrevision)
                {
                    this.nuevaPrevision(tnPeriodo, tcProveedor, tcFactura, tnOrden, tnPendiente, tnImporte);
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                lOk = false;
            }

            return lOk;
        }

        private bool enlacePrevisionPagare(string tcEmpresa, int tnPeriodo, string tcProveedor, string tcFactura,
            int tnOrden, int tnPendiente, bool tlEnlazar)
        {
            // Loads the forecast by its six key parts. Linking copies the note number, note
            // amount, due date, bank and cheque flag into it. Unlinking blanks num_pag, zeros the
            // amount and clears the second due date and the cheque flag, but leaves the bank as it
            // was. A forecast that doesn't load is skipped and counts as success.
            bool lOk = true;
            try
            {
                PrevisionPago loPrev = new PrevisionPago();
                loPrev._Empresa = tcEmpresa;
                loPrev._Ejercicio = tnPeriodo;
                loPrev._Proveedor = tcProveedor;
                loPrev._Factura = tcFactura;
                loPrev._Numereb = tnOrden;
                loPrev._Pendiente = tnPendiente;
                loPrev._Load();
                if (loPrev._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    if (tlEnlazar)
                    {
                        loPrev._Num_Pag = this._Pagare;
                        loPrev._Imppagare = this._Importe;
                        loPrev._Fecha_Vencim2 = this._Fecha_Vencim;
                        loPrev._Banco = this._Banco;
                        loPrev._Cheque = this._Cheque;
                    }
                    else
                    {
                        loPrev._Num_Pag = "";
                        loPrev._Imppagare = 0;
                        loPrev._Fecha_Vencim2 = null;
                        loPrev._Cheque = false;
                    }
                    lOk = loPrev._Save();
                    if (!lOk)
                    {
                        this._Error_Message = "No se pudieron actualizar los campos de enlace de la previsión de pago de la Factura " +
                            tcFactura.Trim() + " Orden " + tnOrden.ToString() +
                            " Proveedor " + tcProveedor.Trim() +
                            " con el pagaré.";
                    }
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                lOk = false;
            }

            return lOk;
        }

        private void nuevaPrevision(int tnPeriodo, string tcProveedor, string tcFactura, int tnOrden, int tnPendiente, decimal tnImporte)
        {
            // Splits an existing forecast. It creates a new one for tnImporte under the next order
            // number, resets its posting and link fields, then reduces the original by the same
            // amount. Example: an original of 1000, tnImporte 300 and a highest numereb of 2 give
            // a new order 3 worth 300, and the original becomes 700 in both _Importe and
            // _ImporteDiv.
            DataTable loPrev = new DataTable();
            int lnMaxOrden = 0;
            DB.SQLExec("select max(numereb) as maxorden from " + DB.SQLDatabase("comunes", "previs") +
                        " where empresa=" + DB.SQLString(this._cEmpresa) +
                       " and periodo=" + DB.SQLString(tnPeriodo) +
                       " and proveedor=" + DB.SQLString(tcProveedor) +
                       " and factura=" + DB.SQLString(tcFactura),
                       ref loPrev);
            // The new order number is one above the highest numereb for this company, period,
            // provider and invoice.
            if (loPrev.Rows.Count > 0)
            {
                lnMaxOrden = Convert.ToInt32(loPrev.Rows[0]["maxorden"]) + 1;
            }
            else
            {
                lnMaxOrden = 1;
            }

            // The original forecast supplies the dates, bank data, reference, payment method,
            // period and exchange rate copied into the new one.
            PrevisionPago laPrevOrigen = new PrevisionPago();
            laPrevOrigen._Empresa = this._cEmpresa;
            laPrevOrigen._Ejercicio = tnPeriodo;
            laPrevOrigen._Proveedor = tcProveedor;
            laPrevOrigen._Factura = tcFactura;
            laPrevOrigen._Numereb = tnOrden;
            laPrevOrigen._Pendiente = tnPendiente;
            laPrevOrigen._Load();


            PrevisionPago laPrevision = new PrevisionPago();
            // The new forecast is opened with pendiente 0, amount tnImporte and the company
            // currency.
            laPrevision._New(laPrevOrigen._Proveedor, this._cEmpresa, tcFactura, lnMaxOrden, 0, tnImporte,
                Convert.ToDateTime(laPrevOrigen._Fecha_Emision),
                Convert.ToDateTime(laPrevOrigen._Fecha_Vencim), this._cMonedaEmpresa, laPrevOrigen._Num_Banco
                , laPrevOrigen._Banco, laPrevOrigen._Referencia, laPrevOrigen._Fecha_Operacion == null ? laPrevOrigen._Fecha_Operacion : Convert.ToDateTime(laPrevOrigen._Fecha_Operacion)
                , laPrevOrigen._GuidFactura, laPrevOrigen._Forma_Pago, laPrevOrigen._Recc, laPrevOrigen._Ejercicio, laPrevOrigen._Cambio,
                tnImporte, laPrevOrigen._GuidFactura);

            //'Actualizar la nueva previsión
            PrevisionPago loPrev2 = new PrevisionPago();
            // The new forecast is reloaded by its new key so its posting and link fields can be
            // reset and saved. If it doesn't load, nothing else happens and the original keeps its
            // full amount.
            loPrev2._Empresa = this._cEmpresa;
            loPrev2._Ejercicio = tnPeriodo;
            loPrev2._Proveedor = tcProveedor;
            loPrev2._Factura = tcFactura;
            loPrev2._Numereb = lnMaxOrden;
            loPrev2._Pendiente = 0;
            loPrev2._Load();
            if (loPrev2._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                loPrev2._Concepto = "Generada por emisión pagaré: " + this._Pagare.Trim() + " (diferencia de total pagaré)";
                loPrev2._Asiento = false;
                loPrev2._Remesa = 0;
                loPrev2._Asi = "";
                loPrev2._Refundir = "";
                loPrev2._Imppagare = 0;
                loPrev2._Num_Pag = "";
                loPrev2._Pagada = "N";
                loPrev2._Fecha_Vencim2 = null;

                if (!loPrev2._Save())
                {
                    this._Error_Message = "No se ha podido actualizar la nueva previsión por la diferencia para la Factura " + tcFactura.Trim() + " Orden " + lnMaxOrden.ToString() + " Proveedor " + tcProveedor;
                }
                else
                {
                    ////Actualizar la previsión original
                    decimal lnImppendiente = laPrevOrigen._Importe - tnImporte;
                    // The original is reduced only after the new forecast saved, so a failed first
                    // save leaves the original untouched.
                    laPrevOrigen._Importe = lnImppendiente;
                    laPrevOrigen._ImporteDiv = lnImppendiente;

                    if (!laPrevOrigen._Save())
                    {
                        this._Error_Message = "No se ha podido actualizar la previsión original para la Factura " + tcFactura.Trim() + " Orden " + tnOrden.ToString() + " Proveedor " + tcProveedor;
                    }
                    else
                    {
                        if (this._LinkForm)
                        {
                            // The warning formats the amount with the company currency's mask and
                            // appears only when _LinkForm is set.
                            Divisa loDivisa = new Divisa(_cMonedaEmpresa);
                            ewMascara loMascara = loDivisa._MascaraImporte;

                            FUNCTIONS._MessageBox("Se ha generado una nueva previsión para la factura " + tcFactura.Trim() +
                                               " proveeedor " + tcProveedor + " con un importe de " + tnImporte.ToString(loMascara._Mascara_Net)
                                               , "Emisión de pagarés", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        }
                    }

                }
            }
        }

        public bool _ActualizarCamposPagoEnPrevis(string tcAsi, DateTime tdFechaAsiento)
        {

            // Marks every selected forecast as paid ("S"), posted, tied to entry tcAsi and paid on
            // tdFechaAsiento, stopping at the first failure. The filter "sel=true" picks only rows
            // whose sel column is true.
            bool lOk = true;
            string lcEmpresa = "";
            string lcProveedor = "";
            string lcFactura = "";
            int lnPeriodo = 0;
            int lnOrden = 0;
            int lnPendiente = 0;

            try
            {
                foreach (DataRow loRow in this._Previsiones.Select("sel=true"))
                {
                    lcEmpresa = Convert.ToString(loRow["empresa"]);
                    lnPeriodo = Convert.ToInt32(loRow["periodo"]);
                    lcProveedor = Convert.ToString(loRow["proveedor"]);
                    lcFactura = Convert.ToString(loRow["factura"]);
                    lnOrden = Convert.ToInt32(loRow["numereb"]);
                    lnPendiente = Convert.ToInt32(loRow["pendiente"]);

                    lOk = this.actCamposPagoEnPrevis(lcEmpresa, lnPeriodo, lcProveedor, lcFactura, lnOrden, lnPendiente, tcAsi, tdFechaAsiento);
                    if (!lOk)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                lOk = false;
            }

            return lOk;
        }
        private bool actCamposPagoEnPrevis(string tcEmpresa, int tnPeriodo, string tcProveedor, string tcFactura,
            int tnOrden, int tnPendiente, string tcAsi, DateTime tdFechaAsiento)
        {
            // A forecast that doesn't load counts as success. On a save failure, the forecast's
            // own error is appended to the message.
            bool lOk = true;
            try
            {
                PrevisionPago loPrev = new PrevisionPago();
                loPrev._Empresa = tcEmpresa;
                loPrev._Ejercicio = tnPeriodo;
                loPrev._Proveedor = tcProveedor;
                loPrev._Factura = tcFactura;
                loPrev._Numereb = tnOrden;
                loPrev._Pendiente = tnPendiente;

                loPrev._Load();
                if (loPrev._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
                {
                    //_Pagada es S (Sí) o N (No)

                    loPrev._Pagada = "S";
                    loPrev._Asiento = true;
                    loPrev._Asi = tcAsi;
                    loPrev._Fecha_Pago = tdFechaAsiento;
                    lOk = loPrev._Save();
                    if (!lOk)
                    {
                        this._Error_Message = "No se pudieron actualizar los campos de pago en la previsión de pago Proveedor " + tcProveedor + " Factura " + tcFactura.Trim() + " Orden " + tnOrden.ToString() + Environment.NewLine + Environment.NewLine + loPrev._Error_Message;
                    }
                }
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
                this._Error_Message = e.Message;
                lOk = false;
            }

            return lOk;
        }

        public bool _Show_Print(int tnAbrirEn = 1)
        {

            // Opens frmReportAction preloaded from the printer object, with CSV export, colour
            // options and edit mode hidden, and the preview option shown only while a debugger is
            // attached.
            DocPrint loDocPrint = (DocPrint)this._DocPrint;

            var loPrinter = new frmReportAction();
            loPrinter._UserControlAdicional = loDocPrint._UserControlAdicional;

            loPrinter._ReportBase = this._ReportBase;
            loPrinter._Nombre = ((IDocumentoImprimible)this)._Nombre;
            loPrinter._PrinterCopies = Convert.ToInt16(loDocPrint._Numero_Copias);
            loPrinter._MostrarExportacionCSV = false;
            loPrinter._MostrarOpcionColores = false;

            loPrinter._Printer = loDocPrint._Printer;
            loPrinter._ShowEditMode = false;
            loPrinter._ShowVistaPreliminar = System.Diagnostics.Debugger.IsAttached;
            loPrinter._ImpresionNormalMultiple = loDocPrint._ImpresionNormalMultiple;
            loPrinter._ShowDialog();

            // On OK, the chosen printer, copies, export and preview settings are copied back into
            // the printer object, and the letter-file check decides the result. Any other dialog
            // result returns false.
            if (loPrinter.DialogResult == DialogResult.OK)
            {
                loDocPrint._ErrorMessage = "";
                loDocPrint._Vista_Preliminar = loPrinter._VistaPreliminar;
                loDocPrint._Ruta_Fichero = loPrinter._FilePath;
                loDocPrint._Numero_Copias = loPrinter._PrinterCopies;
                loDocPrint._Printer = loPrinter._Printer;
                loDocPrint._Exportar = loPrinter._Exportar;
                loDocPrint._EditMode = loPrinter._EditMode;
                loDocPrint._FieldRandomBackColor = loPrinter._FieldRandomBackColor;
                loDocPrint._Formato_exportacion = loPrinter._FormatoExportacion;
                loDocPrint._ObtenerConfigurarionOpcionesImpresionMultiple();

                return (((DocPrintPagarePago)loDocPrint).ValidaFicheroCarta());

            }
            else
                return false;
        }

        /////////////////////////// Impresora diseñadora SageReports Revo ////////////////////////////////         
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Builds the report parameters keyed "wc_..." or "wn_...". When tdicParametros has
            // "EsCheque" true, the result is an empty dictionary. Otherwise it starts from the
            // company's parameters, adds provider, note, amount and bank fields, and lets optional
            // "FechaEmision" and "CodigoBanco" entries override the note's issue date and the bank
            // lookup.
            Dictionary<string, object> loDic;
            string lcCodigoBanco, lcValorCasillero, lcImporteLetras;
            DataTable loDtBanco;
            Cuenta loProveedor;
            CuentaBancaria loCuentaBancaria;
            DateTime? ldtFechaEmision;


            Empresa loEmpresa = new Empresa(this._Empresa);

            ewMascara loMascTotal = new ewMascara(KeyDiccionarioMascara.wc_grantotal);

            bool lbEsCheque = tdicParametros != null && tdicParametros.ContainsKey("EsCheque") ?
                              Convert.ToBoolean(tdicParametros["EsCheque"]) : false;

            ldtFechaEmision = tdicParametros != null && tdicParametros.ContainsKey("FechaEmision") ? Convert.ToDateTime(tdicParametros["FechaEmision"]) : this._Fecha_Emision;
            lcCodigoBanco = tdicParametros != null && tdicParametros.ContainsKey("CodigoBanco") ? Convert.ToString(tdicParametros["CodigoBanco"]) : "";

            if (!lbEsCheque)
            {
                loDic = loEmpresa._Obtener_Filtros_SageReports(tdicParametros);

                if (FUNCTIONS._Es_Proveedor(this._Proveedor))
                {
                    Proveedor loProv = new Proveedor(this._Proveedor);
                    // Parameters from Proveedor are merged without overwriting keys already
                    // supplied by the company.
                    loProv._Obtener_Filtros_SageReports(tdicParametros).ToList().ForEach(f =>
                    {
                        if (!loDic.ContainsKey(f.Key))
                        {
                            loDic.Add(f.Key, f.Value);
                        }
                    });
                }
                else
                {
                    loProveedor = new Cuenta(this._Proveedor);


                    string lcTelefono, lcDireccionProveedor, lcPoblacionProveedor, lcCPProveedor, lcProvinciaProveedor;
                    lcTelefono = lcDireccionProveedor = lcPoblacionProveedor = lcCPProveedor = lcProvinciaProveedor = "";

                    lcTelefono = loProveedor._Telefono;
                    lcDireccionProveedor = loProveedor._Direccion.Trim();
                    lcPoblacionProveedor = loProveedor._Poblacion.Trim();
                    lcCPProveedor = loProveedor._CodPost.Trim();
                    lcProvinciaProveedor = loProveedor._Provincia.Trim();

                    // Dictionary.Add throws ArgumentException on an existing key, so the company
                    // parameters must not already contain these provider keys. The address value
                    // puts street, then postcode and town, then province on three lines.
                    loDic.Add("wc_DireccionProveedor", lcDireccionProveedor + Environment.NewLine + lcCPProveedor + " " + lcPoblacionProveedor + Environment.NewLine + lcProvinciaProveedor);

                    loDic.Add("wc_Proveedor", this._Codigo);
                    loDic.Add("wc_ProveedorNIF", loProveedor._GetCif().Trim());
                    loDic.Add("wc_NombreProveedor2", "");
                    loDic.Add("wc_NombreProveedor", loProveedor._Nombre);
                    loDic.Add("wc_TelefonoProveedor", lcTelefono);

                    loDic.Add("wc_PoblacionProveedor", lcPoblacionProveedor);
                    loDic.Add("wc_ProvinciaProveedor", lcProvinciaProveedor);
                    loDic.Add("wc_CPProveedor", lcCPProveedor);
                    loDic.Add("wc_DomicilioProveedor", lcDireccionProveedor);
                }

                // Without a "CodigoBanco" parameter, the code comes from the first entity row of
                // the note's bank. If that is missing too, CuentaBancaria gets an empty code.
                if (string.IsNullOrEmpty(lcCodigoBanco) && !string.IsNullOrEmpty(this._Banco))
                {
                    //Si a esta función no se le pasa el parámetro, se busca el código del banco.
                    loDtBanco = CONTABILIDAD._ObtenerDatosEntidadCtaContableBanco(this._Banco);
                    if (loDtBanco.Rows.Count > 0)
                    {
                        lcCodigoBanco = Convert.ToString(loDtBanco.Rows[0]["CODBANCO"]);
                    }
                }

                loCuentaBancaria = new CuentaBancaria(lcCodigoBanco);

                loDic.Add("wc_Pagare", this._Pagare);
                // "is DateTime" holds only when the nullable date has a value; otherwise an empty
                // string is added.
                loDic.Add("wc_FechaVencimiento", this._Fecha_Vencim is DateTime ? _Fecha_Vencim?.ToShortDateString() : "");
                loDic.Add("wc_FechaExpedicion", ldtFechaEmision is DateTime ? ldtFechaEmision?.ToShortDateString() : "");

                loDic.Add("wc_Importe", loMascTotal.StringFormatNet(this._Importe));

                lcImporteLetras = FUNCTIONS._Importe_To_Letras(this._Importe.ToString(), EW_GLOBAL._Moneda._Codigo);
                // Any '#' characters are removed from the amount in words before it is added.
                lcImporteLetras = lcImporteLetras.Replace("#", "");


                loDic.Add("wc_ImporteLetras", lcImporteLetras);

                loDic.Add("wc_BancoNombre", loCuentaBancaria._Nombre);

                lcValorCasillero = loCuentaBancaria._Iban.Trim();
                loDic.Add("wc_BancoIBAN", lcValorCasillero);

                string lcPaisIban, lcDigitosControlIban;
                lcPaisIban = lcDigitosControlIban = "";
                // An IBAN longer than three characters is split into its first two characters and
                // the remainder; e.g. "XX12ABC" gives "XX" and "12ABC".
                if (lcValorCasillero.Length > 3)
                {
                    //El iban comienza por dos caracteres indicando el pais seguido de los dígitos de control.
                    lcPaisIban = loCuentaBancaria._Iban.Substring(0, 2);
                    lcDigitosControlIban = loCuentaBancaria._Iban.Substring(2);
                }

                loDic.Add("wc_BancoIBANPais", lcPaisIban);
                loDic.Add("wc_BancoIBANDigitoControl", lcDigitosControlIban);

                loDic.Add("wc_BancoDireccion", loCuentaBancaria._Direccion);
                loDic.Add("wc_BancoPoblacion", loCuentaBancaria._Poblacion);
                loDic.Add("wc_BancoProvincia", loCuentaBancaria._Provincia);
                loDic.Add("wc_BancoCP", loCuentaBancaria._CodPost);
                loDic.Add("wc_BancoCuentaBanco", loCuentaBancaria._CuentaBanco);
                loDic.Add("wc_BancoCuentaDescontados", loCuentaBancaria._CuentaDescontados);

                string lcEntidadBanco, lcSucursalBanco, lcBancoCuentaBancaria, lcBancoCuentaDigitoControl, lcBancoCuentaIban;
                lcEntidadBanco = lcSucursalBanco = lcBancoCuentaBancaria = lcBancoCuentaDigitoControl = "";
                lcBancoCuentaIban = loCuentaBancaria._CuentaIban.Trim();
                // A value longer than 19 characters is cut into positions 0–4, 4–8, 8–10 and
                // 10–20. E.g. "11112222334444444444" gives entity "1111", branch "2222", control
                // "33" and account "4444444444"; shorter values leave all four empty.
                if (lcBancoCuentaIban.Length > 19)
                {
                    //Se recoge la cuenta iban y se separa en sus partes.
                    lcEntidadBanco = lcBancoCuentaIban.Substring(0, 4);
                    lcSucursalBanco = lcBancoCuentaIban.Substring(4, 4);
                    lcBancoCuentaDigitoControl = lcBancoCuentaIban.Substring(8, 2);
                    lcBancoCuentaBancaria = lcBancoCuentaIban.Substring(10, 10);
                }

                loDic.Add("wc_BancoCuentaIBAN", loCuentaBancaria._CuentaIban);

                loDic.Add("wc_BancoCuentaEntidad", lcEntidadBanco);
                loDic.Add("wc_BancoCuentaSucursal", lcSucursalBanco);
                loDic.Add("wc_BancoCuentaBancaria", lcBancoCuentaBancaria);
                loDic.Add("wc_BancoCuentaDigitoControl", lcBancoCuentaDigitoControl);

                // Counts every row in _Previsiones, selected or not, or reports zero when the
                // table is null.
                loDic.Add("wn_NumPrevisiones", this._Previsiones != null ? this._Previsiones.Rows.Count : 0);

                string lcDigitoControl, lcCodigoCMC7;
                lcDigitoControl = lcCodigoCMC7 = "";
                if (!string.IsNullOrEmpty(loCuentaBancaria._CuentaIban))
                {
                    //_Reglas de cálculo:
                    //Núm. Cuenta Bancaria + Número del Pagaré = Número Dividido entre 7 que da de resultado = resto de la operación
                    lcDigitoControl = this._GetCodigoControl(this._Pagare, loCuentaBancaria._CuentaIban);

                    // "{0:0.00}" always gives two decimals with the current culture's separator;
                    // e.g. 12.5 becomes "12.50" or "12,50".
                    lcCodigoCMC7 = this._GetCodigoPagareCMC7(this._Pagare, loCuentaBancaria._CuentaIban, string.Format("{0:0.00}", this._Importe));
                }

                loDic.Add("wc_DigitoControlPagare", lcDigitoControl);
                loDic.Add("wc_CodigoPagareCMC7", lcCodigoCMC7);

            }
            else
            {
                loDic = new Dictionary<string, object>();
            }

            return loDic;
        }

        /// <summary>
        /// Código CMC7 para la parte inferior del pagaré
        /// Para que funcione este código La impresora debe tener la fuente MICR instalada. 
        /// Esta fuente tiene un caracter de made en algunas letras como A, B, C... necesario para informar el codigoCMC7
        /// </summary>
        /// <returns></returns>
        private string _GetCodigoPagareCMC7(string tcPagare, string tcCuentaBancaria, string tcImporte)
        {
            // The trimmed note number keeps its last seven characters, or is left-padded with
            // zeros to seven; e.g. "A12" becomes "0000A12". With an account longer than 19
            // characters, the code is entity, branch and the 10-digit account from positions
            // 10–20, then entity again, then the amount right-aligned in 11 characters. E.g. note
            // "57", account "11112222334444444444" and amount "12.50" give "C0000057E1111D 2222E
            // 4444444444B 1111A", then "12.50" right-aligned in 11 characters, then "C ". Shorter
            // accounts return an empty string.
            string lcEntidad, lcSucursal, lcCuenta, lcCodigoPagareCMC7 = "";
            string lcFormatoCMC7 = "C{0}E{1}D {2}E {3}B {4}A {5}C ";

            tcPagare = tcPagare.Trim();
            tcPagare = tcPagare.Trim().Length > 7 ? tcPagare.Substring(tcPagare.Length - 7) : tcPagare.PadLeft(7, '0');

            if (tcCuentaBancaria.Length > 19)
            {
                lcEntidad = tcCuentaBancaria.Substring(0, 4);
                lcSucursal = tcCuentaBancaria.Substring(4, 4);
                lcCuenta = tcCuentaBancaria.Substring(10, 10);

                tcImporte = tcImporte.PadLeft(11);

                lcCodigoPagareCMC7 = string.Format(lcFormatoCMC7, tcPagare, lcEntidad, lcSucursal, lcCuenta, lcEntidad, tcImporte);

            }
            return lcCodigoPagareCMC7;
        }

        /// <summary>
        ///  Código de dígito de control para el pagaré
        /// </summary>
        private string _GetCodigoControl(string tcPagare, string tcCuentaBancaria)
        {
            // The first four account characters and the note's last seven (or the whole trimmed
            // note, unpadded) are joined as text, not added. The remainder modulo 7 is returned as
            // text. E.g. "1111" and "57" give 111157 % 7 = 4, so "4". When the joined text isn't a
            // valid long, the result is empty.
            long lnResultado = 0;
            string lcDigitoControl = "";

            tcPagare = tcPagare.Trim();
            tcPagare = tcPagare.Trim().Length > 7 ? tcPagare.Substring(tcPagare.Length - 7) : tcPagare;

            tcCuentaBancaria = tcCuentaBancaria.Length > 4 ? tcCuentaBancaria.Substring(0, 4) : tcCuentaBancaria;
            if (long.TryParse($"{tcCuentaBancaria}{tcPagare}", out lnResultado))
            {
                lcDigitoControl = Convert.ToString(lnResultado % 7);
            }

            return lcDigitoControl;
        }

        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // For a cheque, the note's parameters become a one-row table. Otherwise the result is
            // the linked forecasts, without the sel column and with a Mascara on importe.
            bool lbEsCheque = tdicParametros != null && tdicParametros.ContainsKey("EsCheque") ? Convert.ToBoolean(tdicParametros["EsCheque"]) : false;

            DataTable loDt;
            Dictionary<string, object> loDic;
            DataRow loRw;
            string lcCampo;

            loDic = new Dictionary<string, object>();

            //Si es la impresión del cheque, ya que se trata de una llamada a la misma impresora
            //pero con parámetros diferentes en las preguntas y en la diagramación, los datos
            //que van al orígen de datos, son diferentes.
            //Los datos se han de cargar en una tabla ya que por preguntas también agregamos la opción
            //de imprimir los datos en la tabla.
            if (lbEsCheque)
            {
                loDt = new DataTable();
                if (tdicParametros.ContainsKey("EsCheque"))
                {
                    // Removing the flag changes the caller's dictionary. It is needed because
                    // _Obtener_Filtros_SageReports returns an empty dictionary while "EsCheque" is
                    // true.
                    tdicParametros.Remove("EsCheque");
                }

                foreach (KeyValuePair<string, object> loField in this._Obtener_Filtros_SageReports(tdicParametros))
                {
                    // Strips a two-letter prefix and underscore, e.g. "wc_Pagare" becomes column
                    // "Pagare". When two keys strip to the same name, the first value wins.
                    // Columns are added untyped.
                    lcCampo = loField.Key.StartsWith("w") && loField.Key.Substring(2, 1) == "_" ? loField.Key.Substring(3) : loField.Key;

                    if (!loDic.ContainsKey(lcCampo))
                    {
                        loDic.Add(lcCampo, loField.Value);

                        loDt.Columns.Add(lcCampo);
                    }
                }
                loRw = loDt.NewRow();
                foreach (KeyValuePair<string, object> loField in loDic)
                {
                    loRw[loField.Key] = loField.Value;
                }
                loDt.Rows.Add(loRw);
            }
            else
            {
                ewMascara loMascTotal = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_total));
                // Copying keeps the column removal below away from the record's own table. With a
                // null _Previsiones, linked rows are reloaded.
                loDt = this._Previsiones != null ? this._Previsiones.Copy() : this._GetPrevisiones();

                if (loDt.Columns.Contains("sel"))
                {
                    loDt.Columns.Remove("sel");
                }
                if (loDt.Columns.Contains("importe") && !loDt.Columns["importe"].ExtendedProperties.ContainsKey("Mascara"))
                    loDt.Columns["importe"].ExtendedProperties.Add("Mascara", loMascTotal._Mascara_Net);

            }
            return loDt;
        }
        ///////////////////////////////////////////////////////////////////////////////////////////////////////////

        public override void _Load()
        {
            // The screen id is set before the base load. After loading, the provider account is
            // synced, both dates default to today when bank and note are set but a date is
            // missing, and the linked forecasts are reloaded.
            this._Pantalla = "EM_PAGAR";

            base._Load();

            if (!string.IsNullOrWhiteSpace(this._Proveedor))
            {
                if (this._oProv == null)
                {
                    Cuenta loProv = new Cuenta(this._Proveedor);
                    this._oProv = loProv;
                }
                else if (this._oProv._Codigo != this._Proveedor)
                {
                    this._oProv._Codigo = this._Proveedor;
                }
            }

            if (!string.IsNullOrWhiteSpace(this._Banco) && !string.IsNullOrWhiteSpace(this._Pagare))
            {
                if (this._Fecha_Emision == null || this._Fecha_Emision == DateTime.MinValue)
                {
                    this._Fecha_Emision = DateTime.Today;
                }

                if (this._Fecha_Vencim == null || this._Fecha_Vencim == DateTime.MinValue)
                {
                    this._Fecha_Vencim = DateTime.Today;
                }
            }

            // The snapshots are taken after the date defaults, so a defaulted date doesn't count
            // as a change in controlesAsentarPagaresCtaEfectos.
            this._Fecha_Emision_Origen = this._Fecha_Emision;
            this._Importe_Origen = this._Importe;

            if (!string.IsNullOrWhiteSpace(this._Empresa) && !string.IsNullOrWhiteSpace(this._Banco) && !string.IsNullOrWhiteSpace(this._Pagare))
            {
                this._Previsiones = _GetPrevisiones();
            }
        }
        private DataTable _GetPrevisiones()
        {
            // Every forecast at this bank linked to this note in the "wc_empresa" company, all
            // with sel true. The provider isn't filtered.
            DataTable loDt = new DataTable();
            DB.SQLExec("select  empresa, proveedor, factura, numereb, pendiente, emision, periodo, vencim, importe, banco, " + DB.SQLTrue() + " as sel" +
                     " from " + DB.SQLDatabase("comunes", "previs") +
                     " where empresa=" + DB.SQLString(this._cEmpresa) +
                     " and banco=" + DB.SQLString(this._Banco) +
                     " and num_pag=" + DB.SQLString(this._Pagare) +

                     " order by factura, numereb, emision", ref loDt);

            return loDt;
        }

        public override bool _Delete()
        {
            // Only after a successful base delete, the effects entry is removed, every forecast in
            // _Previsiones is forcibly unlinked, and the bank counter may be stepped back. The
            // results of these steps don't change the returned value.
            var lOk = base._Delete();

            if (lOk)
            {
                if (!string.IsNullOrWhiteSpace(this._AsiEfectos))
                {
                    this.borrarAsientoEfectos();
                }

                this._EnlacePrevisionesPagare(true);

                this._Restar_Numero_Pagare();
            }

            return lOk;
        }

        public override bool _Save_Before()
        {
            // Checks apply only to new or edited records, and every other state passes. A provider
            // is always required. With "wl_efectopag" set, an issue date is required too, and once
            // the base checks pass the effects entry is created or rebuilt before the record
            // itself is written.
            if (this._Estado == _EstadosMantenimiento.EntrandoNuevo || this._Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                if (this._lEfectoPag == true)
                {
                    if (this._Fecha_Emision == null || this._Fecha_Emision == DateTime.MinValue)
                    {
                        this._Error_Message = "Debe introducir la fecha de emisión del pagaré.";
                        return false;
                    }
                }

                if (string.IsNullOrWhiteSpace(this._Proveedor))
                {
                    this._Error_Message = "Debe introducir el proveedor.";
                    return false;
                }

                bool lOk = base._Save_Before();
                if (lOk)
                {
                    if (this._lEfectoPag == true)
                    {
                        lOk = this.controlesAsentarPagaresCtaEfectos();
                        if (!lOk)
                        {
                            return false;
                        }
                    }
                }
                return lOk;
            }

            return true;
        }

        public void _Clonar(PagarePago toPagare, string tcEmpresa, string tcBanco, string tcPagare)
        {
            // Copies the provider account (rebuilt by code and loaded), the cheque flag, dates,
            // amount and their snapshots from another note under the given key. Forecasts and
            // entry keys are not copied. Any exception is only logged.
            try
            {
                if (toPagare._oProv != null)
                {
                    this._oProv = new Cuenta(toPagare._oProv._Codigo);
                    this._oProv._Load();
                }
                this._Empresa = tcEmpresa;
                this._Banco = tcBanco;
                this._Pagare = tcPagare;
                this._Proveedor = toPagare._Proveedor;
                this._Cheque = toPagare._Cheque;
                this._Fecha_Emision = toPagare._Fecha_Emision;
                this._Fecha_Emision_Origen = toPagare._Fecha_Emision_Origen;
                this._Fecha_Vencim = toPagare._Fecha_Vencim;
                this._Importe = toPagare._Importe;
                this._Importe_Origen = toPagare._Importe_Origen;
                // A new upper-case GUID gives the copy an id distinct from the source note's.
                this._Guid_Id = Guid.NewGuid().ToString().ToUpper();
            }
            catch (Exception e)
            {
                DB.Registrar_Error(e);
            }
        }

    }
}
