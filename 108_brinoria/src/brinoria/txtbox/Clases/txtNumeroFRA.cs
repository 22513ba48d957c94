/*
 * An invoice number box built on `ewtxtcodlabel` with its browser, maintenance button and label
 * turned off. `_Cargar_Propiedades` first runs the base setup and then binds the key, name,
 * concept and browser to field FACTURA of table C_ALBVEN in database GESTION. The code is 10
 * characters long, and an invoice-specific "not found" message is set.
 */
using brinoria.txtbox.UserControls;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.txtbox.Clases
{
    public class txtNumeroFRA : ewtxtcodlabel
    {
        private IContainer components;

        public txtNumeroFRA()
        {
            this._Mostrar_Browser = false;
            this._Mostrar_Mante = false;
            this._Esconder_Label = true;
            this._Len = 10;
        }

        protected override void _Cargar_Propiedades()
        {
            // Calling the base first lets these assignments replace its defaults.
            base._Cargar_Propiedades();

            this._Tactil = false;
            this._Codigo = "";
            this._Relleno = ' ';
            this._Clave = "FACTURA";
            this._Len = 10;
            this._Expandir = false;
            this._Database = "GESTION";
            // The lookup table is C_ALBVEN, the same one the delivery-note box uses, with FACTURA
            // as its key field.
            this._Tabla = "C_ALBVEN";
            this._Nombre = "FACTURA";
            this._Concepto = "FACTURA";
            this._Mante = "";
            this._Mensaje_No_Existe = "El código de factura no existe";
            this._Browser_Clave = "FACTURA";
            this._Browser_Database = "GESTION";
            this._Browser_Campo_Predet = "FACTURA";
            this._Browser_Campos = "FACTURA";
            this._Browser_Condicion = "";
            this._Browser_Tabla = "C_ALBVEN";
            this._Browser_Titulos_Campos = "";
            this._Browser_Titulo = "Listado de facturas";
        }

        protected override void Dispose(bool disposing)
        {
            // The container exists only after `InitializeComponent`; the null test covers the case
            // where it was never created.
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
