/*
 * Configures a code-and-label text box for colour codes by overriding the base property-loading
 * hook. The settings point validation, name lookup, the browse list and the maintenance screen at
 * the "colores" table in the "comunes" database. Disposal releases the component container before
 * the base control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.UserControls
{
    public class txtColor : ewtxtcodlabel
    {
        private IContainer components;
        public txtColor()
        {
        }

        protected override void _Cargar_Propiedades()
        {
            // Runs the base defaults first so the assignments below take precedence over them.
            base._Cargar_Propiedades();
            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            _Clave = "codigo ";
            // The field length comes from the global length table under the colour key.
            _Len = brinoria.@global.EW_GLOBAL._GetLenCampo(brinoria.@global.Diccionarios.KeyDiccionarioLenCampos.wn_color);
            _Expandir = false;
            _Database = "comunes";
            _Tabla = "colores";
            _Nombre = "nombre";
            _Mante = "colores";
            _Mensaje_No_Existe = "El código del color no existe";
            _Browser_Clave = "codigo";
            _Browser_Database = "comunes";
            _Browser_Campo_Predet = "nombre";
            _Browser_Campos = "codigo, nombre";
            _Browser_Condicion = "";
            _Browser_Tabla = "colores";
            _Browser_Titulos_Campos = "Código, Nombre ";
            _Browser_Titulo = "Listado de colores ";
            _TooltipBrowser = "Consultar colores";
            _TooltipMante = "Mantenimiento de colores";
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null unless InitializeComponent has created it.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
        }
    }
}
