/*
 * Configures the inherited browser with fixed strings: table ACTIVI in database GESTION, columns
 * CODIGO and NOMBRE with Spanish headings, key CODIGO, default field NOMBRE and maintenance name
 * ACTIVIDAD.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowActividad : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "GESTION";
        _Tabla = "ACTIVI";
        _Titulo = "Listado de actividades";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "ACTIVIDAD";
        _Codigo = "";
    }
}
