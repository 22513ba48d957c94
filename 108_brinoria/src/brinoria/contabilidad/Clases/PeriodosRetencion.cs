/*
 * Loads one company's withholding periods into Periodo items, together with each period's
 * LIQUI_RET flag and entry reference. The _bEjercicioPartido flag chooses between a single COMUNES
 * table that spans years and a GESTION table joined with LLIS_RET. _CrearEstructura sets the
 * source and adds the two columns. _Load runs _GetSQL, fills _Items and copies the columns onto
 * each item before calling the base load.
 */
using System;
using brinoria.db;
using brinoria.global ;
using brinoria.ewbase;
using System.Data;

namespace brinoria.contabilidad.Clases
    {
    public class PeriodosRetencion : PeriodosBase
        {
        public override string _TablaRel
            {
            get
                {
                return "LLIS_RET";
                }
            }
        protected override void _CrearEstructura()
            {
            _DataBase = _bEjercicioPartido ? "COMUNES" : "GESTION";
            // This choice has to be made before base._CrearEstructura, which runs right after it
            // and receives these values.
            _Tabla = _bEjercicioPartido ? "DATA_RE2" : "DATA_RET";
            base._CrearEstructura();

            string lc_titleLiquidado = string.Format("Liq. Ret. ");
            base._AddCampoTRel("_Liquidado", "LIQUI_RET", ewCampoTRel.Visible.Si, ewCampoTRel.Updatable.No , ewCampoTRel.Editable.No, lc_titleLiquidado, gridColumnsTypes.Lógico);
            base._AddCampoTRel("_Asi", "ASI_RET", ewCampoTRel.Visible.No, ewCampoTRel.Updatable.No, ewCampoTRel.Editable.No , "", gridColumnsTypes.Texto);
            }
        public override void _Load()
            {
            DataTable ldt_Datos;
            int c_rec = 0;
            ldt_Datos = _LoadItems(_GetSQL(), "PERIODO");

            // Each item reads the row at its own index, so the item order must match the ORDER BY
            // of the query. The counter moves forward only after ASI_RET is read.
            foreach (Periodo lo_Periodo in _Items)
                {
                lo_Periodo._Liquidado = Convert.ToBoolean(ldt_Datos.Rows[c_rec]["LIQUI_RET"]);
                lo_Periodo._Asi = Convert.ToString(ldt_Datos.Rows[c_rec++]["ASI_RET"]);
                // Without split years the SELECT has no EJERCICIO, so the collection's year is
                // copied in.
                if (!_bEjercicioPartido) lo_Periodo._Ejercicio = _Ejercicio;
                }

            base._Load();
            }
        protected override string _GetSQL()
            {
            string lc_SQL;
            // Quotes are doubled so the company code stays inside its quoted SQL literal.
            string lc_Empresa = Convert.ToString(_Empresa).Replace("'", "''");
            if (_bEjercicioPartido)
                {
                // This query applies no EJERCICIO filter, so it returns every year stored for the
                // company.
                lc_SQL = string.Format("SELECT d.EJERCICIO, d.PERIODO, d.REPER, d.SOPOR, d.LIQUI_RET, d.ASI_RET, d.EMPRESA FROM {0} d WHERE " +
                                                                              "d.EMPRESA = '{1}' ORDER BY d.EJERCICIO, d.PERIODO ",
                                       DB.SQLDatabase(_DataBase,_Tabla), lc_Empresa);
                }
            else
                {
                // The flag and entry columns are read from LLIS_RET, and periods that have no
                // matching row there are excluded by the inner join.
                lc_SQL = string.Format("SELECT d.PERIODO, d.REPER, d.SOPOR, l.LIQUI_RET , d.EMPRESA, l.ASI_RET FROM {0} d INNER JOIN {1} l ON d.EMPRESA = l.EMPRESA AND d.PERIODO = l.PERIODO WHERE l.EMPRESA = '{2}' ORDER BY d.PERIODO ",
                                        DB.SQLDatabase(_DataBase,_Tabla), DB.SQLDatabase("GESTION", _TablaRel), lc_Empresa);
                }

            return lc_SQL;
            }
        public PeriodosRetencion(string tcCodigoEmpresa)
            : base(tcCodigoEmpresa)
            {
            }
        }
    }
