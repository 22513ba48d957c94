/*
 * Code-and-label lookup for languages, bound to table idioma in the gestion database with codigo
 * as key, nombre as label, and '0' as fill character for a three-character code. The browse list
 * is limited to rows whose empresa matches the global variable wc_empresa. _Refresh rebuilds that
 * condition each time, so the list follows the current company.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    public class txtIdioma : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtIdioma()
        {
        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            //Propiedades de txtcontrol
            this._Tactil = false;
            this._Codigo = "";
            // Fill character '0' for the key, which is three characters long.
            this._Relleno = System.Convert.ToChar("0");
            this._Clave = "codigo";
            this._Len = 3;
            this._Expandir = false;
            this._Database = "gestion";
            this._Tabla = "idioma";
            this._Nombre = "nombre";
            this._Mante = "idioma";
            this._Mensaje_No_Existe = "El código del idioma no existe";
            // An empty code is accepted.
            this._Valor_Vacio = true;
            this._Browser_Clave = "codigo";
            this._Browser_Database = "gestion";
            this._Browser_Campo_Predet = "nombre";
            this._Browser_Campos = "codigo, nombre";
            // The company value is wrapped by DB.SQLString before being joined into the SQL
            // condition.
            this._Browser_Condicion = "empresa = " + DB.SQLString(EW_GLOBAL._GetVariable("wc_empresa"));
            this._Browser_Tabla = "idioma";
            this._Browser_Titulos_Campos = "Código, Nombre";
            this._Browser_Titulo = "Listado de idiomas";
            this._TooltipBrowser = "Consultar idiomas";
            this._TooltipMante = "Mantenimiento de idiomas";
        }

        public override void _Refresh()
        {
            // The condition is rebuilt from wc_empresa before base._Refresh, so the refresh uses
            // the current company instead of the value read when properties were first loaded.
            this._Browser_Condicion = "empresa = " + DB.SQLString(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
            base._Refresh();
        }

        /// <summary>
        ///     Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

    }
}
