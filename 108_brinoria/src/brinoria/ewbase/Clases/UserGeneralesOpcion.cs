/*
 * Holds one saved option as a text and value pair, both empty strings until set.
 */
namespace brinoria.ewbase.Clases
{
    public class UserGeneralesOpcion : brinoria.ewbase.interficies.IUserGeneralesOpcion
    {
        string _cTexto = "";
        string _cValor = "";

        public string _Texto { get => _cTexto; set => _cTexto = value; }
        public string _Valor { get => _cValor; set => _cValor = value; }
    }
}
