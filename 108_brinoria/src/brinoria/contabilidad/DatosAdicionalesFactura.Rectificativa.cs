// Written from its callers: the corrective-invoice page DatosFacturaRectificativa and the sales
// invoice obveVanFRA, which fill the SII base, VAT and surcharge of a corrective invoice from the
// VAT breakdown of the invoice it corrects: the invoice footer (_Pie._Iva: baseiva, impiva,
// imprec), its recomputed breakdown in another currency, or the IVAREPER records read through
// DatosAdicionalesFacturaDA.ObtenerRegistrosIvareper (BASEIVA, IMPIVA, IMPREC in the company
// currency, BIMPO, IVA, RECARGO in another one).
using System;
using System.Data;
using System.Linq;
using brinoria.docsven;
using Brinoria.contabilidad.DataAccess.Clases;

namespace brinoria.contabilidad
{
    public partial class DatosAdicionalesFactura
    {
        /// <summary>
        /// Sums the base, VAT and surcharge of every VAT line of the breakdown into stDatos.
        /// </summary>
        public void _CalculoDatosRectificativaAbono(ref DatosIvaRectificativa stDatos, DataTable dtDatos, string cEmpresa)
        {
            if (dtDatos == null || dtDatos.Rows.Count == 0)
                return;

            stDatos.BaseIva = Sumar(dtDatos, "baseiva", "bimpo");
            stDatos.Iva = Sumar(dtDatos, "impiva", "iva");
            stDatos.Recargo = Sumar(dtDatos, "imprec", "recargo");
        }

        /// <summary>VAT records (IVAREPER) of the issued invoice tcFactura of the company.</summary>
        public DataTable _ObtenerRegistrosIvareper(ref DataTable dtDatos, string cEmpresa, string cFactura, string cCodMoneda, string cCodMonedaSII)
        {
            return new DatosAdicionalesFacturaDA().ObtenerRegistrosIvareper(ref dtDatos, cEmpresa, cFactura, cCodMoneda, cCodMonedaSII);
        }

        private static decimal Sumar(DataTable tdtDatos, string tcColumna, string tcColumnaDivisa)
        {
            string lcColumna = tdtDatos.Columns.Contains(tcColumna) ? tcColumna : tdtDatos.Columns.Contains(tcColumnaDivisa) ? tcColumnaDivisa : null;
            if (lcColumna == null)
                return 0M;
            return tdtDatos.AsEnumerable().Sum(r => r[lcColumna] == DBNull.Value ? 0M : Convert.ToDecimal(r[lcColumna]));
        }
    }
}
