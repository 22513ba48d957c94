/*
 * Configures the inherited browser with fixed strings: table FAMILIAS in database GESTION, columns
 * CODIGO and NOMBRE, key CODIGO and maintenance name FAMILIAS.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowFamilia : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "FAMILIAS";
        _Titulo = "Listado de familias";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "FAMILIAS";
        _Codigo = "";
    }
}
