// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Account group level 4 lookup on GESTION.NIVEL4; its codes are 4 digit(s) long.
    /// </summary>
    public class txtNivel4 : ewtxtcodlabel
    {
        public txtNivel4()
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
            _Database = "GESTION";
            _Tabla = "NIVEL4";
            _Nombre = "NOMBRE";
            _Mante = "NIVEL4";
            _Mensaje_No_Existe = "El código de nivel 4 no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "NIVEL4";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de niveles 4";

            _TooltipBrowser = "Consultar niveles 4";
            _TooltipMante = "Mantenimiento de niveles 4";
        }
    }
}
