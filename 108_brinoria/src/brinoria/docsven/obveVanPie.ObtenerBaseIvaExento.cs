/*
 * Adds up the taxable bases of the VAT lines that count as exempt in a sales document. It reads
 * the VAT breakdown from one of two places. When a global currency is set and the document's
 * currency differs from it, the breakdown is recomputed through `_Calcular_Iva`. Otherwise it
 * works on a copy of `_Iva`. For each row it looks up the VAT type's rate, its exempt flag and its
 * `inmovil` flag, decides whether the row is exempt, and adds its base to the total.
 */
using System;
using System.Data;
using brinoria.@global;
using brinoria.interficies;
using brinoria.functions;
using brinoria.cliente;
using brinoria.contabilidad;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        public partial class obveVanPie : IDocVentaPie, ISageReportsFilterProvider, brinoria.interficies.IGetPropiedades
        {
            /// <summary>
            /// Función que obtiene la base del iva exento.
            /// </summary>
            /// <param name="teTipoOperacionAsientos">Parámetro que indica el tipo de operación de los asientos</param>
            /// <returns>Base del iva exento</returns>
            public decimal _ObtenerBaseIvaExento(eOperacionesAsientos teTipoOperacionAsientos)
            {
                string strCodigoTipoIva = "";
                decimal decBaseIva = 0.0M;
                decimal decTipoIntracomunitario = 0.0M;
                decimal decTipoImponible = 0.0M;
                decimal decbaseimponiblerecargo = 0.0M;
                decimal decCuotarecargo = 0.0M;
                decimal decRetencionProfesional = 0.0M;
                TipoRetencionVentas intTipoRetencion = TipoRetencionVentas.Fiscal;
                decimal baseirpfopor = 0.0M;
                decimal decBaseIvaExento = 0.0M;
                bool blnIvaExento = false;
                bool blnIvaExentoPorDefecto = false;
                DataTable dtIva = new DataTable();

                // If `EW_GLOBAL._Moneda` is null, the short-circuit falls through to the `_Iva`
                // copy branch.
                if (EW_GLOBAL._Moneda != null && _oDocVentaRef._Cabecera._Divisa != EW_GLOBAL._Moneda._Codigo)
                {
                    dtIva = _oDocVentaRef._Calcular_Iva(ref decBaseIva, ref decTipoImponible, ref decTipoIntracomunitario, ref decCuotarecargo, ref decbaseimponiblerecargo, ref decRetencionProfesional, ref intTipoRetencion, ref baseirpfopor, false);
                }
                else
                {
                    // `Copy()` builds a separate table, so the dispose at the end releases only
                    // this copy and leaves `_Iva` intact.
                    dtIva = _Iva.Copy();
                }

                if (dtIva != null && dtIva.Rows.Count > 0)
                {
                    foreach (DataRow row in dtIva.Rows)
                    {
                        // Column 0 holds the VAT type code, and column 1 holds the base that is
                        // summed below.
                        strCodigoTipoIva = Convert.ToString(row[0]);

                        if (_oDocVentaRef._Informacion_Tipo_Iva(strCodigoTipoIva)["iva"] == 0)
                            blnIvaExento = true;
                        else
                            blnIvaExento = false;

                        if (_oDocVentaRef._Informacion_Tipo_Iva(strCodigoTipoIva)["exento"])
                            blnIvaExentoPorDefecto = true;
                        else
                            blnIvaExentoPorDefecto = false;

                        bool blnIvaInmovil = false;

                        blnIvaInmovil = _oDocVentaRef._Informacion_Tipo_Iva(strCodigoTipoIva)["inmovil"];

                        bool blnAsimilada = EsTipoIvaOperacionesAsimiladas(strCodigoTipoIva);

                        // An `inmovil` VAT type for a `Comunitario` customer is treated as exempt
                        // by default, which normally keeps it out of the total. The two listed
                        // operation types are not treated this way.
                        if (blnIvaInmovil && _oDocVentaRef._Cabecera._oCliente._TipoCliente == Cliente.TipoCliente.Comunitario &&
                            teTipoOperacionAsientos != eOperacionesAsientos.EntregasOperacionesFinancierasNoHabituales &&
                            teTipoOperacionAsientos != eOperacionesAsientos.EntregasNoHabitualesOroInversion
                            )
                        {
                            blnIvaExentoPorDefecto = true;
                        }

                        // `&&` binds tighter than `||`, so a zero-rate row counts when it is not
                        // exempt by default, or when its type is assimilated. For example, rate 0
                        // with the exempt flag set is included only if `blnAsimilada` is true.
                        if (blnIvaExento && !blnIvaExentoPorDefecto || (blnIvaExento & blnAsimilada))
                        {
                            decBaseIvaExento += Convert.ToDecimal(row[1]);
                        }
                    }
                }

                // The table is released whichever branch produced it, including when it has no
                // rows.
                FUNCTIONS._DisposeDatatable(dtIva);

                return decBaseIvaExento;
            }
        }
    }
}
