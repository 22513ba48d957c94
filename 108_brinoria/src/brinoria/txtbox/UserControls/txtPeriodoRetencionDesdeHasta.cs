// Written from its callers: no file of the first commit held this control.
using brinoria.contabilidad.Clases;
using brinoria.@global;
using brinoria.listados.Clases;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace brinoria.txtbox.UserControls
{
    /// <summary>
    /// From/to withholding period range filter: two txtPeriodo controls over the withholding
    /// periods (PeriodosRetencion), which the retention listings preset into it.
    /// </summary>
    public class txtPeriodoRetencionDesdeHasta : txtFiltroBase
    {
        private IContainer components;

        public txtPeriodoRetencionDesdeHasta() : base()
        {
            _Init();
        }

        public txtPeriodoRetencionDesdeHasta(bool tlEditando = false) : base(tlEditando)
        {
        }

        public override void _Init()
        {
            base._Init();
            InitializeComponent();
            _Parametrizacion_Demorada();
        }

        public override void _InitFiltrosDesdeHasta()
        {
            _oFiltroDesde = new txtPeriodoRetencion();
            _oFiltroHasta = new txtPeriodoRetencion();
        }

        /// <summary>
        /// txtPeriodo over the company's withholding periods (DATA_RET, DATA_RE2 in a split year),
        /// kept as RetencionBase keeps them: those starting inside wd_periodoini to wd_periodofin.
        /// </summary>
        private class txtPeriodoRetencion : txtPeriodo
        {
            protected override DataTable _Periodos()
            {
                var loPeriodos = new PeriodosRetencion(Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa")));
                loPeriodos._Load();
                bool lEjercicioPartido = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Parti"));

                var Periodos = loPeriodos._Items.Select(ret => new op<string, DateTime?, DateTime?>(
                                         lEjercicioPartido ? (ret._FechaIniSopor ?? ret._FechaIniReper).Value.Year.ToString().Substring(2) + "/" + ret._Periodo.ToString() : ret._Periodo.ToString(),
                                         ret._FechaIniSopor ?? ret._FechaIniReper,
                                         ret._FechaFinalSopor ?? ret._FechaFinalReper));

                DateTime _PeridoIni = (DateTime)EW_GLOBAL._GetVariable("wd_periodoini", DateTime.Today);
                DateTime _PeridoFin = (DateTime)EW_GLOBAL._GetVariable("wd_periodofin", DateTime.Today);
                return Periodos.Where(R => lEjercicioPartido ?
                                    (R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin) ||
                                    (R.fechaIni <= _PeridoIni && R.fechaFin > _PeridoIni) :
                                    (R.fechaIni >= _PeridoIni && R.fechaIni < _PeridoFin)).__CopyToDataTable();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewRecuadro1.SuspendLayout();
            this.SuspendLayout();
            _TituloFiltro = "Periodo";
            _VariableFiltro = "PeriodoRetencion";
            this.Name = "txtPeriodoRetencionDesdeHasta";
            this.ewRecuadro1.ResumeLayout(false);
            this.ewRecuadro1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
