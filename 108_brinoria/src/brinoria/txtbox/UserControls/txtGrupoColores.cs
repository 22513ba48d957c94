/*
 * Code-and-label lookup for colour groups, bound to table GRUPCOLO in the COMUNES database with
 * CODIGO as key and NOMBRE as label. _Cargar_Propiedades does all the setup: it lets the field be
 * left empty, gives the browse list NOMBRE as its default column, and sets tooltips for the browse
 * and maintenance buttons.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.txtbox.UserControls
{
    public class txtGrupoColores : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtGrupoColores()
        {
        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            // Called before the assignments below so they override the base defaults.
            base._Cargar_Propiedades();
            //Propiedades de txtcontrol
            this._Valor_Vacio = true;
            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "CODIGO";
            // The key length is not fixed here. It is read from the global field-length dictionary
            // under wn_grupcolo, so it follows the configured width of the colour group code.
            this._Len = EW_GLOBAL._GetLenCampo(Diccionarios.KeyDiccionarioLenCampos.wn_grupcolo);
            this._Expandir = false;
            this._Database = "COMUNES";
            this._Tabla = "GRUPCOLO";
            this._Nombre = "NOMBRE";
            this._Mante = "GRUPCOLO";
            this._Mensaje_No_Existe = "El código de grupo de colores no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "COMUNES";
            // NOMBRE is the default browse column here, whereas some sibling lookups use CODIGO.
            this._Browser_Campo_Predet = "NOMBRE";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "GRUPCOLO";
            // Titles match _Browser_Campos by position: Código for CODIGO, Nombre for NOMBRE.
            this._Browser_Titulos_Campos = "Código,Nombre";
            this._Browser_Titulo = "Listado de grupos de colores";
            this._TooltipBrowser = "Consultar grupos de colores";
            this._TooltipMante = "Mantenimiento de grupos de colores";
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
