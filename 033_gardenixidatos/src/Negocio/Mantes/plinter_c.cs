/*
 * Manages a data guide as a business object: a header record in the IDATOS plinter_c table plus an
 * in-memory BindingList of detail lines (ILineaPlinterD, loaded as plinter_d), each carrying its
 * own additional-info entries (plinter_d2). Codes are zero-padded numeric strings. A new code
 * comes from stepping NextCode past the highest stored code and probing for collisions. _Save runs
 * in a fixed order: reject codes containing BASE, run validarRegistros, do the base save, then
 * copy the sample file, delete lines no longer in memory, add automatic lines, renumber columns,
 * save every line and reload them. _lisLineas is the shared state that validation reads and the
 * automatic-line helpers reorder, extend and trim, so the order of those calls matters. Export
 * writes four serialized XML files and a version text into the start path and zips them into a
 * .guide file; import unzips one, checks the version and hands each XML to IGuia.
 */
namespace gardenix.idatos.Negocio.Mantes
{
    using gardenix.idatos.DataAccess.Interfaz;
    using gardenix.idatos.Negocio.Clases;
    using gardenix.idatos.Negocio.Interficies;
    using gardenix.idatos.Visual.Forms;
    using brinoria.@global;
    using brinoria.@global.DependencyInjection;
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.formul;
    using brinoria.functions;
    using brinoria.txtbox.UserControls;
    using Sage.Zip;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.ComponentModel;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    /// <summary>
    /// Clase para realizar todas las operaciones sobre las guías de datos
    /// Es un objeto DE NEGOCIO.
    /// </summary>
    public class plinter_c : ewMante
    {
        #region ***********Propiedades***********

        /// <summary>
        /// Width of the CODIGO column; -1 means it has not been read yet. _Suma_Numero fills it
        /// once per instance before calling _Obtener_numero, which pads and compares against it.
        /// </summary>
        private int _nMaxLongContador = -1;
        /// <summary>
        /// Length that _Codigo pads to; -1 until the first assignment. Then the setter turns it
        /// into 10, and no other line in this class assigns it, so codes are padded to ten
        /// characters.
        /// </summary>
        private int _nContadorLen = -1;

        private string _cCodigo = string.Empty;
        /// <summary>
        /// Read once when the object is built. Export writes its temporary XML files, the version
        /// text and the final .guide archive into this folder.
        /// </summary>
        private string _cRutaTerminalActual = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
        private string _cFicheroOrigen = string.Empty;
        /// <summary>
        /// Selector created anew on every _ImportarGuia call; ImportarGuiaProceso reads the chosen
        /// path from its _FileName rather than from its own tcRuta argument.
        /// </summary>
        private txtSelFichero _oSelFichero;
        /// <summary>
        /// Cache of the fields available for the current _TIPO. _EsUnCodigoTabla only fills it when
        /// it is null, so after _TIPO changes it keeps the old list until _ObtenerCamposTipoDato is
        /// called again.
        /// </summary>
        private DataTable _dbCamposTipoDato;

        /// <summary>
        /// The setter normalises and propagates the code. Non-blank values are trimmed and
        /// left-padded with zeros; null or whitespace values pass through untouched. Unless an
        /// update is in progress, the value is pushed to the base class and the CODIGO field, and
        /// TIPO may be reset.
        /// </summary>
        public override string _Codigo
        {
            get
            {
                return base._Codigo;
            }
            set
            {
                // First assignment fixes the pad length at 10; the constructor's _Codigo =
                // string.Empty in Inicializar is what normally triggers this.
                if (_nContadorLen == -1)
                {
                    // Asignamos el valor por defecto
                    _nContadorLen = 10;
                }

                if (_nContadorLen > 0 && value != null && !string.IsNullOrWhiteSpace(value))
                {
                    // Example with length 10: " 42" is trimmed to "42" and padded to "0000000042".
                    value = value.Trim().PadLeft(_nContadorLen, '0');
                }

                _cCodigo = value;

                // While _lActualizandoCodigo is true only _cCodigo changes, so the base code, the
                // CODIGO field and TIPO stay as they were.
                if (!_lActualizandoCodigo)
                {
                    base._Codigo = value;

                    if (_lisCampos.ContainsKey("CODIGO"))
                    {
                        _lisCampos["CODIGO"]._NewVal = value;
                        _Exportar_Null();
                    }

                    // Only a stored SOLUCION of 0 (which the getter also returns when the field is
                    // missing) resets TIPO. With the global _Solucion equal to 1, TIPO becomes 5,
                    // and the _TIPO setter then writes SOLUCION 1 and SMALLPROF 10. Otherwise TIPO
                    // becomes 0, which writes SOLUCION 2 and SMALLPROF 1000.
                    switch (_SOLUCION)
                    {
                        case 0:
                            if (EW_GLOBAL._Solucion == 1)
                            {
                                _TIPO = 5;
                                break;
                            }
                            _TIPO = 0;
                            break;
                    }
                }
            }
        }

        public bool _EnUso;

