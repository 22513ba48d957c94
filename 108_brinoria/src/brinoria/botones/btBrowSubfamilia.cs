/*
 * Configures the inherited browser over SUBFAM in GESTION with code and name columns. Its
 * maintenance name SUBFAMI differs from the table name.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowSubfamilia : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "SUBFAM";
        _Titulo = "Listado de subfamilias";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "SUBFAMI";
        _Codigo = "";
    }
}
