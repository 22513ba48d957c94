/*
 * Configures the browser over GRUPOSEMP in ZALLAVIASYS. It lists only groups whose CODPRIPAL
 * matches the principal group code derived from the common database name.
 */
using brinoria.db;
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowGrupoEmp : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        // Takes four characters from index 4 of the trimmed DB.DbComunes. Substring throws if that
        // name has fewer than eight characters.
        string cCodPripal = GrupoempTools._Obtener_CodGrupoPripal(DB.DbComunes.Trim().Substring(4, 4));
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO, NOMBRE, CODPRIPAL";
        _Clave = "CODIGO";
        _DataBase = "ZALLAVIASYS";
        _Tabla = "GRUPOSEMP";
        _Titulo = "Listado de grupos de empresa";
        _Titulos_Campos = "Código, Nombre, Principal";
        _Campo_Imagen = "";
        NombreMantenimiento = "GRUPOSEMP";
        _Condicion = $" CODPRIPAL = {DB.SQLString(cCodPripal, 0, ' ', false)} ";
        _Codigo = "";
    }
}
