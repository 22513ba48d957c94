/*
 * Copies a purchase document's footer figures (VAT table, prompt-payment discount, freight, totals
 * and withholding settings) from another footer, and resets them to zero or empty on unload.
 */
using brinoria.ewbase;
using brinoria.interficies;
using brinoria.clientes;
using brinoria.contabilidad;
using brinoria.docscompra;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraPie : IDocCompraPie, ISageReportsFilterProvider, IGetPropiedades
        {
            #region IDocCompraPie Members

            /// <summary>
            /// Every value is read through dynamic, so toPie only needs matching members; a missing
            /// member fails at run time.
            /// </summary>
            public virtual void _Clonar(object toPie)
            {
                // The VAT table is copied only when the source has one, so otherwise the current
                // table is kept.
                if (((dynamic)toPie)._Iva != null)
                    _dtIva = ((dynamic)toPie)._Iva.Copy();
                // Setting new and old value alike makes the copied discount start unchanged.
                _nDtoPP._NewVal = _nDtoPP._OldVal = ((dynamic)toPie)._DtoPP;
                // Freight is cloned against this footer's own document reference.
                _oPortes = ((dynamic)toPie)._Portes._Clonar(_oDocumentoRef);
                _nTotalDocumento = ((dynamic)toPie)._TotalDocumento;
                _nTotalBase = ((dynamic)toPie)._TotalBase;
                _nTotalPP = ((dynamic)toPie)._TotalPP;
                _nRetencionDoc = ((dynamic)toPie)._RetencionDoc;
                _nRetencionDocPorcen = ((dynamic)toPie)._RetencionDocPorcen;
                _lRecequiv = ((dynamic)toPie)._RecEquiv;
                _nRetencionPorcen = ((dynamic)toPie)._RetencionPorcen;
                _nRetencionModo = ((dynamic)toPie)._RetencionModo;
            }

            public bool _DescargarDatos()
            {
                _nDtoPP._NewVal = _nDtoPP._OldVal = 0;
                _Iva = null;
                _Portes = null;
                _nTotalDocumento = 0;
                _nTotalBase = 0;
                _nTotalPP = 0;
                _nRetencionDoc = 0;
                _nRetencionDocPorcen = 0;
                _nRetencionPorcen = 0.0m;
                _nRetencionModo = Proveedor.TipoRetencion.SinRetencion;
                // Also clears the withholding object's cached query results; the method always
                // reports true.
                _oRetencion._ReleaseQueryCaches();
                return true;
            }
            #endregion
        }
    }
}
