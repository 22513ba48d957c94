/*
 * Sets up the base code-and-label control to pick bank accounts from the CUENTAS table in the
 * GESTION database. All settings are assigned in _Cargar_Propiedades after the base class loads
 * its own defaults. Only the browser list is filtered, by a condition that
 * FUNCTIONS._Obtener_Cuentas_Bancarias builds.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;


namespace brinoria.txtbox.UserControls
{
    public class txtBanco: ewtxtcodlabel
    {
        public txtBanco()
        {

        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            // The bank filter is fetched each time properties load, and only _Browser_Condicion
            // receives it in this method.
            string tcCondicion = FUNCTIONS._Obtener_Cuentas_Bancarias();
            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            // Codes are padded with '0' up to the global wn_digitos length, the same length and
            // padding that txtCuenta uses.
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_digitos));
            _Expandir = true;
            _Database = "GESTION";
            _Tabla = "CUENTAS";
            _Nombre = "NOMBRE";
            _Mante = "CUENTAS";
            _Mensaje_No_Existe = "El código de cuenta contable de banco no existe";

            //Propiedades del Browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = tcCondicion;
            _Browser_Tabla = "CUENTAS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de cuentas de bancos";

            _TooltipBrowser = "Consultar cuentas de bancos";
            _TooltipMante = "Mantenimiento de cuentas";
        }
    }
}
