/*
 * Builds a lot ledger: each private method queries one kind of lot movement, joins it to its
 * document-detail table and returns rows that share one column layout. Every query is restricted
 * by `_EmpStock` and by the caller's `tcWhere` fragment. Most also take the inclusive
 * `_dDataIni`..`_dDataFin` range, while deposit rows are selected by their transfer state and
 * `_cPeriodo`. Each query maps signed `unidades` and `peso` into non-negative in/out columns
 * (`unient`, `unisal`, `pesoent`, `pesosal`) by the movement's direction.
 * `_Cuenta_Corriente_Lotes_Acumular` merges each result into the shared `_oDataTable` and re-sorts
 * it, so the table keeps growing until something resets it to null.
 */
namespace brinoria.lote.Clases
{
    public partial class Lote : brinoria.ewbase.ewMante, brinoria.interficies.IOperacionesExtendidas, brinoria.interficies.IArticulosExtendidos
    {
        /// <summary>
        /// Purchase delivery-note lot rows, typed 'AC' with order key '02' and treated as incoming:
        /// a positive quantity counts as an entry and a negative one as an exit.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltalbco(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            // The zero and `space(n)` literals give every query here the same columns, so the
            // tables can be unioned. For example, units 10, doc 3, a non-empty `asi` and a linked
            // deposit line dated on or before `_dDataFin` give unient 10 and unisal 10. Units -4
            // give unient 0 and unisal 4. The same rules apply to `peso`.
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'AC' as tipo, '02' as orden, lt.numero, lt.letra, lt.proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, d.doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN d.doc=3 and lt.asi != '' and lt.unidades>0 AND lt2.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " THEN lt.unidades ELSE 0000000000.000000 END) + (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unisal, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN d.doc=3 and lt.asi != '' and lt.peso>0 AND lt2.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " THEN lt.peso ELSE 0000000000.000000 END) + (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.proveedor=d.proveedor and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltalbco"), brinoria.db.DB.SQLDatabase("GESTION", "D_ALBCOM"));

            // LEFT JOIN, so lines without a matching deposit row are kept. For those rows
            // `lt2.fecha` is NULL, the `lt2.fecha <= _dDataFin` test is not true, and the extra
            // exit term falls to its ELSE value of 0.
            lcSql += " LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "ltdepco") + " lt2 ON lt.ASI = lt2.ASI AND lt.EMPRESA = lt2.EMPRESA and d.DOC_NUM = lt2.NUMERO and d.DOC = 3 and d.DOC_LIN = lt2.LINIA ";

            // The caller's fragment is appended right after the `_EmpStock` condition with no
            // separator. Clauses added inside these methods use a leading " AND ", and the
            // fragment has to join the same way.
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            // Both ends of the range are inclusive. `SQLString` turns each date into the literal
            // embedded in the SQL text.
            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Lot rows of returned purchase notes, typed 'AR' with order '03'. These use the outgoing
        /// convention: a positive quantity goes to `unisal`/`pesosal`, and a negative one goes,
        /// negated, to `unient`/`pesoent`. For example, units 5 give unisal 5, and units -3 give
        /// unient 3. `letra`, `proveedor` and `doc` are blank or zero because no column feeds them.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltalbre(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'AR' as tipo, '03' as orden, lt.numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unient, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unisal, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesoent, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltalbre"), brinoria.db.DB.SQLDatabase("GESTION", "D_ALBARE"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Incoming side of warehouse transfers, typed 'ET' with order '04'. It reads the same
        /// `ltalbtr` rows as `_Cuenta_Corriente_Lotes_Ltalbtr_Salidas`, but reports the destination
        /// warehouse and location.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltalbtr_Entradas(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();
            // A caller's warehouse filter is redirected to the destination column by plain text
            // substitution. `string.Replace` is case-sensitive and rewrites every occurrence of
            // "almacen" anywhere in the fragment.
            tcWhere = tcWhere.Replace("almacen", "almdest");
            // `almdest`/`ubidest` are aliased to `almacen`/`ubica` so the rows line up with the
            // other sources. A positive quantity counts as an entry.
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'ET' as tipo, '04' as orden, lt.numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almdest as almacen, lt.caducidad, space(15) as documento, lt.ubidest as ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unisal, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltalbtr"), brinoria.db.DB.SQLDatabase("GESTION", "D_ALBATR"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;
            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Lot rows of production headers, typed 'PC' with order '05' and treated as incoming. The
        /// join matches only `empresa` and `numero`.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltcprod(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            // Only finished (`acabado = 1`) header rows count. The clause is added to the caller's
            // fragment, so it applies to every call.
            tcWhere += " AND lt.acabado = 1 ";
            // `linia` is fixed at 1 for these rows because the header join has no line key. As a
            // result, `linia` never separates two of them in the final sort.
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'PC' as tipo, '05' as orden, lt.numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, 1 AS linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unisal, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero ", brinoria.db.DB.SQLDatabase("LOTES", "ltcprod"), brinoria.db.DB.SQLDatabase("GESTION", "C_PROD"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Lot rows of `ltdtran` joined to `D_TRANS`, typed 'DT' with order '06' and treated as
        /// incoming.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltdtran(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'DT' as tipo, '06' as orden, lt.numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unisal, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesosal ";
            // The detail table names its line column `linea`, not `linia`.
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.linia=d.linea ", brinoria.db.DB.SQLDatabase("LOTES", "ltdtran"), brinoria.db.DB.SQLDatabase("GESTION", "D_TRANS"));

            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Purchase-deposit lot rows, typed 'DC' with order '07' and treated as incoming. Unlike
        /// most queries here it applies no date range, and it returns the row's real `traspas`
        /// value instead of 0.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltdepco(string tcWhere)
        {
            string lcSql;
            lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'DC' as tipo, '07' as orden, lt.numero, space(2) as letra, lt.proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, lt.traspas, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unisal, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.proveedor=d.proveedor and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltdepco"), brinoria.db.DB.SQLDatabase("GESTION", "D_DEPCOM"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            // Keeps rows with `traspas = 0`, and rows with `traspas > 0` whose `tfecha` is still
            // NULL. Rows with a negative `traspas` are excluded here and in the `_Trasp` variant.
            lcSql += " AND (lt.traspas = 0 OR (lt.traspas > 0 and (lt.tfecha) is null)) ";

            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);
            return ldtTabla;
        }

