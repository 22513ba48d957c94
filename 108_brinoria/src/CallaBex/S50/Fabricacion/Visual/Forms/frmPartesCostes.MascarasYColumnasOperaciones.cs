namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    using brinoria.ewbase;
    using brinoria.@global;
    using brinoria.@global.Diccionarios;

    /// <summary>
    /// Gestiona los partes de costes en los partes de producción.
    /// </summary>
    public partial class frmPartesCostes : brinoria.formul.FormBaseDocumento
    {
        /// <summary>
        /// Static, so the cost and unit masks are read once when the type first initializes; later
        /// changes to the global masks are not picked up.
        /// </summary>
        private static ewMascara _oMascaraCoste = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_precioven));
        private static ewMascara _oMascaraUnidades = new ewMascara(EW_GLOBAL._GetMascara(KeyDiccionarioMascara.wc_unidades));

        /// <summary>
        /// Enum para guardar el nombre de las columnas que aparecen en la grid de operaciones de la pantalla
        /// </summary>
        public enum NomColsTipoOperaciones
        {
            /// <summary>
            /// These member names are the operations grid's column names, so renaming a member
            /// renames its column.
            /// </summary>
            TipoOperacion,
            TotCoste,
            PorcTipoOperacion
        }
    }
}
