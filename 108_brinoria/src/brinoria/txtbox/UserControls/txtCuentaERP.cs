/*
 * Configures a code lookup field over table cuentaserp in database comunes, keyed on codigo with
 * names from nombre. It has _Mante empty, and its length comes from a global setting.
 */
using System;

namespace brinoria.txtbox.UserControls
{
    public partial class txtCuentaERP : ewtxtcodlabel
    {
        public txtCuentaERP() : base()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // The base runs first, so the values below replace its settings.
            base._Cargar_Propiedades();

            _Valor_Vacio = true;

            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            _Clave = "codigo";
            // If _GetLenCampo yields null, Convert.ToInt32 gives a length of 0. A non-numeric
            // string would throw FormatException here.
            _Len = Convert.ToInt32( brinoria.global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _Expandir = false;

            _Database = "comunes";
            _Tabla = "cuentaserp";
            _Nombre = "nombre";
            _Mante = "";
            _Mostrar_Mante = false;
            _Mensaje_No_Existe = "El código de cuenta contable no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "comunes";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "cuentaserp";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de cuentas contables";


            _TooltipBrowser = "Consultar cuentas contables";
            _TooltipMante = "Mantenimiento de cuentas contables";
        }
    }
}
