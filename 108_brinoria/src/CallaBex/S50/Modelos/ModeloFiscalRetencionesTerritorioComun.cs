/*
 * Adapts the common-territory fiscal model to withholding returns. Periods come from the
 * accounting's withholding period table, and several inherited hooks are left empty or always
 * succeed. Records are filtered by their liquidation number. Prevalidation runs the
 * common-territory checks first and only then asks whether to continue with an unliquidated
 * period. For complementary returns, the result box of an earlier generation of the same period
 * and year is read back from the model history and passed to the business object.
 */
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.empresa;
using Sage.DorneNo.Connector.OnPremise;

namespace CallaBex.S50.Modelos
{
    public class ModeloFiscalRetencionesTerritorioComun : ModelosFiscalTerritorioComun
    {
        /// <summary>
        /// Holds the last table returned by _ConsultarPeriodos; it starts as an empty table, so it
        /// is not null before the first query.
        /// </summary>
        private DataTable _dPeriodosRetenciones = new DataTable();
        
        public ModeloFiscalRetencionesTerritorioComun()
            : base()
        {
            _lPeriodosRetenciones = true;
            _EjercicioCompliance = "2020";
        }

        protected override DataTable _ConsultarPeriodos()
        {
            _dPeriodosRetenciones = brinoria.contabilidad.CONTABILIDAD._ConsultarPeriodosRetenciones();
            return _dPeriodosRetenciones;
        }

        /// <summary>
        /// Any period table is accepted, so this inherited check never rejects a withholding model.
        /// </summary>
        protected override bool _ValidPeriodoLiquidado(DataTable tdtPeriodos)
        {
            return true;
        }

        public override string _MensajeNingunPeriodoLiquidado()
        {
            return "No hay ningún periodo de IRPF liquidado.";
        }

        protected override void _NifNombreVarios()
        {

        }

        /// <summary>
        /// Loads the model-type configuration and then the tax identifiers, and always reports
        /// success.
        /// </summary>
        protected override  bool _PrepareDataBase()
        {
            _ConfiguracionTipoModelo();
            _TaxUIDS();
            return true;
        }

        protected override void _DiccionariosExcluirOperaciones()
        {

        }

        /// <summary>
        /// With no business object nothing is set. For a complementary return, the value comes from
        /// the first earlier history generation of the same period and year. It is written when
        /// non-optional data is required or when it is non-zero, so a zero total is sent only in
        /// the first case.
        /// </summary>
        protected override bool _BusinessCuotasPeriodoAnterior()
        {
            Decimal lnValorCasillaTotalPagos;
            Int32 lnVersionHistoricoGeneracion;
            object lcResultado;
            lnValorCasillaTotalPagos = 0;
            if (_Business != null)
            {
                if (_DeclaracionComplementaria)
                {
                    lnVersionHistoricoGeneracion = _HistoricoModelo._VersionHistorico();
                    // Excludes the current history version so only earlier generations match;
                    // Convert.ToInt16 throws if _Ejercicio is not a numeric string.
                    List<HistoricoModelo.Generacion> ltGeneracionesHistorico = _HistoricoModelo._Items.Where(reg => reg._Version != lnVersionHistoricoGeneracion && reg._Periodo == _Periodo && reg._Ejercicio == Convert.ToInt16(_Ejercicio)).ToList();
                    if (ltGeneracionesHistorico != null && ltGeneracionesHistorico.Count > 0)
                    {
                        HistoricoModelo.Generacion lgCalculo = ltGeneracionesHistorico.First();
                        lcResultado = _ValorResultadosDeclaracion(lgCalculo._Calculations, _BoxResultado());
                        lnValorCasillaTotalPagos = _ConvertToDecimalNVL(lcResultado);
                    }
                }
                if (_lNoOptionalData || lnValorCasillaTotalPagos != 0)
                {
                    _Business._ReSubmissionTotalPayments = lnValorCasillaTotalPagos;
                }
            }
            return true;
        }

