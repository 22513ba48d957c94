using System.Collections.Generic;
using brinoria.interficies;

namespace brinoria.ewbase
{
    /// <summary>
    /// Base class for generic Industry, visibility, availability and stamps
    /// </summary>
    public abstract class DocumentoMarcaBase : IDocumentoMarca
    {
        /// <summary>
        /// Description of the change
        /// </summary>
        protected string _cDescripcion;
        /// <summary>
        /// current mark value
        /// </summary>
        private bool _oValor;
        /// <summary>
        /// Initial mark value
        /// </summary>
        private bool _oValorInicial;
        /// <summary>
        /// True if initial value has been established
        /// </summary>
        private bool _oValorInicialEstablecido;
        /// <summary>
        /// ErrorMessage
        /// </summary>
        private string _cErrorMessage;





        /// <summary>
        /// Error message when validating can not continue
        /// </summary>
        public string _ErrorMessage { get { return _cErrorMessage; } }
        /// <summary>
        /// Description of the change 
        /// </summary>
        public string _Descripcion { get { return _cDescripcion; } }
        /// <summary>
        /// Valor de la marca
        /// </summary>
        public bool _Valor
        {
            get
            {
                return _oValor;
            }
            set
            {
                _oValor = value;
                // Only the first assignment ever sets the initial value, so later sets, including
                // those from _EstableceValor, count as changes until _ExecuteChanges.
                if (!_oValorInicialEstablecido)
                {
                    _oValorInicial = _oValor;
                    _oValorInicialEstablecido = true;
                }
            }
        }

        /// <summary>
        /// Returns true if the marker has changed
        /// </summary>
        public virtual bool _HasChanged()
        {
            // A value set back to its starting state reports no change, e.g. false to true to
            // false gives false.
            return !(_oValorInicial == _oValor);
        }
        
        /// <summary>
        /// Require an action before the value changes
        /// </summary>
        public virtual bool _BeforeChange()
        {
            return true;
        }

        /// <summary>
        /// Allows to check if the stamp can change
        /// </summary>
        public virtual bool _Validar(List<IValidacionesCambioMarca> toListValidaciones)
        {
            // Cleared on every call so a message from an earlier failed run never survives a later
            // success.
            _cErrorMessage = "";
            foreach (IValidacionesCambioMarca oItem in toListValidaciones)
            {
                // Stops at the first failing validation; later ones are not run and only this
                // message is kept. An empty list always passes.
                if (!oItem._Validar())
                {
                    _cErrorMessage = oItem._ErrorMessage;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Executes the necessary actions to change the value of the mark
        /// </summary>
        public void _ExecuteChanges()
        {
            _EstableceValor();
            // After applying, the applied value becomes the new baseline, so _HasChanged returns
            // false until _Valor is set again.
            _oValorInicial = _oValor;
        }


        public abstract void _EstableceValor();

    }
}
