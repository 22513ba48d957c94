using gardenix.offline.Negocio.Clases;
using gardenix.offline.Visual.UserControls;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using System;

namespace gardenix.offline.Negocio.Mantes
{
    /// <summary>
    /// Form side of the extension: builds the offline tab, hands it to the maintenance extension
    /// and adds it to the form.
    /// </summary>
    public class FormManteExtGruposEmpoffline : _ExtensionFormMante
    {
        private ManteExtGruposEmpoffline extensionMante = null;
        private readonly string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private readonly string cGrupo = EW_GLOBAL._GetVariable("wc_Grupo").ToString().Trim();
        public bool _VisibleGruposEmpoffline = true;

        public FormManteExtGruposEmpoffline(FormMante _formMante, IModulo toAddon) : base(_formMante, toAddon)
        {
            extensionMante = (ManteExtGruposEmpoffline)this._ExtensionMante;
            // With no maintenance extension there is nowhere to attach the tab, so the form is
            // left without it.
            if (extensionMante == null)//inicialización incorrecta de la clase
            {
                return;
            }

            #region inicializar Usercontrols y pestañas
            //creamos instancia.
            ConfigOffline usercontrolTabManteBase = new ConfigOffline(extensionMante);

            //enlazamos instancia con la clase de extensión del mante.
            extensionMante.usercontrolTabManteBase = usercontrolTabManteBase;
            // _Load must run after the tab is assigned, or its null check skips loading the tab.
            extensionMante._Load();
            //Lanzamos evento _Load que llama a los eventos de pestañas individuales con los componentes del mantenimiento
            this._AgregarTabAddon(usercontrolTabManteBase);//Añadimos y cargamos la primera pestaña del mantenimiento.

            // Refresh runs after the tab is added so it has a parent form and its visibility can
            // be set.
            extensionMante._Refresh();
            #endregion
        }
    }
}
