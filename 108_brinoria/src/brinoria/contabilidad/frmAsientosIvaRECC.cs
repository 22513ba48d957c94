// Written from its callers: the cash-basis VAT (RECC) dialogs of a journal entry line,
// frmAsientosIvaRECCSoportado (payments, _cTipo "S") and frmAsientosIvaRECCRepercutido
// (collections, _cTipo "R"), derive from it, set _cTipo before _ConfigurarFormulario runs and
// rebind its date ewdateFechaRECC and their invoice box to the line's RECC data. Binding, saving
// and deletion of that data follow frmAsientosIvaExento for the not-subject data.
#pragma warning disable 108
using System;
using System.Windows.Forms;
using brinoria.@global;

namespace brinoria.contabilidad
{
    public partial class frmAsientosIvaRECC : frmAsientosBaseTipo
    {
        protected string _cIva = "IVA";
        /// <summary>"S" en los pagos (IVA soportado), "R" en los cobros (IVA repercutido).</summary>
        protected string _cTipo = "R";

        public frmAsientosIvaRECC()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                _ConfigurarFormulario();
            }
        }

        /// <summary>Configura los textos del formulario según sea de pagos o de cobros.</summary>
        protected virtual void _ConfigurarFormulario()
        {
            _cIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
            bool llPagos = _cTipo == "S";
            ewPanelTituloDatosCobroPago._Titulo = llPagos ? "Datos del pago" : "Datos del cobro";
            ewlblFechaRECC.Text = llPagos ? "Fecha de pago:" : "Fecha de cobro:";
            ewPanelTituloDesgloseIva._Titulo = "Desglose de " + _cIva + " RECC";
        }

        protected override void _Binding()
        {
            if (_oAsientoLinea == null || _oAsientoLineaBind == null)
                return;

            base._Binding();

            if (ewdateFechaRECC.DataBindings.Count > 0)
                ewdateFechaRECC.DataBindings.RemoveAt(0);
            ewdateFechaRECC.DataBindings.Add("Value", _oAsientoLineaBind._DatosIvaRECC, _cTipo == "S" ? "_FechaPago" : "_FechaCobro", true);

            gridDesgloseIva._AsientoLinea = _oAsientoLineaBind;
        }

        protected override void _AceptarBindings()
        {
            base._AceptarBindings();
            _oAsientoLinea._DatosIvaRECC._Clonar(_oAsientoLineaBind._DatosIvaRECC);
        }

        protected override bool _Save()
        {
            return _oAsientoLinea._DatosIvaRECC._Save();
        }

        protected override void _Delete()
        {
            if (_MessageBox($"¿Seguro que desea borrar el registro de {_cIva} RECC?", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No) != DialogResult.Yes)
                return;

            if (_oAsientoLinea._DatosIvaRECC._Delete())
            {
                base._Delete();
                _lDelete = true;
                btDocAceptar1.PerformClick();
            }
            else
            {
                _PresentarMensajeError();
            }
        }
    }
}
