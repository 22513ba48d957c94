using log4net;
using log4net.Config;
using brinoria.db;
using brinoria.@global;
using brinoria.reports;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Web.Script.Serialization;

namespace brinoria.docscompra
{
    public partial class GastosAdicionales
    {
        public bool _Save(bool tlDelete = false)
        {
            bool bOk = true;
            bool lIncrementar = false;
            string cSQL = string.Empty;

            string cGasto = string.Empty;
            string cGastoOld = string.Empty;
            string cWhere;
            string cGastoBuscar = string.Empty;

            decimal nImporte;
            decimal nImporteDiv;
            decimal nImporteOld;
            decimal nImporteDivOld;

            int nRowCount = _Gastos.Rows.Count;
            for (int nRow = 0; nRow < nRowCount; nRow++)
            {
                DataRow oROW = _Gastos.Rows[nRow];
                nImporteOld = Convert.ToDecimal(oROW["importecs"]);
                nImporteDivOld = Convert.ToDecimal(oROW["importedivcs"]);
                nImporte = Convert.ToDecimal(oROW["importe"]);
                nImporteDiv = Convert.ToDecimal(oROW["importediv"]);
                cGasto = Convert.ToString(oROW["gasto"]);
                cGastoOld = Convert.ToString(oROW["gastocs"]);

                //Seleccionamos que gasto busca en el pool de intercambio. El viejo primero, sino existe, si
                if (cGasto != cGastoOld && !string.IsNullOrWhiteSpace(cGastoOld))
                {
                    cGastoBuscar = cGastoOld;
                }
                else
                {
                    cGastoBuscar = cGasto;
                }

                if (!string.IsNullOrWhiteSpace(cGasto))
                {

                    // Rows whose name and both amounts still match their "cs" snapshot are left
                    // alone, so an unchanged row issues no SQL.
                    if (nImporte != nImporteOld || cGasto != cGastoOld || nImporteDiv != nImporteDivOld)
                    {
                        //si existe actualiza, si no inserta
                        if (Exists(cGastoBuscar))
                        {
                            cWhere = string.Empty;

                            // cWhere holds the SET list here, not a filter. The name and the
                            // amounts are added only when they changed, and a comma goes in only
                            // if a part is already present.
                            if (cGasto != cGastoOld) { cWhere = "gasto = " + DB.SQLString(cGasto); }
                            if ((nImporte != nImporteOld) || (nImporteDiv != nImporteDivOld)) { cWhere += (string.IsNullOrWhiteSpace(cWhere) ? "" : ",") + "importe = " + DB.SQLString(nImporte) + ", importeDiv = " + DB.SQLString(nImporteDiv); }

                            cSQL = "UPDATE " + DB.SQLDatabase("GESTION", "GAS_ALB") + " SET " + cWhere + GetWhere(cGastoBuscar);
                        }
                        else
                        {
                            // The incrementar flag is only written on insert. Updating an existing
                            // record never changes it.
                            lIncrementar = Convert.ToBoolean(oROW["incrementar"]);
                            cSQL = "Insert Into " + DB.SQLDatabase("GESTION", "GAS_ALB") +
                                " (empresa , proveedor, factura , gasto, tipo, importe, importediv, incrementar) Values(" +
                                DB.SQLString(_cEmpresa) + ", " + DB.SQLString(_cProveedor) + "," + DB.SQLString(_Numero) + ", " + DB.SQLString(cGasto) + ", " + DB.SQLString(_cTipo) +
                                "," + DB.SQLString(nImporte) + ", " + DB.SQLString(nImporteDiv) + " , " + DB.SQLString(lIncrementar) + ")";
                        }
                        // bOk turns false if any statement fails, and a later success does not
                        // clear it. The snapshots are updated only when the statement succeeds.
                        bool lExec = DB.SQLExec(cSQL);
                        bOk = lExec && bOk;
                        if (lExec)
                        {
                            //actualizamos el gasto CS, importe y incrementar
                            if (cGasto != cGastoOld) { oROW["gastocs"] = cGasto; }
                            if (nImporte != nImporteOld) { oROW["importecs"] = nImporte; }
                            if (nImporteDiv != nImporteDivOld) { oROW["importedivcs"] = nImporteDiv; }
                        }
                    }
                }
                //Si indica eliminar y el gasto es nulo: Eliminamos la fila del pool
                if (tlDelete && string.IsNullOrWhiteSpace(cGasto))
                {
                    oROW.Delete();
                    // Delete() on a row that was just added detaches it instead of marking it
                    // Deleted, so AcceptChanges runs only when the row stays in the collection
                    // as Deleted. AcceptChanges then removes it, which shifts the later rows down.
                    if (oROW.RowState == DataRowState.Deleted)
                    {
                        oROW.AcceptChanges();
                    }
                    nRowCount = _Gastos.Rows.Count;
                    // Stepping the index back and re-reading the row count makes the next pass
                    // read the row that slid into this slot, so no row is skipped.
                    nRow--;
                }
            }
            return bOk;
        }

