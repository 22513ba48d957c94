using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;
using brinoria.formul;

namespace gardenix.portalcli.Visual.Forms
{
    /// <summary>
    /// Base class for helpers that attach to an existing form. The constructor registers the helper
    /// with the form before calling _Init.
    /// </summary>
    public abstract class FormBasePortalcli : IDisposable
    {

        #region Variables

        protected internal IFormBase _oForm;

        #endregion

        #region Constructores
        public abstract void _Init();

        public FormBasePortalcli(IFormBase _toFormBase)
        {
            _oForm = _toFormBase;
            if (_oForm != null && _oForm is FormBase)
            {
                ((FormBase)_oForm)._AddBindFormClass(this);
            }

            // _Init is a virtual call made from the constructor, so subclass field initializers
            // have run by then, but subclass constructor bodies have not.
            _Init();
        }
        #region FindControl


        /// <summary>
        /// Busca y devuelve un control de el tipo que le indiquemos de entre los controles que contiene el formulario.
        /// </summary>
        /// <typeparam name="T"> tipo de control que queremos obtener del formulario.</typeparam>
        /// <returns></returns>
        protected internal T _FindControl<T>()
        {
            T loControl = default(T);
            // The cast throws when _oForm is not a FormBase or was cleared by Dispose. Only direct
            // child controls are searched, and the type's default value is returned when there is
            // no match.
            FormBase loForm = (FormBase)_oForm;
            if (loForm.Controls.OfType<T>().Any())
            {
                loControl = loForm.Controls.OfType<T>().First();
            }

            return loControl;
        }

        /// <summary>
        /// Busca y devuelve un control del formulario por su nombre.
        /// </summary>        
        /// <returns></returns>
        protected internal Control _FindControl(string tcName)
        {
            return ((FormBase)_oForm)._FindControl(tcName);
        }

        #endregion
        #endregion

        #region Dispose
        public virtual void Dispose()
        {
            _oForm = null;
        }
        #endregion


    }
}
