/*
 * Loads one company's periods into Periodo items, together with each period's liquidated flag and
 * entry reference. When _bEjercicioPartido is set, it reads a single COMUNES table that holds
 * every year; otherwise it joins a GESTION table with LLIS_PER. _CrearEstructura picks the source
 * and registers the two extra columns. _Load then runs _GetSQL, fills _Items and copies both
 * fields onto each item before the base load runs.
 */
using System;
using brinoria.db;
using brinoria.global ;
using brinoria.ewbase;
using System.Data;

namespace brinoria.contabilidad.Clases
    {
    public class PeriodosIva : PeriodosBase
        {
        public override string _TablaRel
            {
            get
                {
                return "LLIS_PER";
                }
            }
        protected override void _CrearEstructura()
            {
            // Only the COMUNES table carries rows for several years, so only that query selects
            // and orders by EJERCICIO.
            _DataBase = _bEjercicioPartido ? "COMUNES" : "GESTION";
            _Tabla = _bEjercicioPartido ? "DATA_IV2" : "DATA_IVA";
            base._CrearEstructura();

            // The title comes from the global wc_iva variable, so a value of "iva" gives "Liq. IVA
            // " with its trailing space.
            string lc_titleLiquidado = String.Format("Liq. {0} ",Convert.ToString(EW_GLOBAL._GetVariable("wc_iva")).ToUpper());
            base._AddCampoTRel("_Liquidado", "LIQUIDADO", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No , ewCampoTRel.Editable.No, lc_titleLiquidado, gridColumnsTypes.Lógico);
            base._AddCampoTRel("_Asi", "ASI_IVA", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No , "", gridColumnsTypes.Texto);
            }
        public override void _Load()
            {
            DataTable ldt_Datos;
            int c_rec = 0;
            ldt_Datos = _LoadItems(_GetSQL(), "PERIODO");

            // Rows are paired with items by position, so _Items must keep the query's row order.
            // c_rec advances only on the second read, so both fields come from the same row.
            foreach (Periodo lo_Periodo in _Items)
                {
                lo_Periodo._Liquidado = Convert.ToBoolean(ldt_Datos.Rows[c_rec]["LIQUIDADO"]);
                lo_Periodo._Asi = Convert.ToString(ldt_Datos.Rows[c_rec++]["ASI_IVA"]);
                // The non-split query returns no EJERCICIO column, so each item takes the
                // collection's year.
                if (!_bEjercicioPartido) lo_Periodo._Ejercicio = _Ejercicio;
                }

            base._Load();
            }
        protected override string _GetSQL()
            {
            string lc_SQL;
            // Doubling quotes keeps the company code inside its SQL literal; for example, A'B
            // becomes A''B.
            string lc_Empresa = Convert.ToString(_Empresa).Replace("'", "''");
            if (_bEjercicioPartido)
                {
                // Here the data table holds the liquidation fields itself, and rows with EJERCICIO
                // 0 or below are left out.
                lc_SQL = string.Format("SELECT d.EJERCICIO, d.PERIODO, d.REPER, d.SOPOR, d.LIQUIDADO, d.LIQUI_RET, d.ASI_IVA, d.EMPRESA FROM {0} d WHERE " +
                                                                              " d.EJERCICIO > 0 AND d.EMPRESA = '{1}' ORDER BY d.EJERCICIO, d.PERIODO ",
                                       DB.SQLDatabase(_DataBase,_Tabla), lc_Empresa);
                }
            else
                {
                // The liquidation fields come from _TablaRel, joined on company and period, and
                // the inner join drops periods that have no row there.
                lc_SQL = string.Format("SELECT d.PERIODO, d.REPER, d.SOPOR, l.LIQUIDADO, l.LIQUI_RET, l.ASI_IVA, d.EMPRESA FROM {0} d INNER JOIN {1} l ON d.EMPRESA = l.EMPRESA AND d.PERIODO = l.PERIODO WHERE l.EMPRESA = '{2}' ORDER BY d.PERIODO ",
                                        DB.SQLDatabase(_DataBase,_Tabla), DB.SQLDatabase("GESTION", _TablaRel), lc_Empresa);
                }

            return lc_SQL;
            }
        public PeriodosIva(string tcCodigoEmpresa)
            : base(tcCodigoEmpresa)
            {
            }
        }
    }
