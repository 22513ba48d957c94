/*
 * Holds how a counter is initialised: its name, a message shown when it can't be configured, the
 * start mode, a custom value used with ValorPersonalizado, and an optional module. One constructor
 * takes the mode as a numeric code, and _Clonar copies an instance.
 */
using brinoria.enumerations;
using brinoria.interficies;

namespace brinoria.ewbase
{
    public class AperturaContadorConfig : IAperturaContadorConfig
    {
        /// <summary>
        /// Indica el nombre del contador
        /// </summary>
        public string _Nombre { get;}
        /// <summary>
        /// Indica el texto de porqué no está configurable el contador
        /// </summary>
        public string _MensajeDeshabilitado { get; set; }
        /// <summary>
        /// Indica tipo de valor
        /// </summary>
        public eTipoContadorApertura _Inicializar { get; set; }
        /// <summary>
        /// Cuando sea eTipoContadorApertura.ValorPersonalizado, indica el valor personalizado
        /// </summary>
        public long _ValorPersonalizado { get; set; }
        public IModulo _Modulo{ get; set; }

        /// <summary>
        /// _Nombre is get-only, so an instance built here keeps a null name; only the other
        /// constructors can set it.
        /// </summary>
        public AperturaContadorConfig() { }
        public AperturaContadorConfig(string tcNombre, string tlMensajeDeshabilitado, eTipoContadorApertura teInicializar, long tnValor)
        {
            
            _Nombre = tcNombre;
            _MensajeDeshabilitado = tlMensajeDeshabilitado;
            _Inicializar = teInicializar;
            _ValorPersonalizado = tnValor;
            _Modulo = null;

        }
        public AperturaContadorConfig(string tcNombre, string tlMensajeDeshabilitado, eTipoContadorApertura teInicializar, long tnValor, IModulo toModulo)
        {

            _Nombre = tcNombre;
            _MensajeDeshabilitado = tlMensajeDeshabilitado;
            _Inicializar = teInicializar;
            _ValorPersonalizado = tnValor;
            _Modulo = toModulo;

        }
        /// <summary>
        /// _Modulo is not assigned here and stays null.
        /// </summary>
        public AperturaContadorConfig(string tcNombre, int tnInicializar, long tnValor, string tlMensajeDeshabilitado)
        {
            _Nombre = tcNombre;
            _MensajeDeshabilitado = tlMensajeDeshabilitado;
            _Inicializar = TipoContadorApertura(tnInicializar);
            _ValorPersonalizado = tnValor;

        }

        public IAperturaContadorConfig _Clonar()
        {
            // The copy goes through the four-argument constructor. It carries the name, message,
            // mode and value, but its _Modulo is null whatever the source holds.
            return new AperturaContadorConfig(this._Nombre, this._MensajeDeshabilitado, this._Inicializar, this._ValorPersonalizado);
        }

        private eTipoContadorApertura TipoContadorApertura(int tnContador)
        {
            // Codes 0 to 3 map in order to the four modes. Any other code, such as 7 or -1, falls
            // back to ComenzarDesde0, the same as 0.
            switch (tnContador)
            {
                case 0:
                    return eTipoContadorApertura.ComenzarDesde0;
                case 1:
                    return eTipoContadorApertura.ContinuarAnterior;
                case 2:
                    return eTipoContadorApertura.InicioPeriodo;
                case 3:
                    return eTipoContadorApertura.ValorPersonalizado;
                default:
                    return eTipoContadorApertura.ComenzarDesde0;
            }
        }
    }
}
