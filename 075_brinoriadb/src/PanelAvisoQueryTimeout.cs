/*
 * A borderless notice form, centred on its parent, that tells the user a filter query is slow. It
 * offers a "Cancelar ahora." link that cancels the attached SqlCommand, and it shows a help hint.
 * Both constructors build the controls, colour the link and, outside design mode, wire the link's
 * hover and click handlers. The int constructor sets an auto-hide delay in seconds, and OnLoad
 * then starts a Windows Forms timer whose Tick hides the form. Clicking the link records the
 * cancellation in _QueryCanceladaPorUsuario, cancels the command and closes the form, and Dispose
 * detaches the handlers before releasing components.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

namespace brinoria.db
{
    /// <summary>
    /// Class PanelAvisoQueryTimeout.
    /// Abstract:
    ///     Describe el panel que avisa que la query está tardando mucho tiempo en ejecutarse, 
    /// y da unas sugerencias de cómo hacer ese query más óptima.
    /// Implements:
    ///     <see cref="System.Windows.Forms.Form" />
    /// Implements the <see cref="System.IDisposable" />
    /// </summary>
    /// <seealso cref="System.Windows.Forms.Form" />
    /// <seealso cref="System.IDisposable" />
    public class PanelAvisoQueryTimeout : Form, IDisposable
    {
        /// <summary>
        /// Command that the link click cancels; it is set only by the SqlCommand constructor or the
        /// _Command setter.
        /// </summary>
        private System.Data.SqlClient.SqlCommand command;
        /// <summary>
        /// Becomes true only in the link click handler; nothing in this class sets it back to
        /// false.
        /// </summary>
        private bool queryCanceladaPorUsuario;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel ewpanelCuerpo;
        private System.Windows.Forms.Panel ewPanelIzquierdo;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel ewpanelTitulo;
        private System.Windows.Forms.Label ewlblTituloInformacion;
        private System.Windows.Forms.Panel ewpanelPregunta;
        private System.Windows.Forms.Label ewLblTextoInformacion;
        private System.Windows.Forms.Label ewLblCancelarQuery;
        private System.Windows.Forms.Panel ewpanelRespuesta;
        private System.Windows.Forms.Label ewLblTextoAyuda;
        private System.Windows.Forms.Label ewlblTituloAyuda;

        /// <summary>
        /// Gets or sets the Command.
        /// </summary>
        /// <value>The Command.</value>
        public System.Data.SqlClient.SqlCommand _Command
        {
            get { return command; }
            set { command = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [query cancelada por usuario].
        /// </summary>
        /// <value><c>true</c> if [query cancelada por usuario]; otherwise, <c>false</c>.</value>
        public bool _QueryCanceladaPorUsuario
        {
            get { return queryCanceladaPorUsuario; }
            set { queryCanceladaPorUsuario = value; }
        }

        /// <summary>
        /// Created with the form and reused across loads; a Windows Forms timer raises Tick on the
        /// UI thread, so the Tick handler can change Visible directly.
        /// </summary>
        System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Gets or sets the _ texto titulo.
        /// </summary>
        /// <value>The _ texto titulo.</value>
        public string _TextoTitulo
        {
            get { return ewlblTituloInformacion.Text; }
            set { ewlblTituloInformacion.Text = value; }
        }

        /// <summary>
        /// Gets or sets the _ segundos.
        /// </summary>
        /// <value>The _ segundos.</value>
        public int _Segundos { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelAvisoQueryTimeout"/> class.
        /// </summary>
        /// <param name="Command">The command.</param>
        public PanelAvisoQueryTimeout(System.Data.SqlClient.SqlCommand Command)
        {
            // This constructor leaves _Segundos at its default of 0, so programarTimer returns
            // early and the form never hides itself; it stays until the link is clicked or the
            // form is closed.
            _Command = Command;
            InitializeComponent();
            // Must run after InitializeComponent because it sets a property on a label created
            // there.
            constructorVarios();

            if (!DesignMode)
            {
                // Handlers are attached only when DesignMode reports a run-time instance.
                eventos();
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PanelAvisoQueryTimeout"/> class.
        /// </summary>
        /// <param name="tnSegundos">The tn segundos.</param>
        public PanelAvisoQueryTimeout(int tnSegundos = 5)
        {
            InitializeComponent();
            constructorVarios();
            // With the default value, 5 becomes a 5000 ms interval in programarTimer; 0 or a
            // negative value turns auto-hide off.
            _Segundos = tnSegundos;

            if (!DesignMode)
            {
                eventos();
            }
        }

        /// <summary>
        /// Constructors the varios.
        /// </summary>
        private void constructorVarios()
        {
            ewLblCancelarQuery.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Eventoses this instance.
        /// </summary>
        private void eventos()
        {
            // Hover and leave switch the cursor while the link is visible, and click performs the
            // cancellation.
            ewLblCancelarQuery.MouseHover += new EventHandler(lblCancelarQuery_MouseHover);
            ewLblCancelarQuery.MouseLeave += new EventHandler(lblCancelarQuery_MouseLeave);
            ewLblCancelarQuery.Click += new EventHandler(lblCancelarQuery_Click);
        }


        /// <summary>
        /// Desprogramars the eventos.
        /// </summary>
        private void desprogramarEventos()
        {
            // Removing a handler that was never added does nothing, so this step is harmless when
            // the timer was never started.
            if (oTimer != null)
            {
                oTimer.Tick -= new EventHandler(oTimer_Tick);
            }

            ewLblCancelarQuery.MouseHover -= new EventHandler(lblCancelarQuery_MouseHover);
            ewLblCancelarQuery.MouseLeave -= new EventHandler(lblCancelarQuery_MouseLeave);
            ewLblCancelarQuery.Click -= new EventHandler(lblCancelarQuery_Click);
        }

        /// <summary>
        /// Programars the timer.
        /// </summary>
        private void programarTimer()
        {
            // A delay of zero or less means no timer is started at all, so the form stays until it
            // is closed.
            if (_Segundos <= 0)
            {
                return;
            }

            // Converts seconds to milliseconds: 5 gives 5000, 30 gives 30000.
            oTimer.Interval = _Segundos * 1000;
            // Detaching before attaching keeps exactly one Tick handler, even if the form is
            // loaded more than once.
            oTimer.Tick -= new EventHandler(oTimer_Tick);
            oTimer.Tick += new EventHandler(oTimer_Tick);
            oTimer.Start();
        }

        /// <summary>
        /// Handles the Tick event of the oTimer control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void oTimer_Tick(object sender, EventArgs e)
        {
            // Stopping first makes the tick fire only once. The form is hidden rather than closed
            // or disposed, so it can be shown again.
            oTimer.Stop();
            this.Visible = false;
        }

        /// <summary>
        /// Handles the MouseHover event of the lblCancelarQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void lblCancelarQuery_MouseHover(object sender, EventArgs e)
        {
            // The cursor is set on the whole form, not only on the label, and MouseLeave restores
            // the default.
            if (ewLblCancelarQuery.Visible)
            {
                this.Cursor = Cursors.Hand;
            }
        }

        /// <summary>
        /// Handles the MouseLeave event of the lblCancelarQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void lblCancelarQuery_MouseLeave(object sender, EventArgs e)
        {
            if (ewLblCancelarQuery.Visible)
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Handles the Click event of the lblCancelarQuery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void lblCancelarQuery_Click(object sender, EventArgs e)
        {
            // The flag is set before Cancel and Close, so any code that reacts to the form closing
            // already sees the cancellation recorded.
            _QueryCanceladaPorUsuario = true;
            command.Cancel();
            Close();
        }

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Form.Load" /> event.
        /// </summary>
        /// <param name="e">The e <see cref="EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The countdown starts when the form first loads, not when it is constructed.
            programarTimer();
        }

        /// <summary>
        /// Releases unmanaged and - optionally - managed resources.
        /// </summary>
        /// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Handlers are detached before the base class disposes the child controls.
            desprogramarEventos();

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(brinoria.db.PanelAvisoQueryTimeout));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ewPanelIzquierdo = new System.Windows.Forms.Panel();
            this.ewpanelCuerpo = new System.Windows.Forms.Panel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ewpanelTitulo = new System.Windows.Forms.Panel();
            this.ewlblTituloInformacion = new System.Windows.Forms.Label();
            this.ewpanelPregunta = new System.Windows.Forms.Panel();
            this.ewLblCancelarQuery = new System.Windows.Forms.Label();
            this.ewLblTextoInformacion = new System.Windows.Forms.Label();
            this.ewpanelRespuesta = new System.Windows.Forms.Panel();
            this.ewLblTextoAyuda = new System.Windows.Forms.Label();
            this.ewlblTituloAyuda = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.ewpanelCuerpo.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.ewpanelTitulo.SuspendLayout();
            this.ewpanelPregunta.SuspendLayout();
            this.ewpanelRespuesta.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.ewPanelIzquierdo, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ewpanelCuerpo, 1, 0);
            this.tableLayoutPanel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(441, 123);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // ewPanelIzquierdo
            // 
            this.ewPanelIzquierdo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("ewPanelIzquierdo.BackgroundImage")));
            this.ewPanelIzquierdo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ewPanelIzquierdo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewPanelIzquierdo.Location = new System.Drawing.Point(0, 0);
            this.ewPanelIzquierdo.Margin = new System.Windows.Forms.Padding(0);
            this.ewPanelIzquierdo.Name = "ewPanelIzquierdo";
            this.ewPanelIzquierdo.Size = new System.Drawing.Size(66, 123);
            this.ewPanelIzquierdo.TabIndex = 0;
            // 
            // ewpanelCuerpo
            // 
            this.ewpanelCuerpo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelCuerpo.Controls.Add(this.tableLayoutPanel2);
            this.ewpanelCuerpo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelCuerpo.Location = new System.Drawing.Point(66, 0);
            this.ewpanelCuerpo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelCuerpo.Name = "ewpanelCuerpo";
            this.ewpanelCuerpo.Size = new System.Drawing.Size(375, 123);
            this.ewpanelCuerpo.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.ewpanelTitulo, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.ewpanelPregunta, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.ewpanelRespuesta, 0, 2);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.Padding = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(375, 124);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // ewpanelTitulo
            // 
            this.ewpanelTitulo.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelTitulo.Controls.Add(this.ewlblTituloInformacion);
            this.ewpanelTitulo.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelTitulo.Location = new System.Drawing.Point(6, 0);
            this.ewpanelTitulo.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelTitulo.Name = "ewpanelTitulo";
            this.ewpanelTitulo.Size = new System.Drawing.Size(250, 23);
            this.ewpanelTitulo.TabIndex = 1;
            // 
            // ewlblTituloInformacion
            // 
            this.ewlblTituloInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlblTituloInformacion.Location = new System.Drawing.Point(0, 6);
            this.ewlblTituloInformacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblTituloInformacion.MaximumSize = new System.Drawing.Size(250, 17);
            this.ewlblTituloInformacion.MinimumSize = new System.Drawing.Size(250, 17);
            this.ewlblTituloInformacion.Name = "ewlblTituloInformacion";
            this.ewlblTituloInformacion.Size = new System.Drawing.Size(250, 17);
            this.ewlblTituloInformacion.TabIndex = 0;
            this.ewlblTituloInformacion.Text = "Información";
            // 
            // ewpanelPregunta
            // 
            this.ewpanelPregunta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelPregunta.Controls.Add(this.ewLblCancelarQuery);
            this.ewpanelPregunta.Controls.Add(this.ewLblTextoInformacion);
            this.ewpanelPregunta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelPregunta.Location = new System.Drawing.Point(6, 29);
            this.ewpanelPregunta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelPregunta.MinimumSize = new System.Drawing.Size(250, 41);
            this.ewpanelPregunta.Name = "ewpanelPregunta";
            this.ewpanelPregunta.Size = new System.Drawing.Size(369, 41);
            this.ewpanelPregunta.TabIndex = 0;
            // 
            // ewLblCancelarQuery
            // 
            this.ewLblCancelarQuery.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.ewLblCancelarQuery.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Underline);
            this.ewLblCancelarQuery.ForeColor = System.Drawing.Color.Blue;
            this.ewLblCancelarQuery.Location = new System.Drawing.Point(165, 13);
            this.ewLblCancelarQuery.Margin = new System.Windows.Forms.Padding(0);
            this.ewLblCancelarQuery.Name = "ewLblCancelarQuery";
            this.ewLblCancelarQuery.Size = new System.Drawing.Size(140, 17);
            this.ewLblCancelarQuery.TabIndex = 6;
            this.ewLblCancelarQuery.Text = "Cancelar ahora.";
            // 
            // ewLblTextoInformacion
            // 
            this.ewLblTextoInformacion.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTextoInformacion.Location = new System.Drawing.Point(1, -4);
            this.ewLblTextoInformacion.Margin = new System.Windows.Forms.Padding(0);
            this.ewLblTextoInformacion.MinimumSize = new System.Drawing.Size(240, 41);
            this.ewLblTextoInformacion.Name = "ewLblTextoInformacion";
            this.ewLblTextoInformacion.Size = new System.Drawing.Size(368, 41);
            this.ewLblTextoInformacion.TabIndex = 1;
            this.ewLblTextoInformacion.Text = "El filtro está tardando mucho tiempo. Puedes esperar a que termine automáticamente" +
    " o";
            // 
            // ewpanelRespuesta
            // 
            this.ewpanelRespuesta.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ewpanelRespuesta.Controls.Add(this.ewlblTituloAyuda);
            this.ewpanelRespuesta.Controls.Add(this.ewLblTextoAyuda);
            this.ewpanelRespuesta.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewpanelRespuesta.Location = new System.Drawing.Point(6, 70);
            this.ewpanelRespuesta.Margin = new System.Windows.Forms.Padding(0);
            this.ewpanelRespuesta.Name = "ewpanelRespuesta";
            this.ewpanelRespuesta.Size = new System.Drawing.Size(369, 53);
            this.ewpanelRespuesta.TabIndex = 2;
            // 
            // ewLblTextoAyuda
            // 
            this.ewLblTextoAyuda.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewLblTextoAyuda.Location = new System.Drawing.Point(0, 15);
            this.ewLblTextoAyuda.Margin = new System.Windows.Forms.Padding(0);
            this.ewLblTextoAyuda.Name = "ewLblTextoAyuda";
            this.ewLblTextoAyuda.Size = new System.Drawing.Size(369, 34);
            this.ewLblTextoAyuda.TabIndex = 1;
            this.ewLblTextoAyuda.Text = "Para agilizar el proceso, filtra por una sola columna y utiliza las configuracione" +
    "s de Opciones de optimización.";
            // 
            // ewlblTituloAyuda
            // 
            this.ewlblTituloAyuda.Font = new System.Drawing.Font("Segoe UI", 9.5F, System.Drawing.FontStyle.Bold);
            this.ewlblTituloAyuda.Location = new System.Drawing.Point(1, -2);
            this.ewlblTituloAyuda.Margin = new System.Windows.Forms.Padding(0);
            this.ewlblTituloAyuda.MaximumSize = new System.Drawing.Size(250, 17);
            this.ewlblTituloAyuda.MinimumSize = new System.Drawing.Size(250, 17);
            this.ewlblTituloAyuda.Name = "ewlblTituloAyuda";
            this.ewlblTituloAyuda.Size = new System.Drawing.Size(250, 17);
            this.ewlblTituloAyuda.TabIndex = 1;
            this.ewlblTituloAyuda.Text = "Ayuda";
            // 
            // PanelAvisoQueryTimeout
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(442, 125);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PanelAvisoQueryTimeout";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ewpanelCuerpo.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.ewpanelTitulo.ResumeLayout(false);
            this.ewpanelPregunta.ResumeLayout(false);
            this.ewpanelRespuesta.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
