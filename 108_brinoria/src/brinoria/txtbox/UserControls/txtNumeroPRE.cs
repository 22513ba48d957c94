/*
 * A two-character code box that checks each code against the CODIGO column of the CONTRAPRE1 table
 * in the GESTION database, with the browse and maintenance buttons hidden and the label shown. The
 * constructor sets the display flags, and _Cargar_Propiedades fills in the lookup and listing
 * settings.
 */
using System.Windows.Forms;
using System.ComponentModel;
using brinoria.interficies;

namespace brinoria.txtbox.UserControls
{
    public class txtNumeroPRE : ewtxtcodlabel
    {
        #region Constructores

        public txtNumeroPRE()
        {
            _Mostrar_Browser = false;
            _Mostrar_Mante = false;
            _Esconder_Label = false;
            _Len = 2;
        }
        #endregion

        #region Métodos

        /// <summary>
        /// The base settings load first, so every value assigned after that call replaces whatever
        /// the base set. Codes are looked up by CODIGO and CODIGO is also the shown concept; a code
        /// that is not found gives the message below. The listing reads CODIGO and NOMBRE from the
        /// same table.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = ' ';
            this._Clave = "CODIGO";
            this._Len = 2;
            this._Expandir = false;

            this._Database = "GESTION";
            this._Tabla = "CONTRAPRE1";
            this._Nombre = "CODIGO";
            this._Concepto = "CODIGO";
            this._Mante = "";
            this._Mensaje_No_Existe = "El código de pedido no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "CONTRAPRE1";
            this._Browser_Titulos_Campos = "";
            this._Browser_Titulo = "Listado de Contabilidad Presupuestaria";
        }
        #endregion

        private System.ComponentModel.IContainer components = null;

        #region Métodos de framework
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion
    }
}
