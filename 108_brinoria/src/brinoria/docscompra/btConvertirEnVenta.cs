/*
 * A button bound to a purchase delivery-note document that turns its untransferred lines into a
 * sale. On click it checks that a document with a number, a supplier, valid data and at least one
 * pending line is loaded. It then saves the document, releases it, runs the transfer form and
 * reloads the document by its saved key. If no document has been assigned through _Documento, the
 * click does nothing.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.objetos;
using System.ComponentModel;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.functions;

namespace brinoria.docscompra
{
    public class btConvertirEnVenta : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Held as dynamic, so members resolve at runtime. The click handler casts it to
        /// ewDocCompraALBARAN, and that cast fails at runtime if another type was assigned.
        /// </summary>
        private dynamic _oDocumento = null;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }

        private System.ComponentModel.IContainer components = null;

        public btConvertirEnVenta()
        {
            InitializeComponent();
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void btConvertirEnVenta_Click(object sender, EventArgs e)
        {
            if (_Documento == null) return;
            if (string.IsNullOrWhiteSpace(_Documento._Numero))
            {
                FUNCTIONS._MessageBox("Debe haber un número de documento en pantalla.");
                return;
            }
            if (string.IsNullOrWhiteSpace(_Documento._Cabecera._Proveedor))
            {
                FUNCTIONS._MessageBox("Debe haber un proveedor en pantalla.");
                return;
            }
            // No message is shown here when validation fails.
            if (!_Documento._Es_Valido()) return;
            if (_Documento._Documento_Vacio())
            {
                FUNCTIONS._MessageBox("El albarán de compra no tiene líneas.");
                return;
            }
            ewDocCompraALBARAN _documento = (ewDocCompraALBARAN)_oDocumento;
            // A line is pending while its _AlbaranVenta is blank; if no line is pending, there is
            // nothing left to transfer.
            if (!_documento._Lineas.ToList().Exists(lin => string.IsNullOrWhiteSpace(lin._AlbaranVenta)))
            {
                FUNCTIONS._MessageBox("Todas las líneas del albarán de compra están traspasadas.");
                return;
            }

            //Guardado de los datos en pantalla
            _Documento._Save();
            
            // The key is captured after saving so the document can be reloaded once the transfer
            // ends.
            string sEmpresa = _Documento._Empresa;
            string sNumero = _Documento._Numero;
            string sProveedor = _Documento._Cabecera._Proveedor;

            _Documento._EnUso = false;

            //llamo a la pantalla de traspaso
            using (frmTraspaso frm = new frmTraspaso())
            {
                // The key is the supplier and the number joined by a hyphen, for example "P01" and
                // "25" give "P01-25".
                frm._Convertir_En_Venta(sProveedor + "-" + sNumero, true);
            }

            // Descargar datos del documento de compra.
            _Documento._DescargarDatos();
            // Carga del documento
            _Documento._Load(sEmpresa, sNumero, sProveedor);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The click handler is wired here, so the constructor must call this method.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Text = "Convertir en venta";
            this.Click += new System.EventHandler(this.btConvertirEnVenta_Click);
            this.ResumeLayout(false);
        }
    }
}
