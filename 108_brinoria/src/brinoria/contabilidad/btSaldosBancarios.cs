/*
 * Button that, when clicked, passes the bound CashFlow's filter and option controls to it, loads
 * bank balances and shows them. _CashFlow must be set before any click.
 */
using System;

using brinoria.objetos;

namespace brinoria.contabilidad
{
    public class btSaldosBancarios : ewbutton
    {
        private CashFlow _oCashFlow;

        public CashFlow _CashFlow { get { return _oCashFlow; } set { _oCashFlow = value; } }

        public btSaldosBancarios()
        {
            Text = "Saldos bancarios";
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            _CashFlow._ConvertVisualFiltersOptionsToObjects(_CashFlow._ObtenerControlesFiltros(), _CashFlow._ObtenerControlesOpciones());
            _CashFlow._ObtenerSaldosBancarios();
            _CashFlow.loSaldoBancario._Show();
        }
    }
}
