/*
 * Totals pending deposit sales and deposit purchases for the period and stores them through
 * _Insertar_Registres. Each query method builds one SQL text with UNION ALL subqueries. An outer
 * grouping folds those subqueries into one row per ALMACEN, ARTICULO and FECHA, plus TALLA and
 * COLOR when _pwl_Color is set. The method then maps the result columns to destination names
 * according to _TipoCalculo and passes the table and map on. TieneModelos is a small guard that
 * reads Montaje._TieneModelos only when _lSeries is set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.db;
using brinoria.interficies;
using brinoria.serie;

namespace velnetor
{
    public partial class Stock: IStock
    {
        /// <summary>
        /// Sales side: combines up to three grouped subqueries into a derived table DATOS, then
        /// sums them again so each key gets one net row.
        /// </summary>
        private void _Consultar_Depositos_Venta()
        {
            string sSQL;
            
            DataTable trData = new DataTable();
            // sColor adds size and colour to the inner subqueries under alias D, and sColor2 adds
            // the same columns to the outer query under alias DATOS. Both must change together, or
            // the outer select and grouping will not match the inner columns. When both are empty,
            // the key is just warehouse, article and date.
            string sColor = "";
            string sColor2 = "";
            if (_pwl_Color)
            {
                sColor = ", D.TALLA, D.COLOR ";
                sColor2 = ", DATOS.TALLA, DATOS.COLOR ";
            }


            // Quantities are still pending: a line with 10 UNIDADES and 4 SERVIDAS contributes 6.
            // In Peso mode, articles with an empty PESO are dropped. In Cajas mode, articles with
            // UNICAJA 0 are dropped.
            sSQL = "Select DATOS.ALMACEN, DATOS.ARTICULO, DATOS.FECHA" + sColor2 + ", Sum(DATOS.PESO) As PESO,  " +
                   "Sum(DATOS.CAJAS) As CAJAS,  " +
                   "Sum(DATOS.UNIDADES) As UNIDADES, " +
                   "Sum(DATOS.IMPORTE) As IMPORTE " +
                   " FROM ((" +
                   " Select C.ALMACEN, D.ARTICULO, C.FECHA, Sum(D.PESO) As PESO, Sum(D.CAJAS-D.CAJASERV) As CAJAS,  " +
                   "Sum(D.UNIDADES-D.SERVIDAS) As UNIDADES, Sum(D.IMPORTE) As IMPORTE " + sColor + " From " + DB.SQLDatabase("GESTION", "C_ALBDEP") + " C " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " +
                   " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                   " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
                   (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                   (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                   " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) +
                   " Group BY C.ALMACEN, D.ARTICULO, C.FECHA" + sColor + ") ";
            // In weight mode, the weight of sales delivery lines with DOC = 2 is summed negated,
            // so the outer SUM nets it out. For example, 50 kg on deposit and 20 kg on such lines
            // gives 30. The zero literals keep this branch's column list the same as the first
            // subquery's, which UNION ALL needs.
            if(_TipoCalculo == TipoCalculo.Peso)
            {
                sSQL += " UNION ALL (Select C.ALMACEN, D.ARTICULO, C.FECHA,  Sum(D.PESO)*(-1) As PESO,  " +
                        "0000000000.0000 As CAJAS,  " +
                        "0000000000.0000 As UNIDADES, 0000000000.0000 As IMPORTE " + sColor +
                        " From " + DB.SQLDatabase("GESTION", "C_ALBVEN") + " C " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                        " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
                        (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                        (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                        " And D.DOC = 2" +
                        " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) +
                        " Group BY C.ALMACEN, D.ARTICULO, C.FECHA" + sColor + ") ";
            }

            // Unless _pwl_Escan_Produc is set, adds STOCK_ES movements of TIPO 'DV' whose origen
            // matches a deposit line's article. Weight is A.PESO converted through
            // [master].dbo.val times units, so 2.5 and 4 units gives 10. Boxes are UNICAJA times
            // units. The inner join to ALMACEN drops movements whose warehouse has no row there.
            if (!_pwl_Escan_Produc)
            {
                //Albaranes de despiece
                sSQL += " UNION ALL (Select C.ALMACEN, C.ARTICULO, C.FECHA, " +
                        "SUM(CAST([master].dbo.val(A.PESO) as decimal(14,4)) * C.UNIDADES) As PESO, " +
                        "SUM(A.UNICAJA * C.UNIDADES) As CAJAS, " + 
                        "Sum(C.UNIDADES) As UNIDADES, Sum(C.IMPORTE) As IMPORTE " + sColor + " From " + DB.SQLDatabase("GESTION", "STOCK_ES") + " C " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBDEP") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.LETRA=D.LETRA " + 
                        " And C.origen = D.articulo " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On C.ARTICULO = A.CODIGO " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "ALMACEN") + " AL On C.ALMACEN = AL.CODIGO " +
                        " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
                        (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                        (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                        " And C.TIPO = 'DV'" +
                        " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) +
                        " Group BY C.ALMACEN, C.ARTICULO, C.FECHA" + sColor + ") ";
            }

            // Closes the derived table opened by "FROM ((" and regroups all branches by the outer
            // key.
            sSQL += ") AS DATOS Group BY DATOS.ALMACEN, DATOS.ARTICULO, DATOS.FECHA " + sColor2;

            DB.SQLExec(sSQL, ref trData, 0, false);

            // cmpOrigen maps a result column to a destination name. Only the measure that matches
            // _TipoCalculo is mapped, and other modes add none. IMPORTE is always mapped.
            Dictionary<string, string> cmpOrigen = new Dictionary<string, string>();

            switch(_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    cmpOrigen.Add("PESO", "DEPOSITO_VENTA");
                    break;
                case TipoCalculo.Cajas:
                    cmpOrigen.Add("CAJAS", "DEPOSITO_VENTA");
                    break;
                case TipoCalculo.Recalculo:
                    cmpOrigen.Add("UNIDADES", "DEPOSITO_VENTA");
                    break;
            }
            
            cmpOrigen.Add("IMPORTE", "VENTA_DEPO");
                                               
            // trData and the column map go together to _Insertar_Registres, which does the
            // storing.
            _Insertar_Registres(trData, cmpOrigen, false);

            cmpOrigen = null;
        }

        /// <summary>
        /// Purchase side: same shape as the sales query, built over C_DEPCOM and D_DEPCOM, but with
        /// no third subquery. Header and lines are joined on EMPRESA and NUMERO only. It also
        /// returns IMPORTE2, which equals IMPORTE in the deposit branch.
        /// </summary>
        private void _Consultar_Depositos_Compra()
        {
            string sSQL;
            DataTable trData = new DataTable();
            string sColor = "";
            string sColor2 = "";
            if (_pwl_Color)
            {
                sColor = ", D.TALLA, D.COLOR ";
                sColor2 = ", DATOS.TALLA, DATOS.COLOR ";
            }


            sSQL = "Select DATOS.ALMACEN, DATOS.ARTICULO, DATOS.FECHA" + sColor2 + ", Sum(DATOS.PESO) As PESO,  " +
                     "Sum(DATOS.CAJAS) As CAJAS,  " +
                     "Sum(DATOS.UNIDADES) As UNIDADES, " +
                     "Sum(DATOS.IMPORTE) As IMPORTE, Sum(DATOS.IMPORTE2) As IMPORTE2 " +
                    " FROM " +
                    " (" +
                    "(Select C.ALMACEN, D.ARTICULO, C.FECHA, Sum(D.PESO) As PESO,  Sum(D.CAJAS-D.CAJASERV) As CAJAS,  " +
                     "Sum(D.UNIDADES-D.SERVIDAS) As UNIDADES, Sum(D.IMPORTE) As IMPORTE, Sum(D.IMPORTE) As IMPORTE2 " + sColor + " From " + DB.SQLDatabase("GESTION", "C_DEPCOM") + " C " +
                    " Inner Join " + DB.SQLDatabase("GESTION", "D_DEPCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO " +
                    " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                    " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
                    (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                    (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                    " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) +
                    " Group BY C.ALMACEN, D.ARTICULO, C.FECHA" + sColor + ") ";
            // In weight mode, the weight of purchase delivery lines with DOC = 3 is subtracted.
            // Here header and lines are also joined on PROVEEDOR.
            if (_TipoCalculo == TipoCalculo.Peso)
            {
                // IMPORTE2 is 0.00 in this branch, so the summed IMPORTE2 comes only from the
                // deposit lines.
                sSQL += " UNION ALL " +
                    " (Select C.ALMACEN, D.ARTICULO, C.FECHA, Sum(D.PESO)*(-1) As PESO,  " +
                     "0000000000.0000 As CAJAS,  " +
                     "0000000000.0000 As UNIDADES, 0000000000.0000 As IMPORTE, 0.00 As IMPORTE2 " + sColor + " From " + DB.SQLDatabase("GESTION", "C_ALBCOM") + " C " +
                     " Inner Join " + DB.SQLDatabase("GESTION", "D_ALBCOM") + " D On C.EMPRESA=D.EMPRESA And C.NUMERO=D.NUMERO And C.PROVEEDOR=D.PROVEEDOR " +
                     " Inner Join " + DB.SQLDatabase("GESTION", "ARTICULO") + " A On D.ARTICULO=A.CODIGO " +
                     " Where " + _PropertiesWhere("C", "D", "A", true, true, "ALMACEN", true, true) +
                     (_TipoCalculo == TipoCalculo.Peso ? " And A.PESO != '' " : "") +
                     (_TipoCalculo == TipoCalculo.Cajas ? " And A.UNICAJA != 0 " : "") +
                     " And D.DOC = 3" +
                     " And C.FECHA >= " + DB.SQLString(_pwd_PeriodoIni) + " And  C.FECHA <= " + DB.SQLString(_pwd_PeriodoFin) +
                     " Group BY C.ALMACEN, D.ARTICULO, C.FECHA" + sColor + ") ";
            }

            // With only the one or two purchase branches, the derived table closes here and is
            // regrouped like the sales query.
            sSQL += ") AS DATOS Group BY DATOS.ALMACEN, DATOS.ARTICULO, DATOS.FECHA " + sColor2;

            DB.SQLExec(sSQL, ref trData, 0, false);

            // Keys added here are distinct in every branch, so Dictionary.Add never meets a
            // duplicate key.
            Dictionary<string, string> cmpOrigen = new Dictionary<string, string>();

            switch (_TipoCalculo)
            {
                case TipoCalculo.Peso:
                    cmpOrigen.Add("PESO", "DEPCOM_COMPRA");
                    break;
                case TipoCalculo.Cajas:
                    cmpOrigen.Add("CAJAS", "DEPCOM_COMPRA");
                    break;
                case TipoCalculo.Recalculo:
                    cmpOrigen.Add("UNIDADES", "DEPCOM_COMPRA");
                    break;
            }

            // Both amount columns are always mapped, each to its own destination name, whatever
            // _TipoCalculo is.
            cmpOrigen.Add("IMPORTE", "COMPRA_DEPO");
            cmpOrigen.Add("IMPORTE2", "PMCOM_DEPO");

            _Insertar_Registres(trData, cmpOrigen, false);

            cmpOrigen = null;
        }


        /// <summary>
        /// Returns false without reading Montaje when _lSeries is off. Otherwise it converts
        /// Montaje._TieneModelos with Convert.ToBoolean.
        /// </summary>
        private bool TieneModelos()
        {
            if (!_lSeries) { return false; }
            return Convert.ToBoolean(Montaje._TieneModelos);
        }

    }


}
