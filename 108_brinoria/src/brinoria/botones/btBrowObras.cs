/*
 * Configures the browser over OBRA in COMUNES with code and name columns.
 */
using System;
using brinoria.ewbase;
using brinoria.@global;
namespace brinoria.botones;

public class btBrowObras : btBrowser
{
    protected internal override void _PopulateBrowser()
    {
        _Campo_Predet = "NOMBRE";
        _Campos = "CODIGO,NOMBRE";
        _Clave = "CODIGO";
        _DataBase = "COMUNES";
        _Tabla = "OBRA";
        // The title is built at populate time from the wc_desobra global, trimmed. A changed value
        // shows on the next populate.
        _Titulo = "Listado de " + Convert.ToString(EW_GLOBAL._GetVariable("wc_desobra")).Trim();
        _Titulos_Campos = "Código,Nombre";
        _Campo_Imagen = "";
        NombreMantenimiento = "OBRA";
        _Codigo = "";
    }
}
