/*
 * Captures a scheduled offline task's configuration values, together with the current company
 * group code, so that two snapshots can be compared. Equals checks all nine values.
 * RequiereBorradoDatosOriginales looks only at the values that identify the task's data: code,
 * configuration id, branch code and type.
 */
using gardenix.offline.Negocio.Interficies;
using brinoria.ewbase;

namespace gardenix.offline.Negocio.Clases {
    internal class TareasProgramadasOfflineMemento : System.IEquatable<TareasProgramadasOfflineMemento>, ITareaProgramadaOffline_DatosConfiguracion {
        public string _Grupo => _grupo;
        private string _grupo = "";

        public string _Codigo => _codigo;
        private string _codigo = "";

        public int _Tipo => _tipo;
        /// <summary>
        /// A value of -1, or an empty string, marks a snapshot made with the parameterless
        /// constructor, which copies nothing from a task.
        /// </summary>
        private int _tipo = -1;

        public int _Conexion => _conexion;
        private int _conexion = -1;

        public int _IdConf => _idConf;
        private int _idConf = -1;

        public string _HoraEnvio => _horaEnvio;
        private string _horaEnvio = "";

        public string _HoraRecepcion => _horaRecepcion;
        private string _horaRecepcion = "";

        public bool _EsSucursal => _esSucursal;
        private bool _esSucursal;

        public string _CodigoSucursal => _codigoSucursal;
        private string _codigoSucursal = "";

        public TareasProgramadasOfflineMemento() {

        }

        public TareasProgramadasOfflineMemento(TareasProgramadasOffline tarea) : this() {
            // The group is read from the current company group when the snapshot is taken, not
            // from the task, so one task captured under two groups compares unequal.
            _grupo = GrupoEmpresa._CodigoGrupoActual();
            _tipo = tarea.Configuracion._Tipo;
            _horaEnvio = tarea.Configuracion._HoraEnvio;
            _horaRecepcion = tarea.Configuracion._HoraRecepcion;
            _esSucursal = tarea.Configuracion._EsSucursal;
            _codigoSucursal = tarea.Configuracion._CodigoSucursal;
            _idConf = tarea.Configuracion._IdConf;
            _codigo = tarea.Configuracion._Codigo;
            _conexion = tarea.Configuracion._Conexion;
        }

        /// <summary>
        /// Compares field by field, using ordinal string Equals for the text values; other must be
        /// non-null because its members are read directly.
        /// </summary>
        public bool Equals(TareasProgramadasOfflineMemento other) {
            return _Grupo.Equals(other._Grupo) &&
                _Codigo.Equals(other._Codigo) &&
                _IdConf.Equals(other._IdConf) &&
                _EsSucursal.Equals(other._EsSucursal) &&
                _CodigoSucursal.Equals(other._CodigoSucursal) &&
                _Tipo.Equals(other._Tipo) &&
                _HoraEnvio.Equals(other._HoraEnvio) &&
                _HoraRecepcion.Equals(other._HoraRecepcion) &&
                _Conexion.Equals(other._Conexion);
        }

        /// <summary>
        /// Changes to the group, connection, send or receive hours, or the branch flag give false
        /// here. For example, two snapshots that differ only in _HoraEnvio are not Equals but
        /// return false, while a changed _Tipo returns true.
        /// </summary>
        public bool RequiereBorradoDatosOriginales(TareasProgramadasOfflineMemento other) {
            return !_Codigo.Equals(other._Codigo) ||
                !_IdConf.Equals(other._IdConf) ||
                !_CodigoSucursal.Equals(other._CodigoSucursal) ||
                !_Tipo.Equals(other._Tipo);
        }
    }
}
