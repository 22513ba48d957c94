/*
 * Lookup box for an arqueo by number, reading the arqueos table of the tpv database with the text
 * right-aligned. _Cargar_Propiedades first lets the base load its defaults and then overrides them
 * with key, length, message and browse settings. The browse list is limited to the company and
 * year held in global variables.
 */
using brinoria.functions;
using System;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    public class txtArqueo : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region  Usuario
        public txtArqueo()
        {

        }
        #endregion

        #region Propiedades
        #endregion

        #region Overrides

        protected override void _Cargar_Propiedades()
        {
            // Runs first so the assignments below take precedence over anything the base sets.
            base._Cargar_Propiedades();
            this.ewtextbox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            #region  Personalización
            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = ' ';
            // The number serves as both key (_Clave) and displayed name (_Nombre), and observacio
            // supplies the concept text.
            this._Clave = "numero";
            this._Len = 10 ;
            this._Expandir = false;
            this._Database = "tpv";
            this._Tabla = "arqueos";
            this._Nombre = "numero";
            this._Concepto = "observacio";
            this._Mante = "";
            this._Mensaje_No_Existe = "El código del arqueo no existe";
            #endregion
            #region  Browse            
            this._Browser_Clave = "numero";
            this._Browser_Database = "tpv";
            this._Browser_Campo_Predet = "numero";
            this._Browser_Campos = "numero, fecha, hora, observacio ";
            // The global values are placed inside quotes in the condition text exactly as they
            // are, so with wc_empresa set to 01 the condition begins EMPRESA = '01' and.
            this._Browser_Condicion = String.Format("EMPRESA = '{0}' and EJERCICIO = '{1}' ", EW_GLOBAL._GetVariable("wc_empresa"), EW_GLOBAL._GetVariable("wc_any"));
            this._Browser_Tabla = "arqueos";
            this._Browser_Titulos_Campos = "Número, Fecha, Hora, Observaciones";
            this._Browser_Titulo = "Listado de Arqueos";
            #endregion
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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }

        #endregion
    }
}
