using brinoria.@global;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Este control es un txt derivado de ewtxt_cod_label,
    /// que gestiona el codigo de solucion de lotes. que estan en la tabla SOLUCION de la base de datos de LOTES.
    /// </summary>
    public class txtSolucionLote : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// txtSolucionLote
        /// </summary>
        public txtSolucionLote()
        {
        }       
        #region Carga de propiedades

        /// <summary>
        /// _Cargar_Propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // Base defaults load first, and the assignments below override them.
            base._Cargar_Propiedades();

            this._Valor_Vacio = true;
            this._Tactil = false;
            this._Codigo = "";
            // Two-character codes use a space as _Relleno, unlike the '0' used by txtTcp and
            // txtTipoCreditoCaucion.
            this._Relleno = ' ';
            this._Len = 2;
            this._Clave = "CODIGO";
            this._Expandir = false;
            // Codes live in SOLUCION of the LOTES database. The maintenance form is SOLUCION2, not
            // the table name.
            this._Database = "LOTES";
            this._Tabla = "SOLUCION";
            this._Nombre = "NOMBRE";
            this._Mensaje_No_Existe = "El código de causa no existe";
            this._Mante = "SOLUCION2";
            this._Browser_Database = "LOTES";
            // The browser's default field is CODIGO here, where txtTalla uses nombre.
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Clave = "CODIGO";
            this._Browser_Campos = "CODIGO,NOMBRE";
            this._Browser_Tabla = "SOLUCION";
            this._Browser_Titulos_Campos = "Código, Nombre";
            this._Browser_Titulo = "Listado de Soluciones";
            this._TooltipBrowser = "Consultar Soluciones";
            this._TooltipMante = "Mantenimiento de Soluciones";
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
