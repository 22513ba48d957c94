// Written from its callers: FormModelo's generation tab holds it (designer: userDeclaracion),
// gives it the model (_Modelo) and reads back whether the declaration is complementary or
// substitutive and the number of the declaration it completes or replaces, to name an existing
// declaration before a new one is generated. The choice is kept on the model too
// (ModeloFiscal._TipoDeclaracion, _NumeroJustificante, _NumeroDeclaracionAnterior), where the
// generation reads it, with the period to file (ModeloFiscal._NumeroPeriodo), chosen among the
// periods the model loaded (_PeriodosVisual, else _Periodos).
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Modelos.Interficies;

namespace CallaBex.S50.Modelos.UserControls
{
    public class UserDeclaracion : UserControl
    {
        private IModeloFiscal _oModelo;
        private bool _lCargando = false;

        private ewPanelTitulo ewPanelTituloDeclaracion;
        private RadioButton rbNormal;
        private RadioButton rbComplementaria;
        private RadioButton rbSustitutiva;
        private ewlabel ewlblNumeroJustificante;
        private ewtextbox ewtxtNumeroJustificante;
        private ewlabel ewlblNumeroDeclaracionAnterior;
        private ewtextbox ewtxtNumeroDeclaracionAnterior;
        private ewlabel ewlblPeriodo;
        private ewcombobox ewcmbPeriodo;
        private readonly List<string> _lstPeriodos = new List<string>();

        public UserDeclaracion()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The model being generated. Complementary and substitutive declarations are offered only
        /// where the model allows them.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IModeloFiscal _Modelo
        {
            get { return _oModelo; }
            set
            {
                _oModelo = value;
                _Refresh();
            }
        }

        /// <summary>
        /// Shows the model's declaration type and numbers again.
        /// </summary>
        public void _Refresh()
        {
            ModeloFiscal loModelo = _oModelo as ModeloFiscal;
            if (loModelo == null)
            {
                return;
            }

            _lCargando = true;
            rbComplementaria.Enabled = loModelo._Complementaria;
            rbSustitutiva.Enabled = loModelo._Sustitutiva;
            rbComplementaria.Checked = loModelo._DeclaracionComplementaria;
            rbSustitutiva.Checked = loModelo._DeclaracionSustitutiva;
            rbNormal.Checked = !rbComplementaria.Checked && !rbSustitutiva.Checked;
            ewtxtNumeroJustificante.Text = loModelo._NumeroJustificante;
            ewtxtNumeroDeclaracionAnterior.Text = loModelo._NumeroDeclaracionAnterior;
            CargarPeriodos(loModelo);
            _lCargando = false;
            RefrescarNumeros();
        }

        private bool _lReadOnly = false;

        [DefaultValue(false)]
        public bool _ReadOnly
        {
            get { return _lReadOnly; }
            set
            {
                _lReadOnly = value;
                this.Enabled = !value;
            }
        }

