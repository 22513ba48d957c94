/*
 * Loads the shipping-charge rows for the current sales document into a caller's DataTable and
 * caches their totals and a copy. Non-invoice documents and obveVanFraAutoFactura reuse the
 * referenced document's preloaded table, or else read the charges table by company, number and
 * letter. Invoices instead list every delivery note billed by that invoice, each joined to its
 * charge. The summed amounts then go to _nImporte and _nImporteDivisa.
 */
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using brinoria.db;
using brinoria.docscompra;

namespace brinoria.docsven
{
    public partial class ewPortesVenta : interficies.IPortes
    {
        [ExcludeFromCodeCoverage]
        Boolean ConsultarPortes(ref DataTable tdtPortes)
        {
            string cSql = string.Empty;
            Boolean ll = true;
            decimal nTotalImporte = 0, nTotalImporteDivisa = 0;

            // Charges here hang off the document itself; invoices gather them from their delivery
            // notes.
            if (DocumentoNoFactura() || _oDocVentaRef is obveVanFraAutoFactura)
            {
                if (_oDocVentaRef != null && _oDocVentaRef._dtLoadPortes != null)
                    tdtPortes = _oDocVentaRef._dtLoadPortes;
                else
                    cSql = "select * from " + DB.SQLDatabase(EjercicioDB, _cTablaPortes) + " where empresa=" + DB.SQLString(_cEmpresa) +
                    " and " + _cTablaCampoNumero + "=" + DB.SQLString(_cNumero) + "  and letra=" + DB.SQLString(_cLetra);
            }
            else
            {
                string cWcNumero = string.Empty;

                // The invoice key is letter plus number right-aligned to 8, or the number
                // right-aligned to 10; e.g. letter "A", number "123" gives "A     123".
                if (_ll_FactSer && _ll_SerFact && _cNumero.Trim().Length < 10)
                    cWcNumero = _cLetra + _cNumero.Trim().PadLeft(8);
                else
                    cWcNumero = _cNumero.Trim().PadLeft(10);

                // The left join with COALESCE keeps delivery notes without a charge, with zero
                // amounts, false flags and tipo_porte 1.
                cSql = "select c.empresa, c.numero, c.letra, c.factura, c.cliente, COALESCE(p.importe,000000000000000.0000) AS importe, " +
                    "COALESCE(p.importediv,000000000000000.0000) AS importediv, p.tipo_iva, COALESCE(p.inc_fra," + DB.SQLFalse() + ") AS inc_fra, " +
                    "COALESCE(p.albaran," + DB.SQLString("") + ") As albaran, COALESCE(p.inc_pp," + DB.SQLFalse() + ") AS inc_pp, " +
                    "COALESCE(p.iva_inc," + DB.SQLFalse() + ") AS iva_inc, p.agencia, p.c_ent, COALESCE(p.tipo_porte,1) AS tipo_porte " +
                    ", COALESCE(p.manual," + DB.SQLFalse() + ") AS manual, p.gastosnf, p.kmdestino, p.kmfrontera, p.triangular from " +
                    DB.SQLDatabase(EjercicioDB, "c_albven") + " c Left Join " + DB.SQLDatabase(EjercicioDB, "portes") +
                    " p On c.empresa = p.empresa and c.numero=p.albaran and c.letra=p.letra Where c.empresa=" + DB.SQLString(_cEmpresa) + " and c.factura=" + DB.SQLString(cWcNumero) + 
                    " Order By c.empresa, c.letra, c.numero";
            }

            // With the preloaded table no query runs and ll stays true.
            if (!string.IsNullOrWhiteSpace(cSql))
            {
                ll = DB.SQLExec(cSql, ref tdtPortes);
            }

            // An empty table leaves both totals at zero.
            if (tdtPortes.Rows.Count>0)
            {
                nTotalImporte = Convert.ToDecimal(tdtPortes.AsEnumerable().Sum(x => x.Field<decimal>("importe")));
                nTotalImporteDivisa = Convert.ToDecimal(tdtPortes.AsEnumerable().Sum(x => x.Field<decimal>("importediv")));
            }

            _nImporte = nTotalImporte;
            _nImporteDivisa = nTotalImporteDivisa;
            // The copy keeps _dtPortes apart from later edits to the caller's table.
            _dtPortes = tdtPortes.Copy();
            return ll;
        }

        public DataTable _DatatablePortes
        {
            // When nothing is loaded, this returns a fresh empty table without storing it.
            get { return _dtPortes ?? new DataTable(); }
            set { _dtPortes = value; }
        }
    }
}
