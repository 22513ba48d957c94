/*
 * Menu item for an accounting entry that, once the user confirms in the shared click handler of
 * AsientosPortalCliMenuItem, clears the entry's export state through its add-on extension.
 */
using brinoria.interficies;


namespace gardenix.portalcli.Visual.UserControls
{
    public class AsientosDesmarcarPortalCli : AsientosPortalCliMenuItem
    {
        protected override string GetTitulo() { return "Desmarcar como exportado"; }

        protected override string GetPregunta() { return "Si continua con el proceso se desmarcará el asiento como exportado, por lo que si ejecuta el proceso de Exportación a Sage Despachos y la fecha del asiento está incluida dentro de las fechas inicio y fin definidas en el proceso se enviará a su despacho."; }
        protected override bool OnClick()
        {
            // Nothing happens when the entry carries no extension under the add-on's name.
            if (_Extension != null) _Extension._RemoveEstado();
            return true;
        }

        #region Constructores
        /// <summary>
        /// Only the form-based constructors give the item its text and click handler; these two do
        /// not.
        /// </summary>
        public AsientosDesmarcarPortalCli(IAsientos toAsiento) : base(toAsiento) { }
        public AsientosDesmarcarPortalCli() : base() { }
        public AsientosDesmarcarPortalCli(IListasPreviasDocumento toFormBase) : base(toFormBase) { }
        public AsientosDesmarcarPortalCli(IFormBase toFormBase) : base(toFormBase) { }
        #endregion
    }
}
