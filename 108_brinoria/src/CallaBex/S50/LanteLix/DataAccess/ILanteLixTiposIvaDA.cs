// Written from its callers: the contract LanteLixTiposIvaDA implements; brinoria.articulo.TipoIva
// checks through it that the input VAT account is set up for Sage Expenses.
using brinoria.interficies;

namespace CallaBex.S50.LanteLix.DataAccess
{
    public interface ILanteLixTiposIvaDA : IBaseDA
    {
        bool _Comprobar_Cta_Expenses(string tcIvaSop, out string tcMensaje, string tcEjercicio);
    }
}
