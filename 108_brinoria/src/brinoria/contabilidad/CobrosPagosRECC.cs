/*
 * Builds the data for a report of the VAT book lines of one accounting entry, chosen by the
 * AsientoUnico filter, together with their collection or payment records. _DataTable first looks
 * for ivareper lines of that entry and their ivacjreper rows. Only if there are none does it read
 * ivasopor lines and their ivacjsopor rows, and the esCobro field records which branch produced
 * data. Each record becomes a detail row, and each tipo_iva gets one bold heading row holding the
 * book amounts still outstanding. _SetColumnCaptions reads esCobro, so its captions are right only
 * after _DataTable has run.
 */
using System.Collections.Generic;
using System.Data;

using brinoria.db;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.reports;

using Convert = System.Convert;
using DateTime = System.DateTime;
using DEW = brinoria.@global.EW_GLOBAL;


namespace brinoria.contabilidad
{
    public class CobrosPagosRECC : Listados
    {
        /// <summary>
        /// Set by _DataTable: true when the entry had ivareper lines, false when it fell through to
        /// ivasopor or found nothing. It starts as false, so captions read as payments until data
        /// has been loaded.
        /// </summary>
        private bool esCobro = false;

        #region Public:

        #region Propiedades
        public override string _ReportFile
        {
            get { return "list_cobros_pagos_recc.report"; }
        }

        public override List<string> _ReportColumns
        {
            get
            {
                List<string> _listCol = new List<string>();

                // The getter rebuilds _dicDefEntidades on every read, as a side effect, linking
                // the cuenta column to CODIGO in the GESTION CUENTAS table.
                _dicDefEntidades = new Dictionary<string, IDefEntidad>();
                _dicDefEntidades.Add("cuenta", new DefEntidad() { _DB = "GESTION", _Tabla = "CUENTAS", _Campo = "CODIGO", _Relacion = "", _Empresa = false });

                // Same columns and order as the result table built in _DataTable, without the bold
                // flag that marks heading rows.
                _listCol.Add("liquidado");
                _listCol.Add("cuenta");
                _listCol.Add("fecha");
                _listCol.Add("fechacp");
                _listCol.Add("factura");
                _listCol.Add("tipo_iva");
                _listCol.Add("bimpo");
                _listCol.Add("porcen_iva");
                _listCol.Add("iva");
                _listCol.Add("porcen_rec");
                _listCol.Add("recargo");
                _listCol.Add("total");

                return _listCol;
            }
        }

