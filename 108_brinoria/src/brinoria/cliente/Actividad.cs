/*
 * Maintains the activity codes kept in table Activi of the Gestion database, on top of the ewMante
 * maintenance base. Every constructor chains into the two-argument one, which sets up table and
 * screen settings before applying an optional code. Codes of one character are zero-padded.
 * Deletion is refused while clients or suppliers still use the code, as reported by the
 * IActividadDA data-access object.
 */
using brinoria.cliente.DataAccess.Clases;
using brinoria.cliente.DataAccess.Interfaz;
using brinoria.ewbase;
using brinoria.global;
using brinoria.interficies;
using brinoria.enumerations;

namespace brinoria.cliente
{
    public class Actividad : ewMante
    {
        private IActividadDA _actividadDA;
        public Actividad() : this(null, new ActividadDA())
        {
        }

        public Actividad(string tcCodigo) : this(tcCodigo, new ActividadDA())
        {
        }

        public Actividad(IActividadDA actividadDA) : this(null, actividadDA)
        {

        }

        public override AccionTraspasoUltimoEjercicio _TraspasoUltimoEjercicio { get; } = AccionTraspasoUltimoEjercicio.Informar;

        /// <summary>
        /// A null data-access argument falls back to a new ActividadDA for this class's own
        /// assignment checks.
        /// </summary>
        public Actividad(string tcCodigo, IActividadDA actividadDA) : base(false, actividadDA)
        {
            _actividadDA = actividadDA == null ? new ActividadDA() : actividadDA;
            _Init();

            if (!string.IsNullOrEmpty(tcCodigo))
            {
                _Codigo = tcCodigo;
            }
        }

        private void _Init()
        {
            _lTodos = true;
            _Clave = "Codigo";
            _DataBase = "Gestion";
            _Tabla = "Activi";
            _Pantalla = "ACTIVIDAD";
            _TituloMantenimiento = "Mantenimiento de actividades";
            _TituloMenu = "Actividad";
            _TituloCabecera = "Actividades";
        }

        public override string _Codigo
        { 
            get => base._Codigo; 
            set
            {
                // Only one-character codes are padded: "5" becomes "05"; null, empty and longer
                // codes pass through unchanged.
                if (!string.IsNullOrEmpty(value) && value.Length < 2)
                {
                    value = value.PadLeft(2, '0');
                }
                base._Codigo = value;
            }
        }

        /// <summary>
        /// Clients are checked first and suppliers only if that passes, so the message names the
        /// first conflict found. The base deletion runs only when neither check finds the code in
        /// use.
        /// </summary>
        public override bool _Delete()
        {
            bool lbResult = true;

            //8.75 - DIAS CORTE Y ACTIVIDADES CLIENTES Y PROVEEDORES
            //Comprobamos que se pueda borrar la actividad
            //Comprobamos si determinada actividad está asignada a algún cliente
            if(_actividadDA.EstaAsignadaAClientes(_Codigo))
            { 
                lbResult = false;
                _Error_Message = "Este código de actividad está asignado a clientes. No se puede borrar el código de actividad.";
            }

            //Comprobamos si determinada actividad está asignada a algún proveedor
            if (lbResult && _actividadDA.EstaAsignadaAProveedores(_Codigo))
            {
                lbResult = false;
                _Error_Message = "Este código de actividad está asignado a proveedores. No se puede borrar el código de actividad.";
            }

            if (lbResult)
            {
                return base._Delete();
            }
            else
            {
                return lbResult;
            }
        }
    }
}
