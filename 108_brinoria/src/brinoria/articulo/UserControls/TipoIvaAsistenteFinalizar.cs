/*
 * Last page of the VAT-type wizard, which runs the creation work on a BackgroundWorker. Setting
 * _DatosIva hands the worker to the data object, and it must be set before the work starts because
 * DoWork calls _oDatos._Finalizar. Progress reports carrying InfoProgresBar update the bar, the
 * status label and a log text box. On completion the bar is filled, the created type is shown if
 * the work succeeded and the checkbox is ticked, and _Parent is told the result.
 */
using brinoria.articulo.Clases;
using brinoria.articulo.Forms;
using brinoria.formul.Classes;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.articulo.UserControls
{
    public class TipoIvaAsistenteFinalizar : DatosAsiententeIvaBase, IDatosAsiententeIva
    {
        /// <summary>
        /// Running log of general messages from the progress reports, kept across reports for the
        /// control's lifetime.
        /// </summary>
        private string _cTextGeneral;

        private IContainer components;
        private ewlabel ewLabelTitulo;
        private ewlabel ewLabelConf;
        private ewprogressbar ewProgressBar;
        private ewcheckbox ewCkVerTipo;
        private BackgroundWorker ewWorker;
        private TextBox txtBoxError;
        private ewlabel ewlLabelEstado;
        private Label lblLabel1;

        /// <summary>
        /// Hiding the checkbox also clears it, so a hidden option can never open the created type
        /// on completion.
        /// </summary>
        public bool _MostrarCheckAbrirTipo
        {
            get
            {
                return ewCkVerTipo.Visible;
            }
            set
            {
                ewCkVerTipo.Visible = value;
                if (!value)
                    ewCkVerTipo.Checked = false;
            }
        }

        /// <summary>
        /// Receives the success flag through _Finalizar when the background work ends. If it is
        /// null, completion only updates this control.
        /// </summary>
        public frmAsistenteTiposIvas _Parent;
        public override DatosIva _DatosIva
        {
            get { return _oDatos; }
            set
            {
                _oDatos = value;
                _oDatos._BackgroundWorker = ewWorker;
                // A _Tipo of zero maps to enum value 0, and any other value maps to 1.
                _TipoImpuesto = (DatosIva.TipoImpuesto)(_oDatos._Tipo == 0 ? 0 : 1);
            }
        }

        private DatosIva.TipoImpuesto _oTipoImpuesto = DatosIva.TipoImpuesto.NO_SELECCIONADO;

        private DatosIva.TipoImpuesto _TipoImpuesto
        {
            get { return _oTipoImpuesto; }
            set
            {
                // The checkbox caption is rebuilt only when the tax kind actually changes,
                // replacing the designer's {0} placeholder with _oDatos._Tipo.
                if (_oTipoImpuesto != value)
                {
                    _oTipoImpuesto = value;
                    ewCkVerTipo.Text = string.Format("Ver tipo de {0} creado", _oDatos._Tipo);
                }
            }
        }

        public TipoIvaAsistenteFinalizar()
        {
            InitializeComponent();
            // Clears the designer's placeholder texts before any progress is reported.
            txtBoxError.Text = "";
            ewlLabelEstado.Text = "";
        }
        
        private void ewWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ewProgressBar.Value = ewProgressBar.Maximum;
            // Error is checked first because reading Result throws when the work failed. A null or
            // false result also counts as failure.
            bool bCorrecto = e.Error == null && Convert.ToBoolean(e.Result);
            
            if (bCorrecto && ewCkVerTipo.Checked)
                _oDatos._TipoIva._Show();

            if (_Parent != null)
                _Parent._Finalizar(bCorrecto);
        }

        private void ewWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            ewProgressBar.Visible = true;
            // A report whose UserState is not InfoProgresBar only makes the bar visible.
            if (e.UserState is InfoProgresBar)
            {
                InfoProgresBar oInfo = (InfoProgresBar)e.UserState;
                ewlLabelEstado.Text = oInfo._cMessage;
                if (!string.IsNullOrEmpty(oInfo._cMessageGeneral))
                {
                    // General messages are appended one per line, with no newline before the
                    // first. For example, "A" then "B" gives "A", newline, "B".
                    _cTextGeneral = string.Format("{0}{1}{2}", _cTextGeneral, string.IsNullOrEmpty(_cTextGeneral) ? string.Empty : Environment.NewLine, oInfo._cMessageGeneral);
                }
                
                // The box shows the log followed by the current message. That current message is
                // replaced by the next report unless it was also sent as a general message.
                txtBoxError.Text = string.Format("{0}{1}{2}", _cTextGeneral, string.IsNullOrEmpty(_cTextGeneral) ? string.Empty : Environment.NewLine, oInfo._cMessage);
                // Moves the caret to the end so the newest line scrolls into view.
                txtBoxError.SelectionStart = txtBoxError.Text.Length;
                txtBoxError.ScrollToCaret();
                
                ewProgressBar.Value = oInfo._nProgress;
                ewProgressBar.Maximum = oInfo._nMax;

                // Forces an immediate repaint so each report is visible even when reports arrive
                // in quick succession.
                Refresh();
            }
        }

        private void ewWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. The returned value becomes e.Result, and any exception
            // thrown here reaches the completed handler as e.Error.
            e.Result = _oDatos._Finalizar();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.ewWorker = new BackgroundWorker();
            this.ewLabelConf = new ewlabel();
            this.ewLabelTitulo = new ewlabel();
            this.ewProgressBar = new ewprogressbar();
            this.ewCkVerTipo = new ewcheckbox();
            this.txtBoxError = new TextBox();
            this.ewlLabelEstado = new ewlabel();
            this.lblLabel1 = new Label();
            this.SuspendLayout();
            // 
            // ewWorker
            // 
            this.ewWorker.WorkerReportsProgress = true;
            this.ewWorker.WorkerSupportsCancellation = true;
            this.ewWorker.DoWork += new DoWorkEventHandler(this.ewWorker_DoWork);
            this.ewWorker.ProgressChanged += new ProgressChangedEventHandler(this.ewWorker_ProgressChanged);
            this.ewWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.ewWorker_RunWorkerCompleted);
            // 
            // ewLabelConf
            // 
            this.ewLabelConf.AutoSize = true;
            this.ewLabelConf.Font = new Font("Segoe UI", 18F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.ewLabelConf.Location = new Point(15, 18);
            this.ewLabelConf.Name = "ewLabelConf";
            this.ewLabelConf.Size = new Size(325, 32);
            this.ewLabelConf.TabIndex = 0;
            this.ewLabelConf.Text = "Creando nuevos tipos de IVA";
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Font = new Font("Segoe UI", 9.5F);
            this.ewLabelTitulo.Location = new Point(0, 0);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Size = new Size(100, 23);
            this.ewLabelTitulo.TabIndex = 0;
            // 
            // ewProgressBar
            // 
            this.ewProgressBar.Font = new Font("Segoe UI", 9.5F);
            this.ewProgressBar.Location = new Point(21, 444);
            this.ewProgressBar.Name = "ewProgressBar";
            this.ewProgressBar.Size = new Size(718, 20);
            this.ewProgressBar.TabIndex = 1;
            this.ewProgressBar.Visible = false;
            // 
            // ewCkVerTipo
            // 
            this.ewCkVerTipo._GuardarEnSettings = false;
            this.ewCkVerTipo._OpcionConfiguracion = "";
            this.ewCkVerTipo._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
            this.ewCkVerTipo._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
            this.ewCkVerTipo.AutoSize = true;
            this.ewCkVerTipo.Font = new Font("Segoe UI", 9.5F);
            this.ewCkVerTipo.Location = new Point(15, 513);
            this.ewCkVerTipo.Name = "ewCkVerTipo";
            this.ewCkVerTipo.Size = new Size(157, 21);
            this.ewCkVerTipo.TabIndex = 3;
            this.ewCkVerTipo.Text = "Ver tipo de {0} creado";
            this.ewCkVerTipo.UseVisualStyleBackColor = true;
            this.ewCkVerTipo.Checked = true;
            // 
            // txtBoxError
            // 
            this.txtBoxError.Font = new Font("Segoe UI", 9F, FontStyle.Italic, GraphicsUnit.Point, ((byte)(0)));
            this.txtBoxError.Location = new Point(21, 108);
            this.txtBoxError.Multiline = true;
            this.txtBoxError.Name = "txtBoxError";
            this.txtBoxError.ReadOnly = true;
            this.txtBoxError.ScrollBars = ScrollBars.Vertical;
            this.txtBoxError.Size = new Size(718, 320);
            this.txtBoxError.TabIndex = 29;
            this.txtBoxError.TabStop = false;
            // 
            // ewlLabelEstado
            // 
            this.ewlLabelEstado.AutoSize = true;
            this.ewlLabelEstado.Font = new Font("Segoe UI", 9.5F);
            this.ewlLabelEstado.Location = new Point(27, 476);
            this.ewlLabelEstado.Name = "ewlLabelEstado";
            this.ewlLabelEstado.Size = new Size(59, 17);
            this.ewlLabelEstado.TabIndex = 2;
            this.ewlLabelEstado.Text = "ewlabel1";
            this.ewlLabelEstado.Visible = false;
            // 
            // lblLabel1
            // 
            this.lblLabel1.Font = new Font("Segoe UI", 12F);
            this.lblLabel1.Location = new Point(17, 81);
            this.lblLabel1.Name = "lblLabel1";
            this.lblLabel1.Size = new Size(387, 22);
            this.lblLabel1.TabIndex = 31;
            this.lblLabel1.Text = "Pulsa el botón Empezar para iniciar";
            // 
            // TipoIvaAsistenteFinalizar
            // 
            this.BackColor = Color.White;
            this.Controls.Add(this.lblLabel1);
            this.Controls.Add(this.txtBoxError);
            this.Controls.Add(this.ewCkVerTipo);
            this.Controls.Add(this.ewlLabelEstado);
            this.Controls.Add(this.ewProgressBar);
            this.Controls.Add(this.ewLabelConf);
            this.Name = "TipoIvaAsistenteFinalizar";
            this.Size = new Size(773, 553);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
