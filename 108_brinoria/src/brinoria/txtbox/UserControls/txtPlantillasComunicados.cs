// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Communication template lookup on GESTION.PLTCOMU.
    /// </summary>
    public class txtPlantillasComunicados : ewtxtcodlabel
    {
        public txtPlantillasComunicados()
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
            _Len = brinoria.db.DB.SQLAnchuraCampo("GESTION", "PLTCOMU", "CODIGO");
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "PLTCOMU";
            _Nombre = "NOMBRE";
            _Mante = "PLTCOMU";
            _Mensaje_No_Existe = "El código de la plantilla no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "PLTCOMU";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de plantillas de comunicados";

            _TooltipBrowser = "Consultar plantillas de comunicados";
            _TooltipMante = "Mantenimiento de plantillas de comunicados";
        }
    }
}
