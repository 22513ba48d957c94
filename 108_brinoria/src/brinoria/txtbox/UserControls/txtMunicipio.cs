// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Municipality lookup on COMUNES.MUNICIPIOS; a common table, so it has no maintenance.
    /// </summary>
    public class txtMunicipio : ewtxtcodlabel
    {
        public txtMunicipio()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            _Clave = "CODIGO";
            _Len = 5;
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "MUNICIPIOS";
            _Nombre = "NOMBRE";
            _Mante = "";
            _Mensaje_No_Existe = "El código del municipio no existe";
            _Mostrar_Mante = false;

            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "MUNICIPIOS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de municipios";

            _TooltipBrowser = "Consultar municipios";
            _TooltipMante = "";
        }
    }
}
