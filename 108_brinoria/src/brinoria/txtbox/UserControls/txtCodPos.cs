// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Postal code lookup on GESTION.CODPOS. One code can have several towns (LINEA), so the
    /// browser key is the whole row; the chosen row reaches the caller in _CodigosDiccionario.
    /// </summary>
    public class txtCodPos : ewtxtcodlabel
    {
        public txtCodPos()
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
            _Len = 10;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "CODPOS";
            _Nombre = "POBLACION";
            _Concepto = "POBLACION";
            _Mante = "CODPOS";
            _Mensaje_No_Existe = "El código postal no existe";

            _Browser_Clave = "CODIGO,LINEA,POBLACION,PROVINCIA";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "POBLACION";
            _Browser_Campos = "CODIGO,LINEA,POBLACION,PROVINCIA";
            _Browser_Condicion = "";
            _Browser_Tabla = "CODPOS";
            _Browser_Titulos_Campos = "Código, Línea, Población, Provincia";
            _Browser_Titulo = "Listado de códigos postales";

            _TooltipBrowser = "Consultar códigos postales";
            _TooltipMante = "Mantenimiento de códigos postales";
        }
    }
}
