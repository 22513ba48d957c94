/*
 * Declares an exemption with a VAT type, an integer cause and a base amount.
 */
namespace brinoria.interficies
{
    public interface IExencionesSII
    {
        #region Propiedades

        string _TipoIva { get; set; }

        int _Causa { get; set; }

        decimal _Base { get; set; }
        #endregion
    }
}
