/*
 * Sets up a base class for printing batches of documents: it reads three boolean settings from
 * global variables when an instance is created and keeps an initially empty list of document keys.
 * Its row filtering takes the print filters from an IDocPrint and applies them one after another
 * to an array of DataRows, narrowing or reordering it at each step. A sales-invoice key type is
 * also defined, which takes its number from the document's header.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using brinoria.interficies;
using brinoria.formul.Classes;
using brinoria.enumerations;
using brinoria.@global;
using brinoria.formul;
using brinoria.docsven;
using brinoria.ewbase;

using brinoria.formul.Forms;
using System.Windows.Forms;

namespace brinoria.listados.Listados
{
    /// <summary>
    /// Esta clase generea toda la logica del proceso de impresion sirva para imprimir todo tipo de documentos que soporte la aplicacion(Facturas de venta, facturas de compra , albaranes etc...)
    /// </summary>
    public abstract partial class ImpresionMasivaDocumentos : brinoria.listados.Clases.Listados
    {
        #region Atributos de la Clase

        /// <summary>
        /// Read once per instance; Convert.ToBoolean turns a null variable into false.
        /// </summary>
        protected bool _EnvioDirectoActivo = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_dirmail"));

        /// <summary>
        /// True: factura SERIE (Administraciones Públicas)
        /// </summary> 
        protected bool _lFactSer = Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_factser") );

        /// <summary>
        /// True: factura/serie (Administraciones Públicas)
        /// </summary>
        protected bool _lSerFact = Convert.ToBoolean( EW_GLOBAL._GetVariable("wl_serfact") );

        public List<DocumentKey> _Documentos
        {
            get;
            set;
        }

        #endregion

        #region Constructor de la Clase


        protected ImpresionMasivaDocumentos()
        {
            _Documentos = new List<DocumentKey>();
        }


        #endregion

        #region Metodos de la Clase

        /// <summary>
        /// Each filter works on the output of the one before, in list order. Filter types with no
        /// case here leave the rows unchanged, and an empty filter list returns the input array as
        /// it came. Example: Cancelados with value "false" followed by OrdenarFactura gives the
        /// non-cancelled rows sorted by FACTURA.
        /// </summary>
        private DataRow[] _AplicaFiltrosDocPrint(IDocPrint toDocPrint, DataRow[] toRows)
        {
            foreach (FiltroImpresion loFiltro in toDocPrint._FiltrosDocumentosImpresion)
            {
                switch (loFiltro._TipoFiltroImpresion)
                {
                    case TipoFiltroImpresion.Cancelados:
                        toRows = _GetData(toRows, "cancelado", Convert.ToBoolean(loFiltro._Valor));
                        break;
                    case TipoFiltroImpresion.Aceptados:
                        toRows = _GetData(toRows, "aceptado", Convert.ToBoolean(loFiltro._Valor));
                        break;
                    case TipoFiltroImpresion.Traspasados:
                        toRows = _GetData(toRows, "traspasado", Convert.ToBoolean(loFiltro._Valor));
                        break;
                    case TipoFiltroImpresion.Facturados:
                        // This case ignores _Valor and keeps only rows whose "asi" column is null
                        // or blank after trimming.
                        toRows = toRows.Where(loRow => loRow.IsNull("asi") || string.IsNullOrEmpty(Convert.ToString(loRow["asi"]).Trim())).ToArray();
                        break;

                    case TipoFiltroImpresion.Facturables:
                        toRows = _GetData(toRows, "facturable", Convert.ToBoolean(loFiltro._Valor));
                        break;
                    case TipoFiltroImpresion.OrdenarFactura:
                        // OrderBy is a stable sort, so rows with equal FACTURA keep the order left
                        // by earlier steps.
                        toRows = toRows.OrderBy(fact => fact["FACTURA"]).ToArray();
                        break;
                    case TipoFiltroImpresion.OrdenarCodigoCliente:
                        toRows = toRows.OrderBy(fact => fact["CLIENTE"]).ThenBy(fact => fact["FACTURA"]).ToArray();
                        break;
                    case TipoFiltroImpresion.OrdenarNombreCliente:
                        toRows = toRows.OrderBy(fact => fact["NOMBRE"]).ThenBy(fact => fact["FACTURA"]).ToArray();
                        break;
                }
            }
            return toRows;
        }

        /// <summary>
        /// Keeps rows whose column converts to the requested boolean; a DBNull cell makes
        /// Convert.ToBoolean throw InvalidCastException.
        /// </summary>
        private DataRow[] _GetData(DataRow[] toRows, string tcFieldName, bool toValor)
        {
            toRows = toRows.Where(loRow => Convert.ToBoolean(loRow[tcFieldName]) == toValor).ToArray();
            return toRows;
        }


        protected enum Accion
        {
            Imprimir,
            MarcarDesMarcar,
        }

        #endregion
    }


    public class DocumentKeyFacturaVenta : DocumentKey
    {
      
        public DocumentKeyFacturaVenta(object toDocumento) : base(toDocumento)
        {
            // Because the call goes through dynamic, a document without _Cabecera._Factura fails
            // only at run time, when the binder throws.
            _Numero = ((dynamic)toDocumento)._Cabecera._Factura;
        }
    }
}