        ///<summary>Número que se debe asignar de forma automática a él/la siguiente cliente/proveedor.</summary>
        override public bool _Suma_Numero()
        {
            // A code that is already set, typed or loaded, is never replaced; the method reports
            // false and leaves it alone.
            if (_Codigo != string.Empty)
            {
                return false;
            }

            // The width is read lazily, because the CODIGO column can differ between
            // installations, and then kept for the life of the instance.
            if (_nMaxLongContador == -1)
            {
                // Seleccionamos la anchura del campo contador de la tabla dado que puede variar de un cliente a otro
                _nMaxLongContador = DB.SQLAnchuraCampo("IDATOS", "PLINTER_C", "CODIGO");
            }

            // Candidate loop. Attempt 0 takes the next code after the highest stored one, and each
            // later attempt steps that candidate with NextCode. nIntentos reaches 11 after the
            // eleventh probe, so at most eleven codes are tried before giving up.
            bool lNumeroAsignado = false;
            int nIntentos = 0;
            string sCodigo = string.Empty;
            DataTable dbCodigosGuias = new DataTable();

            do
            {

                if (nIntentos == 0)
                {
                    sCodigo = _Obtener_numero();
                }
                else
                {
                    sCodigo = NextCode(sCodigo);
                }

                // A candidate counts as assigned only when no row with that exact code exists at
                // the moment of the probe.
                lNumeroAsignado = !_Existe_Numero(sCodigo);

                nIntentos++;
            } while (!lNumeroAsignado && nIntentos <= 10);

            // Assigning through the _Codigo property pads the value and copies it into the base
            // record and the CODIGO field.
            if (lNumeroAsignado)
            {
                // aqui añadimos el nuevo numero.
                _Codigo = sCodigo;
            }
            else
            {
                // After eleven occupied candidates the user sees a warning, the code stays empty
                // and the caller receives false.
                FUNCTIONS._MessageBox("No se ha podido dar el siguiente código de guía de datos.",
                    "Guías de datos", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            return lNumeroAsignado;
        }

        /// <summary>
        /// Builds the first candidate code. It looks at stored codes not starting with BASE in
        /// ascending order and steps the highest one with NextCode. Because stored codes are
        /// zero-padded to the same width, string order matches numeric order, so "0000000041" is
        /// the last row and yields "0000000042".
        /// </summary>
        private string _Obtener_numero()
        {
            string sNumero = string.Empty;

            // Hacemos un SELECT de todos los codigo de guía y obtenemos lsro por el contador del ultimo numero dado.
            DataTable dbCodigosGuias = new DataTable();

            DB.SQLExec($"SELECT CODIGO FROM {DB.SQLDatabase("IDATOS", "PLINTER_C")} WHERE LEFT(CODIGO,4) != 'BASE' " +
                $"ORDER BY CODIGO ASC", ref dbCodigosGuias);


            if (dbCodigosGuias != null && dbCodigosGuias.Rows.Count > 0)
            {
                // The last row of the ascending list is the highest code; it is trimmed before
                // stepping so trailing blanks do not take part in the increment.
                sNumero = Convert.ToString(dbCodigosGuias.Rows[dbCodigosGuias.Rows.Count - 1]["CODIGO"]).Trim();

                string cNewCodigo = NextCode(sNumero);
                // NextCode keeps the length of its input, so this exception fires when the stepped
                // code is longer than the column width read into _nMaxLongContador.
                if (cNewCodigo.Length > _nMaxLongContador)
                {
                    throw new Exception("No hay códigos de guía libres");
                }

                sNumero = cNewCodigo;
            }
            else
            {
                // Si no existe ninguin registro asignamos el primer codigo que sera el 1. y añadirmos los ceros que correspondan
                sNumero = "1".PadLeft(_nMaxLongContador, '0');
            }

            return sNumero;
        }

        /// <summary>
        /// Static variant for callers without an instance. It reads the column width on every call,
        /// steps from the highest non-BASE code and probes up to eleven candidates with
        /// _ExisteNumeroStatic. It shows no message; it either returns a code or throws when the
        /// result is longer than the column.
        /// </summary>
        public static string _ObtenerNumeroStatic()
        {
            string sNumero = string.Empty;

            // Hacemos un SELECT de todos los codigo de guía y obtenemos lsro por el contador del ultimo numero dado.
            System.Data.DataTable dbCodigosGuias = new DataTable();
            bool lNumeroAsignado = false;
            int nIntentos = 0;
            // Read fresh on each call, because there is no instance field to cache it in.
            int nMaxLongContador = DB.SQLAnchuraCampo("IDATOS", "PLINTER_C", "CODIGO");
            DB.SQLExec($"SELECT CODIGO FROM {DB.SQLDatabase("IDATOS", "PLINTER_C")} WHERE LEFT(CODIGO,4) != 'BASE' " +
                $"ORDER BY CODIGO ASC", ref dbCodigosGuias);


            if (dbCodigosGuias != null && dbCodigosGuias.Rows.Count > 0)
            {
                sNumero = Convert.ToString(dbCodigosGuias.Rows[dbCodigosGuias.Rows.Count - 1]["CODIGO"]).Trim();

                // Unlike the instance version, the first candidate is already NextCode of the
                // highest code, and every further iteration steps once more until a code is not
                // found in the table.
                do
                {
                    sNumero = NextCode(sNumero);

                    lNumeroAsignado = !_ExisteNumeroStatic(sNumero);

                    nIntentos++;
                } while (!lNumeroAsignado && nIntentos <= 10);

                // The length check runs after the loop, against the final candidate only.
                if (sNumero.Length > nMaxLongContador)
                {
                    throw new Exception("No hay códigos de guía libres");
                }
            }
            else
            {
                // Si no existe ninguin registro asignamos el primer codigo que sera el 1. y añadirmos los ceros que correspondan
                sNumero = "1".PadLeft(nMaxLongContador, '0');
            }

            return sNumero;
        }
        /// <summary>
        /// Returns true when a row with exactly this code is stored in PLINTER_C; any returned row
        /// counts, so _Suma_Numero moves on to the next candidate.
        /// </summary>
        private bool _Existe_Numero(string tcCodigo)
        {
            bool lExiste = false;

            var dbModelos = new DataTable();

            DB.SQLExec(" SELECT codigo FROM " + DB.SQLDatabase("IDATOS", "PLINTER_C") +
                " WHERE codigo = " + DB.SQLString(tcCodigo) + " ", ref dbModelos);


            // Any row at all means the code is taken; the row content is not inspected.
            if (dbModelos.Rows.Count != 0)
            {
                // El número que tenemos existe algún otro usuario está sacando un número encima de nosotros.  Sacamos otro.
                lExiste = true;
            }

            return lExiste;
        }

        /// <summary>
        /// Static twin of _Existe_Numero, with the same exact-match query, used by
        /// _ObtenerNumeroStatic.
        /// </summary>
        private static bool _ExisteNumeroStatic(string tcCodigo)
        {
            bool lExiste = false;

            var dbModelos = new DataTable();

            DB.SQLExec(" SELECT codigo FROM " + DB.SQLDatabase("IDATOS", "PLINTER_C") +
                " WHERE codigo = " + DB.SQLString(tcCodigo) + " ", ref dbModelos);


            if (dbModelos.Rows.Count != 0)
            {
                // El número que tenemos existe algún otro usuario está sacando un número encima de nosotros.  Sacamos otro.
                lExiste = true;
            }

            return lExiste;
        }


        /// <summary>Propiedad para recuperar el modo de edición de la guía de datos</summary>
        public int _TIPO
        {
            // Reads the TIPO field as an integer; a record without a TIPO field reports 0.
            get
            {
                if (_lisCampos.ContainsKey("TIPO"))
                {
                    return Convert.ToInt32(_lisCampos["TIPO"]._NewVal);
                }

                return 0;
            }
            // Writing TIPO also derives two other fields, each only when it exists in _lisCampos.
            set
            {
                if (_lisCampos.ContainsKey("TIPO"))
                {
                    _lisCampos["TIPO"]._NewVal = value;
                }

                // TIPO values 5, 9 and 11 map to SOLUCION 1 and every other value maps to SOLUCION
                // 2. The browser filter in Inicializar compares SOLUCION with the global solution,
                // so this choice decides where the guide is listed.
                if (_lisCampos.ContainsKey("SOLUCION"))
                {
                    if (5 == value || 9 == value || 11 == value)
                    {
                        _lisCampos["SOLUCION"]._NewVal = 1;
                    }
                    else
                    {
                        _lisCampos["SOLUCION"]._NewVal = 2;
                    }
                }

                // The same three TIPO values give SMALLPROF 10; any other TIPO gives 1000.
                if (_lisCampos.ContainsKey("SMALLPROF"))
                {
                    if (5 == value || 9 == value || 11 == value)
                    {
                        _lisCampos["SMALLPROF"]._NewVal = 10;
                    }
                    else
                    {
                        _lisCampos["SMALLPROF"]._NewVal = 1000;
                    }
                }

            }
        }

        /// <summary>Propiedad para recuperar el modo de inserción de datos de la guía</summary>
        public int _MODO
        {
            // Import mode stored in the MODO field; 0 when the field is missing, and the setter
            // does nothing in that case.
            get
            {
                if (_lisCampos.ContainsKey("MODO"))
                {
                    return Convert.ToInt32(_lisCampos["MODO"]._NewVal);
                }

                return 0;
            }
            set
            {
                if (_lisCampos.ContainsKey("MODO"))
                {
                    _lisCampos["MODO"]._NewVal = value;
                }
            }
        }

        /// <summary>Propiedad para recuperar la configuración del formato csv</summary>
        public string _FORMATO
        {
            // Holds the serialized CSV settings that _ObtenerConfiguracionCSV turns back into a
            // CSVConfig; empty when the field is absent.
            get
            {
                if (_lisCampos.ContainsKey("FORMATO"))
                {
                    return Convert.ToString(_lisCampos["FORMATO"]._NewVal);
                }

                return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("FORMATO"))
                {
                    _lisCampos["FORMATO"]._NewVal = value;
                }
            }
        }

        /// <summary>Propiedad para recuperar de la guía el nombre del fichero de muestra</summary>
        public string _Muestra
        {
            // File name of the sample file. saveFicheroMuestra uses it as the destination name
            // inside the guide's Ficheromuestra folder.
            get
            {
                if (_lisCampos.ContainsKey("MUESTRA"))
                {
                    return Convert.ToString(_lisCampos["MUESTRA"]._NewVal);
                }

                return string.Empty;
            }
            set
            {
                if (_lisCampos.ContainsKey("MUESTRA"))
                {
                    _lisCampos["MUESTRA"]._NewVal = value;
                }
            }
        }

        /// <summary>Propiedad para recuperar la ruta del fichero de muestra a insertar en el modelo</summary>
        public string _FicheroOrigen
        {
            // Full path of the sample file chosen by the user. It lives only in this object and is
            // not part of _lisCampos, so it is lost on reload and only takes effect in the next
            // successful _Save.
            get
            {
                return _cFicheroOrigen;
            }
            set
            {
                _cFicheroOrigen = value;
            }
        }

        /// <summary>Propiedad que indica si es un registro de buse 50</summary>
        public bool _REGBASE50
        {
            // False when the REGBASE50 field is missing. When true, _ExportarGuia refuses to
            // export the guide.
            get
            {
                return _lisCampos.ContainsKey("REGBASE50") && Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
            }
        }

        /// <summary>Proiedad para obtener la solución sobre la que es correcta la guía</summary>
        public int _SOLUCION
        {
            // Read-only; SOLUCION is only written indirectly through the _TIPO setter.
            get
            {
                if (_lisCampos.ContainsKey("SOLUCION"))
                {
                    return Convert.ToInt32(_lisCampos["SOLUCION"]._NewVal);
                }

                return 0;
            }
        }

        /// <summary>Propiedad para recuperar y asignar la última línea del detalle de datos a importar</summary>
        private int _nMaxLinea;
        /// <summary>
        /// _Load sets this to the _Linea of the last loaded line, or 0 when the guide has no lines.
        /// </summary>
        public int _MaxLinea
        {
            get
            {
                return _nMaxLinea;
            }
            set
            {
                _nMaxLinea = value;
            }
        }

        /// <summary>Propiedad para recuperar y almacenar en memoria las líneas de detalle de la guía</summary>
        private BindingList<ILineaPlinterD> _lisLineas = new BindingList<ILineaPlinterD>();
        /// <summary>
        /// The setter replaces the list object itself. Inicializar sets it to null and _LoadLineas
        /// recreates it, so the list exists only after a load.
        /// </summary>
        public BindingList<ILineaPlinterD> _Lineas
        {
            get
            {
                return _lisLineas;
            }
            set
            {
                _lisLineas = value;
            }
        }

        /// <summary>Propiedad para recuperar y almacenar en memnoria el histórico de guías de datos</summary>
        private BindingList<clsHistoricoGuia> _lisHistorico = new BindingList<clsHistoricoGuia>();
        /// <summary>
        /// Same lifecycle as _Lineas: set to null in Inicializar and recreated by _LoadHistorico.
        /// </summary>
        public BindingList<clsHistoricoGuia> _Historico
        {
            get
            {
                return _lisHistorico;
            }
            set
            {
                _lisHistorico = value;
            }
        }
        #endregion

        #region ***********Declaracion de variables***********

        /// <summary>Variable para utilizar la clase de las guias de datos</summary>
        public IGuia guia;

        /// <summary>
        /// Data-access component resolved in Inicializar; _LoadLineas reads the detail rows through
        /// it.
        /// </summary>
        public IPlinter_cDA _plinter_cDA;

        #endregion

        #region ***********Constructores***********

        /// <summary>
        /// Builds an empty guide with no code. The line and history lists stay null until _Load is
        /// called.
        /// </summary>
        public plinter_c()
        {
            Inicializar();
        }

        /// <summary>
        /// Inicializar must run first, because the _Codigo setter and _Load rely on the services,
        /// the table settings and the lists it prepares.
        /// </summary>
        public plinter_c(string tcCodigo)
        {
            Inicializar();
            _Codigo = tcCodigo;
            _Load();
        }

        //Creación de métodos propios del objeto
        private void Inicializar()
        {
            // Both services come from the dependency injector, so each instance gets whatever
            // implementation is registered there.
            guia = DependencyInjector.Instance.Retrieve<IGuia>();

            _plinter_cDA = DependencyInjector.Instance.Retrieve<IPlinter_cDA>();

            // Indicamos el campo clave de la base de datos
            _Clave = "Codigo";
            // Establecemos la base de datos
            _DataBase = "IDATOS";
            // Establecemos la tabla de la base de datos
            _Tabla = "plinter_c";


            // Browser filter. With wl_solofactu set, only guides flagged SOLOFACTU = 1 are listed.
            // Otherwise guides whose SOLUCION is at most the global solution are listed: a global
            // value of 1 shows only SOLUCION 1 guides, while 2 shows both.
            if (EsSoloFactu())
            {
                // Indicamos la condición para que filtre en el browser 
                Navegacion._Condicion = _Browser_Condicion = "SOLOFACTU = 1";
            }
            else
            {
                // Indicamos la condición para que filtre en el browser 
                Navegacion._Condicion = _Browser_Condicion = $"SOLUCION <= {EW_GLOBAL._Solucion}";
            }

            // Indicamos el título que aparecerá en el formulario
            _TituloMantenimiento = "Mantenimiento de guías de datos";
            // Indicamos el nombre de la pantalla
            _Pantalla = "plinter_c";

            // Ajustamos el formulario
            _FormManteBaseType = typeof(frmplinter_c);
            // Clearing the code through the property also fixes the pad length at 10 and may reset
            // TIPO through the SOLUCION switch in the setter.
            _Codigo = string.Empty;
            // The lists start as null; _LoadLineas and _LoadHistorico create them the first time a
            // guide is loaded.
            _Historico = null;
            _Lineas = null;
            _Keys = null;

        }

        /// <summary>
        /// Reads the global flag on every call instead of caching it.
        /// </summary>
        private bool EsSoloFactu()
        {
            return Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_solofactu"));
        }

        /// <summary>Método para cargar los datos de una guía de datos</summary>
        public override void _Load()
        {
            // TIPO is read straight from the stored row before anything else, so SOLUCION and
            // SMALLPROF are derived from it before the lines and the base record are loaded. A
            // blank code skips this step.
            if (!string.IsNullOrWhiteSpace(_Codigo))
            {
                // Obtenemos la solución en base al modo de edición de la guia
                this._TIPO = Convert.ToInt16(DB.SQLValor("PLINTER_C", "CODIGO", _Codigo, "TIPO", "IDATOS"));
            }

            // Cargamos las lineas de detalle de la guía
            this._LoadLineas();

            // Carga un registro enviando la porción del registro que se quiere cargar ('clave_primaria.clave_secundaria.clave_terciaria')
            base._Load();

            // The highest line number is taken from the last element of the loaded list; an empty
            // guide starts from 0.
            if (_Lineas.Count > 0)
            {
                _nMaxLinea = _Lineas[_Lineas.Count - 1]._Linea;
            }
            else
            {
                _nMaxLinea = 0;
            }

            // Cargamos el histórico de ejecución de guías de datos
            _LoadHistorico();
        }


        /// <summary>
        /// Rebuilds the in-memory line list from the detail rows for the current code, creating the
        /// list first when it is null.
        /// </summary>
        private void _LoadLineas()
        {
            if (_Lineas == null)
            {
                _Lineas = new BindingList<ILineaPlinterD>();
            }

            // The list is cleared in place; because the property setter assigns _lisLineas, this
            // clears the same object that _Lineas returns.
            _lisLineas.Clear();

            DataTable dbGuias = new DataTable();

            dbGuias = _plinter_cDA.ConsultaPlinter_d(_DataBase, _Codigo);
            if (dbGuias != null && dbGuias.Rows.Count > 0)
            {
                foreach (DataRow row in dbGuias.Rows)
                {
                    var ldrItem = new plinter_d();
                    // The header is attached before _Load(row) runs, so each line already points
                    // to this guide while it loads.
                    ldrItem._Cabecera = this;
                    ldrItem._Load(row);
                    _lisLineas.Add(ldrItem);
                }
            }
        }

        /// <summary>
        /// Static, so it is shared by every instance; ImportarGuiaProceso clears it before each
        /// import.
        /// </summary>
        private static Dictionary<string, string> _cacheId_rela = new Dictionary<string, string>();

        /// <summary>
        /// Fills the execution history from HISTORIC_C rows that match this code, in linea order;
        /// the list is recreated when null and otherwise cleared first.
        /// </summary>
        private void _LoadHistorico()
        {
            if (_lisHistorico == null)
            {
                _lisHistorico = new BindingList<clsHistoricoGuia>();
            }

            _lisHistorico.Clear();

            DataTable dbHistorico = new DataTable();

            // Rows are ordered by linea so the history appears in the order it was recorded.
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase(_DataBase, "HISTORIC_C")} WHERE codigo = {DB.SQLString(_Codigo)} " +
                $"ORDER BY linea", ref dbHistorico);
            if (dbHistorico != null && dbHistorico.Rows.Count > 0)
            {
                foreach (DataRow row in dbHistorico.Rows)
                {
                    var ldrItem = new clsHistoricoGuia();
                    ldrItem._Load(row);
                    _lisHistorico.Add(ldrItem);
                }
            }
        }

