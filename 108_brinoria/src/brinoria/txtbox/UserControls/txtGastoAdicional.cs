/*
 * Code-and-label lookup for additional expenses. _Cargar_Propiedades binds the control to table
 * GTOS_COM in the GESTION database, with CODIGO as key and NOMBRE as label text. It also sets up
 * the browse list and maintenance entry on the same table. The constructor is empty, so all setup
 * happens in that override.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;

namespace brinoria.txtbox.UserControls
{
    public class txtGastoAdicional : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        #region Código generado por el Diseñador de Windows Forms
        private System.ComponentModel.IContainer components;

        public txtGastoAdicional()
        {
        }

        /// <summary>
        ///     Asignar propiedades iniciales
        /// </summary>
        /// <remarks></remarks>
        protected override void _Cargar_Propiedades()
        {
            // Base properties are loaded first so the assignments below overwrite its defaults.
            base._Cargar_Propiedades();
            //Propiedades de txtcontrol
            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "CODIGO";
            // The key length is fixed at 2 characters, unlike lookups that read their length from
            // the global field-length dictionary.
            this._Len = 2;
            this._Expandir = false;
            this._Database = "GESTION";
            this._Tabla = "GTOS_COM";
            this._Nombre = "NOMBRE";
            this._Mante = "GTOS_COM";
            this._Mensaje_No_Existe = "El gasto no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Campos = "CODIGO, NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "GTOS_COM";
            // Titles pair with _Browser_Campos by position: Código for CODIGO, Nombre for NOMBRE.
            this._Browser_Titulos_Campos = "Código, Nombre ";
            this._Browser_Titulo = "Listado de gastos adicionales ";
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
