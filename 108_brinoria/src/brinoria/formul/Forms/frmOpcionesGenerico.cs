// Written from its callers (FrameFilter): a dialog that shows a formatted text and one button per
// option; _OpcionSeleccionada tells which button closed it (1 for the first, 0 when closed
// otherwise).
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.objetos;

namespace brinoria.formul.Forms
{
    public class frmOpcionesGenerico : FormBase
    {
        private List<string> _lstTextosOpciones = new List<string>();
        private int _nOpcionSeleccionada;

        private RichTextBox rtbTexto;
        private ewlabel ewLabelTitulo;
        private FlowLayoutPanel flowOpciones;

        public frmOpcionesGenerico()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Title shown above the text and as the window's caption.
        /// </summary>
        public string _Titulo
        {
            get { return ewLabelTitulo.Text; }
            set
            {
                ewLabelTitulo.Text = value;
                Text = value;
            }
        }

        /// <summary>
        /// The explanation, in RTF.
        /// </summary>
        public string _TextoRTF
        {
            get { return rtbTexto.Rtf; }
            set { rtbTexto.Rtf = value; }
        }

        /// <summary>
        /// Texts of the option buttons, first option first ("&amp;" marks the access key).
        /// </summary>
        public List<string> _ListaTextosOpciones
        {
            get { return _lstTextosOpciones; }
            set
            {
                _lstTextosOpciones = value ?? new List<string>();
                flowOpciones.Controls.Clear();
                // The panel flows right to left, so the first option is added last to sit leftmost.
                for (int i = _lstTextosOpciones.Count - 1; i >= 0; i--)
                {
                    ewbutton loBoton = new ewbutton();
                    loBoton.Text = _lstTextosOpciones[i];
                    loBoton.Tag = i + 1;
                    loBoton.AutoSize = true;
                    loBoton.Height = 32;
                    loBoton.Click += Opcion_Click;
                    flowOpciones.Controls.Add(loBoton);
                }
            }
        }

        /// <summary>
        /// Option chosen, counted from 1; 0 while none was.
        /// </summary>
        public int _OpcionSeleccionada
        {
            get { return _nOpcionSeleccionada; }
        }

        private void Opcion_Click(object sender, EventArgs e)
        {
            _nOpcionSeleccionada = (int)((Control)sender).Tag;
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.ewLabelTitulo = new brinoria.objetos.ewlabel();
            this.rtbTexto = new System.Windows.Forms.RichTextBox();
            this.flowOpciones = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // ewLabelTitulo
            // 
            this.ewLabelTitulo.Dock = System.Windows.Forms.DockStyle.Top;
            this.ewLabelTitulo.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold);
            this.ewLabelTitulo.Name = "ewLabelTitulo";
            this.ewLabelTitulo.Padding = new System.Windows.Forms.Padding(8, 8, 8, 0);
            this.ewLabelTitulo.Size = new System.Drawing.Size(484, 34);
            // 
            // rtbTexto
            // 
            this.rtbTexto.BackColor = System.Drawing.SystemColors.Window;
            this.rtbTexto.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.rtbTexto.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtbTexto.Name = "rtbTexto";
            this.rtbTexto.ReadOnly = true;
            this.rtbTexto.TabStop = false;
            // 
            // flowOpciones
            // 
            this.flowOpciones.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.flowOpciones.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowOpciones.Name = "flowOpciones";
            this.flowOpciones.Padding = new System.Windows.Forms.Padding(8);
            this.flowOpciones.Size = new System.Drawing.Size(484, 52);
            // 
            // frmOpcionesGenerico
            // 
            this.ClientSize = new System.Drawing.Size(484, 260);
            this.Controls.Add(this.rtbTexto);
            this.Controls.Add(this.flowOpciones);
            this.Controls.Add(this.ewLabelTitulo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOpcionesGenerico";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
