// Written from its callers: the corrective-invoice page DatosFacturaRectificativa and the sales
// invoice obveVanFRA, which fill the SII base, VAT and surcharge of a corrective invoice from the
// VAT breakdown of the invoice it corrects: the invoice footer (_Pie._Iva: baseiva, impiva,
// imprec), its recomputed breakdown in another currency, or the IVAREPER records read through
// DatosAdicionalesFacturaDA.ObtenerRegistrosIvareper (BASEIVA, IMPIVA, IMPREC in the company
// currency, BIMPO, IVA, RECARGO in another one), the IVASOPOR ones for a purchase entry.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.db;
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

        /// <summary>
        /// VAT records of the corrected invoice cFactura of the company: IVAREPER for an issued one,
        /// IVASOPOR for a received one (the data of a purchase entry), which is also keyed by the
        /// supplier's account, as DatosFacturaRectificativa looks the invoice up.
        /// </summary>
        public DataTable _ObtenerRegistrosIvareper(ref DataTable dtDatos, string cEmpresa, string cFactura, string cCodMoneda, string cCodMonedaSII)
        {
            if (_OrigenDatos != eOrigenDatosAdicionalesFactura.IvaSopor)
                return new DatosAdicionalesFacturaDA().ObtenerRegistrosIvareper(ref dtDatos, cEmpresa, cFactura, cCodMoneda, cCodMonedaSII);

            // The same columns as the IVAREPER read; IVASOPOR keeps the base in another currency in BASEDIV.
            string lcCampos = cCodMoneda != cCodMonedaSII ? "BASEDIV AS BIMPO, IVADIV AS IVA, RECDIV AS RECARGO" : "BIMPO AS BASEIVA, IVA AS IMPIVA, RECARGO AS IMPREC";
            DB.SQLExecParams("SELECT EMPRESA, NUMFRA, TIPO_IVA AS CODIGO, " + lcCampos + " FROM " + DB.SQLDatabase("GESTION", "IVASOPOR") +
                             " WHERE EMPRESA = @empresa AND NUMFRA = @numFra AND CUENTA = @cuenta AND DIVISA = @divisa", ref dtDatos, new List<DB.QueryParams>
                             {
                                 new DB.QueryParams("@empresa", cEmpresa, SqlDbType.Char),
                                 new DB.QueryParams("@numFra", cFactura, SqlDbType.Char),
                                 new DB.QueryParams("@cuenta", _Cuenta, SqlDbType.Char),
                                 new DB.QueryParams("@divisa", cCodMoneda, SqlDbType.Char),
                             });
            return dtDatos;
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
