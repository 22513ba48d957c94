using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Este control hereda de ewtxtcodlabel y gestiona un codigo del campo tipo_cost del fichero TIPO_COST
    /// de la base de datos GESTION.
    /// </summary>
    public class txtTipoCostFab : brinoria.txtbox.UserControls.ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Constructor txtTipoCostFab.
        /// </summary>
        public txtTipoCostFab()
        {
            // The constructor calls InitializeComponent, so components exists and is disposed.
            InitializeComponent();
        }
        #region Carga de propiedades
        /// <summary>
        /// _Cargar_Propiedades
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // Base defaults load first, and the assignments below override them.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            this._Clave = "CODIGO";
            // Codes take up to four characters. No _Relleno is set here, so the inherited value
            // applies.
            this._Len = 4;
            this._Expandir = false;
            // Cost types live in TIPO_COST of GESTION, and the maintenance form has the same name.
            // The browser also shows SECCION, CALCULO and VALOR, with CODIGO as its default field.
            this._Database = "GESTION";
            this._Tabla = "TIPO_COST";
            this._Nombre = "NOMBRE";
            this._Mante = "TIPO_COST";
            this._Mensaje_No_Existe = "El tipo de coste no existe";
            this._Browser_Clave = "CODIGO";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "CODIGO";
            this._Browser_Campos = "CODIGO, NOMBRE, SECCION, CALCULO, VALOR";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "TIPO_COST";
            this._Browser_Titulos_Campos = "Código, Nombre, Sección, Cálculo, Valor ";
            this._Browser_Titulo = "Listado de tipos de costes";
            this._TooltipBrowser = "Consultar tipos de costes";
            this._TooltipMante = "Mantenimiento de tipos de costes";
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
