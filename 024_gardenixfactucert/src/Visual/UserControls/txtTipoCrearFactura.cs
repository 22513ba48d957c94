/*
 * Combo box listing the kinds of document an invoice can be created as. Each item pairs a
 * TipoDocCrearFactura value with its description, sorted by description. Which kinds appear
 * depends on the FactuCert configuration and on _ModoEntregas. Changing _ModoEntregas rebuilds and
 * refreshes the list.
 */
using System;
using System.Data;
using gardenix.factucert.Negocio.Enums;
using brinoria.functions;
using brinoria.objetos;
using brinoria.@global;
using brinoria.txtbox.UserControls;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class txtTipoCrearFactura : ewtxtcodlabel
    {
        public txtTipoCrearFactura()
        {
            InitializeComponent();
            // The list and combo mode are set up only outside the designer: DesignMode must be
            // false and the global wl_designmode variable must convert to false.
            if (!DesignMode && !Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_designmode", true)))
            {
                _Preparar_DataTable();
                base._Mostrar_Mante = false;
                base._Tipo_Visual = _Tipos_Visuales.Combo;
            }
        }

        private void _Preparar_DataTable()
        {
            // GENERAMOS EL DATATABLE DE DATOS
            DataTable ldt = new DataTable();
            ldt.Columns.Add("codigo", typeof(int));
            ldt.Columns.Add("nombre", typeof(string));

            foreach (TipoDocCrearFactura _tip in Enum.GetValues(typeof(TipoDocCrearFactura)))
            {
                // NoCertificada appears only when the configuration's _No_cert is set. Borrador is
                // hidden in delivery mode, and CertificadaTerceros is never offered.
                if (_tip == TipoDocCrearFactura.NoCertificada && !FACTUCERT._FactuCertConfig._No_cert)
                    continue;
                if (_tip == TipoDocCrearFactura.Borrador && _ModoEntregas)
                    continue;
                if (_tip == TipoDocCrearFactura.CertificadaTerceros)
                    continue;
                // The enum value becomes the integer codigo key, and its description becomes the
                // shown nombre.
                ldt.Rows.Add(Convert.ToInt16(_tip), (_tip).__GetDescription());
            }

            // REALIZAMOS EL ORDENADO DE DATOS DE LA COLLECION, ORDENANDOLO POR EL CAMPO NOMBRE
            DataView _view = ldt.DefaultView;
            // Sorting by description means the combo order does not follow the enum values.
            _view.Sort = "nombre asc";
            DataTable _ldt_ordenado = _view.ToTable();

            // GENERAMOS LAS PROPIEDADES DEL CAMPO
            base._Clave = "codigo";
            base._Concepto = "nombre";
            base._DataTable = _ldt_ordenado;
        }

        private bool _lModoEntregas;
        public bool _ModoEntregas
        {
            get { return _lModoEntregas; }
            set
            {
                // Only an actual change rebuilds the list; setting the same value twice rebuilds
                // once. The constructor's first build runs with _ModoEntregas false.
                Boolean lPrimeraVez = (_lModoEntregas != value);
                _lModoEntregas = value;
                if (lPrimeraVez)
                {
                    _PrimeraVez = true;
                    _Preparar_DataTable();
                    _Refresh();
                }
            }
        }
    }


}
