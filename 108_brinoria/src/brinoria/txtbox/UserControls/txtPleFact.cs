/*
 * Provides a lookup text box for templates in the COMUNES table PLEFACT_C, filtered to the current
 * company. The company starts as the global wc_empresa value. Both the _cEmpresa setter and
 * _Cargar_Propiedades build the same browser filter from it: empresa equal to that company and
 * basep false. Setting _cEmpresa therefore re-filters the browser at once, and later property
 * loads keep the company that was set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    public class txtPleFact : ewtxtcodlabel
    {

        public txtPleFact()
        {
        }

        /// <summary>
        /// Read once, when the control is created, so a later change to wc_empresa does not reach
        /// this control unless _cEmpresa is assigned.
        /// </summary>
        private string cEmpresaPrivate = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
 
        public string _cEmpresa 
        {
            get{ return cEmpresaPrivate; }
            set
            {
                // The filter is built from the incoming value before the field is stored, so both
                // always describe the same company.
                this._Browser_Condicion = "empresa = " + brinoria.db.DB.SQLString(value, 0) + " and basep = " + brinoria.db.DB.SQLFalse();
                cEmpresaPrivate = value;
            }
        }


        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            string wcEmpresa = cEmpresaPrivate;

            // Configuración de campo
            //----------------------------------------------------------------
            _Valor_Vacio = true;
            _Tactil = false;		        // Editor Tactil
            _Codigo = "";		            // Tipo de retorno
            _Relleno = '0';                 // Carácter de relleno del código
            _Clave = "CODIGO";		        // Campo clave CODIGO

            _Len = 10;		                // Longitud del código
            _Expandir = false;              // Tolongitud fija
            _Database = "COMUNES";
            _Tabla = "PLEFACT_C";
            _Nombre = "NOMBRE";
            _Mante = "PLEFACT";
            _Mensaje_No_Existe = "El código de la plantilla no existe";

            // Browser
            //------------------------------
            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "NOMBRE";
            _Browser_Campos = "CODIGO,NOMBRE"; 
            // Uses the stored company rather than wc_empresa, so a value set through _cEmpresa
            // before this runs is kept.
            _Browser_Condicion = "empresa = " + brinoria.db.DB.SQLString(wcEmpresa, 0) + " and basep = " + brinoria.db.DB.SQLFalse();
            _Browser_Tabla = "PLEFACT_C";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de plantillas de factura electrónica";

            // Tooltips
            _TooltipBrowser = "Consultar plantillas de factura electrónica";
            _TooltipMante = "Mantenimiento de plantillas de factura electrónica";
        }
        
    }
}
