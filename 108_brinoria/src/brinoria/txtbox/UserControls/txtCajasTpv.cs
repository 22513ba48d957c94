// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Point-of-sale till lookup on TPV.CAJAS.
    /// </summary>
    public class txtCajasTpv : ewtxtcodlabel
    {
        public txtCajasTpv()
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
            _Len = 4;
            _Expandir = false;
            _Database = "TPV";
            _Tabla = "CAJAS";
            _Nombre = "NOMBRE";
            _Mante = "CAJAS_TPV";
            _Mensaje_No_Existe = "El código de la caja no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "TPV";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "CAJAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de cajas";

            _TooltipBrowser = "Consultar cajas";
            _TooltipMante = "Mantenimiento de cajas";
        }
    }
}
