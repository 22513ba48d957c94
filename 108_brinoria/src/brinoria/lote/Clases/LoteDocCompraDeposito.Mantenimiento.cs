/*
 * Keeps the deposit-lot purchase records in the LOTES database in step when the header of a
 * purchase document changes. _Delete and _Show return true without doing anything. _Update handles
 * a date or supplier change by running SQL updates. These updates match rows on the current
 * period, and on the company, number and supplier taken from the document's first line.
 */
namespace brinoria.lote.Clases
{
    using Clases;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using brinoria.db;
    using brinoria.docscompra;
    using brinoria.ewbase;
    using brinoria.interficies;
    using brinoria.lote.Forms;

    public partial class LoteDocCompraDeposito : Lote, IComprasExtendidas, ILinVenDetOperable
    {
        public bool _Delete(string tcLote, IDocumentLinea toLinea)
        {
            return true;
        }

        public bool _Show(object toPadre, IDocumentLinea toLinea, bool tlReadOnly = false)
        {
            return true;
        }

        /// <summary>
        /// Returns true whatever the field, and fields other than Fecha and Proveedor touch
        /// nothing. For those two fields, toValue must be an ewCampo or the cast throws. toLineas
        /// must not be empty, because FirstOrDefault() would then give null and reading its members
        /// throws.
        /// </summary>
        public bool _Update(IDocCompraCab toCabecera, IEnumerable<IDocCompraLin> toLineas, CampsDocCompraCab teCampo, object toValue)
        {
            switch (teCampo)
            {
                case CampsDocCompraCab.Fecha:
                    ewCampo loNewCab = (ewCampo)toValue;
                    // Writes the new date onto this document's LTDEPCO rows for _cPeriodo. PERIODO
                    // is set to the same value it is matched on, so it does not change.
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDEPCO") + " " +
                    " SET PERIODO = " + DB.SQLString(_cPeriodo) + "," +
                    " FECHA = " + DB.SQLString(loNewCab._NewVal) +
                    " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " " +
                    " AND EMPRESA = " + DB.SQLString(toLineas.FirstOrDefault()._Empresa) +
                    " AND NUMERO = " + DB.SQLString(toLineas.FirstOrDefault()._Numero) +
                    " AND PROVEEDOR    = " + DB.SQLString(toLineas.FirstOrDefault()._Proveedor));

                    // When _lCostelote is set, costelot rows linked by ASI copy the date from
                    // LTDEPCO. This must run after the update above so that L.FECHA already holds
                    // the new date.
                    if (_lCostelote)
                        DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "costelot") + " " +
                                   " SET FECHA = L.FECHA" +
                                   " FROM " + DB.SQLDatabase("LOTES", "costelot") + " c " +
                                   " INNER JOIN " + DB.SQLDatabase("LOTES", "LTDEPCO") + " l ON c.ASI = l.ASI" +
                                   " WHERE l.PERIODO = " + DB.SQLString(_cPeriodo) + " " +
                                   " AND l.EMPRESA = " + DB.SQLString(toLineas.FirstOrDefault()._Empresa) +
                                   " AND l.NUMERO = " + DB.SQLString(toLineas.FirstOrDefault()._Numero) +
                                   " AND l.PROVEEDOR    = " + DB.SQLString(toLineas.FirstOrDefault()._Proveedor));
                    break;
            }

            // A teCampo value can be only one case, so at most one of the two update blocks runs.
            switch (teCampo)
            {
                case CampsDocCompraCab.Proveedor:
                    ewCampo loNewProv = (ewCampo)toValue;
                    // The WHERE clause uses _OldVal because the stored rows still carry the
                    // previous supplier until this statement changes it.
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("LOTES", "LTDEPCO") + " " +
                    " SET PROVEEDOR = " + DB.SQLString(loNewProv._NewVal) +
                    " WHERE PERIODO = " + DB.SQLString(_cPeriodo) + " " +
                    " AND EMPRESA = " + DB.SQLString(toLineas.FirstOrDefault()._Empresa) +
                    " AND NUMERO = " + DB.SQLString(toLineas.FirstOrDefault()._Numero) +
                    " AND PROVEEDOR  = " + DB.SQLString(loNewProv._OldVal));
                    break;
            }

            return true;
        }
    }
}
