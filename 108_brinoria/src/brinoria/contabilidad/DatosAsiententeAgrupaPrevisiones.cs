/*
 * Base user control whose subclasses share one DatosAgrupaPrevisiones object and expose an error
 * text; by default the validation hook returns true and the unbinding hook does nothing, so a
 * subclass overrides them to block moving on or to release its bindings.
 */
using System.Windows.Forms;

namespace brinoria.contabilidad
{
    public class DatosAsiententeAgrupaPrevisiones : UserControl
    {
        #region Private and protected members
        protected DatosAgrupaPrevisiones _oDatosAgrupa;
        protected string _cErrorMessage = "";
        #endregion

        #region Public properties
        public virtual DatosAgrupaPrevisiones _DatosAgrupa
        {
            get { return _oDatosAgrupa; }
            set { _oDatosAgrupa = value; }
        }
        public string _ErrorMessage
        {
            get { return _cErrorMessage; }
        }
        #endregion



        #region Public methods
        public virtual bool _ValidaSiguiente() { return true; }
        public virtual void _RemoveBinding() { return; } 
        #endregion Public methods
    }
}
