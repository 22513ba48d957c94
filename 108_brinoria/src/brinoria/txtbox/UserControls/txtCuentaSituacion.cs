// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using brinoria.db;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Situation account (asset or liability) lookup on GESTION.INVENTAR, used as the situation account of a level 4 group.
    /// </summary>
    public class txtCuentaSituacion : ewtxtcodlabel
    {
        public txtCuentaSituacion()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            // As the maintenance INVENTAR: the code padded with '0' to the column's width.
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = DB.SQLAnchuraCampo("GESTION", "INVENTAR", "CODIGO");
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "INVENTAR";
            _Nombre = "NOMBRE";
            _Mante = "INVENTAR";
            _Mensaje_No_Existe = "El código de la cuenta de situación no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Tabla = "INVENTAR";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de cuentas de situación";

            _TooltipBrowser = "Consultar cuentas de situación";
            _TooltipMante = "Mantenimiento de cuentas de situación";
        }
    }
}
