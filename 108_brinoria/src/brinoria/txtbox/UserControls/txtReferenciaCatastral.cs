/*
 * Code-and-name text box for cadastral references in COMUNES table MODREFEC, keyed by a
 * 25-character CODIGO and showing REFERENCIA as its name. The constructor runs
 * InitializeComponent, which creates the components container that Dispose later releases.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;

namespace brinoria.txtbox.UserControls
{
	public class txtReferenciaCatastral : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        public txtReferenciaCatastral()
        {
            InitializeComponent();
        }

        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            #region Propiedades generales
            _Valor_Vacio = true;
            _Tactil = false;
            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 25;
            _Expandir = false;
            #endregion

            #region Propiedades de la tabla de datos
            _Database = "COMUNES";
            _Tabla = "MODREFEC";
            // REFERENCIA serves both as the displayed name and as _Concepto, so both read the same
            // column.
            _Nombre = "REFERENCIA";
            _Concepto = "REFERENCIA";
            #endregion
            #region Propiedades del mantenimiento
            _Mante = "MODREFEC";
            _Mensaje_No_Existe = "El código de la referencia catastral no existe";
            #endregion
            #region Propiedades del browser
            _Browser_Clave = "CODIGO";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "CODIGO";
            // The browser shows REFERENCIA first while _Browser_Clave stays CODIGO. The five
            // titles map to the five columns in order, with NOMVIA shown as Dirección.
            _Browser_Campos = "REFERENCIA,CODIGO,NOMVIA,MUNICIPIO,PROVINCIA";
            _Browser_Condicion = "";
            _Browser_Tabla = "MODREFEC";
            _Browser_Titulos_Campos = "Referencia,Código,Dirección,Municipio,Provincia";
            _Browser_Titulo = "Listado de referencias catastrales";
            #endregion
            #region Tool Tips
            _TooltipBrowser = "Consultar referencias catastrales";
            _TooltipMante = "Mantenimiento de referencias catastrales";
            #endregion
            // Assigned after base._Cargar_Propiedades, so it overrides any value the base gave
            // _CaracterAncho.
            _CaracterAncho =  'X';
        }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Código generado por el Diseñador de componentes

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
		}
		#endregion
	}
}
