/*
 * Menu item that, once confirmed through the base class click handler, marks the entry's add-on
 * extension as Modificado with the flag false, the counterpart of
 * AsientosModificarEnviarPortalCli.
 */
using brinoria.interficies;

using gardenix.portalcli.Negocio.Mantes;

namespace gardenix.portalcli.Visual.UserControls
{
    public class AsientosModificarNoEnviarPortalCli : AsientosPortalCliMenuItem
    {
        protected override string GetTitulo() { return "Modificar asiento y no enviar al despacho"; }

        protected override string GetPregunta() { return "Si continua con el proceso podrá modificar el asiento, pero dicha modificación no se enviará a su despacho al ejecutar proceso de Exportación a Sage Despachos."; }
        protected override bool OnClick()
        {
            // A missing extension makes this a no-op, yet the base handler still moves the form to
            // HayDocumento.
            if (_Extension != null) _Extension._UpdateEstado(ExtensionAsientos.Estado.Modificado, false);
            return true;
        }

        #region Constructores
        /// <summary>
        /// Built from an entry directly, the item gets no text and no click handler.
        /// </summary>
        public AsientosModificarNoEnviarPortalCli(IAsientos toAsiento) : base(toAsiento) { }
        public AsientosModificarNoEnviarPortalCli() : base() { }
        public AsientosModificarNoEnviarPortalCli(IListasPreviasDocumento toFormBase) : base(toFormBase) { }
        public AsientosModificarNoEnviarPortalCli(IFormBase toFormBase) : base(toFormBase) { }
        #endregion
    }
}
