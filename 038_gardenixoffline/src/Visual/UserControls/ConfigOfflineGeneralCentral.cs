/*
 * Edits the central's document series and a log-retention choice held by one GeneralCentralBizRule
 * instance. The constructor fills the retention combo from that rule's UltimoLog enum, and
 * _Binding ties the series box to Serie and the combo to Ultimo_Log. Loading, saving and deleting
 * all go through the same rule object, with _Save first checking the series text.
 */
using gardenix.offline.Negocio.Clases;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox.UserControls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigOfflineGeneralCentral : PaginaManteBase, ITabMante
    {
        private GeneralCentralBizRule _negocio = new GeneralCentralBizRule();

        public ConfigOfflineGeneralCentral()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the combo only exists after it.
            prepararUltimoLog();
        }

        public override void _BloquearControles(Boolean llReadOnlyPaginas)
        {
            txtSerie.Enabled = !llReadOnlyPaginas;
            ewcmbUltimoLog.Enabled = !llReadOnlyPaginas;
        }
        public override void _Binding()
        {
            // Adds each binding only on the first call; later calls re-read the current value from
            // the rule instead of adding a duplicate binding.
            if (txtSerie.DataBindings["_Codigo"] != null) txtSerie.DataBindings[0].ReadValue();
            else txtSerie.DataBindings.Add("_Codigo", this._negocio, "Serie", true);

            if (ewcmbUltimoLog.DataBindings["SelectedValue"] != null) ewcmbUltimoLog.DataBindings[0].ReadValue();
            else ewcmbUltimoLog.DataBindings.Add("SelectedValue", this._negocio, "Ultimo_Log", true);
        }

        private void prepararUltimoLog()
        {
            var llOpciones = new Dictionary<string, GeneralCentralBizRule.UltimoLog>();

            foreach (var value in Enum.GetValues(typeof(GeneralCentralBizRule.UltimoLog)))
            {
                // Each enum member's description is the key, so two members with the same
                // description would make Add throw.
                llOpciones.Add(((Enum)value).__GetDescription(), (GeneralCentralBizRule.UltimoLog)value);
            }

            ewcmbUltimoLog.DisplayMember = "Key";
            ewcmbUltimoLog.ValueMember = "Value";
            // ToList yields KeyValuePair items, which is why DisplayMember and ValueMember are
            // "Key" and "Value".
            ewcmbUltimoLog.DataSource = llOpciones.ToList();
        }

        private void ConfigOfflineGeneralCentral_Load(Object sender, EventArgs e)
        {
            this._negocio._Load();
        }

        public bool _Save()
        {
            // A null code passes this check; only empty or blank text such as "  " is refused, and
            // nothing is saved.
            if (this.txtSerie._Codigo != null && string.IsNullOrEmpty(this.txtSerie._Codigo.Trim()))
            {
                FUNCTIONS._MessageBox("No puede dejar vacía la casilla de serie de documento", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Error);
                this.txtSerie.Focus();
                return false;
            }

            return this._negocio._Save();
        }

        public bool _Delete()
        {
            return this._negocio._Delete();
        }

        public void _Load()
        {
            this._negocio._Load();
        }
    }
}
