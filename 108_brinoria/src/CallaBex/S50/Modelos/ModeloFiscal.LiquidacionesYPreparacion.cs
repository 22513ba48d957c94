using Newtonsoft.Json;
using CallaBex.S50.Modelos;
using CallaBex.S50.Modelos.Interficies;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.Modelos
{
    public partial class ModeloFiscal : CallaBex.S50.Modelos.Interficies.IModeloFiscal, IDisposable
    {

        /// <summary>
        /// Se cargan líneas con IVA y tipo NOSUJETO
        /// </summary>
        /// <returns></returns>
        protected virtual bool _DevengadoNoSujeto()
        {
            string _cSQL = "";
            DataTable _detexen = new DataTable();

	        // The 75 and 4 space strings stand in for a NULL original invoice and its exercise.
	        // MAX is used on non-grouped columns so each invoice, account and VAT type gives one
	        // row. The anual flag is true when the line's settlement period is not the current
	        // period.
	        _cSQL=@"SELECT 'EXEN_DEV' As t_registro," + "'       ' AS tipo_conf" +  ", i.empresa, i.cuenta, i.factura AS numfra, i.tipo_iva, " + // Datos básicos comunes
                    "MAX(i.importe) AS bimpo, 0 AS porcen_iva ,0 AS iva, 0 AS porcen_rec, 0 AS recargo, " +  // Datos situados en no sujetas
                    "MAX(cli.cif) AS cif, MAX(cli.nombre) AS nombre,  MAX(ie.cif) As cifiva, MAX(ie.nombre) AS nombreiva, " +           // Datos de la factura/empresa/rectificativa
                    DB.SQLBit("ie.comunitari") + " AS comunitari, MAX( " + DB.SQLNvl("cli.comunitari", DB.SQLFalse()) + ") AS comunita_c, " + DB.SQLFalse() + " AS devolucion," + DB.SQLFalse() + " AS tratamientonacional, " +
                    DB.SQLTrue() + " AS devengado," + DB.SQLFalse() + " AS isp," + DB.SQLTrue() + " AS nosujeta," +
                    DB.SQLBit("t.inmovil") + " AS servicio," + DB.SQLBit("t.b_inv") + " AS bien_inv, MAX(t.tipo_imp) AS tipo_imp, MAX(ti.descrip) AS d_impuesto," +    //datos de tipos Iva
                    DB.SQLBit("t.igic_impli") + " AS igic_impli, MAX(ti.por_real) AS por_real, " + DB.SQLFalse() + " AS critcaja," + DB.SQLIif("MAX(i.liq_op) <> " + DB.SQLString(_nPeriodo), DB.SQLTrue(), DB.SQLFalse()) + " AS anual, " +
                    "MAX(ie.liq_op) AS liq_op, MAX(" + DB.SQLNvl("im.liq_op", "0") + ") AS liq_orifra, MAX(" + DB.SQLNvl("ie.siiorifra", "'" + new string(' ', 75) + "'") + ") AS siiorifra, MAX(" + DB.SQLNvl("ie.siiorieje", "'" + new string(' ', 4) + "'") + ") AS siiorieje, " +   // datos para registro SII 
                    "MAX(im.fecha) AS CorrectedTransactionDate, MAX(a.numero) AS asiento, MAX(a.fecha) AS fechaasiento, MAX(a.operacion) AS operacion " + Environment.NewLine +
                    "FROM [multiples_ejercicios].dbo.iva_exen i " + // TABLAS
                    "LEFT JOIN [multiples_ejercicios].dbo.ivareper ie ON i.empresa = ie.empresa AND i.factura = ie.numfra " +  " " +
                    "LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva " +
                    "LEFT JOIN [multiples_ejercicios].dbo.clientes cli ON i.cuenta=cli.codigo " +
                    "LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = i.empresa AND a.asi = i.asi AND a.factura = i.factura " +
	                "LEFT JOIN [multiples_ejercicios].dbo.ivareper im ON im.empresa = i.empresa AND im.numfra = ie.siiorifra AND ie.siiorieje = " + DB.SQLString(_cEjercicio) +
	                " LEFT JOIN " + DB.SQLDatabase("comunes", "tiposimp") + " ti ON ti.codigo = t.tipo_imp " +
		            " WHERE " + EW_GLOBAL._Consolida("i.Empresa") + _WhereTiposExcluidos("i") + _WhereTipoTerritorio() + _WhereLiquidacionFechaNoSujeto() + " AND i.tipo = 2 " +  // Condición de selección propia condición de Liquidación
        	        " GROUP BY i.empresa, i.factura, i.cuenta, i.tipo_iva "  +  // Agrupaciones a nivel de datos clave y sujeto pasivo
                    "";

            // The query is run against every exercise in _cEjercicios; the [multiples_ejercicios]
            // prefix is where each exercise's database goes.
            bool _lRet = DB.SQLExecEjer(_cSQL, ref _detexen, _cEjercicios);

            _DataTableToRegistrosFiscales(_detexen);
            return _lRet;
        }

        /// <summary>
        /// Se cargan líneas de IVA deducible con tipo NOSUJETO
        /// </summary>
        /// <returns></returns>
        protected virtual bool _DeducibleNoSujeto()
        {
            string _cSQL = "";
            DataTable _detexen = new DataTable();

            // Purchases are matched to ivasopor by account as well as invoice number, because
            // different suppliers can use the same invoice number.
            _cSQL = @"SELECT 'EXEN_DED' As t_registro," + "'       ' AS tipo_conf" + ", i.empresa, i.cuenta, i.factura AS numfra, i.tipo_iva, " + // Datos básicos comunes
                    "MAX(i.importe) AS bimpo, 0 AS porcen_iva ,0 AS iva, 0 AS porcen_rec, 0 AS recargo, " +  // Datos situados en no sujetas
                    "MAX(pro.cif) AS cif, MAX(pro.nombre) AS nombre,  MAX(ie.cif) As cifiva, MAX(ie.nombre) AS nombreiva, " +           // Datos de la factura/empresa/rectificativa
                    DB.SQLBit("ie.comunitari") + " AS comunitari, MAX( " + DB.SQLNvl("pro.comunitari", DB.SQLFalse()) + ") AS comunita_c, " + DB.SQLFalse() + " AS devolucion," + DB.SQLFalse() + " AS tratamientonacional, " +
                    DB.SQLFalse() + " AS devengado," + DB.SQLFalse() + " AS isp," + DB.SQLTrue() + " AS nosujeta," +
                    DB.SQLBit("t.inmovil") + " AS servicio," + DB.SQLBit("t.b_inv") + " AS bien_inv, MAX(t.tipo_imp) AS tipo_imp, MAX(ti.descrip) AS d_impuesto," +    //datos de tipos Iva
                    DB.SQLBit("t.igic_impli") + " AS igic_impli, MAX(ti.por_real) AS por_real, " + DB.SQLFalse() + " AS critcaja," + DB.SQLIif("MAX(i.liq_op) <> " + DB.SQLString(_nPeriodo), DB.SQLTrue(), DB.SQLFalse()) + " AS anual, " +
                    "MAX(ie.liq_op) AS liq_op, MAX(" + DB.SQLNvl("im.liq_op", "0") + ") AS liq_orifra, MAX(" + DB.SQLNvl("ie.siiorifra", "'" + new string(' ', 75) + "'") + ") AS siiorifra, MAX(" + DB.SQLNvl("ie.siiorieje", "'" + new string(' ', 4) + "'") + ") AS siiorieje, " +   // datos para registro SII 
                    "MAX(im.fecha_asi) AS CorrectedTransactionDate, MAX(a.numero) AS asiento, MAX(a.fecha) AS fechaasiento, MAX(a.operacion) AS operacion " + Environment.NewLine +
                    "FROM [multiples_ejercicios].dbo.iva_exen i " + // TABLAS
                    "LEFT JOIN [multiples_ejercicios].dbo.ivasopor ie ON i.empresa = ie.empresa AND i.factura = ie.numfra AND i.cuenta = ie.cuenta " + " " +
                    "LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva " +
                    "LEFT JOIN [multiples_ejercicios].dbo.proveed pro ON i.cuenta=pro.codigo " +
                    "LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = i.empresa AND a.asi = i.asi AND a.factura = i.factura " +
                    "LEFT JOIN [multiples_ejercicios].dbo.ivasopor im ON im.empresa = i.empresa AND im.numfra = ie.siiorifra AND ie.siiorieje = " + DB.SQLString(_cEjercicio) +
                    " LEFT JOIN " + DB.SQLDatabase("comunes", "tiposimp") + " ti ON ti.codigo = t.tipo_imp " +
                    " WHERE " + EW_GLOBAL._Consolida("i.Empresa") + _WhereTiposExcluidos("i") + _WhereTipoTerritorio() + _WhereLiquidacionFechaNoSujeto() + " AND i.tipo = 1 " +  // Condición de selección propia condición de Liquidación
                    " GROUP BY i.empresa, i.factura, i.cuenta, i.tipo_iva " +  // Agrupaciones a nivel de datos clave y sujeto pasivo
                    "";
                

            bool _lRet = DB.SQLExecEjer(_cSQL, ref _detexen, _cEjercicios);
            _DataTableToRegistrosFiscales(_detexen);
            return _lRet;
        }

        /// <summary>
        /// Se cargan líneas de IVA devengado con Modalidad de Caja con P.A 
        /// </summary>
        /// <returns></returns>
        protected virtual bool _CriterioCajaDevengado()
        {
            string _cSQL = "";
            DataTable _temprectiva = new DataTable();

            // Iva devengado en intervalo de cobros
            _cSQL = @"SELECT 'RECC_DEV' As t_registro," + "'       ' AS tipo_conf" + ", i.empresa, i.cuenta, MAX(i.factura) AS numfra, i.tipo_iva, SUM(i.bimpo) AS bimpo, MAX(t.iva) AS porcen_iva , SUM(i.iva) AS iva, " +
                               "MAX(t.recarg) AS porcen_rec, SUM(i.recargo) AS recargo, MAX(i.nomclavepg) AS nomclavepg, MAX(cli.cif) AS cif, MAX(cli.nombre) AS nombre, " +
                               DB.SQLFalse() + " AS comunitari, MAX( " + DB.SQLNvl("cli.comunitari", DB.SQLFalse()) + ") AS comunita_c, " + DB.SQLFalse() + " AS devolucion," + DB.SQLFalse() + " AS tratamientonacional, " + DB.SQLTrue() + " AS devengado," + DB.SQLFalse() + " AS isp," + DB.SQLFalse() + " AS nosujeta," +
                               DB.SQLBit("t.inmovil") + " AS servicio," + DB.SQLBit("t.b_inv") + " AS bien_inv, MAX(t.tipo_imp) AS tipo_imp, MAX(ti.descrip) AS d_impuesto," +    //datos de tipos Iva
                               DB.SQLBit("t.igic_impli") + " AS igic_impli, MAX(ti.por_real) AS por_real, " + DB.SQLFalse() + " AS critcaja, MAX(i.liq_op) AS liq_op,  MAX(i.asi_iva) AS asi_iva, " +
                               "MAX(" + DB.SQLNvl("a.operacion", _lLetrasAjusteREBU ? "-1" : "0") + ") AS operacion " +
                               " FROM " + DB.SQLDatabase("comunes", "ivacjreper") + " i " +
                               " LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva " +
                               " LEFT JOIN [multiples_ejercicios].dbo.clientes cli ON i.cuenta = cli.codigo " +
                               " LEFT JOIN " + DB.SQLDatabase("comunes", "tiposimp") + " ti ON ti.codigo = t.tipo_imp " +
			                   " LEFT JOIN [multiples_ejercicios].dbo.asientos a ON a.empresa = i.empresa AND a.asi = i.asi_iva " +
                               " WHERE " + EW_GLOBAL._Consolida("i.Empresa") + _WhereTiposExcluidos("i") + _WhereTipoTerritorio() + _WhereLiquidacionCriterioCajaDevengadoFecha() +  // Condición de selección propia condición criterio de Caja: en la tabla ivacjreper estan los intervalos de pago/cobro de las facturas asociadas a la entrada/rectificacion de IVA "ivacjreper.empresa + ivacjreper.factura + ivacjreper.tipo_fra = ivacjreper.empresa + ivacjreper.fra_asi + '1'
                               " GROUP BY i.empresa, i.factura, i.cuenta, i.tipo_iva, i.asi, i.asi_iva ";  // Agrupaciones a nivel de datos clave y sujeto pasivo
                               
            bool _lRet = DB.SQLExecEjer(_cSQL, ref _temprectiva, _cEjercicios);
            _OperacionesCriterioCajaDevengado(ref _temprectiva);
            _DataTableToRegistrosFiscales(_temprectiva);

            return _lRet;
        }

        /// <summary>
        /// Corrección de operaciones en Criterio de Caja Devengado
        /// </summary>
        /// <param name="tdtIVACriterioCajaDevengado"></param>
        protected virtual void _OperacionesCriterioCajaDevengado(
            ref DataTable tdtIVACriterioCajaDevengado)
        {
            // The query defaults a missing entry's operacion to -1 when _lLetrasAjusteREBU is set,
            // so those rows are reset to 0 here; with the flag off the default is already 0 and
            // nothing changes. Field<int> throws if the column is not an int or the value is
            // DBNull, so the SQL default must stay numeric.
            tdtIVACriterioCajaDevengado.AsEnumerable()
               .Where(r => Convert.ToInt16(r.Field<int>("operacion")) == -1)
               .ToList().ForEach(r => r["operacion"] = 0);
        }

        /// <summary>
        /// Se cargan líneas de IVA deducible con Modalidad de Caja con P.A 
        /// </summary>
        /// <returns></returns>
        protected virtual bool _CriterioCajaDeducible()
        {
            string _cSQL = "";
            DataTable _temprectiva = new DataTable();

            // Criterio de Caja en deducciones
            _cSQL = @"SELECT 'RECC_DED' As t_registro," + "'       ' AS tipo_conf" + ", i.empresa, i.cuenta, MAX(i.factura) AS numfra, i.tipo_iva, SUM(i.bimpo) AS bimpo, MAX(t.iva) AS porcen_iva , SUM(i.iva) AS iva, " +
                               "MAX(t.recarg) AS porcen_rec, SUM(i.recargo) AS recargo, MAX(i.nomclavepg) AS nomclavepg, MAX(pro.cif) AS cif, MAX(pro.nombre) AS nombre, " +
                               DB.SQLFalse() + " AS comunitari, MAX( " + DB.SQLNvl("pro.comunitari", DB.SQLFalse()) + ") AS comunita_c, " + DB.SQLFalse() + " AS devolucion," + DB.SQLFalse() + " AS tratamientonacional, " + DB.SQLFalse() + " AS devengado," + DB.SQLFalse() + " AS isp," + DB.SQLFalse() + " AS nosujeta," +
                               DB.SQLBit("t.inmovil") + " AS servicio," + DB.SQLBit("t.b_inv") + " AS bien_inv, MAX(t.tipo_imp) AS tipo_imp, MAX(ti.descrip) AS d_impuesto," +    //datos de tipos Iva
                               DB.SQLBit("t.igic_impli") + " AS igic_impli, MAX(ti.por_real) AS por_real, " + DB.SQLFalse() + " AS critcaja," + DB.SQLBit("i.proaplicar") + " AS proaplicar , " + DB.SQLBit("i.pronodeduc") + " AS pronodeduc," + DB.SQLBit("t.deduce") + " AS deduce," + Environment.NewLine +
                              "MAX(i.liq_op) AS liq_op,  00 AS operacion " +
                               " FROM " + DB.SQLDatabase("comunes", "ivacjsopor") + " i " +
                               " LEFT JOIN [multiples_ejercicios].dbo.tipo_iva t ON t.codigo = i.tipo_iva " +
                               " LEFT JOIN [multiples_ejercicios].dbo.proveed pro ON i.cuenta = pro.codigo " +
                               " LEFT JOIN " + DB.SQLDatabase("comunes", "tiposimp") + " ti ON ti.codigo = t.tipo_imp " +
                               " WHERE " + EW_GLOBAL._Consolida("i.Empresa") + _WhereTiposExcluidos("i") + _WhereTipoTerritorio() + _WhereLiquidacionCriterioCajaDeducibleFecha() +  // Condición de selección propia condición criterio de Caja: en la tabla ivacjsopor estan los intervalos de pago/cobro de las facturas asociadas a la entrada/rectificacion de IVA "ivacjsopor.empresa + ivacjsopor.factura + ivacjsopor.tipo_fra = ivacjsopor.empresa + ivacjsopor.fra_asi + '1'
                               " GROUP BY i.empresa, i.factura, i.cuenta, i.tipo_iva, i.asi, i.asi_iva ";  // Agrupaciones a nivel de datos clave y sujeto pasivo

            bool _lRet = DB.SQLExecEjer(_cSQL, ref _temprectiva, _cEjercicios);

            _DataTableToRegistrosFiscales(_temprectiva);
            return _lRet;
        }

        /// <summary>
        /// Líneas correspondientes a liquidaciones de asientos, op: 6 prorrata; op: 18 bienes de inversion
        /// </summary>
        /// <returns></returns>
        protected virtual bool _AsientosLiquidaciones()
        {
            string _cSQL = "";
            DataTable _tAsientosLiquidacion = new DataTable();
            String _cWhereAsientosLiquidaciones = _WhereCuentasAsientosLiquidaciones();

            // With no prorate or investment-goods accounts there is nothing to load; returning
            // true lets _ExecuteLoadData continue to the next step.
            if (String.IsNullOrWhiteSpace(_cWhereAsientosLiquidaciones))
            {
                return true;
            }

            // IVA is haber minus debe, so a credit-side balance comes out positive. Example: haber
            // 300 and debe 100 give iva 200. Rows are grouped per company, movement type, date and
            // account, so one date can give one row per movement type.
            _cSQL = @"SELECT 'Prorrata' As t_registro," + "'       ' AS tipo_conf" + ", a.empresa, a.cuenta, MAX(a.factura) AS numfra, '' AS tipo_iva, 0 AS bimpo, 0 AS porcen_iva , SUM(a.haber - a.debe) AS iva, " +
                               "0 AS porcen_rec, 0 AS recargo, '' AS nomclavepg, '' AS cif, '' AS nombre, " +
                               DB.SQLFalse() + " AS comunitari, " + DB.SQLFalse() + " AS comunita_c, " + DB.SQLFalse() + " AS devolucion," + DB.SQLFalse() + " AS tratamientonacional, " + DB.SQLFalse() + " AS devengado," + DB.SQLFalse() + " AS isp," + DB.SQLFalse() + " AS nosujeta," +
                               DB.SQLFalse() + " AS servicio," + DB.SQLFalse() + " AS bien_inv, 0 AS tipo_imp, 'Prorrata' AS d_impuesto," +    //datos de tipos Iva
                               DB.SQLFalse() + " AS igic_impli, 0 AS por_real, " + DB.SQLFalse() + " AS critcaja," + DB.SQLFalse() + " AS proaplicar , " + DB.SQLFalse() + " AS pronodeduc," + DB.SQLTrue() + " AS deduce," + Environment.NewLine +
                               "0 AS liq_op,  00 AS operacion, a.tipo_mov " +
                               " FROM " + DB.SQLDatabase("gestion", "asientos") + " a " +
                               " LEFT JOIN [multiples_ejercicios].dbo.cuentas c ON c.codigo = a.cuenta " +
                               " WHERE " + EW_GLOBAL._Consolida("a.Empresa") + _cWhereAsientosLiquidaciones +
                               " AND a.fecha >= " + DB.SQLString(_dFechaIni) +
                               " AND a.fecha <= " + DB.SQLString(_dFechaFin) +
                               " GROUP BY a.empresa, a.tipo_mov, a.fecha, a.cuenta";

            bool _bRet = DB.SQLExecEjer(_cSQL, ref _tAsientosLiquidacion, _cEjercicios);

            if (_bRet && _tAsientosLiquidacion.Rows.Count > 0)
            {
                // Only rows on the investment-goods accounts (_cCuentaPrtrgapii or
                // _cCuentaPrtrganii) get the extra handling. Prorate rows are passed on unchanged.
                _tAsientosLiquidacion.AsEnumerable().ToList().Where(myrow => Convert.ToString(myrow["cuenta"]) == _cCuentaPrtrgapii || Convert.ToString(myrow["cuenta"]) == _cCuentaPrtrganii).ToList().ForEach(myrow =>
                {
                    AsientosLiquidacionesAssets(myrow);
                });
            }

            _DataTableToRegistrosFiscales(_tAsientosLiquidacion);
            return _bRet;
        }

        /// <summary>
        /// Where de asientos de bienes de inversión y prorrata
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereCuentasAsientosLiquidaciones()
        {
            string _cWhere = string.Empty, _cCuentas = string.Empty, _cWhereBienInversionCuenta = string.Empty;

            // Cuentas
            if (!string.IsNullOrWhiteSpace(_cCuentaPrtrganiac))
            {
                _cCuentas = DB.SQLString(_cCuentaPrtrganiac);
            }
            if (!string.IsNullOrWhiteSpace(_cCuentaPrtrgapiac))
            {
                _cCuentas += (string.IsNullOrWhiteSpace(_cCuentas) ? "" : ",") + DB.SQLString(_cCuentaPrtrgapiac);
            }
            // Cuentas prorrata
            if (!string.IsNullOrWhiteSpace(_cCuentas))
            {
                _cWhereBienInversionCuenta = " a.cuenta IN (" + _cCuentas + ") AND a.tipo IN(" + _WhereTipoAsientosLiquidacionProrrata() + ")";
            }

            _cWhere = _WhereCuentasAsientosLiquidacionesBienes(_cWhereBienInversionCuenta);
            // An empty result here means no investment-goods accounts are configured, so only the
            // prorate condition applies. If neither group has accounts, the result stays empty and
            // the caller skips the query.
            if (string.IsNullOrWhiteSpace(_cWhere) && !string.IsNullOrWhiteSpace(_cWhereBienInversionCuenta))
            {
                _cWhere = " AND " + _cWhereBienInversionCuenta;
            }

            return _cWhere;
        }

        /// <summary>
        /// Where de asientos de bienes de inversión
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereCuentasAsientosLiquidacionesBienes(string tcWhereProrrata)
        {
            string _cWhere = string.Empty, _cCuentas = string.Empty;

            // Cuentas
            if (!string.IsNullOrWhiteSpace(_cCuentaPrtrganii))
            {
                _cCuentas = DB.SQLString(_cCuentaPrtrganii);
            }
            if (!string.IsNullOrWhiteSpace(_cCuentaPrtrgapii))
            {
                _cCuentas += (string.IsNullOrWhiteSpace(_cCuentas) ? "" : ",") + DB.SQLString(_cCuentaPrtrgapii);
            }
            // Cuentas bien inversión
            if (!string.IsNullOrWhiteSpace(_cCuentas))
            {
                _cWhere = " a.cuenta IN (" + _cCuentas + ") AND a.tipo_mov IN(" + _WhereTipoMovimientoAsientosLiquidacionBien() + ")";
                if (!string.IsNullOrWhiteSpace(tcWhereProrrata))
                {
                    // When both account groups exist, the investment-goods condition and the
                    // prorate condition are joined with OR inside one AND clause, so a row need
                    // only match either group. The result starts with " AND " and is appended
                    // directly after the consolidation filter.
                    _cWhere = " AND ((" + _cWhere + ") OR (" + tcWhereProrrata + "))";
                }
                else
                {
                    _cWhere = " AND " + _cWhere;
                }
            }

            return _cWhere;
        }

        /// <summary>
        /// Where de tipo de asientos de liquidacion de prorrata
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereTipoAsientosLiquidacionProrrata()
        {
            return "'6'";
        }

        /// <summary>
        /// Tipo de movimientos de asientos de liquidacion de bienes de inversion
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereTipoMovimientoAsientosLiquidacionBien()
        {
            return "'18'";
        }

        /// <summary>
        /// Where de liquidación de fechas
        /// </summary>
        /// <returns>Where de liquidación de fechas</returns>
        protected virtual String _WhereLiquidacionFecha()
        {
            string _cWhere = string.Empty;

            // Annual runs take every line settled in any period (liq_op other than 0), not only
            // the current period.
            if (_lResumenAnual || _lAnual)
            {
                _cWhere = " AND i.liq_op <> 0 ";
            }
            else
            {
                _cWhere = " AND i.liq_op = " + DB.SQLString(_nPeriodo);
            }

            // With a split exercise, period numbers alone are ambiguous, so the settlement
            // exercise is also matched.
            if (_lEjercicio_Partido)
            {
                _cWhere += " AND i.ejerliq_op = " + DB.SQLString(_Ejercicio);
            }

            return _cWhere;
        }

        /// <summary>
        /// Chequea si el período de liquidación, anterior, está liquidado.
        /// </summary>
        /// <returns>true -> liquidado | false -> sin liquidar</returns>
        protected virtual bool _PeriodoAnteriorLiquidado()
        {
            bool _bLiquidado = false;

            // Validar, solo liquidaciones en segundo y posterior período.
            if (_nPeriodo != 1)
            {
                // Ejercicio partido
                if (_lEjercicio_Partido)
                {
                    // A split exercise can repeat period numbers across exercises, so the search
                    // also matches the exercise. Field<bool> and Field<int> throw on DBNull, so
                    // the liquidado, periodo and ejercicio columns must be filled.
                    List<DataRow> _lResultado = _dtPeriodos.AsEnumerable().Where(row => row.Field<bool>("liquidado") == true && Convert.ToString(row.Field<int>("ejercicio")) == _cEjercicio && row.Field<int>("periodo") == _nPeriodo - 1).ToList();
                    _bLiquidado = _lResultado != null && _lResultado.Count > 0;
                }
                // Ejercicio no partido
                else
                {
                    List<DataRow> _lResultado = _dtPeriodos.AsEnumerable().Where(row => row.Field<bool>("liquidado") == true && row.Field<int>("periodo") == _nPeriodo - 1).ToList();
                    _bLiquidado = _lResultado != null && _lResultado.Count > 0;
                }
            }

            return _bLiquidado;
        }

        /// <summary>
        /// Where de liquidación de fechas No sujeto
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereLiquidacionFechaNoSujeto()
        {
            // Debe evitarse la liquidación directa de los registros tanto propios como de la rectificativa, para cada caso se considerará la información de liquidación del otro documento
            string _cWhere = string.Empty;

            DateTime tdIni = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime tdFin = Convert.ToDateTime(EW_GLOBAL._GetVariable("wd_periodofin"));
            // Cuando se trata de un resumen anual, procurar que todos los registros se liquiden
            if (_lResumenAnual || _lAnual)
            {
                if (_lEjercicio_Partido)
                {
                    // For a split exercise, a line counts if it was settled in this exercise and
                    // has no linked entry (a NULL liq_op is defaulted to -1), or if the linked
                    // entry was settled in this exercise. This keeps each line from being settled
                    // both on its own and through its linked document.
                    _cWhere = " AND ((i.liq_op > 0 AND  i.ejerliq_op = " + DB.SQLString(_Ejercicio) + " AND " + DB.SQLNvl("ie.liq_op", -1) + " = -1) OR (ie.liq_op > 0 AND ie.ejerliq_op = " + DB.SQLString(_Ejercicio) + ")) ";
                }
                else
                {
                    _cWhere = " AND (i.liq_op > 0 OR ie.liq_op > 0) ";
                }
            }
            else
            {
                // Ó las líneas obedecen a la propia liquidación en curso y a las posibilidades de liquidar la rectificativa...
                _cWhere = " AND ((ie.liq_op = " + DB.SQLString(_nPeriodo) + (_lEjercicio_Partido ? " AND ie.ejerliq_op = " + DB.SQLString(_Ejercicio) : "") + ") OR " +
                          "(i.fecha >= " + DB.SQLString(_dFechaIni) + " AND i.fecha<=" + DB.SQLString(_dFechaFin) + " AND " + DB.SQLNvl("ie.liq_op", -1) + " = -1) " + (_lEjercicio_Partido ? " AND i.ejerliq_op = " + DB.SQLString(_Ejercicio) : "") + ") ";
            }
            return _cWhere;
        }

        /// <summary>
        /// Where de liquidación de vencimientos modalidad de criterio de Caja
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereLiquidacionCriterioCajaDevengadoFecha()
        {
            string _cWhere = WhereLiquidacionCriterioCajaFecha();
            // Se aplican las condiciones de fechacobro
            _cWhere += " AND i.fechacobro >= " + DB.SQLString(_dFechaIni) + "  AND i.fechacobro <= " + DB.SQLString(_dFechaFin) + " ";

            return _cWhere;
        }

        /// <summary>
        /// Where de liquidación de vencimientos modalidad de criterio de Caja de deducibles
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereLiquidacionCriterioCajaDeducibleFecha()
        {
            string _cWhere = WhereLiquidacionCriterioCajaFecha();
            // Se aplican las condiciones de fechapago
            _cWhere += " AND i.fechapago >= " + DB.SQLString(_dFechaIni) + "  AND i.fechapago <= " + DB.SQLString(_dFechaFin) + " ";

            return _cWhere;
        }

        /// <summary>
        /// Where de IVAs pertenecientes al territorio de declaración
        /// </summary>
        /// <returns></returns>
        protected virtual string _WhereTipoTerritorio()
        {
            string _cWhere = string.Empty;

            _cWhere = " AND " + _CodigoTerritorio();

            return _cWhere;
        }

        /// <summary>
        /// Condición de códigos de territorio aplicable a la liquidación del modelo de impuesto actual
        /// </summary>
        /// <returns></returns>
        protected virtual string _CodigoTerritorio()
        {
            return " t.tipo = 0";
        }

        /// <summary>
        /// Where de tipos excluidos del tipo de modelo
        /// </summary>
        /// <param name="tcAlias">Identificación del alias de la tabla</param>
        /// <returns>Where de tipos excluidos</returns>
        protected virtual string _WhereTiposExcluidos(string tcAlias)
        {
            string _cWhere = string.Empty;

            var _lstConfiguracion = _ConfiguracionModelo();
            if (_lstConfiguracion != null && _lstConfiguracion.Count() > 0)
            {
                var _lstExcluidos = _lstConfiguracion.AsEnumerable().Where(conf => conf._Tipo == "EXCLUI").ToList();
                foreach (var _Excluido in _lstExcluidos)
                {
                    // Each excluded VAT type adds its own condition. An empty configuration adds
                    // nothing, so all types are included.
                    _cWhere += " AND " + tcAlias + ".tipo_iva <> " + DB.SQLString(_Excluido._Tipo_Iva);
                }
            }

            return _cWhere;
        }

        /// <summary>
        /// Configuración de los tipos para el Modelo
        /// </summary>
        /// <returns> Configuración tipos </returns>
        protected virtual List<ITipoModelo> _ConfiguracionModelo()
        {
            return new List<ITipoModelo>();
        }

        /// <summary>
	    /// Ejecuta secuencia de carga de datos para la liquidación IVA
	    /// </summary>
	    /// <returns>true si se han cargado los datos | false en caso de fallo</returns>
        protected virtual bool _ExecuteLoadData()
        {
	        // The loaders run in this order and stop at the first failure, because &&
	        // short-circuits. Records already added by earlier loaders stay in
	        // _lstDetalleRegistrosFiscales.
	        return _Devengado() && 
                   _Deducible() && 
                   _DevengadoNoSujeto() && 
                   _DeducibleNoSujeto() && 
                   _CriterioCajaDevengado() && 
                   _CriterioCajaDeducible() && 
                   _AsientosLiquidaciones();
        }

        /// <summary>
        /// Preparación de datos
        /// </summary>
        /// <returns>true - Registros correctos | false - Error</returns>
        protected bool _PrepareData()
        {
            // Base processing must run before _AgruparInformacion groups the records, and
            // validation sees only the grouped records. _AfterPrepareData runs only if validation
            // passed.
            this._BefofePrepareData();
            this._PrepareDataBase();
            this._AgruparInformacion();

            return this._ValidateData() &&
                   this._AfterPrepareData();
        }

        /// <summary>
        /// Preparación de datos de la base
        /// </summary>
        /// <returns>true - Registros correctos | false - Error</returns>
        protected virtual bool _PrepareDataBase()
        {
            //-----------> FUNCIONALIDADES BASE COMUNES DE PROCESO DE REGISTROS FISCAL
            this._NifNombreVarios();
            // These steps change the records in place in this order. Later steps, such as the
            // absolute-amount pass, read flags set by earlier ones.
            this._Devolucion();
            this._TratamientoNacional();
            this._ISP();
            this._DevolucionDevengado();
            this._DevolucionDeducible();
            this._ConfiguracionTipoModelo();
            this._IGICImplicito();
            this._TaxUIDS();
            this._OperacionesImporteAbsoluto();

            return true;
        }

        /// <summary>
        /// Validación de las facturas emitidas antes de la validación
        /// </summary>
        /// <returns></returns>
        protected virtual string _ValidateDataBefore()
        {
            return "";
        }

        /// <summary>
        /// Validar información test
        /// virtual para el M350 (bien) ValidateData
        /// </summary>
        /// <returns>Registros correctos</returns>
        protected virtual bool _ValidateData()
        {
            bool _bOk = true;

            // With no records, no pre-validation runs and the result is true.
            if (_lstDetalleRegistrosFiscales.Count > 0)
            {
                String _cMessage = _ValidateDataBefore();
                if (!String.IsNullOrWhiteSpace(_cMessage))
                {
                    if (_lLinkForm)
                    {
                        // The model timer is disposed while the modal question is open so it
                        // cannot fire behind the dialog, and Timer() starts it again after the
                        // answer. If _lLinkForm is false, no question is asked and warnings never
                        // stop the generation.
                        bool _bTimerModelioOff = (_oTimerModelo != null);
                        if (_bTimerModelioOff)
                        {
                            _oTimerModelo.Dispose();
                        }
                        if (FUNCTIONS._MessageBox(_cMessage + Environment.NewLine + Environment.NewLine + "¿Desea continuar con la generación del modelo?", _Titulo, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            _bOk = false;
                        }
                        if (_bTimerModelioOff)
                        {
                            Timer();
                        }
                    }
                }
            }

            return _bOk;
        }

        /// <summary>
        /// Corregir Cif en físicos... Depura guiones internos o iniciales
        /// </summary>
        /// <param name="tdtModelo">Registros fiscaless</param>
        /// <param name="tlActualizarCif">Actualizar cif con cifiva</param>
        protected virtual void _RevisarNIFS(ref DataTable tdtModelo, bool tlActualizarCif)
        {
            // The table is left untouched unless both cif and cifiva columns exist. Blank values
            // are skipped, so RevisarCif never receives an empty string.
            if (tdtModelo != null && tdtModelo.Rows.Count > 0 && tdtModelo.Columns.Contains("cif") && tdtModelo.Columns.Contains("cifiva"))
            {
                tdtModelo.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["cif"]))).ToList().ForEach(row =>
                {
                    row["cif"] = RevisarCif(Convert.ToString(row["cif"]));
                });

                tdtModelo.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["cifiva"]))).ToList().ForEach(row =>
                {
                    row["cifiva"] = RevisarCif(Convert.ToString(row["cifiva"]));
                });

                // When requested, a non-blank cifiva overwrites cif. It runs after both columns
                // are cleaned, so the copied value is already cleaned.
                if (tlActualizarCif)
                {
                    tdtModelo.AsEnumerable().Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["cifiva"]))).ToList().ForEach(row =>
                    {
                        row["cif"] = Convert.ToString(row["cifiva"]);
                    });
                }
            }
        }
    }
}