        /// <summary>
        /// A complementary declaration needs the receipt number of the declaration it completes,
        /// a substitutive one the number of the declaration it replaces.
        /// </summary>
        public bool _Valid()
        {
            if (rbComplementaria.Checked && string.IsNullOrWhiteSpace(ewtxtNumeroJustificante.Text))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe indicar el número de justificante de la declaración complementaria.", "Declaración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (rbSustitutiva.Checked && string.IsNullOrWhiteSpace(ewtxtNumeroDeclaracionAnterior.Text))
            {
                brinoria.functions.FUNCTIONS._MessageBox("Debe indicar el número de la declaración anterior que sustituye.", "Declaración", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            return true;
        }

        [DefaultValue(false)]
        public bool _DeclaracionComplementaria
        {
            get { return rbComplementaria.Checked; }
            set { rbComplementaria.Checked = value; }
        }

        [DefaultValue(false)]
        public bool _DeclaracionSustitutiva
        {
            get { return rbSustitutiva.Checked; }
            set { rbSustitutiva.Checked = value; }
        }

        [DefaultValue("")]
        public string _NumeroJustificante
        {
            get { return ewtxtNumeroJustificante.Text; }
            set { ewtxtNumeroJustificante.Text = value; }
        }

        [DefaultValue("")]
        public string _NumeroDeclaracionAnterior
        {
            get { return ewtxtNumeroDeclaracionAnterior.Text; }
            set { ewtxtNumeroDeclaracionAnterior.Text = value; }
        }

        /// <summary>
        /// Each number box is enabled only with its declaration type, and the choice is passed on
        /// to the model.
        /// </summary>
        private void RefrescarNumeros()
        {
            ewtxtNumeroJustificante.Enabled = rbComplementaria.Checked;
            ewtxtNumeroDeclaracionAnterior.Enabled = rbSustitutiva.Checked;

            ModeloFiscal loModelo = _oModelo as ModeloFiscal;
            if (_lCargando || loModelo == null)
            {
                return;
            }

            loModelo._TipoDeclaracion = rbComplementaria.Checked ? eTipoDeclaracion.Complementaria : (rbSustitutiva.Checked ? eTipoDeclaracion.Sustitutiva : eTipoDeclaracion.Normal);
            loModelo._NumeroJustificante = rbComplementaria.Checked ? ewtxtNumeroJustificante.Text.Trim() : string.Empty;
            loModelo._NumeroDeclaracionAnterior = rbSustitutiva.Checked ? ewtxtNumeroDeclaracionAnterior.Text.Trim() : string.Empty;
        }

        /// <summary>
        /// The periods the model can file: the settled ones, or all of them where the model files
        /// unsettled periods too (withholdings). A split year names each by its "periodoejer",
        /// a calendar year by its number and shows its fiscal period ("1T", "01"); the model's
        /// period is the one selected. An annual model files the whole year.
        /// </summary>
        private void CargarPeriodos(ModeloFiscal toModelo)
        {
            _lstPeriodos.Clear();
            ewcmbPeriodo.Items.Clear();
            DataTable loPeriodos = toModelo._PeriodosVisual() ?? toModelo._Periodos ?? new DataTable();
            foreach (DataRow loRow in loPeriodos.Rows)
            {
                if (!toModelo._PeriodosRetenciones && !Convert.ToBoolean(loRow["liquidado"]))
                {
                    continue;
                }
                string lcPeriodo = Convert.ToString(loRow[toModelo._lEjercicio_Partido ? "periodoejer" : "periodo"]).Trim();
                _lstPeriodos.Add(lcPeriodo);
                ewcmbPeriodo.Items.Add(toModelo._lEjercicio_Partido ? lcPeriodo : Convert.ToString(loRow["periodofiscal"]).Trim());
            }
            ewcmbPeriodo.SelectedIndex = _lstPeriodos.IndexOf(toModelo._NumeroPeriodo ?? "");
            ewcmbPeriodo.Enabled = !toModelo._Anual;
        }

        private void Periodo_SelectedIndexChanged(object sender, EventArgs e)
        {
            ModeloFiscal loModelo = _oModelo as ModeloFiscal;
            if (!_lCargando && loModelo != null && ewcmbPeriodo.SelectedIndex >= 0)
            {
                loModelo._NumeroPeriodo = _lstPeriodos[ewcmbPeriodo.SelectedIndex];
            }
        }

        private void TipoDeclaracion_CheckedChanged(object sender, EventArgs e)
        {
            RefrescarNumeros();
        }

        private void Numero_TextChanged(object sender, EventArgs e)
        {
            RefrescarNumeros();
        }

        private void InitializeComponent()
        {
            this.ewPanelTituloDeclaracion = new ewPanelTitulo();
            this.rbNormal = new RadioButton();
            this.rbComplementaria = new RadioButton();
            this.rbSustitutiva = new RadioButton();
            this.ewlblNumeroJustificante = new ewlabel();
            this.ewtxtNumeroJustificante = new ewtextbox();
            this.ewlblNumeroDeclaracionAnterior = new ewlabel();
            this.ewtxtNumeroDeclaracionAnterior = new ewtextbox();
            this.ewlblPeriodo = new ewlabel();
            this.ewcmbPeriodo = new ewcombobox();
            this.SuspendLayout();
            // 
            // ewPanelTituloDeclaracion
            // 
            this.ewPanelTituloDeclaracion._Titulo = "Tipo de declaración";
            this.ewPanelTituloDeclaracion.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.ewPanelTituloDeclaracion.Location = new Point(10, 0);
            this.ewPanelTituloDeclaracion.Name = "ewPanelTituloDeclaracion";
            this.ewPanelTituloDeclaracion.Size = new Size(750, 26);
            this.ewPanelTituloDeclaracion.TabStop = false;
            // 
            // rbNormal
            // 
            this.rbNormal.AutoSize = true;
            this.rbNormal.Checked = true;
            this.rbNormal.Location = new Point(25, 36);
            this.rbNormal.Name = "rbNormal";
            this.rbNormal.TabIndex = 0;
            this.rbNormal.Text = "Normal";
            this.rbNormal.CheckedChanged += new EventHandler(this.TipoDeclaracion_CheckedChanged);
            // 
            // rbComplementaria
            // 
            this.rbComplementaria.AutoSize = true;
            this.rbComplementaria.Location = new Point(25, 66);
            this.rbComplementaria.Name = "rbComplementaria";
            this.rbComplementaria.TabIndex = 1;
            this.rbComplementaria.Text = "Complementaria";
            this.rbComplementaria.CheckedChanged += new EventHandler(this.TipoDeclaracion_CheckedChanged);
            // 
            // ewlblNumeroJustificante
            // 
            this.ewlblNumeroJustificante.AutoSize = true;
            this.ewlblNumeroJustificante.Location = new Point(200, 68);
            this.ewlblNumeroJustificante.Name = "ewlblNumeroJustificante";
            this.ewlblNumeroJustificante.Text = "Número de justificante:";
            // 
            // ewtxtNumeroJustificante
            // 
            this.ewtxtNumeroJustificante.Enabled = false;
            this.ewtxtNumeroJustificante.Location = new Point(380, 65);
            this.ewtxtNumeroJustificante.MaxLength = 13;
            this.ewtxtNumeroJustificante.Name = "ewtxtNumeroJustificante";
            this.ewtxtNumeroJustificante.Size = new Size(150, 23);
            this.ewtxtNumeroJustificante.TabIndex = 2;
            this.ewtxtNumeroJustificante.TextChanged += new EventHandler(this.Numero_TextChanged);
            // 
            // rbSustitutiva
            // 
            this.rbSustitutiva.AutoSize = true;
            this.rbSustitutiva.Location = new Point(25, 96);
            this.rbSustitutiva.Name = "rbSustitutiva";
            this.rbSustitutiva.TabIndex = 3;
            this.rbSustitutiva.Text = "Sustitutiva";
            this.rbSustitutiva.CheckedChanged += new EventHandler(this.TipoDeclaracion_CheckedChanged);
            // 
            // ewlblNumeroDeclaracionAnterior
            // 
            this.ewlblNumeroDeclaracionAnterior.AutoSize = true;
            this.ewlblNumeroDeclaracionAnterior.Location = new Point(200, 98);
            this.ewlblNumeroDeclaracionAnterior.Name = "ewlblNumeroDeclaracionAnterior";
            this.ewlblNumeroDeclaracionAnterior.Text = "Número de declaración anterior:";
            // 
            // ewtxtNumeroDeclaracionAnterior
            // 
            this.ewtxtNumeroDeclaracionAnterior.Enabled = false;
            this.ewtxtNumeroDeclaracionAnterior.Location = new Point(380, 95);
            this.ewtxtNumeroDeclaracionAnterior.MaxLength = 13;
            this.ewtxtNumeroDeclaracionAnterior.Name = "ewtxtNumeroDeclaracionAnterior";
            this.ewtxtNumeroDeclaracionAnterior.Size = new Size(150, 23);
            this.ewtxtNumeroDeclaracionAnterior.TabIndex = 4;
            this.ewtxtNumeroDeclaracionAnterior.TextChanged += new EventHandler(this.Numero_TextChanged);
            // 
            // ewlblPeriodo
            // 
            this.ewlblPeriodo.AutoSize = true;
            this.ewlblPeriodo.Location = new Point(25, 139);
            this.ewlblPeriodo.Name = "ewlblPeriodo";
            this.ewlblPeriodo.Text = "Periodo:";
            // 
            // ewcmbPeriodo
            // 
            this.ewcmbPeriodo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.ewcmbPeriodo.Location = new Point(200, 135);
            this.ewcmbPeriodo.Name = "ewcmbPeriodo";
            this.ewcmbPeriodo.Size = new Size(150, 23);
            this.ewcmbPeriodo.TabIndex = 5;
            this.ewcmbPeriodo.SelectedIndexChanged += new EventHandler(this.Periodo_SelectedIndexChanged);
            // 
            // UserDeclaracion
            // 
            this.Controls.Add(this.ewPanelTituloDeclaracion);
            this.Controls.Add(this.rbNormal);
            this.Controls.Add(this.rbComplementaria);
            this.Controls.Add(this.ewlblNumeroJustificante);
            this.Controls.Add(this.ewtxtNumeroJustificante);
            this.Controls.Add(this.rbSustitutiva);
            this.Controls.Add(this.ewlblNumeroDeclaracionAnterior);
            this.Controls.Add(this.ewtxtNumeroDeclaracionAnterior);
            this.Controls.Add(this.ewlblPeriodo);
            this.Controls.Add(this.ewcmbPeriodo);
            this.Name = "UserDeclaracion";
            this.Size = new Size(772, 272);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