        #endregion
        #region Métodos
        public override DataTable _DataTable()
        {
            // _rs holds the book lines of the entry; _rs_ivacjreper accumulates the collection or
            // payment records of every line, in both branches.
            _Vista _rs = new _Vista();
            _Vista _rs_ivacjreper = new _Vista();
            decimal vldImporte = 0;
            // Label written into the factura column of the first heading row only; it is cleared
            // once that heading exists.
            string _Primera = "P. COBRO:";
            string _Empresa = DEW._GetVariable("wc_empresa").ToString();
            // Entry number from the filter, 0 when absent; it is compared to asientos.numero as a
            // quoted string.
            decimal _AsientoUnico = _Filtro_Decimal("AsientoUnico", 0);

            // Buscamos cobros
            esCobro = false;
            string _cSql = "Select ivareper.* From " + DB.SQLDatabase("gestion", "ivareper")
                + " ivareper Inner Join " + DB.SQLDatabase("gestion", "asientos")
                + " asientos On asientos.asi = ivareper.asi"
                + " Where asientos.empresa = " + DB.SQLString(_Empresa)
                + " And asientos.numero = " + DB.SQLString(_AsientoUnico);

            _rs._DataTable = new DataTable();
            DB.SQLExec(_cSql, ref _rs._DataTable);
            // Receipts take precedence: when the entry has any ivareper line, the payment search
            // below is skipped.
            if (_rs._Reccount > 0)
            {
                esCobro = true;
                // Per-line total that later seeds the heading row: bimpo plus iva plus recargo,
                // skipping null parts. Example: bimpo 100, iva 21 and recargo null give 121.
                _rs._AddColumn("total", typeof(decimal));

                foreach (DataRow _row in _rs._DataTable.Rows)
                {
                    string _vNumFac = _row["numfra"].ToString();
                    string _vAsi = _row["asi"].ToString();
                    string _cSqlivacjreper = "Select * From " + DB.SQLDatabase("comunes", "ivacjreper")
                        + " Where empresa = " + DB.SQLString(_Empresa)
                        + " And factura = " + DB.SQLString(_vNumFac)
                        + " And asi_iva = " + DB.SQLString(_vAsi) + " ";

                    DataTable _Datatable_aux = new DataTable();
                    DB.SQLExec(_cSqlivacjreper, ref _Datatable_aux);

                    // The first query result becomes the accumulator table and later results are
                    // appended to it, so one table ends up with the records of all invoice lines
                    // in this entry.
                    if (_rs_ivacjreper._DataTable == null)
                    {
                        _rs_ivacjreper._DataTable = _Datatable_aux;
                    }
                    else
                    {
                        _rs_ivacjreper._AppendFrom(_Datatable_aux);
                    }

                    // Actualiza Columna total
                    vldImporte = Convert.ToDecimal(_row["bimpo"]);
                    // A database null arrives as DBNull, not null, so these checks test for it;
                    // Convert.ToDecimal(DBNull) throws.
                    if (!_row.IsNull("iva"))
                    {
                        vldImporte = vldImporte + Convert.ToDecimal(_row["iva"]);
                    }

                    if (!_row.IsNull("recargo"))
                    {
                        vldImporte = vldImporte + Convert.ToDecimal(_row["recargo"]);
                    }
                    _row["total"] = vldImporte;
                }
            }

            // Buscamos pagos
            if (!esCobro)
            {
                // Only reached when no ivareper line was found; switches the heading label to
                // payments.
                _Primera = "P. PAGO:";
                string _cSql_1 = "Select ivasopor.* From " + DB.SQLDatabase("gestion", "ivasopor")
                    + " ivasopor Inner Join " + DB.SQLDatabase("gestion", "asientos")
                    + " asientos On asientos.asi = ivasopor.asi"
                    + " Where asientos.empresa = " + DB.SQLString(_Empresa)
                    + " And asientos.numero = " + DB.SQLString(_AsientoUnico);

                _rs._DataTable = new DataTable();
                DB.SQLExec(_cSql_1, ref _rs._DataTable);
                if (_rs._Reccount > 0)
                {
                    esCobro = false; // No deberia hacer falta
                    _rs._AddColumn("total", typeof(decimal));

                    foreach (DataRow _row in _rs._DataTable.Rows)
                    {
                        string _vProveedor = _row["cuenta"].ToString();
                        string _vNumFac = _row["numfra"].ToString();
                        string _vAsi = _row["asi"].ToString();

                        // Unlike the receipts query, payment records are also matched on
                        // proveedor, which is taken from the book line's cuenta.
                        string _cSqlivacjsopor = "Select * From " + DB.SQLDatabase("comunes", "ivacjsopor")
                            + " Where empresa = " + DB.SQLString(_Empresa)
                            + " And proveedor = " + DB.SQLString(_vProveedor)
                            + " And factura = " + DB.SQLString(_vNumFac)
                            + " And asi_iva = " + DB.SQLString(_vAsi) + " ";

                        DataTable _Datatable_aux = new DataTable();
                        DB.SQLExec(_cSqlivacjsopor, ref _Datatable_aux);

                        // Same accumulator as in the receipts branch, so the result-building code
                        // below handles both branches alike.
                        if (_rs_ivacjreper._DataTable == null)
                        {
                            _rs_ivacjreper._DataTable = _Datatable_aux;
                        }
                        else
                        {
                            _rs_ivacjreper._AppendFrom(_Datatable_aux);
                        }

                        // Actualiza Columna total
                        vldImporte = Convert.ToDecimal(_row["bimpo"]);
                        if (!_row.IsNull("iva"))
                        {
                            vldImporte = vldImporte + Convert.ToDecimal(_row["iva"]);
                        }

                        if (!_row.IsNull("recargo"))
                        {
                            vldImporte = vldImporte + Convert.ToDecimal(_row["recargo"]);
                        }
                        _row["total"] = vldImporte;
                    }
                }
            }

            // Creamos resultados
            var _rsRes = new _Vista();
            // Result layout; bold marks heading rows so they can be told apart from detail rows.
            _rsRes._AddColumn("liquidado", typeof(bool));
            _rsRes._AddColumn("cuenta", typeof(string));
            _rsRes._AddColumn("fecha", typeof(DateTime));
            _rsRes._AddColumn("fechacp", typeof(DateTime));
            _rsRes._AddColumn("factura", typeof(string));
            _rsRes._AddColumn("tipo_iva", typeof(string));
            _rsRes._AddColumn("bimpo", typeof(decimal));
            _rsRes._AddColumn("porcen_iva", typeof(decimal));
            _rsRes._AddColumn("iva", typeof(decimal));
            _rsRes._AddColumn("porcen_rec", typeof(decimal));
            _rsRes._AddColumn("recargo", typeof(decimal));
            _rsRes._AddColumn("total", typeof(decimal));
            _rsRes._AddColumn("bold", typeof(bool));

            // Titulo
            var _rsTit = new _Vista();
            // Heading rows are collected separately, one per tipo_iva, and appended after all
            // detail rows.
            _rsTit._AddColumn("liquidado", typeof(bool));
            _rsTit._AddColumn("factura", typeof(string));
            _rsTit._AddColumn("fechacp", typeof(DateTime));
            _rsTit._AddColumn("tipo_iva", typeof(string));
            _rsTit._AddColumn("bimpo", typeof(decimal));
            _rsTit._AddColumn("porcen_iva", typeof(decimal));
            _rsTit._AddColumn("iva", typeof(decimal));
            _rsTit._AddColumn("porcen_rec", typeof(decimal));
            _rsTit._AddColumn("recargo", typeof(decimal));
            _rsTit._AddColumn("total", typeof(decimal));
            _rsTit._AddColumn("bold", typeof(bool));

            if (_rs_ivacjreper._Reccount > 0)
            {
                foreach (DataRow _row in _rs_ivacjreper._DataTable.Rows)
                {
                    // Copies the record into a new result row; the columns it lacks are filled in
                    // below.
                    _rsRes._AppendFrom(_row);

                    // Looks up the book line with the same tipo_iva, which supplies the rates,
                    // invoice date and heading amounts read from _rs. liquidado is true when
                    // either liquidacio or liq_op is set.
                    if (_rs._Find("tipo_iva = '" + _row["tipo_iva"].ToString() + "'"))
                    {
                        // Actualizo columnas no cargadas
                        _rsRes._Replace("liquidado", Convert.ToBoolean(_row["liquidacio"])
                            || Convert.ToBoolean(_row["liq_op"]));
                        _rsRes._Replace("porcen_iva", _rs._Value("porcen_iva"));
                        _rsRes._Replace("porcen_rec", _rs._Value("porcen_rec"));
                        _rsRes._Replace("fecha", _rs._Value("fecha"));
                    }

                    // The date column depends on the branch: fechacobro for receipts, fechapago
                    // for payments.
                    if (esCobro)
                    {
                        _rsRes._Replace("fechacp", _row["fechacobro"]);
                    }
                    else
                    {
                        _rsRes._Replace("fechacp", _row["fechapago"]);
                    }

                    // Record total is base plus VAT plus surcharge. It is written to the detail
                    // row and subtracted from the heading below.
                    decimal _importe = Convert.ToDecimal(_row["bimpo"]) + Convert.ToDecimal(_row["iva"]) +
                        Convert.ToDecimal(_row["recargo"]);

                    _rsRes._Replace("total", _importe);

                    // Cabecera. Solo una vez por tipo de iva
                    if (!_rsTit._Find("tipo_iva = '" + _row["tipo_iva"].ToString() + "'"))
                    {
                        // First record of this tipo_iva: create its heading, in bold, from the
                        // book line's amounts and total. fechacp is filled only when the book line
                        // has a fecmax value.
                        _rsTit._AppendBlank();
                        _rsTit._Replace("liquidado", null);
                        _rsTit._Replace("factura", _Primera);
                        _rsTit._Replace("bimpo", _rs._Value("bimpo"));
                        _rsTit._Replace("porcen_iva", _rs._Value("porcen_iva"));
                        _rsTit._Replace("iva", _rs._Value("iva"));
                        _rsTit._Replace("porcen_rec", _rs._Value("porcen_rec"));
                        _rsTit._Replace("recargo", _rs._Value("recargo"));
                        _rsTit._Replace("tipo_iva", _row["tipo_iva"].ToString());
                        _rsTit._Replace("total", _rs._Value("total"));
                        _rsTit._Replace("bold", true);
                        if (_rs._Value("fecmax") != null)
                        {
                            _rsTit._Replace("fechacp", _rs._Value("fecmax"));
                        }

                        // Only the first heading created carries the P. COBRO: or P. PAGO: label.
                        _Primera = "";
                    }

                    // Each record is subtracted from the heading of its tipo_iva, so the heading
                    // ends up holding what remains outstanding. Example: a book total of 121 with
                    // records of 50 and 40 leaves 31 on the heading.
                    _rsTit._Replace("bimpo", _rsTit._Value("bimpo", 0M) - (Convert.ToDecimal(_row["bimpo"])));
                    _rsTit._Replace("iva", _rsTit._Value("iva", 0M) - (Convert.ToDecimal(_row["iva"])));
                    _rsTit._Replace("recargo", _rsTit._Value("recargo", 0M) - (Convert.ToDecimal(_row["recargo"])));
                    _rsTit._Replace("total", _rsTit._Value("total", 0M) - (_importe));

                    // A heading whose remainder reaches exactly zero is removed, so fully settled
                    // VAT types show only their detail rows.
                    if (Convert.ToDecimal(_rsTit._Value("total")) == 0.0M) // Evito problemas de redondeo
                    {
                        _rsTit._Delete();
                    }
                }

                // Remaining headings go after the detail rows. When no records were found, the
                // result has the columns but no rows.
                _rsRes._AppendFrom(_rsTit); // Añado titulo al final
            }

            return _rsRes._DataTable;
        }

