/*
 * Opens a sales-statistics view for the customer in the header of the document assigned to
 * `_Documento`, and does nothing until a document with a customer is attached. Clicking refuses
 * quotes for prospective customers. Otherwise the value `__Abrir_Formulario_En` returns for this
 * button picks either the VEN_CLI form through NETVFP or the modal `frmLisEstVentasCliente`.
 */
#pragma warning disable
using System;
using System.ComponentModel;
using System.Windows.Forms;

using brinoria.netvfp;
using brinoria.objetos;
using brinoria.functions;
using brinoria.interficies;
using brinoria.formul.Forms;

namespace brinoria.docsven
{
    public class btEstadisticaCliente : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Stored as object but exposed as dynamic, so header members are resolved at runtime and a
        /// document lacking them throws only when clicked.
        /// </summary>
        private object _oDocumento;
        private IContainer components;
        public dynamic _Documento { get { return _oDocumento; } set { _oDocumento = value; } }
        #region Events


        public btEstadisticaCliente()
        {
            InitializeComponent();

        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
        }

        private void btEstadisticaCliente_Click(object sender, EventArgs e)
        {
            string vCliente = "";
            // Never assigned, so the subcustomer slot always receives an empty string.
            string vSubcliente = "";
            string vDivisa = "";
            if (_Documento != null && !string.IsNullOrWhiteSpace(_Documento._Cabecera._Cliente))
            {
                if (_Documento is obveVanPRESUP && _Documento._Cabecera._Futuro)
                {
                    _Documento._MessageBox("Opción no disponible para clientes potenciales.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    return;
                }
                // Results 0 and 1 both open the VEN_CLI form, 2 opens the .NET form, and any other
                // value does nothing.
                switch (ExtensionesFUNCTIONS.__Abrir_Formulario_En(this))
                {
                    case 0:
                    case 1:
                        vDivisa = _Documento._Cabecera._Divisa;
                        vCliente = _Documento._Cabecera._Cliente;
                        // Positions matter: customer, subcustomer, then currency.
                        object[] _Parametros_VFP = new object[3];
                        _Parametros_VFP[0] = vCliente;
                        _Parametros_VFP[1] = vSubcliente;
                        _Parametros_VFP[2] = vDivisa;
                        NETVFP._Abrir_Formulario_VFP("VEN_CLI", _Parametros_VFP);
                        break;
                    case 2:
                        new frmLisEstVentasCliente(_Documento._Cabecera._oCliente)._ShowDialog();
                        break;
                }
            }
        }
        #endregion
        #region Overridables
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Runs once from the constructor, so the click handler is attached exactly once.
        /// </summary>
        private void InitializeComponent()
        {
            SuspendLayout();
            Text = "Estadística cliente";
            Click += new EventHandler(this.btEstadisticaCliente_Click);
            ResumeLayout(false);
        }
        #endregion
    }
}
