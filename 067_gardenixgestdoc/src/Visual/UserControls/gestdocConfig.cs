// Written from its caller (Negocio/Clases/gestdocConfig._Visible, shown by gestdoc._BindForm in a
// tab of the company form): the screen of the company's document-management configuration, bound
// to the configuration object by _Binding.
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.gestdoc.Visual.UserControls
{
    public class gestdocConfig : UserControl
    {
        private readonly gardenix.gestdoc.Negocio.Clases.gestdocConfig _oConfiguracion;
        private Label lblEncriptacion;
        private ComboBox cmbEncriptacion;
        private CheckBox chkObserNewVersDoc;
        private CheckBox chkCopiaLocalDocumentos;

        public gestdocConfig(gardenix.gestdoc.Negocio.Clases.gestdocConfig toConfiguracion)
        {
            _oConfiguracion = toConfiguracion;
            InitializeComponent();
        }

        /// <summary>Enlaza los controles con la configuración (se llama de nuevo tras cada _Load).</summary>
        public void _Binding()
        {
            cmbEncriptacion.DataBindings.Clear();
            cmbEncriptacion.DataBindings.Add("SelectedValue", _oConfiguracion, "_TipoEncriptacion", true, DataSourceUpdateMode.OnPropertyChanged);

            chkObserNewVersDoc.DataBindings.Clear();
            chkObserNewVersDoc.DataBindings.Add("Checked", _oConfiguracion, "_ObserNewVersDoc", true, DataSourceUpdateMode.OnPropertyChanged);

            chkCopiaLocalDocumentos.DataBindings.Clear();
            chkCopiaLocalDocumentos.DataBindings.Add("Checked", _oConfiguracion, "_CopiaLocalDocumentos", true, DataSourceUpdateMode.OnPropertyChanged);
        }

        private DataTable TiposEncriptacion()
        {
            DataTable dtTipos = new DataTable();
            dtTipos.Columns.Add("codigo", typeof(int));
            dtTipos.Columns.Add("nombre");

            dtTipos.Rows.Add((int)gardenix.gestdoc.Negocio.Clases.eNivelEncrypt.Ninguno, "Sin encriptación");
            dtTipos.Rows.Add((int)gardenix.gestdoc.Negocio.Clases.eNivelEncrypt.Documention, "Documentos");

            return dtTipos;
        }

        private void InitializeComponent()
        {
            lblEncriptacion = new Label();
            cmbEncriptacion = new ComboBox();
            chkObserNewVersDoc = new CheckBox();
            chkCopiaLocalDocumentos = new CheckBox();
            SuspendLayout();
            // 
            // lblEncriptacion
            // 
            lblEncriptacion.AutoSize = true;
            lblEncriptacion.Location = new Point(12, 15);
            lblEncriptacion.Name = "lblEncriptacion";
            lblEncriptacion.Text = "Encriptación";
            // 
            // cmbEncriptacion
            // 
            cmbEncriptacion.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbEncriptacion.Location = new Point(160, 12);
            cmbEncriptacion.Name = "cmbEncriptacion";
            cmbEncriptacion.Size = new Size(200, 23);
            cmbEncriptacion.ValueMember = "codigo";
            cmbEncriptacion.DisplayMember = "nombre";
            cmbEncriptacion.DataSource = TiposEncriptacion();
            // 
            // chkObserNewVersDoc
            // 
            chkObserNewVersDoc.AutoSize = true;
            chkObserNewVersDoc.Location = new Point(12, 48);
            chkObserNewVersDoc.Name = "chkObserNewVersDoc";
            chkObserNewVersDoc.Text = "Pedir observaciones al guardar una nueva versión";
            // 
            // chkCopiaLocalDocumentos
            // 
            chkCopiaLocalDocumentos.AutoSize = true;
            chkCopiaLocalDocumentos.Location = new Point(12, 76);
            chkCopiaLocalDocumentos.Name = "chkCopiaLocalDocumentos";
            chkCopiaLocalDocumentos.Text = "Copia local de los documentos";
            // 
            // gestdocConfig
            // 
            Controls.Add(lblEncriptacion);
            Controls.Add(cmbEncriptacion);
            Controls.Add(chkObserNewVersDoc);
            Controls.Add(chkCopiaLocalDocumentos);
            Name = "gestdocConfig";
            Size = new Size(420, 110);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
