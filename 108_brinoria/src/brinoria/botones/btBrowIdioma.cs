/*
 * Configures the browser over IDIOMA in GESTION, with code and name columns.
 */
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowIdioma : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        // Only languages whose empresa equals the current wc_empresa value, quoted through
        // DB.SQLString, are listed.
        _Condicion = "empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"), 0, ' ', false);
        _DataBase = "GESTION";
        _Tabla = "IDIOMA";
        _Titulo = "Listado de idiomas";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "IDIOMA";
        _Codigo = "";
    }
}
