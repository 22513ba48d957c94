/*
 * Helper routines for a purchase document header that keep dependent data in step with header
 * values. They recalculate last-cost records for each line in two warehouses, apply or clear the
 * supplier's tax withholding on the footer, hand lines that use serials or lots to a delegated
 * extension handler, and set the header currency. All of them reach the owning document through
 * _oDocumentoRef, reading its lines, header and footer, and they use the header's supplier and
 * warehouse field.
 */
using brinoria.articulo;
using brinoria.articulo.DataAccess;
using brinoria.ewbase;
using brinoria.@global;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;


namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        public partial class ewDocCompraCab : IDocCompraCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
        {
            /// <summary>
            /// For each line, the last cost is recalculated and stored twice: first for the
            /// warehouse passed in, then for the new value of the warehouse field. One DTO serves
            /// both passes, and only its warehouse changes between them.
            /// </summary>
            private void ActualizarUltimosCostes(string almacenOld)
            {
                foreach (ewDocCompraLin Linea in _oDocumentoRef._Lineas)
                {
                    using (brinoria.articulo.Articulo Articulo = new brinoria.articulo.Articulo(Linea._Articulo, Linea._Talla, Linea._Color))
                    {
                        // Size-and-colour mode is on only when both size and colour are non-blank.
                        // For example, a size with a blank colour counts as no sizes or colours.
                        brinoria.articulo.DataAccess.Clases.DatosCalculoCosteUltimoDto oDatosCalculo = new brinoria.articulo.DataAccess.Clases.DatosCalculoCosteUltimoDto()
                        {
                            _Articulo = Linea._Articulo,
                            _Almacen = Convert.ToString(almacenOld),
                            _Talla = Linea._Talla,
                            _Color = Linea._Color,
                            _Moneda = _oDocumentoRef._Cabecera._Divisa,
                            _Divisa = _Divisa,
                            _Fecha = _Fecha,
                            _Con_TallasyColores = !string.IsNullOrWhiteSpace(Linea._Talla) && !string.IsNullOrWhiteSpace(Linea._Color),
                            _Actua_Colo = 0,
                            _Cost_Ult1 = 0m,
                            _Empresa = Linea._Empresa
                        };
                        decimal dCoste = 0.0M;
                        // The out value in dCoste is not used. Only the returned cost is written
                        // to the last-costs table.
                        decimal dCosto = Articulo._Coste_Ultimo(out dCoste, oDatosCalculo, false, false, false);
                        Articulo._Actualizar_Coste_TablaUltimosCostes(dCosto, oDatosCalculo._Almacen);

                        // Changing the DTO's warehouse here points the identical calculation at
                        // the new warehouse.
                        oDatosCalculo._Almacen = Convert.ToString(_ewCampoAlmacen._NewVal);

                        dCosto = Articulo._Coste_Ultimo(out dCoste, oDatosCalculo, false, false, false);
                        Articulo._Actualizar_Coste_TablaUltimosCostes(dCosto, oDatosCalculo._Almacen);
                    }
                }
            }

            private void RetencionFiscalProveedor()
            {
                // Withholding applies only when the supplier has it enabled and a withholding type
                // is set. In any other case the footer gets a zero rate and a zero base setting.
                if (_oProveedor._RetencionFiscal && !string.IsNullOrWhiteSpace(_oProveedor._RetencionTipo))
                {
                    Dictionary<string, object> _InformacionRetencion = _oDocumentoRef._InformacionRetencion(_oProveedor._RetencionTipo);
                    // When the lookup returns null or an empty dictionary, the footer is left as
                    // it was.
                    if (_InformacionRetencion != null && _InformacionRetencion.Count > 0)
                    {
                        // The "retencion" entry is converted to decimal and passed with the
                        // supplier's invoice-base setting.
                        _oDocumentoRef._Pie._AplicarRetencionFiscal(Convert.ToDecimal(_InformacionRetencion["retencion"]), _oProveedor._RetencionBaseFactura);
                    }
                }
                else
                {
                    _oDocumentoRef._Pie._AplicarRetencionFiscal(0.0M, 0);
                }
            }

            private void CambioProveedorLotesSeries(brinoria.ewbase.ewCampo tewCampoEvents)
            {
                // Serials and lots are filtered separately, so a line that uses both appears in
                // both calls. Each call is skipped when no line matches.
                var listaSeries = (_oDocumentoRef._Lineas as IEnumerable<IDocCompraLin>).Where(loLinea => loLinea._UsaSeries).ToList();
                if (listaSeries.Count > 0)
                {
                    this.__Gestion_Delegada_Ext_Proveedor(eTipoExtension.series, listaSeries, tewCampoEvents);
                }
                var listaLotes = (_oDocumentoRef._Lineas as IEnumerable<IDocCompraLin>).Where(loLinea => loLinea._UsaLotes).ToList();
                if (listaLotes.Count > 0)
                {
                    this.__Gestion_Delegada_Ext_Proveedor(eTipoExtension.lotes, listaLotes, tewCampoEvents);
                }
            }

            private void AsignarDivisa(string tcDivisa)
            {
                // A blank code, or one equal to the global currency code once both are trimmed,
                // takes a clone of the global currency. Any other code is set on a temporary
                // Divisa, which is cloned and then disposed.
                if (string.IsNullOrWhiteSpace(tcDivisa) || tcDivisa.Trim() == EW_GLOBAL._Moneda._Codigo.Trim())
                {
                    _oDivisa = EW_GLOBAL._Moneda._Clonar();
                }
                else
                {
                    using (Divisa loDivisa = new Divisa())
                    {
                        loDivisa._Codigo = tcDivisa;
                        _oDivisa = loDivisa._Clonar();
                    }
                }
            }
        }

    }
}
