/*
 * Connects a mante extension to an optional `UserEmpresas` control. After a successful load or new
 * record, the control is re-bound. Locking is forwarded to the control. On save, the control's own
 * save runs in the After phase. Each hook does nothing extra while `usercontrolTabManteBase` is
 * null.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using gardenix.portalcli.Visual.UserControls;


namespace gardenix.portalcli.Negocio.Mantes
{
    public class ManteExpGruposEmp : _ExtensionMante
    {
        private ewMante mantePrincipal;
        private FormMante formMante;
        /// <summary>
        /// Public and set from outside. Every hook checks it for null before use.
        /// </summary>
        public UserEmpresas usercontrolTabManteBase;

        public ManteExpGruposEmp()
        {
        }

        public ManteExpGruposEmp(IMante _mantePrincipal)
            : this()
        {
            this._Mante = _mantePrincipal;
        }

        /// <summary>
        /// Keeps the main mante apart from the one this extension is attached to.
        /// </summary>
        public ManteExpGruposEmp(IMante _mante, ewMante _mantePrincipal)
            : this()
        {
            mantePrincipal = _mantePrincipal;
            this._Mante = _mante;
        }

        /// <summary>
        /// Takes the main mante from the form and leaves `_Mante` unset.
        /// </summary>
        public ManteExpGruposEmp(FormMante toForm)
            : this()
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;
        }


        public override bool _Load()
        {
            bool passed = base._Load();
            if (passed && this._eBeforeAfter == TipoExecute.After && this.usercontrolTabManteBase != null)
            {
                this.usercontrolTabManteBase._Binding();
            }

            return passed;
        }
        /// <summary>
        /// A new record is also unlocked after binding, so the control can be edited.
        /// </summary>
        public override bool _New(string tcCodigo = "")
        {
            bool passed = base._New(tcCodigo);
            if (passed && this._eBeforeAfter == TipoExecute.After && this.usercontrolTabManteBase != null)
            {
                this.usercontrolTabManteBase._Binding();
                this.usercontrolTabManteBase._BloquearControles(false);
            }
            return passed;
        }
        
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if(this.usercontrolTabManteBase != null)
                this.usercontrolTabManteBase._BloquearControles(tlReadOnly);
        }

        /// <summary>
        /// `lbSave` starts true, so the first condition only checks the phase. Because of
        /// short-circuit evaluation, `base._Save` runs only if the control's save succeeds.
        /// </summary>
        public override bool _Save()
        {
            bool lbSave = true;
            if (lbSave && this._eBeforeAfter == TipoExecute.After)
            {
                if(this.usercontrolTabManteBase != null)
                    lbSave = this.usercontrolTabManteBase._Save();
            }
            return lbSave && base._Save();
        }
    }
}
