// Written from its callers: TipoCost._CargaPropiedades sets it as the record's
// _FormManteBaseType, so the maintenance framework opens it for the cost types (table
// TIPO_COST). Besides the code and name FormMante binds, it edits the cost's section
// (_Seccion, looked up by the first commit's txtSeccionFab in SECCIONES), its calculation
// (_TipoCalculo: TipoCost.TipoCalculo, per hour or per unit) and its value (_Valor).
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.formul.Forms;
using brinoria.objetos;
using CallaBex.S50.Fabricacion.Negocio.Mantes;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public class FormTipoCost : FormMante
    {
        private ewlabel ewlabelSeccion;
        private brinoria.txtbox.UserControls.txtSeccionFab txtSeccion;
        private ewlabel ewlabelCalculo;
        private ewcombobox ewcomboboxCalculo;
        private ewlabel ewlabelValor;
        private ewtextbox ewtextboxValor;

        public FormTipoCost()
        {
            InitializeComponent();
            _Pantalla = "TIPO_COST";
            loadTipoCalculo(ewcomboboxCalculo);
        }

        /// <summary>
        /// The combo's values are the integers stored in CALCULO (TipoCost.TipoCalculo).
        /// </summary>
        private void loadTipoCalculo(ewcombobox toCombo)
        {
            DataTable loDt = new DataTable();
            loDt.Columns.Add("id", typeof(int));
            loDt.Columns.Add("nombre");
            loDt.Rows.Add((int)TipoCost.TipoCalculo.CosteHora, "Coste por hora");
            loDt.Rows.Add((int)TipoCost.TipoCalculo.CosteUnidad, "Coste por unidad");
            toCombo.ValueMember = "id";
            toCombo.DisplayMember = "nombre";
            toCombo.DataSource = loDt;
            toCombo.DropDownStyle = ComboBoxStyle.DropDownList;
        }

        protected override void _Binding()
        {
            base._Binding();

            if (txtSeccion.DataBindings["_Codigo"] != null)
                txtSeccion.DataBindings[0].ReadValue();
            else
                txtSeccion.DataBindings.Add("_Codigo", _ewMante, "_Seccion", true);

            if (ewcomboboxCalculo.DataBindings["SelectedValue"] != null)
                ewcomboboxCalculo.DataBindings[0].ReadValue();
            else
                ewcomboboxCalculo.DataBindings.Add("SelectedValue", _ewMante, "_TipoCalculo", true);

            if (ewtextboxValor.DataBindings["Text"] != null)
                ewtextboxValor.DataBindings[0].ReadValue();
            else
                ewtextboxValor.DataBindings.Add("Text", _ewMante, "_Valor", true);
        }

        private void InitializeComponent()
        {
            this.ewlabelSeccion = new ewlabel();
            this.txtSeccion = new brinoria.txtbox.UserControls.txtSeccionFab();
            this.ewlabelCalculo = new ewlabel();
            this.ewcomboboxCalculo = new ewcombobox();
            this.ewlabelValor = new ewlabel();
            this.ewtextboxValor = new ewtextbox();
            this.tpGeneral.SuspendLayout();
            this.SuspendLayout();
            // 
            // ewlabelSeccion
            // 
            this.ewlabelSeccion.AutoSize = true;
            this.ewlabelSeccion.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelSeccion.Location = new Point(37, 30);
            this.ewlabelSeccion.Name = "ewlabelSeccion";
            this.ewlabelSeccion.Size = new Size(120, 17);
            this.ewlabelSeccion.Text = "Sección:";
            // 
            // txtSeccion
            // 
            this.txtSeccion.Font = new Font("Segoe UI", 9.5F);
            this.txtSeccion.Location = new Point(173, 27);
            this.txtSeccion.Name = "txtSeccion";
            this.txtSeccion.Size = new Size(360, 25);
            this.txtSeccion.TabIndex = 1;
            // 
            // ewlabelCalculo
            // 
            this.ewlabelCalculo.AutoSize = true;
            this.ewlabelCalculo.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelCalculo.Location = new Point(37, 61);
            this.ewlabelCalculo.Name = "ewlabelCalculo";
            this.ewlabelCalculo.Size = new Size(120, 17);
            this.ewlabelCalculo.Text = "Tipo de cálculo:";
            // 
            // ewcomboboxCalculo
            // 
            this.ewcomboboxCalculo.Font = new Font("Segoe UI", 9.5F);
            this.ewcomboboxCalculo.Location = new Point(173, 58);
            this.ewcomboboxCalculo.Name = "ewcomboboxCalculo";
            this.ewcomboboxCalculo.Size = new Size(160, 24);
            this.ewcomboboxCalculo.TabIndex = 2;
            // 
            // ewlabelValor
            // 
            this.ewlabelValor.AutoSize = true;
            this.ewlabelValor.Font = new Font("Segoe UI", 9.5F);
            this.ewlabelValor.Location = new Point(37, 92);
            this.ewlabelValor.Name = "ewlabelValor";
            this.ewlabelValor.Size = new Size(120, 17);
            this.ewlabelValor.Text = "Valor del coste:";
            // 
            // ewtextboxValor
            // 
            this.ewtextboxValor.Font = new Font("Segoe UI", 9.5F);
            this.ewtextboxValor.Location = new Point(173, 89);
            this.ewtextboxValor.Name = "ewtextboxValor";
            this.ewtextboxValor.Size = new Size(120, 25);
            this.ewtextboxValor.TabIndex = 3;
            this.ewtextboxValor.TextAlign = HorizontalAlignment.Right;
            // 
            // tpGeneral
            // 
            this.tpGeneral.Controls.Add(this.ewlabelSeccion);
            this.tpGeneral.Controls.Add(this.txtSeccion);
            this.tpGeneral.Controls.Add(this.ewlabelCalculo);
            this.tpGeneral.Controls.Add(this.ewcomboboxCalculo);
            this.tpGeneral.Controls.Add(this.ewlabelValor);
            this.tpGeneral.Controls.Add(this.ewtextboxValor);
            this.Name = "FormTipoCost";
            this.tpGeneral.ResumeLayout(false);
            this.tpGeneral.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
