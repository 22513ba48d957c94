/*
 * Shows an invoice through PrevisionCobro when the button is clicked. With no document attached it
 * shows the invoice held in _Factura for the company read from the global "wc_empresa". With a
 * document attached it first checks that the document has a number, is not a Ticket and has an
 * invoice number in its header. It then saves, blocks the form, calls _RefacturarAlbaran, shows
 * the invoice and reloads the document. _Click_Before can cancel the click, and _Click_After
 * receives the outcome.
 */
using System;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.cliente;


namespace brinoria.botones
{
    public class btVerFact : ewbutton, IObjetoDocumento
    {
        /// <summary>
        /// Subscribers may set tlOk to false to cancel the click; _Click_After is then not raised
        /// either.
        /// </summary>
        public delegate void _Click_Before_Handler(ref bool tlOk);
        public event _Click_Before_Handler _Click_Before;
        public delegate void _Click_After_Handler(bool tlOk);
        public event _Click_After_Handler _Click_After;

        private object _oDocumento;
        /// <summary>
        /// Invoice number used only when no document is attached.
        /// </summary>
        public string _Factura;

        public btVerFact()
        {
            this.Text = "Ver factura";
            this.Click += btVerFact_Click;
        }

        /// <summary>
        /// Typed dynamic, so members of the document are resolved at run time, and a missing member
        /// fails only when the button is clicked.
        /// </summary>
        public dynamic _Documento
        {
            get { return this._oDocumento; }
            set { this._oDocumento = value; }
        }

        public void btVerFact_Click(object sender, EventArgs e)
        {
            bool loOk = true;
            string lcError = "";

            if (_Click_Before != null)
                _Click_Before(ref loOk);

            if (loOk)
            {
                PrevisionCobro loFactura = new PrevisionCobro();
                
                if (_Documento == null)
                {
                    loFactura._Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                    loFactura._Factura = this._Factura;
                    loFactura._Show_Factura();
                }
                else
                {
                    // The checks run in order, and the first one that fails sets the message
                    // shown.
                    if (_Documento._Numero.Trim() == "")
                    {
                        loOk = false;
                        lcError = "Debe haber un número de documento en pantalla";
                    }
                    else
                        if (_Documento._TipoDocumento == eTipoDocumento.Ticket)
                        {
                            loOk = false;
                            lcError = "El documento no es un albarán";
                        }
                        else
                        {
                            // An empty invoice number in the header means the delivery note has
                            // not been invoiced.
                            if (_Documento._TipoDocumento != eTipoDocumento.Ticket && _Documento._Cabecera._Factura.Trim() == "")
                            {
                                loOk = false;
                                lcError = "El albarán no se ha facturado";
                            }
                        }

                    if (!loOk)
                    {
                        _Documento._MessageBox(lcError, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        return;
                    }

                    // Pending edits are saved before the form is blocked and _RefacturarAlbaran
                    // runs.
                    _Documento._Save();


                    Form loForm = this.FindForm();
                    FUNCTIONS._BloquearFormulario(loForm, true);
                    
                    _Documento._RefacturarAlbaran();

                    // The document lock is released only when _EnUso is false.
                    if (!_Documento._EnUso)
                        _Documento._Bloquear_Documento(false);

                    loFactura._Empresa = _Documento._Empresa;
                    loFactura._Factura = _Documento._Cabecera._Factura;
                    loFactura._Show_Factura();

                    // Company, number and letter are read before _DescargarDatos, so _Load can
                    // read the same document back afterwards.
                    string lcEmpresa = _Documento._Empresa;
                    string lcNumero = _Documento._Numero;
                    string lcLetra = _Documento._Letra;
                    _Documento._DescargarDatos();
                    _Documento._Load(lcEmpresa, lcNumero, lcLetra);

                    FUNCTIONS._BloquearFormulario(loForm, false);
                }


                loFactura = null;

                // Always receives true, because the failed checks return before reaching this
                // point.
                if (_Click_After != null)
                    _Click_After(loOk);
            }
        }
    }
}