        /// <summary>
        /// Builds the SQL fragment that selects records by liquidation state. Annual runs take
        /// every liquidated record, and a liquidated period takes its own liquidation number.
        /// Otherwise only unliquidated records are taken: up to the end date when
        /// _PeriodoAnteriorLiquidado is true, or between the start and end dates when it is false.
        /// </summary>
        protected override string _WhereLiquidacionFecha()
        {
            string lcFiltro = string.Empty;
            bool llPreguntarPeriodo = true;

            if (_lResumenAnual || _lAnual)
            {
                lcFiltro = " AND r.liquidacio <> 0 ";
            }
            else if (_lPeriodoLiquidado)
            {
                lcFiltro = " AND r.liquidacio = " + DB.SQLString(_Periodo, 0);
            }
            else
            {
                llPreguntarPeriodo = _PeriodoAnteriorLiquidado();

                if (llPreguntarPeriodo)
                {
                    lcFiltro = " AND (r.liquidacio = 0 AND r.fecha <= " + DB.SQLString(_dFechaFin, 0) + ")";
                }
                else
                {
                    lcFiltro = " AND (r.liquidacio = 0 AND r.fecha >= " + DB.SQLString(_dFechaIni, 0) +
                        " AND r.fecha <= " + DB.SQLString(_dFechaFin, 0) + ")";
                }
            }

            // llPreguntarPeriodo is false only in the dated-range case, so a split year with a
            // liquidated period gives " AND r.liquidacio = <period> AND r.ejer_liq = <year>".
            if (_lEjercicio_Partido & llPreguntarPeriodo)
            {
                lcFiltro += " AND r.ejer_liq = " + DB.SQLString(_Ejercicio, 0);
            }

            return lcFiltro;
        }

        protected override string _MensajeSinPeriodos()
        {
            return "No hay periodos de retenciones definidos." + Environment.NewLine +
                "Por favor defina antes los periodos de " + _cIVA + Environment.NewLine +
                "en la opción de periodos de retenciones en el menú" + Environment.NewLine +
                "archivos de contabilidad.";
        }

        protected override bool _PresentarPeriodosNoLiquidados()
        {
            return true;
        }

        protected override bool _PreValidateModelAddress(bool tlExecute, ref List<string> tlstErrores)
        {
            return true;
        }

        protected override bool _PreValidateModel(bool tlExecute)
        {
            bool llRet = base._PreValidateModel(tlExecute);

            // The liquidation prompt is shown only when the base checks pass.
            return llRet && _PrevalidateModelLiquidadoRetenciones(tlExecute);
        }

        protected virtual bool _PrevalidateModelLiquidadoRetenciones(bool tlExecute)
        {
            bool llResultado = true;

            // Asks only when executing on an unliquidated period; only an explicit No stops
            // generation.
            if (tlExecute && (!_lPeriodoLiquidado) &&
                FUNCTIONS._MessageBox("El periodo no está liquidado. Para evitar posibles desajustes entre su contabilidad y el modelo, se recomienda liquidar previamente el periodo de IRPF." + Environment.NewLine + Environment.NewLine +
                    "¿Desea continuar con la generación del modelo?", _Titulo,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                llResultado = false;
            }

            return llResultado;
        }

        protected virtual bool _PreValidateModelNIF(bool tlExecute)
        {
            if (tlExecute)
            {
                // Records with a taxpayer group but a blank NIF only trigger a warning; the method
                // still returns true.
                if (_lstRegistrosFiscales.AsEnumerable().Where(reg => string.IsNullOrWhiteSpace(reg._Cif) && !string.IsNullOrWhiteSpace(reg._DatosRetencion._GrupoContribuyente)).ToList().Count > 0)
                {
                    FUNCTIONS._MessageBox("Existen retenciones repercutidas cuya cuenta contable asociada no tiene informado NIF. " + Environment.NewLine +
                        "Estas retenciones no se incluirán en el modelo. Si desea incorporarlas al modelo deberá informar el NIF en la cuenta contable asociada a las retenciones.", _Titulo,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return true;
        }
    }
}
