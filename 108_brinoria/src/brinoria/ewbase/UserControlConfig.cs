using System.Windows.Forms;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using brinoria.netvfp;
using brinoria.db;
using brinoria.objetos;

namespace brinoria.ewbase
{
    /// <summary>
    /// Base for a module's settings tab; subclasses override _Binding and _BloquearControles, which
    /// do nothing here.
    /// </summary>
    public class UserControlConfig : UserControl, ITabMante
    {
        #region Variables públicas
        public IFormBase _FormMante;
        public _ExtensionMante ExtensionMante;
        #endregion

        #region Variables privadas
        private ewMante ewmante;
        #endregion

        #region Métodos Públicos

        public virtual void _Binding()
        { }

        public virtual void _BloquearControles(bool tlReadOnly)
        { }

        #endregion

        #region Métodos Protegidos
        /// <summary>
        /// Binds one control property to a business property; calling it again on a control that
        /// already has the binding only re-reads the value.
        /// </summary>
        protected void bindearControlPropiedadMante(Control toControl, _ExtensionMante toewMante, string tcPropiedadControl, string tcPropiedadNegocio)
        {
            Binding lBinding = toControl.DataBindings[tcPropiedadControl];

            // Si el binding existe, es que estamos en un padre. No es necesario crearlo, pues lo ha creado su padre
            // Y al hacer el AfterMove, se refrescarán todos los bindings de todos los hijos
            if (lBinding != null)
            {
                lBinding.ReadValue();
                return;
            }

            // Formatting is enabled so values are converted between the business type and the
            // control type.
            lBinding = new Binding(tcPropiedadControl, toewMante, tcPropiedadNegocio, true);

            toControl.DataBindings.Add(lBinding);

            // Solo cuando lose el padre, al hacer el binding, se crearán los bindings de los hijos
            if (_FormMante != null)
            {
                // Joins the new binding to the maintenance form's binding context so it follows
                // that form's position; skipped while no form is attached.
                BindingContext.UpdateBinding(((FormMante)_FormMante).BindingContext, lBinding);
            }
        }
        #endregion

        #region Propiedades
        public ewMante _ewMante
        {
            get
            {
                return ewmante;
            }
            set
            {
                ewmante = value;
            }
        }
        #endregion
    }
}
