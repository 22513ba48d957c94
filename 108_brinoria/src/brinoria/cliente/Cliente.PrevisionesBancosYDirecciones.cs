/*
 * Answers questions about one customer, keyed by _Codigo: holidays, collection forecasts, sales
 * and credit blocks, freight, banks, addresses, phones and the code used when creating a new
 * customer. Most methods return false, null or an empty value when _Codigo is blank, so _Codigo
 * has to be set, for example by _New, before anything else is called. Lookups go through the db.DB
 * helpers with the customer code passed through SQLString, or through _Campo for fields already on
 * the record. The selection methods open a modal Seleccionar form on a table built by _Direcciones
 * or _Telefonos and then dispose of both.
 */
using brinoria.ewbase.Clases;
using brinoria.functions;
using brinoria.ewbase.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.contabilidad;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace brinoria.cliente
{
	public partial class Cliente : ewbase.ewMante, IMante, ICliente , IDirecciones , ITelefonos, IVacaciones, IDatosContacto, ISageReportsFilterProvider, System.ComponentModel.INotifyPropertyChanged, IEntidadComunicado, IGestionTipoIVA, IDisposable, IManteEntidadComunicados
    {

        #region Metodos

        #region Vacaciones

        /// <summary>
        /// Returns true when tdFecha falls inside any holiday range stored for this customer in
        /// vaca_cli, and false when _Codigo is blank or no range matches.
        /// </summary>
        public bool _Vacaciones(DateTime tdFecha)
        {
            DateTime lcInicio;
            DateTime lcFinal;
            System.Data.DataTable loTable = new System.Data.DataTable();
            bool llSalida = false;

            // Without a code there is nothing to query, so the date counts as a working day.
            if (string.IsNullOrWhiteSpace(_Codigo))
                return false;

            brinoria.db.DB.SQLExec("SELECT inicio,final FROM " + brinoria.db.DB.SQLDatabase("gestion", "vaca_cli") + " WHERE cliente=" + brinoria.db.DB.SQLString(_Codigo, 0, ' ', false), ref loTable);

            // Every row is tested and there is no early exit, so a single matching range is enough
            // for the result to be true.
            var lcYear = tdFecha.Year.ToString();
            foreach (System.Data.DataRow loRow in loTable.Rows)
            {
                // Each stored start and end value gets "/" plus the year of tdFecha and is parsed
                // with the current culture. A range crossing the year end, such as 20/12 to
                // 10/01, gives a start later than its end and is carried into the adjacent year.
                lcInicio = Convert.ToDateTime(loRow["inicio"] + "/" + lcYear);
                lcFinal = Convert.ToDateTime(loRow["final"] + "/" + lcYear);
                // Example: tdFecha 05/01 with a range of 20/12 to 10/01 builds 20/12 and 10/01 of
                // that year. tdFecha is before the start, so the start moves to 20/12 of the
                // previous year and 05/01 falls inside the range.
                if (lcInicio > lcFinal)
                {
                    if (tdFecha >= lcInicio)
                        lcFinal = lcFinal.AddYears(1);
                    else
                        lcInicio = lcInicio.AddYears(-1);
                }

                // Both bounds are parsed at midnight, so a tdFecha on the last holiday day that
                // carries a time of day is later than lcFinal and does not match.
                if (tdFecha >= lcInicio && tdFecha <= lcFinal)
                    llSalida = true;
            }

            // The table is disposed only after the loop, because the loop reads its rows.
            FUNCTIONS._DisposeDatatable(loTable);
            return llSalida;
        }
        #endregion

        #region PREVISIONES

        /// <summary>
        /// Devuelve todas las previsiones, cobradas y sin cobrar asociadas a un cliente determinado.
        /// </summary>
        /// <param name="tdFechaIni">Fecha inicio para la lísta de las previsiones.</param>
        /// <param name="tdFechaFin">Fecha fin para la lísta de las previsiones.</param>
        /// <param name="tcDivisa">Divisa. Si es nula o vacia, coge la moneda por defecto.</param>
        /// <returns></returns>
        public List<PrevisionCobro> _Lista_Previsiones_Pendientes(DateTime? tdFechaIni = null, DateTime? tdFechaFin = null, string tcDivisa = "", string tcBancoIni = "", string tcBancoFin = "")
        {
            //Preparo la de previsiones coo parametros solicitados
            PrevisionCobro loPrevision = new PrevisionCobro();
            // The filter uses the company from the global variable wc_empresa, not
            // _lcEmpresaActiva, along with this customer's code and the date and bank ranges
            // passed through unchanged. The three date-range list methods build the same filter
            // and differ only in the state passed at the end.
            loPrevision._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            loPrevision._Cliente = _Codigo;
            loPrevision._dFechaIni = tdFechaIni;
            loPrevision._dFechaFin = tdFechaFin;
            loPrevision._cBancoIni = tcBancoIni;
            loPrevision._cBancoFin = tcBancoFin;
            if (string.IsNullOrWhiteSpace(tcDivisa))
            {
                // A blank or whitespace currency falls back to the customer's default currency, so
                // the list is never queried without a currency.
                loPrevision._Divisa = this._lcMonedaDefecto;
            }
            else
            {
                loPrevision._Divisa = tcDivisa;
            }
            // The Pendientes state selects the forecasts that are still open.
            return loPrevision._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Pendientes);
        }

        /// <summary>
        /// Devuelve las previsionesCobradas asociadas a un cliente determinado.
        /// </summary>
        /// <param name="tdFechaIni">Fecha inicio para la lísta de las previsiones.</param>
        /// <param name="tdFechaFin">Fecha fin para la lísta de las previsiones.</param>
        /// <param name="tcDivisa">Divisa. Si es nula o vacia, coge la moneda por defecto.</param>
        /// <returns></returns>
        public List<PrevisionCobro> _Lista_Previsiones_Cobradas(DateTime? tdFechaIni = null, DateTime? tdFechaFin = null, string tcDivisa = "", string tcBancoIni = "", string tcBancoFin = "")
        {
            //Preparo la de previsiones coo parametros solicitados
            PrevisionCobro loPrevision = new PrevisionCobro();
            // The filter matches the one in _Lista_Previsiones_Pendientes, and the Cobradas state
            // then keeps only forecasts already collected.
            loPrevision._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            loPrevision._Cliente = _Codigo;
            loPrevision._dFechaIni = tdFechaIni;
            loPrevision._dFechaFin = tdFechaFin;
            loPrevision._cBancoIni = tcBancoIni;
            loPrevision._cBancoFin = tcBancoFin;

            if (string.IsNullOrWhiteSpace(tcDivisa))
            {
                loPrevision._Divisa = this._lcMonedaDefecto;
            }
            else
            {
                loPrevision._Divisa = tcDivisa;
            }
            return loPrevision._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Cobradas);
        }

        /// <summary>
        /// Devuelve todas las previsiones, pagadas y sin pagar asociadas a un cliente determinado.
        /// </summary>
        /// <param name="tdFechaIni">Fecha inicio para la lísta de las previsiones.</param>
        /// <param name="tdFechaFin">Fecha fin para la lísta de las previsiones.</param>
        /// <param name="tcDivisa">Divisa. Si es nula o vacia, coge la moneda por defecto.</param>
        /// <returns></returns>
        public List<PrevisionCobro> _Lista_Previsiones_Todas(DateTime? tdFechaIni = null, DateTime? tdFechaFin = null, string tcDivisa = "", string tcBancoIni = "", string tcBancoFin = "")
        {
            //Preparo la de previsiones coo parametros solicitados
            PrevisionCobro loPrevision = new PrevisionCobro();
            // The filter matches the other list methods, and the Todas state returns collected and
            // pending forecasts together.
            loPrevision._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            loPrevision._Cliente = _Codigo;
            loPrevision._dFechaIni = tdFechaIni;
            loPrevision._dFechaFin = tdFechaFin;
            loPrevision._cBancoIni = tcBancoIni;
            loPrevision._cBancoFin = tcBancoFin;
            if (string.IsNullOrWhiteSpace(tcDivisa))
            {
                loPrevision._Divisa = this._lcMonedaDefecto;
            }
            else
            {
                loPrevision._Divisa = tcDivisa;
            }
            return loPrevision._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Todas);
        }
        /// <summary>
        /// Devuelve las previsionesimpagadas asociadas al cliente
        /// </summary>
        /// <returns></returns>
        public List<PrevisionCobro> _Lista_Previsiones_Impagadas()
        {
            //Preparo la de previsiones coo parametros solicitados
            PrevisionCobro loPrevision = new PrevisionCobro();
            // Only the company and the customer are set here, so dates, banks and currency keep
            // whatever PrevisionCobro has by default.
            loPrevision._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            loPrevision._Cliente = _Codigo;

            return loPrevision._Lista_Previsiones(PrevisionCobro.EstadoPrevisiones.Impagadas); 
        }

        /// <summary>
        /// Indica si todas las previsiones asociadas a una factura están cobradas.
        /// </summary>
        /// <param name="tcFactura"></param>
        /// <param name="tnPeriodo">Si periodo es 0, buscará en todos los periodos de la factura</param>
        public bool _Previsiones_Cobradas(string tcFactura, int tnPeriodo = 0)
        {
            // Unlike the list methods, this check uses _lcEmpresaActiva as the company. A
            // tnPeriodo of 0 asks about every period of the invoice.
            return CONTABILIDAD._PrevisionesCobradas(_lcEmpresaActiva, tcFactura, _Codigo, tnPeriodo);
        }
        #endregion

        #region Informacinón adicional
        public bool _Ofertas()
        {
            // Without a code this returns true, while the other flag methods below return false.
            if (string.IsNullOrWhiteSpace(_Codigo))
                return true;
            return Convert.ToBoolean(this._Campo("oferta"));
        }
        public bool _Ventas_bloqueadas()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
                return false;
            // The bloq_cli field of the record is converted straight to a boolean.
            return Convert.ToBoolean(this._Campo("bloq_cli"));
        }

        public bool _Es_Baja()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
                return false;

            // Being withdrawn depends only on whether a withdrawal date exists. The date itself is
            // not compared with today.
            return _FechaBaja.HasValue;
        }

        /// <summary>
        /// De momento no se documenta para evitar su uso en el habilitar nombre, al existir actualmente una propiedad con el mismo rol.
        /// </summary>
        /// <returns></returns>
        public string _TelefonoPredeterminado()
        {
            List<ContacTelefs.ContacTelef> loTelfCli = _TRelContacTelefs._Items.ToList().Where(loTelf => loTelf._Predet || loTelf._LinTelfCli == 1).OrderByDescending(loTelf => loTelf._Predet).ToList();
            // With no matching phone, the result is 15 spaces rather than an empty string.
            string lcTelfCli = (loTelfCli?.Count > 0 ? loTelfCli.First()._Telefono : new string(' ', 15));
            if (loTelfCli != null) { loTelfCli.Clear(); loTelfCli = null; }
            return lcTelfCli;
        }

        public List<int> _Giros()
        {
            System.Data.DataTable loTable = new System.Data.DataTable();
            List<int> loGiros = new List<int>();

            // A blank code gives null, and a customer with no giro_cli rows gives an empty list.
            if (string.IsNullOrWhiteSpace(_Codigo)) return null;

            // Giros come back in ascending order, so the list is sorted.
            db.DB.SQLExec("SELECT giro FROM " + db.DB.SQLDatabase("giro_cli") + " WHERE cliente = " + db.DB.SQLString(_Codigo, 0, ' ', false) + " ORDER BY giro", ref loTable);

            foreach (System.Data.DataRow loRow in loTable.Rows)
            {
                loGiros.Add(Convert.ToInt32(loRow["giro"]));
            }

            brinoria.functions.FUNCTIONS._DisposeDatatable(loTable);

            return loGiros;

        }

        public List<ewbase.Clases.LineaGiro> _GirosPrc()
        {
            System.Data.DataTable loTable = new System.Data.DataTable();
            List<ewbase.Clases.LineaGiro> loGiros = new List<ewbase.Clases.LineaGiro>();

            if (string.IsNullOrWhiteSpace(_Codigo)) return null;

            db.DB.SQLExec("SELECT giro, prcreparto FROM " + db.DB.SQLDatabase("giro_cli") + " WHERE cliente = " + db.DB.SQLString(_Codigo, 0, ' ', false) + " ORDER BY giro", ref loTable);
            // _NumGiro is a 1-based position in the sorted list and does not come from the table.
            // For example, stored giros 30 and 60 become NumGiro 1 and 2.
            int x = 1;
            foreach (System.Data.DataRow loRow in loTable.Rows)
            {
                loGiros.Add(new ewbase.Clases.LineaGiro()
                {
                    _NumGiro = x,
                    _Giro = Convert.ToInt32(loRow["giro"]),
                    _Porcentaje = Convert.ToDecimal(loRow["prcreparto"])
                });
                x = x + 1;
            }

            brinoria.functions.FUNCTIONS._DisposeDatatable(loTable);

            return loGiros;
        }

        /// <summary>
        /// Decides whether freight is charged automatically for an amount: portes must be present
        /// and must not start with P or p, and the amount must not exceed portcomp.
        /// </summary>
        public bool _PortesAutomaticos(decimal tnImporte)
        {
            bool llPortesAutomaticos = false;
            if (string.IsNullOrWhiteSpace(_Codigo))
                return false;

            decimal lnPortesComp = Convert.ToDecimal(this._Campo("portcomp"));

            string lcPortes = Convert.ToString(this._Campo("portes"));
            // If portes is empty or starts with P, the result stays false whatever the amount is.
            if (!string.IsNullOrWhiteSpace(lcPortes) && lcPortes.ToUpper().Substring(0, 1) != "P")
            {

                // Example: with portcomp 100, an amount of 80 gives true and 120 gives false. A
                // portcomp of 0 means there is no limit, so any amount gives true.
                if (tnImporte <= lnPortesComp || lnPortesComp == 0)
                {
                    llPortesAutomaticos = true;
                }
                else
                {
                    llPortesAutomaticos = false;
                };
            };

            return llPortesAutomaticos;
        }

        public bool _Es_Contado()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
                return false;
            // The contado field of the record is converted straight to a boolean.
            return Convert.ToBoolean(this._Campo("contado"));
        }

        #region Bancos

        public Dictionary<string, object> _Banco_Predeterminado()
        {
            Dictionary<string, object> locRegBancos = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(_Codigo)) return null;

            string[] laCampos = { "cliente", "orden" };
            // The row is looked up by customer and by orden. The orden value is passed through
            // SQLString while the customer code is passed as it is.
            string[] laValores = { _Codigo, db.DB.SQLString(true, 0, ' ', false) };
            locRegBancos = db.DB.SQLREGValor("banc_cli", laCampos, laValores);
            return locRegBancos;
        }

        public Dictionary<string, object> _Banco(string tcCodigo)
        {
            Dictionary<string, object> lcBanco = new Dictionary<string, object>();
            // An empty or null tcCodigo skips the lookup and returns an empty dictionary, not
            // null.
            if (!string.IsNullOrEmpty(tcCodigo))
            {
                var laNombreCampos = new string[] { "cliente", "codigo" };
                var laValoresCampos = new string[] { _Codigo, tcCodigo };
                lcBanco = db.DB.SQLREGValor("banc_cli", laNombreCampos, laValoresCampos);
            }
            return lcBanco;
        }

        public System.Data.DataTable _Bancos()
        {
            System.Data.DataTable loBancos = new System.Data.DataTable();
            // The SELECT does not check _Codigo, and rows come back in the order of their orden
            // column, so the first row matches the ordering used by _Banco_Predeterminado.
            db.DB.SQLExec(
                string.Format("SELECT CODIGO, BANCO, DIRECCION, CODPOS, POBLACION, PROVINCIA, IBAN, SWIFT FROM {0} WHERE CLIENTE = {1} ORDER BY ORDEN ASC ", db.DB.SQLDatabase("GESTION", "BANC_CLI"), db.DB.SQLString(this._Codigo, 0, ' ', false))
                , ref loBancos
            );
            return loBancos;
        }
        public System.Data.DataTable _BancosCuentas()
        {
            System.Data.DataTable loBancos = new System.Data.DataTable();
            string lcBanco = "";
            string lcCuenta = "";
            string lcIban = "";
            string lcCuentaIban = "";
            // SPACE(50) adds an empty CUENTA column to the result, which the loop below fills with
            // the formatted account for each row.
            db.DB.SQLExec(
                string.Format("SELECT BANCO, TIPOCTA, IBAN, CUENTAIBAN, SWIFT, SPACE(50) AS CUENTA FROM {0} WHERE CLIENTE = {1} ORDER BY ORDEN ASC ", db.DB.SQLDatabase("GESTION", "BANC_CLI"), db.DB.SQLString(this._Codigo, 0, ' ', false))
                , ref loBancos
            );

            foreach (System.Data.DataRow loBanc in loBancos.Rows)
            {
                lcBanco = Convert.ToString(loBanc["tipocta"]);
                lcIban = Convert.ToString(loBanc["iban"]);
                lcCuentaIban = Convert.ToString(loBanc["cuentaiban"]);
                // Only a tipocta of exactly IBAN, in capitals, takes the grouped IBAN format. Any
                // other value is formatted as a domestic account.
                if (lcBanco == "IBAN")
                {
                    // IBAN accounts are shown as the IBAN prefix followed by cuentaiban in groups
                    // of four from position 0 to 28, then the rest. cuentaiban is padded to 36
                    // first, as txtCuentaBancaria pads it, so a shorter value leaves them blank.
                    lcCuentaIban = lcCuentaIban.PadRight(36);
                    lcCuenta = lcIban + " " + lcCuentaIban.Substring(0, 4) + " " + lcCuentaIban.Substring(4, 4) + " " + lcCuentaIban.Substring(8, 4)
                             + " " + lcCuentaIban.Substring(12, 4) + " " + lcCuentaIban.Substring(16, 4) + " " + lcCuentaIban.Substring(20, 4)
                             + " " + lcCuentaIban.Substring(24, 4) + " " + lcCuentaIban.Substring(28);
                }
                else
                {
                    // The account is split into parts of 4, 4, 2 and 10 characters. Substring(10,
                    // 10) reads up to position 20, so cuentaiban must hold at least 20 characters
                    // here.
                    lcCuenta = lcCuentaIban.Substring(0, 4) + " " + lcCuentaIban.Substring(4, 4) + " "
                             + lcCuentaIban.Substring(8, 2) + " " + lcCuentaIban.Substring(10, 10);
                }

                // The value is written back into the same row, so the table the caller gets
                // already holds the display text.
                loBanc["cuenta"] = lcCuenta;
            }

            return loBancos;
        }

        /// <summary>
        /// Reads one address row from env_cli by customer and line number.
        /// </summary>
        public Dictionary<string, object> _Direccion_Predeterminada(int tnDireccion = 0)
        {
            Dictionary<string, object> locRegEntrega = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(_Codigo))
                return null;

            string[] laCampos;
            string[] laValores;
            laCampos = new string[] { "cliente", "linea" };
            int lnDireccion;
            // A tnDireccion of 0 means the customer's own default line, taken from the env_cli
            // field of the record, is used.
            if (tnDireccion != 0)
            {
                lnDireccion = tnDireccion;
            }
            else
            {
                lnDireccion = Convert.ToInt32(this._Campo("env_cli"));
            }
            // Only the line number is passed through SQLString. The customer code is passed as it
            // is.
            laValores = new string[] { _Codigo, db.DB.SQLString(lnDireccion, 0, ' ', false) };

            locRegEntrega = db.DB.SQLREGValor("env_cli", laCampos, laValores);

            return locRegEntrega;
        }

        public Dictionary<string, object> _Direccion_Envios()
        {
            Dictionary<string, object> locRegEntrega = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(_Codigo))
                return null;

            string[] laCampos;
            string[] laValores;
            laCampos = new string[] { "cliente", "tipo" };
            // The address kept for deliveries is the env_cli row with tipo 3.
            laValores = new string[] { _Codigo, db.DB.SQLString(3, 0, ' ', false) };

            locRegEntrega = db.DB.SQLREGValor("env_cli", laCampos, laValores);

            return locRegEntrega;
        }

        public Dictionary<string, object> _Direccion_Facturacion()
        {
            Dictionary<string, object> locRegEntrega = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(_Codigo))
                return null;

            string[] laCampos;
            string[] laValores;
            laCampos = new string[] { "cliente", "tipo" };
            // The address kept for invoicing is the env_cli row with tipo 2, looked up the same
            // way as the delivery address.
            laValores = new string[] { _Codigo, db.DB.SQLString(2, 0, ' ', false) };

            locRegEntrega = db.DB.SQLREGValor("env_cli", laCampos, laValores);

            return locRegEntrega;
        }

        #endregion

        #region Direcciones
        /// <summary>
        /// Lets the user pick one of the customer's addresses and returns its full env_cli row.
        /// Cancelling the form returns an empty dictionary, while a blank code returns null.
        /// </summary>
        public Dictionary<string, object> _Seleccionar_Direccion(bool tlTactil = false)
        {
            Dictionary<string, object> locEntrega = new Dictionary<string, object>();

            if (string.IsNullOrWhiteSpace(_Codigo))
                return null;

            string[] laCampos;
            string[] laValores;

            System.Data.DataTable loTable = _Direcciones();

            // The linea column stays in the table because it is needed to identify the chosen row,
            // but it is marked NoVisible so the form does not show it.
            loTable.Columns["linea"].ExtendedProperties.Add("NoVisible", true);
            var loForm = new brinoria.formul.Forms.Seleccionar();

            loForm.Width = 800;
            loForm._Ajustar_Alto_A_Registros = false;
            loForm._Height = 500;
            loForm._Titulo = "Seleccionar dirección";
            loForm._DataTable = loTable;
            if (tlTactil) loForm._TipoFormulario = brinoria.formul._TiposFormulario.Tactil;
            loForm._ShowDialog();
            if (loForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                laCampos = new string[] { "cliente", "linea" };
                // The selected grid row holds only the shown columns, so its LINEA value is used
                // to read the complete address again from env_cli.
                laValores = new string[] { _Codigo, db.DB.SQLString(loForm._DataRowSelect.Field<Int32>("LINEA"), 0, ' ', false) };

                locEntrega = db.DB.SQLREGValor("env_cli", laCampos, laValores);
            }
            // The form and the table are both released before returning, so neither can be used by
            // the caller afterwards.
            loForm.Dispose();
            brinoria.functions.FUNCTIONS._DisposeDatatable(loTable);
            return locEntrega;
        }
        #endregion

        /// <summary>
        /// Returns the customer's obras, ordered by code, as a table owned and disposed of by the
        /// caller.
        /// </summary>
        public System.Data.DataTable _Obras()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
                return null;

            System.Data.DataTable loTable = new System.Data.DataTable();
            db.DB.SQLExec("select codigo,nombre from " + db.DB.SQLDatabase("comunes", "obra") + " where cliente=" + db.DB.SQLString(_Codigo, 0, ' ', false) + " order by codigo", ref loTable);
            return loTable;
        }

        public System.Data.DataTable _Telefonos()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
                return null;

            // The same phone prefix is returned as a constant column on every row and is not read
            // from TELF_CLI.
            string lcPrefijo = _PrefijoTelefonico;
            System.Data.DataTable loTable = new System.Data.DataTable();
            db.DB.SQLExec("SELECT " + db.DB.SQLString(lcPrefijo, 0, ' ', false) + " as prefix" + ", telefono, texto FROM " + db.DB.SQLDatabase("TELF_CLI") + " WHERE cliente = " + db.DB.SQLString(_Codigo, 0, ' ', false) + " ORDER BY telefono", ref loTable);

            // Captions and read-only flags are set only when rows exist. An empty result keeps the
            // raw column names.
            if (loTable != null && loTable.Rows.Count > 0)
            {
                loTable.Columns["prefix"].Caption = "Código de país";
                loTable.Columns["prefix"].ReadOnly = true;
                loTable.Columns["prefix"].ExtendedProperties["NoVisible"] = true;

                loTable.Columns["telefono"].Caption = "Teléfono";
                loTable.Columns["telefono"].ReadOnly = true;

                loTable.Columns["texto"].Caption = "Tipo";
                loTable.Columns["texto"].ReadOnly = true;
            }
            return loTable;
        }

        /// <summary>
        /// Returns the phone chosen in a modal form, or an empty string when _Codigo is blank or
        /// the user does not confirm.
        /// </summary>
        public virtual string _Seleccionar_Telefono(bool tlTactil = false)
        {
            string lcTelefono = "";

            if (string.IsNullOrWhiteSpace(_Codigo)) return lcTelefono;
            System.Data.DataTable loTable = _Telefonos();

            var loForm = new brinoria.formul.Forms.Seleccionar();
            loForm._Titulo = "Seleccionar telefono";
            loForm._DataTable = loTable;
            if (tlTactil) loForm._TipoFormulario = brinoria.formul._TiposFormulario.Tactil;
            loForm._ShowDialog();
            if (loForm.DialogResult == System.Windows.Forms.DialogResult.OK)
            {
                // Only the TELEFONO column is returned. The hidden prefix column is ignored.
                lcTelefono = loForm._DataRowSelect.Field<string>("TELEFONO");
            }
            loForm.Dispose();
            brinoria.functions.FUNCTIONS._DisposeDatatable(loTable);
            return lcTelefono;
        }

        #region Gestion Bloqueos
        /// <summary>
        /// Método que comprueva si el importe que está intentando guardar en el albarán, pedido, presupuesto la bd que debería controlar el límite de crédito.
        /// </summary>
        /// <param name="tcMissatge">El código del pedido que estamos guardando.</param>
        /// <param name="tcDocumentoVta">Tipo d documento a tractar ALBAVEN|PEDIVEN|PRESUVEN</param>
        /// <param name="tlFormulario">Indica si se mostrará o no mensaje</param>
        /// <returns></returns>
        public bool _Bloq_Credito(string tcMissatge, string tcDocumentoVta = "", bool tlFormulario = true)
        {
            // Returns true when a sale of type tcDocumentoVta has to be stopped for credit
            // reasons, and shows or stores a message. Without a code it never blocks.
            if (string.IsNullOrWhiteSpace(_Codigo))
                return false;

            // Matching on the document type ignores case and surrounding spaces, so a value such
            // as " albaven" still selects the delivery-note flags.
            tcDocumentoVta = tcDocumentoVta.ToUpper().Trim();
            bool llBloqueadoVenta = false;
            string lcCampoBloqVenta = "";
            int tnBloqueoVentaVtaTable = 0;

            // Each known type picks its block field and an array position from 2 to 5. Any other
            // value, including empty, leaves the field blank.
            switch (tcDocumentoVta)
            {
                case "ALBAVEN":
                    lcCampoBloqVenta = "BloqAlbVta";
                    tnBloqueoVentaVtaTable = 2;
                    break;
                case "PEDIVEN":
                    lcCampoBloqVenta = "BloqPedVta";
                    tnBloqueoVentaVtaTable = 3;
                    break;
                case "PRESUVEN":
                case "PRESUP":
                    lcCampoBloqVenta = "BloqPreVta";
                    tnBloqueoVentaVtaTable = 4;
                    break;
                case "DEPOVEN":
                case "DEPVEN":
                    lcCampoBloqVenta = "BloqDepVta";
                    tnBloqueoVentaVtaTable = 5;
                    break;
            }
    

            llBloqueadoVenta = false;

            // With an unknown type, the company limite flag from the flags table decides first,
            // and the customer's bloq_ven is consulted only when that flag is off.
            if (string.IsNullOrWhiteSpace(lcCampoBloqVenta))
            {
                llBloqueadoVenta = Convert.ToBoolean(db.DB.SQLValor("flags", "empresa", _lcEmpresaActiva, "limite", "GESTION"));
                if (!llBloqueadoVenta)
                {
                    llBloqueadoVenta = Convert.ToBoolean(db.DB.SQLValor("clientes", "codigo", this._Codigo, "bloq_ven", "GESTION"));
                }

            }
            else
            {
                // Both arrays share one layout, so position N of the customer array and of the
                // company array refer to the same block.
                bool[] paBloqueoCliente = new bool[5];  //[0]=bloq_ven, [1]=bloqalbvta, [2]=bloqpedvta, [3]=bloqprevta, [4]=bloqdepvta
                paBloqueoCliente[0] = Convert.ToBoolean(_Campo("bloq_ven"));
                paBloqueoCliente[1] = Convert.ToBoolean(this._Campo("bloqalbvta"));
                paBloqueoCliente[2] = Convert.ToBoolean(this._Campo("bloqpedvta"));
                paBloqueoCliente[3] = Convert.ToBoolean(this._Campo("bloqprevta"));
                paBloqueoCliente[4] = Convert.ToBoolean(this._Campo("bloqdepvta"));


                bool[] paBloqueoEmpresa = new bool[5];  //[0]=bloq_ven, [1]=bloqalbvta, [2]=bloqpedvta, [3]=bloqprevta, [4]=bloqdepvta
                brinoria.empresa.Empresa loEmpresa = EW_GLOBAL._Empresa;

                paBloqueoEmpresa[0] = loEmpresa._BloquearLimiteCredito;
                paBloqueoEmpresa[1] = loEmpresa._BloqAlbVta;
                paBloqueoEmpresa[2] = loEmpresa._BloqPedVta;
                paBloqueoEmpresa[3] = loEmpresa._BloqPreVta;
                paBloqueoEmpresa[4] = loEmpresa._BloqDepVta;

                llBloqueadoVenta = false;

                // The customer's general sales block decides only when it is on and at least one
                // of the customer's per-document flags is also on. Otherwise the company settings
                // apply, but only while the company's credit limit block is active.
                if (paBloqueoCliente[0])
                {
                    //Se bloquea la venta si el bloqueo está activo en ventas, en albaranes, pedidos o presupuestos
                    if (paBloqueoCliente[1] || paBloqueoCliente[2] || paBloqueoCliente[3] || paBloqueoCliente[4])
                    {
                        // Example: for ALBAVEN the index is 2 - 1 = 1, which reads bloqalbvta.
                        // PEDIVEN reads position 2, PRESUVEN position 3 and DEPOVEN position 4.
                        llBloqueadoVenta = paBloqueoCliente[tnBloqueoVentaVtaTable - 1];
                    }
                    else if (paBloqueoEmpresa[0])
                    {
                        //Se respeta el bloqueo en la empresa
                        llBloqueadoVenta = paBloqueoEmpresa[tnBloqueoVentaVtaTable - 1];
                    }
                }
                else if (paBloqueoEmpresa[0])
                {
                    //Se respeta el bloqueo en la empresa
                    llBloqueadoVenta = paBloqueoEmpresa[tnBloqueoVentaVtaTable - 1];
                }
            }

            // A block found above is only a candidate. It is confirmed only if the customer has a
            // credit amount greater than zero stored in the database.
            if (llBloqueadoVenta)
            {
                //Comprueba si el cliente es el de contado pq no tiene nunca bloqueo de crédito
                llBloqueadoVenta = Convert.ToDecimal(db.DB.SQLValor("clientes", "codigo", _Codigo, "credito", "GESTION")) > 0;

                if (llBloqueadoVenta)
                {
                    string lcMessageCredito = "El límite del crédito para el cliente " + _Codigo + " - " + Convert.ToString(this._Campo("nombre")).Trim() + " está superado.\n\nSi quiere consultar el estado del cliente consulte el mantenimiento de empresa o bloquear ventas en la ficha del cliente\n\n" + tcMissatge.ToUpper();
                    // With tlFormulario true the message is shown in a dialog, and otherwise it
                    // goes to _Error_Message for the caller to read. In both cases the method
                    // returns true.
                    if (tlFormulario)
                        FUNCTIONS._MessageBox(lcMessageCredito, "Mensaje de sistema", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
                    else
                        this._Error_Message = lcMessageCredito;
                }
            }
            return llBloqueadoVenta;
        }
        #endregion

        #region Direcciones

        /// <summary>
        /// The addresses come from ENV_CLI ordered by line. The fax column is read but, unlike the
        /// other columns, gets no caption or read-only flag.
        /// </summary>
        public System.Data.DataTable _Direcciones()
        {
            if (string.IsNullOrWhiteSpace(_Codigo))
                return null;

            System.Data.DataTable loTable = new System.Data.DataTable();
            db.DB.SQLExec("SELECT direccion, codpos, poblacion, provincia, nombre, linea, telefono, fax, pais FROM " + db.DB.SQLDatabase("ENV_CLI") + " WHERE cliente = " + db.DB.SQLString(_Codigo, 0, ' ', false) + " ORDER BY linea", ref loTable);

            // When there are no rows, the columns keep their raw names and stay editable.
            if (loTable != null && loTable.Rows.Count > 0)
            {
                loTable.Columns["direccion"].Caption = "Dirección";
                loTable.Columns["direccion"].ReadOnly = true;

                loTable.Columns["codpos"].Caption = "Cod. Postal";
                loTable.Columns["codpos"].ReadOnly = true;

                loTable.Columns["poblacion"].Caption = "Población";
                loTable.Columns["poblacion"].ReadOnly = true;

                loTable.Columns["provincia"].Caption = "Provincia";
                loTable.Columns["provincia"].ReadOnly = true;

                loTable.Columns["nombre"].Caption = "Contacto";
                loTable.Columns["nombre"].ReadOnly = true;

                loTable.Columns["linea"].Caption = "Línea";
                loTable.Columns["linea"].ReadOnly = true;

                loTable.Columns["telefono"].Caption = "Teléfono";
                loTable.Columns["telefono"].ReadOnly = true;

                loTable.Columns["pais"].Caption = "País";
                loTable.Columns["pais"].ReadOnly = true;
            }

            return loTable;
        }


        #endregion

        #region Constructor y New

        /// <summary>
        /// Sets _Codigo and _ClienteERP for a new customer. It returns false and clears both fields
        /// when no code is obtained, for example when the form is cancelled.
        /// </summary>
        public bool _New(_Tipo_Cliente_New teTipoNew, string tcCodigo = "")
        {
            string lcCodigo = "";
            string lcCodigoERP = "";
            string lcDescripcion2 = "";
            switch (teTipoNew)
            {
                case _Tipo_Cliente_New.Borrado:
                case _Tipo_Cliente_New.Siguiente:
                    // Both Borrado and Siguiente let _Obtener_Codigo choose the code, and it can
                    // also fill in the ERP code through the ref argument.
                    lcCodigo = _Obtener_Codigo(teTipoNew, tcCodigo, ref lcCodigoERP);
                    break;
                case _Tipo_Cliente_New.ConFormulario:
                    var loForm = new brinoria.formul.Forms.frmCodCli();
                    loForm._ShowDialog();
                    if (loForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        lcCodigo = loForm._Codigo;
                        // In Torbetro mode the form also supplies the ERP code, and
                        // obtenerSiguienteCodigo may replace the typed code before it is stored.
                        if(this._Torbetro)
                        {
                            lcCodigoERP = loForm._CodigoERP;
                            this.obtenerSiguienteCodigo(ref lcCodigo,ref lcDescripcion2);
                        }
                    }
                    // The form is closed whether or not the user confirmed, and a cancelled form
                    // leaves lcCodigo empty.
                    loForm.Close();
                    break;
            }

            // Any type not handled in the switch also ends here with an empty code and returns
            // false.
            if (string.IsNullOrWhiteSpace(lcCodigo))
            {
                this._Codigo = "";
                this._ClienteERP = "";
                return false;
            }

            this._Codigo = lcCodigo;
            this._ClienteERP = lcCodigoERP;
            return true;
        }
        #endregion
        #endregion
        #endregion

    }
}
