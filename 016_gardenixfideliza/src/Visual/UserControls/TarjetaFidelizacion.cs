/*
 * Shows the loyalty-card text of a sales document and, beneath it, an optional comment about how
 * that document was paid. Callers assign _Documento and then call _Refresh, which reads the
 * document's header row from CAB_AV, counts its card and voucher payment records through
 * _ofideliza, and builds the comment. _Mostrar_Comentario and _Ocultar_Comentario keep the label
 * and the control height in step, switching between 74 pixels and the height saved at
 * construction.
 */
using gardenix.fideliza.Negocio.Clases;
using brinoria.db;
using static brinoria.docsven.Docsven;
using brinoria.docventatpv;
using brinoria.global;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace gardenix.fideliza.Visual.UserControls
{
    public partial class TarjetaFidelizacion : UserControl
    {
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }
        dynamic _oDocumento;
        fideliza _ofideliza;

        /// <summary>
        /// Collapsed height, saved once so that hiding the comment can restore it.
        /// </summary>
        private int _nHeight;

        public TarjetaFidelizacion()
        {
            InitializeComponent();


            // Read right after InitializeComponent, before any comment is shown, so it holds the
            // designer height of 28.
            _nHeight = this.Height;
            _Ocultar_Comentario();

            _ofideliza = FIDELIZA._Get_Objeto_Fideliza();
            Boolean _lIncluyeTarjRegalo = _ofideliza._BajaSuscripcion;

        }

        public void _Refresh()
        {
            // With no document or a blank number, the control is cleared and collapsed, and no
            // query runs.
            if (_Documento == null || String.IsNullOrWhiteSpace(_Documento._Numero))
            {
                txtTarjeta.Text = "";
                _Ocultar_Comentario();
                return;
            }

            string lIANYO = EW_GLOBAL._GetVariable("wc_any").ToString();
            string lIEmpresa = EW_GLOBAL._GetVariable("wc_empresa").ToString();
            string _DescripcionTarjFid = "";

            // The filter matches EJERCICIO, EMPRESA and NUMERO using the global variables wc_any
            // and wc_empresa. The LETRA value is passed as a separate argument, and the query runs
            // against _ofideliza._AliasDB.
            Dictionary<string, dynamic> dParams = DB.SQLREGValor("CAB_AV", 

                "EJERCICIO = " + DB.SQLString(lIANYO) +
                " And EMPRESA = " + DB.SQLString(lIEmpresa) +
                " And NUMERO = " + DB.SQLString(_Documento._Numero) +
                " And LETRA",

                    _Documento._Letra, _ofideliza._AliasDB);

            dynamic _valor;

            // If the row has no tarjetafid key, the text box is left empty.
            if (dParams.TryGetValue("tarjetafid", out _valor))
            {
                _DescripcionTarjFid = _valor.ToString();
            }
            txtTarjeta.Text = _DescripcionTarjFid;

            int _nValorTipoTarjFid = 0;
            // tipo defaults to 0 when absent. Only 1 and 2 change the comment below.
            if (dParams.TryGetValue("tipo", out _valor))
            {
                _nValorTipoTarjFid = Convert.ToInt32(_valor);
            }

            // This cast assumes the document is an obveVanTPV; any other type throws here.
            string lIFactura = ((obveVanTPV)_Documento)._Cabecera._Factura;

            // Each count is looked up first by the document's number and letter. It falls back to
            // the invoice only when the first lookup returns 0 and the invoice is not blank.
            int _nRegFideliza = _ofideliza._FidelizaFuncs._CobrosTarjeta("COBTARJFID", _Documento._Numero, _Documento._Letra);
            if (_nRegFideliza == 0 && !String.IsNullOrWhiteSpace(lIFactura))
                _nRegFideliza = _ofideliza._FidelizaFuncs._Cobros_Facturas_CobTarFid(lIFactura);

            // COBTARJREG records are split by TIPOTARJ: 0 is counted as gift cards and 1 as
            // vouchers, matching the messages below.
            int _nRegTarjeta = _ofideliza._FidelizaFuncs._CobrosTarjeta("COBTARJREG", _Documento._Numero, _Documento._Letra, "TIPOTARJ = 0");
            if (_nRegTarjeta == 0 && !String.IsNullOrWhiteSpace(lIFactura))
                _nRegTarjeta = _ofideliza._FidelizaFuncs._Cobros_Facturas_CobTarFid(lIFactura, "COBTARJREG", "TIPOTARJ = 0");

            int _nRegVale = _ofideliza._FidelizaFuncs._CobrosTarjeta("COBTARJREG", _Documento._Numero, _Documento._Letra, "TIPOTARJ = 1");
            if (_nRegVale == 0 && !String.IsNullOrWhiteSpace(lIFactura))
                _nRegVale = _ofideliza._FidelizaFuncs._Cobros_Facturas_CobTarFid(lIFactura, "COBTARJREG", "TIPOTARJ = 1");

            string lcComentario = "";

            // Any nonzero payment count below replaces this text rather than adding to it. For
            // example, tipo 2 with one voucher payment ends with only the voucher message.
            if (_nValorTipoTarjFid == 2)
            {
                lcComentario = "Albarán de liquidación de puntos.";
            }

            // The checks go from most to fewest payment kinds, so only one message is chosen. For
            // example, counts of 1, 0 and 2 fall to the loyalty-and-voucher branch.
            if (_nRegFideliza > 0 && _nRegTarjeta > 0 && _nRegVale > 0)
            {
                lcComentario = "Albarán con cobros de tarjetas de fidelización, tarjetas de regalo y vales de fidelización.";
            }
            else if (_nRegFideliza > 0 && _nRegTarjeta > 0)
            {
                lcComentario = "Albarán con cobros de tarjetas de fidelización y regalo.";
            }
            else if (_nRegFideliza > 0 && _nRegVale > 0)
            {
                lcComentario = "Albarán con cobros de tarjetas de fidelización y vales de fidelización.";
            }
            else if (_nRegTarjeta > 0 && _nRegVale > 0)
            {
                lcComentario = "Albarán con cobros de tarjetas de regalo y vales de fidelización.";
            }
            else if (_nRegFideliza > 0)
            {
                lcComentario = "Albarán con cobros de tarjetas de fidelización.";
            }
            else if (_nRegTarjeta > 0)
            {
                lcComentario = "Albarán con cobros de tarjetas de regalo.";
            }
            else if (_nRegVale > 0)
            {
                lcComentario = "Albarán con cobros de vales de fidelización.";
            }

            // Appended after any payment message, with a space between them only when that message
            // exists.
            if (_nValorTipoTarjFid == 1)
            {
                lcComentario += (!String.IsNullOrWhiteSpace(lcComentario) ? " " : "") +
                    "Este documento ya ha acumulado puntos. Si desea modificarlo debe cancelar los puntos del documento.";
            }


            if (String.IsNullOrWhiteSpace(lcComentario))
            {
                _Ocultar_Comentario();
            }
            else
            {
                _Mostrar_Comentario(lcComentario);
            }

        }

        public void _Mostrar_Comentario(String tcComentario)
        {
            lblComentario.Text = tcComentario;
            lblComentario.Visible = true;
            // Label at y=28 with height 42 ends at 70, so 74 shows it in full.
            this.Height = 74;
        }

        public void _Ocultar_Comentario()
        {
            lblComentario.Text = "";
            lblComentario.Visible = false;
            this.Height = _nHeight;

        }

        private void ewlabel1_Click(object sender, EventArgs e)
        {      }

        private void TarjetaFidelizacion_Resize(object sender, EventArgs e)
        {

        }

        private void lblComentario_Click(object sender, EventArgs e)
        {

        }
    }
}