        /// <summary>
        /// Same columns, type and order key as `_Cuenta_Corriente_Lotes_Ltdepco`, but for the
        /// `traspas &gt; 0` rows that the other method leaves out.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltdepco_Trasp(string tcWhere)
        {
            string lcSql;
            lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'DC' as tipo, '07' as orden, lt.numero, space(2) as letra, lt.proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, lt.traspas, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unisal, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.proveedor=d.proveedor and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltdepco"), brinoria.db.DB.SQLDatabase("GESTION", "D_DEPCOM"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            // Takes only rows with a non-null `tfecha` whose year equals `_cPeriodo`. Together
            // with `_Cuenta_Corriente_Lotes_Ltdepco` this covers a `traspas > 0` row once at most.
            // A row with a `tfecha` in another year appears in neither.
            lcSql += " AND lt.traspas > 0 and (lt.tfecha) is not null and YEAR(lt.tfecha) = " + brinoria.db.DB.SQLString(this._cPeriodo);

            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);
            return ldtTabla;
        }

        /// <summary>
        /// Sales delivery-note lot rows, typed 'AV' with order '08' and treated as outgoing. The
        /// `proveedor` column carries the document's `cliente`.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltalbve(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            // The outgoing mirror of the purchase rule. For example, units 6, doc 2, a non-empty
            // `asi` and a linked deposit line dated on or before `_dDataFin` give unisal 6 and
            // unient 6. Without that link, unient stays 0, or equals the negated quantity when
            // units are negative.
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'AV' as tipo, '08' as orden, lt.numero, lt.letra, d.cliente as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, d.doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) + (CASE WHEN lt.unidades>0 and d.doc=2 and lt.asi != '' AND lt2.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unisal, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) + (CASE WHEN lt.peso>0 and d.doc=2 and lt.asi != '' AND lt2.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.letra=d.letra and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltalbve"), brinoria.db.DB.SQLDatabase("GESTION", "D_ALBVEN"));
            // The deposit row is matched by `DOC_NUM` against `lt2.NUMERO + lt2.LETRA`, and only
            // when `DOC = 2`. An unmatched line gets a NULL `lt2.fecha`, so the extra entry term
            // stays 0.
            lcSql += " LEFT JOIN " + brinoria.db.DB.SQLDatabase("LOTES", "ltdepve") + " lt2 ON lt.ASI = lt2.ASI AND lt.EMPRESA = lt2.EMPRESA and d.DOC_NUM = lt2.NUMERO + lt2.LETRA and d.DOC = 2 and d.DOC_LIN = lt2.LINIA ";

            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Outgoing side of warehouse transfers, typed 'AT' with order '09'. It reports the origin
        /// warehouse and location, so a single transfer line appears once as 'ET' and once as 'AT'.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltalbtr_Salidas(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();
            // Redirects the caller's warehouse filter to the origin column, with the same
            // case-sensitive, replace-everything substitution as the incoming side.
            tcWhere = tcWhere.Replace("almacen", "almorig");
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'AT' as tipo, '09' as orden, lt.numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almorig as almacen, lt.caducidad, space(15) as documento, lt.ubiorig as ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unient, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unisal, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesoent, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltalbtr"), brinoria.db.DB.SQLDatabase("GESTION", "D_ALBATR"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Lot rows of production lines, typed 'PD' with order '10' and treated as outgoing. A
        /// positive quantity counts as an exit.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltdprod(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            // When the lot configuration's `_Consumir` flag converts to false, only finished lines
            // are read. Otherwise unfinished production lines are included too.
            if (!System.Convert.ToBoolean(this._oLotesConfig._Consumir))
            {
                tcWhere += " AND lt.acabado = 1 ";
            }
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'PD' as tipo, '10' as orden, lt.numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unient, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unisal, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesoent, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero AND lt.linia = d.linea ", brinoria.db.DB.SQLDatabase("LOTES", "ltdprod"), brinoria.db.DB.SQLDatabase("GESTION", "D_PROD"));

            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Lot rows of `ltctran` joined to `C_TRANS` on company, number and line, typed 'CT' with
        /// order '11' and treated as outgoing.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltctran(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'CT' as tipo, '11' as orden, lt.numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unient, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unisal, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesoent, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero AND lt.linia = d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltctran"), brinoria.db.DB.SQLDatabase("GESTION", "C_TRANS"));

            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Sales-deposit lot rows, typed 'DV' with order '12' and treated as outgoing. There is no
        /// date range, the real `traspas` is returned, and `cliente` is reported as `proveedor`.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltdepve(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'DV' as tipo, '12' as orden, lt.numero, lt.letra, d.cliente as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, lt.traspas, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unient, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unisal, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesoent, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.letra=d.letra and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltdepve"), brinoria.db.DB.SQLDatabase("GESTION", "D_ALBDEP"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere + " ";

            // The same transfer-state split as the purchase deposits: untransferred rows, plus
            // transferred rows with no `tfecha`.
            lcSql += " AND (lt.traspas = 0 OR (lt.traspas > 0 and (lt.tfecha) is null)) ";

            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);
            return ldtTabla;
        }

        /// <summary>
        /// Same columns, type and order key as `_Cuenta_Corriente_Lotes_Ltdepve`, limited to
        /// transferred rows.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltdepve_Trasp(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'DV' as tipo, '12' as orden, lt.numero, lt.letra, d.cliente as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, space(15) as documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, lt.traspas, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unient, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unisal, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesoent, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesosal ";
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.numero=d.numero and lt.letra=d.letra and lt.linia=d.linia ", brinoria.db.DB.SQLDatabase("LOTES", "ltdepve"), brinoria.db.DB.SQLDatabase("GESTION", "D_ALBDEP"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere + " ";
            // Requires a non-null `tfecha` whose year equals `_cPeriodo`. The condition is the
            // complement of the one in `_Cuenta_Corriente_Lotes_Ltdepve` for positive `traspas`,
            // apart from rows dated in other years.
            lcSql += " AND lt.traspas > 0 and (lt.tfecha) is not null and YEAR(lt.tfecha) = " + brinoria.db.DB.SQLString(this._cPeriodo);
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);
            return ldtTabla;
        }

        /// <summary>
        /// Stock regularisation lot rows, typed 'R' with order '13' and treated as incoming. A
        /// positive quantity raises stock and a negative one counts as an exit.
        /// </summary>
        private System.Data.DataTable _Cuenta_Corriente_Lotes_Ltregul(string tcWhere)
        {
            string lcSql = string.Empty;
            System.Data.DataTable ldtTabla = new System.Data.DataTable();

            // There is no document number, so `numero` is the first 10 characters of `documento`.
            // This is the only query here that fills `documento` instead of leaving it blank.
            lcSql = " SELECT lt.fecha, lt.fecha as fechadoc, lt.unidades, 'R' as tipo, '13' as orden, left(lt.documento,10) as numero, space(2) as letra, space(8) as proveedor, 0000000000.0000 as total,0000000000.0000 as totalpeso, lt.empresa, lt.lote, lt.articulo, lt.almacen, lt.caducidad, lt.documento, lt.ubica, lt.peso, lt.talla, lt.color, 0 as doc, lt.asi, lt.fecha2, lt.linia, 0 AS traspas, (CASE WHEN lt.unidades>0 THEN lt.unidades ELSE 0000000000.000000 END) AS unient, (CASE WHEN lt.unidades>0 THEN 0000000000.000000 ELSE lt.unidades*(-1) END) AS unisal, (CASE WHEN lt.peso>0 THEN lt.peso ELSE 0000000000.000000 END) AS pesoent, (CASE WHEN lt.peso>0 THEN 0000000000.000000 ELSE lt.peso*(-1) END) AS pesosal ";
            // A regularisation line is identified by company, warehouse, document, line and date
            // together, so the join also matches on `fecha`.
            lcSql += string.Format(" FROM {0} lt INNER JOIN {1} d ON lt.empresa=d.empresa and lt.almacen=d.almacen and lt.documento=d.documento and lt.linia=d.linia and lt.fecha=d.fecha ", brinoria.db.DB.SQLDatabase("LOTES", "ltregul"), brinoria.db.DB.SQLDatabase("GESTION", "REGULARI"));
            lcSql += " WHERE " + this._EmpStock("lt.Empresa") + tcWhere;

            lcSql += " AND lt.fecha >= " + brinoria.db.DB.SQLString(_dDataIni) + " AND lt.fecha <= " + brinoria.db.DB.SQLString(_dDataFin) + " ";
            brinoria.db.DB.SQLExec(lcSql, ref ldtTabla);

            return ldtTabla;
        }

        /// <summary>
        /// Merges one query result into `_oDataTable` and keeps it in ledger order. A null argument
        /// is ignored. The first non-null table, even an empty one, becomes a copy and is sorted.
        /// Later tables are unioned only when they have rows, and the union is followed by a fresh
        /// sort.
        /// </summary>
        private void _Cuenta_Corriente_Lotes_Acumular(System.Data.DataTable tdtDataTable)
        {
            bool lbSort;

            lbSort = false;
            if ((tdtDataTable != null))
            {
                if ((this._oDataTable == null))
                {
                    this._oDataTable = tdtDataTable.Copy();
                    lbSort = true;
                }
                else
                {
                    if (tdtDataTable.Rows.Count > 0)
                    {
                        brinoria.db.DBfunctions.SQLUnionDatatable(ref this._oDataTable, tdtDataTable);
                        lbSort = true;
                    }
                }
                if (lbSort)
                {
                    // The sort key puts `fecha` first, then the two-digit `orden` string. On one
                    // date, for example, an 'AC' row ('02') lists before an 'AV' row ('08') and
                    // before an 'R' row ('13'). The two-digit strings sort as text in the same
                    // order as their numbers.
                    this._oDataTable.DefaultView.Sort = "fecha ASC, orden ASC, numero ASC, linia ASC, traspas ASC ";
                    // `ToTable` builds a new table in the view's order. That new table replaces
                    // `_oDataTable`, so the sorted order persists in the table itself.
                    this._oDataTable = this._oDataTable.DefaultView.ToTable();
                }
            }
        }
    }
}
