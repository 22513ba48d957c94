/*
 * Specialises a code-and-name lookup text box for table c_comuni in database gestion. The override
 * of _Cargar_Propiedades sets the key and name columns, code length, maintenance entry, messages
 * and tooltips. It also copies the search browser's settings from an embedded btBrowComunicados
 * instance. A handler hooked in the constructor zero-pads each changed code to the width of the
 * column in the database.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.txtbox;

namespace brinoria.txtbox.UserControls
{
    public class txtComunicados : ewtxtcodlabel
    {
        public txtComunicados()
        {
            this._Codigo_Cambiado += new Delegar_Codigo_Cambiado(txtPlantillasComunicados__Codigo_Cambiado);
        }

        /// <summary>
        /// Runs whenever the code changes. With a column width of 4, " 7 " is trimmed to "7" and
        /// padded to "0007". An empty or whitespace-only code is left as it is, and an already
        /// padded code comes out unchanged.
        /// </summary>
        void txtPlantillasComunicados__Codigo_Cambiado()
        {
            if (!String.IsNullOrWhiteSpace(_Codigo))
            {
                _Codigo = _Codigo.Trim().PadLeft(brinoria.db.DB.SQLAnchuraCampo("gestion", "c_comuni", "codigo"), '0');
            }
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults are applied first so that the assignments below override them.
            base._Cargar_Propiedades();
            this._Tactil = false;
			this._Codigo = "";
			this._Relleno = '0';
			this._Clave = "codigo";
            this._Expandir = false;
			this._Len = brinoria.db.DB.SQLAnchuraCampo("GESTION", "C_COMUNI", "CODIGO");
			this._Database = "gestion";
			this._Tabla = "c_comuni";
			this._Nombre = "nombre";
			this._Mante = "COMUNICA";
            this._Mensaje_No_Existe = "El código del comunicado no existe";
            this._TooltipBrowser = "Consultar comunicados";
            this._TooltipMante = "Mantenimiento de comunicados";

            this._Browser_Clave = btbrowcomunicados._Clave;
			this._Browser_Database = btbrowcomunicados._DataBase;
			this._Browser_Campo_Predet = btbrowcomunicados._Campo_Predet;
			this._Browser_Campos = btbrowcomunicados._Campos;
			this._Browser_Condicion = btbrowcomunicados._Condicion;
			this._Browser_Tabla = btbrowcomunicados._Tabla;
			this._Browser_Titulos_Campos = btbrowcomunicados._Titulos_Campos;
			this._Browser_Titulo = btbrowcomunicados._Titulo;
        }

        /// <summary>
        /// Field initializers run before the base constructor, so this instance already exists even
        /// if _Cargar_Propiedades is called during base construction.
        /// </summary>
        CallaBex.S50.Comunicados.Visual.UserControls.btBrowComunicados btbrowcomunicados = new CallaBex.S50.Comunicados.Visual.UserControls.btBrowComunicados();

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
        private IContainer components;
        #endregion
    }
}
