using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.contabilidad;
using Brinoria.contabilidad.DataAccess.Interfaz;
using Brinoria.contabilidad.DataAccess.Clases;
using brinoria.contabilidad.Form;
using brinoria.formul;
using System.IO.Compression;
using System.IO;


namespace brinoria.contabilidad
{
    /// <summary>
    /// Clase de la legalización de libros electrónicos.
    /// </summary>
    public partial class LegalizacionLibros : DocumentoBase, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region exportar fichero zip con fichero nombres.txt y datos.txt para la legalizacion del los libros
        /// <summary>
        /// Importar fichero legalizacion
        /// </summary>
        /// <param name="tcFicheroZipLegalizacion">Fichero zip de legalización a importar</param>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public bool _ImportarFicheroLegalizacion(string tcFicheroZipLegalizacion)
        {
            // Clears the previous error so a false return always comes with this run's message.
            _Error_Message = "";
            string lcRutaImp = "";

            // Asegurar la carpeta de importación vacía                         
            if (!asegurarCarpetaImportacionVacia(out lcRutaImp))
            {
                return false;
            }

            // Copiar el fichero zip de legalización a la carpeta de importación
            string lcFicheroZipModificado = Path.Combine(lcRutaImp, Path.GetFileName(tcFicheroZipLegalizacion));
            // Throws if a file with that name is already in the folder or the source is missing,
            // rather than returning false.
            File.Copy(tcFicheroZipLegalizacion, lcFicheroZipModificado);
            // Checks that the copy exists before reading the ZIP; on failure the message names
            // both the source and the folder.
            if (!File.Exists(lcFicheroZipModificado))
            {
                _Error_Message = "No se ha podido copiar el fichero ZIP de legalización '" + tcFicheroZipLegalizacion + "' a la carpeta de importación '" + lcRutaImp + "'.";
                return false;
            }

            // Verificar y recuperar archivo zip de importacion
            if (!verificarRecuperarArchivoZip(lcFicheroZipModificado, true))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Exportar fichero legalizacion
        /// </summary>
        /// <returns></returns>
        [ExcludeFromCodeCoverage]
        public bool _ExportarFicheroLegalizacion()
        {
            _Error_Message = "";
            bool bRes = true;
            // The false argument selects the preparation folder where the files are gathered
            // before zipping.
            string lcRutaPreparacion = _RutaGeneracionCompleta(false);


            // Borrar todos los archivos existentes en la carpeta de generación
            if (!borrarTodosArchivosRuta(lcRutaPreparacion))
            {
                _Error_Message = "No se han podido borrar todos los archivos existentes en la carpeta '" + lcRutaPreparacion + "'." +
                    Environment.NewLine + Environment.NewLine + "Imposible realizar la creación de fichero ZIP de la legalización.";
                return false;
            }

            // Copiar cada fichero listado en la carpeta de generación
            if (!exportarCopiarFicherosARutaGeneracion())
            {
                return false;
            }

            // Preparar contenido fichero de texto con la lista de nombres de los archivos: nombres.txt
            if (!exportarPrepararFicheroNombresTxt())
            {
                return false;
            }

            // Preparar contenido fichero de texto con la lista de datos de los archivos: datos.txt
            if (!exportarPrepararFicheroDatosTxt())
            {
                return false;
            }

            // Preparar formato zip ficheros legalización
            if (!exportarPrepararFicheroZip())
            {
                return false;
            }

            // Always true here, because every failure has already returned false.
            return bRes;
        }
        #endregion

        #region Clase para mantenimiento de la tabla: D_LEGLBR y sus Claves
        /// <summary>
        /// Clase para el mantenimiento de la tabla: D_LEGLBR
        /// </summary>
        public class LineasLegalizacionLibros : ewManteTRel<LineasLegalizacionLibros.LineaLegalizacionLibros, LineasLegalizacionLibros.Clave>
        {
            /// <summary>
            /// Read once when the collection is built; used only by the constructor that receives a
            /// year.
            /// </summary>
            private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
            //Guardo los tipos de libro para la propiedad _TipoLibroVisual
            public List<object> _lstTiposLibro = new System.Collections.Generic.List<Object>();
            public Dictionary<string, string> _dicTiposLibro = new Dictionary<string, string>();


            /// <summary>
            /// Referencia a la cabecera a la que está linkada esta.
            /// </summary>         
            public LegalizacionLibros _oLegalizacion
            {
                get { return (LegalizacionLibros)_ewMantePrincipal; }
            }

            /// <summary>
            /// Constructor. Crea una nueva instancia de mantenimiento de líneas de legalizqacion de libros electrónicos.
            /// </summary>
            public LineasLegalizacionLibros()
            : this(null, new LegalizacionLibrosDA())
            { }

            /// <summary>
            /// Crea una nueva instancia al mantenimiento de líneas de legalizqacion de libros electrónicos estableciendo los valores de sus claves.
            /// </summary>
            /// <param name="tcEjercicio">El ejercicio.</param>
            public LineasLegalizacionLibros(string tcEjercicio)
                : this(tcEjercicio, new LegalizacionLibrosDA())
            { }

            /// <summary>
            /// Conexión a moldelo para legalizqacion de libros electrónicos.
            /// </summary>
            /// <param name="legalizacionLibrosDA">Conexión a los datos de legalizqacion de libros electrónicos</param>
            public LineasLegalizacionLibros(ILegalizacionLibrosDA legalizacionLibrosDA) : this(null, legalizacionLibrosDA)
            { }

            /// <summary>
            /// Crea una nueva instancia al mantenimiento de líneas de legalizqacion de libros electrónicos estableciendo los valores de sus claves y mediante una conexión a datos.
            /// </summary>
            /// <param name="tcEjercicio">El ejercicio.</param>
            /// <param name="legalizacionLibrosDA">Conexión a los datos de legalizqacion de libros electrónicos</param>
            public LineasLegalizacionLibros(string tcEjercicio, ILegalizacionLibrosDA legalizacionLibrosDA)
                : base(legalizacionLibrosDA)
            {
                //Cargo lista de tipos de libro
                cargarDicLstTiposLibro(); 
                //Crea la estructura de la linias
                crearEstructura();

                // Without a year the keys stay empty until _Load or _Save copies them from the
                // header.
                if (!string.IsNullOrEmpty(tcEjercicio))
                {
                    _Claves._Empresa._Valor = _lcEmpresa;
                    _Claves._Numero._Valor = tcEjercicio;
                }
            }


            /// <summary>
            /// Construye la estructura de las líneas de legalizqacion de libros electrónicos
            /// </summary>
            private void crearEstructura()
            {
                _DataBase = "COMUNES";
                _Tabla = "D_LEGLBR";
                _OrdenarPor = "LINEA";
                _Condicion = "";

                #region Campos 
                ewCampoTRel loCampo;

                loCampo = _AddCampoTRel("_Empresa", "Empresa", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 7, DataGridViewAutoSizeColumnMode.None, false, gridColumnsTypes.Texto, "Empresa", false);

                loCampo = _AddCampoTRel("_Numero", "Numero", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 7, DataGridViewAutoSizeColumnMode.None, false, gridColumnsTypes.Texto, "Ejercicio", false);
                loCampo._Error_Duplicados = "Ha introducido un valor que ya está asignado a otro registro. No se permiten valores duplicados en este campo.";
                loCampo._Error_Validar_Dato = "Ha introducido un valor que no se ha encontrado en su mantenimiento origen.";

                // Line number key: stored but hidden and not editable, so the user never types it.
                _AddCampoTRel("_Linia", "Linea", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.Si, ewCampoTRel.Editable.No, "", gridColumnsTypes.Número, null, 0, null, "");

                // Holds the stored code; the visible combo column below reads and writes it
                // through _TipoLibroVisual, which has no table column of its own.
                _AddCampoTRel("_TipoLibro", "Tipo", false, true, false, "", gridColumnsTypes.Texto, null, 0, null, "");
                loCampo = _AddCampoTRel("_TipoLibroVisual", "", true, false, true, "Tipo de libro", gridColumnsTypes.Combo, null, 24, _lstTiposLibro, "");
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Error_Duplicados = "";
                loCampo._Error_Validar_Dato = "";
                loCampo._ExpandirPunto = false;
                loCampo._FormatString = "";
                // A book type may not repeat in the grid, whereas configurarCampo allows
                // duplicates for every other field.
                loCampo._PermiteDuplicados = false;


                loCampo = _AddCampoTRel("_RutaArchivo", "Ruta_fich", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 0, DataGridViewAutoSizeColumnMode.Fill, true, gridColumnsTypes.Texto, "Fichero", true);
                // Button column with no property or table column; it only gives a "..." button
                // next to the file path.
                _AddCampoTRel("", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Boton, null, 2, null, "...");

                //Campos de grid;
                loCampo = _AddCampoTRel("_NumLibro", "Num_libro", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 5, DataGridViewAutoSizeColumnMode.None, true, gridColumnsTypes.Texto, "Número", true);

                // The date columns are stored as text but shown and edited with a date column
                // type.
                loCampo = _AddCampoTRel("_FecApertura", "Fec_aper", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 7, DataGridViewAutoSizeColumnMode.None, true, gridColumnsTypes.Fecha, "Fecha apertura", true);
                loCampo = _AddCampoTRel("_FecCierre", "Fec_cierre", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 6, DataGridViewAutoSizeColumnMode.None, true, gridColumnsTypes.Fecha, "Fecha cierre", true);
                loCampo = _AddCampoTRel("_FecCierreAnt", "Fec_cie_an", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 7, DataGridViewAutoSizeColumnMode.None, true, gridColumnsTypes.Fecha, "F.Cierre Lib.Ant.", true);

                loCampo = _AddCampoTRel("_Firma", "Firma", true, true, true, "", gridColumnsTypes.Texto, null, 0, null, "");
                configurarCampo(loCampo, 0, DataGridViewAutoSizeColumnMode.None, false, gridColumnsTypes.Texto, "Firma", false);

                //Campo visual para ver el fichero
                loCampo = _AddCampoTRel("_VerFichero", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Imagen, null, 0, null, "");
                loCampo._AnchoColumna = 3;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Titulo = "Ver";
                //Campo visual para ver los datos del firmado
                loCampo = _AddCampoTRel("_FicheroFirmado", "", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No, "", gridColumnsTypes.Imagen, null, 0, null, "");
                loCampo._AnchoColumna = 5;
                loCampo._AutoModeSizeColumna = DataGridViewAutoSizeColumnMode.None;
                loCampo._Titulo = "Firmado";
                #endregion
            }

            /// <summary>
            /// Establece las propiedades de presentación y validación de un campo del grid
            /// </summary>
            private void configurarCampo(ewCampoTRel toCampo, decimal tnAncho, DataGridViewAutoSizeColumnMode teAutoSize, bool tlEditable, gridColumnsTypes teTipo, string tcTitulo, bool tlVisible)
            {
                toCampo._AnchoColumna = tnAncho;
                toCampo._AutoModeSizeColumna = teAutoSize;
                toCampo._Editable = tlEditable;
                toCampo._Error_Duplicados = "";
                toCampo._Error_Validar_Dato = "";
                toCampo._ExpandirPunto = false;
                toCampo._FormatString = "";
                // Every field set up here allows duplicate values; a column that must be unique
                // has to override this afterwards, as the type column does.
                toCampo._PermiteDuplicados = true;
                toCampo._TipoColumna = teTipo;
                toCampo._Titulo = tcTitulo;
                toCampo._Updatable = true;
                toCampo._Validar_Asignar_Cargando = false;
                toCampo._Validar_Dato_BaseDatos = "";
                toCampo._Validar_Dato_Campos = "";
                toCampo._Validar_Dato_CampoTRel_Asignar = "";
                toCampo._Validar_Dato_Clave = "";
                toCampo._Validar_Dato_Tabla = "";
                toCampo._Visible = tlVisible;
            }

            /// <summary>
            /// Maps each visible label to the code stored in the Tipo column. Labels are the keys,
            /// so they must be unique; a repeated label makes Add throw.
            /// </summary>
            private void cargarDicLstTiposLibro()
            {
                _dicTiposLibro.Clear();
                _dicTiposLibro.Add("Diario" , "DIARIO");
                _dicTiposLibro.Add("Inventario y cuentas anuales" , "INV_CUEN");
                _dicTiposLibro.Add("Balances de comprobación (sumas y saldos)" , "BAL_SUMS");
                _dicTiposLibro.Add("Inventario" , "INVENTAR");
                _dicTiposLibro.Add("Balances" , "BALANCES");
                _dicTiposLibro.Add("Memoria" , "MEMORIA");
                _dicTiposLibro.Add("Mayor" , "MAYOR");
                _dicTiposLibro.Add("Libro de Pérdidas y Ganancias" , "PER_GAN");
                _dicTiposLibro.Add("IVA" , "IVA");
                _dicTiposLibro.Add("Facturas emitidas" , "FAC_EMIT");
                _dicTiposLibro.Add("Facturas recibidas" , "FAC_RECI");
                _dicTiposLibro.Add("Detalle del Diario" , "DET_DIA");
                _dicTiposLibro.Add("Registro de Acciones Nominativas" , "ACCIONES");
                _dicTiposLibro.Add("Registro de Socios" , "SOCIOS");
                _dicTiposLibro.Add("Libro de Actas" , "ACTASCON");
                _dicTiposLibro.Add("Libro de Detalle de Actas" , "ACTASDET");
                _dicTiposLibro.Add("Libro de Actas del Consejo" , "ACTALCON");
                _dicTiposLibro.Add("Libro de Detalle de Actas del Consejo" , "ACTACODE");
                _dicTiposLibro.Add("Libro de Contratos del Socio Único con la Sociedad Unipersonal" , "SOCUNICO");
                _dicTiposLibro.Add("Otros" , "OTROS");

                // The combo list keeps the order of the labels above, since items are added to the
                // dictionary and never removed.
                _lstTiposLibro.Clear();
                foreach (KeyValuePair<string,string> par in _dicTiposLibro)
                {
                    _lstTiposLibro.Add(par.Key);
                }
            }

            /// <summary>
            /// Cargar los datos correspondientes de la clase en el mantenimiento
            /// </summary>
            public override void _Load()
            {
                //Establece los valores iniciales a las claves a partir de la cabecera a la que va asociada
                _Claves._Empresa._Valor = _oLegalizacion._Empresa;
                _Claves._Numero._Valor = _oLegalizacion._Numero;

                // Suspends the date checks in the setters while the base loads the stored rows, so
                // saved data is not refused or reported. The flag is only reset when base._Load
                // returns normally.
                _bIsLoading = true;
                base._Load();
                _bIsLoading = false;
            }

            /// <summary>
            /// Grabar los datos correspondientes de la clase en el mantenimiento
            /// </summary>
            /// <returns>Boleano indicando si el proceso de guardado ha ido correctamente</returns>
            [ExcludeFromCodeCoverage]
            public override bool _Save()
            {
                //Establece los valores iniciales a las claves a partir de la cabecera a la que va asociada
                _Claves._Empresa._Valor = _oLegalizacion._Empresa;
                _Claves._Numero._Valor = _oLegalizacion._Numero;

                return base._Save();
            }


            #region Clase con las claves de acceso a la tabla: D_LEGLBR

            /// <summary>
            /// Clase con las claves de acceso a la tabla: D_LEGLBR
            /// </summary>
            public class Clave : IClaves
            {

                /// <summary>
                /// Empresa
                /// </summary>
                public ClaveTRel _Empresa { get; set; }

                /// <summary>
                /// Ejercicio
                /// </summary>
                public ClaveTRel _Numero { get; set; }

                /// <summary>
                /// Linea
                /// </summary>
                public ClaveTRel _Linia { get; set; }


                /// <summary>
                /// Inicializa una nueva instancia de la clase <see cref="Clave"/>.
                /// </summary>
                public Clave()
                {
                    _Empresa = new ClaveTRel();
                    _Empresa._EsFiltro = true;
                    _Empresa._EsCampoLinea = false;

                    _Numero = new ClaveTRel();
                    _Numero._EsFiltro = true;
                    _Numero._EsCampoLinea = false;

                    _Linia = new ClaveTRel();
                    // Only the line number marks the individual row; company and year act as
                    // filters that select the set of lines.
                    _Linia._EsCampoLinea = true;
                    // Starts at zero for new rows.
                    _Linia._Valor = 0;
                }
            }
            #endregion;

            #region Clase con los valores de las líneas de legalizqacion de libros electrónicos: LegalizacionLibros

            /// <summary>
            /// Clase con los valores de las líneas de legalizqacion de libros electrónicos: LegalizacionLibros
            /// </summary>
            public class LineaLegalizacionLibros : ILinTRel
            {
                #region Variables
                private string _cEmpresa = "";
                private string _cNumero = "";
                private int _nLinia;
                private string _cTipoLibro = "";
                private string _cRutaArchivo = "";
                private string _cNumLibro = "";
                private DateTime? _dFecApertura;
                private DateTime? _dFecCierre;
                private DateTime? _dFecCierreAnt;
                private string _cFirma = "";
                #endregion

                #region Datos de los campos en pantalla
                /// <summary>
                /// Obtiene o establece el: EMPRESA
                /// </summary>
                [DocumentoBase.ReportProperty("Empresa", "", "Empresa:")]
                public string _Empresa
                {
                    get { return _cEmpresa; }
                    set { _cEmpresa = value; }
                }

                /// <summary>
                /// Obtiene o establece el: NUMERO
                /// </summary>
                [DocumentoBase.ReportProperty("Ejercicio", "", "Ejercicio:")]
                public string _Numero
                {
                    get { return _cNumero; }
                    set { _cNumero = value; }
                }

                /// <summary>
                /// Obtiene o establece el: LINIA
                /// </summary>
                public int _Linia
                {
                    get { return _nLinia; }
                    set { _nLinia = value; }
                }

                /// <summary>
                /// Obtiene o establece el: TIPO
                /// </summary>
                public string _TipoLibro
                {
                    // Never returns null, so _TipoLibroVisual can call Trim() on it and Fila_Plena
                    // can compare it with "" directly.
                    get { if (_cTipoLibro == null) { _cTipoLibro = ""; } return _cTipoLibro; }
                    set { _cTipoLibro = value; }
                }

                /// <summary>
                /// Obtiene o establece el: _TipoLibroVisual
                /// </summary>
                public string _TipoLibroVisual
                {
                    // Shows the display label whose code matches the stored type; an unknown or
                    // empty code yields null, so the combo shows nothing.
                    get { return _oLineasLegalizacion._dicTiposLibro.FirstOrDefault(x => x.Value == _TipoLibro.Trim()).Key; }
                    set 
                    {
                        // A null label is ignored and keeps the current type, unlike an unknown
                        // label, which clears it.
                        if (value == null)
                        {
                            return;
                        }

                        string lcValor = "";
                        // The label is trimmed before lookup; an unknown label leaves lcValor
                        // empty, which clears _TipoLibro rather than keeping the old code.
                        _oLineasLegalizacion._dicTiposLibro.TryGetValue(value.Trim(), out lcValor);
                        _TipoLibro = lcValor;
                    }
                }

                /// <summary>
                /// Obtiene o establece el: RUTAARCHIVO
                /// </summary>
                public string _RutaArchivo
                {
                    get { return _cRutaArchivo; }
                    set { _cRutaArchivo = value; }
                }

                /// <summary>
                /// Obtiene o establece el: NUMLIBRO
                /// </summary>
                public string _NumLibro
                {
                    get { return _cNumLibro; }
                    set { _cNumLibro = value; }
                }

                /// <summary>
                /// Obtiene o establece el: FECAPERTURA
                /// </summary>
                [DocumentoBase.ReportProperty("FecApertura", "dd/MM/yyyy", "Fecha apertura:")]
                public DateTime? _FecApertura
                {
                    get { return _dFecApertura; }
                    set 
                    {
                        //Comprobar que la fecha de apertura sea menor a la de cierre
                        if ((_oLineasLegalizacion != null) && !(_oLineasLegalizacion._bIsLoading) && (_dFecApertura != value))
                        {
                            if (value != null)
                            {
                                if (_dFecCierre != null)
                                {
                                    //Comprobar que la fecha sea menor a la de cierre
                                    if (value >= _dFecCierre)
                                    {
                                        // The rejected value is dropped and the message goes to
                                        // the header's _Error_Message_Linea; the setter itself
                                        // signals nothing, so callers must read that message.
                                        _oLineasLegalizacion._oLegalizacion._Error_Message_Linea = "La fecha de apertura " + "(" + Convert.ToDateTime(value).ToShortDateString() + ") debe ser inferior a la fecha de cierre " + "(" + Convert.ToDateTime(_dFecCierre).ToShortDateString() + ").";
                                        return;
                                    }
                                }
                            }
                        }

                        _dFecApertura = value;
                    }
                }

                /// <summary>
                /// Obtiene o establece el: FECCIERRE
                /// </summary>
                [DocumentoBase.ReportProperty("FecCierre", "dd/MM/yyyy", "Fecha cierre:")]
                public DateTime? _FecCierre
                {
                    get { return _dFecCierre; }
                    set 
                    {
                        //Comprobar que la fecha de cierre sea mayor a la de apertura
                        if ((_oLineasLegalizacion != null) && !(_oLineasLegalizacion._bIsLoading) && (_dFecCierre != value))
                        {
                            if (value != null)
                            {
                                if (_dFecApertura != null)
                                {
                                    //Comprobar que la fecha sea mayor a la de apertura
                                    if (_dFecApertura >= value)
                                    {
                                        _oLineasLegalizacion._oLegalizacion._Error_Message_Linea = "La fecha de cierre " + "(" + Convert.ToDateTime(value).ToShortDateString() + ") debe ser superior a la fecha de apertura " + "(" + Convert.ToDateTime(_dFecApertura).ToShortDateString() + ").";
                                        return;
                                    }
                                }
                            }
                        }

                        _dFecCierre = value;
                    }
                }

                /// <summary>
                /// Obtiene o establece el: FECCIERREANT
                /// </summary>
                [DocumentoBase.ReportProperty("FecCierreAnt", "dd/MM/yyyy", "Fecha cierre libro anterior:")]
                public DateTime? _FecCierreAnt
                {
                    get { return _dFecCierreAnt; }
                    set 
                    {
                        if ((_oLineasLegalizacion != null) && !(_oLineasLegalizacion._bIsLoading))
                        {
                            if (value != null)
                            {
                                if (_dFecCierreAnt != value)
                                {
                                    //Comprobar que la fecha de cierre anterior sea menor a la apertura                            
                                    if (value >= _dFecApertura)
                                    {
                                        _oLineasLegalizacion._oLegalizacion._Error_Message_Linea = "La fecha de cierre anterior " + "(" + Convert.ToDateTime(value).ToShortDateString() + ") debe ser inferior a la fecha de apertura " + "(" + Convert.ToDateTime(_dFecApertura).ToShortDateString() + ").";
                                        return;
                                    }
                                }
                            }
                        }
                        // A null value always clears the date, even during editing, because the
                        // checks only apply to non-null values.
                        _dFecCierreAnt = value;
                    }
                }

                /// <summary>
                /// Obtiene o establece el: FIRMA
                /// </summary>
                public string _Firma
                {
                    get { return _cFirma; }
                    set { _cFirma = value; }
                }


                /// <summary>
                /// Obtiene o establece el Padre
                /// </summary>
                public object _Parent
                {
                    get
                    {
                        return loParent;
                    }
                    set
                    {
                        loParent = (LineasLegalizacionLibros)value;
                    }
                }

                LineasLegalizacionLibros loParent;

                /// <summary>
                /// Obtiene el LineasLegalizacionLibros heredado
                /// </summary>
                private LineasLegalizacionLibros _oLineasLegalizacion
                {
                    get { return loParent; }
                }

                #endregion

                /// <summary>
                /// Constructor. Crea una nueva instancia de linias de legalizqacion de libros electrónicos.
                /// </summary>
                public LineaLegalizacionLibros()
                {
                }

                /// <summary>
                /// Informa si contiene los valores necesarios para ser una fila válida
                /// </summary>
                /// <returns></returns>
                public bool Fila_Plena()
                {
                    // A row counts as complete only with both a book type code and a file path;
                    // the number and the dates are not needed.
                    return (_TipoLibro != "" && _RutaArchivo != "");
                }
            }
            #endregion;
        }
        #endregion
    }
}
