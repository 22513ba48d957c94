// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Billing type lookup on GESTION.TIPO_FAC.
    /// </summary>
    public class txtTipoFacturacion : ewtxtcodlabel
    {
        public txtTipoFacturacion()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "TIPO_FAC";
            _Nombre = "NOMBRE";
            _Mante = "TIPO_FAC";
            _Mensaje_No_Existe = "El código del tipo de facturación no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "TIPO_FAC";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de tipos de facturación";

            _TooltipBrowser = "Consultar tipos de facturación";
            _TooltipMante = "Mantenimiento de tipos de facturación";
        }
    }
}
