using brinoria.db;
using brinoria.docsven;
using static brinoria.docsven.Docsven;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace brinoria.lote.Clases
{
    /// <summary>
    /// Sales-document batch handling: keeps batch records in step with header changes and works out
    /// a line's cost from the batches it uses.
    /// </summary>
    public partial class LoteDocVenta : Lote, IVentasExtendidas, ILinVenDetOperable, IAddons
    {
        #region Métodos Públicos para el Control de Lotes

        /// <summary>
        /// Sobreescritura del Método Actualizar Registro Documento de Venta del Lote.
        /// </summary>
        /// <param name="toCabecera">Cabecera del documento enviado para actualizar registro del lote.</param>
        /// <param name="toLineas">Líneas del documento enviado para actualizar registro del lote.</param>
        /// <param name="teCampo">Enumerado de Campos de Documento de Venta Cabecera.</param>
        /// <param name="toValue">Valor del Campo.</param>
        /// <returns>True=Registro Válido. False=El registro del lote no es válido.</returns>
        public bool _Update(IDocVentaCab toCabecera, IEnumerable<IDocVentaLin> toLineas, CampsDocVentaCab teCampo, object toValue)
        {
            // Only the date change touches batch records; every field, date included, reports the
            // record as valid.
            switch (teCampo)
            {
                case CampsDocVentaCab.Fecha:
                    ewCampo valNew = ((ewCampo)toValue);
                    //'Actualizar la fecha en LTALBVE
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTALBVE") + "  SET PERIODO = " + DB.SQLString(_cPeriodo) +
                        ",FECHA = " + DB.SQLString(valNew._NewVal) + " WHERE PERIODO = " + DB.SQLString(_cPeriodo) +
                         "  AND EMPRESA = " + DB.SQLString(toLineas.FirstOrDefault()._Empresa) +
                         " AND NUMERO = " + DB.SQLString(toLineas.FirstOrDefault()._Numero) +
                         " AND LETRA = " + DB.SQLString(toLineas.FirstOrDefault()._Letra));
                    break;
                default:
                    break;
            }
            return true;
        }

        #endregion
        #region Métodos Públicos para el Control de Costes Lote en documentos
        public bool _ObtenerCosteLinea(IDocVentaLin toLinea)
        {
            //Solo si tengo activado el coste lote
            if (_oLotesConfig._Coste_Lote)
            {
                DataTable loLotArt = new DataTable();
                if (_Obtener_Detalle(toLinea, ref loLotArt) && loLotArt.Rows.Count > 0)
                {
                    decimal Coste = 0;
                    // Detail rows with a blank batch code are left out of both the cost and the
                    // unit total.
                    List<DataRow> data = loLotArt.AsEnumerable().Where(loEle => !string.IsNullOrWhiteSpace(loEle.Field<string>("CODIGO"))).ToList();
                    if (data.Any())
                    {
                        decimal lUnidadesTotal = 0;
                        foreach (var rowDet in data)
                        {
                            var codigo = rowDet.Field<string>("CODIGO").TrimEnd();
                            decimal lUnidad = rowDet.Field<decimal>("UNIDADES");
                            decimal LoteCoste = Lote._Coste_Articulo_Lote(toLinea._Articulo, codigo, toLinea._Fecha, toLinea._Talla, toLinea._Color);

                            lUnidadesTotal += lUnidad;
                            Coste += (LoteCoste * lUnidad);
                        }
                        // A zero total leaves the line's cost unchanged and reports false.
                        if (Coste != 0)
                        {
                            // Weighted average: 2 units at 10 and 3 at 20 give (20 + 60) / 5 = 16.
                            // If the units add up to zero, the total cost is used as it stands.
                            toLinea._Coste = Coste / (lUnidadesTotal != 0 ? lUnidadesTotal : 1);
                            return true;
                        }
                    }
                }
            }
            // False means the cost was not set: batch costing is off, the line has no batch
            // detail, or the summed cost is zero.
            return false;
        }
        #endregion
    }
}