        /// <summary>
        /// Indica si el gasto existe entre los gastos del documento.
        /// </summary>
        /// <param name="tcGasto"></param>
        /// <returns></returns>
        public bool _ExisteGasto(string tcGasto)
        {
            return _Gastos.Select("gasto = '" + tcGasto + "' ").Count() > 0;
        }
        /// <summary>
        /// Recalcula los gastos de los artículos y los importes de los gastos según el cambio del documento.
        /// </summary>
        public void _CotizacionDocumento()
        {
            //Actualizar precios artículos
            decimal nGASTO;
            nGASTO = 0;
            bool lSave = false;

            foreach (DataRow oROW in _Articulos.Rows)
            {
                // The local amount is derived from the currency amount and the document rate. For
                // example, 100.00 at a rate of 1.1 gives 110.00 after rounding to the currency
                // mask.
                nGASTO = Convert.ToDecimal(oROW["gastodiv"]) * _oDocumento._Cabecera._Cambio;
                nGASTO = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(nGASTO);
                // The unit cost is recomputed only when the total cost changed. If only gasto_unit
                // differs from its recomputed value, it stays as it is.
                if (Convert.ToDecimal(oROW["gasto"]) != nGASTO)
                {
                    oROW["gasto"] = nGASTO;

                    nGASTO = Convert.ToDecimal(oROW["gasto_unit_div"]) * _oDocumento._Cabecera._Cambio;
                    nGASTO = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(nGASTO);

                    oROW["gasto_unit"] = nGASTO;
                    lSave = true;
                }
            }

            // Articles are saved before the cost lines are recalculated. Each save runs only if
            // some value actually changed.
            if (lSave) { _SaveArticulos(false); }

            lSave = false;

            foreach (DataRow oROW in _Gastos.Rows)
            {
                nGASTO = Convert.ToDecimal(oROW["importediv"]) * _oDocumento._Cabecera._Cambio;
                nGASTO = EW_GLOBAL._Moneda._MascaraImporte.Redondeo(nGASTO);
                if (Convert.ToDecimal(oROW["importe"]) != nGASTO)
                {
                    oROW["importe"] = nGASTO;
                    lSave = true;
                }
            }

            // _Save compares importe against importecs, so the new amounts reach GAS_ALB through
            // that method's update branch.
            if (lSave) { _Save(); }
        }
        public bool _CambiarProveedorDocumento(string tcProveedorOld, string tcProveedorNew)
        {
            string cWhere = GetWhere("", "", tcProveedorOld);
            string cField = " SET proveedor = " + DB.SQLString(tcProveedorNew) + " ";
            string cSQL = "UPDATE " + DB.SQLDatabase("GESTION", "GAS_ALB") + cField + cWhere;

            // The result of the GAS_ALB update is ignored. Only the REP_GAS update decides the
            // return value.
            DB.SQLExec(cSQL);
            //Actualizar tabla histórica
            cSQL = "UPDATE " + DB.SQLDatabase("GESTION", "REP_GAS") + cField + cWhere;
            bool bOk = DB.SQLExec(cSQL);

            RefreshDocumento();
            return bOk;
        }

        /// <summary>
        /// Método que elimina los gastos de un documento.
        /// Por defecto sólo eliminará de la tabla pool GAS_ALB. Si tlDeleteDocumento = TRUE eliminará
        /// de I.Histórica (REP_GAS) también, siempre y cuando lo elimine.
        /// </summary>
        /// <param name="tlDeleteDocumento"></param>
        /// <returns></returns>
        public bool _Delete(bool tlDeleteDocumento = false)
        {
            if (tlDeleteDocumento)
            {
                // The document is refreshed before the deletion, while the filter values from
                // GetWhere still apply.
                RefreshDocumento();
            }
            string cSQL;
            string cWhere = GetWhere();
            cSQL = "DELETE " + DB.SQLDatabase("GESTION", "GAS_ALB") + cWhere;
            bool bOK = DB.SQLExec(cSQL);
            if (tlDeleteDocumento)
            {
                cSQL = "DELETE " + DB.SQLDatabase("GESTION", "REP_GAS") + cWhere;
                // When the first delete fails, the short-circuit skips the REP_GAS delete.
                bOK = bOK && DB.SQLExec(cSQL);
            }
            return bOK;
        }
        public bool _Delete(string tcGasto)
        {
            // An empty name returns false without touching the table.
            if (string.IsNullOrWhiteSpace(tcGasto)) { return false; }
            string cWhere = GetWhere(tcGasto);
            return DB.SQLExec("DELETE " + DB.SQLDatabase("GESTION", "GAS_ALB") +
                cWhere);
        }

        private void RefreshDiferencia()
        {
            // The difference is kept as an absolute value, so it never shows which side is larger.
            _Diferencia = Math.Abs(_TotalGastos - _TotalReparto);
        }

        private void RefreshTotalAranceles()
        {
            decimal nArancel;
            nArancel = 0;
            if (_lAranceles)
            {
                string cField = GetFieldImporte("importe");
                // Only the first row matching the duty code is counted. If duties are off or no
                // row matches, the total becomes 0.
                DataRow[] oRow = _Gastos.Select("gasto = '" + _cAranceles + "' ");
                if (oRow != null && oRow.Count() > 0)
                {
                    nArancel = Convert.ToDecimal(oRow[0][cField]);
                }
            }

            _TotalAranceles = nArancel;
        }
    }
}
