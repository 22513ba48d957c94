/*
 * Adjusts each component line after the base class inserts it, handling series and lots only when
 * the line has a VAT type, and also widens when default units are assigned.
 */
using System;
using System.Data;
using static brinoria.docsven.Docsven;
using brinoria.@global;
using brinoria.lote.Clases;

namespace brinoria.docventatpv
{
    public partial class obveVanLinTPV : obveVanLin
    {

        #region mtód

        protected override void _Insertar_Articulo_Escandallo_Linea(DataRow tdrLinEsc, bool tlEsModelo, string tcAsiPpal, ref dynamic toLinEsc)
        {
            base._Insertar_Articulo_Escandallo_Linea(tdrLinEsc, tlEsModelo, tcAsiPpal, ref toLinEsc);
            if (!string.IsNullOrWhiteSpace(toLinEsc._TipoIva))
            {
                if (toLinEsc._oArticulo._UsaSeries)
                {
                    toLinEsc._UsaSeries = true;
                    // When the units differ from the series units and the global "wl_facturaser"
                    // flag is off, the whole document is marked as not billable.
                    if (toLinEsc._Unidades != _UnidadesConSerie && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_facturaser")))
                    {
                        DocVenta._Cabecera._Facturable = false;
                    }
                }
                if (toLinEsc._UsaLotes)
                {
                    LoteDocVenta loteDocVenta = new LoteDocVenta();
                    loteDocVenta._ewUnidades = toLinEsc._nUnidades;
                    loteDocVenta._Iniciar_Asignacion_Lotes(toLinEsc, true);
                    // Lot assignment may change the quantity, so its resulting units are copied
                    // back onto the line.
                    toLinEsc._nUnidades._NewVal = loteDocVenta._ewUnidades._NewVal;
                }
            }
        }
        protected override bool _Asignar_Unidades_Por_Defecto()
        {
            // Default units also apply whenever the global "wl_paracantidad" flag is off.
            return base._Asignar_Unidades_Por_Defecto() || !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_paracantidad"));
        }
        #endregion
    }
}
