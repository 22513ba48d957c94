// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Account group level 1 lookup on GESTION.NIVEL1; its codes are 1 digit(s) long.
    /// </summary>
    public class txtNivel1 : ewtxtcodlabel
    {
        public txtNivel1()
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
            _Len = 1;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "NIVEL1";
            _Nombre = "NOMBRE";
            _Mante = "NIVEL1";
            _Mensaje_No_Existe = "El código de nivel 1 no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "NIVEL1";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de niveles 1";

            _TooltipBrowser = "Consultar niveles 1";
            _TooltipMante = "Mantenimiento de niveles 1";
        }
    }
}
