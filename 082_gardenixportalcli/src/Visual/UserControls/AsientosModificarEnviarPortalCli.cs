/*
 * Menu item that, after confirmation in the shared click handler of AsientosPortalCliMenuItem,
 * marks the entry's add-on extension as Modificado with the flag set to true. It differs from
 * AsientosModificarNoEnviarPortalCli only in that flag, which is false there.
 */
using System.Windows.Forms;

using brinoria.interficies;
using brinoria.functions;
using brinoria.formul;
using brinoria.contabilidad;
using brinoria.objetos;

using CallaBex.S50.Addons;

using gardenix.portalcli.Negocio.Mantes;

namespace gardenix.portalcli.Visual.UserControls
{
    public class AsientosModificarEnviarPortalCli : AsientosPortalCliMenuItem
    {
        protected override string GetTitulo() { return "Modificar asiento y enviar al despacho";}

        protected override string GetPregunta() { return "Si continua con el proceso se marcará el asiento como modificado, recuerde informar a su despacho que ha modificado el asiento y enviar la modificación marcando la opción ‘Incluir datos modificados anteriores a fechas definidas’ en el proceso de Exportación a Sage Despachos.";}
        protected override bool OnClick() 
        {
            // Skipped when the entry has no extension under the add-on's name. The handler still
            // returns true, and the base click handler still moves the form to HayDocumento.
            if (_Extension != null) _Extension._UpdateEstado(ExtensionAsientos.Estado.Modificado, true);
            return true;
        }

        #region Constructores
        public AsientosModificarEnviarPortalCli(IAsientos toAsiento) : base(toAsiento) { }
        public AsientosModificarEnviarPortalCli() : base() { }
        public AsientosModificarEnviarPortalCli(IListasPreviasDocumento toFormBase) : base(toFormBase) { }
        public AsientosModificarEnviarPortalCli(IFormBase toFormBase) : base(toFormBase) { }
        #endregion
    }
}
