// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Predefined journal entry lookup on GESTION.ASINOM.
    /// </summary>
    public class txtAsientoPredefinido : ewtxtcodlabel
    {
        public txtAsientoPredefinido()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            // ASINOM codes are 10 characters padded with '0' (AsientoPredefinido._Codigo, the installer's new codes).
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 10;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "ASINOM";
            _Nombre = "NOMBRE";
            _Mante = "AS_PRED";
            _Mensaje_No_Existe = "El código del asiento predefinido no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "ASINOM";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de asientos predefinidos";

            _TooltipBrowser = "Consultar asientos predefinidos";
            _TooltipMante = "Mantenimiento de asientos predefinidos";
        }
    }
}
