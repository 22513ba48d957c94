using brinoria.formul;
using brinoria.interficies;
using System;
using System.Windows.Forms;

namespace gardenix.amortiza.Visual.Forms
{
    /// <summary>
    /// Written from its callers (frmAsientosEOSAmortiza), in the form of the sibling add-ons'
    /// wrapper bases: binds itself to the form it extends and finds that form's controls by name.
    /// </summary>
    public abstract class frmBaseAmortiza : IDisposable
    {
        protected internal IFormBase _oForm;

        public frmBaseAmortiza(IFormBase _toFormBase)
        {
            _oForm = _toFormBase;
            if (_oForm != null && _oForm is FormBase)
                (_oForm as FormBase)?._AddBindFormClass(this);
            _Init();
        }

        public virtual void Dispose()
        {
            _oForm = null;
        }

        protected internal Control _FindControl(string tcName)
        {
            return ((FormBase)_oForm)._FindControl(tcName);
        }

        public abstract void _Init();
    }
}
