/*
 * Base for add-on form companions that hold the host form, register with it, and let subclasses
 * hook events in _Init.
 */
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
    public abstract class frmBaseFactuCert : IDisposable
    {
        #region Variables y Propiedades
        protected internal IFormBase _oForm;
        #endregion
        #region Constructors
        /// <summary>
        /// _Init is called from here, so subclass _Init runs before subclass constructor bodies;
        /// the ones shown are empty.
        /// </summary>
        public frmBaseFactuCert(IFormBase _toFormBase)
        {
            _oForm = _toFormBase;
            // Only a FormBase can register this companion.
            if (_oForm != null && _oForm is FormBase)
                (_oForm as FormBase)?._AddBindFormClass(this);
            _Init();
        }
        #endregion
        #region Interface Implementation

        /// <summary>
        ///     Libera la referencia al formulario.
        /// </summary>
        public virtual void Dispose()
        {
            _oForm = null;
        }



        #endregion

        /// <summary>
        /// Searches only the form's top-level Controls, not nested containers. It returns the first
        /// control of type T, or default when none matches.
        /// </summary>
        protected internal T _FindControl<T>()
        {
            T toResult = default(T);
            var toFormBase = (FormBase)_oForm;
            if (toFormBase.Controls.OfType<T>().Any())
                toResult = toFormBase.Controls.OfType<T>().First();
            return toResult;
        }

        protected internal Control _FindControl(string tcName)
        {
            // Both lookups cast the stored form to FormBase.
            return ((FormBase)_oForm)._FindControl(tcName);
        }

        protected internal bool _AddonActivado()
        {
            return FACTUCERT._FactuCertConfig._Activar;
        }

        public abstract void _Init();
    }
}
