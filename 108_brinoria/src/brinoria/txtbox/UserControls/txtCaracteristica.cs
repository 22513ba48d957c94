// Written from its callers (the item page's characteristic box, frmGestionPerfil's item filters)
// and its siblings txtMarca/txtFamilia: no file of the first commit held this control.
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Code box for an item characteristic (GESTION.CARAC, maintenance brinoria.articulo.Caracteristica),
    /// whose codes are two digits padded with zeros.
    /// </summary>
    public class txtCaracteristica : ewtxtcodlabel
    {
        public txtCaracteristica()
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
            _Database = "GESTION";
            _Tabla = "CARAC";
            _Nombre = "NOMBRE";
            _Mante = "CARAC";

            _Mensaje_No_Existe = "El código de la característica no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "CARAC";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de características";

            _TooltipBrowser = "Consultar características";
            _TooltipMante = "Mantenimiento de características";
        }
    }
}
