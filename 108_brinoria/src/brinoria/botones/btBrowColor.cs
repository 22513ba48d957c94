/*
 * Configures the inherited browser with fixed strings: table COLORES in database COMUNES, columns
 * CODIGO and NOMBRE with headings, key CODIGO and maintenance name COLORES.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowColor : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "COMUNES";
        _Tabla = "COLORES";
        _Titulo = "Listado de colores";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "COLORES";
        _Codigo = "";
    }
}
