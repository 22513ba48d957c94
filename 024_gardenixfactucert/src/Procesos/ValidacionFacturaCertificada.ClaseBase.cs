/*
 * Base for certified-invoice validations. A subclass's `_Execute` records its outcome through
 * `_NewResult`, and callers read it back from `_Result`.
 */
using gardenix.factucert.Negocio.Interficies;
using brinoria.ewbase;
using brinoria.interficies;

namespace gardenix.factucert.Procesos
{
    public abstract class ValidacionFacturaCertificada : IValidacionFacturaCertificada
    {
        protected internal IMensaje _oResult = null;

        public abstract string _Descripcion { get; }
        public abstract bool _Execute();

        public string _Titulo { get; set; }

        /// <summary>
        /// Read before any result is recorded, this creates and keeps a passing Info result with
        /// the description.
        /// </summary>
        public IMensaje _Result {

        get {
                if (_oResult == null)
                    _NewResult(true, _Descripcion);

                return _oResult;
            }
        
        }
        /// <summary>
        /// False unless a subclass overrides it to ask to be run before invoicing.
        /// </summary>
        public virtual bool _ValidarAntesFacturar { 
            get { 
                return false; 
            } 
        }

        public ValidacionFacturaCertificada()
        {
        }

        protected internal void _NewResult(bool tlOk, string tcMensajeError, brinoria.enumerations.TipoMensaje toTipoMensaje = brinoria.enumerations.TipoMensaje.Error)
        {
            // A passing result always takes the validation's own description as Info and
            // ignores the message and type given; only a failure keeps them.
            _oResult = new Mensaje() { _Descripcion =  tlOk ? _Descripcion : tcMensajeError, _Tipo = tlOk ? brinoria.enumerations.TipoMensaje.Info : toTipoMensaje };
        }
        
    }
}
