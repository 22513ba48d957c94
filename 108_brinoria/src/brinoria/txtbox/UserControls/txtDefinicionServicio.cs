/*
 * Sets up the inherited base control for service definitions. It overrides `_Cargar_Propiedades`
 * to set the key and name fields, the table and database, the not-found message and the browser
 * settings.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{ 
    public class txtDefinicionServicio : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        #region Constructor

        public txtDefinicionServicio()
        {

        }

        #endregion

        /// <summary>
        /// Proceso que carga los valores por defecto del control
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // The base defaults are loaded first, so every assignment below overrides them.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "CODIGO";
            this._Len = 2;
            this._Expandir = false;
            this._Database = "GESTION";
            this._Tabla = "DESCSERV";
            this._Nombre = "NOMBRE";
            this._Mante = "DESCSERV";
            // This message is shown when an entered code is not found in the service definition
            // table.
            this._Mensaje_No_Existe = "La definición del servicio no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "CODIGO";
            // The field list and the `_Browser_Titulos_Campos` headers must stay in the same order
            // and count, two each.
            this._Browser_Campos = "CODIGO, NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "DESCSERV";
            this._Browser_Titulos_Campos = "Código, Nombre ";
            this._Browser_Titulo = "Listado de definiciones de servicios ";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
