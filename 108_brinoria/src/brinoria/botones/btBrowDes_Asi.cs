/*
 * Configures the browser over DES_ASI in GESTION. It is the only browser here that also sets
 * _ClavePrimaria to CODIGO, beside the usual key, fields and headings.
 */
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowDes_Asi : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _ClavePrimaria = "CODIGO";
        _Campo_Predet = "NOMBRE";
        _Campos = "codigo,nombre";
        _Clave = "CODIGO";
        _Condicion = "";
        _DataBase = "GESTION";
        _Tabla = "DES_ASI";
        _Titulo = "Listado de conceptos de asientos";
        _Titulos_Campos = "Código,Nombre";
        NombreMantenimiento = "DES_ASI";
        _Codigo = "";
    }
}
