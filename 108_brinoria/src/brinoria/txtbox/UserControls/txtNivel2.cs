// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Account group level 2 lookup on GESTION.NIVEL2; its codes are 2 digit(s) long.
    /// </summary>
    public class txtNivel2 : ewtxtcodlabel
    {
        public txtNivel2()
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
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "NIVEL2";
            _Nombre = "NOMBRE";
            _Mante = "NIVEL2";
            _Mensaje_No_Existe = "El código de nivel 2 no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "NIVEL2";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de niveles 2";

            _TooltipBrowser = "Consultar niveles 2";
            _TooltipMante = "Mantenimiento de niveles 2";
        }
    }
}
