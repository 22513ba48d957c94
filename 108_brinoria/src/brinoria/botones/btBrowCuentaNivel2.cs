/*
 * Configures the browser over table NIVEL2 in GESTION, with lowercase field names codigo and
 * nombre, an empty condition, key CODIGO and maintenance name NIVEL2.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowCuentaNivel2 : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "codigo,nombre";
        _Clave = "CODIGO";
        _Condicion = "";
        _DataBase = "GESTION";
        _Tabla = "NIVEL2";
        _Titulo = "Listado de cuentas de nivel 2";
        _Titulos_Campos = "Código,Nombre";
        NombreMantenimiento = "NIVEL2";
        _Codigo = "";
    }
}