        /// <summary>Método para guardar los datos de una guía de datos</summary>
        /// <returns>True indica que la operación se ha realizado con éxito, false en caso contrario.</returns>
        public override bool _Save()
        {
            // Stays false unless the base save succeeds, which keeps the later _Error_Message
            // reset tied to a real save.
            bool resultado = false;

            // Any code containing "BASE" or "base" is refused; mixed case such as "Base" does not
            // match either check. The warning is skipped while a new record is being entered.
            if (_Codigo.Contains("BASE") || _Codigo.Contains("base"))
            {
                if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
                {
                    FUNCTIONS._MessageBox("El código no es válido, está utilizando la cadena reservada 'BASE'.",
                                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1,
                                        DialogResult.OK, true);
                }
                // The flag is dropped first so the empty code really reaches the base record and
                // the CODIGO field through the setter.
                _lActualizandoCodigo = false;
                _Codigo = "";
                return false;
            }

            // Validation runs before anything is written; when it fails, _Error_Message already
            // holds the reason and nothing is stored.
            if (validarRegistros())
            {
                // The post-save steps run only after the header is stored and only when the guide
                // has a name. Their order matters: lines removed in memory are deleted first,
                // automatic lines are then added, and renumbering happens before each line is
                // written.
                if (base._Save())
                {
                    if (!string.IsNullOrWhiteSpace(_Nombre))
                    {
                        // Subimos el fichero de muestra a la app
                        saveFicheroMuestra();

                        // Eliminamos los datos
                        revisarBorrados();

                        // Comprobamos los registros automáticos de compara
                        registrosAutomaticos();

                        // Rectificamos los tíulos, columnas y lineas
                        renumerarColumnas();

                        // Almacenamos la guía
                        foreach (var ldritem in _lisLineas)
                        {
                            // Every line is saved after renumbering, so the stored column, title
                            // and line number are the final values.
                            ldritem._Save();
                        }

                        // Cargamos las líneas con los valores actualizados
                        _LoadLineas();
                    }

                    // A successful base save counts as success even when _Nombre is blank and the
                    // line steps were skipped.
                    resultado = true;
                }
            }

            // The validation message is cleared when the save succeeds, so callers can read
            // _Error_Message after a refused save.
            if (resultado) _Error_Message = string.Empty;
            return resultado;
        }

