/*
 * Title strip control: a label followed by a thin horizontal line that runs from the label's right
 * edge to near the control's right edge. The line is laid out again whenever the title text
 * changes or the inner panel resizes. The run-time colours and the line's visibility are applied
 * once, at construction.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Instalador.UserControls
{
    public partial class PanelTitulo : UserControl
    {
        public PanelTitulo()
        {
            InitializeComponent();
            ConstructorPrivado();
        }
        private void ConstructorPrivado()
        {
            // Colours and the line are applied only at run time; in the designer the line keeps
            // its hidden designer state.
            if (this.DesignMode == false)
            {
                this.BackColor = Color.FromArgb(255, 255, 255);
                this.lblTitulo.ForeColor = Color.FromArgb(0, 127, 100);
                this.panelSuperior.BackColor = this.BackColor;
                this.Line1.Visible = true;
            }
        }

        [Category("Varios EW"),
        DisplayName("Título"),
        Description("Texto que actuará como título del control"),
        DefaultValue("Título"),
        Browsable(true),
        Bindable(false),
        Localizable(false)]
        public string _Titulo
        {
            get { return this.lblTitulo.Text; }
            set
            {
                this.lblTitulo.Text = value;
                // A null title skips the relayout, so the line keeps its last position.
                if (null != value)
                {
                    ResizeLineaTitulo();
                }
            }
        }
        /// <summary>
        /// Example: a label with Left 5 and Width 40 puts the line at x 45, and on a 255-wide
        /// control it gets 255 - 45 - 10 = 200 pixels, leaving a 10-pixel right margin.
        /// </summary>
        private void ResizeLineaTitulo()
        {
            int nLeftTitulo = lblTitulo.Left + lblTitulo.Width;
            int nAnchoLinea = this.Width - nLeftTitulo - 10;
            Line1.Left = nLeftTitulo;
            Line1.Width = nAnchoLinea;
        }
        private void panelSuperior_Resize(object sender, EventArgs e)
        {
            ResizeLineaTitulo();
        }
    }
}
