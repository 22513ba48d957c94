/*
 * Keeps a stock regularization note as a header row in C_ALBARE and line rows in D_ALBARE of the
 * GESTION database, and moves it between the screen form, reports and the stock updater. _Load
 * reads the header joined with its lines and builds one ArticuloStockAlbRegulari per row. Header
 * edits to date or warehouse recompute every line cost and save the document. The document's _Save
 * writes the header and then calls each line's _Save, which makes sure the header exists, upserts
 * the line, saves its lots and updates stock. The two share the _lGuardandoLineas flag and the
 * cached Existe flag. New numbers come from incrementing EMPRESA.REGULARIZA, which is given back
 * when the header holding the latest number is deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.articulo;
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.functions;
using brinoria.interficies;
using brinoria.lote.Clases;
using velnetor.Forms;
using System.Reflection;
using brinoria.formul.Forms;

namespace velnetor
{
    /// <summary>
    /// Specializes DocumentStock with the nested line type, so _DocumentLineas, _AddLinea and the
    /// report hooks all work with ArticuloStockAlbRegulari.
    /// </summary>
    public class StockAlbRegulari : DocumentStock<StockAlbRegulari.ArticuloStockAlbRegulari>
    {
        /// <summary>
        /// Starts true only when the TPV module is active; the constructor can still turn it off,
        /// and _Solo_Lectura reads the final value.
        /// </summary>
        private bool _lTPV = EW_GLOBAL._ModuloActivo("TPV");
        #region Constructores
        public StockAlbRegulari()
        {
            // Key order matters: _Load splits _oNavegacion._Clave on commas and treats the first
            // entry as company and the second as number.
            _Clave = _Navegacion._Clave = "EMPRESA,NUMERO";
            // Navigation only sees notes of the company held in wc_empresa at construction time.
            _Navegacion._Condicion = "EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            _DataBase = _Navegacion._DataBase = "GESTION";
            _Tabla = _Navegacion._Tabla = "C_ALBARE";
            _TablaDatos = "D_ALBARE";
            if (_lTPV)
            {
                // Stays true only if a PEDINT_REG value exists for this company in COMUNES; any
                // blank or missing value switches the TPV read-only check off for the object's
                // lifetime.
                _lTPV = !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("PEDINT_REG", "EMPRESA", _lcEmpresa, "NUMERO", "COMUNES")));
            }
        }
        #endregion

        #region Propiedades

        #region Grabación

        /// <summary>
        ///     Indica si el alabaran existe en la BBDD Gestion
        /// </summary>
        private bool? Existe = null;

        /// <summary>
        ///     Indica que se están guardando todas las líneas del documento
        /// </summary>
        private bool _lGuardandoLineas = false;

        /// <summary>
        ///     Indica si el documento existe en la BBDD, sino lo guarda
        /// </summary>
        internal void GarantizarExistenciaDocumento()
        {
            // Once a check has succeeded, later calls return without querying. While Existe is
            // null or false, each call looks up the header by company and number and inserts it if
            // missing. Existe then holds the insert result, so a failed insert is retried on the
            // next line save.
            if (Existe.HasValue && Existe.Value)
                return;
            if (string.IsNullOrEmpty(Convert.ToString(DB.SQLValor(_Tabla, new[] { "EMPRESA", "NUMERO" }, new object[] { _Empresa, _Numero }, "NUMERO", "GESTION"))))
                Existe = _Save_Capsalera(false);
            else
                Existe = true;
        }
        #endregion

        #region Campos de cabecera

        /// <summary>
        ///     Campo de cabecera de código
        /// </summary>
        private string _cNumero = "";

        /// <summary>
        ///     Campo de cabecera de operario
        /// </summary>
        private string _cOperario = "";            

        /// <summary>
        ///     Campo de cabecera tipo regularización
        /// </summary>
        private string _cTipoRegularizacion = "";

        /// <summary>
        /// The setter trims and left-pads to ten characters, so "42" is stored as eight spaces plus
        /// "42". Queries, _Where and the counter comparison in _Resta_Numero all rely on this
        /// padded form.
        /// </summary>
        public string _Numero
        {
            get { return _cNumero; }
            set { _cNumero = value.Trim().PadLeft(10); }
        }
        public string _Operario
        {
            get { return _cOperario; }
            // A non-blank code missing from OPERARIO in COMUNES only sets _Error_Message; the
            // value is still stored. Blank values skip the lookup entirely.
            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                {
                    var lcCodigo = DB.SQLValor("OPERARIO", "CODIGO", value, "CODIGO", "COMUNES").ToString();

                     if (!String.IsNullOrWhiteSpace(value) &&
                         String.IsNullOrEmpty(lcCodigo))
                     {
                         _Error_Message = "El operario no existe.";
                     }
                }
                _cOperario = value;
            }
        }

        public string _TipoRegularizacion
        {
            get { return _cTipoRegularizacion; }
            // Works like _Operario, but checks TIPO_REG: an unknown code is reported through
            // _Error_Message and stored anyway.
            set
            {
                if (!String.IsNullOrWhiteSpace(value))
                {
                     var lcCodigo = DB.SQLValor("TIPO_REG", "CODIGO", value, "CODIGO", "COMUNES").ToString();

                     if (!String.IsNullOrWhiteSpace(value) &&
                         String.IsNullOrEmpty(lcCodigo))
                     {
                         _Error_Message = "El tipo de regularización no existe.";
                     }
                }
                _cTipoRegularizacion = value;
            }
        }

        #region overrides
        public override DateTime? _Fecha
        {
            get { return base._Fecha; }
            // A date change is refused while any line has non-zero units. The message is set and
            // the previous date is kept, so units must be cleared before the date can move.
            set
            {
                if (!_Documento_Vacio())
                {
                    if (_Lineas.Where(loEle => loEle._Unidades != 0.0M).Count() != 0)
                    {
                        _Error_Message = "No se permite cambiar de fecha cuando hay líneas con unidades informadas.";
                        return;
                    }
                }
                base._Fecha = value;
                // Line costs depend on the document date (see _Obtener_Coste), so every line is
                // revalued only when the date really changed. The document is saved only when
                // lines exist, and then the form's stock view is refreshed.
                if (_dFecha._Changed())
                {
                    foreach (ArticuloStockAlbRegulari loLinea in _DocumentLineas)
                    {
                        loLinea._nCoste._NewVal = loLinea._Obtener_Coste();
                    }

                    if (_DocumentLineas.Count > 0)
                    {
                        _Save();
                    }

                    // The cast requires _oForm to be a frmAlbaranRegularizacion when it is set.
                    if (_oForm != null)
                    {
                        ((frmAlbaranRegularizacion) _oForm)._Refrescar_Stock();
                        ((frmAlbaranRegularizacion) _oForm).Refresh();
                    }
                }
            }
        }

        public string _Almacen
        {
            // A null current value is normalized to an empty string, so callers always get a
            // string.
            get
            {
                if (_cAlmacen._NewVal == null) _cAlmacen._NewVal = string.Empty;
                return Convert.ToString(_cAlmacen._NewVal);
            }
            set
            {
                // Null is ignored, but an empty string passes the check below and clears the
                // warehouse.
                if (value == null)
                    return;
                if (_cAlmacen._NewVal == null) _cAlmacen._NewVal = string.Empty;
                var lcCodigo = Convert.ToString(_cAlmacen._NewVal);
                
                // The ALMACEN lookup only runs when the code differs. Setting "01" while "01" is
                // already current skips the query, leaves _Changed false and triggers no
                // recomputation.
                if (lcCodigo != value)
                {
                    lcCodigo = DB.SQLValor("ALMACEN", "CODIGO", value, "CODIGO", "GESTION").ToString();
                }

                // An unknown non-blank code sets _Mensaje_Error and returns before any field
                // changes, so the old warehouse stays in place.
                if (!String.IsNullOrWhiteSpace(value) &&
                    String.IsNullOrEmpty(lcCodigo))
                {
                    _Mensaje_Error = "El almacén no existe.";
                    return;
                }
                _cAlmacen._OldVal = _cAlmacen._NewVal;
                _cAlmacen._NewVal = value;
                // Costs are read per warehouse, so a real change revalues and saves the lines.
                // _Update is only reached when the value changed, whether or not lines exist.
                if (_cAlmacen._Changed())
                {
                    if (_DocumentLineas.Count != 0)
                    {
                        foreach (ArticuloStockAlbRegulari loLinea in _DocumentLineas)
                        {
                            loLinea._nCoste._NewVal = loLinea._Obtener_Coste();
                        }

                        if (_DocumentLineas.Count > 0)
                        {
                            _Save();
                        }

                        if (_oForm != null)
                        {
                            ((frmAlbaranRegularizacion) _oForm)._Refrescar_Stock();
                            ((frmAlbaranRegularizacion) _oForm).Refresh();
                        }
                    }

                    _cAlmacen._Update();
                }
            }
        }

        public override bool _Solo_Lectura
        {
            // Every read runs a PEDINT_REG query when the flags allow it. Save, delete, header
            // save and line save all read this property, so a single save can query several times.
            get
            {
                //Si el alb.reg. es de la TPV 
                if (_lTPV && _Torbetro && !string.IsNullOrWhiteSpace(_cNumero) &&
                    !string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("PEDINT_REG", "EMPRESA+ALBREG", _lcEmpresa + _cNumero, "NUMERO", "COMUNES"))))
                    return true;
                // Outside the TPV/Torbetro case, or when no PEDINT_REG row matches company plus
                // padded number, the base rule decides.
                return base._Solo_Lectura;
            }
        }

        public override string _ReportBase
        {
            // Fixed report name; the empty setter ignores any assignment.
            get { return "albaranregularizacion"; }
            set { }
        }

        public override string _ReportTitlePreview
        {
            // Fixed preview title; assignments are ignored like in _ReportBase.
            get { return "Albarán de regularización"; }
            set { }
        }

        /// <summary>
        ///     ClavePrimaria
        /// </summary>
        public override Dictionary<string, string> _Keys
        {
            get
            {
                // Maps each key column to the property that holds its value; a new dictionary is
                // built on every read.
                return new Dictionary<string, string>
                    {
                        {"EMPRESA", "_Empresa"},
                        {"NUMERO", "_Numero"}
                    };
            }
         }
        #endregion overrides

        #endregion

        #endregion

        #region Métodos

        #region Guardar, Borrar y Cargar

        /// <summary>
        /// Returns false without touching the database when the note is read-only. The insert form
        /// also writes USUARIO and the ten-wide number; the update form sets MODIFIED instead. Both
        /// read _Fecha.Value, so a date must be set before calling. GarantizarExistenciaDocumento
        /// always inserts, while _Save chooses from an existence query.
        /// </summary>
        protected internal bool _Save_Capsalera(bool tlUpdate)
        {
            var lcComando = string.Empty;
            if (_Solo_Lectura)
            {
                return false;
            }
            if (!tlUpdate)
            { //INSERT
                lcComando =
                    " Insert Into "
                    + DB.SQLDatabase("GESTION", _Tabla) + " (USUARIO,EMPRESA,NUMERO,FECHA,FECHASTOCK,ALMACEN,TIPO_REG,OPERARIO,OBSERVACIO) "
                    + " Values("+ DB.SQLString(_lcUsuario) + ", "
                                + DB.SQLString(_Empresa) + ", "
                                + DB.SQLString(_Numero, 10) + ", "
                                + DB.SQLString(_Fecha.Value.Date) + ", "
                                + DB.SQLString(_FechaStock) + ", "
                                + DB.SQLString(_Almacen) + ", "
                                + DB.SQLString(_TipoRegularizacion) + ", "
                                + DB.SQLString(_Operario) + ", "
                                + DB.SQLString(_Observaciones) + ")";
            }
            else
            { //UPDATE
                lcComando =
                    " Update " + DB.SQLDatabase("GESTION", _Tabla)
                    + " Set FECHA = " + DB.SQLString(_Fecha.Value.Date) + ", "
                    + " FECHASTOCK = " + DB.SQLString(_FechaStock) + ", "
                    + " ALMACEN = " + DB.SQLString(_Almacen) + ", "
                    + " TIPO_REG = " + DB.SQLString(_TipoRegularizacion) + ", "
                    + " OPERARIO = " + DB.SQLString(_Operario) + ", "
                    + " OBSERVACIO = " + DB.SQLString(_Observaciones) + ", "
                    + " MODIFIED = " + DB.SQLString(DateTime.Now) + " "
                    + " Where EMPRESA = " + DB.SQLString(_Empresa) + " And"
                    + " NUMERO = " + DB.SQLString(_Numero) + " ";
            }

            // On failure the database error is copied to _Error_Message for the caller to show.
            if (!DB.SQLExec(lcComando))
            {
                _Error_Message = DB.Error_Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Answers whether a number is already in use, in either the header table or the line
        /// table. A line row alone is enough to count as taken.
        /// </summary>
        protected internal bool _Comprovar_Existeix_Numero(string tcNumero)
        {
            bool llResult = false;
            DataTable ldtValores = new DataTable(); 
                       
            // A failed query records the error and execution continues, so the row count below
            // decides the result either way.
            if (!DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("GESTION", _Tabla)
                          + " WHERE empresa= " + DB.SQLString(_Empresa)
                          + "  AND numero= " + DB.SQLString(tcNumero, 10) + " ", ref ldtValores))
            {
                _Error_Message = DB.Error_Message;
            }
            if (ldtValores.Rows.Count != 0)
            {
                llResult = true;
            }
            else
            {
                // The same DataTable is reused; it held no rows because the header check found
                // none.
                if (!DB.SQLExec("SELECT numero FROM " + DB.SQLDatabase("GESTION", _TablaDatos)
                  + " WHERE empresa= " + DB.SQLString(_Empresa) + " AND numero= " + DB.SQLString(tcNumero, 10) + " ", ref ldtValores))
                {
                    _Error_Message = DB.Error_Message;
                }
                if (ldtValores.Rows.Count != 0)
                {
                    llResult = true;
                }
                else
                {
                    llResult = false;
                }
            }
            return llResult;
        }

        /// <summary>
        /// Reserves the next regularization number from the company's REGULARIZA counter. Each
        /// attempt consumes one counter value.
        /// </summary>
        public string _Obten_Nuevo_Numero()
        {
            bool llEncontrado = false;
            bool llResultado = false;
            bool llResultado1 = false;
            int lnNumIntentos = 0;
            string lcNumero = string.Empty;
            // Each pass increments and reads the counter inside one transaction, then checks
            // whether the result is already used. The loop ends on the first free number, on any
            // failure, or after the eleventh attempt.
            do
            {
                DataTable ldtDatos = new DataTable();
                //Incremento y lectura del numero de albaran de regularización
                DB.SQLBegin();
                llResultado = DB.SQLExec("UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA")
                      + " SET regulariza =  regulariza + 1 " + " WHERE codigo = " + DB.SQLString(_Empresa) + " ");

                llResultado1 = DB.SQLExec("SELECT regulariza" + " FROM " + DB.SQLDatabase("GESTION", "EMPRESA")
                                     + " WHERE codigo =" + DB.SQLString(_Empresa) + " ", ref ldtDatos);

                DB.SQLCommit();
                // A failed update or read, or a missing company row, returns an empty string
                // instead of retrying.
                if (!llResultado || !llResultado1 || ldtDatos.Rows.Count == 0)
                {
                    lcNumero = string.Empty;
                    llEncontrado = true;
                }
                else
                {
                    // The value is returned unpadded; the _Numero setter pads it when assigned.
                    lcNumero = Convert.ToString(ldtDatos.Rows[0]["regulariza"]);
                    llEncontrado = !_Comprovar_Existeix_Numero(lcNumero);
                }
                ldtDatos.Dispose();                
                lnNumIntentos += 1;
            } while (!(llEncontrado || lnNumIntentos > 10));

           return lcNumero;
        }

        /// <summary>
        /// Regularización de una línea de albarán de regularización
        /// </summary>
        /// <param name="articulo">Articulo a regularizar</param>
        /// <param name="cantidad">Cantidad a regularizar</param>
        /// <param name="almacen">Almacén a regularizar</param>
        /// <param name="operarEnPeso">Verdadero solo para los artículos que se opera en peso</param>
        /// <returns>Albarán de regularización</returns>
        public static StockAlbRegulari Regularizar(Articulo articulo, decimal cantidad, string almacen, bool operarEnPeso = false)
        {
            // Returns null without creating anything when the article, its code or the warehouse
            // is missing or blank.
            if (articulo == null || string.IsNullOrWhiteSpace(articulo._Codigo) || string.IsNullOrWhiteSpace(almacen))
            {
                return null;
            }

            StockAlbRegulari loDocumento = new StockAlbRegulari();
            var lcObservaciones = "Regularizado desde mantenimiento de artículos";
            string lcNumero;

            // Today's note for the same warehouse and observation text is reused, so repeated
            // regularizations from article maintenance on one day add lines to a single note.
            if (ExisteDocumentoRegularizacionPrevio(almacen, lcObservaciones, out lcNumero))
            {
                loDocumento._Numero = lcNumero;
                loDocumento._Load();
            }
            else
            {
                // _New runs first because it clears number, type and operator. The warehouse is
                // set while there are no lines, so its setter revalues nothing, and the number is
                // reserved afterwards.
                loDocumento._New();
                loDocumento._Almacen = almacen;
                loDocumento._Numero = loDocumento._Obten_Nuevo_Numero();
                loDocumento._Fecha = DateTime.Today;
                loDocumento.CalcularOperario();
                loDocumento._Observaciones = lcObservaciones;
            }

            // A form is attached only while article and quantity are assigned to the new line, and
            // detached before the save below.
            loDocumento._oForm = new frmAlbaranRegularizacion();

            ArticuloStockAlbRegulari loLinea = loDocumento._AddLinea();
            loLinea._Articulo = articulo._Codigo;
            loLinea._NombreArticulo = articulo._Nombre;


            // Weight-operated articles receive the quantity as weight; all others receive it as
            // units.
            if (operarEnPeso)
            {
                loLinea._Peso = cantidad;
            }
            else
            {
                loLinea._Unidades = cantidad;
            }

            loDocumento._oForm = null;
            // The note is locked around the save and unlocked afterwards whatever the outcome. The
            // save result is not checked, and the note is returned in both cases.
            loDocumento._Bloquear_Documento(true);
            loDocumento._Save();
            loDocumento._Bloquear_Documento(false);

            return loDocumento;
        }

        /// <summary>
        /// Looks for a note of the current company with matching warehouse, today's date and
        /// observation text. Both sides of the text comparison are cast to VARCHAR. Only the first
        /// match is used.
        /// </summary>
        private static bool ExisteDocumentoRegularizacionPrevio(string almacen, string observaciones, out string numero)
        {
            var existe = false;
            numero = "";

            var dtResultado = new DataTable();

            if (DB.SQLExec(
                        "SELECT NUMERO " +
                        "FROM " + DB.SQLDatabase("GESTION", "C_ALBARE") +
                        " WHERE EMPRESA = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa")) +
                        " AND ALMACEN = " + DB.SQLString(almacen) +
                        " AND FECHA = " + DB.SQLString(DateTime.Today) +
                        " AND CAST(OBSERVACIO as VARCHAR) = CAST(" + DB.SQLString(observaciones) + " as VARCHAR) ", ref dtResultado) &&
                        dtResultado.Rows.Count > 0)
            {
                // A failed query, no rows or a blank NUMERO leave numero as "" and return false.
                numero = Convert.ToString(dtResultado.Rows[0]["NUMERO"]);
                existe = !string.IsNullOrWhiteSpace(numero);
            }

            return existe;
        }

        private void CalcularOperario()
        {
            // Does nothing unless wl_operari is true, so after _New the operator stays empty.
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_operari")))
            {
                var lcCajaTPV = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));

                // The operator is first taken from the TPV cash register named in wc_cajatpv.
                if (!string.IsNullOrWhiteSpace(lcCajaTPV))
                {

                    var caja = new brinoria.tpv.CajaVenta(lcCajaTPV);
                    _Operario = Convert.ToString(caja._Campo("operario"));
                }

                // If that gave nothing, the operario column of the first CODIGOS row is used, and
                // "01" when the query returns no rows or columns. Each value still goes through
                // the _Operario lookup and may set an error message.
                if (string.IsNullOrWhiteSpace(_Operario))
                {
                    DataTable ldtDatos = new DataTable();
                    DB.SQLExec(" Select operario From " + DB.SQLDatabase("GESTION", "CODIGOS"), ref ldtDatos);

                    if (ldtDatos.Columns.Count > 0 && ldtDatos.Rows.Count > 0)
                    {
                        _Operario = ldtDatos.Rows[0].ItemArray[0].ToString();
                    }
                    else
                    {
                        _Operario = "01";
                    }
                }
            }
        }
        protected internal bool _Borrar_Capsalera()
        {
            var llResult = false;
            // Refuses on read-only notes. The header is only deleted when the document has no
            // content; otherwise the result is false.
            if (_Solo_Lectura)
            {
                return false;
            }
            if (_Documento_Vacio())
            {
                llResult = DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", _Tabla) + _Where());
                // The counter is only given back after a successful delete; its outcome does not
                // change the result.
                if (llResult) _Resta_Numero();
            }
            else
            {
                llResult = false;
            }
            return llResult;
        }

        /// <summary>
        /// Decrements REGULARIZA only if the counter still equals this note's number. For example,
        /// counter 57 with _Numero "        57" drops to 56, but counter 58 leaves it untouched.
        /// </summary>
        protected internal bool _Resta_Numero()
        {
            var llResultado = false;
            DataTable ldtDatos = new DataTable();
            var lcComandSql = string.Empty;
            var lcNomNumReg = "REGULARIZA";
            llResultado = DB.SQLExec("SELECT " + lcNomNumReg + " FROM " + DB.SQLDatabase("GESTION", "EMPRESA")
                          + " WHERE codigo=" + DB.SQLString(_Empresa) + " "
                          , ref ldtDatos);

            lcComandSql = "UPDATE " + DB.SQLDatabase("GESTION", "EMPRESA")
                                    + " SET " + lcNomNumReg + "= " + lcNomNumReg + " - 1"
                                    + " WHERE codigo= " + DB.SQLString(_Empresa) + " ";

            // The counter is trimmed and padded the same way as _Numero, so both are compared in
            // their ten-wide form.
            if (llResultado && ldtDatos.Rows.Count > 0 &&
                Convert.ToString(ldtDatos.Rows[0][lcNomNumReg]).Trim().PadLeft(10) == _Numero)
            {               
                llResultado = DB.SQLExec(lcComandSql);                
            }
            // When no decrement is due, the result of the SELECT is returned, so true also means
            // "nothing to give back".
            return llResultado;
        }
        #region FUNCIONES _FUNCTIONS

        /// <summary>
        ///     Clave única del documento
        /// </summary>
        /// <returns></returns>
        protected internal override Dictionary<string, object> _ObtenerDiccionarioClavesDocumento()
        {
            // The document key adds the trimmed fiscal year variable wc_any to company and number.
            return new Dictionary<string, object>
                    {
                        {"EJERCICIO",  Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim()},
                        {"EMPRESA",    _Empresa},
                        {"NUMERO",  _Numero}
                    };
        }

        public override string _Obtener_Clave_Documento()
        {
            // A note without a number has no key and yields "". Otherwise the result is the year
            // text, then the company, then the padded number.
            if (String.IsNullOrWhiteSpace(_Numero))
            {
                return "";
            }
            return Convert.ToString(EW_GLOBAL._GetVariable("wc_any")).Trim()
                        + _Empresa + _Numero;
        }

        #endregion

        /// <summary>
        ///     Comprueba si el documento está correctamente rellenado
        /// </summary>
        /// <returns></returns>
        public override bool _Es_Valido()
        {
            // Number, date and warehouse are checked in order, each only if the previous one
            // passed, so just the first failure's message is kept. The operator check always runs
            // and overwrites any earlier message.
            bool llRetorno = true;
            if (String.IsNullOrWhiteSpace(_Numero))
            {
                llRetorno = false;
                _Mensaje_Error = "Debe introducir el número de documento en la cabecera.";
            }
            if (llRetorno)
            {
                // Needs _Fecha to have a value. Any year before 1950 counts as no date.
                if (_Fecha.Value.Year < 1950)
                {
                    llRetorno = false;
                    _Mensaje_Error = "Debe introducir una fecha en la cabecera.";
                }
            }
            if (llRetorno)
            {
                if (String.IsNullOrWhiteSpace(_Almacen))
                {
                    llRetorno = false;
                    _Mensaje_Error = "Debe introducir el almacén en la cabecera.";
                }
            }
            // An operator is only required when _bOperario is set.
            if (_bOperario && string.IsNullOrWhiteSpace(_Operario))
            {
                llRetorno = false;
                _Mensaje_Error = "No se ha entrado el operario.";
            }
            return llRetorno;
        }

        public override void _New()
        {
            base._New();
            // After the base reset these three fields are cleared. Blank values skip the lookups,
            // and the number becomes ten spaces.
            _Numero = "";
            _TipoRegularizacion = "";
            _Operario = "";
        }

        public override void _Load_Cabecera(DataRow tdrCab)
        {
            _cEmpresa = tdrCab["EMPRESA"].ToString();
            // New and old values are set alike, so freshly loaded fields do not count as changed.
            _dFecha._NewVal = _dFecha._OldVal = Convert.ToDateTime(tdrCab["FECHA"]);
            _dFechaStock._NewVal = _dFechaStock._OldVal = Convert.ToDateTime(tdrCab["FECHASTOCK"]);
            _cAlmacen._NewVal = _cAlmacen._OldVal = tdrCab["ALMACEN"].ToString();
            _Observaciones = tdrCab["observacio"].ToString();
            // Operator and type are written to their backing fields, which skips the existence
            // lookups the setters would run.
            _cOperario = tdrCab["operario"].ToString();
            _cTipoRegularizacion = tdrCab["tipo_reg"].ToString();
            // EXPORTAR is only taken when the column holds a DateTime, so a DBNull leaves
            // _dExportar unchanged.
            if (tdrCab["exportar"].GetType().ToString().Trim().ToLower() == "system.datetime")
            {
                _dExportar = Convert.ToDateTime(tdrCab["exportar"]);
            }
        }

        public override bool _Consulta_Datos(ref DataTable tdtDatos)
        {
            // The INNER JOIN means a header without lines returns no rows at all. The LEFT JOIN to
            // ARTICULO keeps rows whose article is missing, with a null name. d.valora is renamed
            // VALORACION, the name the row constructor reads, and rows come ordered by line.
            bool llReturn = DB.SQLExec(
                              "SELECT c.empresa,c.numero,c.fecha,c.fechastock,c.observacio,c.almacen,c.tipo_reg,c.operario,c.exportar, "
                              + "d.articulo,d.unidades,d.linia,d.coste,d.serie,d.talla,d.color,d.peso,d.cajas,d.tipo,d.escandal, d.valora as valoracion, d.asi , ARTICULO.NOMBRE as NOMBREARTICULO "
                              + "FROM " + DB.SQLDatabase("GESTION", _Tabla) + " c "
                              + "INNER JOIN " + DB.SQLDatabase("GESTION", _TablaDatos) + " d "
                                 + "On c.empresa = d.empresa and c.numero = d.numero "
                              + "LEFT JOIN " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO "
                                + "ON ARTICULO.CODIGO = d.ARTICULO " + Environment.NewLine
                              + "WHERE c.empresa = " + DB.SQLString(_Empresa)
                              + " AND  c.numero = " + DB.SQLString(_Numero, 10) + " "
                              + "ORDER BY c.empresa,c.numero,d.linia ",
                              ref tdtDatos);
            if (!llReturn)
            {
                _Error_Message = DB.Error_Message;
            }
            return llReturn;
        }

        public override bool _Load()
        {
            IsLoading = true;
            DataTable ldtDatos = new DataTable();
            bool llRetorno = true;
            // A null company or number fails before any query.
            if (_Empresa == null || _Numero == null)
            {
                return false;
            }
            _Numero = _Numero.PadLeft(10, ' ');
            // An add-on can cancel the load before anything is read.
            if (!_Addons_Load(TipoExecute.Before)) return false;
            // IsLoading must stay true while lines are constructed, because SaveMemento only
            // snapshots lines during loading or saving.
            IsLoading = true;
            llRetorno = _Consulta_Datos(ref ldtDatos);
            if (llRetorno)
            {
                // With no rows the call still returns true and runs the base and after hooks, but
                // nothing is loaded.
                if (ldtDatos.Rows.Count > 0)
                {
                    _Load_Cabecera(ldtDatos.Rows[0]);
                    _DocumentLineas.Clear();
                    foreach (DataRow ldrLinea in ldtDatos.Rows)
                    {
                        var loItem = new ArticuloStockAlbRegulari(this, ldrLinea);
                        _DocumentLineas.Add(loItem);
                    }
                    // Sorting a copy by linia descending gives the highest line number, kept in
                    // _nLinMax for numbering new lines.
                    var ldrResult = ldtDatos.Select("", "linia DESC");
                    if (ldrResult.Count() != 0)
                        _nLinMax = Convert.ToInt32(ldrResult[0]["linia"]);
                    ldrResult = null;
                }
            }
            else
            {
                llRetorno = false;
            }
            base._Load();
            _Addons_Load(TipoExecute.After);
            // Moves the navigator to this record using the first two key columns from _Clave.
            if (_oNavegacion != null)
            {
                var loDicionarioClaves = new Dictionary<string, object>();
                var laArray = _oNavegacion._Clave.Split(',');
                loDicionarioClaves.Add(laArray[0], _Empresa);
                loDicionarioClaves.Add(laArray[1], _Numero);
                _oNavegacion._GoTo(loDicionarioClaves, true);
            }
            IsLoading = false;
            return llRetorno;
        }

        /// <summary>
        /// Función que guarda todos los datos en la base de datos y lanza lo diferentes eventos de guardado.
        /// (Es usado también por los eventos: Add_Document() y Add_Item())
        /// </summary>
        /// <returns>Devuelve true si se han guardado correctamente y false en caso contrario.</returns>
        public override bool _Save()
        {
            var llResult = false;
            var llEsUltimaLineAVacia = false;
            // A read-only note is never written.
            if (_Solo_Lectura)
            {
                return false;
            }
            //Si no hay evento en uso, hacemos el save de toda la tabla
            var lbEditando = _loEnUso != null && _loEnUso._Editando;
            // When a form document is attached and no in-use entry is editing, nothing is written
            // and true is returned.
            if (this._FormDocumento != null && !lbEditando)
            {
                return true;
            }
            if (!_Documento_Vacio())
            {
                // Add-ons can cancel before the header is written. The existence query then
                // decides between update and insert.
                if (!_Addons_Save(TipoExecute.Before)) return false;

                if (string.IsNullOrEmpty(Convert.ToString(DB.SQLValor(_Tabla, 
                                                               new[] { "EMPRESA", "NUMERO" }, 
                                                               new object[] { _Empresa, _Numero }, "NUMERO", "GESTION"))))
                    llResult = _Save_Capsalera(false);
                else
                    llResult = _Save_Capsalera(true);

                if (llResult)
                {
                    // Reads the last line's number, so a non-empty document must hold at least one
                    // line.
                    int lnUltimaLinia = _DocumentLineas[_DocumentLineas.Count - 1]._Linea;
                    // While this flag is set, each line's _Save skips committing header date and
                    // warehouse; that is done once below after all lines succeed.
                    _lGuardandoLineas = true;
                    try
                    {
                   foreach(ArticuloStockAlbRegulari loLinea in _DocumentLineas)
                   {
                        // A trailing line with neither article nor name is treated as a blank
                        // entry row and is not saved.
                        if (lnUltimaLinia == loLinea._Linea)
                        {
                            llEsUltimaLineAVacia = string.IsNullOrWhiteSpace(loLinea._Articulo) && String.IsNullOrWhiteSpace(loLinea._NombreArticulo);
                        }
                        if (!llEsUltimaLineAVacia)
                        {
                            llResult = loLinea._Save();
                            // The first failing line stops the loop and its false becomes the
                            // result.
                            if (!llResult)
                                break;
                        }
                   }
                    }
                    finally
                    {
                        // Cleared in finally, so an exception in a line save cannot leave later
                        // single-line saves skipping the header commit.
                        _lGuardandoLineas = false;
                    }
                    if (llResult)
                    {
                        _dFecha._Update();
                        _cAlmacen._Update();
                    }
                }

                // After-save add-ons run whether or not the save succeeded.
                _Addons_Save(TipoExecute.After);

            }
            else
            {
                // An empty document deletes its header instead, which can also give back the
                // number.
                llResult = _Borrar_Capsalera();
            }
            return llResult;
        }

        public override bool _Delete()
        {
            var llResult = false;
            // de momento no se puede borrar un documento si se modifica en TORBETRO.
            if (_Solo_Lectura)
            {
                _Mensaje_Error = "Documento de sólo lectura, no es posible borrar el documento.";
                return false;
            }

            if (!_Addons_Delete(TipoExecute.Before)) return false;

            #region Borramos todo el documento y sus lineas.
            if (_DocumentLineas.Count != 0)
            {
                // Always deletes the line at index 0. A successful line _Delete removes itself
                // from _DocumentLineas, which moves the next line to index 0 and lets the loop
                // end; a failure breaks out.
                while (_DocumentLineas.Count > 0)
                {
                    llResult = _DocumentLineas[0]._Delete();
                    if (!llResult)
                        break;
                }
            }
            else
            {
                llResult = true;
            }
            // The header is only deleted when every line went, and _Borrar_Capsalera itself also
            // requires an empty document.
            llResult = llResult && _Borrar_Capsalera();
            #endregion

            if (llResult)
            {
                FUNCTIONS._DeleteGestionDocumental(this);

                // The lock is released only when the document is not in use elsewhere.
                if (!_EnUso)
                {
                    _Bloquear_Documento(false);
                }

                _loEnUso._DescargarDatos();
            }
            _Addons_Delete(TipoExecute.After);
            // After a successful delete, Existe becomes false, so a later line save re-inserts the
            // header.
            Existe = !llResult;
            return llResult;
        }


        /// <summary>
        /// Visulaiza el documento, y Realiza las comprobaciones necesarias para mostrar el documento.
        /// Ej: En una empresa consolidada no se puede entrar Albaranes de regularización, Solo se puede consultar.
        /// </summary>
        public override void _Show()
        {
            // When wl_normal is false, an information box explains that these notes cannot be
            // entered in a consolidated company, and no form opens.
            if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal")))
            {
                _MessageBoxDoc("En una empresa consolidada no se puede entrar Albaranes de regularización." + Environment.NewLine +
                            Environment.NewLine +
                            "Opción no disponible.",
                            "Albarán de regularización", MessageBoxButtons.OK, MessageBoxIcon.Information,
                            MessageBoxDefaultButton.Button1);
                return;
            }
            
            // The form is modal; control returns here after it closes.
            new frmAlbaranRegularizacion(this)._ShowDialog();            
        }

        #endregion Guardar, Borrar y Cargar

        #region Fucniones _SAGEREPORTS

        /// <summary>
        /// Añade campos extra del documento de tipo entrada/salida de mercancias
        /// </summary>
        /// <param name="tdicParametros">Opcional, filtro del documento, puede contener el número del documento</param>
        /// <returns>Diccionario con los checkboxes</returns>
        public override Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            // Extends the base report filters with number, operator and regularization type.
            var ldicRetorno = base._Obtener_Filtros_SageReports(tdicParametros);

            // The operator is printed as code plus the trimmed NOMBRE found in OPERARIO.
            string lcOperarioConNombre = _Operario + " " + Convert.ToString(DB.SQLValor("OPERARIO", "CODIGO", _Operario, "NOMBRE", "COMUNES")).Trim();
            // Without a type the filter is empty; otherwise it joins the code with the value read
            // from TIPO_REG.
            var lcTipoReg = !string.IsNullOrEmpty(_TipoRegularizacion.Trim())
                                ? (_TipoRegularizacion + " " + Convert.ToString(DB.SQLValor("TIPO_REG", "CODIGO", _TipoRegularizacion, "CODIGO", "COMUNES")).ToString().Trim())
                                : "";

            ldicRetorno.Add("wc_Numero", _Numero);
            ldicRetorno.Add("wc_Operario", lcOperarioConNombre);
            ldicRetorno.Add("wc_TipoRegularizacion", lcTipoReg);

            return ldicRetorno;
        }

        public override DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            DataTable ldt = base._Obtener_Datos_SageReports(tdicParametros);

            // The bold column and total row are only added when there are lines.
            if (_DocumentLineas.Count > 0)
            {
                ldt.Columns.Add("bold", typeof(bool));

                //Importe total albarán
                DataRow ldr = ldt.NewRow();
                ldr["descripcion"] = "Importe total albarán";

                // Each line adds cost times weight, or times units when weight is zero. Lines of
                // 2.50 × 4 units and 3 × 1.5 weight give 10 + 4.5 = 14.5.
                ldr["valoracion"] = _Lineas.Sum(l => l._Coste * ((l._Peso == 0) ? l._Unidades : l._Peso));

                ldr["bold"] = true;

                ldt.Rows.Add(ldr);
            }
            return ldt;
        }

        public override void _Report_CreateColumns(ref DataTable tdtLineas)
        {
            base._Report_CreateColumns(ref tdtLineas);
            // Holds the valuation label that _Report_FillExtraLine writes for each line.
            tdtLineas.Columns.Add("tipo", typeof(string));

        }

        public override void _Report_FillExtraLine(ref DataRow tdrLinea, IDocStockLinea toLinea)
        {
            var loLinea = (ArticuloStockAlbRegulari)toLinea;
            // Codes follow _Obtener_Coste: 0 prints blank, 1 average stock cost, 2 last cost, 3
            // average purchase cost. Any other code leaves the column unset.
            switch(loLinea._Valoracion)
            {
                case (0):
                    tdrLinea["tipo"] = "";
                    break;

                case (1):
                    tdrLinea["tipo"] = "P.M. Stock";
                    break;

                case (2):
                    tdrLinea["tipo"] = "Último coste";
                    break;

                case (3):
                    tdrLinea["tipo"] = "P.M. Compra";
                    break;
                default:
                    break;
            }
            // The report's valoracion column carries the line cost, not the valuation code.
            tdrLinea["valoracion"] = loLinea._Coste;
        }
        #endregion
        #endregion

        #region Funciones
        protected override string _Where()
        {
            // Used when deleting the header; _Numero is already padded by its setter.
            return " Where "
                    + "empresa = " + DB.SQLString(_Empresa) + " AND "
                    + "numero = " + DB.SQLString(_Numero);
        }
        #endregion
        #region Clases
        /// <summary>
        /// Clase DETALLE del DOCUMENTO StockAlbRegulari
        /// </summary>
        public class ArticuloStockAlbRegulari : DocumentStockLinea
        {
            /// <summary>
            /// Line of a regularization note. A line built with this constructor has no document
            /// until _StockAlbRe is read or set, and _Cargar_Valores_Stock does nothing until then.
            /// </summary>
            public ArticuloStockAlbRegulari() { }
            #region Constructores
            public ArticuloStockAlbRegulari(StockAlbRegulari toStockAlbRe)
                : base(toStockAlbRe)
            {
                // A new line starts at zero cost and type 0. SaveMemento only snapshots it while
                // the note is loading or saving.
                _oStockAlbRe = toStockAlbRe;
                _Coste = 0m;
                _nTipo = 0;
                this.SaveMemento();
            }

            public ArticuloStockAlbRegulari(StockAlbRegulari toStockAlbRe, DataRow tdrItem) : base(toStockAlbRe, tdrItem)
            {
                // The document must be set before _Cargar_Valores_Stock, which returns early
                // without it. Values use equal old and new, so a loaded line is not seen as
                // changed.
                _oStockAlbRe = toStockAlbRe;
                _Asi = Convert.ToString(tdrItem["ASI"]);
                _nValoracion._OldVal = _nValoracion._NewVal = Convert.ToInt32(tdrItem["VALORACION"]);
                _nCoste._OldVal = _nCoste._NewVal = Convert.ToDecimal(tdrItem["COSTE"]);
                _nTipo = Convert.ToInt32(tdrItem["TIPO"]);
                _Cargar_Valores_Stock();
                this.SaveMemento();
            }

            public ArticuloStockAlbRegulari(StockAlbRegulari toStockAlbRe, string tcArticulo, string tcTalla, string tcColor) : base(toStockAlbRe)
            {
                // The document is set before the defaults are loaded, because the defaults read
                // its date for the lot check. Article, size and colour are set after, as new
                // values.
                _oStockAlbRe = toStockAlbRe;
                _oArticulo._Codigo = tcArticulo;
                _Cargar_Valores_Por_Defecto_Articulo();
                _cArticulo._NewVal = tcArticulo;
                _cTalla._NewVal = tcTalla;
                _cColor._NewVal = tcColor;
                this.SaveMemento();
            }
            #endregion
            #region Propiedades

            #region Campos Adicionales

            private string _cAsi = string.Empty;

            /// <summary>
            /// Held as old/new pairs so the document can write a recomputed cost directly, without
            /// going through the _Coste setter.
            /// </summary>
            protected internal ewCampo _nCoste = new ewCampo();
            protected internal ewCampo _nValoracion = new ewCampo();

            private StockAlbRegulari _oStockAlbRe = null;
            private int _nTipo;

            /// <summary>
            /// Lots of this line, stamped with the line number and saved after each successful line
            /// save.
            /// </summary>
            protected internal List<LoteAlbRegulari> _oLotes;

            public StockAlbRegulari _StockAlbRe
            {
                // Reading this on a line without a document creates an empty StockAlbRegulari and
                // keeps it.
                get
                {
                    if (_oStockAlbRe == null)
                        _oStockAlbRe = new StockAlbRegulari();
                    return _oStockAlbRe;
                }
                set
                {
                    _oStockAlbRe = value;
                }
            }

            public override decimal _Coste
            {
                get
                {
                    if (_nCoste._NewVal == null)
                        _nCoste._NewVal = 0.0M;
                    return Convert.ToDecimal(_nCoste._NewVal);
                }
                set
                {
                    // Null is normalized to zero first, so _Changed compares two decimals.
                    if (_nCoste._NewVal == null)
                        _nCoste._NewVal = 0.0M;

                    _nCoste._OldVal = _nCoste._NewVal;
                    _nCoste._NewVal = value;
                    // A real change runs the extension hook and saves the line at once.
                    // Document-level revaluation writes _nCoste directly and saves afterwards
                    // instead.
                    if (_nCoste._Changed())
                    {
                        var lcMsg = String.Empty;
                        this.__Gestion_Delegada_Ext_Coste(value, ref lcMsg);
                        
                        _Save();
                    }
                }
            }

            public int _Valoracion
            {
                get
                {
                    // Null reads as valuation 0.
                    if (_nValoracion._NewVal == null)
                        _nValoracion._NewVal = 0;
                    return Convert.ToInt32(_nValoracion._NewVal);
                }
                set
                {
                    if (_nValoracion._NewVal == null)
                        _nValoracion._NewVal = 0;
                    // An invalid code is replaced by the current one, so the assignment becomes a
                    // no-op.
                    if (!_ValorCorrectoValoracion(value))
                    {
                        value = Convert.ToInt32(_nValoracion._NewVal);
                    }
                    _nValoracion._OldVal = _nValoracion._NewVal;
                    _nValoracion._NewVal = value;
                    if (_nValoracion._Changed())
                    {
                        // The cost is recomputed unless the article uses lots with lot cost or
                        // uses series. When units are zero it is recomputed anyway. Going from 0
                        // to 1 on a plain article sets the average stock cost, and the _Coste
                        // setter saves the line if the cost moved.
                        if ((!(_oArticulo._Con_Lotes(_Fecha) && _lcoste_lote) && !_oArticulo._UsaSeries)
                            || _Unidades.Equals(0m))
                        {
                            // Clears the article stock's warehouse before the cost is read.
                            _oArticulo._Stock._Almacen = "";
                            _Coste = _Obtener_Coste();
                        }
                    }
                }
            }

            public int _Tipo
            {
                get { return _nTipo; }
                set { _nTipo = value; }
            }

            public List<LoteAlbRegulari> _Lotes
            {
                get { return _oLotes; }
                set { _oLotes = value; }
            }

            public override string _Numero 
            {
                // Read-only view of the owning note's padded number.
                get { return _StockAlbRe._Numero; }
            }

            public decimal _Precio
            {
                // Mirrors the cost; assignments are ignored.
                get { return _Coste; }
                set { }
            }

            private decimal _privateDto1;
            public decimal _Dto1
            {
                get { return _privateDto1; }
                set { _privateDto1 = value; }
            }

            private decimal _privateDto2;
            public decimal _Dto2
            {
                get { return _privateDto2; }
                set { _privateDto2 = value; }
            }

            private decimal _privateDto3;
            public decimal _Dto3
            {
                get { return _privateDto3; }
                set { _privateDto3 = value; }
            }

            private decimal _privateDto4;
            public decimal _Dto4
            {
                get { return _privateDto4; }
                set { _privateDto4 = value; }
            }

            private decimal _privateDto5;
            public decimal _Dto5
            {
                get { return _privateDto5; }
                set { _privateDto5 = value; }
            }

            private decimal _privateDto6;
            public decimal _Dto6
            {
                get { return _privateDto6; }
                set { _privateDto6 = value; }
            }

            public string _Asi
            {
                get { return _cAsi; }
                set { _cAsi = value;}
            }

            #endregion Campos Adicionales
            #endregion
            #region Methodos

            /// <summary>
            /// Buscamos lotes, losasignamos a la linea
            /// </summary>
            protected override void _Revisar_Unidades_Asignadas_Tallas_Colores(bool tlPrimera)
            {
                // Lots are assigned only for lot-managed lines, and never on the first pass. The
                // assigner shares this line's units field and may change it, so the line takes
                // back whatever units it ends with.
                if (_UsaLotes && !tlPrimera)
                {
                    var loLotes = new brinoria.lote.Clases.LoteDocStockRegulari { _ewUnidades = _nUnidades };
                    loLotes._Iniciar_Asignacion_Lotes(this);
                    _nUnidades._NewVal = loLotes._ewUnidades._NewVal;
                }
            }

            public override void _Cargar_Valores_Stock()
            {
                //Si el albarán todavía no está en memoria, cancelamos la operación.
                if (_oStockAlbRe == null)
                {
                    return;
                }
                // Base stock data is loaded first; the lines below then override what a
                // regularization needs.
                base._Cargar_Valores_Stock();

                _oUpdateStock._Documento = Update_Stocks._TipoDocumento.AlbaRegu;

                //Cuando es un nuevo artículo
                if (_llNuevoCalculo)
                {
                    _oUpdateStock._Almacen = _oStockAlbRe._cAlmacen;
                    _oUpdateStock._Unidades = _nUnidades;
                    _oUpdateStock._Importe1 = _nCoste;
                    _oUpdateStock._Importe2 = new ewCampo(0);
                    _oUpdateStock._CosteExtendido = _nCoste;
                    _oUpdateStock._Coef = new ewCampo(1);
                    _oUpdateStock._Cliente = new ewCampo("");
                }
                else
                {
                    // Otherwise both amounts and the extended cost come from the line cost, and
                    // warehouse and units stay as the base left them.
                    _oUpdateStock._Cliente = new ewCampo("");
                    _oUpdateStock._Importe1 = _nCoste;
                    _oUpdateStock._Importe2 = _nCoste;
                    _oUpdateStock._CosteExtendido = _nCoste;
                }
            }

            public override void _Cargar_Valores_Por_Defecto_Articulo()
            {
                #region _Load

                // The base defaults come first, so the valuation and cost below replace theirs.
                base._Cargar_Valores_Por_Defecto_Articulo();

                // Valuation and cost only apply when an article code is set; type is reset to 0
                // either way.
                if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    if (_llNuevoCalculo)
                    {
                        // Articles with serials or lots are forced to valuation 1. Other articles
                        // take the company default only under _llNuevoCalculo; otherwise valuation
                        // is 0, which yields a cost of 0 outside Torbetro.
                        if (_oArticulo._UsaSeries || _oArticulo._Con_Lotes(_oStockAlbRe._Fecha))
                        {   //Si usa series o lotes, no podemos poner otra valoración que por serie
                            _Valoracion = 1;
                        }
                        else
                        {
                            _Valoracion = Convert.ToInt32(EW_GLOBAL._GetVariable("wn_valoracion"));
                        }
                    }
                    else
                    {
                        _Valoracion = 0;
                    }
                    // Assigning _Valoracion may already have recomputed and saved through _Coste.
                    // This line then stores the cost again with equal old and new, so it does not
                    // count as a pending change.
                    _nCoste._NewVal = _nCoste._OldVal = _Obtener_Coste();
                }
                _nTipo = 0;
                #endregion
            }
            
            public override bool _Show_Unidades_Tallas_Colores(bool tlForzar = false)
            {
                DataTable tdtResult = null;
                bool llResultado = true;
                // The constructor reports through llTieneTallaColor whether the article has sizes
                // or colours; without them no dialog is shown and the method ends in the restore
                // branch returning false.
                var frmUnComprHave = new frmUnidadesTallasColores(_oArticulo, out var llTieneTallaColor);

                if (llTieneTallaColor)
                {
                        //Muestra el form si corresponde
                        frmUnComprHave._Talla = _Talla;
                        frmUnComprHave._Color = _Color;
                        frmUnComprHave._Unidades = _Unidades;
                        frmUnComprHave._Cajas = _Cajas;

                        frmUnComprHave._ShowDialog();

                        // OK gives a table with one row per size, colour and quantity picked.
                        if (frmUnComprHave.DialogResult == DialogResult.OK)
                        {
                            tdtResult = frmUnComprHave._Tallas_Colores_Sel;
                        }
                        else
                        {
                            // Cancelling when size or colour is still blank restores the previous
                            // units and fails with a message. Cancelling with both set leaves the
                            // result null, and the line is restored below.
                            if (string.IsNullOrWhiteSpace(_Talla) || string.IsNullOrWhiteSpace(_Color))
                            {
                                _oDocumentStock._Mensaje_Error = "Es necesario indicar una Talla y un Color";
                                _nUnidades._NewVal = _nUnidades._OldVal;
                                return false;
                            }
                        }
                }

                if (tdtResult != null && tdtResult.Rows.Count > 0)
                {
                    ArticuloStockAlbRegulari loLinea = null;
                    bool llEsLaPrimera = true;

                    foreach (DataRow ldrLinea in tdtResult.Rows)
                    {
                        //Ajusta los campos de la talla y el color añadiendo los espacios en blanco necesarios
                        string lctalla = ldrLinea["talla"].ToString().Trim().PadRight(_oDocumentStock._nLongTalla);
                        string lcColor = ldrLinea["color"].ToString().Trim().PadRight(_oDocumentStock._nLongColor);
                        decimal lnUnidades = Convert.ToDecimal(ldrLinea["unidades"]);
                        decimal lnCredipv = 0.0M;
                        decimal lnCreped = 0.0M;
                        bool llRespuesta = false;
                        string lcTipoCliente = string.Empty;

                        if (llEsLaPrimera)
                        {
                            _cColor._NewVal = _oArticulo._Color = ldrLinea["color"].ToString();
                            _cTalla._NewVal = _oArticulo._Talla = ldrLinea["talla"].ToString();
                            _nUnidades._NewVal = Convert.ToDecimal(ldrLinea["unidades"]);

                            // When the dialog's box count is not zero, the row's quantity is
                            // boxes: 3 boxes with _Unicaja 12 give 36 units.
                            if (frmUnComprHave._Cajas != 0)
                            {
                                _nCajas._NewVal = lnUnidades;
                                _nUnidades._NewVal = Convert.ToDecimal(_nCajas._NewVal) * _oArticulo._Unicaja;
                            }
                            else
                            {
                                _nUnidades._NewVal = lnUnidades;
                            }

                            Convert.ToDecimal(_nUnidades._OldVal);

                            // Weight articles derive weight from units: 36 units of 0.5 weigh 18.
                            if (_oArticulo._Con_Peso)
                            {
                                _nPeso._NewVal = Convert.ToDecimal(_nUnidades._NewVal) * _oArticulo._Peso;
                            }
                            _nCoste._NewVal = _nCoste._OldVal = _Obtener_Coste();

                            // In Torbetro, a first row that fails validation is cleared instead of
                            // saved.
                            if (_llTorbetro && !_Validar_Articulo(ref lnUnidades, ref lnCredipv, ref lnCreped, 
                                                              ref llRespuesta, ref lcTipoCliente))
                            {
                                _nUnidades._NewVal = 0;
                                _cColor._NewVal = _oArticulo._Color = "";
                                _cTalla._NewVal = _oArticulo._Talla = "";
                            }
                            else
                            {
                                // The first row passes true unless forced, which skips lot
                                // assignment for it.
                                _Revisar_Unidades_Asignadas_Tallas_Colores(llEsLaPrimera && !tlForzar);
                                _Cargar_Valores_Stock();
                                _Save();
                            }
                            llEsLaPrimera = false;
                        }
                        else
                        {
                            // Each further row becomes a new line on the document. llEsLaPrimera
                            // is already false here, so lots are always assigned for these rows.
                            loLinea = _oDocumentStock._AddLinea();
                            loLinea.
                                _Add(_oArticulo._Codigo,
                                    Convert.ToDecimal(ldrLinea["unidades"]),
                                     lctalla,
                                     lcColor, 0.0M, 0.0M);

                            // Outside Torbetro every extra row is kept. Within Torbetro a row that
                            // fails validation has its just-added line deleted.
                            if (!_llTorbetro || loLinea._Validar_Articulo(ref lnUnidades, ref lnCredipv, ref lnCreped, ref llRespuesta, ref lcTipoCliente))
                            {
                                loLinea._nCoste._NewVal = loLinea._nCoste._OldVal = loLinea._Obtener_Coste();
                                loLinea._Revisar_Unidades_Asignadas_Tallas_Colores(llEsLaPrimera && !tlForzar);
                                loLinea._Cargar_Valores_Stock();
                                loLinea._Save();
                            }
                            else
                            {
                                _oDocumentStock._DeleteLinea(loLinea);
                            }

                        }

                    }

                    llResultado = true;
                }
                else
                {
                    if (tdtResult == null)
                    {
                        // No selection restores the previous size, colour and units. An empty
                        // selection clears them. Both cases return false.
                        _cColor._NewVal = _cColor._OldVal;
                        _cTalla._NewVal = _cTalla._OldVal;
                        _nUnidades._NewVal = _nUnidades._OldVal;
                    }
                    else
                    {
                        _cColor._NewVal = "";
                        _cTalla._NewVal = "";
                        _nUnidades._NewVal = 0;
                        _oArticulo._Color = "";
                        _oArticulo._Talla = "";
                    }
                    llResultado = false;
                }
                return llResultado;
            }



            public override bool _Delete()
            {
                var llResult = true;
                // The base removes the stored line. On success the line leaves the document list,
                // which lets the document's delete loop end; on failure the database error goes to
                // the document.
                llResult = base._Delete();
                if (llResult)
                {
                    _oStockAlbRe._DocumentLineas.Remove(this);
                }
                else
                {
                    _oStockAlbRe._Mensaje_Error = DB.Error_Message;
                }
                if (llResult && _oArticulo != null && !string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                {
                    // With units cleared and boxes and weight zeroed, the stock updater runs for
                    // this line, and the extended delete's result becomes the return value.
                    _nUnidades._NewVal = null;
                    _nCajas._NewVal = 0;
                    _nPeso._NewVal = 0;
                    _oUpdateStock._Update();

                    llResult = this.__Delete_Extendido();
                }

                return llResult;
            }

            public override bool _Save()
            {
                var llResult = false;
                // A read-only note is never written.
                if (_oStockAlbRe._Solo_Lectura)
                {
                    return false;
                }
                // An unchanged line, or one without a line number, returns true without writing.
                if (!IsDirty)
                {
                    return true;
                }
                if (_Linea == 0)
                {
                    return true;
                }
                // IsSaving lets SaveMemento take a fresh snapshot after a successful write.
                IsSaving = true;

                // The header is ensured first, so a line saved on its own always has its header
                // row.
                _oStockAlbRe.GarantizarExistenciaDocumento();

                var lcWhereComprovacionDatos =
                " WHERE EMPRESA = " + DB.SQLString(_StockAlbRe._Empresa) + " AND NUMERO = " +
                DB.SQLString(_StockAlbRe._Numero, 10) +
                " AND LINIA = " + DB.SQLString(_Linea);

                // One batch either updates the row matching company, padded number and line, or
                // inserts it, so the same call serves both new and existing lines.
                if (DB.SQLExec(
                    " IF EXISTS " + Environment.NewLine +
                    " ( SELECT empresa FROM " + DB.SQLDatabase("GESTION", _StockAlbRe._TablaDatos) +
                    lcWhereComprovacionDatos + " ) " + Environment.NewLine +
                    " BEGIN " + Environment.NewLine +
                    " Update " + DB.SQLDatabase("GESTION", _StockAlbRe._cTablaDatos) +
                    " Set ARTICULO = " + DB.SQLString(_Articulo) + ", " +
                    " SERIE = " + DB.SQLString(_Articulo) + ", " +
                    " UNIDADES = " + DB.SQLString(_Unidades) + ", " +
                    " COSTE = " + DB.SQLString(_Coste) + ", " +
                    " CAJAS = " + DB.SQLString(_Cajas) + ", " +
                    " PESO = " + DB.SQLString(_Peso) + ", " +
                    " TALLA = " + DB.SQLString(_Talla) + ", " +
                    " COLOR = " + DB.SQLString(_Color) + ", " +
                    " TIPO = " + DB.SQLString(_Tipo) + ", " +
                    " ESCANDAL = " + DB.SQLString(_Escandal) + ", " +
                    " VALORA = " + DB.SQLString(_Valoracion) + ", " +
                    " ASI = " + DB.SQLString(_Asi) + ", " +
                    " MODIFIED = " + DB.SQLString(DateTime.Now) + " "
                    +
                    lcWhereComprovacionDatos +
                    Environment.NewLine +
                    " END " +
                    Environment.NewLine +
                    " ELSE " +
                    Environment.NewLine +
                    " BEGIN" +
                    Environment.NewLine +
                    "Insert Into " + DB.SQLDatabase("GESTION", _StockAlbRe._TablaDatos) +
                    "(USUARIO, EMPRESA, NUMERO, ARTICULO, SERIE, " +
                    "UNIDADES, LINIA, COSTE, TALLA, COLOR, PESO, CAJAS, TIPO, ESCANDAL, VALORA, ASI) " +
                    "Values(" +
                    DB.SQLString(_StockAlbRe._lcUsuario) + ", " + DB.SQLString(_StockAlbRe._Empresa) + ", " +
                    DB.SQLString(_StockAlbRe._Numero) + ", " + DB.SQLString(_Articulo) + ", " +
                    DB.SQLString("C-" + _Articulo) + ", " +
                    DB.SQLString(_Unidades) + ", " + DB.SQLString(_Linea) + ", " + DB.SQLString(_Coste) + ", " +
                    DB.SQLString(_Talla) + ", " + DB.SQLString(_Color) + ", " + DB.SQLString(_Peso) + ", " +
                    DB.SQLString(_Cajas) + "," + DB.SQLString(_Tipo) + ", " +
                    DB.SQLString(_Escandal) + ", " + DB.SQLString(_Valoracion) + ", " + DB.SQLString(_Asi) +
                    ") END "
                    ))
                {

                    // Each lot is stamped with this line's number before being saved.
                    if (_Lotes != null)
                    {
                        foreach (LoteAlbRegulari lote in _Lotes)
                        {
                            lote._Linia = _Linea;
                            lote._Save();
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(_oArticulo._Codigo))
                    {
                        // Stock is only updated for lines with an article.
                        ActualizarStocks();

                        // While the document saves all its lines this is skipped, and the document
                        // commits date and warehouse once at the end.
                        if (!_oStockAlbRe._lGuardandoLineas)
                        {
                            _oStockAlbRe._dFecha._Update();
                            _oStockAlbRe._cAlmacen._Update();
                        }
                        // Committing these fields marks the written values as the saved state.
                        base._cArticulo._Update();
                        base._cTalla._Update();
                        base._cColor._Update();
                        base._nUnidades._Update();
                        base._nCajas._Update();
                        base._nPeso._Update();
                    }
                    llResult = true;
                }
                else
                {
                    _StockAlbRe._Mensaje_Error = DB.Error_Message;
                    llResult = false;
                }
                if (llResult)
                {
                    // Snapshots the line as just saved.
                    SaveMemento();
                }
                IsSaving = false;
                return llResult;
            }

            /// <summary>
            /// Obten el coste in PV
            /// </summary>
            /// <returns></returns>
            protected internal decimal _Obtener_Coste()
            {
                decimal lnCoste = 0.0M;
                decimal lnPrecioOrigen = 0.0M;

                // With Torbetro active, the last Torbetro cost is always used whatever the valuation.
                // Otherwise valuation 0 or any unlisted value gives a cost of 0.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")))
                {
                    lnCoste = Convert.ToDecimal(_oArticulo._Coste_Ultimo_TORBETRO(_oStockAlbRe._Almacen, _oStockAlbRe._Fecha));
                }
                else
                {
                   // Stock figures are read in Stocks mode, using the note's warehouse and date
                   // for every valuation code.
                   _oArticulo._Stock._TipoCalculo = Stock.TipoCalculo.Stocks;
                    switch (_Valoracion)
                    {
                        case 1:
                            lnCoste = _oArticulo._Coste_Medio_stock(_oStockAlbRe._Almacen, _oStockAlbRe._Fecha);
                            break;

                        case 2:
                            // The origin price returned by the last-cost lookup is not used.
                            lnCoste = _oArticulo._Coste_Ultimo(out lnPrecioOrigen, _oStockAlbRe._Almacen, _oStockAlbRe._Fecha, "",true);
                            break;

                        case 3:
                            lnCoste = _oArticulo._Coste_Medio_Compra(_oStockAlbRe._Almacen, _oStockAlbRe._Fecha);
                            break;
                    }
                }

                return lnCoste;
            }

            protected internal override void SaveMemento()
            {
                // Only snapshots while the note is loading or the line is saving, so lines created
                // at other times keep no snapshot from construction.
                if ((this._oStockAlbRe.IsLoading || this.IsSaving))
                {
                    this.Memento = new ArticuloStockAlbRegulariMemento(this);
                }
            }

            #region FUNCTIONS _FUNCTIONS
            public void _Establecer_Propiedades_AlbRegulari(string tcArticulo, string tcTalla, string tcColor,
                decimal tnUnidades = 1.0M, decimal tnPrecio = 0.0M, bool tlPreguntarTallaColor = true)
            {
                // Forwards to the base setup; defaults are one unit, price zero, and asking for
                // size and colour.
                _Establecer_Propiedades(tcArticulo, tcTalla, tcColor, tnUnidades, tnPrecio, tlPreguntarTallaColor);
            }

            #endregion FUNCTIONS
            #endregion
            public override void _UpdateSilent(Dictionary<string, object> toValores)
            {
                // Takes non-public instance fields as reflection returns them for this class.
                // Dictionary keys must match field names exactly, and unknown keys are ignored.
                var lafields = typeof(ArticuloStockAlbRegulari).GetFields(BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (var lcField in lafields)
                {
                    if (!toValores.ContainsKey(lcField.Name))
                        continue;

                    try
                    {
                        // Units are only taken from an ewCampo value. Its new value becomes the
                        // units and the previous units become the old value. A value of another
                        // type is ignored.
                        if (lcField.Name == "_nUnidades")
                        {
                            var lnValue = toValores[lcField.Name] as ewCampo;
                            if (lnValue != null)
                            {
                                _nUnidades._OldVal = _nUnidades._NewVal;
                                _nUnidades._NewVal = Convert.ToDecimal(lnValue._NewVal);
                            }

                        }
                        else
                        {
                            // Other fields receive the value as is. A type mismatch is logged, and
                            // the loop goes on with the next field.
                            lcField.SetValue(this, toValores[lcField.Name]);
                        }
                    }
                    catch (Exception e)
                    {
                        DB.Registrar_Error(e);
                    }
                }
            }
        }

        /// <summary>
        /// Snapshot of a line that extends the base snapshot with cost, units with serial, type and
        /// valuation, so a line equals its snapshot only if these match too.
        /// </summary>
        internal sealed class ArticuloStockAlbRegulariMemento : DocStockLineaMemento, IEquatable<ArticuloStockAlbRegulari>
        {
            #region Propiedades

            private readonly decimal _Coste;
            private readonly int _UnidadesConSerie;
            private readonly int _Tipo;
            private readonly int _Valoracion;
            #endregion

            private ArticuloStockAlbRegulariMemento() { }

            #region Methodos
            public ArticuloStockAlbRegulariMemento(ArticuloStockAlbRegulari origen) : base(origen)
            {
                //Valoration
                _UnidadesConSerie = origen._UnidadesConSerie;
                // Each value is copied from the line at construction time and then kept read-only.
                _Tipo = origen._Tipo;
                _Coste = origen._Coste;
                _Valoracion = origen._Valoracion;
            }
            #endregion

            public override bool Equals(IDocStockLinea other)
            {
                // Lines of any other type become null here before the typed comparison.
                return Equals(other as ArticuloStockAlbRegulari);
            }

            public bool Equals(ArticuloStockAlbRegulari other)
            {
                if (base.Equals(other))
                {
                    // The base fields are compared first; only when they match are the four extra
                    // values compared.
                    return
                        _UnidadesConSerie.Equals(other._UnidadesConSerie) &&
                        _Tipo.Equals(other._Tipo) &&
                        _Coste.Equals(other._Coste) &&
                        _Valoracion.Equals(other._Valoracion);
                }
                return false;
            }
        }
        #endregion
    }
}
