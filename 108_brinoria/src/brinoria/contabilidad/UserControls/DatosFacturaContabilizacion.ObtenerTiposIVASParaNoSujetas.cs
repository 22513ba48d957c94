/*
 * Collects the distinct IVA types for non-subject invoices from whichever source is loaded: sales
 * document lines, accounting entry IVA lines, or the delivery data. The first two sources drop
 * types the data access reports as configured under "EXCLUI" for the excluded models.
 */
using Microsoft.CSharp.RuntimeBinder;
using Brinoria.contabilidad.DataAccess.Interfaz;
using brinoria.interficies;
using brinoria.images;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacion : UserControl
    {
        [ExcludeFromCodeCoverage]
        private List<string> ObtenerTiposIVASParaNoSujetas()
        {
            List<string> listIVAS = new List<string>();
            List<string> listaModelosExcluidos = new List<string>();

            // The document is read through dynamic, so _Lineas, _Empresa and the cast are resolved
            // at run time; a document wins over an entry, which wins over delivery mode.
            if ((dynamic)_oDocumento != null && ((dynamic)_oDocumento)._Lineas != null)
            {
                listaModelosExcluidos = GetListaModelosExcluidos();

                (((dynamic)_oDocumento)._Lineas as IEnumerable<brinoria.docsven.Docsven.IDocVentaLin>)
                .Where(lin => !_oDatosAdicionalesFacturaDA.TieneTipoIvaConfiguradoEnModelo(((dynamic)_oDocumento)._Empresa, lin._TipoIva, "EXCLUI", listaModelosExcluidos))
                .Select(f => f._TipoIva)
                .Distinct()
                .ToList()
                .ForEach(i => {
                    listIVAS.Add(i);
                });
            }
            else if (_oAsiento != null && _oAsiento._LineasIVA != null)
            {
                // The excluded-model list is fetched only when there are lines to filter.
                listaModelosExcluidos = GetListaModelosExcluidos();

                _oAsiento._LineasIVA.Where(lin => !_oDatosAdicionalesFacturaDA.TieneTipoIvaConfiguradoEnModelo(_oAsiento._Empresa, lin._TipoIva, "EXCLUI", listaModelosExcluidos))
                       .Select(f => f._TipoIva)
                       .Distinct()
                       .ToList()
                       .ForEach(i => {
                           listIVAS.Add(i);
                       });
            }
            else if (_ModoEntregas)
            {
                // A missing delivery or type becomes an empty string, so blank values add nothing.
                if(!String.IsNullOrWhiteSpace(_DatosAdicionalesFactura?._Entrega?._TipoIva ?? ""))
                {
                    listIVAS.Add(_DatosAdicionalesFactura._Entrega._TipoIva);
                }
            }

            // Empty when no source applies.
            return listIVAS;
        }
    }
}
