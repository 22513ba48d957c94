// Written from its callers (DatosFacturaContabilizacion's general tab and frmSIIAdicionales), after
// its sibling DatosOperacionSugetaIEEGestionadoCAC: the AIEM quota (Canary Islands import tax) of
// an invoice, bound to _SIICuotaAIEM of the additional invoice data or of the entry's SII data.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.ewbase;
using brinoria.interficies;

namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacionImpuestoEspecialAIEM : UserControl
    {
        ewMascara _oMascaraImport;
        bool _lReadOnly;
        Object _oDocumento;
        private dynamic _oDatos;
        private Boolean _lVisible = true;

        public DatosFacturaContabilizacionImpuestoEspecialAIEM()
        {
            InitializeComponent();
            if (!DesignMode)
            {
                // Decimals and range come from the amount mask, as in the other amount fields.
                _oMascaraImport = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);
                ewnumericupdownCuotaAIEM.DecimalPlaces = _oMascaraImport._Num_Decimales;
                ewnumericupdownCuotaAIEM.Maximum = _oMascaraImport._Rango_Max;
                ewnumericupdownCuotaAIEM.Minimum = _oMascaraImport._Rango_Min;
                ewnumericupdownCuotaAIEM.Increment = 1;
                ewnumericupdownCuotaAIEM.ThousandsSeparator = false;
                ewnumericupdownCuotaAIEM.TextAlign = HorizontalAlignment.Right;
            }
        }

        public virtual Boolean _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                ewnumericupdownCuotaAIEM._ReadOnly = _lReadOnly;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Object _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        public IAsientosSII _DatosDatosSII
        {
            get { return (dynamic)_oDatos; }
            set
            {
                _oDatos = value;
                if (_oDatos != null) _Binding();
            }
        }

        public IDatosAdicionalesFactura _DatosAdicionalesFactura
        {
            get { return (dynamic)_oDatos; }
            set
            {
                _oDatos = value;
                if (_oDatos != null) _Binding();
            }
        }

        public void _Binding()
        {
            if (_oDatos == null)
                return;

            brinoria.functions.ExtensionesFUNCTIONS.__BindearControl(ewnumericupdownCuotaAIEM, "Value", (object)_oDatos, "_SIICuotaAIEM");
        }

        public bool _Visible
        {
            get { return _lVisible; }
            set
            {
                _lVisible = value;
                // Only the fields are hidden; the title header stays.
                ewlabelCuotaAIEM.Visible = _lVisible;
                ewnumericupdownCuotaAIEM.Visible = _lVisible;
            }
        }
    }
}
