/*
 * A button that opens the collection forecast of a sales invoice and then copies the bank chosen
 * there back onto the invoice and its delivery notes. The invoice is assigned from outside through
 * _Documento and is called dynamically. On click, the handler checks the invoice and builds the
 * forecast key from the company, the year and the invoice letter and number. It then shows the due
 * dates, reloads the forecast and compares its bank with the bank on the delivery notes.
 */
using brinoria.cliente;
using brinoria.docventatpv;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace brinoria.docsven.Clases
{
    public class btVencimientos
        : ewbutton, IObjetoDocumento
    {
        private object _oDocumento;
        public object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        /// <summary>
        /// Company and year are read once from the global variables, when the button is created,
        /// and are used to build the forecast key.
        /// </summary>
        private string _lcAny = Convert.ToString(EW_GLOBAL._GetVariable("wc_any"));
        private string _lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

        public btVencimientos() : base()
        {
            this.Click += new System.EventHandler(this.btVencimientos_Click);
            this.Text = "Giros";
            this.Image = brinoria.images.Properties.Resources.Giros2_32x32;
            this.ImageAlign = ContentAlignment.TopCenter;
            this.TextAlign = ContentAlignment.BottomCenter;
        }

        private void btVencimientos_Click(object sender, EventArgs e)
        {

            Boolean Modificables = false;
            int banCli = 0;
            int BanCliDoc = 0;
            string mandato = "";

            if (((dynamic)_Documento)._Documento_Vacio())
            {
                FUNCTIONS._MessageBox("El documento está vacío." + Environment.NewLine + "No se puede contabilizar este documento.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                return;
            }

            // Returns without any message when the document reports that it is still pending.
            if (((dynamic)_oDocumento)._DocumentoPendienteContabilizar()) return;

            var lcDocumento = _oDocumento as obveVanFRA;

            // With no delivery notes nothing is done; this also lets the later First() call find
            // an element.
            if (lcDocumento._dicAlbaranes.Values.Count == 0) return;

            string numero = lcDocumento._Numero;

            // The letter is prefixed only to a non-blank number, so letter "A" and number "123"
            // give "A123", while a blank number stays blank.
            if (!string.IsNullOrWhiteSpace(numero))
            {
                numero = lcDocumento._Letra + lcDocumento._Numero;
            }

            PrevisionCobro lcPrevisionCobro = new PrevisionCobro();

            // The key joins the company, the year, the number and the fixed parts "1", "0" and "0"
            // with pipes, so company E, year Y and number A123 give "E|Y|A123|1|0|0".
            lcPrevisionCobro._Codigo = _lcEmpresa + "|" + _lcAny.ToString().Trim() + "|" + numero + "|" + "1" + "|0|0";

            lcPrevisionCobro._Load();

            // Continues only if a forecast record was found and loaded for display.
            if (lcPrevisionCobro._Estado != ewMante._EstadosMantenimiento.MostrandoRegistro) return;

            lcPrevisionCobro._Show_Vencimientos((dynamic)_oDocumento);

            lcPrevisionCobro._Codigo = "";

            // The record is loaded again after the due-dates screen so that the bank and mandate
            // read below include any changes made there.
            lcPrevisionCobro._Codigo = _lcEmpresa + "|" + _lcAny.ToString().Trim() + "|" + numero + "|" + "1" + "|0|0";

            lcPrevisionCobro._Load();

            if (lcPrevisionCobro._Estado == ewMante._EstadosMantenimiento.MostrandoRegistro)
            {
                banCli = lcPrevisionCobro._Num_Banco;
                mandato = lcPrevisionCobro._Mandato;
                Modificables = false;

                foreach (PrevisionCobro venci in lcDocumento._Vencimientos)
                {
                    if (Modificables)
                    {
                        if (!string.IsNullOrWhiteSpace(venci._Banco) || !string.IsNullOrWhiteSpace(venci._Asi) || venci._Remesa != 0
                            || !string.IsNullOrWhiteSpace(venci._Refundir) || !string.IsNullOrWhiteSpace(venci._Pagare))
                        {
                            Modificables = true;
                            // Siempre va cambiar el banco de la factura y de los albaranes.. Ya existe la correspondencia entre albarán prov y factura del proveedor.
                        }
                    }
                }

                // The first delivery note's client bank is the reference the forecast bank is
                // compared against.
                BanCliDoc = lcDocumento._dicAlbaranes.Values.First()._Cabecera._Banc_Cli;

                if (Modificables == false)
                {
                    // A bank number of zero causes no change. Otherwise a different bank, with its
                    // mandate, is written to the invoice header and to every delivery note.
                    if (banCli != 0 && banCli != BanCliDoc)
                    {
                        lcDocumento._Cabecera._Banc_Cli = banCli;

                        lcDocumento._Cabecera._Mandato = mandato;

                        foreach (obveVanTPV lcAlbaran in lcDocumento._dicAlbaranes.Values)
                        {
                            lcAlbaran._Actualizar_Campo_BanCli(banCli, mandato);
                        }

                    }
                }
            }
        }
    }
}
