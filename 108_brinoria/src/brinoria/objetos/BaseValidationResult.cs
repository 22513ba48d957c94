using System;
using brinoria.interficies;

namespace brinoria.objetos
{
    public class BaseValidationResult : IValidationResult
    {
        /// <summary>
        /// Values are fixed at construction; the class exposes no setters.
        /// </summary>
        private Boolean _oResult;
        /// <summary>
        /// Resultado de la validacion
        /// </summary>
        public Boolean Result { get { return _oResult; } }

        private String _cErrorMessage;
        /// <summary>
        /// Obtiene el error del UserControl
        /// </summary>
        public String ErrorMessage { get { return _cErrorMessage; } }

        private IAddOnsUserControl _oUserControl;
        /// <summary>
        /// UserControl desde el que se ha lanzado el evento
        /// </summary>
        public IAddOnsUserControl UserControl { get { return _oUserControl; } }

        /// <summary>
        /// Success result: Result true and an empty error message.
        /// </summary>
        public BaseValidationResult(IAddOnsUserControl toControl) : this(true, "", toControl) { }
        public BaseValidationResult(Boolean toResult, String tcMessage, IAddOnsUserControl toControl)
        {
            _oResult = toResult;
            _cErrorMessage = tcMessage;
            _oUserControl = toControl;
        }
    }
}
