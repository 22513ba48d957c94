/*
 * Code-and-label lookup for size groups, bound to table GRUPTALL in the COMUNES database with
 * CODIGO as key and NOMBRE as label. _Cargar_Propiedades does the setup: an empty value is
 * allowed, the key length comes from the global field-length dictionary, and the browse list shows
 * code and name with NOMBRE as default column.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    public class txtGrupoTallas : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtGrupoTallas()
        {
        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            // Runs before the assignments below so they override the base defaults.
            base._Cargar_Propiedades();
            //Propiedades de txtcontrol
            this._Valor_Vacio = true;
            this._Tactil = false;
            this._Codigo = "";
            // The length is read from the dictionary under wn_gruptall, so it follows the
            // configured width of the size group code rather than a fixed number.
            this._Len = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_gruptall);
            this._Clave = "CODIGO";
            this._Expandir = false;
            this._Database = "COMUNES";
            this._Tabla = "GRUPTALL";
            this._Nombre = "NOMBRE";
            this._Mante = "GRUPTALL";
            this._Mensaje_No_Existe = "El código de grupo de tallas no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "COMUNES";
            this._Browser_Campo_Predet = "NOMBRE";
            // The field list and _Browser_Titulos_Campos pair by position: CODIGO is shown as
            // Código and NOMBRE as Nombre.
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "GRUPTALL";
            this._Browser_Titulos_Campos = "Código,Nombre";
            this._Browser_Titulo = "Listado de grupos de tallas";
            this._TooltipBrowser = "Consultar grupos de tallas";
            this._TooltipMante = "Mantenimiento de grupos de tallas";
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
