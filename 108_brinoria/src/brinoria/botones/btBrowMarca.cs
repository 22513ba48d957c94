/*
 * Configures the inherited browser with fixed strings: table MARCAS in database GESTION, columns
 * CODIGO and NOMBRE, key CODIGO and maintenance name MARCAS.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowMarca : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "MARCAS";
        _Titulo = "Listado de marcas";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "MARCAS";
        _Codigo = "";
    }
}
