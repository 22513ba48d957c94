/*
 * A pair of strings, text and value, both readable and writable.
 */
namespace brinoria.ewbase.interficies
{
    public interface IUserGeneralesOpcion
    {
        #region propiedades

        string _Texto { get; set; }
        string _Valor { get; set; }

        #endregion
    }

}
