/*
 * Fills the stock calculation's working tables from the database. Five methods reload the shared
 * _dtStatic* tables with totals per warehouse, article, size and colour, taken from the
 * C_PROD/D_PROD and C_TRANS/D_TRANS tables. One method rebuilds _dtStaticPendentServir from
 * internal order lines. Three methods read STOCKINI, C_ALBCOM/D_ALBCOM and C_ALBVEN/D_ALBVEN rows
 * dated between _pwd_PeriodoIni and _pwd_PeriodoFin, then pass them with a source-to-target column
 * map to _Insertar_Registres. All SQL is built by concatenation, with table names from
 * DB.SQLDatabase and shared filters from _PropertiesWhere, and runs through DB.SQLExec, while
 * _TipoCalculo decides whether weight, boxes or the base quantity counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.interficies;
using brinoria.db;
using brinoria.@global;

namespace velnetor
{
    public partial class Stock : IStock
    {
        #region Privats

        #region _ConsultaPendentProduccio
        /// <summary>
        /// Loads _dtStaticPendentProduccio with C_PROD header sums of C.ENTRADA, C.PESO and C.CAJAS
        /// per ALMACEN/ARTICULO/TALLA/COLOR. Only headers whose ACABADO equals the literal
        /// DB.SQLString builds from false are counted. The PM* columns come back as the constant
        /// 0.00, and COST_ULT is the article's COST_ULT1.
        /// </summary>
        private void _ConsultaPendentProduccio()
        {
            // Appended as-is right after the ACABADO test and before GROUP BY, so any text put
            // here has to start with its own And; left empty it adds nothing.
            string _lwc_Condicion = "";

            // Clearing first means that when _pwl_ProTran is false the table is left empty instead
            // of still holding the previous call's rows.
            _dtStaticPendentProduccio.Clear();

                        // Removing the key and every column drops the schema of an earlier call
                        // before DB.SQLExec fills the same instance again; with _pwl_ProTran false
                        // the table ends with neither rows nor columns.
                        _dtStaticPendentProduccio.PrimaryKey = null;
                        _dtStaticPendentProduccio.Columns.Clear();
            if (_pwl_ProTran)
            {
                // The SQL is kept in an object so it can be passed by ref to the addon hook, which
                // may replace it; it is cast back to string for DB.SQLExec.
                Object _lwc_Consulta = " Select 'TOTAL' As GRUPTOTAL, C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, Sum(C.ENTRADA) AS TOTAL, SUM(C.PESO) As TOTALPESO, Max(A.PESO) As PESOART, SUM(C.CAJAS) As TOTALCAJAS, Max(A.UNICAJA) As UNICAJA, 0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, MAX(A.COST_ULT1) As COST_ULT " +
                                       " From " + DB.SQLDatabase("GESTION", "C_PROD") + " C " +
                                       " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " +
                                       " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) + " And C.ACABADO = " + DB.SQLString(false, 0, ' ') + _lwc_Condicion +
                                       " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, A.PESO";
                // Before hook: whatever the hook leaves in _lwc_Consulta is what runs, and a value
                // that is not a string makes the cast below throw InvalidCastException.
                _Addons_ConsultaPendentProduccio(TipoExecute.Before, ref _lwc_Consulta);
                DB.SQLExec((string)_lwc_Consulta, ref _dtStaticPendentProduccio);
                // TOTAL is overwritten row by row according to _TipoCalculo; in any other mode it
                // keeps the summed quantity from the query.
                foreach (DataRow _ldrRow in _dtStaticPendentProduccio.Rows)
                {
                    switch (_TipoCalculo)
                    {
                        case TipoCalculo.Peso:
                            // Weight mode applies only when the article's PESO text is not the
                            // empty string, e.g. ENTRADA sum 5 with PESO sum 12.5 ends with TOTAL
                            // 12.5; an empty PESO keeps 5.
                            if (_ldrRow.Field<string>("PESOART") != "")
                            {
                                _ldrRow["TOTAL"] = _ldrRow["TOTALPESO"];
                            }
                            break;

                        case TipoCalculo.Cajas:
                            // Boxes mode applies only to articles whose UNICAJA is non-zero, which
                            // then take the summed CAJAS as TOTAL; with UNICAJA 0 the quantity
                            // total stays.
                            if (_ldrRow.Field<System.Decimal>("UNICAJA") != 0)
                            {
                                _ldrRow["TOTAL"] = _ldrRow.Field<System.Decimal>("TOTALCAJAS");
                            }
                            break;
                    }
                }

                // After hook: it gets the filled and adjusted table through an object reference
                // and may return a different one, which replaces the field; a returned object that
                // is not a DataTable makes the cast throw.
                Object _lowObjeto = _dtStaticPendentProduccio;
                _Addons_ConsultaPendentProduccio(TipoExecute.After, ref _lowObjeto);
                _dtStaticPendentProduccio = (DataTable)_lowObjeto;
            }
        }
        #endregion _ConsultaPendentProduccio

        #region _ConsultarEnProduccio
        /// <summary>
        /// Loads _dtStaticEnProduccio from D_PROD lines joined to their C_PROD header on EMPRESA
        /// and NUMERO, keeping only headers whose ACABADO matches the literal from false. Per
        /// warehouse, article, size and colour it totals either D.SALIDA or, with
        /// _pwl_UtilizarPrevistas, D.PREVISION minus D.SALIDA.
        /// </summary>
        private void _ConsultarEnProduccio()
        {

            // Same reset as in _ConsultaPendentProduccio: rows, key and columns go, so a false
            // _pwl_ProTran leaves an empty, schema-less table.
            _dtStaticEnProduccio.Clear();

                        _dtStaticEnProduccio.PrimaryKey = null;
                        _dtStaticEnProduccio.Columns.Clear();

            if (_pwl_ProTran)
            {
                string _lwc_CondicionENP = "";
                string strAcabado = "";
                // Picks whose ACABADO flag filters the lines: the D_PROD line's own flag when any
                // of the three production options is on, otherwise the header's, which the query
                // also tests separately.
                if (_pwl_ewProduc || _pwl_Modif_Produc_Stock_Detalle || _pwl_Modif_Produc_Consumir)
                    strAcabado = "D";
                else
                    strAcabado = "C";
                // Quantity expression spliced into every SUM; with previsions on, a line with
                // PREVISION 10 and SALIDA 4 contributes 6.
                string strTipoPrevision = "D.SALIDA";
                if (_pwl_UtilizarPrevistas)
                    strTipoPrevision = "(D.PREVISION - D.SALIDA)";

                // IIF turns a group whose summed quantity is zero or negative into 0.00 for both
                // TOTAL and TOTALPESO. Weight scales each line's PESO by quantity over SALIDA:
                // PESO 10, SALIDA 4, PREVISION 10 gives 6 * 10 / 4 = 15, and a SALIDA of 0 divides
                // by 1. The chosen ACABADO is compared with the literal from true only when
                // previsions are on and the line flag is the one tested.
                Object _lwc_Consulta = " Select 'TOTAL' As GRUPTOTAL, D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, IIF(SUM(" + strTipoPrevision + ") > 0, SUM(" + strTipoPrevision + "), 0.00) As TOTAL, " +
                                        " IIF(SUM(" + strTipoPrevision + ") > 0, SUM(" + strTipoPrevision + " * D.PESO / CASE D.SALIDA WHEN 0 THEN 1 ELSE D.SALIDA END), 0.00) AS TOTALPESO, " +
                                        " MAX(A.PESO) As PESOART, SUM(D.CAJAS) As TOTALCAJAS, MAX(A.UNICAJA) As UNICAJA, 0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, MAX(A.COST_ULT1) As COST_ULT " +
                                        " From " + DB.SQLDatabase("GESTION", "D_PROD") + " D " +
                                        " Inner Join " + DB.SQLDatabase("GESTION", "C_PROD") + " C On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " +
                                        " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                                        " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) + " And " + strAcabado + ".ACABADO = " + DB.SQLString(_pwl_UtilizarPrevistas && strAcabado == "D", 0, ' ') + " And C.ACABADO = " + DB.SQLString(false, 0, ' ') + _lwc_CondicionENP +
                                        " Group BY D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, A.PESO";
                // As in the other queries, the text the hook leaves in _lwc_Consulta is what
                // DB.SQLExec runs.
                _Addons_ConsultarEnProduccio(TipoExecute.Before, ref _lwc_Consulta);
                DB.SQLExec((string)_lwc_Consulta, ref _dtStaticEnProduccio);
                // In weight mode TOTAL takes the scaled TOTALPESO, already 0.00 for a non-positive
                // group; in boxes mode it takes SUM(D.CAJAS), which the IIF does not touch, so it
                // can differ in sign from the clamped quantity.
                foreach (DataRow _ldrRow in _dtStaticEnProduccio.Rows)
                {
                    switch (_TipoCalculo)
                    {
                        case TipoCalculo.Peso:
                            if (_ldrRow.Field<string>("PESOART") != "")
                            {
                                _ldrRow["TOTAL"] = _ldrRow["TOTALPESO"];
                            }
                            break;

                        case TipoCalculo.Cajas:
                            if (_ldrRow.Field<System.Decimal>("UNICAJA") != 0)
                            {
                                _ldrRow["TOTAL"] = _ldrRow.Field<System.Decimal>("TOTALCAJAS");
                            }
                            break;
                    }
                }

                // The hook may swap in another table; the field then points to whatever it
                // returns.
                Object _lowObjeto = _dtStaticEnProduccio;
                _Addons_ConsultarEnProduccio(TipoExecute.After, ref _lowObjeto);
                _dtStaticEnProduccio = (DataTable)_lowObjeto;
            }
        }
        #endregion _ConsultarEnProduccio
 
        #region _ConsultaPendentTransformacion
        /// <summary>
        /// Loads _dtStaticPendentTransformacion from D_TRANS lines joined to C_TRANS headers on
        /// EMPRESA and NUMERO. Only headers whose ACABADO matches the literal from false are used,
        /// and the method sums D.ENTRADA per warehouse, article, size and colour.
        /// </summary>
        private void _ConsultaPendentTransformacion()
        {
            // Emptied up front so a false _pwl_ProTran leaves no stale rows; key and columns are
            // dropped as well.
            _dtStaticPendentTransformacion.Clear();

                        _dtStaticPendentTransformacion.PrimaryKey = null;
                        _dtStaticPendentTransformacion.Columns.Clear();
            if (_pwl_ProTran)
            {
                // Fixed to the header alias, so only the C_TRANS flag filters lines; unlike
                // _ConsultarEnProduccio there is no option that switches to the line flag.
                string strAcabado = "C";
                // D.ENTRADA is both the summed quantity and the divisor in the weight term, so a
                // line with ENTRADA 3 and PESO 7.5 adds 3 * 7.5 / 3 = 7.5, its plain PESO.
                string strTipoPrevision = "D.ENTRADA";
                
                // A line with ENTRADA 0 divides by 1 and multiplies by 0, so it adds nothing to
                // TOTALPESO; a group whose ENTRADA sum is not positive gets 0.00 in TOTAL and
                // TOTALPESO.
                Object _lwc_Consulta = " Select 'TOTAL' As GRUPTOTAL, D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, IIF(SUM(" + strTipoPrevision + ") > 0, SUM(" + strTipoPrevision + "), 0.00) As TOTAL, " +
                                        " IIF(SUM(" + strTipoPrevision + ") > 0, SUM(" + strTipoPrevision + " * D.PESO / CASE D.ENTRADA WHEN 0 THEN 1 ELSE D.ENTRADA END), 0.00) AS TOTALPESO, " +
                                        " MAX(A.PESO) As PESOART, SUM(D.CAJAS) As TOTALCAJAS, MAX(A.UNICAJA) As UNICAJA, 0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, MAX(A.COST_ULT1) As COST_ULT " +
                                        " From " + DB.SQLDatabase("GESTION", "D_TRANS") + " D " +
                                        " Inner Join " + DB.SQLDatabase("GESTION", "C_TRANS") + " C On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " +
                                        " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                                        " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) + " And " + strAcabado + ".ACABADO = " + DB.SQLString(false, 0, ' ') +
                                        " Group BY D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, A.PESO";

                // Before hook with the same contract as the other queries: the resulting object
                // must still be a string.
                _Addons_ConsultaPendentTransformacion(TipoExecute.Before, ref _lwc_Consulta);
                
                DB.SQLExec((string)_lwc_Consulta, ref _dtStaticPendentTransformacion);
                // Same per-row TOTAL replacement as the other four loading methods, so a change to
                // the rule has to be repeated in each of them.
                foreach (DataRow _ldrRow in _dtStaticPendentTransformacion.Rows)
                {
                    switch (_TipoCalculo)
                    {
                        case TipoCalculo.Peso:
                            if (_ldrRow.Field<string>("PESOART") != "")
                            {
                                _ldrRow["TOTAL"] = _ldrRow["TOTALPESO"];
                            }
                            break;

                        case TipoCalculo.Cajas:
                            if (_ldrRow.Field<System.Decimal>("UNICAJA") != 0)
                            {
                                _ldrRow["TOTAL"] = _ldrRow.Field<System.Decimal>("TOTALCAJAS");
                            }
                            break;
                    }
                }
                // After hook may return a different DataTable, which replaces the field.
                Object _lowObjeto = _dtStaticPendentTransformacion;
                _Addons_ConsultaPendentTransformacion(TipoExecute.After, ref _lowObjeto);
                _dtStaticPendentTransformacion = (DataTable)_lowObjeto;
            }
        }
        #endregion _ConsultaPendentTransformacion

        #region _ConsultaPrevistoTransformacion
        /// <summary>
        /// Loads _dtStaticPrevistoTransformacion with the same joins, filters and grouping as
        /// _ConsultaPendentTransformacion. The quantity here is D.PREVISION minus D.ENTRADA, which
        /// only counts when _pwl_UtilizarPrevistas is set.
        /// </summary>
        private void _ConsultaPrevistoTransformacion()
        {

            // Emptied first, with key and columns removed, so nothing from an earlier call
            // remains.
            _dtStaticPrevistoTransformacion.Clear();

                        _dtStaticPrevistoTransformacion.PrimaryKey = null;
                        _dtStaticPrevistoTransformacion.Columns.Clear();
            if (_pwl_ProTran)
            {
                string strAcabado = "C";
                // Without previsions the expression is the constant 0.00, so every group still
                // returns but with TOTAL and TOTALPESO 0.00. TOTALCAJAS still sums D.CAJAS, so
                // boxes mode can still give a non-zero TOTAL.
                string strTipoPrevision = " 0.00 ";
                // With previsions, PREVISION 8 and ENTRADA 2 add 6 to TOTAL and, with PESO 4, 6 *
                // 4 / 2 = 12 to TOTALPESO.
                if (_pwl_UtilizarPrevistas)
                    strTipoPrevision = "(D.PREVISION - D.ENTRADA)";
                // The divisor stays D.ENTRADA even for the forecast expression; a line with
                // ENTRADA 0 divides by 1 and so adds (PREVISION - 0) * PESO in full.
                Object _lwc_Consulta = " Select 'TOTAL' As GRUPTOTAL, D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, IIF(SUM(" + strTipoPrevision + ") > 0, SUM(" + strTipoPrevision + "), 0.00) As TOTAL, " +
                                        " IIF(SUM(" + strTipoPrevision + ") > 0, SUM(" + strTipoPrevision + " * D.PESO / CASE D.ENTRADA WHEN 0 THEN 1 ELSE D.ENTRADA END), 0.00) AS TOTALPESO, " +
                                        " MAX(A.PESO) As PESOART, SUM(D.CAJAS) As TOTALCAJAS, MAX(A.UNICAJA) As UNICAJA, 0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, MAX(A.COST_ULT1) As COST_ULT " +
                                        " From " + DB.SQLDatabase("GESTION", "D_TRANS") + " D " +
                                        " Inner Join " + DB.SQLDatabase("GESTION", "C_TRANS") + " C On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " +
                                        " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                                        " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) + " And " + strAcabado + ".ACABADO = " + DB.SQLString(false, 0, ' ') +
                                        " Group BY D.ALMACEN, D.ARTICULO, D.TALLA, D.COLOR, A.PESO";
                // Before hook; the value left in _lwc_Consulta is executed.
                _Addons_ConsultaPrevistoTransformacion(TipoExecute.Before, ref _lwc_Consulta);
                DB.SQLExec((string)_lwc_Consulta, ref _dtStaticPrevistoTransformacion);
                // Per-row TOTAL replacement by _TipoCalculo, identical to the other loading
                // methods.
                foreach (DataRow _ldrRow in _dtStaticPrevistoTransformacion.Rows)
                {
                    switch (_TipoCalculo)
                    {
                        case TipoCalculo.Peso:
                            if (_ldrRow.Field<string>("PESOART") != "")
                            {
                                _ldrRow["TOTAL"] = _ldrRow["TOTALPESO"];
                            }
                            break;

                        case TipoCalculo.Cajas:
                            if (_ldrRow.Field<System.Decimal>("UNICAJA") != 0)
                            {
                                _ldrRow["TOTAL"] = _ldrRow.Field<System.Decimal>("TOTALCAJAS");
                            }
                            break;
                    }
                }
                // The hook may substitute the result table.
                Object _lowObjeto = _dtStaticPrevistoTransformacion;
                _Addons_ConsultaPrevistoTransformacion(TipoExecute.After, ref _lowObjeto);
                _dtStaticPrevistoTransformacion = (DataTable)_lowObjeto;
            }
        }
        #endregion _ConsultaPrevistoTransformacion

        #region _ConsultarEnTransformacion
        /// <summary>
        /// Loads _dtStaticEnTransformacion from C_TRANS headers alone, with no lines. For headers
        /// whose ACABADO matches the literal from false it sums C.SALIDA and C.PESO. TOTALPESO is
        /// therefore the plain header weight sum, not the per-line scaling used by the D_TRANS
        /// queries.
        /// </summary>
        private void _ConsultarEnTransformacion()
        {
            // Emptied, and key and columns dropped, before the optional reload.
            _dtStaticEnTransformacion.Clear();

                        _dtStaticEnTransformacion.PrimaryKey = null;
                        _dtStaticEnTransformacion.Columns.Clear();
            if (_pwl_ProTran)
            {
                // Grouped by warehouse, article, size and colour from the header row itself, since
                // no line table is joined.
                Object _lwc_Consulta = " Select 'TOTAL' As GRUPTOTAL, C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, Sum(C.SALIDA) AS TOTAL, SUM(C.PESO) As TOTALPESO, Max(A.PESO) As PESOART, SUM(C.CAJAS) As TOTALCAJAS, Max(A.UNICAJA) As UNICAJA, 0.00 As PMSTOCK, 0.00 As PMCOMPRA, 0.00 As PMSTOCKUNI, 0.00 As PMCOMPRAUNI, MAX(A.COST_ULT1) As COST_ULT " +
                                       " From " + DB.SQLDatabase("GESTION", "C_TRANS") + " C " +
                                       " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " +
                                       " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) + " And C.ACABADO = " + DB.SQLString(false, 0, ' ') + 
                                       " Group BY C.ALMACEN, C.ARTICULO, C.TALLA, C.COLOR, A.PESO";
                // Before hook may replace the SQL; the cast below requires a string.
                _Addons_ConsultarEnTransformacion(TipoExecute.Before, ref _lwc_Consulta);
                DB.SQLExec((string)_lwc_Consulta, ref _dtStaticEnTransformacion);
                // TOTAL takes TOTALPESO or TOTALCAJAS under the same article conditions as the
                // other methods.
                foreach (DataRow _ldrRow in _dtStaticEnTransformacion.Rows)
                {
                    switch (_TipoCalculo)
                    {
                        case TipoCalculo.Peso:
                            if (_ldrRow.Field<string>("PESOART") != "")
                            {
                                _ldrRow["TOTAL"] = _ldrRow["TOTALPESO"];
                            }
                            break;

                        case TipoCalculo.Cajas:
                            if (_ldrRow.Field<System.Decimal>("UNICAJA") != 0)
                            {
                                _ldrRow["TOTAL"] = _ldrRow.Field<System.Decimal>("TOTALCAJAS");
                            }
                            break;
                    }
                }
                // After hook; its returned DataTable becomes the field value.
                Object _lowObjeto = _dtStaticEnTransformacion;
                _Addons_ConsultarEnTransformacion(TipoExecute.After, ref _lowObjeto);
                _dtStaticEnTransformacion = (DataTable)_lowObjeto;

            }

        }
        #endregion _ConsultarEnTransformacion

        #region _ConsultarPendienteServir
        /// <summary>
        /// Rebuilds _dtStaticPendentServir from pedint_d order lines. Per warehouse, article, size
        /// and colour it gives ordered units minus units counted in pedint_reg. Unlike the
        /// production queries, it replaces the field with a new table and has no addon hooks. It
        /// does not depend on _pwl_ProTran or _TipoCalculo.
        /// </summary>
        private void _ConsultarPendienteServir()
        {
            // Extra condition appended after the WHERE filters and before GROUP BY in both
            // queries; empty, it adds nothing.
            string _lwc_CondicionPDS = "";

            // _ldtD gets the totals keyed by each order's almadest warehouse, _ldtO those keyed by
            // almaini.
            System.Data.DataTable _ldtD = new System.Data.DataTable();
            System.Data.DataTable _ldtO = new System.Data.DataTable();

            // New table with a fixed five-column schema. The defaults fill any column not set on a
            // NewRow, e.g. ARTICULO becomes _pwn_Articulo spaces and TOTAL 0.
            _dtStaticPendentServir = new System.Data.DataTable();
            _dtStaticPendentServir.Columns.Add("ALMACEN", typeof(System.String)).DefaultValue = _pwc_Almacen;
            _dtStaticPendentServir.Columns.Add("ARTICULO", typeof(System.String)).DefaultValue = new String(' ', _pwn_Articulo);
            _dtStaticPendentServir.Columns.Add("TALLA", typeof(System.String)).DefaultValue = new String(' ', _pwn_Talla);
            _dtStaticPendentServir.Columns.Add("COLOR", typeof(System.String)).DefaultValue = new String(' ', _pwn_Color);
            _dtStaticPendentServir.Columns.Add("TOTAL", typeof(System.Decimal)).DefaultValue = 0;

            // OUTER APPLY keeps order lines with no counted pedint_reg rows: pr.unidades is then
            // NULL, ISNULL makes it 0, and the line counts in full, so 10 units with registered
            // rows of 4 give 6. Only pedint_reg rows whose albreg is not '' are summed. If the
            // global wl_torbetro is true, a pc.estado 0-or-1 test ending in AND is placed in front
            // of the _PropertiesWhere conditions.
            DB.SQLExec(
                        " select " +
                        " pc.almadest as almacen, " +
                        " pd.articulo, " +
                        " pd.talla, " +
                        " pd.color, " +
                        " SUM(pd.unidades) - ISNULL(SUM(pr.unidades), 0) as total " +

                        string.Format(" from {0} as pd ", DB.SQLDatabase("COMUNES", "pedint_d")) +

                        string.Format(" outer apply (select SUM(r.unidades) as unidades from {0} as r where r.empresa = pd.empresa and r.numero = pd.numero and r.lineapedin = pd.linea and ( r.albreg != '' or (r.albreg > '' and r.unidades <> pd.unidades ))) as pr  ", DB.SQLDatabase("COMUNES", "pedint_reg")) +

                        string.Format(" inner join {0} as pc on pc.empresa = pd.empresa and pc.numero = pd.numero ", DB.SQLDatabase("COMUNES", "pedint_c")) +

                        string.Format(" inner join {0} as a on a.codigo = pd.articulo ", DB.SQLDatabase("GESTION", "articulo")) +
                        string.Format(" WHERE {1} {0}",
                                    _PropertiesWhere("pc", "pd", "a", false, false, "almadest", true, true),
                                    Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "( pc.estado = 0 OR pc.estado = 1  ) AND" : string.Empty
                                    ) +
                        _lwc_CondicionPDS +
                        " GROUP BY pc.almadest, pd.articulo, pd.talla, pd.color "
                        , ref _ldtD);

            // Same calculation grouped by the order's almaini instead of almadest, with
            // _PropertiesWhere told to use almaini as its warehouse column.
            DB.SQLExec(
                      " select " +
                      " pc.almaini as almacen, " +
                      " pd.articulo, " +
                      " pd.talla, " +
                      " pd.color, " +
                      " SUM(pd.unidades) - ISNULL(SUM(pr.unidades), 0) as total " +

                      string.Format(" from {0} as pd ", DB.SQLDatabase("COMUNES", "pedint_d")) +

                      string.Format(" outer apply (select SUM(r.unidades) as unidades from {0} as r where r.empresa = pd.empresa and r.numero = pd.numero and r.lineapedin = pd.linea  and ( r.albreg != '' or (r.albreg > '' and r.unidades <> pd.unidades ))) as pr ", DB.SQLDatabase("COMUNES", "pedint_reg")) +

                      string.Format(" inner join {0} as pc on pc.empresa = pd.empresa and pc.numero = pd.numero ", DB.SQLDatabase("COMUNES", "pedint_c")) +

                      string.Format(" inner join {0} as a on a.codigo = pd.articulo ", DB.SQLDatabase("GESTION", "articulo")) +
                      string.Format(" WHERE {1} {0}",
                                                  _PropertiesWhere("pc", "pd", "a", false, false, "almaini", true, true),
                                                   Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_torbetro")) ? "( pc.estado = 0 OR pc.estado = 1  ) AND" : string.Empty
                                  ) +
                      _lwc_CondicionPDS +
                      " GROUP BY pc.almaini, pd.articulo, pd.talla, pd.color "
                      , ref _ldtO);

            // Placeholder row, never added to the table, that DefaultIfEmpty uses when no _ldtO
            // row matches; its fields hold the column defaults set above.
            System.Data.DataRow ldrNou = _dtStaticPendentServir.NewRow();
            // Left group join of _ldtD to _ldtO on warehouse, article, size and colour. Both
            // queries group by those four columns, so each key is unique within its table and
            // every _ldtD row yields exactly one result row. That row carries the _ldtD warehouse,
            // article, size, colour and total.
            foreach (var ldrAfegit in from a in _ldtD.AsEnumerable()
                                                      join b in _ldtO.AsEnumerable() on new
                                                                                      {
                                                                                          h = (string)a["almacen"],
                                                                                          i = (string)a["articulo"],
                                                                                          j = (string)a["talla"],
                                                                                          k = (string)a["color"]
                                                                                      } equals new
                                                                                      {
                                                                                          h = (string)b["almacen"],
                                                                                          i = (string)b["articulo"],
                                                                                          j = (string)b["talla"],
                                                                                          k = (string)b["color"]
                                                                                      } into joinTable4
                                                      from total in joinTable4.DefaultIfEmpty(ldrNou)
                                                      select new
                                                      {
                                                          almacen = (string)a["almacen"],
                                                          articulo = (string)a["articulo"],
                                                          talla = (string)a["talla"],
                                                          color = (string)a["color"],
                                                          total = (decimal)a["total"]
                                                      })
            {
                // Each result is copied into a new row of the rebuilt table, e.g. TOTAL 6 for the
                // line in the example above.
                System.Data.DataRow ldrRow = _dtStaticPendentServir.NewRow();
                ldrRow["ALMACEN"] = ldrAfegit.almacen;
                ldrRow["ARTICULO"] = ldrAfegit.articulo;
                ldrRow["TALLA"] = ldrAfegit.talla;
                ldrRow["COLOR"] = ldrAfegit.color;
                ldrRow["TOTAL"] = ldrAfegit.total;

                _dtStaticPendentServir.Rows.Add(ldrRow);
            }
        }
        #endregion _ConsultarPendienteServir

        #region _Consultar_Inicial
        /// <summary>
        /// _Consultar_Inicial
        /// </summary>
        private void _Consultar_Inicial()
        {
            // Reads STOCKINI rows dated within the period, summed per warehouse, article and date,
            // plus size and colour when _pwl_Color is set. It maps their columns by _TipoCalculo
            // into the INICIAL, COMPRA_INICIAL, PMCOM_INICIAL, DEPOSITO_INICIAL and DEPCOM_INICIAL
            // targets.
            System.Data.DataTable _ldtD = new System.Data.DataTable();
            string _lwc_Condicion = "";
            // The same comma-led text is appended to both the SELECT list and GROUP BY, which
            // keeps the two consistent; when empty, rows are grouped per warehouse, article and
            // date only.
            if (_pwl_Color)
            {
                _lwc_Condicion = ", C.TALLA, C.COLOR ";
            }
            // The PMS* columns weight C.PMCOM by the quantity, e.g. 4 units at PMCOM 2.5 give
            // PMSUNI 10, while PMCUNI, PMCPES and PMCCAJ are the same plain SUM(C.PMCOM2). Weight
            // mode drops articles with an empty A.PESO and boxes mode those with UNICAJA 0; both
            // date bounds are inclusive.
            DB.SQLExec(" Select C.ALMACEN, C.ARTICULO, C.FECHA, " +
                       "  Sum(C.UNIDADES) As UNIDADES, Sum(C.DEPOSITO) As DEPOSITO, Sum(C.DEPCOM) As DEPCOM, Sum(C.UNIDADES * C.PMCOM) As PMSUNI, Sum(C.PMCOM2) As PMCUNI, Sum(C.PESO) As PESO, Sum(C.P_DEPVEN) As P_DEPVEN, Sum(C.P_DEPCOM) As P_DEPCOM, Sum(C.PESO * C.PMCOM) As PMSPES, Sum(C.PMCOM2) As PMCPES, Sum(C.CAJAS) As CAJAS, Sum(C.C_DEPVEN) As C_DEPVEN, Sum(C.C_DEPCOM) As C_DEPCOM, Sum(C.CAJAS * C.PMCOM) As PMSCAJ, Sum(C.PMCOM2) As PMCCAJ " + _lwc_Condicion +
                       " From " + DB.SQLDatabase("GESTION", "STOCKINI") + " C " +
                       " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO=A.CODIGO " +
                       " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
                       (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                       (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                       " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni, 0, ' ') +
                       " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin, 0, ' ') +
                       " Group BY C.ALMACEN, C.ARTICULO, C.FECHA" + _lwc_Condicion, ref _ldtD);
            // Keys are column names of the query result and values the target names handed to
            // _Insertar_Registres; a _TipoCalculo outside the three cases leaves the map empty.
            System.Collections.Generic.Dictionary<string, string> _lerOrigenDesti = new System.Collections.Generic.Dictionary<string, string>();
            switch (_TipoCalculo)
            {
                // Weight mode reads the PESO-based columns, e.g. PESO into INICIAL and PMSPES into
                // COMPRA_INICIAL.
                case TipoCalculo.Peso:
                    _lerOrigenDesti.Add("PESO", "INICIAL");
                    _lerOrigenDesti.Add("PMSPES", "COMPRA_INICIAL");
                    _lerOrigenDesti.Add("PMCPES", "PMCOM_INICIAL");
                    _lerOrigenDesti.Add("P_DEPVEN", "DEPOSITO_INICIAL");
                    _lerOrigenDesti.Add("P_DEPCOM", "DEPCOM_INICIAL");
                    break;
                case TipoCalculo.Cajas:
                    _lerOrigenDesti.Add("CAJAS", "INICIAL");
                    _lerOrigenDesti.Add("PMSCAJ", "COMPRA_INICIAL");
                    _lerOrigenDesti.Add("PMCCAJ", "PMCOM_INICIAL");
                    _lerOrigenDesti.Add("C_DEPVEN", "DEPOSITO_INICIAL");
                    _lerOrigenDesti.Add("C_DEPCOM", "DEPCOM_INICIAL");
                    break;
                case TipoCalculo.Recalculo:
                    _lerOrigenDesti.Add("UNIDADES", "INICIAL");
                    _lerOrigenDesti.Add("PMSUNI", "COMPRA_INICIAL");
                    _lerOrigenDesti.Add("PMCUNI", "PMCOM_INICIAL");
                    _lerOrigenDesti.Add("DEPOSITO", "DEPOSITO_INICIAL");
                    _lerOrigenDesti.Add("DEPCOM", "DEPCOM_INICIAL");
                    break;
            }
            // All grouped rows go to _Insertar_Registres together with the column map chosen
            // above.
            _Insertar_Registres(_ldtD, _lerOrigenDesti);
            _lerOrigenDesti = null;
        }
        #endregion _Consultar_Inicial

        #region _Consultar_Albcom
        /// <summary>
        /// _Consultar_Albcom
        /// </summary>
        private void _Consultar_Albcom()
        {
            // Reads D_ALBCOM lines joined to their C_ALBCOM header on EMPRESA, NUMERO and
            // PROVEEDOR, dated within the period. They are summed per header warehouse, article
            // and date, plus size and colour when _pwl_Color is set.
            System.Data.DataTable _ldtD = new System.Data.DataTable();
            string _lwc_Condicion = "";
            // Comma-led text used in both the SELECT list and GROUP BY, so the two always match.
            if (_pwl_Color)
            {
                _lwc_Condicion = ", D.TALLA, D.COLOR ";
            }
            // IMPORTE prices each line by weight when its PESO is non-zero, otherwise by units:
            // PESO 2.5 at COSTE 4 gives 10, PESO 0 with 3 units at COSTE 4 gives 12. IMPORTE2 is
            // the identical expression so it can be mapped to a second target.
            DB.SQLExec(" Select C.ALMACEN, D.ARTICULO, C.FECHA, Sum(D.PESO) As PESO, " +
                        " Sum(D.CAJAS) As CAJAS, " +
                        " Sum(D.UNIDADES) As UNIDADES, " +
                        " sum((CASE WHEN D.PESO<>0 THEN D.PESO * D.COSTE ELSE D.UNIDADES * D.COSTE END)) AS IMPORTE," +
                        " sum((CASE WHEN D.PESO<>0 THEN D.PESO * D.COSTE ELSE D.UNIDADES * D.COSTE END)) AS IMPORTE2  " + _lwc_Condicion +
                        " From " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " C " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.PROVEEDOR=D.PROVEEDOR " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                        " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
                        (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                        (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                        " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni, 0, ' ') +
                        " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin, 0, ' ') +
                        " Group BY C.ALMACEN, D.ARTICULO, C.FECHA" + _lwc_Condicion, ref _ldtD);


            System.Collections.Generic.Dictionary<string, string> _lerOrigenDesti = new System.Collections.Generic.Dictionary<string, string>();

            // Only the quantity column depends on _TipoCalculo; it goes to ENTRADAS.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    _lerOrigenDesti.Add("PESO", "ENTRADAS");
                    break;
                case TipoCalculo.Cajas:
                    _lerOrigenDesti.Add("CAJAS", "ENTRADAS");
                    break;
                case TipoCalculo.Recalculo:
                    _lerOrigenDesti.Add("UNIDADES", "ENTRADAS");
                    break;
            }

            // The two amount mappings are added in every mode, so even a _TipoCalculo matching
            // none of the cases still sends COMPRA_ALBCOM and PMCOM_ALBCOM.
            _lerOrigenDesti.Add("IMPORTE", "COMPRA_ALBCOM");
            _lerOrigenDesti.Add("IMPORTE2", "PMCOM_ALBCOM");
            _Insertar_Registres(_ldtD, _lerOrigenDesti);
            _lerOrigenDesti = null;
        }
        #endregion _Consultar_Albcom

        #region _Consultar_Albaven
        /// <summary>
        /// _Consultar_Albaven
        /// </summary>
        private void _Consultar_Albaven()
        {
            // Builds one statement whose derived table DATOS unions C_ALBVEN/D_ALBVEN lines with,
            // unless _pwl_Escan_Produc is set, STOCK_ES rows of TIPO 'AV'. It then re-sums DATOS
            // per warehouse, article and date, so both sources land in one row per key.
            string _lwc_ConsultaFinal;
            System.Data.DataTable _ldtDades = new System.Data.DataTable();

            string _lwc_Condicion = "";
            string _lwc_Condicion2 = "";

            // Two forms of the size/colour columns: the D. form inside each union branch, the
            // DATOS. form in the outer SELECT and GROUP BY.
            if (_pwl_Color)
            {
                _lwc_Condicion = ", D.TALLA, D.COLOR ";
                _lwc_Condicion2 = ", DATOS.TALLA, DATOS.COLOR ";
            }



            // Two parentheses open after FROM; the first branch closes only its own, and the outer
            // one is closed at the end, after the optional UNION ALL branch.
            _lwc_ConsultaFinal = "Select DATOS.ALMACEN, DATOS.ARTICULO, DATOS.FECHA  " + _lwc_Condicion2 +
                                    ", Sum(DATOS.PESO) As PESO, " +
                                    " Sum(DATOS.CAJAS) As CAJAS, " +
                                    " Sum(DATOS.UNIDADES) As UNIDADES, " +
                                    " Sum(DATOS.IMPORTE) As IMPORTE " +
                                 " FROM ((Select C.ALMACEN, D.ARTICULO, C.FECHA, " +
                                " Sum(D.PESO) As PESO, " +
                                " Sum(D.CAJAS) As CAJAS, " +
                                " Sum(D.UNIDADES) As UNIDADES, " +
                                " Sum(D.IMPORTE) As IMPORTE " + _lwc_Condicion +
                                " From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                                " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " +
                                " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                                " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
                                        (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                                        (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                                " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni, 0, ' ') +
                                " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin, 0, ' ') +
                                " Group BY C.ALMACEN, D.ARTICULO, C.FECHA " + _lwc_Condicion + ") ";

            if (!_pwl_Escan_Produc)  // Si el stock es espejo de producción, no tenemos en cuenta los art. escandallo del grupo.
            {
                // This branch takes weight and boxes from the article in C.ARTICULO times
                // C.UNIDADES, e.g. a PESO that val turns into 0.5 with 6 units gives 3, and
                // UNICAJA 12 with 6 units gives 72. It needs a D_ALBVEN line of the same document
                // whose article equals C.origen and whose DOC is not 2, plus a warehouse present
                // in ALMACEN. Size and colour come from that line, and the columns match the first
                // branch, as UNION ALL requires.
                _lwc_ConsultaFinal = _lwc_ConsultaFinal +
                                    " UNION ALL (Select C.ALMACEN, C.ARTICULO, C.FECHA, " +
                                    " SUM(CAST([master].dbo.val(A.PESO) as decimal) * C.UNIDADES) As PESO, " +
                                    " SUM(A.UNICAJA * C.UNIDADES) As CAJAS, " +
                                    " Sum(C.UNIDADES) As UNIDADES, " +
                                    " Sum(C.IMPORTE) As IMPORTE " + _lwc_Condicion +
                                    " From " + DB.SQLDatabase("GESTION", "STOCK_ES") + " C " +
                                    " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " +
                                    " And C.origen = D.articulo " +
                                    " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO = A.CODIGO " +
                                    " Inner Join " + DB.SQLDatabase("GESTION", "ALMACEN") + " AL On C.ALMACEN = AL.CODIGO " +
                                    " Where " + _PropertiesWhere("C", "C", "A", true, true, "ALMACEN", true, true) +
                                            (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                                            (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                                            " And C.TIPO = 'AV' And D.DOC != 2 And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni, 0, ' ') +
                                    " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin, 0, ' ') +
                                    " Group BY C.ALMACEN, C.ARTICULO, C.FECHA " + _lwc_Condicion + ") ";
            }

            // Closes the outer parenthesis and groups again, so a key found in both branches is
            // summed into a single row.
            _lwc_ConsultaFinal = _lwc_ConsultaFinal + ") AS DATOS Group BY DATOS.ALMACEN, DATOS.ARTICULO, DATOS.FECHA " + _lwc_Condicion2;
            DB.SQLExec(_lwc_ConsultaFinal, ref _ldtDades);
            System.Collections.Generic.Dictionary<string, string> _lerOrigenDesti = new System.Collections.Generic.Dictionary<string, string>();
            // The quantity column goes to SALIDAS according to _TipoCalculo; IMPORTE goes to
            // VENTA_ALBVEN in every mode.
            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    _lerOrigenDesti.Add("PESO", "SALIDAS");
                    break;
                case TipoCalculo.Cajas:
                    _lerOrigenDesti.Add("CAJAS", "SALIDAS");
                    break;
                case TipoCalculo.Recalculo:
                    _lerOrigenDesti.Add("UNIDADES", "SALIDAS");
                    break;
            }
            _lerOrigenDesti.Add("IMPORTE", "VENTA_ALBVEN");
            _Insertar_Registres(_ldtDades, _lerOrigenDesti);
            _lerOrigenDesti = null;
        }

        #endregion _Consultar_Albaven

        #endregion //Fin Privats
    }
}
