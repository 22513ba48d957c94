// Written from its callers: no file held it. ewDocCompraLinDEPOSITO groups the selected deposit
// rows by number and line with it, so two keys with the same number and line are equal.
namespace brinoria.docscompra
{
    /// <summary>
    /// Clave número + línea de un documento.
    /// </summary>
    public class uf<TNumero, TLinia>
    {
        public TNumero _Numero;
        public TLinia _Linia;

        public uf(TNumero tnumero, TLinia tlinia)
        {
            _Numero = tnumero;
            _Linia = tlinia;
        }

        public override bool Equals(object obj)
        {
            return obj is uf<TNumero, TLinia> loOtro && Equals(_Numero, loOtro._Numero) && Equals(_Linia, loOtro._Linia);
        }

        public override int GetHashCode()
        {
            return (_Numero == null ? 0 : _Numero.GetHashCode()) * 31 + (_Linia == null ? 0 : _Linia.GetHashCode());
        }
    }
}
