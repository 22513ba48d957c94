// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Electronic invoice (Facturae) payment code lookup on COMUNES.FRAEFPAG; read only list, no maintenance.
    /// </summary>
    public class txtFormaPagoFacturaE : ewtxtcodlabel
    {
        public txtFormaPagoFacturaE()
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
            _Database = "COMUNES";
            _Tabla = "FRAEFPAG";
            _Nombre = "NOMBRE";
            _Mante = "";
            _Mensaje_No_Existe = "El código en Facturae no existe";
            _Mostrar_Mante = false;

            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "FRAEFPAG";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de códigos en Facturae";

            _TooltipBrowser = "Consultar códigos en Facturae";
            _TooltipMante = "";
        }
    }
}
