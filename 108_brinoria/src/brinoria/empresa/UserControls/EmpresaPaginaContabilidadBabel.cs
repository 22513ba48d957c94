/*
 * A tab page of the company maintenance screen that edits the Babel settings: a file path, mail
 * and subject text, and a set of export and import option combos. The full constructor builds the
 * layout and then fills each combo with an id/name table through preparaCombo. _Binding later ties
 * each control to a property of the Empresa held in _ewMante, and _BloquearControles switches
 * editing on or off. The combos must be filled before _Binding runs, because the SelectedValue
 * bindings are matched against the "id" column.
 */
using System.Windows.Forms;
using System.Data;
using brinoria.formul.UserControls;


namespace brinoria.empresa.UserControls
{
    public partial class EmpresaPaginaContabilidadBabel : PaginaManteBase, brinoria.interficies.ITabMante
    {

        private bool _lReadOnly;

        #region  *** Propiedades ***
        /// <summary>
        /// Casts the shared maintenance object; this throws InvalidCastException if _ewMante holds
        /// something other than an Empresa.
        /// </summary>
        public Empresa _oEmpresa => (Empresa)_ewMante;
        public string _Empresa => _ewMante._Codigo;
        #endregion

        #region *** Constructors ***
        /// <summary>
        /// This constructor only builds the layout. It sets no _ewMante and runs no combo setup, so
        /// the combos keep the item lists from InitializeComponent.
        /// </summary>
        public EmpresaPaginaContabilidadBabel() =>
            InitializeComponent();

        public EmpresaPaginaContabilidadBabel(ewbase.ewMante toEmpresa, formul.FormBase loForm = null)
        {
            InitializeComponent();
            // In design mode the page stops after layout, so no data tables are attached in the
            // designer.
            if (DesignMode) return;

            eventosControles();
            _ewMante = toEmpresa;
            _oForm = loForm;
            // Runs after _ewMante and _oForm are set, and replaces every combo's designer items
            // with an id/name table.
            constructorVarios();

        }

        private void constructorVarios()
        {

            ////EXPORTACIÓN
            preparaCombo(cmbTipoUsuarioExp, new object[] { "1", "2" }, new object[] { "Cliente", "Asesor" });
            preparaCombo(cmbPanCuentasExp, new object[] { false, true }, new object[] { "No", "Sí" });
            preparaCombo(cmbAsientosExp, new object[] { false, true }, new object[] { "No", "Sí" });
            preparaCombo(cmbAsientosBorradosExp, new object[] { false, true }, new object[] { "No", "Sí" });
            preparaCombo(cmbPunteosExp, new object[] { false, true }, new object[] { "No", "Sí" });
            preparaCombo(cmbSoloNoTraspExp, new object[] { false, true }, new object[] { "No", "Sí" });

            ////IMPORTACIÓN
            preparaCombo(cmbArbolContableImp, new object[] { false, true }, new object[] { "No", "Sí" });
            // The id strings "0", "1" and "2" pair by position with the three names, so "Solo
            // nuevos" maps to "2". cmbAsientosImp gets three entries here, although the designer
            // listed only two.
            preparaCombo(cmbDatosEmpresaImp, new object[] { "0", "1", "2" }, new object[] { "Ninguno", "Todos", "Solo nuevos" });
            preparaCombo(cmbAsientosImp, new object[] { "0", "1", "2" }, new object[] { "Ninguno", "Todos", "Solo nuevos" });
            preparaCombo(cmbAsientosBorradosImp, new object[] { false, true }, new object[] { "No", "Sí" });
            preparaCombo(cmbPunteosImp, new object[] { false, true }, new object[] { "No", "Sí" });
            preparaCombo(cmbContaPresupuestariaExport, new object[] { false, true }, new object[] { "No", "Sí" });
            preparaCombo(cmbContaPresupuestariaImport, new object[] { "0", "1" }, new object[] { "Ninguno", "Solo nuevos" });
            preparaCombo(cmbCuentasSecundarias, new object[] { "0", "1", "2" }, new object[] { "Ninguno", "Todos", "Solo nuevas" });
        }

        #endregion

        protected override void eventosControles()
        {
        }

        /// <summary>
        /// Builds a two-column table that pairs toId[i] with toValue[i]. toValue must be at least
        /// as long as toId, or the indexing throws IndexOutOfRangeException. For example, ids
        /// {"1","2"} with names {"Cliente","Asesor"} give the rows (1, Cliente) and (2, Asesor).
        /// </summary>
        private void preparaCombo(objetos.ewcombobox toCombo, object[] toId, object[] toValue)
        {
            DataTable loDt = new DataTable();
            loDt.Columns.Add("id");
            loDt.Columns.Add("nombre");

            for (int i = 0; i < toId.Length; i++)
                loDt.Rows.Add(new object[] { toId[i], toValue[i] });

            // ValueMember and DisplayMember are set before DataSource, so the combo shows names
            // and exposes ids from the moment it is bound.
            toCombo.ValueMember = "id";
            toCombo.DisplayMember = "nombre";
            // Items must be emptied before DataSource is set, because changing Items once a data
            // source is attached throws.
            toCombo.Items.Clear();
            toCombo.DataSource = loDt;
        }

