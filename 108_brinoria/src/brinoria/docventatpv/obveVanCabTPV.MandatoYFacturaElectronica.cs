/*
 * Adds three things to the TPV sales document header: assigning a direct-debit mandate, handling
 * the tariff when the work site changes, and finding this document's electronic invoice file.
 * _ExisteFacturaElectronica first checks the "ef_enabl" setting. It takes the invoice code and
 * folder from the referenced document when that is a sales invoice, and otherwise from this
 * document's own invoice and _ConsultarRutaFacturaElectronica. It then looks up the stored file
 * name in the accounting entries linked to the delivery notes. If that name points to an existing
 * XML file, FacturaElectronicaFirmada checks it for a digital signature.
 */
using System;
using System.Windows.Forms;
using System.Data;
using brinoria.cliente;
using brinoria.interficies.Diccionario;
using brinoria.images;
using brinoria.db;
using brinoria.articulo;
using brinoria.functions;
using brinoria.usuario;
using brinoria.interficies;
using brinoria.global;
using brinoria.serie;
using System.IO;
using System.Xml;
using Newtonsoft.Json;
using System.Net.NetworkInformation;
using Microsoft.Win32.TaskScheduler;
using CallaBex.ERP.SEPA;
using System.Security.Policy;
using CallaBex.ERP.SignXAdES;

namespace brinoria.docventatpv
{
	public partial class obveVanCabTPV : brinoria.docsven.Docsven.obveVanCab, brinoria.interficies.IMarcaFacturable
	{
        #region "métodos"

        #region "Mandato"
        protected void _AsignarMandato()
        {
            // In multi-currency mode no mandate is looked up and the field is left as an empty
            // string.
            if(!_Multidivisa)
                this._Mandato = this._oCliente._Consultar_Mandato_Vigente(this._oDocVentaRef);
            else
                this._Mandato = string.Empty;
        }
        #endregion

        protected override void _CambioObra(string tcTarifaActual)
        {            
            // The tariff is stored before the work-site check, so it is updated even when no work
            // site is set.
            this._cTarifa = tcTarifaActual;
            if (!String.IsNullOrWhiteSpace(this._cObra))
            {
                using (brinoria.cliente.Obra oObra = new brinoria.cliente.Obra(this._cObra))
                {
                    // _Recc is only ever cleared here, never set: it becomes false only when
                    // _llRecc is true and the work site has _Isp; otherwise it keeps its value.
                    if (this._llRecc)
                    {
                        if (oObra._Isp)
                            this._Recc = false;                                                                        
                    }
                }
            }
        }

        protected internal virtual bool _ExisteFacturaElectronica(ref string tcFichero, ref bool tlFicheroFirmado)
        {
            bool lcRetorno = false;
            // Both outputs are reset first, so every early return leaves the caller with an empty
            // name and false.
            tcFichero = string.Empty;
            tlFicheroFirmado = false;

            if (!System.Convert.ToBoolean(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_enabl")))
            {
                return lcRetorno;
            }

            string lcEmpresa = this._oDocVentaRef._Empresa;
            string lcFactura = string.Empty;
            string lcRutaFactura = string.Empty;
            if (this._oDocVentaRef._TipoDocumento == brinoria.docsven.eTipoDocumento.FacturaVenta)
            {
                // The code is the letter followed by the number, e.g. letter "A" and number 123
                // give "A123".
                lcFactura = this._oDocVentaRef._Letra + this._oDocVentaRef._Numero;
                lcRutaFactura = this._oDocVentaRef._RutaFacturaElectronica;
            }
            else
            {
                lcFactura = this._Factura;
                lcRutaFactura = this._ConsultarRutaFacturaElectronica();
            }

            // With no company or invoice code, the query is skipped and false is returned.
            if (string.IsNullOrWhiteSpace(lcEmpresa) || string.IsNullOrWhiteSpace(lcFactura))
            {
                return false;
            }
            DataTable loTabla = new DataTable();
            string lcCmd = @"Select a.archivo " +
                            " From " + DB.SQLDatabase("gestion", "asientos") + " a " +
                            " Inner Join " + DB.SQLDatabase("gestion", "c_albven") + " b On a.ASI=b.ASI " +
                            " Where a.empresa = " + DB.SQLString(lcEmpresa) +
                            "  and b.factura =  " + DB.SQLString(lcFactura) +
                            "  and a.archivo!='' ";
            // If several accounting entries match, only the first row's file name is used.
            if (DB.SQLExec(lcCmd, ref loTabla) && loTabla.Rows.Count > 0)
            {
                tcFichero = loTabla.Rows[0]["archivo"].ToString().Trim();
                if (!string.IsNullOrWhiteSpace(tcFichero))
                {
                    // The extension is upper-cased before comparing, so ".xml" and ".XML" both
                    // match; any other extension leaves the result false.
                    if (System.IO.Path.GetExtension(tcFichero).ToUpper() == ".XML")
                    {
                        // The stored name is joined to the invoice folder through _AddBS, and the
                        // method returns true only when that full path exists on disk.
                        tcFichero = FUNCTIONS._AddBS(lcRutaFactura) + tcFichero;
                        if (System.IO.File.Exists(tcFichero))
                        {
                            lcRetorno = true;
                            tlFicheroFirmado = FacturaElectronicaFirmada(tcFichero);
                        }
                    }
                }
            }
            FUNCTIONS._DisposeDatatable(ref loTabla);

            return lcRetorno;
        }


        protected internal string _ConsultarRutaFacturaElectronica()
        {
            // When electronic invoicing is disabled, callers get an empty folder, so any path
            // built from it is just the bare file name.
            if (!System.Convert.ToBoolean(EW_GLOBAL._diccionarioCfgFact.GetValue("ef_enabl"))) {
                return "";
            }
            else {
                return FUNCTIONS._Consultar_Ruta_Factura_Electronica(false);
            }
        }

        /* Comprueba si el documento XML contiene alguna firma digital. 
         * En ese caso el documento esta firmado */
        private bool FacturaElectronicaFirmada(string tcFichero) {
           bool llRetorno = false;
            if (string.IsNullOrWhiteSpace(tcFichero))
            {
                return llRetorno;
            }


            // Cargar el documento XML
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched while loading.
            xmlDocument.XmlResolver = null;
            xmlDocument.Load(tcFichero);
            if (xmlDocument != null)
            {
                // Crear un administrador de nombres para manejar los namespaces
                XmlNamespaceManager nsmgr = new XmlNamespaceManager(xmlDocument.NameTable);
                nsmgr.AddNamespace("ds", "http://www.w3.org/2000/09/xmldsig#");

                // Buscar las firmas en el documento XML
                XmlNodeList signatureNodes = xmlDocument.SelectNodes("//ds:Signature", nsmgr);
                // Any ds:Signature element anywhere in the document counts as signed; the
                // signature itself is not validated.
                if (signatureNodes != null && signatureNodes.Count > 0)
                {
                    llRetorno = true;
                }
            }


            return llRetorno;
        }
        #endregion
    }
}
