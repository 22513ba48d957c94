namespace gardenix.factucert.Negocio.Clases
{
    /// <summary>
    /// Filter whose text marks cancelled invoices. It reuses the behaviour of BorradorFilter.
    /// </summary>
    public class AnuladaFilter : BorradorFilter
    {
        #region Constructores
        public AnuladaFilter() : base()
        {
            _Texto = GetDescripcionFactura();
        }
        #endregion

        #region Métodos privados
        /// <summary>
        /// Returns "ANULADA", or "ANULADA PRUEBAS" in a demo company, so the filter matches the
        /// text used there.
        /// </summary>
        private static string GetDescripcionFactura()
        {
            string lcTexto = "ANULADA";

            //Si estamos en una empresa de pruebas el texto pasa a ser "ANULADA PRUEBAS". En caso contrario, es "ANULADA"
            if (FunctionsFactuCert._EsEmpresaDemo())
            {
                lcTexto += " PRUEBAS";
            }
            return lcTexto;
        }
        #endregion

    }
}
