namespace brinoria.interficies
{
    /// <summary>
    /// Interfície per docuemnts de compra extesos
    /// </summary>
    public partial interface IComprasExtendidas
    {
        /// <summary>
        /// Actualitzar els stocks
        /// </summary>
        /// <param name="cArticulo"></param>
        /// <param name="cAlmacen"></param>
        /// <param name="cTalla"></param>
        /// <param name="cColor"></param>
        void _Refrescar_Stocks(string cArticulo, string cAlmacen, string cTalla, string cColor);


    }
}
