/*
 * Configures the browser over EMPRESA in GESTION, listing code and name.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowEmpresa : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO, NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "EMPRESA";
        _Titulo = "Listado de empresas";
        _Titulos_Campos = "Código, Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "EMPRESA";
        // Rows with an empty PASWORD are listed. A row with a password is listed only when its
        // CODIGO equals the current wc_empresa value, quoted through DB.SQLString.
        _Condicion = $"PASWORD = '' OR (CODIGO = {DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false)} AND PASWORD <> '' )";
        _Codigo = "";
    }
}
