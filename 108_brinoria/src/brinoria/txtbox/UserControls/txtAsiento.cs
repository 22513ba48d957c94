/*
 * Lookup box for an asiento number in the asientos table of the gestion database, with the text
 * right-aligned and limited to digits. _Cargar_Propiedades applies the base defaults first and
 * then overrides the key, display, browse and filtering settings. The browse lists distinct
 * numbers with their date for the current company.
 */
using brinoria.functions;
using System;
using brinoria.enumerations;
namespace brinoria.txtbox.UserControls
{
    public class txtAsiento : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region  Usuario
        public txtAsiento()
        {

        }
        #endregion

        #region Propiedades
        #endregion

        #region Overrides

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            // These are applied after base._Cargar_Propiedades, so they win over any alignment or
            // input mode the base sets.
            this.ewtextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ewtextbox._SoloNumeros = true;
            #region  Personalización
            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = ' ';
            this._Clave = "numero";
            this._Len = 10 ;
            this._Expandir = false;
            this._Database = "gestion";
            this._Tabla = "asientos";
            this._Nombre = "numero";
            this._Concepto = "referencia";
            this._Mensaje_No_Existe = "El número del asiento no existe";
            #endregion
            #region  Browse
            this._Browser_Distinct = " DISTINCT ";
            this._Browser_Clave = "numero";
            this._Browser_Database = "gestion";
            this._Browser_Campo_Predet = "numero";
            this._Browser_Campos = " DISTINCT numero, fecha";
            // Only the company restricts this list; no year condition is added.
            this._Browser_Condicion = String.Format("EMPRESA = '{0}' ", brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));
            this._Browser_Tabla = "asientos";
            this._Browser_Titulos_Campos = "Número, Fecha";
            this._Browser_Titulo = "Listado de asientos";
            this._Browser_Usar_Extensiones = eUsarExtensionesBrowser.No;
            // _btBrowser may be null when properties load, so the hidden archivo and asi columns
            // are configured only when the button exists.
            if(this._btBrowser != null)
            {
                this._btBrowser._Campos_No_Visibles = "archivo, asi";
                this._btBrowser._Titulos_Campos_No_Visibles = "Archivo, Asiento";
            }


            this._TooltipBrowser = "Consultar asientos";
            this._TooltipMante = "Mantenimiento de asientos";
            #endregion
            // Turns off automatic filtering by partial text for this box.
            _PermitirFiltradoAutomaticoTextoParcial = false;
        }

        #endregion

        #region Codigo generado por el Diseñador de Windows Forms
        
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ewtextbox
            // 
            this.ewtextbox._SoloNumeros = true;
            this.ewtextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtAsiento
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "txtAsiento";
            this.Size = new System.Drawing.Size(330, 25);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
