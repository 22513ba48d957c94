/*
 * Maintains predefined-entry templates. Headers live in ASINOM, detail lines in ASIDEFIN and
 * analytic percentages in ASIDEFAN, all in the GESTION database. Template codes are zero-padded to
 * the column length. A concatenation that would form a loop is refused. Before a save, the lines
 * are validated; the header is saved first and the lines only after it succeeds. Other entry
 * points build a template from a posted entry, restore templates from the Comunes database, copy
 * the analytic rows when a template is duplicated, and turn a set of lines into purchase or sale
 * invoice parameters by classifying each line's account. The nested LineaAsientoPredefinido stores
 * a line's values as text, validates accounts and tax codes as they are assigned, and replaces
 * bracketed variables with supplied values.
 */
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using brinoria.ewbase;
using brinoria.db;
using brinoria.botones;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.cliente;
using brinoria.articulo;
using brinoria.formul.Forms;
using brinoria.contabilidad.DataAccess;
using brinoria.contabilidad.Predefinidos;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Mantenimiento de los asientos predefinidos
    /// </summary>
    public partial class AsientoPredefinido : ewMante
    {
        #region Propiedades

        /// <summary>
        /// Stays null until _Lineas is first read. _Load and _Save test the field directly, so
        /// lines that were never opened are neither reloaded nor saved.
        /// </summary>
        private LineasAsientoPredefinido _oLineas;
        /// <summary>
        /// Source entry for CrearPlantillaAsiento, set by the IAsientos constructor or by the
        /// _Asiento property.
        /// </summary>
        private IAsientos _oAsiento;

        /// <summary>
        /// Obtiene o establece el código 
        /// </summary>
        public override string _Codigo
        {
            get { return base._Codigo; }
            // A non-blank code is trimmed and left-padded with zeros to the column's maximum
            // length. Example: with length 5, "42" becomes "00042". PadLeft never truncates, so a
            // longer code is kept as trimmed. Null and blank values are stored unchanged.
            set
            {
                if ((value != null) && (!String.IsNullOrWhiteSpace(value)))
                {
                    int lenCodigo = _GetMaxLength("_Codigo");
                    if (value.Trim().Length != lenCodigo)
                    {
                        value = value.Trim().PadLeft(lenCodigo, '0');
                    }
                }
                
                base._Codigo = value;
            }
        }

        /// <summary>
        /// Obtiene o establece el tipo de la plantilla
        /// </summary>
        public string _Tipo
        {
            // _Save replaces a blank value with "Directo".
            get { return Convert.ToString(base._Campo("TIPO")); }
            set { base._SetValueToCampo(value, "TIPO"); }
        }

        /// <summary>
        /// Obtiene o establece si es stándar
        /// </summary>
        public int _Standar
        {
            get { return Convert.ToInt32(base._Campo("STANDARD")); }
            set { base._SetValueToCampo(value, "STANDARD"); }
        }

        /// <summary>
        /// Obtiene o establece las líneas de detalle
        /// </summary>
        public LineasAsientoPredefinido _Lineas
        {
            // Built on first access, filtered by the current code and pointing back to this
            // maintenance, then loaded. After that, a change of template code reaches the lines
            // only through _Load, which refilters the collection or discards it.
            get
            {
                if ((_oLineas == null))
                {
                    _oLineas = new LineasAsientoPredefinido(_Codigo) { _ewMantePrincipal = this };
                    _oLineas._Load();
                }
                return _oLineas;
            }
        }

        /// <summary>
        /// Obtiene o establece los asientos que se van a concatenar
        /// </summary>
        public string _Concatenar
        {
            get { return Convert.ToString(base._Campo("CONCATENAR")); }
            // A blank value is stored as "". Otherwise the trailing blanks are trimmed and two
            // checks run. If the value equals this template's own code, the previous value is put
            // back and a message is set. Then the chain is walked with _EvaluaRecursividad; a loop
            // also puts the previous value back and sets a message.
            set
            {
                if (String.IsNullOrWhiteSpace(value))
                {
                    value = "";
                }
                else
                {
                    value = value.TrimEnd();
                    if (value == _Codigo)
                    {
                        _Error_Message = "No se puede concatenar la misma plantilla";
                        value = _Concatenar;
                    }

                    // The error text starts with the candidate code, and _EvaluaRecursividad
                    // appends every code it reaches. Example: this template is A, B concatenates
                    // C, and C concatenates A. Assigning B builds "B -> C -> A", reaches A and is
                    // rejected, with "(B -> C -> A)" shown in the message.
                    string errorRecursividad = value;
                    if (!_EvaluaRecursividad(this._Codigo, value, ref errorRecursividad))
                    {
                        _Error_Message = String.Format("No se puede concatenar la plantilla ya que produciría un error de recursividad ({0})", errorRecursividad);
                        value = _Concatenar;
                    }
                }
                base._SetValueToCampo(value, "CONCATENAR");
            }
        }

        /// <summary>
        /// Follows the CONCATENAR column one template at a time, starting from the candidate. It
        /// returns true when the chain reaches a blank candidate or a code that is not in the
        /// table. It returns false when the chain reaches tcCodigo or a code already in the path. A
        /// template whose CONCATENAR is empty leads to a recursive call with "", which ends the
        /// walk as true.
        /// </summary>
        private bool _EvaluaRecursividad(string tcCodigo, string tcValorCandidato, ref string tcErrorRecursividad)
        {
            DataTable dtPredefinido = new DataTable();
            if (!string.IsNullOrEmpty(tcValorCandidato.Trim()))
            {
                DB.SQLExec("SELECT CONCATENAR FROM " + DB.SQLDatabase(_DataBase, _Tabla) + " WHERE CODIGO = " + DB.SQLString(tcValorCandidato).ToString() + " ", ref dtPredefinido);
                if (dtPredefinido.Rows.Count > 0)
                {
                    string lcValorDevuelto = Convert.ToString(dtPredefinido.Rows[0]["CONCATENAR"]).Trim();
                    // The path is split on " -> " and each trimmed piece is compared. This also
                    // stops loops that never return to tcCodigo, for example B -> C -> B.
                    bool llYaVisitado = tcErrorRecursividad.Split(new[] { " -> " }, StringSplitOptions.None).Any(lcPaso => lcPaso.Trim() == lcValorDevuelto);
                    tcErrorRecursividad += " -> " + lcValorDevuelto;
                    // Each step issues one query and one recursive call. A code already seen in
                    // the chain also ends the walk as false.
                    return (tcCodigo.Trim() == lcValorDevuelto || llYaVisitado) ? false : _EvaluaRecursividad(tcCodigo, lcValorDevuelto, ref tcErrorRecursividad);
                }
            }

            return true;
        }

        /// <summary>
        /// Obtiene o establece el asiento
        /// </summary>
        public IAsientos _Asiento
        {
            get { return _oAsiento; }
            set { _oAsiento = value; }
        }
        /// <summary>
        /// Formats the debe, haber and base amounts written by CrearPlantillaAsiento.
        /// </summary>
        private ewMascara _oMascaraImport = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
        #endregion 

        #region Constructores y métodos de inicialización

        /// <summary>
        /// Constructor por defecto
        /// </summary>
        public AsientoPredefinido()
        {
            // Every other constructor chains here, so the table, key, titles and browser query are
            // set before any code or source entry is assigned.
            _CargaPropiedades();
        }

        /// <summary>
        /// Constructor que recibe como parámetro el código de la plantilla
        /// </summary>
        /// <param name="tcCodigo">Código de la plantilla</param>
        public AsientoPredefinido(string tcCodigo)
            : this()
        {
            // The assignment goes through the _Codigo setter, so the code given here is
            // zero-padded.
            _Codigo = tcCodigo;
        }

        /// <summary>
        /// Constructor que recibe como parámetro un objeto de tipo asiento
        /// </summary>
        /// <param name="toAsiento">Objeto de tipo asiento</param>
        public AsientoPredefinido(IAsientos toAsiento)
            : this()
        {
            _oAsiento = toAsiento;
        }

        /// <summary>
        /// After the base loads the header, a null code stops here. If the lines already exist:
        /// with a bound grid they are refiltered to the new code and reloaded in place; without one
        /// they are dropped, so the next _Lineas read rebuilds them for the current code.
        /// </summary>
        public override void _Load()
        {
            base._Load();
            if (_Codigo == null)
                return;

            if (_oLineas != null)
            {
                if (_oLineas._Grid != null)
                {
                    _oLineas._Claves._Codigo._Valor = _Codigo;
                    _oLineas._Load();
                }
                else
                {
                    _oLineas = null;
                }
            }
        }

        /// <summary>
        /// Guarda el registro y sus líneas de detalle
        /// </summary>
        /// <returns></returns>
        public override bool _Save()
        {
            // A blank template type is set to "Directo" before the header is written.
            bool llOk = false;

            if (String.IsNullOrWhiteSpace(this._Tipo))
            {
                this._Tipo = "Directo";
            }

            llOk = base._Save();
            // The detail lines are saved only after the header save succeeds, and only if they
            // were ever loaded. A failed line save makes this method return false.
            if (llOk && _oLineas != null)
            {
                llOk = _oLineas._Save();
            }

            return llOk;
        }

        /// <summary>
        /// Elimina el registro seleccionado
        /// </summary>
        /// <returns></returns>
        public override bool _Delete()
        {
            // Refused when another template concatenates this one; _ExisteRelacion then sets the
            // message. Otherwise tasks are deleted, then the lines, then the header. Reading
            // _Lineas loads the lines if they were not loaded yet, so their analytic plans can be
            // deleted too. Only the header delete's result is returned.
            if (!_ExisteRelacion())
            {
                AsientoPredefinidoTarea._Delete(_Codigo);

                if (_Lineas != null)
                {
                    _Lineas._Delete();
                }

                return base._Delete();
            }

            return false;
        }

        /// <summary>
        /// Returns true when another template's CONCATENAR equals this code. The message joins
        /// their codes with commas and adds the plural "s" only when there is more than one.
        /// Example: rows 002 and 005 give "...con las plantillas 002, 005". Aggregate runs only
        /// when at least one row exists, so it never sees an empty sequence.
        /// </summary>
        private bool _ExisteRelacion()
        {
            bool llOk = false;
            DataTable dtPredefinido = new DataTable();
            DB.SQLExec(string.Format("SELECT CODIGO FROM {0} WHERE CODIGO != {1} AND CONCATENAR = {1}", DB.SQLDatabase(_DataBase, _Tabla), DB.SQLString(_Codigo).ToString()), ref dtPredefinido);
            if (dtPredefinido.Rows.Count > 0)
            {
                string tcPredef = dtPredefinido.AsEnumerable().Select(loRow => Convert.ToString(loRow["CODIGO"])).Aggregate((a, b) => a + ", " + b);
                _Error_Message = string.Format("No se puede eliminar la plantilla porque esta concatenada con la{0} plantilla{0} {1}", ((dtPredefinido.Rows.Count == 1) ? "" : "s"), tcPredef);
                llOk = true;
            }
            return llOk;
        }
        /// <summary>
        /// Obtiene el número que se asignará al nuevo asiento
        /// </summary>
        public override bool _Suma_Numero()
        {
            // Success means a non-blank code came back. When no code can be obtained,
            // BuscarCrearCodigo has already set the error message.
            this._Codigo = this.ObtenerNuevoNumero();

            return !String.IsNullOrWhiteSpace(this._Codigo);
        }

        /// <summary>
        /// Checks run only when entering a new record or editing one; any other state passes. A
        /// template needs at least one line. Every line must have both a cuenta and a definición,
        /// so a line missing either one fails. The collection's SePuedeGrabar must also pass, and
        /// its message becomes the error shown.
        /// </summary>
        public override bool _Save_Before()
        {
            bool lbResp = true;

            if (_Estado == _EstadosMantenimiento.EntrandoNuevo || _Estado == _EstadosMantenimiento.EditandoRegistro)
            {
                if (_Lineas != null && _Lineas.Count() > 0)
                {
                    if (_Lineas.Any(loEle => !loEle.Fila_Plena()))
                    {
                        _Error_Message = "No se permiten asientos predefinidos con líneas de detalle sin cuenta ni definición informada.";
                        return false;
                    }

                    if (!_Lineas.SePuedeGrabar(out var mensajeError))
                    {
                        _Error_Message = mensajeError;
                        return false;
                    }
                }
                else
                {
                    _Error_Message = "No se permiten asientos predefinidos sin líneas de detalle.";
                    return false;
                }
            }
            return lbResp;
        }
        /// <summary>
        /// Sets the table, key, titles, form type and screen code. The browser uses the custom
        /// query from GetSQLForBrowser instead of a plain table listing.
        /// </summary>
        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "Codigo";
            _Browser_Campos = "Código, nombre";
            _Browser_Clave = "Código";
            _DataBase = "GESTION";
            _Tabla = "ASINOM";
            _TituloMantenimiento = "Mantenimiento de asientos predefinidos";
            _TituloCabecera = "Asientos predefinidos";
            _TituloMenu = "Asiento predefinido";
            _FormManteBaseType = typeof(frmAsientosPredefinidos);
            _Pantalla = "AS_PRED";
            _Browser_Consulta_Personalizada = GetSQLForBrowser();
        }
        #endregion

        #region Browser
        /// <summary>
        /// Lists each template with the number of ASIPERIOD rows whose IDASIENTO equals its code.
        /// The left join keeps templates with no matching rows, and they show 0.
        /// </summary>
        internal string GetSQLForBrowser()
        {
            return "Select asinom.CODIGO as Código, asinom.NOMBRE as Nombre, coalesce(Count(asiperiod.IDASIENTO),0) as Periódicos " +
                "From " + DB.SQLDatabase("GESTION", "ASINOM") + " ASINOM " +
                "Left Join " + DB.SQLDatabase("GESTION", "ASIPERIOD") + " ASIPERIOD on asiperiod.IDASIENTO = asinom.CODIGO " +
                "Group By asinom.CODIGO, asinom.NOMBRE ";
        }
        /// <summary>
        /// Runs the same query as GetSQLForBrowser. An exception is logged and the table, possibly
        /// empty, is still returned.
        /// </summary>
        internal DataTable GetDatatableForBrowser()
        {
            DataTable dtPredefinido = new DataTable();
            string lcSql = "select asinom.CODIGO as Código, asinom.NOMBRE as Nombre, coalesce(Count(asiperiod.IDASIENTO),0) as Periódicos " +
                "FROM "+ DB.SQLDatabase("GESTION", "ASINOM") + " ASINOM " +
                "LEFT JOIN "+ DB.SQLDatabase("GESTION", "ASIPERIOD") + " ASIPERIOD on asiperiod.IDASIENTO = asinom.CODIGO " +
                "GROUP BY asinom.CODIGO, asinom.NOMBRE ";
            try
            {
                DB.SQLExec(lcSql, ref dtPredefinido);
            }
            catch (Exception ex)
            {
                DB.Registrar_Error(ex);
            }
            return dtPredefinido;
        }
        #endregion
        #region Métodos y funciones privadas


        /// <summary>
        /// Reads the default analytic split of one account from OTRAS. Columns are aliased to the
        /// names ObtenerAnaliticaDefecto reads.
        /// </summary>
        private string GetQueryObtenerAnaliticaDefecto(string codigoCuenta)
        {
            return
                "SELECT DATOS.CODIGO as [CUENTA], DATOS.PLANCONT as [PLAN], DATOS.SECUNDARIA as [SECNIVEL1], DATOS.SECNIVEL2, DATOS.PORCENTAJE " +
                Environment.NewLine +
                "FROM " + DB.SQLDatabase("GESTION", "OTRAS") + " DATOS WHERE DATOS.CODIGO = " + DB.SQLString(codigoCuenta) + " "
                + Environment.NewLine;
        }

        /// <summary>
        /// Each row becomes a DatosSecundaria with trailing blanks trimmed, so it can be compared
        /// with the trimmed values built in CrearPlantillaAsiento. A failed query or no rows gives
        /// an empty list.
        /// </summary>
        private IEnumerable<DatosSecundaria> ObtenerAnaliticaDefecto(string codigoCuenta)
        {
            List<DatosSecundaria> CuentasAnaliticasCargadas = new List<DatosSecundaria>();
            string query = GetQueryObtenerAnaliticaDefecto(codigoCuenta);

            DataTable resultado = new DataTable();
            if (DB.SQLExec(query, ref resultado) && resultado.Rows.Count > 0)
            {
                foreach (DataRow registro in resultado.Rows)
                {
                    
                    var datosAnaliticos = new DatosSecundaria();
                    datosAnaliticos._cuenta = Convert.ToString(registro["CUENTA"]).TrimEnd();
                    datosAnaliticos._secN1 = Convert.ToString(registro["SECNIVEL1"]).TrimEnd();
                    datosAnaliticos._secN2 = Convert.ToString(registro["SECNIVEL2"]).TrimEnd();
                    datosAnaliticos._porcentaje = Convert.ToDecimal(registro["PORCENTAJE"]);
                    datosAnaliticos._plan = Convert.ToString(registro["PLAN"]).TrimEnd();
                    
                    CuentasAnaliticasCargadas.Add(datosAnaliticos);
                }

            }
            return CuentasAnaliticasCargadas;
        }

        /// <summary>
        /// Comprueba que los datos analíticos del apunte del asiento actual está dentro de los parámetros configurados de la empresa
        /// </summary>
        /// <param name="predefinido">Lista de los datos analíticos del asiento predefinido actual</param>
        /// <param name="estandar">Lista de los datos analíticos estándar configurados para una cuenta</param>
        /// <returns></returns>
        private bool NoEsAnaliticaPorDefecto(IEnumerable<DatosSecundaria> predefinido, IEnumerable<DatosSecundaria> estandar)
        {
            //Si tienen algun valor ambos
            if (predefinido.Any() && estandar.Any())
            {
                //Si  hay coincidencia en la cantidad
                if (predefinido.Count().Equals(estandar.Count()))
                {
                    // Both lists are sorted by plan and then by the two levels, so two equal sets
                    // match position by position whatever their row order. Example: template rows
                    // (P1,B) and (P1,A) against defaults (P1,A) and (P1,B) compare equal if their
                    // accounts and percentages match.
                    List<DatosSecundaria> ordenadosPredefinido = predefinido
                        .ToList()
                        .OrderBy(l => l._plan)
                        .ThenBy(l => l._secN1)
                        .ThenBy(l => l._secN2)
                        .ToList();

                    List<DatosSecundaria> ordenadosEstandar = estandar.ToList()
                        .OrderBy(l => l._plan)
                        .ThenBy(l => l._secN1)
                        .ThenBy(l => l._secN2)
                        .ToList();


                    for (int i = 0, tnSize = ordenadosPredefinido.Count; i < tnSize; i++)
                    {
                        // At the first pair that differs, the template is treated as differing
                        // from the default.
                        if (!this.SonIguales(ordenadosPredefinido[i], ordenadosEstandar[i])) 
                        {
                            return true;
                        }
                    }
                    return false;
                }
                else
                {
                    return true; //# Heuristica: Si no tienen igual numero de datos analiticos son difernetes

                }
            }
            else if ((!predefinido.Any() && estandar.Any()) || (predefinido.Any() && !estandar.Any()))
            {
                return true;//# Heuristica: Si uno de ellos no tiene datos analiticos
            }
            else 
            {
                //# Heuristica: Si ninguno tiene analitica, no hay diferencia con la analitica por defecto
                return false;
            }
        }

        /// <summary>
        /// Resolves to DatosSecundaria.Equals(DatosSecundaria), the field-by-field overload below.
        /// </summary>
        private bool SonIguales(DatosSecundaria origen, DatosSecundaria other)
        {
            return origen.Equals(other);
        }

        /// <summary>
        /// Carrier for one analytic row: account, two secondary levels, percentage and plan.
        /// </summary>
        private class DatosSecundaria
        {
            public string _cuenta;
            public string _secN1;
            public string _secN2;
            public decimal _porcentaje;
            public string _plan;

            /// <summary>
            /// Strings are compared exactly, including case. Percentages use decimal equality, so
            /// 50 and 50.00 are equal.
            /// </summary>
            public bool Equals(DatosSecundaria other)
            {
                return _cuenta.Equals(other._cuenta) && _secN1.Equals(other._secN1) && _secN2.Equals(other._secN2) && _porcentaje.Equals(other._porcentaje) && _plan.Equals(other._plan);
            }
        }

        /// <summary>
        /// Añade una línea a las líneas de detalle. Viene del botón Línea.
        /// </summary>
        public void _AddLinea()
        {
            // The new item is created first and then given the highest entry number and the
            // referencia of the previous line.
            _Lineas._InicializarNuevaLinea(_Lineas._NewItem(-1));
        }

        /// <summary>
        /// Elimina la línea indicada de las líneas de detalle. Viene del botón de borrar línea de la ventana de detalle.
        /// </summary>
        public void _RemoveLinea(LineaAsientoPredefinido toLinea)
        {

            // Lines not in the collection are ignored. Removal goes through _DeleteItem, which
            // also deletes the line's analytic plans when analytics are on.
            if (_Lineas.Contains(toLinea))
            {
                _Lineas._DeleteItem(toLinea);
            }

        }

        /// <summary>
        /// Obtiene un nuevo número y lo devuelve.
        /// </summary>
        /// <returns>Código nuevo</returns>
        private string ObtenerNuevoNumero()
        {
            // With an empty prefix, BuscarCrearCodigo skips both early returns and asks the
            // generator for a code.
            return BuscarCrearCodigo("");
        }


        /// <summary>
        /// Obtiene un nuevo número y lo devuelve.
        /// </summary>
        /// <param name="prefijo"></param>
        /// <param name="preguntar">Si es true pregunta si puede coger un código desde cero</param>
        /// <returns>Código nuevo</returns>
        public string BuscarCrearCodigo(string prefijo, bool preguntar = false)
        {
            // Obtenemos la longitud requerida para los códigos
            int lenCodigo = _GetMaxLength("_Codigo");

            // With a non-blank prefix, the prefix is expanded by FUNCTIONS._Punto_Por_Ceros; if
            // the result has the full code length and that template exists, it is returned. Next,
            // a raw prefix of full length is returned as is, whether or not it exists. Otherwise
            // the generator builds a code, and the result is left-padded with zeros. Example: with
            // length 5, a generated "17" becomes "00017".
            prefijo = prefijo.Trim();
            if (!string.IsNullOrWhiteSpace(prefijo))
            {
                string ldPrefijo = FUNCTIONS._Punto_Por_Ceros(prefijo).Trim();
                // Si no hay punto en la ejecución, se comprueba si el prefijo es un posible código.
                if (lenCodigo == ldPrefijo.Length)
                {
                    // Si el código ya existe, lo devolvemos.
                    if(ewMante._ExisteRegistro<AsientoPredefinido>(ldPrefijo))
                        return ldPrefijo;
                }
            }

            // Si la longitud es el prefijo es igual que el tamaño del código, devovlemos el prefijo
            if (lenCodigo == prefijo.Length) 
                return prefijo;

            // Construimos el generador de códigos
            GeneradorCodigosPredefinido generador = new GeneradorCodigosPredefinido(this, prefijo);

            // Obtenemos el nuevo código
            string resultado = string.Empty;

            // Creamo  un nuevo código
            resultado = this.CrearNuevoCodigo(generador, prefijo, preguntar);

            // Si no ha podido crear un nuevo código salimos
            if (string.IsNullOrWhiteSpace(resultado))
            {
                // Callers treat an empty result as failure: _Suma_Numero returns false and
                // CrearCabeceraAsiento shows its own error box.
                _Error_Message = "No se ha podido obtener código.";
                return string.Empty;
            }

            // Padleamos el código, para que tenga el tamaño apropiado.
            resultado = resultado.PadLeft(lenCodigo, '0');

            // Devolvemos el nuevo código
            return resultado;
        }

        /// <summary>
        /// Crea un nuevo código para el asiento
        /// </summary>
        /// <param name="generador">Generador de códigos para el asiento</param>
        /// <param name="prefijo">Prefijo</param>
        /// <param name="preguntar">Si es true pregunta si puede coger un código desde cero</param>
        /// <returns></returns>
        private string CrearNuevoCodigo(GeneradorCodigosPredefinido generador, string prefijo, bool preguntar)
        {
            // Obtenemos el nuevo código
            string resultado = string.Empty;

            // Obtenemos un nuevo código
            if (generador.ObtenerNuevoCodigoIncremental(prefijo, out resultado))
                return resultado;

            // Comprobamos si el usuario quiere seguir buscando códigos
            bool llContinuar = true;
            // The incremental attempt has failed at this point. If preguntar is set, the user is
            // asked; anything but Yes skips the search for freed codes and an empty string is
            // returned. If preguntar is not set, the search for freed codes runs without asking.
            if (preguntar)
            {
                // Preguntamos si quiere tomar código borrado
                if (FUNCTIONS._MessageBox("No se ha podido dar número automático para el prefijo " + "'" + prefijo + "' " + Environment.NewLine + 
                " ¿ Desea utilizar un código de predefinido borrado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, System.Windows.Forms.DialogResult.No) != System.Windows.Forms.DialogResult.Yes)
                {
                    llContinuar = false;
                }
            }

            // Obtenemos un código de los que se han borrado
            if (llContinuar && generador.ObtenerCodigoRellenoHuecos(prefijo, out resultado))
                return resultado;

            // Devolvemos en blanco
            return String.Empty;
        }

        /// <summary>
        /// The target code is normalised first. A code containing a dot goes through
        /// _Punto_Por_Ceros, a blank one gets a new number, and anything else is zero-padded like
        /// the _Codigo setter. If the base duplication succeeds, every ASIDEFAN row of the current
        /// _Codigo is copied to the target code with one INSERT per row, keeping its entry, order,
        /// account, levels, plan and percentage.
        /// </summary>
        public override IResultadoDuplicacion _Duplicar(string tcCodigo)
        {
            IResultadoDuplicacion loResultado;
            
            if (tcCodigo != null && tcCodigo.Contains("."))
            {
                tcCodigo = brinoria.functions.FUNCTIONS._Punto_Por_Ceros(tcCodigo, 0);
            }
            else if (String.IsNullOrWhiteSpace(tcCodigo))
            {
                tcCodigo = ObtenerNuevoNumero();
            }else
            {
                int lenCodigo = _GetMaxLength("_Codigo");
                if (tcCodigo.Trim().Length != lenCodigo)
                {
                    tcCodigo = tcCodigo.Trim().PadLeft(lenCodigo, '0');
                }
            }
                

            loResultado =  base._Duplicar(tcCodigo);
            if (loResultado.EjecucionCorrecta)
            {
                DataTable dt = new DataTable();
                DB.SQLExec(" SELECT * FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + " WHERE CODIGO = " + DB.SQLString(_Codigo), ref dt);
                foreach (DataRow dr in dt.Rows)
                    DB.SQLExec("Insert Into " + DB.SQLDatabase("GESTION", "ASIDEFAN") +
                        " (CODIGO, ASIENTO, ORDEN, CUENTA, SECNIVEL1, SECNIVEL2, [PLAN], PORCENTAJE)  Values (" +
                        DB.SQLString(tcCodigo) + "," +
                        DB.SQLString(dr.Field<Int32>("asiento")) + "," +
                        DB.SQLString(dr.Field<Int32>("orden")) + "," +
                        DB.SQLString(dr.Field<String>("cuenta")) + "," +
                        DB.SQLString(dr.Field<String>("secnivel1")) + "," +
                        DB.SQLString(dr.Field<String>("secnivel2")) + "," +
                        DB.SQLString(dr.Field<String>("plan")) + "," +
                        DB.SQLString(dr.Field<Decimal>("porcentaje")) + ")");
            }

            return loResultado;
        }
        #endregion

        #region Métodos públicos

        /// <summary>
        /// Restores templates from the Comunes database into GESTION. The user ticks templates in a
        /// selection form. For each ticked code, the ASINOM header is updated or created, its
        /// ASIDEFIN lines are replaced with the Comunes ones, and its ASIDEFAN rows are deleted.
        /// </summary>
        public void ResetAsientosPredefinidos()
        {
            //### Obtencion de datos de la tabla ASINOM 
            string lcSql = "Select " + DB.SQLFalse() + " As SEL, CODIGO, NOMBRE, TIPO, STANDARD " +
                            "From " + DB.SQLDatabase("Comunes", "Asinom");
             DataTable datatableAsinom = new DataTable();
            DB.SQLExec(lcSql, ref datatableAsinom);

            //Quitamos columnas innecesarias;
            foreach (DataColumn column in datatableAsinom.Columns)
            {
                // Every column other than SEL, NOMBRE and CODIGO (here TIPO and STANDARD) gets the
                // NoVisible extended property. They stay in the table, so they are still copied on
                // restore.
                if (column.ColumnName.ToUpper() != "SEL" && column.ColumnName.ToUpper() != "NOMBRE" && column.ColumnName.ToUpper() != "CODIGO")
                {
                    column.ExtendedProperties.Add("NoVisible", true);
                }
            }

            //Mostramos formulario de Seleccion
            brinoria.formul.Forms.Seleccionar lofrm = new brinoria.formul.Forms.Seleccionar()
                { _DataTable = datatableAsinom, _Titulo = "Restablecer asientos predefinidos", _CampoSeleccion = "Sel" };
            // Removing the handler before adding it keeps a single subscription; on a new form the
            // removal does nothing.
            lofrm._AfterLoadEvent -= new brinoria.formul.Forms.Seleccionar._AfterLoad(Seleccionar__AfterLoadEvent);
            lofrm._AfterLoadEvent += new brinoria.formul.Forms.Seleccionar._AfterLoad(Seleccionar__AfterLoadEvent);
            lofrm._GridCellClickEvent += delegate (object sender, DataGridViewCellEventArgs e)
            {
                if (e.ColumnIndex == 0 && e.RowIndex >= 0)
                {
                    // Clicking a ticked row unticks it. Ticking a code that already exists in
                    // GESTION first asks for confirmation, with No as the default answer. A code
                    // not yet in GESTION is ticked at once.
                    if (Convert.ToBoolean(datatableAsinom.Rows[e.RowIndex]["Sel"]))
                    {
                        datatableAsinom.Rows[e.RowIndex]["Sel"] = false;
                    }
                    else
                    {
                        //Confirmamos que el predefinido existe
                        if (ExistePredefinido(datatableAsinom.Rows[e.RowIndex]["Codigo"].ToString()))
                        {
                            DialogResult ldrResp = FUNCTIONS._MessageBox("El asiento predefinido con código: " + 
                                datatableAsinom.Rows[e.RowIndex]["Codigo"].ToString() + ", ya existe. "
                                + Environment.NewLine +" "+ Environment.NewLine +" ¿Desea modificarlo?", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button2, DialogResult.No);
                            // Control para determinar si la llamada al evento ha sido producida por un click en una celda.
                            if (lofrm._Grid.CurrentCell != null && lofrm._Grid.CurrentCell.ColumnIndex == e.ColumnIndex)
                            {
                                // The row is ticked only if the answer was Yes; otherwise it is
                                // unticked.
                                bool lbVal = ldrResp == DialogResult.Yes;
                                datatableAsinom.Rows[e.RowIndex]["Sel"] = lbVal;
                            }
                        }
                        else
                        {
                             datatableAsinom.Rows[e.RowIndex]["Sel"] = true;
                        }
                    }
                }
            };
            lofrm._ShowDialog();

            // Nothing is written unless the form closes with OK.
            if (lofrm.DialogResult == DialogResult.OK)
            {
                //Grabamos con Vistas por la sioguiente causa: 
                // El campo STANDARD de Asinom es opcional y no sabemos si existe en el select
                // que devuelve el usuario, los que si se a que parten son de Asinom (no tan optativos) y estos
                // se pueden hacer copias de todo
                Dictionary<string, object> laVistaWhere = new Dictionary<string, object>{ { "Codigo", ""} };
                // Both views are created once with a Codigo filter, which is changed and requeried
                // for each ticked row.
                _Vista lcVistaAsinom = new _Vista("Gestion", "Asinom", laVistaWhere, true, false);
                _Vista lcVistaAsidefin = new _Vista("Gestion", "Asidefin", new Dictionary<string, object>{ { "Codigo", ""} }, true, false);
                foreach (DataRow dr in datatableAsinom.Rows)
                {
                    if (Convert.ToBoolean(dr["Sel"]))
                    {
                        lcVistaAsinom._Filter["Codigo"] = dr["Codigo"];
                        lcVistaAsinom._Requery();
                        // If the header is missing, a blank row is added. Then every column except
                        // SEL is copied onto it: CODIGO, NOMBRE, TIPO and STANDARD.
                        if (lcVistaAsinom._Reccount == 0)
                            lcVistaAsinom._AppendBlank();

                        foreach (DataColumn column in datatableAsinom.Columns)
                        {
                            if(column.ColumnName.ToUpper() != "SEL")
                                lcVistaAsinom._Replace(column.ColumnName, dr[column.ColumnName]);
                        }
                        lcVistaAsinom._TableUpdate();

                        lcVistaAsidefin._Filter["Codigo"] = dr["Codigo"];
                        lcVistaAsidefin._Requery();
                        // The existing lines are deleted and committed before the copies are
                        // appended, so lines absent from the Comunes version do not remain.
                        lcVistaAsidefin._DeleteAll();
                        lcVistaAsidefin._TableUpdate();

                        lcSql = "Select * From " + DB.SQLDatabase("Comunes", "Asidefin") + " Where CODIGO = " + DB.SQLString(dr["Codigo"]);
                        DataTable ldtAsidefin = new DataTable();
                        DB.SQLExec(lcSql, ref ldtAsidefin);
                        foreach (DataRow drAsidefin in ldtAsidefin.Rows)
                        {
                            lcVistaAsidefin._AppendBlank();
                            // Each Comunes line is copied column by column by name, so both
                            // ASIDEFIN tables need matching column names.
                            foreach (DataColumn column in ldtAsidefin.Columns)
                            {
                                    lcVistaAsidefin._Replace(column.ColumnName, drAsidefin[column.ColumnName]);
                            }
                        }
                        lcVistaAsidefin._TableUpdate();


                        // The template's analytic rows are removed, so a restored template starts
                        // with no ASIDEFAN data.
                        DB.SQLExec("DELETE FROM " + DB.SQLDatabase("GESTION", "ASIDEFAN") + 
                            " WHERE CODIGO = " + DB.SQLString(dr["Codigo"]));
                    }
                }
            }

        }

        /// <summary>
        /// Deja editable únicamente la columna de selección
        /// </summary>
        /// <param name="sender"></param>
        private void Seleccionar__AfterLoadEvent(object sender)
        {
            foreach (DataGridViewColumn column in ((Seleccionar)sender)._Grid.Columns)
            {
                column.ReadOnly = (column.Name == "Sel") ? false : true;
            }
        }

        /// <summary>
        /// Crea una nueva plantilla de asiento a partir de un asiento
        /// </summary>
        /// <param name="tcPlantilla">Código de plantilla</param>
        /// <param name="tlPresentar">Si es true presenta la plantilla</param>
        /// <returns>Código de la plantilla</returns>
        public string CrearPlantillaAsiento(string tcPlantilla = "", bool tlPresentar = true)
        {
            // Returns "" when there is no source entry, when the entry uses prorrata, or when no
            // header could be created. Otherwise each source line is written as one ASIDEFIN row
            // under a new entry number, with analytic rows where they differ from the account's
            // defaults, and the template code is returned.
            if (_oAsiento == null)
            {
                return "";
            }

            if (((Asientos)_oAsiento)._EsAsientoConProrrata())
            {
                if (tlPresentar)
                {
                    FUNCTIONS._MessageBox("Los asientos de prorrata requieren tratamientos específicos y no son válidos para generar plantillas.", "Asiento predefinido", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                return "";
            }
            // The template name records the source entry's number.
            string lcNombre = "Plantilla creada a partir del asiento número " + _oAsiento._Numero.ToString();
            // If tcPlantilla names an existing template, that code comes back and the lines are
            // added to it as a further entry. Otherwise a new header with type "Directo" is
            // created.
            string lcCodigo = CrearCabeceraAsiento(tcPlantilla, lcNombre, "Directo");

            if (string.IsNullOrEmpty(lcCodigo))
            {
                return "";
            }

            _Vista lcVistaASIDEFIN = new _Vista("gestion", "Asidefin", new Dictionary<string, object> { { "Codigo", "" } });

            // Both views are filtered by tcPlantilla. ASIDEFIN's maximum entry number is read from
            // this selection, and new rows are appended to both views.
            lcVistaASIDEFIN._Filter["Codigo"] = tcPlantilla;
            lcVistaASIDEFIN._Requery();

            _Vista lcVistaASIDEFAN = new _Vista("gestion", "Asidefan", new Dictionary<string, object> { { "Codigo", "" } });

            lcVistaASIDEFAN._Filter["Codigo"] = tcPlantilla;
            lcVistaASIDEFAN._Requery();

            // Example: if the template already has entries 1 and 2, the new lines go into entry 3.
            int lnAsiento = Convert.ToInt16(lcVistaASIDEFIN._GetMax("asiento"));
            lnAsiento++;

            // Orders run 1, 2, 3… in the order of the source lines, one per line.
            int lnOrden = 1;

            foreach (AsientosLinea loLinea in _oAsiento._Lineas)
            {
                lcVistaASIDEFIN._AppendBlank();
                lcVistaASIDEFIN._Replace("codigo", lcCodigo);
                lcVistaASIDEFIN._Replace("asiento", lnAsiento);
                lcVistaASIDEFIN._Replace("orden", lnOrden);
                lcVistaASIDEFIN._Replace("cuenta", loLinea._Cuenta);
                lcVistaASIDEFIN._Replace("definicion", loLinea._Definicion);
                // Zero amounts are stored as empty text and non-zero ones are formatted with the
                // total mask. A line with neither amount can later be marked as cuadre.
                lcVistaASIDEFIN._Replace("debe", (loLinea._Debe != 0.0M) ? loLinea._Debe.ToString(this._oMascaraImport._Mascara_Net) : "");
                lcVistaASIDEFIN._Replace("haber", loLinea._Haber != 0.0M ? loLinea._Haber.ToString(_oMascaraImport._Mascara_Net) : "");
                lcVistaASIDEFIN._Replace("cta", loLinea._ContrapartidaAsiento);
                lcVistaASIDEFIN._Replace("referencia", loLinea._Referencia);

                // Lines whose type is Defecto or IVASoportado store their tax code, taxable base
                // and tax counter-account. The counter-account replaces the cta written above.
                // Retention lines store the same three values from their retention data.
                if (loLinea._TipoLinea == eTipoCuenta.Defecto || loLinea._TipoLinea == eTipoCuenta.IVASoportado)
                {
                    lcVistaASIDEFIN._Replace("tipo_iva", loLinea._DatosIva._TipoIva);
                    lcVistaASIDEFIN._Replace("baseimp", loLinea._DatosIva._Bimpo.ToString(_oMascaraImport._Mascara_Net));
                    lcVistaASIDEFIN._Replace("cta", loLinea._DatosIva._Cuenta);
                }
                else if (loLinea._TipoLinea == eTipoCuenta.RetencionRepercutida || loLinea._TipoLinea == eTipoCuenta.RetencionSoportada)
                {
                    lcVistaASIDEFIN._Replace("tipo_ret", loLinea._DatosRetencion._CodigoRetencion);
                    lcVistaASIDEFIN._Replace("baseimp", loLinea._DatosRetencion._Base.ToString(_oMascaraImport._Mascara_Net));
                    lcVistaASIDEFIN._Replace("cta", loLinea._DatosRetencion._Cuenta);
                }
                else if(CONTABILIDAD._EsCliente(loLinea._Cuenta) || CONTABILIDAD._EsProveedor(loLinea._Cuenta))
                {
                    // A client or supplier line with exempt-tax data stores that tax code, amount
                    // and account, and is marked as IVA no sujeto.
                    if (loLinea._DatosIvaExento != null && !String.IsNullOrWhiteSpace(loLinea._DatosIvaExento._TipoIva))
                    {
                        lcVistaASIDEFIN._Replace("tipo_iva", loLinea._DatosIvaExento._TipoIva);
                        lcVistaASIDEFIN._Replace("baseimp", loLinea._DatosIvaExento._Importe.ToString(_oMascaraImport._Mascara_Net));
                        lcVistaASIDEFIN._Replace("cta", loLinea._DatosIvaExento._Cuenta);
                        lcVistaASIDEFIN._Replace("ivanosuje", true);
                    }
                }

                // The line row is committed before its analytic rows are written.
                lcVistaASIDEFIN._TableUpdate();


                // For each plan, every split amount is turned into a percentage of the line's
                // |debe + haber|; the divisor is at least 1, so smaller amounts are divided by 1.
                // Percentages are rounded to 2 decimals, halves away from zero. The level-2 amount
                // is used when a level-2 account is set, otherwise the level-1 amount.
                if (loLinea._DatosNivelesAnaliticos != null && loLinea._DatosNivelesAnaliticos.Count>0)
                {
                    List<DatosSecundaria> lDatosAnaliticos = new List<DatosSecundaria>();
                    foreach (string lcplan in loLinea._DatosNivelesAnaliticos.Keys)
                    {
                        DatosSecundaria rAnalitico = null;
                        decimal totRepartido;
                        totRepartido = 0.0M;

                        foreach (IAsientosDatosSecundarias le in loLinea._DatosNivelesAnaliticos[lcplan])
                        {
                            rAnalitico = new DatosSecundaria();

                            rAnalitico._cuenta = le._Cuenta.TrimEnd();
                            rAnalitico._secN1 = le._CuentaNA1.TrimEnd();
                            rAnalitico._secN2 = le._CuentaNA2.TrimEnd();
                            if (string.IsNullOrWhiteSpace(le._CuentaNA2))
                            {
                                rAnalitico._porcentaje = le._ImporteNA1 / (Math.Max(Math.Abs(loLinea._Debe + loLinea._Haber), 1)) * 100;
                                rAnalitico._porcentaje = Math.Round(rAnalitico._porcentaje, 2, MidpointRounding.AwayFromZero);
                            }
                            else
                            {
                                rAnalitico._porcentaje = le._ImporteNA2 / (Math.Max(Math.Abs(loLinea._Debe + loLinea._Haber), 1)) * 100;
                                rAnalitico._porcentaje = Math.Round(rAnalitico._porcentaje,2,MidpointRounding.AwayFromZero);
                            }
                            
                            totRepartido += rAnalitico._porcentaje;
                            rAnalitico._plan = le._PlanContable.TrimEnd();
                            
                            lDatosAnaliticos.Add(rAnalitico);

                        }

                        // Rounding leftovers go to the plan's last row. Example: 300 split
                        // 100/100/100 gives 33.33 three times, 99.99 in total, so the last row
                        // becomes 33.34. A plan that sums to 0 is left as is. The adjusted row is
                        // the object already in the list, so the list sees the change.
                        if (totRepartido != 0 && totRepartido!=100 && rAnalitico!=null)
                        {
                            decimal dif = 100.00M - totRepartido;
                            rAnalitico._porcentaje = rAnalitico._porcentaje + dif;
                        }

                        
                    }

                    // ASIDEFAN rows are written only when the split differs from the account's
                    // default in OTRAS. An identical split stores nothing.
                    if (NoEsAnaliticaPorDefecto(lDatosAnaliticos, ObtenerAnaliticaDefecto(loLinea._Cuenta)))
                    {
                        foreach (DatosSecundaria rAnalitico in lDatosAnaliticos)
                        {
                            lcVistaASIDEFAN._AppendBlank();
                            lcVistaASIDEFAN._Replace("codigo", lcCodigo);
                            lcVistaASIDEFAN._Replace("asiento", lnAsiento);
                            lcVistaASIDEFAN._Replace("orden", lnOrden);
                            lcVistaASIDEFAN._Replace("plan", rAnalitico._plan);
                            lcVistaASIDEFAN._Replace("Secnivel1", rAnalitico._secN1);
                            lcVistaASIDEFAN._Replace("Secnivel2", rAnalitico._secN2);
                            lcVistaASIDEFAN._Replace("Cuenta", rAnalitico._cuenta);
                            lcVistaASIDEFAN._Replace("Porcentaje", rAnalitico._porcentaje);
                            lcVistaASIDEFAN._TableUpdate();
                        }
                    }
                }

                // The order advances for every source line, whether or not analytic rows were
                // written.
                lnOrden++;
            }
            
            // The maintenance for the new template is opened by clicking a button
            // programmatically.
            if (tlPresentar)
            {
                btManteAsientoPredefinido loBoton = new btManteAsientoPredefinido();
                
                loBoton._Codigo = lcCodigo;
                loBoton.PerformClick();
            }
            return lcCodigo;
        }

        /// <summary>
        /// Totaliza los valores de debe
        /// </summary>
        /// <returns></returns>
        public string TotalDebe(IEnumerable<LineaAsientoPredefinido> source = null)
        {
            // A null source means all lines. Either way, reading _Lineas loads the lines if they
            // are not loaded yet.
            if (source != null)
                return _Lineas.TotalDebe(source);
            else
                return _Lineas.TotalDebe();
        }

        /// <summary>
        /// Totaliza los valores de haber
        /// </summary>
        /// <returns></returns>
        public string TotalHaber(IEnumerable<LineaAsientoPredefinido> source = null)
        {
            // Same as TotalDebe, for the haber side.
            if (source != null)
                return _Lineas.TotalHaber(source);
            else
                return _Lineas.TotalHaber();
        }

        /// <summary>
        /// Looks in the GESTION database. ResetAsientosPredefinidos uses it to decide whether to
        /// ask before overwriting a template.
        /// </summary>
        public bool ExistePredefinido(string codigo)
        {
            string lcSql = "SELECT 1 FROM "+DB.SQLDatabase("GESTION","ASINOM")+ " WHERE CODIGO = " + DB.SQLString(codigo);
            DataTable dtPredefinido = new DataTable();
            DB.SQLExec(lcSql, ref dtPredefinido);
            return (dtPredefinido.Rows.Count > 0);
        }
        /// <summary>
        /// Crea la cabecera del asiento predefinido
        /// </summary>
        /// <param name="tcPlantilla">Código de la plantilla</param>
        /// <param name="tcNombre">Nombre de la plantilla</param>
        /// <param name="tcTipo">Tipo de la plantilla</param>
        /// <param name="tnStandard">Indicador de plantilla estándar</param>
        /// <returns>Código generado</returns>
        private string CrearCabeceraAsiento(string tcPlantilla = "", string tcNombre = "", string tcTipo = "Directo", int tnStandard = 0)
        {
            // An existing tcPlantilla is reused as is. Otherwise a new code is taken. A blank name
            // becomes "Plantilla " + code, and the header is inserted with STANDARD written as a
            // plain integer. Failure to get a code or to insert shows an error box and returns "".
            string lcCodigo;
            if (!string.IsNullOrEmpty(tcPlantilla))
            {
                string lcSQL = "Select * From " + DB.SQLDatabase("Gestion", "Asinom") + " where codigo = " + DB.SQLString(tcPlantilla);
                DataTable dtPlantilla = new DataTable();
                DB.SQLExec(lcSQL, ref dtPlantilla);

                if (dtPlantilla.Rows.Count > 0)
                {
                    return tcPlantilla;
                }
            }

            //AÑADE UN NUEVO ASIENTO PREDEFINIDO
            lcCodigo = ObtenerNuevoNumero();

            if (string.IsNullOrEmpty(lcCodigo))
            {
                FUNCTIONS._MessageBox("No se ha podido obtener un nuevo código de asiento predefinido.", "Asiento predefinido", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return "";
            }

            if (string.IsNullOrEmpty(tcNombre))
            {
                tcNombre = "Plantilla " + lcCodigo;
            }

            if (DB.SQLExec("INSERT INTO " + DB.SQLDatabase("GESTION", "ASINOM") + " ([CODIGO],[NOMBRE],[TIPO],[STANDARD]) " +
                " VALUES (" + DB.SQLString(lcCodigo) + ", " + DB.SQLString(tcNombre) + ", " +
                DB.SQLString(tcTipo) + ", " + tnStandard.ToString() + ")"))
            {
                return lcCodigo;
            }

            FUNCTIONS._MessageBox("Se ha producido un error al crear el asiento predefinido.", "Asiento predefinido", MessageBoxButtons.OK, MessageBoxIcon.Error);

            return "";
        }

        /// <summary>
        /// Crea un nuevo objeto de configuración para la generación de un asiento de factura de compra
        /// por plantilla de asiento
        /// </summary>
        /// <param name="lineasParaElAsiento"></param>
        /// <returns></returns>
        internal ParamGenFactCompra ToParamGenFactCompra(IEnumerable<LineaAsientoPredefinido> lineasParaElAsiento)
        {            
            // Sorts every line into one group, removing each group in turn: tax lines, the
            // supplier line, counter-entries, then retention lines. Any line still left makes the
            // method return null with a message listing those accounts. More than one supplier
            // line also returns null. The result then gets fixed defaults: local currency,
            // exchange rate 1, and no extra screens or payment posting.
            ParamGenFactCompra configuracion = new ParamGenFactCompra();
            // A line counts as a tax line when it has a tax code or its account is a tax-surcharge
            // account, whether or not it has a tax code.
            var lineasConIva = lineasParaElAsiento
                .Where(lolinea => !String.IsNullOrWhiteSpace(lolinea._Tipo_Iva) || CONTABILIDAD._EsCuentaRecargoIva(lolinea._Cuenta)).ToList();
            //-----------------------------------------------------------------------
            //IVA
            bool tieneCuentasRecc = false;
            Dictionary<String, decimal> dicIva = new Dictionary<String, decimal>();
            // Any tax line on an RECC account sets the RECC flag. Surcharge accounts only set
            // _RecEquiv. Other lines add their base to their tax code. A repeated code with a
            // different base adds up: 100 then 50 gives 150. A repeated code with the same base
            // adds only for non-CEE codes (100 + 100 = 200). For a CEE code the base stays 100 and
            // _Isp is set.
            lineasConIva.ForEach(loLineaIva =>
            {
                tieneCuentasRecc = tieneCuentasRecc || CONTABILIDAD._EsCuentaRECC(loLineaIva._Cuenta);
                if (CONTABILIDAD._EsCuentaRecargoIva(loLineaIva._Cuenta))
                {
                    configuracion._RecEquiv = true;
                }
                else
                {
                    if (!dicIva.ContainsKey(loLineaIva._Tipo_Iva))
                    {
                        dicIva.Add(loLineaIva._Tipo_Iva, loLineaIva._DeTextoADecimal(loLineaIva._BaseImp));
                    }
                    else
                    {
                        if (dicIva[loLineaIva._Tipo_Iva] == loLineaIva._DeTextoADecimal(loLineaIva._BaseImp))
                        {
                            //Exención por inversión del sujeto pasivo
                            if (TipoIVA._EsIvaCee(loLineaIva._Tipo_Iva))
                            {
                                configuracion._Isp = true;
                            }
                            else
                            {
                                System.Diagnostics.Trace.WriteLineIf(System.Diagnostics.Debugger.IsAttached,
                                    "Asientos predefinidos  => ToParamGenFactCompra => Registros de Iva de mismo importe sobre tipos no CEE");
                                dicIva[loLineaIva._Tipo_Iva] += loLineaIva._DeTextoADecimal(loLineaIva._BaseImp);
                            }
                        }
                        else
                        {
                            dicIva[loLineaIva._Tipo_Iva] += loLineaIva._DeTextoADecimal(loLineaIva._BaseImp);
                        }
                    }
                }
            });
            configuracion._Recc = tieneCuentasRecc;
            foreach (var tipo_iva in dicIva)
            {
                configuracion._AnadirTipoIva(tipo_iva.Key, tipo_iva.Value);
            }

            //-----------------------------------------------------------------------
            //PROVEEDOR
            var lisLineasSinIva = lineasParaElAsiento.ToList().Except(lineasConIva);
            // Supplier lines are the supplier accounts that are not purchase-packaging accounts;
            // packaging accounts are left for the counter-entries.
            var lisContrapartidasEnPlan = lisLineasSinIva.ToList().Where(loLinea => CONTABILIDAD._EsProveedor(loLinea._Cuenta) && !CONTABILIDAD._EsEnvasesDeCompra(loLinea._Cuenta));
            if (lisContrapartidasEnPlan.Any())
            {
                if (lisContrapartidasEnPlan.Count() > 1)
                {
                    _Error_Message = "No se puede procesar la plantilla. " + Environment.NewLine + Environment.NewLine + " Se han detectado varias cuentas de proveedor en la misma factura.";
                    return null;
                }
                var lineaProveedor = lisContrapartidasEnPlan.First();
                configuracion._Proveedor = lineaProveedor._Cuenta;
                configuracion._Referencia = lineaProveedor._Referencia;
                // The supplier line's definition goes to the debe side when its debe is positive,
                // otherwise to the haber side.
                if (lineaProveedor._DeTextoADecimal(lineaProveedor._Debe) > 0)
                {
                    configuracion._DefinicionDebe = lineaProveedor._Definicion;
                }
                else
                {
                    configuracion._DefinicionHaber = lineaProveedor._Definicion;
                }
                lisLineasSinIva = lisLineasSinIva.ToList().Except(lisContrapartidasEnPlan);
            }

            //-----------------------------------------------------------------------
            //CONTRAPARTIDAS
            bool contieneAcreedores = lisContrapartidasEnPlan.Any(linea => CONTABILIDAD._EsAcreedor(linea._Cuenta))
                                     || lisContrapartidasEnPlan.Any(linea => CONTABILIDAD._EsProveedor(linea._Cuenta));
            // contieneAcreedores is true whenever a supplier line was found, because every such
            // line passed _EsProveedor. Debt accounts then count as counter-entries.
            // Counter-entries also include purchases, supplier advances, purchase packaging, fixed
            // assets and non-bank financial accounts.
            var lisContrapartidas = lisLineasSinIva.ToList().Where(loLinea => CONTABILIDAD._EsCompra(loLinea._Cuenta, 1)
                                                                            || CONTABILIDAD._EsAnticipoProveedor(loLinea._Cuenta)
                                                                            || CONTABILIDAD._EsEnvasesDeCompra(loLinea._Cuenta)
                                                                            || CONTABILIDAD._EsInmovilizado(loLinea._Cuenta)
                                                                            || (contieneAcreedores && CONTABILIDAD._EsUnaDeuda(loLinea._Cuenta))
                                                                            || (CONTABILIDAD._EsCuentaFinancieraNoBancaria(loLinea._Cuenta))
                                                                            );
            // Discount and financial-surcharge lines count as counter-entries but are left out of
            // the amounts added below and out of the retention base.
            var lisContrapartidasSoloContrapartidas = lisContrapartidas;
            if (lisContrapartidas.Any())
            {
                var lisDescuentos = lisContrapartidas.Where(linea => CONTABILIDAD._EsDescuentoCpraVta(linea._Cuenta));
                var lisRecargosFinancieros = lisContrapartidas.Where(linea => CONTABILIDAD._EsRecargoFinanciero(linea._Cuenta));
                lisContrapartidasSoloContrapartidas = lisContrapartidasSoloContrapartidas.ToList().Except(lisDescuentos);
                lisContrapartidasSoloContrapartidas = lisContrapartidasSoloContrapartidas.ToList().Except(lisRecargosFinancieros);
                decimal totalLineas = 0;
                lisContrapartidasSoloContrapartidas.ToList().ForEach(lolinea =>
                    {
                        // A line with zero debe is taken as negative. Example: purchase debe 1000
                        // and return haber 200 give +1000 and −200, so the total is 800.
                        Int16 signo = lolinea._DeTextoADecimal(lolinea._Debe).Equals(0) ? (Int16)(-1) : (Int16)1;
                        decimal importeLinea = signo * GetImporteLinea(lolinea);
                        totalLineas += importeLinea;
                        configuracion._AnadirContrapartida(lolinea._Cuenta, importeLinea);
                    });

                if (lisDescuentos.Any())
                {
                    // The first discount line gives the prompt-payment percentage over the signed
                    // total. Example: discount 20 over 800 gives 2.5.
                    configuracion._PrcDtoPP = GetPorcentaje(lisDescuentos.First(), totalLineas);
                }

                lisLineasSinIva = lisLineasSinIva.ToList().Except(lisContrapartidas);
            }

            //-----------------------------------------------------------------------
            //RETENCIONES

            var lisTiposRetencion = lisLineasSinIva.Where(lolinea => !String.IsNullOrWhiteSpace(lolinea._Tipo_Ret));
            // Only the first retention line builds the retention settings. Its percentage and
            // whether it applies come from GenerarConfiguracionParaRetencion, and every retention
            // line is then removed from the remaining lines.
            if (lisTiposRetencion.Any())
            {
                configuracion._AplicaRetPro = true;
                configuracion._ConfiguracionParaRetencion = GenerarConfiguracionParaRetencion(lisTiposRetencion.First(), lisContrapartidasSoloContrapartidas.ToList());
            }
            else
            {
                configuracion._AplicaRetPro = false;
                configuracion._ConfiguracionParaRetencion = null;
            }

            lisLineasSinIva = lisLineasSinIva.ToList().Except(lisTiposRetencion);

            //-----------------------------------------------------------------------
            if (lisLineasSinIva.Any())
            {
                // Lines that fit no group cancel the conversion, and their accounts are listed in
                // the message.
                this.NotificarCuentasSinProcesar(lisLineasSinIva.ToList());
                return null;
            }


            configuracion._Divisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            configuracion._Cambio = 1M;
            configuracion._PresentarVencimientos = false;
            configuracion._PresentarFacturaCEE = false;
            configuracion._ContabilizarPago = false;
            configuracion._PresentarFechaBancoPago = false;
            configuracion._PresentarAsiento = false;

            return configuracion;
        }

        private decimal GetPorcentaje(LineaAsientoPredefinido toLinea, decimal tnTotalImporte)
        {
            // The line amount is at least 0.01 and the total at least 1. Example: 20 over 800
            // gives 2.5. A total of 0 divides by 1, so 20 gives 2000.
            return Math.Max(GetImporteLinea(toLinea), 0.01M) * 100 / Math.Max(tnTotalImporte, 1M);
        }


        /// <summary>
        /// Crea un nuevo objeto de configuración para la generación de una factura de Venta
        /// por plantilla de asiento
        /// </summary>
        /// <param name="lineasParaElAsiento"></param>
        /// <returns></returns>
        internal ParamGenFactVenta ToParamGenFactVenta(IEnumerable<LineaAsientoPredefinido> lineasParaElAsiento)
        {            
            // Works like the purchase version, with these differences. Each tax line is added on
            // its own, with no merging of repeated codes. Only one client line is allowed.
            // Counter-entry amounts are taken unsigned, and suplidos are marked on each
            // counter-entry. The financial surcharge becomes a percentage of the tax bases. The
            // same kind of defaults are set at the end.
            ParamGenFactVenta configuracion = new ParamGenFactVenta();

            var lineasConIva = lineasParaElAsiento
                .Where(lolinea => !String.IsNullOrWhiteSpace(lolinea._Tipo_Iva) || CONTABILIDAD._EsCuentaRecargoIva(lolinea._Cuenta)).ToList();

            //-----------------------------------------------------------------------
            //IVA
            bool tieneCuentasRecc = false;

            lineasConIva.ForEach(loLineaIva =>
            {
                tieneCuentasRecc = tieneCuentasRecc || CONTABILIDAD._EsCuentaRECC(loLineaIva._Cuenta);
                if (CONTABILIDAD._EsCuentaRecargoIva(loLineaIva._Cuenta))
                {
                    configuracion._RecEquiv = true;
                }
                else
                {
                    configuracion._AnadirTipoIva(loLineaIva._Tipo_Iva, loLineaIva._DeTextoADecimal(loLineaIva._BaseImp));
                }
            });
            configuracion._Recc = tieneCuentasRecc;
            //-----------------------------------------------------------------------
            //CLIENTE
            var lisLineasSinIva = lineasParaElAsiento.ToList().Except(lineasConIva);
            // Any client account qualifies as the single client line.
            var lisContrapartidasEnPlan = lisLineasSinIva.ToList().Where(loLinea => CONTABILIDAD._EsCliente(loLinea._Cuenta));
            if (lisContrapartidasEnPlan.Any())
            {
                if (lisContrapartidasEnPlan.Count() > 1)
                {
                    _Error_Message = "No se puede procesar la plantilla. " + Environment.NewLine + Environment.NewLine + " Se han detectado varias cuentas de cliente en la misma factura.";
                    return null;
                }
                var lineaCliente = lisContrapartidasEnPlan.First();
                configuracion._Cliente = lineaCliente._Cuenta;
                configuracion._Referencia = lineaCliente._Referencia;
                if (lineaCliente._DeTextoADecimal(lineaCliente._Debe) > 0)
                {
                    configuracion._DefinicionDebe = lineaCliente._Definicion;
                }
                else
                {
                    configuracion._DefinicionHaber = lineaCliente._Definicion;
                }
                lisLineasSinIva = lisLineasSinIva.ToList().Except(lisContrapartidasEnPlan);
            }

            //-----------------------------------------------------------------------
            //CONTRAPARTIDAS
            var lisContrapartidas = lisLineasSinIva.ToList().Where(loLinea => CONTABILIDAD._EsVenta(loLinea._Cuenta, 1)
                                                                                || CONTABILIDAD._EsAnticipoCliente(loLinea._Cuenta)
                                                                                || CONTABILIDAD._EsEnvasesDeVenta(loLinea._Cuenta)
                                                                                || ValidacionSuplidos(loLinea._Cuenta)
                                                                                || (loLinea._Cuadre.Equals(true) && !CONTABILIDAD._EsRetencion(loLinea._Cuenta))
                                                                                );

            // Counter-entries here are sales, client advances, sale packaging, suplido accounts
            // (only when the installation uses suplidos), and cuadre-marked lines whose account is
            // not a retention account.
            var lisContrapartidasSoloContrapartidas = lisContrapartidas;
            if (lisContrapartidas.Any())
            {
                var lisDescuentos = lisContrapartidas.Where(linea => CONTABILIDAD._EsDescuentoCpraVta(linea._Cuenta));
                var lisRecargosFinancieros = lisContrapartidas.Where(linea => CONTABILIDAD._EsRecargoFinanciero(linea._Cuenta));
                lisContrapartidasSoloContrapartidas = lisContrapartidasSoloContrapartidas.ToList().Except(lisDescuentos);
                lisContrapartidasSoloContrapartidas = lisContrapartidasSoloContrapartidas.ToList().Except(lisRecargosFinancieros);

                decimal totalContrapartidas = 0;
                decimal totalImporteSuplidos = 0;
                lisContrapartidasSoloContrapartidas.ToList().ForEach(lolinea =>
                {
                    // Amounts are debe + haber with no sign, unlike the purchase version. Suplido
                    // amounts are also summed on their own.
                    decimal lnImporteLinea = GetImporteLinea(lolinea);
                    totalContrapartidas += lnImporteLinea;
                    var esSuplido = this.ValidacionSuplidos(lolinea._Cuenta);
                    if (esSuplido)
                    {
                        totalImporteSuplidos += lnImporteLinea;
                    }
                    configuracion._AnadirContrapartida(lolinea._Cuenta, lnImporteLinea, esSuplido);
                });

                if (lisDescuentos.Any())
                {
                    // Suplidos are left out of the discount base. Example: counter-entries of 1000
                    // including a 200 suplido, with a discount of 16, give 16 × 100 / 800 = 2.
                    configuracion._PrcDtoPP = GetPorcentaje(lisDescuentos.First(), (totalContrapartidas - totalImporteSuplidos));
                }

                if (lisRecargosFinancieros.Any())
                {
                    // The financial-surcharge base is the sum of the bases of every input line
                    // with a tax code. Example: bases 500 and 500 with a surcharge of 10 give 1.
                    var lisTiposIva = lineasParaElAsiento.Where(lolinea => !String.IsNullOrWhiteSpace(lolinea._Tipo_Iva)).ToList();
                    decimal basesLineasIva = 0;
                    lisTiposIva.ForEach(loLineaIva =>
                    {
                        basesLineasIva += loLineaIva._DeTextoADecimal(loLineaIva._BaseImp);
                    });
                    configuracion._PrcRecFinan = GetPorcentaje(lisRecargosFinancieros.First(), basesLineasIva);
                }

                lisLineasSinIva = lisLineasSinIva.ToList().Except(lisContrapartidas);
            }

            //-----------------------------------------------------------------------
            //RETENCIONES

            var lisTiposRetencion = lisLineasSinIva.Where(lolinea => !String.IsNullOrWhiteSpace(lolinea._Tipo_Ret));
            if (lisTiposRetencion.Any())
            {
                configuracion._AplicaRetCli = true;
                configuracion._ConfiguracionParaRetencion = GenerarConfiguracionParaRetencion(lisTiposRetencion.First(), lisContrapartidasSoloContrapartidas.ToList());
            }
            else
            {
                configuracion._AplicaRetCli = false;
                configuracion._ConfiguracionParaRetencion = null;
            }
            lisLineasSinIva = lisLineasSinIva.ToList().Except(lisTiposRetencion);

            //-----------------------------------------------------------------------
            if (lisLineasSinIva.Any())
            {
                NotificarCuentasSinProcesar(lisLineasSinIva.ToList());
                return null;
            }

            // Fixed defaults: local currency from wc_moneda, exchange rate 1, invoice type 0, and
            // no extra screens or collection posting.
            configuracion._Divisa = Convert.ToString(EW_GLOBAL._GetVariable("wc_moneda"));
            configuracion._Cambio = 1M;
            configuracion._PresentarVencimientos = false;
            configuracion._PresentarFechaBancoCobro = false;
            configuracion._ContabilizarCobro = false;
            configuracion._PresentarVencimientos = false;
            configuracion._TipoFactura = 0;            
            configuracion._PresentarAsiento = false;

            return configuracion;
        }

        private void NotificarCuentasSinProcesar(List<LineaAsientoPredefinido> lineasSinProcesar)
        {
            // Accounts are joined with commas, with no space, in input order.
            var lcCuentas = String.Join(",", lineasSinProcesar.Select(lin => lin._Cuenta).ToArray());

            _Error_Message = "No se puede procesar la plantilla, se han detectado lineas que no se pueden procesar." + Environment.NewLine + "Cuentas: " + lcCuentas;
        }

        /// <summary>
        /// Determina de una cuenta si esta en la configuracion como suplido[cTipoCuenta = 'URE']
        /// </summary>
        /// <param name="tcCuenta"></param>
        /// <returns></returns>
        internal bool ValidacionSuplidos(string tcCuenta)
        {
            // An account counts as a suplido only when the installation flag is on; otherwise this
            // returns false.
            bool lbEsSupl = false;
            if (InstalacionConSuplidos())
            {
                lbEsSupl = CONTABILIDAD._EsSuplido(tcCuenta);
            }
            return lbEsSupl;
        }

        private bool InstalacionConSuplidos()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_suplidos", false));
        }

        private decimal GetImporteLinea(LineaAsientoPredefinido toLinea)
        {
            // The line setters blank one side when the other is filled, so this sum is usually
            // just the one non-blank amount.
            return toLinea._DeTextoADecimal(toLinea._Debe) + toLinea._DeTextoADecimal(toLinea._Haber);
        }

        /// <summary>
        /// Percentage = retention amount × 100 / base, with both at least 0.01. Example: 150 over
        /// 1000 gives 15. The retention applies when the base does not exceed the sum of the
        /// counter-entries. Example: base 1000 against counter-entries of 1000 applies; against 800
        /// it does not. In purchases those sums are signed.
        /// </summary>
        private RetencionGenFact GenerarConfiguracionParaRetencion(LineaAsientoPredefinido toLineaRetencion,
            List<LineaAsientoPredefinido> tlisContrapartidas)
        {

            Decimal importeContrapartidas = 0;
            tlisContrapartidas.ForEach(contrapartida =>
            {
                decimal importe = GetImporteLinea(contrapartida);
                importeContrapartidas += importe;
            });

            string tipoRetencion = toLineaRetencion._Tipo_Ret;
            string cuentaRetencion = toLineaRetencion._Cuenta;
            decimal importeLineaRetencion = Math.Max(GetImporteLinea(toLineaRetencion), 0.01M);

            decimal baseLineaRetencion = toLineaRetencion._DeTextoADecimal(toLineaRetencion._BaseImp);
            decimal prcRetencion = importeLineaRetencion * 100 / Math.Max(baseLineaRetencion, 0.01M);
            bool aplicaRetPro = baseLineaRetencion.CompareTo(importeContrapartidas) <= 0;
            return new RetencionGenFact(tipoRetencion, cuentaRetencion, aplicaRetPro, prcRetencion);
        }

        /// <summary>
        /// Indica si la cuenta es de IVA repercutido o de IVA soportado
        /// </summary>
        /// <param name="tcCuenta">Cuenta a evaluar</param>
        /// <returns>True si es una cuenta de IVA</returns>
        public static bool EsCuentaDeIVA(string tcCuenta)
        {
            // Output-tax accounts count as tax accounts. An input-tax account counts when it does
            // not start with the first three characters of wc_compra. If it does start with them,
            // it must have the full account length and match a non-deductible prorrata account,
            // either from company settings or from any TIPO_IVA row. Shorter accounts that start
            // with that prefix do not count.
            bool lbEsRepercutido = CONTABILIDAD._Tipo_Cuenta(tcCuenta, 0) == eTipoCuenta.IVARepercutido;
            bool lbEsSoportado = false;
            if (CONTABILIDAD._Tipo_Cuenta(tcCuenta, 0) == eTipoCuenta.IVASoportado)
            {
                int lnLongCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
                string lcPrefijoCompra = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra")).Substring(0, 3);
                if (!tcCuenta.StartsWith(lcPrefijoCompra))
                {
                    lbEsSoportado = true;
                }
                else if (tcCuenta.Length.Equals(lnLongCuenta))
                {
                    string lcCtaProrrataNoDeducible = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsopnd"));
                    string lcCtaProrrataNoDeduciblePendiente = Convert.ToString(EW_GLOBAL._GetVariable("wc_prtivsndpd"));
                    if (tcCuenta.Equals(lcCtaProrrataNoDeducible) || tcCuenta.Equals(lcCtaProrrataNoDeduciblePendiente))
                    {
                        lbEsSoportado = true;
                    }
                    else
                    {
                        // The union lists the prorrata accounts set on any tax type; empty values
                        // are excluded in both parts.
                        string lcSql = "SELECT DISTINCT prtivsopnd as ctaprorrata FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE prtivsopnd != '' " + Environment.NewLine +
                            "union all " + Environment.NewLine +
                            "SELECT DISTINCT prtivsndpd as ctaprorrata FROM " + DB.SQLDatabase("GESTION", "TIPO_IVA") + " WHERE prtivsndpd != '' ";
                        DataTable ldtProrrata = new DataTable();
                        if (DB.SQLExec(lcSql, ref ldtProrrata) && ldtProrrata.Rows.Count > 0)
                        {
                            List<string> lisCuentasProrrata = ldtProrrata.AsEnumerable().Select(loRow => loRow.Field<string>("ctaprorrata")).ToList();
                            lbEsSoportado = lisCuentasProrrata.Any(lcCuenta => lcCuenta.Equals(tcCuenta));
                        }
                    }
                }
            }
            return lbEsRepercutido || lbEsSoportado;
        }

        /// <summary>
        /// Indica si la cuenta no es de IVA repercutido ni de IVA soportado
        /// </summary>
        /// <param name="tcCuenta">Cuenta a evaluar</param>
        /// <returns>True si no es una cuenta de IVA</returns>
        public static bool NoEsCuentaDeIVA(string tcCuenta)
        {
            return !EsCuentaDeIVA(tcCuenta);
        }

        /// <summary>
        /// Indica si la cuenta no es de retención repercutida ni soportada
        /// </summary>
        /// <param name="tcCuenta">Cuenta a evaluar</param>
        /// <returns>True si no es una cuenta de retención</returns>
        public static bool NoEsCuentaDeRetencion(string tcCuenta)
        {
            // True unless the account's type is retention output or retention input.
            return CONTABILIDAD._Tipo_Cuenta(tcCuenta, 0) != eTipoCuenta.RetencionRepercutida && CONTABILIDAD._Tipo_Cuenta(tcCuenta, 0) != eTipoCuenta.RetencionSoportada;
        }
        #endregion

    }

    /// <summary>
    ///  Tabla ASIDEFIN en la que se guardan las líneas de las plantillas
    /// </summary>
    public partial class AsientoPredefinido
    {
        /// <summary>
        /// Mantenimiento de las líneas de detalle de las plantillas de asiento
        /// </summary>
        public partial class LineaAsientoPredefinido : ILinTRel
        {
            #region  Eventos
            /// <summary>
            /// Evento que se produce cuando se cambia una cuenta
            /// </summary>
            public event PropertyChangedLineaAsientoPredefinidoHandler CuentaCambiada;

            /// <summary>
            /// Método que se ejecuta cuando se produce un cambio en las cuentas
            /// </summary>
            /// <param name="propertyName">Nombre de la propiedad</param>
            /// <param name="oldVal">Valor anterior</param>
            /// <param name="newVal">Valor nuevo</param>
            private void NotifyCuentaCambiada(string propertyName, string oldVal, string newVal)
            {
                // The event is raised only when someone subscribed. _Cuenta and _Cta both use it
                // and pass their own property name.
                if (CuentaCambiada != null)
                {
                    CuentaCambiada(this, new PropertyChangedLineaAsientoPredefinidoEventArgs(propertyName, oldVal, newVal));
                }
            }
            #endregion

            #region Variables y propiedades

            /// <summary>
            /// Every global value below is read once per line object, at construction.
            /// </summary>
            private readonly bool _wl_Recc = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_recc"));
            private readonly bool trabajaConPlanesAnaliticos = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));

            private readonly int _nLongCuenta = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            
            /// <summary>
            /// The data-access object comes from the dependency injector when the line is built. It
            /// is used to check whether a tax code is a no-sujeto type.
            /// </summary>
            private brinoria.contabilidad.DataAccess.ILineaAsientoPredefinidoDA DataAccess = brinoria.@global.DependencyInjection.DependencyInjector.Instance.Retrieve<ILineaAsientoPredefinidoDA>();

            private string _cNombreImpuesto = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            private readonly bool _trabajaConProrrata = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_prorrata_aplicar"));
            private readonly bool _lTodacuen = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_todacuen"));

            //Variable que determina que variables tenemos en cada datos de entrada(solo practicas)
            private Dictionary<string, List<string>> _dicVariables = new Dictionary<string, List<string>>();

            /// <summary>
            /// Formats results of "=" expressions in SustituirVariableEnPropiedad. The
            /// _dicVariables map above stores, per property name, the variable names found by the
            /// ObtenerVariables methods. Substitution only touches properties with an entry there.
            /// </summary>
            internal ewMascara _MascaraGranTotal = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_grantotal);

            private brinoria.contabilidad.Predefinidos.SecundariasPredefinidos _oPlanAnalitico;
            private bool _lIvaNoSujeto;
            private bool _lCuadre;
            private LineasAsientoPredefinido _oParent;
            private string _cCodigo = "";
            /// <summary>
            /// New lines start in entry 1 with order 1.
            /// </summary>
            private int _nAsiento = 1;
            private int _nOrden = 1;
            private string _cCuenta = "";
            private string _cNombre_Cuenta = "";
            private decimal _nSaldo_Cuenta = 0.0M;
            private string _cDefinicion = "";
            private string _cDebe = "";
            private string _cHaber = "";
            private string _cTipo_Iva = "";
            private string _cTipo_Ret = "";
            private string _cBaseImp = "";
            private string _cCta = "";
            private string _cRelacion = "";
            private string _cNombre_CtaAsig = "";
            private string _cReferencia = string.Empty;

            /// <summary>
            /// Obtiene y establece el código de la plantilla
            /// </summary>
            public string _Codigo
            {
                get { return _cCodigo; }
                // Only a real change is stored, and it also triggers the parent's _Exportar_Null.
                set
                {
                    if (value != _cCodigo)
                    {
                        _cCodigo = value;
                        _oParent?._Exportar_Null();
                    }
                }
            }

            /// <summary>
            /// Obtiene o establece el asiento
            /// </summary>
            public int _Asiento
            {
                get { return _nAsiento; }
                // A negative entry number is replaced by _MaxAsiento: the highest entry among the
                // lines, at least 1. After storing it, _AjustarOrdenANuevoAsiento moves the line
                // to the end of that entry. Example: entry 2 has orders 1–3, and moving a line
                // there gives it order 4.
                set
                {
                    if (value != _nAsiento)
                    {
                        if (value < 0)
                        {
                            value = _MaxAsiento();
                        }

                        _nAsiento = value;
                        _oParent?._Exportar_Null();

                        if (value >= 0)
                        {
                            this._AjustarOrdenANuevoAsiento(value);
                        }
                    }
                }
            }

            /// <summary>
            /// Obtiene o establece el orden
            /// </summary>
            public int _Orden
            {
                get { return _nOrden; }
                // A negative order is replaced by one past the highest order of the line's current
                // entry.
                set
                {
                    if (value != _nOrden)
                    {
                        if (value < 0 || this.SeUsaEnOtraLinea(_nAsiento, value))
                        {
                            value = _NextOrdenDeAsiento(_nAsiento);
                        }
                        _nOrden = value;

                        _oParent?._Exportar_Null();
                    }
                }
            }

            private bool SeUsaEnOtraLinea(int nAsiento, int value)
            {
                return false;
            }

            /// <summary>
            /// Obtiene o establece la Cuenta
            /// </summary>
            public string _Cuenta
            {
                get { return _cCuenta; }
                // Null becomes "". Trailing blanks are trimmed, and an unchanged value does
                // nothing. A code of 1 to 4 characters without a dot is checked as a level-1 to
                // level-4 code. A blank value clears the name and the analytic plans. Anything
                // else is expanded with _Punto_Por_Ceros. If still shorter than a full account, at
                // least one account must start with it. A full account must exist and fit the
                // line's retention and tax codes. On any failure a message is set and the old
                // account stays.
                set
                {
                    if (value == null)
                        value = "";
                   
                    value = value.TrimEnd();
                    if (_cCuenta != value)
                    {
                        // Plans are kept when wl_todacuen is on and HayQueConservarElPlan agrees.
                        // Example: old "4300" and new "43000001" keep the plans.
                        bool allowPersist = (this._lTodacuen && HayQueConservarElPlan(_cCuenta, value));

                        string oldValue = _cCuenta ?? "";
                        Int32 length = value.Length;
                        if (length > 0 && length < 5 && !value.Contains('.'))
                        {
                            ewMante loMte = null;
                            string tcMensaje = "";
                            switch (length)
                            {
                                case 1:
                                    loMte = new brinoria.contabilidad.Nivel1(value);
                                    tcMensaje = "El código de nivel 1 " + value + " no existe.";
                                    break;
                                case 2:
                                    loMte = new brinoria.contabilidad.Nivel2(value);
                                    tcMensaje = "El código de nivel 2 " + value + " no existe.";
                                    break;
                                case 3:
                                    loMte = new brinoria.contabilidad.Nivel3(value);
                                    tcMensaje = "El código de nivel 3 " + value + " no existe.";
                                    break;
                                case 4:
                                    loMte = new brinoria.contabilidad.Nivel4(value);
                                    tcMensaje = "El código de nivel 4 " + value + " no existe.";
                                    break;
                            }
                            // A valid level code replaces the account and its name. Plans are
                            // cleared unless kept, and _Secundaria is set to false.
                            if (loMte._Existe_Registro())
                            {
                                if (!allowPersist)
                                {
                                    _PlanesAnaliticos._Clear();
                                }
                                _cCuenta = value;
                                _Nombre_Cuenta = loMte._Nombre;
                                _Secundaria = false;
                            }
                            else
                            {
                                SetErrorMessage(tcMensaje);
                                // On failure the old account stays, so the event below reports the
                                // same value as old and new.
                                value = _cCuenta;
                            }
                        }
                        else if (string.IsNullOrWhiteSpace(value))
                        {
                            _cCuenta = value;
                            _Nombre_Cuenta = "";
                            // Setting the plans to null makes the next _PlanesAnaliticos read
                            // create an empty set.
                            _PlanesAnaliticos = null;
                            _Secundaria = false;
                        }
                        else
                        {
                            string tcCuenta = FUNCTIONS._Punto_Por_Ceros(value);
                            if (_nLongCuenta > tcCuenta.Length)
                            {
                                bool cuentaValida = false;
                                DataTable lcDataTable = new DataTable();
                                if (DB.SQLExec("SELECT COUNT(*) AS CONTA FROM " + DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE CODIGO LIKE " + DB.SQLString(value + "%") + " ", ref lcDataTable) && lcDataTable.Rows.Count > 0)
                                    cuentaValida = Convert.ToInt32(lcDataTable.Rows[0]["CONTA"]).CompareTo(0) > 0;
                                if (cuentaValida == false)
                                {
                                    _oParent._ewMantePrincipal._Error_Message = "No existe ninguna cuenta que empiece por " + value + ".";
                                    value = _cCuenta;
                                }
                                else
                                {
                                    // A partial account takes the name of the level-4 code made
                                    // from its first four expanded characters. The stored account
                                    // is the value as typed, not its expanded form.
                                    Nivel4 loNivel4 = new Nivel4(tcCuenta.Substring(0, 4));
                                    _Nombre_Cuenta = loNivel4._Nombre;
                                    _Secundaria = false;
                                }
                            }
                            else
                            {
                                using (Cuenta loCuenta = new Cuenta(tcCuenta))
                                {
                                    if (loCuenta._Existe_Registro())
                                    {
                                        bool llLineaPlantillaValida = true;
                                        // Both checks run. If both fail, the tax-type message is
                                        // set last and is the one shown.
                                        if (!string.IsNullOrWhiteSpace(_Tipo_Ret) && this.CuentaNoIncluidaTipoRetencion(_Tipo_Ret, loCuenta._Codigo))
                                        {
                                            this._oParent._ewMantePrincipal._Error_Message = this.MensajeErrorCuentaNoIncluidaTipoRetencion();
                                            value = _cCuenta;
                                            llLineaPlantillaValida = false;
                                        }

                                        if (!string.IsNullOrWhiteSpace(_Tipo_Iva) && CuentaNoIncluidaTipoIVA(_Tipo_Iva, loCuenta._Codigo))
                                        {
                                            this._oParent._ewMantePrincipal._Error_Message = this.MensajeErrorCuentaNoIncluidaTipoIva();
                                            value = _cCuenta;
                                            llLineaPlantillaValida = false;
                                        }

                                        if (llLineaPlantillaValida)
                                        {
                                            _Nombre_Cuenta = loCuenta._Nombre;
                                            // For a full account, the code stored is the one from
                                            // the account record.
                                            value = loCuenta._Codigo;
                                            _nSaldo_Cuenta = loCuenta._Saldo();
                                            // The account allows analytics when its flag is "S" or
                                            // "T".
                                            _Secundaria = loCuenta._Secundaria == "S" || loCuenta._Secundaria == "T";
                                        }
                                    }
                                    else
                                    {
                                        this._oParent._ewMantePrincipal._Error_Message = "El código de cuenta " + value + " no existe.";
                                        value = _cCuenta;
                                    }
                                }
                            }


                            _cCuenta = value;
                            // When the plans are not kept and the account really changed, they are
                            // cleared.
                            if (!allowPersist && _cCuenta != oldValue)
                            {
                                _PlanesAnaliticos._Clear();
                            }

                            // With analytics on, kept plans just take the new account. Otherwise,
                            // for an account that allows analytics, the plans are loaded when rows
                            // are being loaded, or when any of the manual, linear or percentage
                            // distribution modes is on. Outside loading, NivelesDefinidosCorrectos
                            // then checks them.
                            if (trabajaConPlanesAnaliticos)
                            {
                                if (allowPersist)
                                {
                                    _PlanesAnaliticos.ActualizarCuenta(value);
                                }
                                else
                                {
                                    bool bIsLoading = (_oParent != null && _oParent._bIsLoading);
                                    bool lbAutomatico = SecundariasPredefinidos._IntroduccionManualDeSecundarias == false
                                                    && SecundariasPredefinidos._RepartoAutomaticoLineal == false
                                                    && SecundariasPredefinidos._RepartoAutomaticoPorcentual == false;
                                    if (_Secundaria)
                                    {
                                        if (bIsLoading || !lbAutomatico)
                                        {
                                            _PlanesAnaliticos._Load();

                                            if (!bIsLoading)
                                            {
                                                _PlanesAnaliticos.NivelesDefinidosCorrectos(true, true);
                                            }
                                        }
                                    }
                                }
                            }
                        }

                        // The event is raised after the new account is stored, so handlers read
                        // the final value.
                        NotifyCuentaCambiada(nameof(_Cuenta), oldValue, _cCuenta);

                        // If the new account is no longer a client or supplier, the no-sujeto mark
                        // is removed through its setter.
                        if (_IvaNoSujeto && !EsValidaParaIvaNoSujeto())
                        {
                            _IvaNoSujeto = false;
                        }
                    }
                }
            }

            /// <summary>
            /// True only when the line has a parent and the main maintenance is editing or entering
            /// a new record.
            /// </summary>
            internal bool ElMantenimientoEstaEnEdicion()
            {
                if (_oParent == null)
                    return false;

                return _oParent._ewMantePrincipal._Estado == _EstadosMantenimiento.EditandoRegistro ||
                    _oParent._ewMantePrincipal._Estado == _EstadosMantenimiento.EntrandoNuevo;
            }

            /// <summary>
            /// Only with analytics and wl_todacuen both on. The old account must be non-blank and
            /// already have plan rows. Plans are kept when the expanded new value equals the old
            /// one, or is longer and starts with it. Example: "4300" to "430000012" keeps them;
            /// "4300" to "4700" does not.
            /// </summary>
            private bool HayQueConservarElPlan(string actual, string newVal)
            {
                if (this.trabajaConPlanesAnaliticos && this._lTodacuen)
                {
                    actual = actual.TrimEnd();
                    newVal = FUNCTIONS._Punto_Por_Ceros(newVal.Trim());

                    if (string.IsNullOrWhiteSpace(actual))
                        return false;

                    if (_PlanesAnaliticos == null || _PlanesAnaliticos._Items.Count() <= 0)
                        return false;

                    if (actual.Equals(newVal))
                        return true;

                    if (actual.Length < newVal.Length && newVal.StartsWith(actual))
                        return true;
                }
                return false;
            }
            /// <summary>
            /// Obtiene el valor de la variable nombre cuenta
            /// </summary>
            public string _Nombre_Cuenta
            {
                get { return _cNombre_Cuenta; }
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    _cNombre_Cuenta = value;
                }
            }

            /// <summary>
            /// Set only by the _Cuenta setter, from the account's analytics flag or false for level
            /// codes and blanks.
            /// </summary>
            public bool _Secundaria { get; private set; }

            /// <summary>
            /// Obtiene y establece el valor de la variable saldo de cuenta
            /// </summary>
            public decimal _Saldo_Cuenta
            {
                get { return _nSaldo_Cuenta; }
                set { _nSaldo_Cuenta = value; }
            }

            /// <summary>
            /// Obtiene y establece el Plan analítico
            /// </summary>
            public brinoria.contabilidad.Predefinidos.SecundariasPredefinidos _PlanesAnaliticos
            {
                // Created on first read and bound to this line. Assigning null makes the next read
                // start a fresh, empty set.
                get
                {
                    if (_oPlanAnalitico == null)
                    {
                        _oPlanAnalitico = new brinoria.contabilidad.Predefinidos.SecundariasPredefinidos(this);
                    }
                    return _oPlanAnalitico;
                }
                set { _oPlanAnalitico = value; }
            }

            /// <summary>
            /// Obtiene y establece el plan contable 1
            /// </summary>
            public string _PlanContable1
            {
                get
                {
                    return _PlanesAnaliticos._CodigoPlan1;
                }
                set
                {
                    _PlanesAnaliticos._CodigoPlan1 = value;
                }
            }

            /// <summary>
            /// Obtiene y establece el plan contable 2
            /// </summary>
            public string _PlanContable2
            {
                get
                {
                    return _PlanesAnaliticos._CodigoPlan2;
                }
                set
                {
                    _PlanesAnaliticos._CodigoPlan2 = value;
                }
            }

            /// <summary>
            /// Obtiene y establece el plan contable 1 completo
            /// </summary>
            public string _PlanContable1Completo
            {
                get
                {
                    return _PlanesAnaliticos._PlanContable1Completo;
                }
                set
                {
                    _PlanesAnaliticos._PlanContable1Completo = value;
                }
            }

            /// <summary>
            /// Obtiene y establece el plan contable 2 completo
            /// </summary>
            public string _PlanContable2Completo
            {
                get
                {
                    return _PlanesAnaliticos._PlanContable2Completo;
                }
                set
                {
                    _PlanesAnaliticos._PlanContable2Completo = value;

                }
            }

            /// <summary>
            /// Obtiene o establece la definición
            /// </summary>
            public string _Definicion
            {
                get { return _cDefinicion; }
                // Null is stored as an empty string, and trailing blanks are trimmed.
                set
                {
                    if (value != null)
                        value = value.TrimEnd();
                    if (value == null)
                        value = string.Empty;

                    _cDefinicion = value;
                }
            }

            /// <summary>
            /// Obtiene y establece el valor de debe
            /// </summary>
            public string _Debe
            {
                get { return _cDebe; }
                // A non-blank debe blanks the haber and redistributes the analytic amounts.
                // Setting the haber to "" does not touch the debe in turn, because the clearing
                // only runs for non-blank values. Example: debe "100", then haber "50", leaves
                // debe "" and haber "50".
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    _cDebe = value;

                    LimpirarHaberEnFuncionDe(_cDebe);
                }
            }

            private void LimpirarHaberEnFuncionDe(string tcValorDebe)
            {
                if (!String.IsNullOrWhiteSpace(tcValorDebe))
                {
                    _Haber = "";
                    ActualizarDatosImporteRelacionados();
                }
            }

            /// <summary>
            /// With analytics on, the line amount is split again for each plan code that is set.
            /// </summary>
            internal void ActualizarDatosImporteRelacionados()
            {
                if (this.trabajaConPlanesAnaliticos)
                {
                    if (!string.IsNullOrWhiteSpace(this._PlanContable1))
                    {
                        this._PlanesAnaliticos._RepartirImporte(this._PlanContable1);
                    }
                    if (!string.IsNullOrWhiteSpace(this._PlanContable2))
                    {
                        this._PlanesAnaliticos._RepartirImporte(this._PlanContable2);
                    }
                }
            }
            /// <summary>
            /// Obtiene y establece el valor de haber
            /// </summary>
            public string _Haber
            {
                get { return _cHaber; }
                // Mirror of _Debe: a non-blank haber blanks the debe.
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    _cHaber = value;

                    LimpirarDebeEnFuncionDe(_cHaber);
                }
            }

            private void LimpirarDebeEnFuncionDe(string tcValorHaber)
            {
                if (!String.IsNullOrWhiteSpace(tcValorHaber))
                {
                    _Debe = "";
                    ActualizarDatosImporteRelacionados();
                }
            }

            /// <summary>
            /// Obtiene o establece si esta marcado como iva no sujeto
            /// </summary>
            public bool _IvaNoSujeto
            {
                get { return _lIvaNoSujeto; }
                // Only client or supplier lines may be marked. Any other line gets a message and
                // is unmarked. The parent then clears the mark on the other lines of the same
                // entry.
                set
                {
                    if (value)
                    {
                        if (!EsValidaParaIvaNoSujeto())
                        {
                            _oParent._ewMantePrincipal._Error_Message = this.MensajeNoEsValidaParaIvaNoSujeto();
                            value = false;
                        }
                    }
                    _oParent?.EstablecerLineaDeIvaNoSujeto(this, value);

                    _lIvaNoSujeto = value;
                }
            }

            /// <summary>
            /// Obtiene o establece el tipo de iva
            /// </summary>
            public string _Tipo_Iva
            {
                get { return _cTipo_Iva; }
                // With a parent, the code is first checked against TIPO_IVA, and a true result
                // keeps the old code. On a normal line the code must list the line's account. On a
                // no-sujeto line a non-blank code must be a no-sujeto type. Either way, a line
                // cannot also have a retention code. Without a parent, the value is stored
                // unchecked.
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    if (_cTipo_Iva != value)
                    {
                        if (_oParent != null)
                        {
                            if (_oParent.CamposTRel_Validar_Valor("_Tipo_Iva", value, this))
                            {
                                value = _cTipo_Iva;
                            }
                            else
                            {
                                if (!_lIvaNoSujeto)
                                {
                                    if (CuentaNoIncluidaTipoIVA(value, _Cuenta))
                                    {
                                        _oParent._ewMantePrincipal._Error_Message = MensajeErrorCuentaNoIncluidaTipoIva();
                                        value = _cTipo_Iva;
                                    }
                                }
                                else if (MarcadoComoIvaNoSujetoSinSerlo(value, _lIvaNoSujeto))
                                {
                                    _oParent._ewMantePrincipal._Error_Message = MensajeErrorMarcadoComoIvaNoSujetoSinSerlo();
                                    value = _cTipo_Iva;
                                }

                                if (ErrorTipoIvaTipoRetSimultaneo(value, _cTipo_Ret))
                                {
                                    _oParent._ewMantePrincipal._Error_Message = MensajeErrorInformadoTipoIvaTipoRetSimultaneo();
                                    value = _cTipo_Iva;
                                }
                            }
                        }
                        _cTipo_Iva = value;

                        
                        _oParent?._Exportar_Null();
                    }
                }
            }


            /// <summary>
            /// Obtiene o establece el tipo de retencion
            /// </summary>
            public string _Tipo_Ret
            {
                get { return _cTipo_Ret; }
                // Same pattern as _Tipo_Iva: the code must exist, must list the line's account,
                // and cannot sit with a tax code on the same line.
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    if (_cTipo_Ret != value)
                    {
                        if (_oParent != null)
                        {
                            if (_oParent.CamposTRel_Validar_Valor("_Tipo_Ret", value, this))
                            {
                                value = _cTipo_Ret;
                            }
                            else
                            {
                                if (CuentaNoIncluidaTipoRetencion(value, _Cuenta))
                                {
                                    _oParent._ewMantePrincipal._Error_Message = MensajeErrorCuentaNoIncluidaTipoRetencion();
                                    value = _cTipo_Ret;
                                }

                                if (ErrorTipoIvaTipoRetSimultaneo(value, _cTipo_Iva))
                                {
                                    _oParent._ewMantePrincipal._Error_Message = MensajeErrorInformadoTipoIvaTipoRetSimultaneo();
                                    value = _cTipo_Ret;
                                }
                            }
                        }
                        _cTipo_Ret = value;

                        _oParent?._Exportar_Null();
                    }
                }
            }

            /// <summary>
            /// Obtiene o establece la declaración de la base imponible
            /// </summary>
            public string _BaseImp
            {
                get { return _cBaseImp; }
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    _cBaseImp = value;
                }
            }


            /// <summary>
            /// Obtiene o establece la contrapartida de la asignación
            /// </summary>
            public string _Cta
            {
                get { return _cCta; }
                // Same validation as _Cuenta for level codes, partial codes and full accounts, but
                // without the tax or retention checks and without analytics. It fills
                // _Nombre_CtaAsig and raises CuentaCambiada with "_Cta".
                set
                {
                    if (value == null)
                        value = "";

                    value = value.TrimEnd();

                    if (this._cCta != value)
                    {
                        string oldValue = _cCta ?? "";
                        Int32 length = value.Length;
                        if (length > 0 && length < 5 && !value.Contains('.'))
                        {
                            ewMante loMte = null;
                            string tcMensaje = "";
                            switch (length)
                            {
                                case 1:
                                    loMte = new brinoria.contabilidad.Nivel1(value);
                                    tcMensaje = "El código de nivel 1 " + value + " no existe.";
                                    break;
                                case 2:
                                    loMte = new brinoria.contabilidad.Nivel2(value);
                                    tcMensaje = "El código de nivel 2 " + value + " no existe.";
                                    break;
                                case 3:
                                    loMte = new brinoria.contabilidad.Nivel3(value);
                                    tcMensaje = "El código de nivel 3 " + value + " no existe.";
                                    break;
                                case 4:
                                    loMte = new brinoria.contabilidad.Nivel4(value);
                                    tcMensaje = "El código de nivel 4 " + value + " no existe.";
                                    break;
                            }
                            if (loMte._Existe_Registro())
                            {
                                _cCta = value;
                                _Nombre_CtaAsig = loMte._Nombre;
                            }
                            else
                            {
                                _oParent._ewMantePrincipal._Error_Message = tcMensaje;
                                value = _cCta;
                            }
                        }
                        else if (string.IsNullOrWhiteSpace(value))
                        {
                            _cCta = value;
                            _Nombre_CtaAsig = "";
                        }
                        else
                        {
                            string tcCuenta = FUNCTIONS._Punto_Por_Ceros(value);
                            if (_nLongCuenta > tcCuenta.Length)
                            {
                                bool cuentaValida = false;
                                DataTable lcDataTable = new DataTable();
                                if (DB.SQLExec("SELECT COUNT(*) AS CONTA FROM " + DB.SQLDatabase("GESTION", "CUENTAS") + " WHERE CODIGO LIKE " + DB.SQLString(value + "%") + " ", ref lcDataTable) && lcDataTable.Rows.Count > 0)
                                    cuentaValida = Convert.ToInt32(lcDataTable.Rows[0]["CONTA"]).CompareTo(0) > 0;
                                if (cuentaValida == false)
                                {
                                    _oParent._ewMantePrincipal._Error_Message = "No existe ninguna cuenta que empiece por " + value + ".";
                                    value = _cCta;
                                }
                                else
                                {
                                    Nivel4 loNivel4 = new Nivel4(tcCuenta.Substring(0, 4));
                                    _Nombre_CtaAsig = loNivel4._Nombre;
                                }
                            }
                            else
                            {
                                using (Cuenta loCuenta = new Cuenta(tcCuenta))
                                {
                                    if (loCuenta._Existe_Registro())
                                    {
                                        value = loCuenta._Codigo;
                                        _Nombre_CtaAsig = loCuenta._Nombre;
                                    }
                                    else
                                    {
                                        this._oParent._ewMantePrincipal._Error_Message = "El código de cuenta " + value + " no existe.";
                                        value = _cCta;
                                    }
                                }
                            }

                            _cCta = value;
                        }

                        NotifyCuentaCambiada("_Cta", oldValue, _cCta);

                    }
                }
            }

            /// <summary>
            /// Obtiene o establece la relacion del asiento
            /// </summary>
            public string _Relacion
            {
                get { return _cRelacion; }
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    _cRelacion = value;
                }
            }

            /// <summary>
            /// Nombre De la cuenta de asignacion
            /// </summary>
            public string _Nombre_CtaAsig
            {
                get { return _cNombre_CtaAsig; }
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    _cNombre_CtaAsig = value;
                }
            }

            /// <summary>
            /// Obtiene o establece si es línea de cuadre de asiento
            /// </summary>
            public bool _Cuadre
            {
                get { return _lCuadre; }
                // Only a line with no debe and no haber can be the cuadre line. Marking it clears
                // the mark on the other lines of the same entry.
                set
                {
                    if (value)
                    {
                        if (!EsValidaParaCuadreDeAsiento())
                        {
                            _oParent._ewMantePrincipal._Error_Message = this.MensajeNoEsValidaParaCuadreDeAsiento();
                            value = false;
                        }
                    }
                    _oParent.EstablecerLineaDeCuadre(this, value);
                    _lCuadre = value;
                }
            }

            /// <summary>
            /// Obtiene o establece la referencia
            /// </summary>
            public string _Referencia
            {
                get { return _cReferencia; }
                set
                {
                    if (value != null)
                        value = value.TrimEnd();

                    _cReferencia = value;
                }
            }

            //Relaciones
            /// <summary>
            /// Objeto padre
            /// </summary>
            public object _Parent
            {
                get { return _oParent; }
                // Anything assigned must be a LineasAsientoPredefinido, or the cast throws.
                set { _oParent = (LineasAsientoPredefinido)value; }
            }

            /// <summary>
            /// Devuelve el código de la plantilla
            /// </summary>
            public string _Predefinido
            {
                // Without a parent this returns an empty string.
                get
                {
                    string tcPredefinido = string.Empty;
                    if (_Parent != null)
                    {
                        tcPredefinido = ((LineasAsientoPredefinido)this._Parent)._ewMantePrincipal._Codigo;
                    }
                    return tcPredefinido;
                }
            }
            #endregion

            #region Métodos privados

            /// <summary>
            /// Obtiene las variaables
            /// </summary>
            internal List<string> _ObtenerVariables()
            {
                // Returns the distinct variable names found in the listed properties. It also
                // records them in _dicVariables, which _EstablecerVariables needs, so this has to
                // run before substitution.
                List<string> lcPropiedades = new List<string>() { nameof(_Cuenta), nameof(_Definicion), nameof(_Debe), nameof(_Haber), nameof(_Tipo_Iva), nameof(_Tipo_Ret), nameof(_BaseImp), nameof(_Cta), nameof(_Relacion), nameof(_Referencia) };
                return this.ObtenerVariables(lcPropiedades);
            }

            internal List<string> _ObtenerVariablesPropiedadCuenta()
            {
                List<string> lcPropiedades = new List<string>() { nameof(_Cuenta) };
                return this.ObtenerVariables(lcPropiedades);
            }
            internal List<string> _ObtenerVariablesPropiedadCtaAsig()
            {
                List<string> lcPropiedades = new List<string>() { nameof(_Cta) };
                return this.ObtenerVariables(lcPropiedades);

            }

            internal List<string> _ObtenerVariablesPropiedadesDeTipoCuenta()
            {
                List<string> lcPropiedades = new List<string>() { nameof(_Cuenta), nameof(_Cta) };
                return this.ObtenerVariables(lcPropiedades);
            }

            internal List<string> _ObtenerVariablesPropiedadesExceptoDeTipoCuenta()
            {
                List<string> lcPropiedades = new List<string>() { nameof(_Definicion), nameof(_Debe), nameof(_Haber), nameof(_Tipo_Iva), nameof(_Tipo_Ret), nameof(_BaseImp), nameof(_Relacion), nameof(_Referencia) };
                return this.ObtenerVariables(lcPropiedades);
            }

            internal List<string> _ObtenerVariablesPropiedadRelacion()
            {
                List<string> lcPropiedades = new List<string>() { nameof(_Relacion) };
                return this.ObtenerVariables(lcPropiedades);
            }

            internal List<string> _ObtenerVariablesPropiedadesDebeHaber()
            {
                List<string> lcPropiedades = new List<string>() { nameof(_Debe), nameof(_Haber) };
                return this.ObtenerVariables(lcPropiedades);
            }

            //Obtiene los patrones aleatorios
            private List<string> ObtenerVariables(List<string> tlisPropiedades)
            {
                // Account properties are scanned with EvaluarCuentas and the rest with the bracket
                // pattern. Duplicates are removed from the combined list.
                List<string> lcPropPatrones = new List<string>();
                List<string> tmpPatrones = new List<string>();

                if (tlisPropiedades.Contains(nameof(_Cuenta)))
                {
                    tmpPatrones = EvaluarCuentas(_Cuenta, nameof(_Cuenta));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Definicion)))
                {
                    tmpPatrones = EvaluarPatronVariables(_Definicion, nameof(_Definicion));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Debe)))
                {
                    tmpPatrones = EvaluarPatronVariables(_Debe, nameof(_Debe));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Haber)))
                {
                    tmpPatrones = EvaluarPatronVariables(_Haber, nameof(_Haber));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Tipo_Iva)))
                {
                    tmpPatrones = EvaluarPatronVariables(_Tipo_Iva, nameof(_Tipo_Iva));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Tipo_Ret)))
                {
                    tmpPatrones = EvaluarPatronVariables(_Tipo_Ret, nameof(_Tipo_Ret));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_BaseImp)))
                {
                    tmpPatrones = EvaluarPatronVariables(_BaseImp, nameof(_BaseImp));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Cta)))
                {
                    tmpPatrones = EvaluarCuentas(_Cta, nameof(_Cta));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Relacion)))
                {
                    tmpPatrones = EvaluarPatronVariables(_Relacion, nameof(_Relacion));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                if (tlisPropiedades.Contains(nameof(_Referencia)))
                {
                    tmpPatrones = EvaluarPatronVariables(_Referencia, nameof(_Referencia));
                    lcPropPatrones.AddRange(tmpPatrones);
                }

                return lcPropPatrones.Distinct().ToList();
            }


            /// <summary>
            /// Replaces variables only in the debe and haber fields.
            /// </summary>
            internal void _EstablecerVariablesDebeHaber(Dictionary<string, string> tdicValores)
            {
                SustituirVariableEnPropiedad(nameof(_Debe), tdicValores, ref _cDebe);
                SustituirVariableEnPropiedad(nameof(_Haber), tdicValores, ref _cHaber);
            }

            /// <summary>
            /// Writes the backing fields directly through ref. The property setters, with their
            /// validation and debe/haber clearing, do not run.
            /// </summary>
            internal void _EstablecerVariables(Dictionary<string, string> tdicValores)
            {
                SustituirVariableEnPropiedad(nameof(_Cuenta), tdicValores, ref _cCuenta);
                SustituirVariableEnPropiedad(nameof(_Definicion), tdicValores, ref _cDefinicion);
                SustituirVariableEnPropiedad(nameof(_Debe), tdicValores, ref _cDebe);
                SustituirVariableEnPropiedad(nameof(_Haber), tdicValores, ref _cHaber);
                SustituirVariableEnPropiedad(nameof(_Tipo_Iva), tdicValores, ref _cTipo_Iva);
                SustituirVariableEnPropiedad(nameof(_Tipo_Ret), tdicValores, ref _cTipo_Ret);
                SustituirVariableEnPropiedad(nameof(_BaseImp), tdicValores, ref _cBaseImp);
                SustituirVariableEnPropiedad(nameof(_Cta), tdicValores, ref _cCta);
                SustituirVariableEnPropiedad(nameof(_Relacion), tdicValores, ref _cRelacion);
                SustituirVariableEnPropiedad(nameof(_Referencia), tdicValores, ref _cReferencia);
            }

            //Obtiene el patron
            private List<string> EvaluarPatronVariables(string tcLiteral, string tcCampo)
            {
                // Extracts bracketed names with a lazy match. Example: "Factura [NUM] de
                // [CLIENTE]" gives NUM and CLIENTE. The list replaces any earlier one for this
                // property. A blank value returns at once and leaves any earlier entry in place.
                if (string.IsNullOrWhiteSpace(tcLiteral))
                    return new List<string>();

                List<string> lcPatrones = new List<string>();
                string lcPatron = @"\[(.*?)\]";
                foreach (Match match in Regex.Matches(tcLiteral, lcPatron))
                {
                    lcPatrones.Add(match.Groups[1].ToString());
                }

                if (_dicVariables.ContainsKey(tcCampo))
                {
                    _dicVariables[tcCampo] = new List<string>(lcPatrones);
                }
                else
                {
                    _dicVariables.Add(tcCampo, new List<string>(lcPatrones));
                }

                return lcPatrones;
            }

            /// <summary>
            /// An account shorter than a full account is itself taken as a variable name. Example:
            /// with 8-digit accounts, "43" gives "43"; a full account gives nothing.
            /// </summary>
            private List<string> EvaluarCuentas(string tcLiteral, string tcCampo)
            {
                if (string.IsNullOrWhiteSpace(tcLiteral))
                    return new List<string>();

                List<string> lcPatrones = new List<string>();
                if (tcLiteral.Length < EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos))
                {
                    lcPatrones.Add(tcLiteral);
                    if (_dicVariables.ContainsKey(tcCampo))
                    {
                        _dicVariables[tcCampo] = new List<string>(lcPatrones);
                    }
                    else
                    {
                        _dicVariables.Add(tcCampo, new List<string>(lcPatrones));
                    }
                }
                return lcPatrones;
            }

            /// <summary>
            /// For each supplied key recorded for this property: non-account text has "[key]"
            /// replaced, and a changed debe or haber redistributes the analytic amounts. An account
            /// is replaced only when its whole trimmed value equals the key. Then, for properties
            /// with recorded variables, a value starting with "=" is evaluated with
            /// DataTable.Compute. Example: if wc_point is ",", "=1000*0,21" gives 210, formatted
            /// with the grand-total mask. A failed evaluation leaves the substituted text.
            /// </summary>
            private void SustituirVariableEnPropiedad(string tcNombrePropiedad, Dictionary<string, string> tdicValores, ref string tcPropiedad)
            {
                if (_dicVariables.ContainsKey(tcNombrePropiedad))
                {
                    foreach (var loValor in tdicValores)
                    {
                        if (_dicVariables[tcNombrePropiedad].Contains(loValor.Key))
                        {
                            if (tcNombrePropiedad != nameof(_Cuenta) && tcNombrePropiedad != nameof(_Cta))
                            {
                                bool llEsDebeHaber = tcNombrePropiedad == nameof(_Debe) || tcNombrePropiedad == nameof(_Haber);
                                var cBeforeValue = tcPropiedad;

                                tcPropiedad = tcPropiedad.Replace("[" + loValor.Key + "]", loValor.Value);

                                if(llEsDebeHaber && !cBeforeValue.Equals(tcPropiedad)) { this.ActualizarDatosImporteRelacionados(); }
                            }
                            else
                            {
                                // Como las cuentas no llevaban [] ahora no son evaluables porque no se pueden determinar entre patrones
                                if (tcPropiedad.TrimEnd().Equals(loValor.Key))
                                {
                                    tcPropiedad = tcPropiedad.Replace(loValor.Key, loValor.Value);
                                }
                            }
                        }
                    }

                    if (tcPropiedad.TrimStart().StartsWith("="))
                    {
                        try
                        {
                            DataTable dt = new DataTable();

                            string lcSustitucion = tcPropiedad.Trim().TrimStart('=');

                            // Establecer separador decimal para arimética según cultura de la empresa
                            lcSustitucion = lcSustitucion.Replace(EW_GLOBAL._GetVariable("wc_point").ToString(), ".");

                            decimal valorEvaluador = decimal.Parse(dt.Compute(lcSustitucion, "").ToString());
                            tcPropiedad = valorEvaluador.ToString(_MascaraGranTotal._Mascara_Net);

                            // if debe or haber then reload precentages
                            if (tcNombrePropiedad == nameof(_Debe) || tcNombrePropiedad == nameof(_Haber))
                            {
                                this.ActualizarDatosImporteRelacionados();
                            }
                        }
                        catch { /* Suprime mensaje de error */ }
                    }
                }
            }

            #endregion
            /// <summary>
            /// All state comes from the field initialisers, so each new line reads the global
            /// settings again.
            /// </summary>
            public LineaAsientoPredefinido()
            {
            }
        }
    }
}