        public override void _SetColumnMasks()
        {
            // Without a result table there are no columns to mask.
            if (_Resultados == null) return;

            string sMascaraImporte = _Mascara_Importe; // Mascara única

            foreach (DataColumn _Column in _Resultados.Columns)
            {
                string sColumnName = _Column.ColumnName.ToString().Trim();
                // Only the four amount columns get the amount mask; the percentage columns are
                // left to the base class.
                if (sColumnName == "total" || sColumnName == "bimpo"
                    || sColumnName == "iva" || sColumnName == "recargo")
                {
                    _Column.ExtendedProperties.Add("Mascara", sMascaraImporte);
                }
            }

            base._SetColumnMasks();
        }

        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // The caption depends on esCobro, which _DataTable sets, so this must run after
            // loading to read Fecha cobro for receipts.
            string sCobroPago = "Fecha cobro";
            // The VAT percentage caption is built from the wc_iva global.
            string sIva = "% " + DEW._GetVariable("wc_iva").ToString().Trim();
            if (!esCobro) sCobroPago = "Fecha pago";

            var dicColCaption = new Dictionary<string, string>()
            {
                {"porcen_iva", sIva},
                {"fecha", "Fecha factura"},
                {"tipo_iva", "Tipo"},
                {"bimpo", "Base"},
                {"iva", "Cuota"},
                {"porcen_rec", "% Recargo"},
                {"fechacp", sCobroPago},
            };

            //Agregamos filtros para mostrar en el informe
            _AddFilterReport("DefTitolCobPag", sCobroPago, FilterReportBase.TypeFilter.TRANSLATABLE_5);
            // The same two caption texts are also passed to the report as translatable filter
            // entries.
            _AddFilterReport("DefTitolIVA", sIva, FilterReportBase.TypeFilter.TRANSLATABLE_5);

            base._SetColumnCaptions(dicColCaption);
        }
        #endregion
        #endregion
    }
}
