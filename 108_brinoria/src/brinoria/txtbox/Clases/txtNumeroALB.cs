/*
 * A number box for delivery notes (albaranes) built on `ewtxtcodlabel` with its browser,
 * maintenance button and label turned off. `_Cargar_Propiedades` first runs the base setup and
 * then points the lookup at field NUMERO of table C_ALBVEN in database GESTION, with a
 * 10-character code and a "not found" message.
 */
using brinoria.txtbox.UserControls;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.Clases
{
    public class txtNumeroALB : ewtxtcodlabel
    {
        private IContainer components;

        public txtNumeroALB()
        {
            _Mostrar_Browser = false;
            _Mostrar_Mante = false;
            _Esconder_Label = true;
            _Len = 10;
        }

        protected override void _Cargar_Propiedades()
        {
            // The base runs first so the values assigned below override its defaults.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            _Clave = "NUMERO";
            _Len = 10;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "C_ALBVEN";
            _Nombre = "NUMERO";
            _Concepto = "NUMERO";
            _Mante = "";
            _Mensaje_No_Existe = "El código de albaran no existe";
            _Browser_Clave = "NUMERO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NUMERO";
            _Browser_Campos = "NUMERO";
            _Browser_Condicion = "";
            _Browser_Tabla = "C_ALBVEN";
            _Browser_Titulos_Campos = "";
            _Browser_Titulo = "Listado de albaranes";
        }

        protected override void Dispose(bool disposing)
        {
            // Only components created through `InitializeComponent` are disposed; otherwise the
            // field stays null.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
