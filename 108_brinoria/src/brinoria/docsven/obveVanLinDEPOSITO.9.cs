namespace brinoria.docsven
{
    /// <summary>
    /// Summary description for oDocVentaLin.
    /// </summary>
    public partial class obveVanLinDEPOSITO : Docsven.obveVanLin, brinoria.interficies.ILineaTraspasable
    {
    }
}
