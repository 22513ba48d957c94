/*
 * Reads and writes the freight rows of the portesc table for a purchase document. ConsultarPortes
 * loads those rows, either by delivery-note number or, for a purchase invoice, through the
 * delivery notes linked to it, and sums their amounts into _nImporte and _nImporteDivisa. It then
 * stores the loaded table as _dtPortes, which AlbaranConPortes can search for the first note that
 * has a freight record. DeletePortesAlbaran and SavePortesAlbaran delete, update or insert one
 * portesc row keyed by company, supplier and note number. _Recalcular_Portes has an empty body,
 * and _Traspaso returns true without reading its parameters.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.docsven;
using brinoria.functions;

#endregion

#region Namespace brinoria.docscompra (ewPortesCompra)
namespace brinoria.docscompra
{
    public partial class ewPortesCompra : brinoria.interficies.IPortes
    {

        #region Funciones y Metodos

        public void _Recalcular_Portes()
        {
           
        }

        public bool _Traspaso(System.Collections.Generic.Dictionary<string, object> tdicParametros)
        {
            return true;
        }
        #endregion

        #region Gestion Tabla PortesC

        /// <summary>
        /// tdtPortes is filled by SQLExec and then kept as this object's _dtPortes, so the caller
        /// and this object hold the same table afterwards. The return value is the SQLExec result,
        /// and the totals are recalculated whether or not that call succeeded.
        /// </summary>
        private bool ConsultarPortes(ref DataTable tdtPortes)
        {
            string lcSQL;
            bool llOk = true;
            decimal nImporte = 0, nImporteDivisa = 0;
                     // Si no es una factura buscamos por documento de albarán
            if (((dynamic)_oDocCompraRef)._TipoDocumento != eTipoDocumento.FacturaCompra) {
                // For any document type other than a purchase invoice, rows match directly on
                // company, supplier and _cNumero as the delivery-note number.
                lcSQL = "select * from " + brinoria.db.DB.SQLDatabase(EjercicioDB, "portesc") +
                    " where empresa=" + brinoria.db.DB.SQLString(_cEmpresa) +
                    " and proveedor=" + brinoria.db.DB.SQLString(_oProveedor?._Codigo) +
                    " and albaran=" + brinoria.db.DB.SQLString(_cNumero);
            }
            else
            {
                // Si es una factura primero miramos si tiene albaranes en albaranesCompraFactura (log fras parciales) caso de que exista documentos parciales
                string lcAlbaranes = string.Empty;
                // The invoice's list of delivery notes, when present, decides which notes are
                // read. For two notes the filter becomes " AND c.numero IN (a,b)", with each
                // number passed through SQLString.
                if (((dynamic)_oDocCompraRef)._AlbaranesCompraFactura.Count > 0)
                {
                    foreach (AlbaranCompraFactura oAlbaran in ((dynamic)_oDocCompraRef)._AlbaranesCompraFactura)
                    {
                        // A comma is added only once something has already been written, so the
                        // first number has none in front of it.
                        if (!string.IsNullOrWhiteSpace(lcAlbaranes)) lcAlbaranes += ",";
                        lcAlbaranes += brinoria.db.DB.SQLString(Convert.ToString(oAlbaran._Numero));
                    }
                    lcAlbaranes = " AND c.numero IN (" + lcAlbaranes + ")";
                }
                else
                {
                    // With no listed notes, the code takes every delivery note of this supplier
                    // whose factura column equals _Numero.
                    lcAlbaranes = "AND c.factura = " + brinoria.db.DB.SQLString(_Numero);
                }

                // The left join keeps each matching delivery note even if it has no portesc row.
                // COALESCE turns the missing values into zero amounts, false flags and an empty
                // albaran, which is what lets AlbaranConPortes tell notes with freight from notes
                // without it.
                lcSQL = "select c.empresa, c.numero, c.factura, c.proveedor, COALESCE(p.importe,000000000000000.0000) AS importe, COALESCE(p.importediv,000000000000000.0000) AS importediv, p.tipo_iva, COALESCE(p.inc_fra," + brinoria.db.DB.SQLFalse() + ") AS inc_fra, COALESCE(p.albaran," + brinoria.db.DB.SQLString("") + ") As albaran, COALESCE(p.inc_pp," + brinoria.db.DB.SQLFalse() + ") AS inc_pp, COALESCE(p.iva_inc," + brinoria.db.DB.SQLFalse() + ") AS iva_inc, p.agencia, p.c_ent, p.pais, p.gastosnf, p.kmdestino, p.kmfrontera, p.triangular " +
                " from " + brinoria.db.DB.SQLDatabase(EjercicioDB, "c_albcom") + " c" +
                " Left Join " + brinoria.db.DB.SQLDatabase(EjercicioDB, "portesc") + " p On c.empresa = p.empresa and c.numero = p.albaran and c.proveedor = p.proveedor" +
                " Where c.empresa=" + brinoria.db.DB.SQLString(_cEmpresa) +
               " and c.proveedor = " + brinoria.db.DB.SQLString(_oProveedor?._Codigo) + lcAlbaranes +
                " Order By c.empresa, c.numero";
            }

            llOk = brinoria.db.DB.SQLExec(lcSQL, ref tdtPortes);

            // Si tenemos datos, rellenamos propiedades
            if (tdtPortes.Rows.Count > 0)
            {
                if (((dynamic)_oDocCompraRef)._TipoDocumento != eTipoDocumento.FacturaCompra) {
                    // Outside invoices, every returned row counts toward the totals.
                    nImporte = Convert.ToDecimal(tdtPortes.AsEnumerable().Sum(x => x.Field<decimal>("importe")));
                    nImporteDivisa = Convert.ToDecimal(tdtPortes.AsEnumerable().Sum(x => x.Field<decimal>("importediv")));
                }
                else
                {
                    // Sólo si el albarán se ha incluido en la factura
                    nImporte = Convert.ToDecimal(tdtPortes.AsEnumerable().Where(w => w.Field<bool>("inc_fra")).Sum(x => x.Field<decimal>("importe")));
                    // Field<bool> can read inc_fra on every row because the query replaced nulls
                    // with false. For example, with notes of 10 and 5 where only the first has
                    // inc_fra true, the total is 10.
                    nImporteDivisa = Convert.ToDecimal(tdtPortes.AsEnumerable().Where(w => w.Field<bool>("inc_fra")).Sum(x => x.Field<decimal>("importediv")));
                }
            }
            // When no rows come back, both totals are set to zero, so any earlier values are
            // overwritten.
            _nImporte = nImporte;
            _nImporteDivisa = nImporteDivisa;
            // The previously held table is disposed before the new one replaces it.
            brinoria.functions.FUNCTIONS._DisposeDatatable(this._dtPortes);
            this._dtPortes = tdtPortes;
            return llOk;
        }

        /// <summary>
        /// Returns null for a null or empty table, or when every row has an empty albaran.
        /// Otherwise it returns the first row with a non-empty albaran, in the table's order, which
        /// is by note number for invoice queries.
        /// </summary>
        private DataRow AlbaranConPortes(System.Data.DataTable tdtPortes)
        {
            DataRow oLinea = null;
            if (tdtPortes != null && tdtPortes.Rows.Count > 0)
            {
                DataRow[] aDataRow = tdtPortes.Select("albaran <> ''");
                if (aDataRow.Count() > 0)
                {
                    oLinea = aDataRow.First();
                }
            }
            return oLinea;
        }
        /// <summary>
        /// Removes all portesc rows for this company, supplier and tcNumero. It returns the SQLExec
        /// result and leaves _Error untouched.
        /// </summary>
        private bool DeletePortesAlbaran(string tcNumero)
        {
            string lcSQL;
            lcSQL = "delete from " + brinoria.db.DB.SQLDatabase(EjercicioDB, "portesc") +
                " where empresa=" + brinoria.db.DB.SQLString(_cEmpresa) +
                " and albaran=" + brinoria.db.DB.SQLString(tcNumero) +
                " and proveedor=" + brinoria.db.DB.SQLString(_oProveedor?._Codigo);
            return brinoria.db.DB.SQLExec(lcSQL);
        }
        /// <summary>
        /// tlUpdate chooses between UPDATE and INSERT. tlModifPortes is written only on success and
        /// says whether a row was changed. On failure, _Error and _Mensaje_Error are set and false
        /// is returned.
        /// </summary>
        private bool SavePortesAlbaran(bool tlUpdate, ref bool tlModifPortes, string tcNumero, decimal tnImporte, decimal tnImporteDivisa)
        {

            // Variables
            bool llOk = false;
            string lcSQL;

            // Acción
            if (tlUpdate)
            {
                int nUpdated = 0;
                // inc_pp stores _lIncluir_ProntoPago only when the amount is non-zero. With a zero
                // amount it stores the negation of _llTorbetro: amount 0 with _llTorbetro false
                // gives inc_pp true.
                lcSQL = "update " + brinoria.db.DB.SQLDatabase(EjercicioDB, "portesc") +
                    " set inc_pp=" + brinoria.db.DB.SQLString(tnImporte != 0 ? _lIncluir_ProntoPago : !this._llTorbetro) +
                    ",iva_inc=" + brinoria.db.DB.SQLString(_lIva_Incluido) +
                    ",importe=" + brinoria.db.DB.SQLString(tnImporte) +
                    ",importediv=" + brinoria.db.DB.SQLString(tnImporteDivisa) +
                    ",tipo_iva=" + brinoria.db.DB.SQLString(_cTipo_Iva) +
                    ",agencia=" + brinoria.db.DB.SQLString(_cAgencia) +
                    ",c_ent=" + brinoria.db.DB.SQLString(_cCondiciones_Entrega) +
                    ",inc_fra=" + brinoria.db.DB.SQLString(_lIncluir_EnFactura) +
                    ",pais=" + brinoria.db.DB.SQLString(_cPais) +
                    ",gastosnf=" + brinoria.db.DB.SQLString(_nGastosNF) +
                    ",kmdestino=" + brinoria.db.DB.SQLString(_nKmDestino) +
                    ",kmfrontera=" + brinoria.db.DB.SQLString(_nKmFrontera) +
                    ",triangular=" + brinoria.db.DB.SQLString(_lTriangular) +
                    " where empresa=" + brinoria.db.DB.SQLString(_cEmpresa) +
                    " and proveedor=" + brinoria.db.DB.SQLString(_oProveedor?._Codigo) +
                    " and albaran=" + brinoria.db.DB.SQLString(tcNumero);
                // nUpdated receives the number of affected rows.
                llOk = brinoria.db.DB.SQLExec(lcSQL, out nUpdated);
                if (llOk == false)
                {
                    _Error = true;
                    _Mensaje_Error = "Error en la consulta UPDATE para actualizar registro PORTESC (_Save)";
                }
                else
                {
                    // An UPDATE that matches no row is not an error here; it only leaves
                    // tlModifPortes false.
                    tlModifPortes = (nUpdated != 0);
                }
            }
            else
            {
                // The insert writes the three key columns plus the same values as the update, with
                // the same inc_pp rule.
                lcSQL = "insert into " + brinoria.db.DB.SQLDatabase(EjercicioDB, "portesc") +
                    " (empresa,albaran,proveedor,inc_pp,iva_inc,importe,importediv,tipo_iva,agencia,c_ent,inc_fra,pais,gastosnf,kmdestino,kmfrontera,triangular)" +
                    " values ( " +
                    brinoria.db.DB.SQLString(_cEmpresa) + "," +
                    brinoria.db.DB.SQLString(tcNumero) + "," +
                    brinoria.db.DB.SQLString(_oProveedor?._Codigo) + "," +
                    brinoria.db.DB.SQLString(tnImporte != 0 ? _lIncluir_ProntoPago : !this._llTorbetro) + "," +
                    brinoria.db.DB.SQLString(_lIva_Incluido) + "," +
                    brinoria.db.DB.SQLString(tnImporte) + "," +
                    brinoria.db.DB.SQLString(tnImporteDivisa) + "," +
                    brinoria.db.DB.SQLString(_cTipo_Iva) + "," +
                    brinoria.db.DB.SQLString(_cAgencia) + "," +
                    brinoria.db.DB.SQLString(_cCondiciones_Entrega) + "," +
                    brinoria.db.DB.SQLString(_lIncluir_EnFactura) + "," +
                    brinoria.db.DB.SQLString(_cPais) + "," +
                    brinoria.db.DB.SQLString(_nGastosNF) + "," +
                    brinoria.db.DB.SQLString(_nKmDestino) + "," +
                    brinoria.db.DB.SQLString(_nKmFrontera) + "," +
                    brinoria.db.DB.SQLString(_lTriangular) +
                    ")";
               llOk = brinoria.db.DB.SQLExec(lcSQL);
                if (llOk == false)
                {
                    _Error = true;
                    _Mensaje_Error = "Error en la consulta INSERT para actualizar registro PORTESC (_Save)";
                }
                else
                {
                    // A successful insert always counts as a change.
                    tlModifPortes = true;
                }
            }
            return llOk;
        }
        #endregion
    }
}
#endregion
