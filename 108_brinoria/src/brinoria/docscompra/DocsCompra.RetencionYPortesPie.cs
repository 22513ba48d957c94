/*
 * Supports the footer of a purchase document: it creates the shipping-charge object on first use,
 * exposes the withholding values, sends withholding changes through _AplicarRetencionFiscal, and
 * loads the footer from a data row. The owning document is reached through a dynamic reference, so
 * its members are resolved at run time.
 */
using System;
using System.Data;
using Microsoft.VisualBasic;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraPie : IDocCompraPie, ISageReportsFilterProvider, IGetPropiedades
        {
            #region Properties

            public brinoria.interficies.IPortes _Portes
            {
                get
                {
                    // Created on first read and bound to the owning document.
                    if (_oPortes == null)
                        _oPortes = new ewPortesCompra((dynamic)_oDocumentoRef);
                    return _oPortes;
                }
                set
                {
                    if (_oPortes == null)
                        _oPortes = new ewPortesCompra((dynamic)_oDocumentoRef);
                    // The value is cast to ewPortesCompra, so any other IPortes implementation
                    // throws InvalidCastException.
                    _oPortes = (ewPortesCompra)value;

                    ((dynamic)_oDocumentoRef)._Dispara_Event_Pie(CampsDocCompraPie.Portes, null);
                }
            }

            public decimal _RetencionDocPorcen
            {
                get { return _nRetencionDocPorcen; }
            }

            public decimal _RetencionDoc
            {
                get { return _nRetencionDoc; }
            }

            public decimal _RetencionPorcen
            {
                get { return _nRetencionPorcen; }
                set
                {
                    // The change is applied when the value is unchanged or PuedoModificarRetencion
                    // allows it; otherwise it is silently ignored.
                    if (_nRetencionPorcen == value || PuedoModificarRetencion())
                        _AplicarRetencionFiscal(value);
                }
            }

            public Proveedor.TipoRetencion _RetencionModo
            {
                get { return _nRetencionModo; }
                set
                {
                    if (_nRetencionModo == value || PuedoModificarRetencion())
                        _AplicarRetencionFiscal(value);
                }
            }

            #endregion

            #region Methods

            public virtual void _Load(DataRow tdrPie)
            {
                // Old and new values are both set to the loaded amount, so the discount starts out
                // unchanged.
                _nDtoPP._OldVal = _nDtoPP._NewVal = Convert.ToDecimal(tdrPie["pronto"]);
                // This writes the field directly and skips the setter's permission check and
                // recalculation.
                _nRetencionPorcen = Convert.ToDecimal(tdrPie["porcen_ret"]);
                ((dynamic)_oDocumentoRef)._drCabeceraPieCopia = ((dynamic)_oDocumentoRef)._DatarowCabecera(((dynamic)_oDocumentoRef)._Cabecera, this);
            }

            #endregion
        }
    }
}
