using System.ComponentModel;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// Define o Recupera o terminal
    /// </summary>
    public class txtTerminal : ewtxtcodlabel
    {
        /// <summary>
        /// Contenedor de componentes
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Constructor generico del objeto ewtxtcodlabel
        /// </summary>
        public txtTerminal()
        {

        }
        /// <summary>
        /// Carga las propiedades necesarias para la gestion de terminales
        /// </summary>
        protected override void _Cargar_Propiedades()
        {
            // The base is called first so that the assignments below override its defaults.
            base._Cargar_Propiedades();

            _Mostrar_Browser = true;
            // Only the browser is offered for picking a terminal; the maintenance button stays
            // hidden.
            _Mostrar_Mante = false;  //No hay mantenimiento por ahora
            _Mostrar_Mensaje = true;
            _Tactil = false;
            _Codigo = "";
            _Clave = "codigo";
            // Codes are limited to 40 characters.
            _Len = 40;
            _Expandir = false;
            // Validation and the browser both read comunes.terminal keyed by codigo. Keep the two
            // sets of settings in step.
            _Database = "comunes";
            _Tabla = "terminal";
            _Nombre = "nombre";
            _Mante = "TERMINAL";
            _Mensaje_No_Existe = "El terminal no existe";
            _TooltipBrowser = "Consultar terminales";
            _TooltipMante = "Mantenimiento de terminales";
            //Propiedades para el Browser
            _Browser_Clave = "codigo";
            _Browser_Database = "comunes";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo, nombre";
            _Browser_Tabla = "terminal";
            _Browser_Titulos_Campos = "Código, Nombre";
            _Browser_Titulo = "Listado de terminales";
        }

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
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
