// Written from its callers in 038 (ManteExtCompaniasCredito, the offline extension of the credit
// companies screen, which reads the record's code, database and table): a credit insurance
// company of CIA_CRED, the table txtCompaniaCredito looks codes up in and Cliente._Credito_Cia points
// at.
using brinoria.ewbase;

namespace brinoria.cliente
{
    /// <summary>
    /// Compañía de crédito (CIA_CRED), con clave CODIGO.
    /// </summary>
    public class CompaniaCredito : ewMante
    {
        public CompaniaCredito()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "GESTION";
            _Tabla = "CIA_CRED";
            _Pantalla = "CIA_CRED";
        }
    }
}
