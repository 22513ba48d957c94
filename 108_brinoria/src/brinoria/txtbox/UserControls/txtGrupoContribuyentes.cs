/*
 * Code-and-label lookup for taxpayer groups, bound to table G_CONTRI in the COMUNES database with
 * CODIGO as key and NOMBRE as label. _Cargar_Propiedades holds all the setup: a fixed
 * two-character key, a browse list over code and name with CODIGO as default column, and tooltips
 * for the browse and maintenance buttons. txtGrupoContribuyentesDesdeHasta uses two of these as
 * the ends of its range.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    public class txtGrupoContribuyentes : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtGrupoContribuyentes()
        {
        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            // Runs first so the assignments below replace the base defaults.
            base._Cargar_Propiedades();
            //Propiedades de txtcontrol
            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "CODIGO";
            // The length is fixed at 2 instead of being read from the global field-length
            // dictionary.
            this._Len = 2;
            this._Expandir = false;
            this._Database = "COMUNES";
            this._Tabla = "G_CONTRI";
            this._Nombre = "NOMBRE";
            this._Mante = "G_CONTRI";
            this._Mensaje_No_Existe = "El grupo de contribuyentes no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "COMUNES";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Campos = "CODIGO, NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "G_CONTRI";
            // Titles pair with _Browser_Campos by position: Código for CODIGO, Nombre for NOMBRE.
            this._Browser_Titulos_Campos = "Código, Nombre ";
            this._Browser_Titulo = "Listado de grupos de contribuyentes ";
            this._TooltipBrowser = "Consultar grupos de contribuyentes";
            this._TooltipMante = "Mantenimiento de grupos de contribuyentes";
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
