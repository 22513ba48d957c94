/*
 * Prints a sales invoice from the print dialog, issues it electronically, forwards it to
 * SageNetwork, and handles the operation date and PDF file name. _ImprimirFactura runs its steps
 * in a fixed order: optional print, optional e-invoice, SageNetwork send, marking as printed, then
 * an offer to open the exported PDF. _DoConfigurarFRA is called again before the print, e-invoice
 * and SageNetwork steps. FacturarFechaOperacion writes the chosen date, with its time part
 * dropped, into the additional invoice data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using brinoria.images;
using brinoria.@global;
using brinoria.functions;
using brinoria.contabilidad;
using brinoria.reports;
using brinoria.db;
using brinoria.formul.Forms;
using brinoria.formul;
using CallaBex.S50.SageNetwork.Negocio;
using brinoria.docsven.UserControls;
using brinoria.objetos;
using brinoria.interficies;
using Newtonsoft.Json;

namespace brinoria.docsven
{
    public partial class frmImpAlb : FormPrintDialog
    {
        private void FacturarFechaOperacion()
        {
            // The accounting data takes priority, and the document's own data is updated only when
            // the accounting data is absent.
            if (datosFacturaContabilizacionImp != null && datosFacturaContabilizacionImp._DatosAdicionalesFactura != null)
            {
                datosFacturaContabilizacionImp._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = ewdateFechaOperacion.Value.Date;
            }
            else if (((dynamic)_Documento)._DatosAdicionalesFactura != null)
            {
                if (((dynamic)_Documento)._DatosAdicionalesFactura._DatosGenerales != null)
                {
                    ((dynamic)_Documento)._DatosAdicionalesFactura._DatosGenerales._FechaOperacion = ewdateFechaOperacion.Value.Date;
                }
            }
        }
        private bool _ImprimirFactura(obveVanFRA toFactura)
        {
            bool lbOK = false;
            // When the after-print action is Nada, nothing is printed and lbOK stays false, which
            // also suppresses the PDF prompt below.
            if (!Equals(this.ewComboActionAfter.SelectedValue, TipoAccion.Nada))
            {
                _DoConfigurarFRA(toFactura);
                lbOK = toFactura._Print();
            }

            // Electronic issuing needs both the company setting and the control's activated flag.
            if (EW_GLOBAL._Empresa._EFactura && chFacturaElectronicaDoc._Activado)
            {
                _DoConfigurarFRA(toFactura);
                ((DocPrintVentaFRA)toFactura._DocPrint)._EFactura(this.chFacturaElectronicaDoc._DatosFraElectronicaDoc);
                _RecargarDoc = true;
            }

            // SageNetwork                      
            _DoConfigurarFRA(toFactura);
            // This step runs whether or not the invoice was printed or issued electronically.
            if (toFactura.empresaConectadaSincronizadaSageNetwork())
            {
                List<SageNetworkFicheroAdjuntar> aAdjuntos = toFactura._PrepararFicherosAdjuntosEnvioSageNetwork(null, null);
                toFactura._EnviarSageNetwork(this.ewcmbEnvioSageConnect.SelectedIndex, aAdjuntos);
            }

            // A null flag counts as "mark". The flag is cleared first, so later calls on this form
            // skip marking.
            if (_marcarDocumentoImpreso == null || _marcarDocumentoImpreso == true)
            {
                this._marcarDocumentoImpreso = false;
                toFactura._Printed();
            }

            // The prompt needs a successful print, an export to a file, and a non-blank PDF path.
            if (lbOK && this._Exportar && this._TipoDestinoExportacion == ewTiposDestinoExportacion.Archivo && !string.IsNullOrWhiteSpace(_cPDF_File))
            {
                if (FUNCTIONS._Existe_Fichero(this._cPDF_File, 30))
                {
                    if (this._MessageBox("¿ Desea ver el documento " + _cPDF_File + " generado ?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes) == DialogResult.Yes)
                    {
                        Process.Start(this._cPDF_File);
                    }
                }
                else
                {
                    this._MessageBox("No se ha encontrado el documento " + _cPDF_File, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }
            return lbOK;
        }

        /// <summary>
        /// Builds the PDF path by substituting "FA" plus the trimmed series and number for "FA." in
        /// _cPDF_File. Slashes in the number become underscores.
        /// </summary>
        private string _ValidaNombreFicheroPdf(string tcFactura, string tcSerieFac)
        {
            Regex re = new Regex("FA\\.");

            if (tcFactura.Contains("/"))
            {
                tcFactura = tcFactura.Replace("/", "_");
            }
            // For example, "C:\out\FA.pdf" with series "A " and number "15/7" gives
            // "C:\out\FAA15_7.pdf".
            return re.Replace(this._cPDF_File, "FA" + tcSerieFac.Trim() + tcFactura.Trim() + ".", this._cPDF_File.LastIndexOf("FA."));

        }
    }
}
