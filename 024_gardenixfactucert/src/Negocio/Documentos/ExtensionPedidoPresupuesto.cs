/*
 * Applies certified-invoicing rules to a document extension, but only while certified invoicing is
 * considered active for the transfer check. Before an existing document is transferred into an
 * editable ticket, it refuses when that ticket is certified. When the document's series is not
 * certified, it takes the customer's default series. The two empty subclasses inherit this
 * behaviour unchanged.
 */
using System;
using System.Collections.Generic;
using brinoria.db;
using System.Data.SqlClient;
using System.Windows.Forms;
using brinoria.interficies;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Enums;
using brinoria.ewbase;
using brinoria.docventatpv;

namespace gardenix.factucert.Negocio.Documentos
{
    public class ExtensionPedidoPresupuesto : _ExtensionDocVentaDocumento
    {
        #region EVENTOS
        /// <summary>
        /// Returns false only in the before phase, for an existing target that is a ticket marked
        /// certified; every other case returns true.
        /// </summary>
        public override bool _To_Documento(Dictionary<string, object> toParams, object toDocumentoDestino, bool tbEsNou)
        {
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada()) return true;
            if (_eBeforeAfter == TipoExecute.After) return true;
            if (tbEsNou) return true;                                   //  Es un nuevo registro
            if (toDocumentoDestino is obveVanTPV)                    //  El parámetro es un ticket editable
            {
                DatosTicket lTicket = ((dynamic)toDocumentoDestino)?._Addons["FACTUCERT"]._DatosAdicionales;
                // A null additional-data object leaves the type null, so the transfer proceeds.
                if (lTicket?._TipoCert == TipoDocCrearFactura.Certificada)
                {
                    _Mensaje_Error = "Ticket Certificado. Imposible modificar los datos del ticket.";
                    return false;
                }
            }
            return true;
        }

        public override bool _SerieCliente(ref string tcSerieCliente)
        {
            string lcLetra = _Documento._Letra;
            if (FACTUCERT.SerieNoCertificada(_Documento._Letra))
            {   // Asigno la serie por defecto del cliente
                // Convert.ToString turns a null lookup result into an empty series.
                tcSerieCliente = Convert.ToString(DB.SQLValor("fcclientes", "cliente", _Documento._Cabecera._Cliente, "letdefvenc", FACTUCERT._NombreAddOn));
                return true;
            }

            // Certified series keep the base class choice.
            return base._SerieCliente(ref tcSerieCliente);
        }
        #endregion EVENTOS
    }

    public class ExtensionPedidoVenta : ExtensionPedidoPresupuesto
    {
    }

    public class ExtensionPresupuestoVenta : ExtensionPedidoPresupuesto
    {
    }
}
