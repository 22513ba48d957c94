/*
 * Binds the code-and-label control to the comunes.tallas table. A typed code is looked up by
 * codigo and the nombre column fills the label; the browser lists codigo and nombre, and the
 * tallas maintenance can be opened from it. All settings are applied in the _Cargar_Propiedades
 * override, while the constructor does nothing.
 */
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Este control hereda de ewtxtcodlabel y gestiona un codigo
    /// con la tabla de tallas.
    /// </summary>
    public class txtTalla : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor txtTalla.
        /// </summary>
        public txtTalla()
        {
        }
        #region Carga de propiedades
        /// <summary>
        /// _Cargar_Propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // The base loads its defaults first, so every assignment below replaces the
            // corresponding base value.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            // Codes use a space as fill character, unlike the zero fill set by txtTcp and
            // txtTipoCreditoCaucion.
            this._Relleno = ' ';
            this._Clave = "codigo ";
            // The length is not fixed here but read from the global field-length dictionary under
            // wn_talla, so it follows that configuration.
            this._Len = brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_talla);
            this._Expandir = false;
            this._Database = "comunes";
            this._Tabla = "tallas";
            this._Nombre = "nombre";
            this._Mante = "tallas";
            this._Mensaje_No_Existe = "El código de la talla no existe";
            this._Browser_Clave = "codigo";
            this._Browser_Database = "comunes";
            this._Browser_Campo_Predet = "nombre";
            this._Browser_Campos = "codigo, nombre";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "tallas";
            this._Browser_Titulos_Campos = "Código, Nombre ";
            this._Browser_Titulo = "Listado de tallas ";
            this._TooltipBrowser = "Consultar tallas";
            this._TooltipMante = "Mantenimiento de tallas";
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
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        }
    }
}
