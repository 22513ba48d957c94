using gardenix.portalcli.Negocio.Mantes;
using brinoria.contabilidad;
using brinoria.formul.Forms;
using brinoria.interficies;
using brinoria.objetos;

namespace gardenix.portalcli.Visual.Forms
{
    /// <summary>
    /// Clase para la extensión de ventana de asientos necesarios para poder exportar asientos
    /// </summary>
    public class FormAsientosPortalCli : FormBasePortalcli
    {
        private frmAsientos _Form { get { return _oForm as frmAsientos; } }
        /// <summary>
        /// Null when the form is not an entries window or its document has no entry for this
        /// add-on.
        /// </summary>
        protected ExtensionAsientos _Extension { get { return _Form?._Documento._Addons.ContainsKey(PORTALCLI._NombreAddOn) == true ? _Form?._Documento._Addons[PORTALCLI._NombreAddOn] as ExtensionAsientos : null; } }

        public FormAsientosPortalCli(IFormBase toFormBase) : base(toFormBase)
        {
            if (_Form != null)
            {
                // One handler serves both option menus, so the advisory-firm submenu appears in
                // each.
                _Form._GetOpciones += _Form__GetOpciones;
                _Form._GetOpcionesHerramientas += _Form__GetOpciones;
            }
        }

        private void _Form__GetOpciones(EventArgsOpciones toEnventArgOpciones)
        {
            // Only context menu strips get the submenu, and nothing is added while the entries are
            // in the noPortal state or carry no extension of this add-on.
            if (toEnventArgOpciones.Sender is ewcontextmenustrip _boton && _Extension != null && _Extension._Estado != ExtensionAsientos.Estado.SinRegistro)
            {
                // The separator keeps the advisory-firm options apart from the existing items.
                _boton.Items.Add("-");

                var _menuAsesoria = new System.Windows.Forms.ToolStripMenuItem("Mi Asesoría");
                _menuAsesoria.DropDownItems.Add(new UserControls.AsientosModificarEnviarPortalCli(_Form));
                _menuAsesoria.DropDownItems.Add(new UserControls.AsientosModificarNoEnviarPortalCli(_Form));
                _menuAsesoria.DropDownItems.Add(new UserControls.AsientosDesmarcarPortalCli(_Form));
                _boton.Items.Add(_menuAsesoria);
            }
        }

        /// <summary>
        /// Nothing to initialise, because the menu subscriptions are made in the constructor.
        /// </summary>
        public override void _Init() { }

    }
}
