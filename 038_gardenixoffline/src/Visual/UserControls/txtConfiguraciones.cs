using brinoria.db;
using static brinoria.@global.EW_GLOBAL;
using brinoria.txtbox.UserControls;
using brinoria.txtbox;

namespace gardenix.offline.Visual.UserControls
{
    /// <summary>
    /// Objeto para captura de identificador de Configuración
    /// </summary>
    public class txtConfiguraciones : ewtxtcodlabel
    {
        /// <summary>
        /// Usuario actual
        /// </summary>
        string _cUsuario = _GetVariable("wc_usuario").ToString();
        /// <summary>
        /// Creación del objeto
        /// </summary>
        public txtConfiguraciones() { }

        /// <summary>
        /// Cargamos las propiedades del objeto
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // The base properties are loaded first; the assignments below then override them.
            base._Cargar_Propiedades();

            // para los modos táctiles
            _Tactil = false;

            // clave del maestro
            _Codigo = "";

            // Caracter que existra por delante hasta completar la longitud requerida
            _Relleno = '0';

            // Obtiene el valor que se ha tecleado
            _Clave = "codigo";

            // longitud del código
            _Len = 2;

            // expandir automáticamente el código si no tiene la longitud adecuada.
            _Expandir = false;

            // Base de datos completa del fichero del maestro
            _Database = "OFFLINE";

            // tabla
            if (this.UsuarioActualSupervisor() || this._cUsuario == "OFFLINE") _Tabla = "multconf";
            else _Tabla = $"multconf a INNER JOIN {DB.SQLDatabase("OFFLINE", "USERCONF")} AS b ON a.idconf = b.idconf AND b.valor = 1 AND b.usuario = {DB.SQLString(this._cUsuario)}";

            // campo que se leerá en la base de datos a mostrar
            _Nombre = "nombre";

            // ManteBase que se corresponde con estos datos ( si se informa a "", intentará calcularse ).
            _Mante = "CONFCOMU";

            // Campo del origen a usar en la búsqueda
            _Browser_Clave = "codigo";

            // Base de datos que contiene el maestro
            _Browser_Database = "OFFLINE";

            // campo predeterminado
            _Browser_Campo_Predet = "nombre";

            // The supervisor and the OFFLINE user see every configuration. Any other user only
            // sees rows linked to them in USERCONF with valor = 1.
            if (this.UsuarioActualSupervisor() || this._cUsuario == "OFFLINE")
            {
                // Campos en el origen separados por comas.
                _Browser_Campos = "codigo,nombre";

                // tabla del browser
                _Browser_Tabla = "multconf";
            }
            else
            {
                // Campos en el origen separados por comas.
                _Browser_Campos = "a.codigo,a.nombre";

                // tabla del browser
                _Browser_Tabla = $"multconf a INNER JOIN {DB.SQLDatabase("OFFLINE", "USERCONF")} AS b ON a.idconf = b.idconf AND b.valor = 1 AND b.usuario = {DB.SQLString(this._cUsuario)}";
            }

            // Títulos de las columnas para el Browser
            _Browser_Titulos_Campos = "Código,Nombre";

            // Título del Browser.
            _Browser_Titulo = "Listado de mantenimiento de configuraciones";
        }

        /// <summary>
        /// realiza un check para saber si el usuario conectado tiene el perfil de Supervisor
        /// </summary>
        /// <returns></returns>
        private bool UsuarioActualSupervisor()
        {
            // This check compares user names only, not a profile lookup.
            return this._cUsuario == "SUPERVISOR";
        }
    }
    /// <summary>
    /// Objeto para el filtro desde/hasta de configuraciones
    /// </summary>
    public class txtConfiguracionesDesdeHasta : txtFiltroBase
    {
        /// <summary>
        /// Creación del objeto
        /// </summary>
        public txtConfiguracionesDesdeHasta()
        {
            // _Init is also virtual, so an override in a subclass would run here too.
            _Init();
        }
        /// <summary>
        /// Creación del objeto
        /// </summary>
        /// <param name="tlEditando"></param>
        public txtConfiguracionesDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
            // Both constructors call _Init, so the Desde and Hasta controls are created again on
            // every construction.
            _Init();
        }
        /// <summary>
        /// rellenamos los campos
        /// </summary>
        public override void _Init()
        {
            base._Init();

            // variable de tipo de filtro
            this._VariableFiltro = "Configuraciones";


            // clases de Desde y Hasta
            _oFiltroDesde = new txtConfiguraciones();
            // The Desde and Hasta controls get the same per-user table restriction as a single
            // txtConfiguraciones.
            _oFiltroHasta = new txtConfiguraciones();

            // una vez que hemos creado las clases desde y hasta hacemos la parametrización demorada e indicamos el rango
           _Parametrizacion_Demorada();


        }
    }
}
