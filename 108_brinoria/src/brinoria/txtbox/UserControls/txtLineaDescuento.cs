/*
 * Code-and-label lookup for discount lines, bound to table lineas in the gestion database with
 * codigo as key, nombre as label, and '0' as fill character. The key length depends on context: it
 * is fixed in the designer and read from the global field-length dictionary at runtime. The browse
 * list shows code and name with nombre as default column.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    public class txtLineaDescuento : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtLineaDescuento()
        {
        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            // Called first so the assignments below override the base defaults.
            base._Cargar_Propiedades();
            //Propiedades de txtcontrol
            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = System.Convert.ToChar("0");
            this._Clave = "codigo";
            // In the designer the global dictionary is not read and a length of 2 is used. At
            // runtime the length comes from the entry wn_lindesc, converted to int.
            if (this.DesignMode)
            {
                this._Len = 2;
            }
            else
            {
                this._Len = System.Convert.ToInt32(EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_lindesc));
            }
            this._Expandir = false;
            this._Database = "gestion";
            this._Tabla = "lineas";
            this._Nombre = "nombre";
            this._Mante = "LINEAS";
            this._Mensaje_No_Existe = "El código de línea de descuento no existe.";
            this._Browser_Clave = "codigo";
            this._Browser_Database = "gestion";
            this._Browser_Campo_Predet = "nombre";
            this._Browser_Campos = "codigo, nombre";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "lineas";
            // Titles pair with _Browser_Campos by position: Código for codigo, Nombre for nombre.
            this._Browser_Titulos_Campos = "Código, Nombre ";
            this._Browser_Titulo = "Listado de líneas de descuento";
            this._TooltipBrowser = "Consultar líneas de descuento";
            this._TooltipMante = "Mantenimiento de líneas de descuento";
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
        #endregion

    }
}
