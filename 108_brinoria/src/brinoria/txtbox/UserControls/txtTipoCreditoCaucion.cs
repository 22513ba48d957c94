/*
 * Binds the code-and-label control to GESTION.TICREDIT, the credit and surety types. A typed code
 * is checked against CODIGO and NOMBRE fills the label. The browser lists CODIGO and NOMBRE with
 * CODIGO as default field, and TICREDIT is the maintenance opened from it.
 */
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control del campo codigo que lista los tipos de crédito y caución.
    /// </summary>
    public class txtTipoCreditoCaucion : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public txtTipoCreditoCaucion()
        {

        }

        #region Carga de propiedades

        /// <summary>
        /// _Cargar_Propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // Base defaults are loaded first, so each assignment below overrides them.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "CODIGO";
            // Codes are three characters long, with '0' as the fill character (_Relleno, set a few
            // lines below).
            this._Len = 3;
            this._Expandir = false;
            this._Database = "GESTION";
            this._Tabla = "TICREDIT";
            this._Nombre = "NOMBRE";
            this._Mante = "TICREDIT";
            this._Mensaje_No_Existe = "El tipo de crédito y caución no existe";
            this._Relleno = '0';
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Campos = "CODIGO, NOMBRE";
            // An empty condition adds no restriction of its own to the rows offered by the
            // browser.
            this._Browser_Condicion = "";
            this._Browser_Tabla = "TICREDIT";
            this._Browser_Titulos_Campos = "Código, Nombre ";
            this._Browser_Titulo = "Listado de tipos de crédito y caución ";
            this._TooltipBrowser = "Consultar tipos de crédito y caución";
            this._TooltipMante = "Mantenimiento de tipos de crédito y caución";
        }
        #endregion Carga de propiedades

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only if it exists; base.Dispose then releases the rest of
            // the control.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
