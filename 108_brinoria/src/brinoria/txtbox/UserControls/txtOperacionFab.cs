/*
 * Configures a code-and-name lookup box for operations. When its properties load, it binds the
 * code to column CODIGO of table OPERACION in database GESTION and shows NOMBRE as the name. It
 * also points the lookup browser at the same table, with a code and a name column. The constructor
 * only creates the component container and sets font scaling.
 */
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.contabilidad.Clases;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtOperacionFab : ewtxtcodlabel
    {
        private IContainer components;

        public txtOperacionFab()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base loader runs first so the values set below replace its defaults.
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";
            _Clave = "CODIGO";
            _Len = 3;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "OPERACION";
            _Nombre = "NOMBRE";
            _Mante = "OPERACION";
            _Mensaje_No_Existe = "El código de operación no existe";
            _Relleno = ' ';
            _Browser_Clave = "CODIGO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "CODIGO";
            _Browser_Campos = "CODIGO, NOMBRE";
            _Browser_Condicion = "";
            _Browser_Tabla = "OPERACION";
            _Browser_Titulos_Campos = "Código, Nombre ";
            _Browser_Titulo = "Listado de operaciones";
            _TooltipBrowser = "Consultar las operaciones";
            _TooltipMante = "Mantenimiento de operaciones";
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            this.AutoScaleMode = AutoScaleMode.Font;
        }
    }
}