        /// <summary>
        /// The text fields become read-only while the combos are disabled instead; _lReadOnly keeps
        /// the last state passed in.
        /// </summary>
        public override void _BloquearControles(bool llReadOnlyPaginas)
        {
            _lReadOnly = llReadOnlyPaginas;
            txtRutaFicherosBabel._ReadOnly = llReadOnlyPaginas;
            txtMailBabel.ReadOnly = llReadOnlyPaginas;
            txtAsuntoBabel.ReadOnly = llReadOnlyPaginas;

            ////EXPORTACIÓN
            cmbTipoUsuarioExp.Enabled = !llReadOnlyPaginas;
            cmbPanCuentasExp.Enabled = !llReadOnlyPaginas;
            cmbAsientosExp.Enabled = !llReadOnlyPaginas;
            cmbAsientosBorradosExp.Enabled = !llReadOnlyPaginas;
            cmbPunteosExp.Enabled = !llReadOnlyPaginas;
            cmbSoloNoTraspExp.Enabled = !llReadOnlyPaginas;

            ////IMPORTACIÓN
            cmbArbolContableImp.Enabled = !llReadOnlyPaginas;
            cmbDatosEmpresaImp.Enabled = !llReadOnlyPaginas;
            cmbAsientosImp.Enabled = !llReadOnlyPaginas;
            cmbAsientosBorradosImp.Enabled = !llReadOnlyPaginas;
            cmbPunteosImp.Enabled = !llReadOnlyPaginas;
            cmbContaPresupuestariaExport.Enabled = !llReadOnlyPaginas;
            cmbContaPresupuestariaImport.Enabled = !llReadOnlyPaginas;
            cmbCuentasSecundarias.Enabled = !llReadOnlyPaginas;
        }

        /// <summary>
        /// Existing bindings are removed first because adding a second binding for the same control
        /// property throws, so this method can be called repeatedly.
        /// </summary>
        public override void _Binding()
        {
            txtRutaFicherosBabel.DataBindings.Clear();
            txtMailBabel.DataBindings.Clear();
            txtAsuntoBabel.DataBindings.Clear();

            ////EXPORTACIÓN
            cmbTipoUsuarioExp.DataBindings.Clear();
            cmbPanCuentasExp.DataBindings.Clear();
            cmbAsientosExp.DataBindings.Clear();
            cmbAsientosBorradosExp.DataBindings.Clear();
            cmbPunteosExp.DataBindings.Clear();
            cmbSoloNoTraspExp.DataBindings.Clear();

            ////IMPORTACIÓN
            cmbDatosEmpresaImp.DataBindings.Clear();
            cmbArbolContableImp.DataBindings.Clear();
            cmbAsientosImp.DataBindings.Clear();
            cmbAsientosBorradosImp.DataBindings.Clear();
            cmbPunteosImp.DataBindings.Clear();
            cmbContaPresupuestariaExport.DataBindings.Clear();
            cmbContaPresupuestariaImport.DataBindings.Clear();
            cmbCuentasSecundarias.DataBindings.Clear();

            // Only a company with a non-blank code is bound. Otherwise the controls are filled
            // directly, and edits are not written back to the object.
            if (!string.IsNullOrWhiteSpace(_oEmpresa._Codigo))
            {
                // The last argument turns on formatting, so values are converted between the
                // property type and the control value on each transfer.
                txtRutaFicherosBabel.DataBindings.Add("_Text", _oEmpresa, "_BabelRutaFicheros", true);
                txtMailBabel.DataBindings.Add("Text", _oEmpresa, "_BabelMail", true);
                txtAsuntoBabel.DataBindings.Add("Text", _oEmpresa, "_BabelAsunto", true);

                ////EXPORTACIÓN
                cmbTipoUsuarioExp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelExpTipoUsuario", true);
                cmbPanCuentasExp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelExpPlanCuentas", true);
                cmbAsientosExp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelExpAsientos", true);
                cmbAsientosBorradosExp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelExpAsientosBorrados", true);
                cmbPunteosExp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelExpPunteos", true);
                cmbSoloNoTraspExp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelExpNoTras", true);

                ////IMPORTACIÓN
                cmbDatosEmpresaImp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelImpDatosEmpresa", true);
                cmbArbolContableImp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelImpArbolContable", true);
                cmbAsientosImp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelImpAsientos", true);
                cmbAsientosBorradosImp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelImpAsientosBorrados", true);
                cmbPunteosImp.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelImpPunteos", true);
                cmbContaPresupuestariaExport.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelContabilidadPresupuestariaExport", true);
                cmbContaPresupuestariaImport.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelContabilidadPresupuestariaImport", true);
                cmbCuentasSecundarias.DataBindings.Add("SelectedValue", _oEmpresa, "_BabelCuentasSecundarias", true);
            }
            else
            {
                txtRutaFicherosBabel._Text = "";
                txtMailBabel.Text = "";
                txtAsuntoBabel.Text = "";

                ////EXPORTACIÓN
                cmbTipoUsuarioExp.SelectedValue = "Cliente";
                cmbPanCuentasExp.SelectedValue = "No";
                cmbAsientosExp.SelectedValue = "No";
                cmbAsientosBorradosExp.SelectedValue = "No";
                cmbPunteosExp.SelectedValue = "No";
                cmbSoloNoTraspExp.SelectedValue = "No";

                ////IMPORTACIÓN
                cmbArbolContableImp.SelectedValue = "No";
                cmbDatosEmpresaImp.SelectedValue = "Ninguno";
                cmbAsientosImp.SelectedValue = "Ninguno";
                cmbAsientosBorradosImp.SelectedValue = "No";
                cmbPunteosImp.SelectedValue = "No";

                cmbContaPresupuestariaExport.SelectedValue = "No";
                cmbContaPresupuestariaImport.SelectedValue = "Ninguno";
                cmbCuentasSecundarias.SelectedValue = "Ninguno";
            }
        }

        /// <summary>
        /// Returns null for every name, including the one listed case.
        /// </summary>
        public override object _ObtenerDato(string tcNombreDato)
        {
            switch (tcNombreDato)
            {
                case "NmbreDatoConsultar":
                    break;

                default:
                    break;
            }

            return null;
        }

    }
}
