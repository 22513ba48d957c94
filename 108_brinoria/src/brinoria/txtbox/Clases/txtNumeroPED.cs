/*
 * An order number box built on `ewtxtcodlabel` with its browser, maintenance button and label
 * turned off. `_Cargar_Propiedades` first runs the base setup and then points the lookup at field
 * NUMERO of table C_PEDIVE in database GESTION, with a 10-character code and an order-specific
 * "not found" message.
 */
using brinoria.txtbox.UserControls;
using System.ComponentModel;
using System.Windows.Forms;
namespace brinoria.txtbox.Clases
{
    public class txtNumeroPED : ewtxtcodlabel
    {
        private IContainer components;

        public txtNumeroPED()
        {
            _Mostrar_Browser = false;
            _Mostrar_Mante = false;
            _Esconder_Label = true;
            _Len = 10;
        }

        protected override void _Cargar_Propiedades()
        {
            // The base setup runs before the overrides so these values win.
            base._Cargar_Propiedades();

            _Tactil = false;
            _Codigo = "";
            _Relleno = ' ';
            _Clave = "NUMERO";
            _Len = 10;
            _Expandir = false;
            _Database = "GESTION";
            _Tabla = "C_PEDIVE";
            _Nombre = "NUMERO";
            _Concepto = "NUMERO";
            _Mante = "";
            _Mensaje_No_Existe = "El código de pedido no existe";
            _Browser_Clave = "NUMERO";
            _Browser_Database = "GESTION";
            _Browser_Campo_Predet = "NUMERO";
            _Browser_Campos = "NUMERO";
            _Browser_Condicion = "";
            _Browser_Tabla = "C_PEDIVE";
            _Browser_Titulos_Campos = "";
            _Browser_Titulo = "Listado de pedidos";
        }

        protected override void Dispose(bool disposing)
        {
            // The container is null unless `InitializeComponent` has run, hence the check.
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
