// Written from its callers: no file of the first commit held this control.
using brinoria.@global;
using System;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Analytic plan lookup on GESTION.PLANS.
    /// </summary>
    public class txtPlanAnalitico : ewtxtcodlabel
    {
        public txtPlanAnalitico()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            // Plan codes are 2 characters padded with '0', as PlanContable keeps them.
            _Relleno = '0';
            _Clave = "CODIGO";
            _Len = 2;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "PLANS";
            _Nombre = "NOMBRE";
            _Mante = "PLANS";
            _Mensaje_No_Existe = "El código del plan analítico no existe";

            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "PLANS";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de planes analíticos";

            _TooltipBrowser = "Consultar planes analíticos";
            _TooltipMante = "Mantenimiento de planes analíticos";
        }
    }
}
