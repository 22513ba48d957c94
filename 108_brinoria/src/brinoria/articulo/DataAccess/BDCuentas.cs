// Written from its callers: FamiliaDA and SubFamiliaDA (the only users, so it lives beside them)
// read SUBFAM and ARTICULO from the database it names. Those tables live in GESTION, where the
// other queries of these classes (FamiliaDA, TipoIvaManteDA) read them.
namespace brinoria.bdcuentas
{
    /// <summary>
    /// Names the database that holds the company's article tables.
    /// </summary>
    public static class BDCuentas
    {
        public static string GetDataBaseName()
        {
            return "GESTION";
        }
    }
}
