/*
 * Represents one cash-till top-up line (a reposición) belonging to a parent Reposicion and stored
 * as a row of the TPV REPOSI table. A line is built either from an existing DataRow or as a new
 * line that takes its operator and starting amount from the parent. _Save inserts or updates the
 * row and then calls _Asentar, which posts or rewrites a two-line accounting entry and writes its
 * number back to the row. The line also supplies the print object, identity strings, filters and a
 * one-row data table used by the report printing interfaces.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using brinoria.@global;
using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.contabilidad;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.tpv
{
    public class ReposicionLinea : IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        /// <summary>
        /// Amount in the line's own currency (_Moneda), not converted; the accounting entry derives
        /// the converted amount from it and _Cambio.
        /// </summary>
        private decimal _nImporte;
        private Reposicion _oReposicion;
        /// <summary>
        /// -1 marks a line that has never been inserted; _Save and _Delete both branch on it, and
        /// it becomes the assigned LINEA after a successful insert.
        /// </summary>
        private int _nLinea = -1;
        private string _cMoneda = string.Empty;
        private Divisa _oDivisa;
        /// <summary>
        /// Tells _Cambio whether to keep _nCambio or re-read the day's quote; the _Moneda setter
        /// clears it whenever the currency actually changes.
        /// </summary>
        private decimal _nCambio = 1;
        private bool _lCambioAsignado = false;
        private string _cOperario = string.Empty;
        private string _cNombreOperario = string.Empty;
        /// <summary>
        /// Number of the accounting entry linked to this line; empty until _Asentar has saved one.
        /// </summary>
        private string _cAsi = string.Empty;
        /// <summary>
        /// Read from the global wl_noasientos variable once per instance; when true, _Asentar posts
        /// nothing and reports success.
        /// </summary>
        protected internal bool _llNoAsientos = System.Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_noasientos"));
        private bool _lNova = true;
        private string _Database = "TPV";
        private string _Tabla = "REPOSI";

        private Clases.DocPrintTPVReposicionLinea _oDocPrintTPV;

        public ReposicionLinea(Reposicion toReposi, DataRow tdrRow = null)
        {
            _oReposicion = toReposi;
            if (tdrRow != null)
            {
                _nCambio = Convert.ToDecimal(tdrRow["CAMBIO"]);
                _Importe = Convert.ToDecimal(tdrRow["REPOSICION"]);
                _nLinea = Convert.ToInt32(tdrRow["LINEA"]);
                _Moneda = Convert.ToString(tdrRow["MONEDA"]);
                // Operator code and name go straight into the fields, so no lookup against the
                // operator table happens for loaded rows.
                _cOperario = Convert.ToString(tdrRow["OPERARIO"]);
                _cNombreOperario = Convert.ToString(tdrRow["NOMBRE_OPERARIO"]).Trim();
                _cAsi = Convert.ToString(tdrRow["ASI"]).Trim();
                _lNova = false;
                _lCambioAsignado = true;
            }
            else
            {
                // Through the setters: the currency is kept only if it exists, and the operator
                // only if the COMUNES OPERARIO lookup finds it; otherwise each stays empty.
                _Moneda = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
                _Operario = this._oReposicion._Operario;
                _Importe = this._oReposicion._Reposicion_Inicial;
            }
        }
        public ReposicionLinea()
        {
            // Parameterless form creates its own empty parent, so _Reposicion is never null.
            _oReposicion = new Reposicion();
        }

        public int _Linea { get { return _nLinea; } }

        [Bindable(true)]
        public decimal _Importe
        {
            get
            {
                return _nImporte;
            }
            set
            {
                _nImporte = value;
            }
        }

        public string _Operario
        {
            get
            {
                return _cOperario;
            }
            set
            {
                // Assigning an unknown code is ignored: the code and its name change only when the
                // lookup returns a row, so the previous operator stays.
                string sqlCommand = string.Empty;
                DataTable ldtOperario = new DataTable();

                sqlCommand = "SELECT Operario.codigo, Operario.nombre " +
                             " FROM " + DB.SQLDatabase("COMUNES", "OPERARIO") + " Operario " +
                             " WHERE Operario.codigo = " + DB.SQLString(value);

                if (DB.SQLExec(sqlCommand, ref ldtOperario) && ldtOperario.Rows.Count > 0)
                {
                    _cOperario = value;
                    _cNombreOperario = System.Convert.ToString(ldtOperario.Rows[0]["NOMBRE"]);
                }
            }
        }

        public string _NombreOperario
        {
            get { return _cNombreOperario; }
        }

        public string _Moneda
        {
            get
            {
                return _cMoneda;
            }
            set
            {
                // Assigning the same code does nothing; a code for which Divisa reports no record
                // is silently ignored and the old currency, Divisa and rate flag stay.
                if (_cMoneda != value)
                {
                    Divisa loDivisa = new Divisa(value);
                    if (loDivisa._Existe_Registro())
                    {
                        _cMoneda = value;
                        _oDivisa = loDivisa;
                        _lCambioAsignado = false;
                    }
                }
            }
        }

        public Divisa _Divisa
        {
            get
            {
                // Rebuilt lazily whenever the cached Divisa is missing or no longer matches the
                // current code.
                if (_oDivisa == null || _oDivisa._Codigo != _Moneda)
                    _oDivisa = new Divisa(_Moneda);
                return _oDivisa;
            }
        }

        public string _SimboloDivisa
        {
            get { return _Divisa._ObtenerSimboloDivisa(); }
        }

        public string _NombreMoneda { get { return _Divisa._Nombre; } }

        public bool _Cme { get { return _Divisa._CME; } }

        public bool _Nova
        {
            get
            {
                return _lNova;
            }
        }

        /// <summary>
        /// Cambio a euros de la moneda de la reposición: 
        /// </summary>
        public decimal _Cambio
        {
            get
            {
                // Without an assigned rate, today's latest quote for the currency is taken; a rate
                // set earlier or loaded from the row is kept until the currency changes.
                if (!_lCambioAsignado)
                    _nCambio = Divisa._Ultima_Cotizacion(_cMoneda, System.DateTime.Today);
                return _nCambio;
            }
            set
            {
                _nCambio = value;
                _lCambioAsignado = true;
            }
        }

        public Reposicion _Reposicion
        {
            get
            {
                return _oReposicion;
            }
        }

        public bool _Save()
        {
            string lcTexto = string.Empty;

            // Audit value joins the application user, machine name and OS user with '#', for
            // example "ADMIN#TILL01#jdoe".
            string lcUserMaquina = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario")).Trim().ToUpper()
                    + "#" + System.Environment.MachineName.Trim().ToUpper()
                    + "#" + System.Environment.UserName.Trim();
            int nLinea = 0;

            if (_nLinea < 0)
            {
                // The next line number is MAX(LINEA)+1 within the same empresa, caja and reposición
                // date; if there are no rows yet, MAX returns NULL and numbering starts at 1. For
                // example, existing lines 1 and 3 give 4.
                lcTexto = "SELECT MAX(LINEA) AS LINEA FROM " + DB.SQLDatabase(_Database, _Tabla) +
                        " WHERE EMPRESA = " + DB.SQLString(_oReposicion._Empresa) +
                        " AND CAJA = " + DB.SQLString(_oReposicion._Caja.ToString().Trim()) +
                        " AND FECHA = " + DB.SQLString(_oReposicion._Fecha.Date);
                DataTable dt = new DataTable();
                DB.SQLExec(lcTexto, ref dt);
                // MAX always returns one row; the cast assumes LINEA comes back as an int.
                if (!dt.Rows[0].IsNull("LINEA"))
                    nLinea = (int)dt.Rows[0]["LINEA"];
                nLinea++;
                lcTexto = "Insert Into " + DB.SQLDatabase(_Database, _Tabla) +
                    "(USUARIO, EMPRESA, CAJA, FECHA, MONEDA, REPOSICION, EJERCICIO, ASI, CAMBIO, " +
                    "OPERARIO, LINEA, ARQUEO) " +
                    "Values(" +
                    DB.SQLString(lcUserMaquina) + ", " +
                    DB.SQLString(_oReposicion._Empresa) + ", " +
                    DB.SQLString(_oReposicion._Caja.ToString().Trim()) + ", " +
                    DB.SQLString(_oReposicion._Fecha.Date) + ", " +
                    DB.SQLString(_Moneda) + ", " +
                    DB.SQLString(_Importe) + ", " +
                    DB.SQLString(_oReposicion._Ejercicio) + ", " +
                    DB.SQLString(string.Empty) + ", " +
                    DB.SQLString(_Cambio) + ", " +
                    DB.SQLString(_Operario) + ", " +
                    DB.SQLString(nLinea) + ", " +
                    DB.SQLString(_oReposicion._Arqueo) + ")";
            }
            else
            {
                // Existing lines are located by empresa, caja, fecha, linea and arqueo; the
                // currency, amount, rate, exercise and operator are overwritten.
                lcTexto = "UPDATE " + DB.SQLDatabase(_Database, _Tabla) +
                    "  SET REPOSICION = " + DB.SQLString(_Importe) +
                    ", EJERCICIO = " + DB.SQLString(_oReposicion._Ejercicio, 4) +
                    ", CAMBIO = " + DB.SQLString(_Cambio) +
                    ", OPERARIO = " + DB.SQLString(_Operario) +
                    ", MONEDA = " + DB.SQLString(_Moneda) +
                    " WHERE EMPRESA = " + DB.SQLString(_oReposicion._Empresa) +
                    " AND CAJA = " + DB.SQLString(_oReposicion._Caja, 4) +
                    " AND FECHA = " + DB.SQLString(_oReposicion._Fecha.Date) +
                    " AND LINEA = " + DB.SQLString(_Linea) +
                    " AND ARQUEO = " + DB.SQLString(_oReposicion._Arqueo) + " ";
            }
            if (!DB.SQLExec(lcTexto))
                return false;

            // The number and the new flag are set only once the insert has succeeded.
            if (_nLinea < 0)
            {
                _nLinea = nLinea;
                _lNova = false;
            }

            // The row is already written when posting runs, so a false result here means the
            // REPOSI row exists but the entry did not post.
            if (!_Asentar())
                return false;

            return true;
        }

        /// <summary>
        /// Obtiene el código de la cuenta de efectivo de las formas de cobro de tipo efectivo para la moneda pasada como parámetro.
        /// </summary>
        /// <param name="lcDivisa">Código de la divisa</param>
        /// <returns></returns>
        public string _GetCuentaEfectivo(string lcDivisa)
        {
            DataTable dt = new DataTable();
            // Joins payment forms with the caja's payment forms, keeping cash forms (EFECTIVO = 1)
            // in the given currency for this empresa and caja.
            DB.SQLExec(string.Format("SELECT b.CUENTA AS CUENTA FROM {0} a INNER JOIN {1} b ON a.CODIGO=b.FORMA_COB WHERE b.EMPRESA = {2} AND b.CAJA = {3} AND a.MONEDA = {4} AND a.EFECTIVO= 1 ",
                        DB.SQLDatabase("TPV", "F_COBROS"), DB.SQLDatabase("TPV", "CAJ_FCOB"), DB.SQLString(_Reposicion._Empresa), DB.SQLString(_Reposicion._Caja.Trim()), DB.SQLString(lcDivisa)), ref dt);
            // Without ORDER BY, if several cash forms match, which row comes first is up to the
            // database; no match or a NULL account gives an empty string.
            if (dt.Rows.Count > 0 && !dt.Rows[0].IsNull("CUENTA"))
                return Convert.ToString(dt.Rows[0]["CUENTA"]);
            else
                return string.Empty;
        }

        /// <summary>
        /// Devuelve True si las formas de cobro de tipo Efectivo de la caja tienen asignada cuenta de Efectivo para la moneda de la reposición
        /// </summary>
        /// <returns></returns>
        public bool _ValidaCuentaEfectivo()
        {
            return !string.IsNullOrEmpty(this._GetCuentaEfectivo(this._Moneda));
        }

        public bool _Delete()
        {
            string lcSql = string.Empty;
            bool llhecho = true;
            // An unsaved line (_nLinea < 0) touches no table and returns true; it is only removed
            // from the parent's list.
            if (_nLinea >= 0)
            {
                llhecho = DB.SQLExec(
                 "Delete from " + DB.SQLDatabase(_Database, _Tabla) +
                 " Where empresa   = " + DB.SQLString(_oReposicion._Empresa) +
                 "  and caja      = " + DB.SQLString(_oReposicion._Caja, 4) +
                 "  and moneda    = " + DB.SQLString(_Moneda) +
                 "  and fecha     = " + DB.SQLString(_oReposicion._Fecha.Date) +
                 "  and linea     = " + DB.SQLString(_Linea) +
                 "  and arqueo    = " + DB.SQLString(_oReposicion._Arqueo)
                 );
                // The linked entry is deleted after the row, and its outcome does not affect the
                // returned value.
                using (Asientos loAsiento = new Asientos(_cAsi, eTipoOrigenAsiento.Defecto))
                {
                    loAsiento._Delete(_cAsi);
                }
            }
            // Removal from the parent's detail list happens whatever the delete returned.
            _oReposicion._lisDetalleRep.Remove(this);
            return llhecho;
        }

        public virtual void _Show()
        {
            // Opens the breakdown form for the whole parent Reposicion, not only this line, as a
            // dialog.
            tpv.Forms.frmReposiDesglose f = new Forms.frmReposiDesglose();
            f._Reposicion = _oReposicion;
            f._ShowDialog();
        }

        public bool _Print()
        {
            // Printing goes ahead whatever _Save returns.
            _Save();
            return _DocPrint._Print();
        }

        private bool _Asentar()
        {
            if (_llNoAsientos)
                return true;

            string lcSql = string.Empty;
            bool llNova = false;
            bool resultado = true;
            Asientos loAsiento;
            string lcCuentaCC = string.Empty;
            string lcCuentaEfectivo = string.Empty;
            DateTime ldFecha = DateTime.Today;
            decimal liImporteReposicion;

            liImporteReposicion = new decimal();
            // A zero amount returns false and posts nothing.
            if (_Importe == 0)
                return false;

            // An existing ASI is reloaded; if it has no lines it is rebuilt as a new entry on the
            // same object.
            if (_cAsi != string.Empty)
            {
                loAsiento = new Asientos(_cAsi, eTipoOrigenAsiento.Defecto);
                if (loAsiento._Lineas.Count <= 0)
                {
                    llNova = true;
                }
            }
            else
            {
                llNova = true;
                loAsiento = new Asientos();
            }
            // Converted amount, computed from the rate, amount and currency, goes into Debe/Haber;
            // the raw currency amount goes into DebeDiv/HaberDiv.
            liImporteReposicion = Divisa._DivExacto(_Cambio, _Importe, _Moneda);
            // The counterpart account is the REPOSICION field of the caja's CAJAS record.
            lcCuentaCC = System.Convert.ToString(
                DB.SQLValor("CAJAS", "CODIGO", this._oReposicion._Caja.ToString().Trim(), "REPOSICION", "TPV"));
            lcCuentaEfectivo = _GetCuentaEfectivo(this._Moneda);
            // If either account is missing the line is left without an entry but still reported as
            // success, so _Save returns true.
            if (string.IsNullOrWhiteSpace(lcCuentaCC) || string.IsNullOrWhiteSpace(lcCuentaEfectivo))
                return true;

            if (llNova)
            {
                // Header takes empresa, date, arqueo and currency from the parent and this line;
                // factura and proveedor are blank.
                loAsiento._Empresa = _oReposicion._Empresa;
                loAsiento._Fecha = _oReposicion._Fecha;
                loAsiento._Factura = string.Empty;
                loAsiento._Proveedor = string.Empty;
                loAsiento._Divisa = _cMoneda;
                loAsiento._Arqueo = _oReposicion._Arqueo;
                // First line debits the cash account; the second credits the caja's account with
                // the same amounts, so the entry balances. With an amount of 100, DebeDiv on the
                // first line and HaberDiv on the second are both 100.
                IAsientosLinea fila = loAsiento._AddLinea();
                fila._Cuenta = lcCuentaEfectivo;
                // Definición extra para diferenciar en listados
                fila._Definicion = "REPOSICIÓN DE CAJA " + _oReposicion._Caja.ToString().Trim();
                fila._Debe = liImporteReposicion;
                fila._Haber = 0.0M;
                fila._DebeDiv = _Importe;
                fila._HaberDiv = 0.0M;

                IAsientosLinea fila2 = loAsiento._AddLinea();
                fila2._Cuenta = lcCuentaCC;
                fila2._Definicion = "REPOSICIÓN DE CAJA " + _oReposicion._Caja.ToString().Trim();
                fila2._Debe = 0;
                fila2._Haber = liImporteReposicion;
                fila2._DebeDiv = 0;
                fila2._HaberDiv = _Importe;
                if (!loAsiento._Save())
                    return false;
                // The entry number is read back from the first saved line and then written to this
                // row's ASI column, matching on currency too.
                _cAsi = loAsiento._Lineas[0]._Asi.Trim();
                if (resultado)
                {
                    lcSql = string.Empty;
                    lcSql = "UPDATE " + DB.SQLDatabase(_Database, _Tabla) +
                         "  SET ASI = " + DB.SQLString(_cAsi) +
                         " WHERE EMPRESA = " + DB.SQLString(_oReposicion._Empresa) +
                         " AND CAJA = " + DB.SQLString(_oReposicion._Caja, 4) +
                         " AND MONEDA = " + DB.SQLString(_Moneda) +
                         " AND FECHA = " + DB.SQLString(_oReposicion._Fecha.Date) +
                         " AND LINEA = " + DB.SQLString(_Linea) +
                         " AND ARQUEO = " + DB.SQLString(_oReposicion._Arqueo) + " ";

                    if (!DB.SQLExec(lcSql))
                        resultado = false;
                }
                return resultado;
            }
            else
            {
                // Updating an existing entry rewrites its first two lines in place; First and
                // Skip(1).First throw InvalidOperationException if it has fewer than two.
                loAsiento._Factura = string.Empty;
                loAsiento._Fecha = _oReposicion._Fecha;
                IAsientosLinea fila = loAsiento._Lineas.First();
                fila._Cuenta = lcCuentaEfectivo;
                fila._Definicion = "REPOSICIÓN DE CAJA " + _oReposicion._Caja.ToString().Trim();
                fila._Debe = liImporteReposicion;
                fila._Haber = 0.0M;
                fila._DebeDiv = _Importe;
                fila._HaberDiv = 0.0M;
                IAsientosLinea fila2 = loAsiento._Lineas.Skip(1).First();
                fila2._Cuenta = lcCuentaCC;
                fila2._Definicion = "REPOSICIÓN DE CAJA " + _oReposicion._Caja.ToString().Trim();
                fila2._Debe = 0;
                fila2._Haber = liImporteReposicion;
                fila2._DebeDiv = 0;
                fila2._HaberDiv = _Importe;
            }

            resultado = loAsiento._Save();
            return resultado;
        }

        public IDocPrint _DocPrint
        {
            get
            {
                // Created on first use with the copy count from the company's TPV configuration;
                // later calls return the same object.
                if (_oDocPrintTPV == null)
                {
                    _oDocPrintTPV = new Clases.DocPrintTPVReposicionLinea(this);
                    _oDocPrintTPV._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionComprobantes;
                }
                return _oDocPrintTPV;
            }
            set
            {
                if (value is Clases.DocPrintTPV)
                    _oDocPrintTPV = (tpv.Clases.DocPrintTPVReposicionLinea)value;
            }
        }

        #region IDocumentoImprimible

        public string _Empresa
        {
            get { return this._oReposicion._Empresa; }
            // Assignments are ignored; the value always comes from the parent.
            set { }
        }

        public string _Fecha
        {
            // Parent's date as text in the global custom date format.
            get { return this._oReposicion._Fecha.ToString(EW_GLOBAL._CustomFormatDate); }
        }

        /// <summary>
        ///     Propiedad de solo lectura. Retorna el identificador del objecto que se utiliza como referencia
        ///     para procesos internos. Por ejemplo, el retorno de una función de servicios para la impresión de
        ///     utilidades de impresión o la generación de documentos PDF.
        /// </summary>
        /// <remarks>
        ///     Retorna el identificador único del objeto: REPOSI + LINEA
        /// </remarks>
        public string _Nombre
        {
            get
            {
                return string.Format("REPOSI{0}",this._Linea);
            }
        }
        
        /// <summary>
        /// Nummbre del informe a utilizar para sustituir el definido por defecto en el argumento del artefacto de Print Designer
        /// </summary>
        /// <remarks>
        /// Se debe indicar el nombre del informe a utilizar sin extensión, como ejemplo si el nombre en disco es VENTAS01.repx , el nombre es "VENTAS01"
        /// </remarks>
        public string _ReportBase { get { return "IREPOSI"; } set { } }
        /// <summary>
        /// Etiqueta del elemento en el caso de estar en una previsualizacion de informes .
        /// </summary>
        public string _ReportTitlePreview { get { return this._Nombre; } set { } }
        /// <summary>
        /// Does nothing and always returns true.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }
        #endregion IDocumentoImprimible

        #region ISageReportsFilterProvider
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Delegates to the company object for this empresa; returns null if that lookup yields
            // null.
            return brinoria.empresa.Empresa._NewEmpresa(this._Empresa)?._Obtener_Filtros_SageReports();
        }
        #endregion ISageReportsFilterProvider

        #region ISageReportsDataProvider
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            String mcNombreCampo;

            // Columns are added without types, so every value is stored as a string; CONCEPTO is
            // never filled.
            DataTable ldtReposicionLinea = new DataTable();
            ldtReposicionLinea.Columns.Add("FECHA");
            ldtReposicionLinea.Columns.Add("OPERARIO");
            ldtReposicionLinea.Columns.Add("NOMBRE_OPERARIO");
            ldtReposicionLinea.Columns.Add("CAJA");
            ldtReposicionLinea.Columns.Add("NOMBRE_CAJA");
            ldtReposicionLinea.Columns.Add("IMPORTE");
            ldtReposicionLinea.Columns.Add("CONCEPTO");
            ldtReposicionLinea.Columns.Add("DIVISA");
            ldtReposicionLinea.Columns.Add("SIMBOLO_DIVISA");
            ldtReposicionLinea.Columns.Add("NOMBRE_DIVISA");
            ldtReposicionLinea.Columns.Add("IMPORTE_SIMBOLO");

            mcNombreCampo = "IMPORTE";
            ewMascara loMascara;
            // The amount mask is the global grand-total mask when the line is in the company
            // currency, otherwise the currency's own importe mask; it is attached to the IMPORTE
            // column as the "Mascara" extended property.
            if (_Moneda == EW_GLOBAL._Empresa._Moneda)
            {
                loMascara = new brinoria.ewbase.ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal)));
            }
            else
            {
                loMascara = _Divisa._MascaraImporte;
            }
            ldtReposicionLinea.Columns[mcNombreCampo].ExtendedProperties.Add("Mascara", loMascara._Mascara_Net);

            DataRow laDRow = ldtReposicionLinea.NewRow();
            laDRow["FECHA"] = _Fecha;
            laDRow["OPERARIO"] = _Operario;
            laDRow["NOMBRE_OPERARIO"] = _NombreOperario;
            laDRow["CAJA"] = _oReposicion._Caja;
            // Caja name comes from the CAJAS record's NOMBRE field.
            laDRow["NOMBRE_CAJA"] = DB.SQLValor("CAJAS", "CODIGO", this._oReposicion._Caja.Trim(), "NOMBRE", "TPV").ToString();
            laDRow["IMPORTE"] = _Importe;
            laDRow["DIVISA"] = _Moneda;
            laDRow["SIMBOLO_DIVISA"] = _Divisa._ObtenerSimboloDivisa();
            laDRow["NOMBRE_DIVISA"] = _Divisa._Nombre;
            // IMPORTE_SIMBOLO holds the amount formatted by the line's Divisa, with its symbol
            // requested.
            laDRow["IMPORTE_SIMBOLO"] = _Divisa._FormatImporte(_Importe, true);

            ldtReposicionLinea.Rows.Add(laDRow);
            return ldtReposicionLinea;
        }
        #endregion ISageReportsDataProvider
    }
}
