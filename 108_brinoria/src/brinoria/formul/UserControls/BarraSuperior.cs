/*
 * A toolbar control that stacks a one-pixel gray line, a header panel and another one-pixel gray
 * line in a three-row table. The header holds a flow panel of buttons and an exit button. Callers
 * fill the flow panel through AddButton and AddSeparador, and find buttons again by name with
 * GetButton. Clicking the exit button raises EventoSalir, and that wiring is done only outside
 * design mode. On dispose, every control left in the flow panel has its events cleared and is
 * disposed.
 */
namespace brinoria.formul.UserControls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using brinoria.botones;
    using brinoria.functions;
    using brinoria.images.Properties;
    using brinoria.objetos;

    public class BarraSuperior : UserControl
    {
        private IContainer components;
        private ewpanel ewpanelCabecera;
        private btSalir btSalir;
        private ewFlowLayoutPanel FlowBotones;
        private ewtablelayoutpanel ewtablelayoutpanel1;
        private ewpanel separador2;
        private ewpanel separador1;

        /// <summary>
        /// Reads and writes btSalir.Visible directly. InitializeComponent hides the button, and the
        /// constructor shows it again at run time.
        /// </summary>
        public bool VerBotonSalir
        {
            get
            {
                return this.btSalir.Visible;
            }
            set
            {
                this.btSalir.Visible = value;
            }
        }

        [Category("Varios"), Browsable(true), Localizable(false), Description("Evento click en el icono Salir")]
        public event _Click_Salir EventoSalir;

        public List<ewbutton> Botones = new List<ewbutton>();

        public BarraSuperior()
        {
            this.InitializeComponent();
            // In design mode the exit button keeps its designer image, stays hidden and has no
            // Click handler. At run time it gets the resource image, is shown and is routed to
            // Salir.
            if (!base.DesignMode)
            {
                this.btSalir.BackgroundImageLayout = ImageLayout.Zoom;
                this.btSalir.Image = Resources.salir;
                this.VerBotonSalir = true;
                this.btSalir.Click += this.Salir;
            }
        }

        /// <summary>
        /// When tlSoloLectura is true the button is created disabled. The shared overload then does
        /// all styling and placement.
        /// </summary>
        public void AddButton(string tcName, string tcText, Image toImage, EventHandler toClick, bool tlSoloLectura = false)
        {
            ewbutton button = new ewbutton
            {
                Name = tcName,
                TabIndex = 1,
                Text = tcText,
                Image = toImage
            };
            button.Click += toClick;
            button.Enabled = !tlSoloLectura;
            this.AddButton(button);
        }

        /// <summary>
        /// Turns off the button's style scheme and forces white borders and background with black
        /// text. An empty or whitespace tooltip falls back to the button text. The flow panel
        /// orders children by when they were added, so each new button follows the earlier ones.
        /// </summary>
        public void AddButton(ewbutton toButton)
        {
            toButton._PropiedadesDeEstilos._AplicarEstilos = false;
            toButton._PropiedadesDeEstilos._ColorBorde = Color.White;
            toButton._PropiedadesDeEstilos._ColorFondoClaro = Color.White;
            toButton._PropiedadesDeEstilos._ColorFondoOscuro = Color.White;
            toButton._PropiedadesDeEstilos._ColorFuente = Color.Black;
            if (string.IsNullOrWhiteSpace(toButton._Tooltip))
            {
                toButton._Tooltip = toButton.Text;
            }
            toButton.Location = new Point(3, 3);
            toButton.Size = new Size(70, 55);
            toButton.FlatAppearance.BorderSize = 0;
            toButton.FlatStyle = FlatStyle.Flat;
            toButton.Font = new Font("Segoe UI", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0);
            toButton.ImageAlign = ContentAlignment.TopCenter;
            toButton.TextAlign = ContentAlignment.BottomCenter;
            toButton.UseVisualStyleBackColor = false;
            this.FlowBotones.Controls.Add(toButton);
        }

        /// <summary>
        /// Matches on the control's Name. It returns null when no control has that name, or when
        /// the named control is not an ewbutton.
        /// </summary>
        public ewbutton GetButton(string tcButtonName)
        {
            if (this.FlowBotones.Controls.ContainsKey(tcButtonName))
            {
                return this.FlowBotones.Controls[tcButtonName] as ewbutton;
            }
            return null;
        }

        /// <summary>
        /// The bar takes the flow panel's height at the moment of the call.
        /// </summary>
        public void AddSeparador()
        {
            ewpanel control = new ewpanel
            {
                BackColor = Color.LightGray,
                Size = new Size(1, this.FlowBotones.Height)
            };
            this.FlowBotones.Controls.Add(control);
        }

        /// <summary>
        /// Raises EventoSalir only when something has subscribed to it. No arguments are passed.
        /// </summary>
        protected virtual void Salir(object sender, EventArgs e)
        {
            if (this.EventoSalir != null)
            {
                this.EventoSalir();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            // Runs from the last control to the first, because disposing a control takes it out of
            // its parent's collection and would shift the indices of the controls after it.
            for (int i = this.FlowBotones.Controls.Count; i > 0; i--)
            {
                var s = this.FlowBotones.Controls[i - 1];
                FUNCTIONS._DisposeEvents(s);
                s.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(BarraSuperior));
            this.ewpanelCabecera = new ewpanel();
            this.btSalir = new btSalir();
            this.FlowBotones = new ewFlowLayoutPanel();
            this.ewtablelayoutpanel1 = new ewtablelayoutpanel();
            this.separador1 = new ewpanel();
            this.separador2 = new ewpanel();
            ewpanelCabecera.SuspendLayout();
            this.ewtablelayoutpanel1.SuspendLayout();
            base.SuspendLayout();
            this.ewpanelCabecera.Controls.Add(this.btSalir);
            this.ewpanelCabecera.Controls.Add(this.FlowBotones);
            this.ewpanelCabecera.Dock = DockStyle.Fill;
            this.ewpanelCabecera.Font = new Font("Arial", 9.5f);
            this.ewpanelCabecera.Location = new Point(3, 4);
            this.ewpanelCabecera.Name = "ewpanelCabecera";
            this.ewpanelCabecera.Size = new Size(709, 52);
            this.ewpanelCabecera.TabIndex = 6;
            this.btSalir._PropiedadesDeEstilos._AplicarEstilos = false;
            this.btSalir._Tooltip = "";
            this.btSalir.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btSalir.DialogResult = DialogResult.Cancel;
            this.btSalir.FlatAppearance.BorderSize = 0;
            this.btSalir.FlatStyle = FlatStyle.Flat;
            this.btSalir.Font = new Font("Segoe UI", 8.25f);
            this.btSalir.Image = (Image)manager.GetObject("btSalir.Image");
            this.btSalir.ImageAlign = ContentAlignment.TopCenter;
            this.btSalir.Location = new Point(0x27d, 3);
            this.btSalir.Name = "btSalir";
            this.btSalir.Padding = new Padding(4, 0, 4, 0);
            this.btSalir.Size = new Size(70, 55);
            this.btSalir.TabIndex = 9;
            this.btSalir.Text = "&Salir";
            this.btSalir.TextAlign = ContentAlignment.BottomCenter;
            this.btSalir.UseVisualStyleBackColor = true;
            this.btSalir.Visible = false;
            this.FlowBotones.Dock = DockStyle.Fill;
            this.FlowBotones.Location = new Point(0, 0);
            this.FlowBotones.Name = "FlowBotones";
            this.FlowBotones.Size = new Size(709, 0x34);
            this.FlowBotones.TabIndex = 10;
            this.ewtablelayoutpanel1.ColumnCount = 1;
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.ewtablelayoutpanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
            this.ewtablelayoutpanel1.Controls.Add(this.separador2, 0, 2);
            this.ewtablelayoutpanel1.Controls.Add(this.separador1, 0, 0);
            this.ewtablelayoutpanel1.Controls.Add(this.ewpanelCabecera, 0, 1);
            this.ewtablelayoutpanel1.Dock = DockStyle.Fill;
            this.ewtablelayoutpanel1.Font = new Font("Arial", 9.5f);
            this.ewtablelayoutpanel1.Location = new Point(0, 0);
            this.ewtablelayoutpanel1.Name = "ewtablelayoutpanel1";
            this.ewtablelayoutpanel1.RowCount = 3;
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 1f));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.ewtablelayoutpanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 1f));
            this.ewtablelayoutpanel1.Size = new Size(0x2cb, 60);
            this.ewtablelayoutpanel1.TabIndex = 7;
            this.separador1.BackColor = Color.LightGray;
            this.separador1.Dock = DockStyle.Fill;
            this.separador1.Font = new Font("Arial", 9.5f);
            this.separador1.Location = new Point(3, 3);
            this.separador1.Name = "separador1";
            this.separador1.Size = new Size(0x2b5, 1);
            this.separador1.TabIndex = 0;
            this.separador2.BackColor = Color.LightGray;
            this.separador2.Dock = DockStyle.Fill;
            this.separador2.Font = new Font("Arial", 9.5f);
            this.separador2.Location = new Point(3, 0x3e);
            this.separador2.Name = "separador2";
            this.separador2.Size = new Size(0x2b5, 1);
            this.separador2.TabIndex = 1;
            base.AutoScaleMode = AutoScaleMode.None;
            base.Controls.Add(this.ewtablelayoutpanel1);
            base.Name = "BarraSuperior";
            base.Size = new Size(0x2cb, 60);
            this.ewpanelCabecera.ResumeLayout(false);
            this.ewtablelayoutpanel1.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        public delegate void _Click_Salir();
    }
}
