/*
 * Shows a value from 0 to 100 as a progress bar, with an optional caption beside it, laid out
 * right to left in an auto-sizing flow panel. Each property stores its value in a backing field
 * and passes it straight to the child control. _SetValor sets colour, caption and value in one
 * call.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.usuario.UserControls
{
    public class ewIntensityMeter : UserControl
    {
        private bool _lMostrarValoracion = true;
        private Color _oColor = Color.Green;
        private int _nValor = 0;
        private string _cDefinicion = "";

        private System.ComponentModel.IContainer components = null;
        private brinoria.objetos.ewFlowLayoutPanel _oFlowMain;
        private brinoria.objetos.ewlabel label_valoracion;
        private brinoria.objetos.ewprogressbar _oProgress;

        public ewIntensityMeter()
        {
            InitializeComponent();
        }

        #region Propiedades

        public bool _MostrarValoracion
        {
            get { return _lMostrarValoracion; }
            set
            {
                _lMostrarValoracion = value;
                label_valoracion.Visible = value;
            }
        }

        /// <summary>
        /// Values outside 0 to 100 are ignored, so the field and the bar keep their previous value:
        /// setting 150 after 40 leaves 40.
        /// </summary>
        public int _Valor
        {
            get { return _nValor; }
            set
            {
                if (value >= 0 && value <= 100)
                {
                    _nValor = value;
                    _oProgress.Value = value;
                }
            }
        }

        /// <summary>
        /// The colour goes to the flow panel's ForeColor, not to the progress bar directly.
        /// </summary>
        public Color _ColorBarra
        {
            get { return _oColor; }
            set
            {
                _oColor = value;
                _oFlowMain.ForeColor = value;
            }
        }

        public string _Definicion
        {
            get { return _cDefinicion; }
            set
            {
                _cDefinicion = value;
                label_valoracion.Text = value;
            }
        }

        #endregion

        #region Metodos

        /// <summary>
        /// The caption is replaced on every call, so leaving out tcDefinicion clears it to an empty
        /// string. The colour changes only when one is given, and it goes to the progress bar
        /// itself. The value passes through _Valor, so an out-of-range number is dropped after the
        /// caption has already changed.
        /// </summary>
        public void _SetValor(int tnValor, Color? toColor = null, string tcDefinicion = "")
        {
            if (toColor.HasValue)
            {
                _oProgress.ForeColor = toColor.Value;
            }

            _Definicion = tcDefinicion;

            _Valor = tnValor;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._oFlowMain = new brinoria.objetos.ewFlowLayoutPanel();
            this.label_valoracion = new brinoria.objetos.ewlabel();
            this._oProgress = new brinoria.objetos.ewprogressbar();
            this._oFlowMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // _oFlowMain
            // 
            this._oFlowMain.AutoSize = true;
            this._oFlowMain.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._oFlowMain.Controls.Add(this.label_valoracion);
            this._oFlowMain.Controls.Add(this._oProgress);
            this._oFlowMain.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this._oFlowMain.Location = new System.Drawing.Point(3, 4);
            this._oFlowMain.Name = "_oFlowMain";
            this._oFlowMain.Size = new System.Drawing.Size(180, 19);
            this._oFlowMain.TabIndex = 0;
            // 
            // label_valoracion
            // 
            this.label_valoracion.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
            this.label_valoracion.AutoSize = true;
            this.label_valoracion.Font = new System.Drawing.Font("Arial", 9.5F);
            this.label_valoracion.Location = new System.Drawing.Point(109, 3);
            this.label_valoracion.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.label_valoracion.Name = "label_valoracion";
            this.label_valoracion.Size = new System.Drawing.Size(68, 16);
            this.label_valoracion.TabIndex = 0;
            this.label_valoracion.Text = "Valoracion";
            // 
            // _oProgress
            // 
            this._oProgress.Font = new System.Drawing.Font("Arial", 9.5F);
            this._oProgress.Location = new System.Drawing.Point(3, 3);
            this._oProgress.Name = "_oProgress";
            this._oProgress.Size = new System.Drawing.Size(100, 13);
            this._oProgress.TabIndex = 1;
            this._oProgress.Value = 25;
            // 
            // ewIntensityMeter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this._oFlowMain);
            this.Name = "ewIntensityMeter";
            this.Size = new System.Drawing.Size(186, 26);
            this._oFlowMain.ResumeLayout(false);
            this._oFlowMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
