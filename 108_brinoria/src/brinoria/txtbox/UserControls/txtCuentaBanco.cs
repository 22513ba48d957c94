/*
 * Code-and-label lookup for bank accounts in the BANCOS table of the GESTION database, keyed by
 * CODIGO with NOMBRE as the label. _Cargar_Propiedades sets the field, its browser list and the
 * BANCOS maintenance screen, and everything else is designer setup and disposal.
 */
using System.ComponentModel;

using brinoria.cliente;

using brinoria.txtbox;
using brinoria.txtbox.UserControls;

namespace brinoria.txtbox.UserControls
{
    public class txtCuentaBanco : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components = null;

        public txtCuentaBanco()
        {
            // Llamada necesaria para el Diseñador.
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            // Base defaults are loaded first so the settings below override them.
            base._Cargar_Propiedades();

            // An empty code is accepted, and the field starts with an empty _Codigo.
            _Valor_Vacio = true;

            _Tactil = false;

            _Codigo = "";
            _Relleno = ' ';
            // Codes are at most three characters, with a space as the _Relleno character.
            _Len = 3;
            _Clave = "CODIGO";
            _Expandir = false;

            _Database = "GESTION";
            _Tabla = "BANCOS";
            _Nombre = "NOMBRE";
            _Imagen = "";
            _Mensaje_No_Existe = "La cuenta bancaria no existe";

            // The browser and the maintenance screen both point at the same BANCOS table used for
            // validation.
            _Mante = "BANCOS";

            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Clave = "CODIGO";
            _Browser_Campos = "CODIGO,NOMBRE";
            _Browser_Tabla = "BANCOS";
            _Browser_Titulos_Campos = "Código, Nombre";
            _Browser_Titulo = "Listado de cuentas bancarias";

            _TooltipBrowser = "Consultar cuentas bancarias";
            _TooltipMante = "Mantenimiento de cuentas bancarias";
        }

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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }

        #endregion
    }
}
