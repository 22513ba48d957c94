/*
 * Configures the inherited browser with fixed strings: table LETRAS in database COMUNES, columns
 * CODIGO and NOMBRE, key CODIGO and maintenance name LETRAS.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowLetra : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "COMUNES";
        _Tabla = "LETRAS";
        _Titulo = "Listado de letras";
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "LETRAS";
        _Codigo = "";
    }
}
