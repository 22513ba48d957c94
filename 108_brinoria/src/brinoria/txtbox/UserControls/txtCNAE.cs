// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Economic activity (CNAE) lookup on COMUNES.CNAE; callers set the CNAE version through _Browser_Condicion.
    /// </summary>
    public class txtCNAE : ewtxtcodlabel
    {
        public txtCNAE()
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
            _Len = 4;
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "CNAE";
            _Nombre = "NOMBRE";
            _Mante = "";
            _Mensaje_No_Existe = "El código CNAE no existe";
            _Mostrar_Mante = false;

            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "CNAE";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de CNAE/Actividad";

            _TooltipBrowser = "Consultar CNAE/Actividad";
            _TooltipMante = "";
        }
    }
}
