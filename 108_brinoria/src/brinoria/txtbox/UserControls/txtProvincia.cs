/*
 * Code-and-name text box for provinces, looked up in the comunes table provincias by a
 * two-character codigo, with a browser listing codigo and nombre.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;

namespace brinoria.txtbox.UserControls
{
	public class txtProvincia : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Leaves _Mante and the tooltips at what base._Cargar_Propiedades sets, and does not touch
        /// _Relleno or _Valor_Vacio; for maintenance only the not-found message is given.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();

            #region Propiedades generales
            _Tactil = false;
            _Codigo = "";
            _Clave = "codigo";
            _Len = 2;
            _Expandir = false;
            #endregion

            #region Propiedades de la tabla de datos
            _Database = "comunes";
            _Tabla = "provincias";
            _Nombre = "nombre";
            #endregion

            #region Propiedades del mantenimiento
            _Mensaje_No_Existe = "El código de la provincia no existe";
            #endregion

            #region Propiedades del browser
            _Browser_Clave = "codigo";
            _Browser_Database = "comunes";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "provincias";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de provincia";
            #endregion
        }

		/// <summary>
		/// Disposes the components container when disposing is true and the container was created,
		/// then lets the base release its own resources.
		/// </summary>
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

		public txtProvincia()
		{
		}
	}
}
