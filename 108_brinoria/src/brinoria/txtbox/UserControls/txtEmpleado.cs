/*
 * Configures an ewtxtcodlabel as an employee-code box. Both the lookups and the browser read the
 * EMPLEADO table of the COMUNES database, keyed by codigo and showing nombre.
 */
using brinoria.@global;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Control que representa un filtro de empleado
    /// </summary>
    public class txtEmpleado : ewtxtcodlabel
    {
        private System.ComponentModel.IContainer components;

        public txtEmpleado() { }

        protected override void _Cargar_Propiedades()
        {
            // The base defaults load first, so the employee values below replace them.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = '0';
            _Clave = "codigo";
            _Len = 3;
            _Expandir = false;
            _Database = "COMUNES";
            _Tabla = "EMPLEADO";
            _Nombre = "nombre";
            _Mante = "EMPLEADO";
            _Mensaje_No_Existe = "El código de empleado no existe";

            _Browser_Clave = "codigo";
            _Browser_Database = "COMUNES";
            _Browser_Campo_Predet = "nombre";
            // Browser columns and titles match by position: codigo with Código and nombre with
            // Nombre.
            _Browser_Campos = "codigo,nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "EMPLEADO";
            _Browser_Titulos_Campos = "Código,Nombre";
            _Browser_Titulo = "Listado de empleados";
        }

        #region Component Designer generated code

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

        #region Código generado por el Diseñador de componentes 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
        #endregion

        #endregion
    }
}
