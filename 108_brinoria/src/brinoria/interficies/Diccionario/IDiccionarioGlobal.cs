/*
 * Extends the string-to-object dictionary with loading by company, a DataTable of every variable,
 * extra loading from an XML path and a replaceable loader.
 */
using System.Data;

namespace brinoria.interficies.Diccionario
{
    public interface IDiccionarioGlobal : IDiccionario<string, object>, IDiccionarioLoadByCompany
    {
        DataTable   GetAllVariable();
        bool        LoadExtra(string rutaXml);
        void        SetLoader(IDiccionarioGlobalLoader diccionario);
    }
}
