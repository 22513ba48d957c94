/*
 * Loader contract that loads by company and also from an XML path.
 */
namespace brinoria.interficies.Diccionario
{
    public interface IDiccionarioGlobalLoader : IDiccionarioLoadByCompany
    {
        bool LoadExtra(string rutaXml);
    }
}
