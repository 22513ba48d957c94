/*
 * Binds the code-and-label control to COMUNES.TCP, the table of automatic rate configurations.
 * Codes are looked up in CODIGO and NOMBRE fills the label. The browser lists both columns with
 * NOMBRE as its default field, and TCPS is the maintenance opened from it.
 */
using System.Windows.Forms;
using brinoria.functions;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control del campo codigo que lista los códigos de configuración de tarifa automática (TCP).
    /// </summary>
    public class txtTcp : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor
        /// </summary>
        public txtTcp()
        {

        }

        #region Carga de propiedades

        /// <summary>
        /// _Cargar_Propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // Base defaults load first, so the assignments below take precedence over them.
            base._Cargar_Propiedades();

            this._Valor_Vacio = true;
            this._Tactil = false;
            this._Codigo = "";
            // Codes are two characters long with '0' as fill character, instead of the space used
            // by txtTalla.
            this._Relleno = '0';
            this._Clave = "CODIGO";
            this._Len = 2;
            this._Expandir = false;
            this._Database = "COMUNES";
            this._Tabla = "TCP";
            this._Nombre = "NOMBRE";
            this._Mante = "TCPS";
            // This message is a fixed text without a placeholder, unlike txtTipoComprobacion,
            // which formats the typed code into its message.
            this._Mensaje_No_Existe = "El código de configuración de tarifa automática no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "COMUNES";
            // The browser's default field is NOMBRE, whereas its key is CODIGO, the same column
            // the typed code is checked against.
            this._Browser_Campo_Predet = "NOMBRE";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "TCP";
            this._Browser_Titulos_Campos = "Código,Nombre";
            this._Browser_Titulo = "Listado de configuraciones de tarifas automáticas";
            this._TooltipBrowser = "Consultar configuraciones de tarifas automáticas";
            this._TooltipMante = "Mantenimiento de configuraciones de tarifas automáticas";
        }
        #endregion Carga de propiedades

        /// <summary>
        /// Libera los recursos utilizados.
        /// </summary>
        /// <param name="disposing">true si se deben liberar los recursos administrados</param>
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
            components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