        /// <summary>
        /// Checks only manual, importable lines and stops at the first problem. Lines are checked
        /// for a field type, a detail field, a default value, additional-info values, duplicates or
        /// repeated-entry rules, and incompatible field pairs. Then the joined-field check runs in
        /// validation mode and finally the base-field check. Any message is stored in
        /// _Error_Message and false is returned.
        /// </summary>
        private bool validarRegistros()
        {
            string lcError = string.Empty;
            var duplicatesCheck = new List<Tuple<int, int, string>>();
            // A fresh list is created for each validation so the repeated-entry checks only
            // compare lines of this run.
            _cacheRepetir = duplicatesCheck;
            var results = _lisLineas.Where(x => !x._Auto && x._Importable).ToList();
            // Set of the main field ids in use, read later to find incompatible pairs; detail
            // field ids are not part of it.
            var idCampos = new HashSet<int>(results.Select(x => x._IdCampo));
            // Lines are grouped by main field and detail field together. Two lines for field 10
            // with detail -1 form one group of two, which is an error; field 10 with detail 5 and
            // field 10 with detail 6 are separate groups.
            var groupedByIdCampo = results.GroupBy(x => Tuple.Create(x._IdCampo, x._IdCampo_D1)).ToDictionary(g => g.Key, g => g.ToList());
            var dtCamposContrario = new Dictionary<int, DataTable>();

            foreach (var il in _lisLineas)
            {
                // Automatic or non-importable lines are skipped, which is the same filter used to
                // build results, so every line checked below has a group.
                if (il._Auto || !il._Importable) continue;

                if (il._IdCampo == 0)
                {
                    lcError = "Existen registros importables sin tipo de dato indicado.";
                    break;
                }
                if (il._Detalle && il._IdCampo_D1 <= 0)
                {
                    lcError = "Existen registros importables sin dato detallado indicado.";
                    break;
                }
                if (il._ValorDefecto && string.IsNullOrWhiteSpace(il._ValDef))
                {
                    lcError = "Existen registros importables sin valor por defecto indicado.";
                    break;
                }
                if (il._InfAdi)
                {
                    // The inner break only leaves this loop; the check right after it leaves the
                    // outer loop.
                    foreach (var x in il._Plinter_d2)
                    {
                        if (string.IsNullOrWhiteSpace(x._ValDef))
                        {
                            lcError = "Existen registros importables sin valores asociados en la información adicional.";
                            break;
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(lcError)) break;
                if (!il._Repetir)
                {
                    var key = Tuple.Create(il._IdCampo, il._IdCampo_D1);

                    // The key always exists because il passed the same filter as results; the
                    // empty-list fallback is never reached through this loop.
                    if (!groupedByIdCampo.TryGetValue(key, out var lisItems)) lisItems = new List<ILineaPlinterD>();

                    // The message names the first line of the group and adds its detail table
                    // unless that is "SIN DETALLE".
                    if (lisItems.Count() > 1)
                    {
                        lcError = $"El registro importable ({lisItems[0]._NombreCampo.Trim()}";
                        if (lisItems[0]._TablaNombre_D1.Trim() != "SIN DETALLE")
                        {
                            lcError += " - " + lisItems[0]._TablaNombre_D1;
                        }
                        lcError += ") está asociado más de una vez en la guía.";
                        break;
                    }
                }
                else
                {
                    // Lines allowed to repeat skip the duplicate-group check and go through the
                    // additional-info rules instead.
                    lcError = validarRepetidosAdicional(il);
                    if (!string.IsNullOrWhiteSpace(lcError)) break;
                }

                int id;
                // The detail field, when set, is the one whose incompatible fields are looked up;
                // otherwise the main field is used.
                if (il._IdCampo_D1 > 0) 
                    id = il._IdCampo_D1;
                else
                    id = il._IdCampo;

                // Incompatible-field tables are fetched once per id during this validation and
                // reused for later lines with the same id.
                if (!dtCamposContrario.TryGetValue(id, out DataTable dtCamposContrarios))
                {
                    dtCamposContrarios = idatosConfig._ObtenerCamposContrarioCampo(id);
                    dtCamposContrario[id] = dtCamposContrarios;
                }

                if (dtCamposContrarios.Rows.Count > 0)
                {

                    foreach (DataRow ldrItemContrario in dtCamposContrarios.Rows)
                    {
                        // An error is raised when any incompatible id appears among the main field
                        // ids of the importable lines.
                        if (idCampos.Contains(Convert.ToInt32(ldrItemContrario["contrario"].ToString())))
                        {
                            lcError = $"Los campos importables '{ldrItemContrario["nombre_contrario"].ToString()}'" +
                                $" y '{idatosConfig._ObtenerNombreCampo(id)}' son incompatibles en la guía.";
                            break;
                        }
                    }
                }
                if (!string.IsNullOrWhiteSpace(lcError)) break;

            }

            if (string.IsNullOrWhiteSpace(lcError))
            {
                // Runs in validation mode, so missing mandatory joined fields produce a message
                // instead of being added automatically.
                lcError = comprobarCamposJuntar(true);
            }
            if (string.IsNullOrWhiteSpace(lcError))
            {
                // Comprobamos que tenga todos los campos base para la importación
                lcError = comprobarCamposBase();
            }


            if (!string.IsNullOrWhiteSpace(lcError))
            {
                _Error_Message = lcError;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Picks the repeated-entry rule by main field. 50002 checks its entry for field 579 and
        /// accepts "NUEVA"; 50003 checks 1357 and accepts "NUEVO"; 50032 checks 50033 and accepts
        /// the previous year. Any other field has no rule and passes.
        /// </summary>
        private string validarRepetidosAdicional(ILineaPlinterD ldr)
        {
            if (ldr._IdCampo == 50002)
            {
                return validarRepetidos(ldr, 579, "NUEVA");
            }
            if (ldr._IdCampo == 50003)
            {
                return validarRepetidos(ldr, 1357, "NUEVO");
            }
            // The accepted value for 50032 is wc_any minus one as text: if wc_any holds N, the
            // value "N-1" is allowed to repeat.
            int lcAny = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any").ToString()) - 1;
            if (ldr._IdCampo == 50032)
            {
                return validarRepetidos(ldr, 50033, Convert.ToString(lcAny));
            }
            return "";
        }

        /// <summary>
        /// Triples of (line field, additional field, value) already seen in the current validation;
        /// reset at the start of validarRegistros.
        /// </summary>
        List<Tuple<int, int, string>> _cacheRepetir = new List<Tuple<int, int, string>>();

        /// <summary>
        /// Finds the line's single additional entry for tnIdCampo and compares it with the triples
        /// recorded for earlier repeated lines. Example: two 50002 lines whose field 579 values are
        /// both "X" give the duplicate message on the second line, while two lines with "NUEVA"
        /// pass.
        /// </summary>
        private string validarRepetidos(ILineaPlinterD ldr, int tnIdCampo, string lcValorAceptado = "")
        {
            try
            {
                var ilinfo = ldr._Plinter_d2.SingleOrDefault(x => x._IdCampo == tnIdCampo);
                // The scan stops at the first matching triple, whatever the outcome.
                foreach (var item in _cacheRepetir)
                {
                    if (item.Item1 == ldr._IdCampo && item.Item2 == ilinfo._IdCampo && item.Item3 == ilinfo._ValDef)
                    {
                        // Only the accepted value may repeat; any other repeated value is reported
                        // as a duplicate.
                        if (ilinfo._ValDef != lcValorAceptado)
                        {
                            return "Existen registros importables con información adicional duplicada en la guía.";
                        }
                        return "";
                    }
                }

                // The triple is recorded only when the line has an entry for that field and no
                // earlier match was found.
                if (ilinfo != null)
                {
                    _cacheRepetir.Add(new Tuple<int, int, string>(ldr._IdCampo, ilinfo._IdCampo, ilinfo._ValDef));
                }

            }
            catch (Exception ex)
            {

            }
            return "";
        }

        /// <summary>
        /// Removes stored detail rows that are no longer wanted. When the record is being deleted,
        /// every PLINTER_D and PLINTER_D2 row for the code is removed. Otherwise stored lines
        /// missing from memory are deleted, along with every automatic line, which
        /// registrosAutomaticos then adds again where still needed.
        /// </summary>
        private void revisarBorrados()
        {

            string lcWhere = "";
            DataTable ldtLineas = new DataTable();

            // In deletion mode each stored row is loaded into its own object and removed through
            // that object's _Delete.
            if (this._Estado == _EstadosMantenimiento.Borrado)
            {
                // Cargamos las lineas de la base de datos
                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("IDATOS", "PLINTER_D")} WHERE codigo = {DB.SQLString(_Codigo)}",
                    ref ldtLineas);
                foreach (DataRow item in ldtLineas.Rows)
                {
                    var ldr = new plinter_d();
                    ldr._Load(item);
                    ldr._Delete();
                }

                // Cargamos las lineas del detalle2 de la base de datos
                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("IDATOS", "PLINTER_D2")} WHERE codigo = {DB.SQLString(_Codigo)}",
                    ref ldtLineas);
                foreach (DataRow item in ldtLineas.Rows)
                {
                    var ldr = new plinter_d2();
                    ldr._Load(item);
                    ldr._Delete();
                }
            }
            else
            {
                // Borramos los registros no guardados en los que esta el codigo
                foreach (var ldritem in _lisLineas)
                {
                    lcWhere += $" AND linea <> {ldritem._Linea} ";
                }

                // Cargamos las lineas de la base de datos
                DB.SQLExec($"SELECT * FROM {DB.SQLDatabase("IDATOS", "PLINTER_D")} WHERE codigo = {DB.SQLString(_Codigo)}{lcWhere}",
                    ref ldtLineas);
                // Eliminamos los registros de la base de datos
                foreach (DataRow item in ldtLineas.Rows)
                {
                    // The stored row is turned into a plinter_d so that its own _Delete removes
                    // it.
                    var ldr = new plinter_d();
                    ldr._Load(item);
                    ldr._Delete();
                }

                // Eliminamos los registros automáticos cuando el registro se pasa a manual o cambia el tipo de dato
                foreach (var item in _lisLineas)
                {
                    // Automatic lines are removed from storage so that a field that became manual,
                    // or a changed data type, does not leave stale automatic rows.
                    if (item._Auto)
                    {
                        item._Delete();
                    }
                }

                // The loop runs backwards so RemoveAt does not shift the indexes of lines still to
                // be checked.
                for (int i = _lisLineas.Count - 1; i >= 0; i--)
                {
                    if (_lisLineas[i]._Auto)
                    {
                        _lisLineas.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>Método para eliminar los datos de una guía de datos</summary>
        /// <returns>True indica que la operación se ha realizado con éxito, false en caso contrario.</returns>
        public override bool _Delete()
        {
            // The header goes first; lines and files are removed only when the base delete reports
            // success.
            bool resultado = true;
            var lcMuestra = _Muestra;
            resultado = base._Delete();

            if (resultado)
            {
                // Eliminamos las lineás de la guía
                foreach (var ldritem in _lisLineas)
                {
                    // Only the lines loaded in memory are deleted here.
                    ldritem._Delete();
                }

                // Eliminamos los directorios de la guía
                this.deleteFicherosGuia();
            }

            return resultado;
        }

        /// <summary>Método para asignar columnas, títulos y números de línea consecutivos a las líneas de la guía</summary>
        private void renumerarColumnas()
        {
            // Column labels start at "A" and line numbers at 1.
            string lcColumna = "A";
            int lnLinea = 1;

            foreach (var ldritem in _lisLineas)
            {
                // Only manual lines get a column; automatic lines keep their column but still get
                // a line number.
                if (!ldritem._Auto)
                {
                    ldritem._Columna = lcColumna;
                    if (string.IsNullOrWhiteSpace(ldritem._Titulo))
                    {
                        ldritem._Titulo = lcColumna;
                    }
                    // The next label comes from FUNCTIONS._SumarCarRecursivo and is used for the
                    // next manual line.
                    lcColumna = FUNCTIONS._SumarCarRecursivo(lcColumna);
                }

                // Every line, manual or automatic, gets a consecutive number in list order.
                // Automatic lines were moved to the end earlier, so manual lines come first: two
                // manual lines and one automatic one become 1, 2 and 3.
                ldritem._Linea = lnLinea;
                lnLinea++;
            }
        }

        /// <summary>Método para copiar el fichero de muestra a la carpeta de la guía en el servidor</summary>
        private void saveFicheroMuestra()
        {
            // Nothing is copied unless both the sample name and the source path are set.
            if (!string.IsNullOrWhiteSpace(_Muestra) && !string.IsNullOrWhiteSpace(_FicheroOrigen))
            {
                // Destination is the wc_iniservidor root, then MODULOS\IDATOS\GUIAS, then the
                // current group code, then the trimmed guide code and the Ficheromuestra folder.
                string lcRutaDestino = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")),
                    "MODULOS\\IDATOS\\GUIAS\\" + GrupoEmpresa._CodigoGrupoActual() + "\\" + _Codigo.Trim() + "\\Ficheromuestra\\");

                if (!Directory.Exists(lcRutaDestino))
                {
                    Directory.CreateDirectory(lcRutaDestino);
                }

                // An existing file with the same name is kept, so the overwrite flag of File.Copy
                // is never used to replace a sample already stored.
                if (!File.Exists(Path.Combine(lcRutaDestino, _Muestra)))
                {
                    File.Copy(_FicheroOrigen, lcRutaDestino + "\\" + _Muestra, true);
                }
            }
        }

        /// <summary>Método para eliminar la carpeta de ficheros de la guía en el servidor</summary>
        private void deleteFicherosGuia()
        {
            // Same folder tree as saveFicheroMuestra, one level up, so the sample folder and
            // anything else under the guide's code is removed together.
            string lcRutaGuia = Path.Combine(Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor")),
                "MODULOS\\IDATOS\\GUIAS\\" + GrupoEmpresa._CodigoGrupoActual() + "\\" + _Codigo.Trim());

            if (Directory.Exists(lcRutaGuia))
            {
                try
                {
                    // Recursive delete; a failure is passed to DB.Registrar_Error and not
                    // rethrown, so _Delete still reports the header delete result.
                    Directory.Delete(lcRutaGuia, true);
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                }
            }
        }

        /// <summary>Método para añadir y ordenar los registros automáticos de la guía</summary>
        private void registrosAutomaticos()
        {
            // The starting count is compared at the end to decide whether the user should be told
            // about added automatic lines.
            int lnLineasIniciales = _lisLineas.Count;

            // The order matters: automatic lines are moved to the end, automatic duplicates are
            // dropped, then missing joined, base and additional fields are added.
            comprobacionordenCamposAutomaticos();
            comprobarAutomaticosDuplicados();
            comprobarCamposJuntar(false);
            comprobarCamposBase();
            comprobarCamposAdicionales();

            // Because duplicates are removed before additions, the message shows only when the
            // list ends up longer than it started.
            if (_lisLineas.Count > lnLineasIniciales)
            {
                _Info_Message = "Revise los valores por defecto para el alta de datos que se han añadido en la pestaña de Datos automáticos. " +
                    Environment.NewLine + "Podrá cambiar dichos valores añadiéndolos en la pestaña de Columnas a importar.";
            }
        }

        /// <summary>Método para situar los registros automáticos al final de las líneas</summary>
        private void comprobacionordenCamposAutomaticos()
        {
            // OrderBy is stable and false sorts before true, so manual lines keep their order
            // ahead of automatic ones. A new list object replaces the old one, and _Lineas returns
            // the new one.
            _lisLineas = new BindingList<ILineaPlinterD>(_lisLineas.OrderBy(x => x._Auto).ToList());
        }

        /// <summary>Método para quitar los registros automáticos de campos que ya están en otra línea</summary>
        private void comprobarAutomaticosDuplicados()
        {
            // Lines are grouped by main field id. In any group with more than one line, every
            // automatic line is removed, including when the whole group is automatic; the
            // following steps can add a missing field again.
            foreach (var grupo in _lisLineas.GroupBy(l => l._IdCampo))
            {
                if (grupo.Count() > 1)
                {
                    var lisAutomaticos = grupo.Where(x => x._Auto).ToList();
                    if (lisAutomaticos.Count > 0)
                    {
                        foreach (var ldritem in lisAutomaticos)
                        {
                            _lisLineas.Remove(ldritem);
                        }
                    }
                }
            }
        }

        /// <summary>Método para comprobar que la guía tiene los campos base del tipo de dato y añadir los que falten</summary>
        /// <returns>Mensaje de error, vacío si no hay error.</returns>
        private string comprobarCamposBase()
        {
            // Collects base fields that are missing, then appends them as automatic lines. Only
            // fields 287 and 8290 stop the process with a message.
            var lisCamposAnadir = new List<int>();
            bool lEncontrado = false;

            // The table of the current TIPO decides which base fields apply.
            int lnTabla = idatosConfig._ObtenerTabla(_TIPO);
            DataTable dtCamposBase = idatosConfig._ObtenerCamposBase(lnTabla);

            foreach (DataRow ldrCampo in dtCamposBase.Rows)
            {
                lEncontrado = false;
                int lnIdCampo = Convert.ToInt32(ldrCampo["idcampo"]);

                // A line of the same table matches on its main field; a line of another table
                // matches on its detail field. Once a match is found, the remaining lines do not
                // change the result.
                foreach (var il in _lisLineas)
                {
                    if (!lEncontrado)
                    {
                        if (il._IdTabla == lnTabla)
                        {
                            lEncontrado = il._IdCampo == lnIdCampo;
                        }
                        else
                        {
                            lEncontrado = il._IdCampo_D1 == lnIdCampo;
                        }
                    }
                }

                // A missing base field is not required when a manual importable line already uses
                // one of its incompatible fields.
                if (!lEncontrado)
                {
                    bool lTieneContrario = false;
                    DataTable dtCamposContrarios = idatosConfig._ObtenerCamposContrarioCampo(lnIdCampo);

                    foreach (DataRow ldrItemContrario in dtCamposContrarios.Rows)
                    {
                        int lnContrario = Convert.ToInt32(ldrItemContrario["contrario"].ToString());
                        if (_lisLineas.Where(x => x._IdCampo == lnContrario && !x._Auto && x._Importable).Count() > 0)
                        {
                            lTieneContrario = true;
                            break;
                        }
                    }

                    if (!lTieneContrario)
                    {
                        // These two fields are not added automatically. The method returns at once
                        // with a message, and fields collected so far are not added.
                        if (lnIdCampo == 287 || lnIdCampo == 8290)
                        {
                            return "Es necesario indicar el campo " + Convert.ToString(ldrCampo["nombre"]).Trim() + "." +
                                Environment.NewLine + "Añada manualmente el campo en la guía de datos.";
                        }
                        lisCamposAnadir.Add(lnIdCampo);
                    }
                }
            }

            foreach (int lnIdCampo in lisCamposAnadir)
            {
                var ldrItem = new plinter_d();
                ldrItem._Cabecera = this;
                ldrItem._Codigo = _Codigo;
                if (_lisLineas.Count > 0)
                {
                    // New automatic lines are numbered after the current last line;
                    // renumerarColumnas later rewrites all numbers.
                    ldrItem._Linea = _lisLineas[_lisLineas.Count - 1]._Linea + 1;
                }
                else
                {
                    ldrItem._Linea = 1;
                }
                // Automatic lines have no detail field, marked with -1.
                ldrItem._Auto = true;
                ldrItem._IdCampo = lnIdCampo;
                ldrItem._IdCampo_D1 = -1;

                bool lSecundar = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_secundar"));
                // For TIPO 9 without wl_secundar, fields 50034 to 50038 are not added. For
                // example, 50035 is skipped while 50040 is still added. In every other case the
                // line is added.
                if (_TIPO != 9 || lSecundar || ldrItem._IdCampo < 50034 || ldrItem._IdCampo > 50038)
                {
                    _lisLineas.Add(ldrItem);
                }
            }

            return "";
        }

        /// <summary>Método para comprobar los campos que deben informarse juntos en la guía</summary>
        /// <param name="tlValidar">True para validar y devolver el error, false para añadir los campos que falten como automáticos</param>
        /// <returns>Mensaje de error, vacío si no hay error.</returns>
        private string comprobarCamposJuntar(bool tlValidar = false)
        {
            // Each row of the joined-field table gives a field id and a comma-separated list of
            // ids that must accompany it, where a "!" prefix marks an id as mandatory. In
            // validation mode a missing mandatory id returns a message; otherwise missing ids are
            // gathered and appended as automatic lines at the end.
            var lisCamposAnadir = new List<int>();
            bool lEncontrado = false;
            bool lObligatorio = false;
            string[] aCamposJuntar;
            var lisCamposFaltan = new List<string>();
            int lnIdJuntar = 0;
            string lcNombreCampo = string.Empty;

            int lnTabla = idatosConfig._ObtenerTabla(_TIPO);
            DataTable dtCamposJuntar = idatosConfig._ObtenerCamposJuntar(lnTabla);

            // TIPO 9 also takes the joined-field rows of its associated table into the same list.
            if (_TIPO == 9)
            {
                int lnTablaAsociada = idatosConfig._ObtenerTablaAsociada(_TIPO);
                DataTable dtCamposJuntarAsociada = idatosConfig._ObtenerCamposJuntar(lnTablaAsociada);
                dtCamposJuntar = dtCamposJuntar.AsEnumerable().Union(dtCamposJuntarAsociada.AsEnumerable()).CopyToDataTable();
            }

            foreach (DataRow ldrJuntar in dtCamposJuntar.Rows)
            {
                lEncontrado = false;

                // lEncontrado is shared with the inner id loops, so once the last id of a row's
                // list has been found, the remaining lines are skipped for that row.
                foreach (var il in _lisLineas)
                {
                    if (lEncontrado) continue;

                    lObligatorio = false;

                    // Only lines of the guide's table or of table 60008 are checked on their main
                    // field here; every line is also checked on its detail field further down.
                    if (il._IdTabla == lnTabla || il._IdTabla == 60008)
                    {
                        // A line applies when its field is the row's field, or for the listed
                        // combinations of detail table and juntar text; no other combination
                        // applies.
                        bool lAplicable = il._IdCampo == Convert.ToInt32(ldrJuntar["idcampo"])
                            || (il._IdTabla_D1 == 356 && ldrJuntar["juntar"].ToString().Trim() == "!5548")
                            || (il._IdTabla_D1 == 356 && lnTabla == 60 && ldrJuntar["juntar"].ToString().Trim() == "!50059")
                            || (il._IdTabla_D1 == 60008 && ldrJuntar["juntar"].ToString().Trim() == "!50040");

                        if (!lAplicable) continue;

                        // Example: "!12,34" gives "!12", a mandatory 12, and "34", an optional 34.
                        aCamposJuntar = Convert.ToString(ldrJuntar["juntar"]).Split(',');
                        for (int i = 0; i < aCamposJuntar.Length; i++)
                        {
                            lEncontrado = false;
                            lObligatorio = false;
                            if (aCamposJuntar[i].Contains("!"))
                            {
                                lnIdJuntar = Convert.ToInt32(aCamposJuntar[i].Trim().Substring(1));
                                lObligatorio = true;
                            }
                            else
                            {
                                lnIdJuntar = Convert.ToInt32(aCamposJuntar[i].Trim());
                            }

                            // Any line holding the id as main or detail field satisfies it; 50059
                            // is also satisfied by a line for field 1096.
                            foreach (var ilJuntar in _lisLineas)
                            {
                                if (ilJuntar._IdCampo == lnIdJuntar || ilJuntar._IdCampo_D1 == lnIdJuntar)
                                {
                                    lEncontrado = true;
                                }
                                if (lnIdJuntar == 50059 && ilJuntar._IdCampo == 1096)
                                {
                                    lEncontrado = true;
                                }
                            }

                            // Ids already collected for adding are not collected twice, and do not
                            // produce a second error.
                            if (!lEncontrado && !lisCamposAnadir.Contains(lnIdJuntar))
                            {
                                if (lObligatorio && tlValidar)
                                {
                                    lcNombreCampo = idatosConfig._ObtenerNombreCampo(lnIdJuntar);
                                    // With several ids in the list, missing mandatory names are
                                    // gathered so one message can list them all; with a single id
                                    // the message is returned immediately.
                                    if (aCamposJuntar.Length > 1)
                                    {
                                        lisCamposFaltan.Add(lcNombreCampo);
                                        continue;
                                    }

                                    return "Se ha añadido el campo " + il._NombreCampo.Trim() +
                                        ", para poder informar dicho campo es necesario informar en la guía el campo " + lcNombreCampo + "." +
                                        Environment.NewLine + Environment.NewLine +
                                        "Añada manualmente el campo " + lcNombreCampo + " o elimine el campo " + il._NombreCampo.Trim() + ".";
                                }
                                // Ids reach this point when they are optional or when the method
                                // runs in add mode.
                                lisCamposAnadir.Add(lnIdJuntar);
                            }
                        }

                        // The gathered names end the check with a single combined message naming
                        // the line's field.
                        if (lisCamposFaltan.Count <= 0) continue;

                        string lcMensaje = "Se ha añadido el campo " + il._NombreCampo.Trim() +
                            ", para poder informar dicho campo es necesario informar en la guía los campos: " + Environment.NewLine;
                        foreach (string lcCampo in lisCamposFaltan)
                        {
                            lcMensaje += lcCampo + "." + Environment.NewLine;
                        }
                        lcMensaje += Environment.NewLine;
                        lcMensaje += "Añada manualmente los campos o elimine el campo " + il._NombreCampo.Trim() + ".";
                        return lcMensaje;
                    }

                    // Rule matched through a line's detail field. Here only detail fields of other
                    // lines count as present, and messages name the detail table.
                    if (il._IdCampo_D1 == Convert.ToInt32(ldrJuntar["idcampo"]))
                    {
                        aCamposJuntar = Convert.ToString(ldrJuntar["juntar"]).Split(',');
                        for (int i = 0; i < aCamposJuntar.Length; i++)
                        {
                            lEncontrado = false;
                            lObligatorio = false;
                            if (aCamposJuntar[i].Contains("!"))
                            {
                                lnIdJuntar = Convert.ToInt32(aCamposJuntar[i].Substring(1).Trim());
                                lObligatorio = true;
                            }
                            else
                            {
                                lnIdJuntar = Convert.ToInt32(aCamposJuntar[i].Trim());
                            }

                            foreach (var ilJuntar in _lisLineas)
                            {
                                // Unlike the main-field branch, only detail fields are compared
                                // here and 50059 has no substitute.
                                if (ilJuntar._IdCampo_D1 == lnIdJuntar)
                                {
                                    lEncontrado = true;
                                }
                            }

                            if (!lEncontrado && !lisCamposAnadir.Contains(lnIdJuntar))
                            {
                                if (lObligatorio && tlValidar)
                                {
                                    lcNombreCampo = idatosConfig._ObtenerNombreCampo(lnIdJuntar);
                                    if (aCamposJuntar.Length > 1)
                                    {
                                        lisCamposFaltan.Add(lcNombreCampo);
                                        continue;
                                    }

                                    return "Se ha añadido el campo " + il._TablaNombre_D1.Trim() +
                                        ", para poder informar dicho campo es necesario informar en la guía el campo " + lcNombreCampo + "." +
                                        Environment.NewLine +
                                        "Añada manualmente el campo " + lcNombreCampo + " o elimine el campo " + il._TablaNombre_D1.Trim() + ".";
                                }
                                lisCamposAnadir.Add(lnIdJuntar);
                            }
                        }

                        if (lisCamposFaltan.Count > 0)
                        {
                            string lcMensaje = "Se ha añadido el campo " + il._TablaNombre_D1.Trim() +
                                ", para poder informar dicho campo es necesario informar en la guía los campos: " + Environment.NewLine;
                            foreach (string lcCampo in lisCamposFaltan)
                            {
                                lcMensaje += lcCampo + "." + Environment.NewLine;
                            }
                            lcMensaje += "Añada manualmente los campos o elimine el campo " + il._TablaNombre_D1.Trim() + ".";
                            return lcMensaje;
                        }
                    }
                }
            }

            // Lines are only added in add mode; validation never changes _lisLineas here.
            if (!tlValidar)
            {
                foreach (int lnIdCampo in lisCamposAnadir)
                {
                    var ldrItem = new plinter_d();
                    ldrItem._Cabecera = this;
                    ldrItem._Codigo = _Codigo;
                    if (_lisLineas.Count > 0)
                    {
                        ldrItem._Linea = _lisLineas[_lisLineas.Count - 1]._Linea + 1;
                    }
                    else
                    {
                        ldrItem._Linea = 1;
                    }
                    ldrItem._Auto = true;
                    ldrItem._IdCampo = lnIdCampo;
                    ldrItem._IdCampo_D1 = -1;
                    // The new line is flagged for additional info when the field has a logical
                    // help entry.
                    ldrItem._InfAdi = idatosConfig._ExisteCampoAyudaLogico(lnIdCampo);
                    _lisLineas.Add(ldrItem);
                }
            }

            return string.Empty;
        }

        /// <summary>Método para añadir a las líneas la información adicional que falte según su tipo de dato</summary>
        private void comprobarCamposAdicionales()
        {
            // For every line whose main field has configured additional fields, it adds a
            // plinter_d2 entry for each listed id the line lacks. Example: with campo_ad "5, 7"
            // and a line that already has 5, only 7 is added.
            var lisCamposAnadir = new List<int>();
            bool lEncontrado = false;
            string[] aCamposAdicionales;

            int lnTabla = idatosConfig._ObtenerTabla(_TIPO);
            DataTable dtCamposAdicionales = idatosConfig._ObtenerCamposAdicionales(lnTabla);

            foreach (DataRow ldrCampo in dtCamposAdicionales.Rows)
            {
                foreach (var il in _lisLineas)
                {
                    lEncontrado = false;
                    // Each configured row is matched against every line on its main field, so
                    // several lines with the same field each get their missing entries.
                    if (!lEncontrado && il._IdCampo == Convert.ToInt32(ldrCampo["idcampo"]))
                    {
                        aCamposAdicionales = Convert.ToString(ldrCampo["campo_ad"]).Split(',');
                        // The list is reset per matching line, so one line's missing ids never
                        // reach another line.
                        lisCamposAnadir.Clear();
                        for (int i = 0; i < aCamposAdicionales.Length; i++)
                        {
                            lEncontrado = false;
                            foreach (var ilAdicional in il._Plinter_d2)
                            {
                                if (ilAdicional._IdCampo == Convert.ToInt32(aCamposAdicionales[i].Trim()))
                                {
                                    lEncontrado = true;
                                }
                            }

                            if (!lEncontrado && !lisCamposAnadir.Contains(Convert.ToInt32(aCamposAdicionales[i].Trim())))
                            {
                                lisCamposAnadir.Add(Convert.ToInt32(aCamposAdicionales[i].Trim()));
                            }
                        }

                        foreach (int lnIdCampo in lisCamposAnadir)
                        {
                            var ldrItem = new plinter_d2();
                            ldrItem._Codigo = _Codigo;
                            // The new entry is linked to its line through the line's relation ids
                            // for the main and the detail record.
                            ldrItem._Id_d = il._Id_rela;
                            ldrItem._Id_d1 = il._Id_rela_D1;
                            ldrItem._IdCampo = lnIdCampo;
                            il._Plinter_d2.Add(ldrItem);
                        }
                    }
                }
            }
        }
        #endregion

        #region ***********Métodos para utilizar en la importación***********

        /// <summary>Método para exportar la guía de datos a un fichero comprimido</summary>
        public void _ExportarGuia()
        {
            // Base guides cannot be exported; the method returns after informing the user.
            if (_REGBASE50)
            {
                FUNCTIONS._MessageBox("No se permite exportar las guías base.", "Exportar guía", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            string lcError = string.Empty;
            string lcPlinter_c = string.Empty;
            string lcPlinter_d = string.Empty;
            string lcPlinter_d1 = string.Empty;
            string lcPlinter_d2 = string.Empty;
            var oPlinter_c = new Plinter_c_Config();
            var lisPlinter_d = new List<Plinter_d_Config>();
            var lisPlinter_d1 = new List<Plinter_d1_Config>();
            var lisPlinter_d2 = new List<Plinter_d2_Config>();

            // Copies header values into a config object that idatosConfig serializes into text.
            oPlinter_c._Codigo = _Codigo;
            oPlinter_c._Nombre = _Nombre;
            oPlinter_c._Modo = _MODO;
            oPlinter_c._Tipo = _TIPO;
            oPlinter_c._Formato = _FORMATO;
            oPlinter_c._Solucion = _SOLUCION;
            oPlinter_c._Guid_id = _Guid_Id;
            lcPlinter_c = idatosConfig._SerializePlinter_c(oPlinter_c);

            // Every line, automatic ones included, is exported with its relation id so that detail
            // and additional entries can point back to it.
            foreach (var ldritem in _lisLineas)
            {
                var oPlinter_d = new Plinter_d_Config();
                oPlinter_d._Codigo = ldritem._Codigo;
                oPlinter_d._Linea = ldritem._Linea;
                oPlinter_d._Columna = ldritem._Columna;
                oPlinter_d._IdTabla = ldritem._IdTabla;
                oPlinter_d._IdCampo = ldritem._IdCampo;
                oPlinter_d._Auto = ldritem._Auto;
                oPlinter_d._Detalle = ldritem._Detalle;
                oPlinter_d._Inf_Adi = ldritem._InfAdi;
                oPlinter_d._Val_Def = ldritem._ValDef;
                oPlinter_d._Id_rela = ldritem._Id_rela;
                oPlinter_d._Titulo = ldritem._Titulo;
                lisPlinter_d.Add(oPlinter_d);

                // A detail record is written only for lines marked _Detalle. It shares the line's
                // additional-info flag and default value and links back through the line's
                // _Id_rela.
                if (ldritem._Detalle)
                {
                    var oPlinter_d1 = new Plinter_d1_Config();
                    oPlinter_d1._Codigo = ldritem._Codigo;
                    oPlinter_d1._Id_d = ldritem._Id_rela;
                    oPlinter_d1._IdTabla = ldritem._IdTabla_D1;
                    oPlinter_d1._IdCampo = ldritem._IdCampo_D1;
                    oPlinter_d1._Inf_Adi = ldritem._InfAdi;
                    oPlinter_d1._Val_Def = ldritem._ValDef;
                    oPlinter_d1._Id_rela = ldritem._Id_rela_D1;
                    lisPlinter_d1.Add(oPlinter_d1);
                }

                // Additional entries keep their own links and guid, so the importer can rebuild
                // the relations.
                foreach (var ldritem2 in ldritem._Plinter_d2)
                {
                    var oPlinter_d2 = new Plinter_d2_Config();
                    oPlinter_d2._Codigo = ldritem._Codigo;
                    oPlinter_d2._Id_d = ldritem2._Id_d;
                    oPlinter_d2._Id_d1 = ldritem2._Id_d1;
                    oPlinter_d2._IdTabla = ldritem2._IdTabla;
                    oPlinter_d2._IdCampo = ldritem2._IdCampo;
                    oPlinter_d2._Val_Def = ldritem2._ValDef;
                    oPlinter_d2._Guid_id = ldritem2._Guid_id;
                    lisPlinter_d2.Add(oPlinter_d2);
                }
            }

            lcPlinter_d = idatosConfig._SerializePlinter_d(lisPlinter_d);
            lcPlinter_d1 = idatosConfig._SerializePlinter_d1(lisPlinter_d1);
            lcPlinter_d2 = idatosConfig._SerializePlinter_d2(lisPlinter_d2);

            // The five files use fixed names in the start path, and _ComprimirZip expects exactly
            // these names there.
            File.WriteAllText(_cRutaTerminalActual + "\\guia_plinter_c.xml", lcPlinter_c);
            File.WriteAllText(_cRutaTerminalActual + "\\guia_plinter_d.xml", lcPlinter_d);
            File.WriteAllText(_cRutaTerminalActual + "\\guia_plinter_d1.xml", lcPlinter_d1);
            File.WriteAllText(_cRutaTerminalActual + "\\guia_plinter_d2.xml", lcPlinter_d2);
            // The version text is the running wc_versionexe; import refuses a guide whose trimmed
            // version differs.
            File.WriteAllText(_cRutaTerminalActual + "\\guia_version.txt", Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe")));

            // The name is the untrimmed code, an underscore and today's date as yyyyMMdd plus
            // ".guide", for example "0000000042_yyyyMMdd.guide".
            string lcFichero = Path.Combine(_cRutaTerminalActual, string.Format("{1}_{0:yyyyMMdd}", DateTime.Now, _Codigo) + ".guide");

            // The user is asked only when the archive already exists; answering No ends the export
            // without creating a new one.
            if (File.Exists(lcFichero) &&
                FUNCTIONS._MessageBox("El fichero " + lcFichero + " ya existe en el sistema. ¿Desea sobreescribirlo?", "Sobreescribir fichero",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }

            // An empty string from _ComprimirZip means success; otherwise it holds the text shown
            // in the warning.
            lcError = _ComprimirZip(lcFichero);
            if (string.IsNullOrWhiteSpace(lcError))
            {
                FUNCTIONS._MessageBox("Se ha exportado la guía correctamente en el fichero " + lcFichero, "Exportar guía",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            FUNCTIONS._MessageBox(lcError, "Exportar guía", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>Método para importar la información de los ficheros correspondientes de la guía</summary>
        /// <param name="sender">Objeto en el que se lanza el evento.</param>
        /// <param name="e">Parámetros asociados al evento.</param>
        public void _ImportarGuia(object sender, EventArgs e)
        {
            // A new selector is built on each call and wired to ImportarGuiaProceso, which does
            // the actual work once a file is chosen.
            _oSelFichero = new txtSelFichero();
            _oSelFichero._PathDestino = Convert.ToString(EW_GLOBAL._GetVariable("wc_pathinicio"));
            // File type chosen by casting 11 to the selector's enum.
            _oSelFichero._Tipo_Archivos = (txtSelFichero.eTipo_Archivos)11;
            _oSelFichero._Evento_Seleccion_Realizada += new txtSelFichero.Delegar_Seleccion_Realizada(ImportarGuiaProceso);
            _oSelFichero._Click(sender, e);
            // The maintenance view is refreshed after the selector's click has been handled.
            _Refresh();
        }

        /// <summary>Método para procesar el fichero de guía seleccionado</summary>
        /// <param name="sender">Objeto en el que se lanza el evento.</param>
        /// <param name="tcRuta">Ruta seleccionada.</param>
        private void ImportarGuiaProceso(object sender, string tcRuta)
        {
            // The path comes from the selector's _FileName; nothing happens when that file does
            // not exist.
            string lcFichero = _oSelFichero._FileName;
            string lcRutaTemporal = string.Empty;
            string lcVersion = string.Empty;

            if (File.Exists(lcFichero))
            {
                // The archive is unpacked into a temporary folder whose path is returned through
                // lcRutaTemporal.
                guia.DescomprimirZip(lcFichero, out lcRutaTemporal, "");

                // Without guia_version.txt the import stops at once.
                if (!File.Exists(Path.Combine(lcRutaTemporal, "guia_version.txt")))
                {
                    FUNCTIONS._MessageBox("No existe el fichero de metadatos.", "Importar guía", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    using (var oLector = new StreamReader(Path.Combine(lcRutaTemporal, "guia_version.txt")))
                    {
                        lcVersion = oLector.ReadToEnd();
                    }
                }
                catch (Exception ex)
                {
                    DB.Registrar_Error(ex);
                    FUNCTIONS._MessageBox("Se ha producido un error al leer el fichero de metadatos.", "Importar guía", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // Versions are compared after trimming both sides; any difference stops the import
                // and removes the temporary files.
                if (lcVersion.Trim() != Convert.ToString(EW_GLOBAL._GetVariable("wc_versionexe")).Trim())
                {
                    guia.DeleteTmp("");
                    FUNCTIONS._MessageBox("Error al importar la guía. La versión de creación de la guía no es la misma que la versión actual de la aplicación.",
                        "Importar guía", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                // All four XML files must be present before any of them is read.
                if (!File.Exists(Path.Combine(lcRutaTemporal, "guia_plinter_c.xml")) || !File.Exists(Path.Combine(lcRutaTemporal, "guia_plinter_d.xml")) ||
                    !File.Exists(Path.Combine(lcRutaTemporal, "guia_plinter_d1.xml")) || !File.Exists(Path.Combine(lcRutaTemporal, "guia_plinter_d2.xml")))
                {
                    guia.DeleteTmp("");
                    FUNCTIONS._MessageBox("No existen los ficheros de la guía de datos.", "Importar guía", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                try
                {
                    using (var oLectorC = new StreamReader(Path.Combine(lcRutaTemporal, "guia_plinter_c.xml")))
                    using (var oLectorD = new StreamReader(Path.Combine(lcRutaTemporal, "guia_plinter_d.xml")))
                    using (var oLectorD1 = new StreamReader(Path.Combine(lcRutaTemporal, "guia_plinter_d1.xml")))
                    using (var oLectorD2 = new StreamReader(Path.Combine(lcRutaTemporal, "guia_plinter_d2.xml")))
                    {
                        // The shared relation cache is emptied before the header is imported so
                        // the import starts from a clean cache.
                        _cacheId_rela.Clear();

                        // The header is imported first; it provides the guide code and whether an
                        // existing guide was updated. Lines, detail records and additional entries
                        // are imported only when it succeeds, each under that code.
                        if (guia.ImportarGuiaProcesoPlinter_c(oLectorC, out string lcCodigo, out bool lActualizada))
                        {
                            guia.ImportarGuiaProcesoPlinter_d(oLectorD, lcCodigo);
                            guia.ImportarGuiaProcesoPlinter_d1(oLectorD1, lcCodigo);
                            guia.ImportarGuiaProcesoPlinter_d2(oLectorD2, lcCodigo);

                            // The message tells the user whether an existing guide was updated or
                            // a new one was created, with its code.
                            if (lActualizada)
                            {
                                FUNCTIONS._MessageBox("Se ha actualizado la guía existente con código " + lcCodigo, "Importar guías",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                            else
                            {
                                FUNCTIONS._MessageBox("Se ha creado la guía con código " + lcCodigo, "Importar guías",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
                            }
                        }
                    }

                    // The temporary files are removed after a normal run, and also in the catch
                    // below when reading fails.
                    guia.DeleteTmp("");
                }
                catch (Exception ex)
                {
                    guia.DeleteTmp("");
                    DB.Registrar_Error(ex);
                    FUNCTIONS._MessageBox("Se ha producido un error al leer los ficheros de la guía de datos.", "Importar guía", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>Método para comprimir los ficheros de la copia de seguridad</summary>
        /// <param name="tcNombreFichero">Nombre del fichero de la copia de seguridad RE</param>
        /// <returns>Mensaje de error en caso de que se mycho que hacer.</returns>
        private string _ComprimirZip(string tcNombreFichero)
        {
            // Empty means success; otherwise it holds the message shown by _ExportarGuia.
            string lResult = string.Empty;

            try
            {
                // The archive takes the name given by the caller and receives the five files
                // written by _ExportarGuia.
                var zipfile = new SageZip
                {
                    FileName = tcNombreFichero
                };
                zipfile.AddFile(_cRutaTerminalActual + "\\guia_plinter_c.xml");
                zipfile.AddFile(_cRutaTerminalActual + "\\guia_plinter_d.xml");
                zipfile.AddFile(_cRutaTerminalActual + "\\guia_plinter_d1.xml");
                zipfile.AddFile(_cRutaTerminalActual + "\\guia_plinter_d2.xml");
                zipfile.AddFile(_cRutaTerminalActual + "\\guia_version.txt");

                // Any exception while adding or compressing is passed to DB.Registrar_Error and
                // reported through the returned message.
                zipfile.Compress();
            }
            catch (Exception excepcion)
            {
                DB.Registrar_Error(excepcion);
                lResult = "Se ha producido una excepción en la generación del zip de la copia. Compruebe que tenga suficientes permisos: Ejecutar como Administrador.";
            }

            // The five temporary files are passed to DeleteReadOnly whether compression succeeded
            // or not.
            new FileInfo(_cRutaTerminalActual + "\\guia_plinter_c.xml").DeleteReadOnly();
            new FileInfo(_cRutaTerminalActual + "\\guia_plinter_d.xml").DeleteReadOnly();
            new FileInfo(_cRutaTerminalActual + "\\guia_plinter_d1.xml").DeleteReadOnly();
            new FileInfo(_cRutaTerminalActual + "\\guia_plinter_d2.xml").DeleteReadOnly();
            new FileInfo(_cRutaTerminalActual + "\\guia_version.txt").DeleteReadOnly();

            return lResult;
        }
        #endregion

        #region ***********Métodos utilizados por las guías de datos de Plinter***********

        /// <summary>Método para obtener la configuración del csv guardada en la guía de datos</summary>
        public CSVConfig _ObtenerConfiguracionCSV()
        {
            // With no stored format the caller receives a new CSVConfig with its default values.
            var csvConfig = new CSVConfig();
            if (!string.IsNullOrWhiteSpace(_FORMATO))
            {
                csvConfig = idatosConfig._DeserializeCSVConfig(_FORMATO);
            }

            return csvConfig;
        }

        /// <summary>
        /// Copies every writable public property of plinter_c from manteOrigen by reflection,
        /// except that _Codigo is kept, _Guid_Id gets a new uppercase GUID and _Created and
        /// _Modified get the current time. It then rewrites the line identifiers so the copy has
        /// its own relations.
        /// </summary>
        public override ewMante _Clonar(ewMante manteOrigen)
        {
            // Clonamos la cabecera
            foreach (var property in typeof(plinter_c).GetProperties())
            {
                // Read-only properties such as _SOLUCION and _REGBASE50 are skipped by this check.
                if (property.CanWrite)
                {
                    switch (property.Name)
                    {
                        // The clone keeps its own code, so it does not take the source's key.
                        case "_Codigo":
                            {
                                continue;
                            }
                        case "_Guid_Id":
                            {
                                property.SetValue(this, Guid.NewGuid().ToString().ToUpper());
                                continue;
                            }
                        case "_Created":
                        case "_Modified":
                            {
                                property.SetValue(this, DateTime.Now);
                                continue;
                            }
                    }

                    // Every other writable property takes the source value as returned by its
                    // getter.
                    property.SetValue(this, property.GetValue(manteOrigen));
                }
            }

            // Each element is cast to plinter_d, so every line in the list must be a plinter_d and
            // every additional entry a plinter_d2.
            foreach (plinter_d linea in _lisLineas)
            {
                linea._Codigo = _Codigo;
                // New uppercase relation ids are given to the line and to its detail record.
                linea._Id_rela = Guid.NewGuid().ToString().ToUpper();
                linea._Id_rela_D1 = Guid.NewGuid().ToString().ToUpper();

                foreach (plinter_d2 linea2 in linea._Plinter_d2)
                {
                    linea2._Codigo = _Codigo;
                    linea2._Guid_id = Guid.NewGuid().ToString().ToUpper();
                    linea2._Id_d = linea._Id_rela;

                    // An entry tied to a detail record is relinked to the line's new detail id;
                    // entries with a blank _Id_d1 stay tied only to the main line.
                    if (!string.IsNullOrWhiteSpace(linea2._Id_d1))
                    {
                        linea2._Id_d1 = linea._Id_rela_D1;
                    }
                }
            }
            // Returns this instance, now holding the copied values.
            return this;
        }

        #region Métodos auxiliares para trabajar con códigos
        /// <summary>
        /// Adds one to a string of decimal digits with carry, keeping its length. "0009" becomes
        /// "0010" and "0999" becomes "1000", while "999" wraps to "000".
        /// </summary>
        public static string NextCode(string value)
        {
            const string chars = "0123456789";
            char[] result = value.ToCharArray();
            for (int i = result.Length - 1; i >= 0; i--)
            {
                // A character that is not a digit has index -1, so it becomes '0' and stops the
                // carry: "1A" becomes "10".
                int index = Array.IndexOf(chars.ToCharArray(), result[i]);
                // A '9' turns into '0' and the carry moves one position to the left.
                if (index == chars.Length - 1)
                {
                    result[i] = chars[0];
                }
                else
                {
                    result[i] = chars[index + 1];
                    break;
                }
            }
            return new string(result);
        }

        #endregion
        #endregion
        #region ***********Métodos para controlar de los registros en la base de datos y los cambios realizados por el usuario.***********

        /// <summary>
        /// Returns true for ordinary guides. For system guides it returns false and, when asked,
        /// also leaves the refusal text in _Error_Message.
        /// </summary>
        public bool EsUnRegistroNormal(bool tlGenerarMensajeError = false)
        {
            bool lResult = esUnRegistroDeSistema();

            if (lResult && tlGenerarMensajeError)
            {
                base._Error_Message = "Esta operación no está permitida ya que este registro está marcado como registro de sistema.";
            }

            return !lResult;
        }

        private bool esUnRegistroDeSistema()
        {
            bool lResult = false;

            // A guide counts as a system record only when REGBASE50 exists and is true.
            if (_lisCampos.ContainsKey("REGBASE50"))
            {
                lResult = Convert.ToBoolean(_lisCampos["REGBASE50"]._NewVal);
            }

            return lResult;
        }

        #endregion
        #region ***********Métodos para consultar la lista de campos en base a un tipo de dato de la guía de datos***********
        /// <summary>Método para obtener la lista de campos disponibles en función al tipo de dato</summary>
        public DataTable _ObtenerCamposTipoDato()
        {
            // Always reloads the field list for the current TIPO and replaces the cache used by
            // _EsUnCodigoTabla.
            _dbCamposTipoDato = idatosConfig._ObtenerCampos(_TIPO);

            return _dbCamposTipoDato;
        }

        /// <summary>Método para validar si un campo es un código de tabla , con lo que se puede añadir un detalle</summary>
        /// <param name="tnId">Identificador del campo a comprobar</param>
        /// <param name="tcNombre">Nombre del campo a utilizar</param>
        /// <returns>True si es un código de tabla, false en caso contrario.</returns>
        public bool _EsUnCodigoTabla(int tnId, ref string tcNombre)
        {
            // Verificamos si está cargada la lista de campos
            if (_dbCamposTipoDato == null)
            {
                _ObtenerCamposTipoDato();
            }

            if (_dbCamposTipoDato != null)
            {
                // The id is compared as text in the filter expression, for example "idcampo =
                // '12'".
                var rows = _dbCamposTipoDato.Select("idcampo = '" + tnId.ToString() + "'");

                // Only the first matching row counts. tcNombre is set only when that row's tabla
                // flag is true and is left unchanged otherwise.
                if (rows.Count() > 0 && Convert.ToBoolean(rows[0]["tabla"]))
                {
                    tcNombre = rows[0]["nombre"].ToString();
                    return true;
                }
            }

            return false;
        }

        #endregion
        /// <summary>
        /// Reports whether any PLINTER_D rows are already stored for this code.
        /// </summary>
        public bool GuardadoPlinterD()
        {
            DataTable ldtLineas = new DataTable();
            DB.SQLExec($"SELECT * FROM {DB.SQLDatabase(_DataBase, "PLINTER_D")} WHERE codigo = {DB.SQLString(_Codigo)} " +
                $"ORDER BY linea", ref ldtLineas);
            // True only when the query leaves ldtLineas non-null with at least one row.
            return ldtLineas != null && ldtLineas.Rows.Count > 0;
        }
    }
}
