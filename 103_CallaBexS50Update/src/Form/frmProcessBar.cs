/*
 * Shows a small fixed-size window, centred on screen, with a status label above a progress bar.
 * Setters update the title, the status text, the maximum and the current value. The window has no
 * taskbar button, no icon and no minimise or maximise box. Its layout is built in code by
 * InitializeComponent, which the constructor calls before any property can be set.
 */
using System.Windows.Forms;

namespace CallaBex.S50.Update.Form
{
    /// <summary>
    /// Formulario que muestra la barra de progreso de la actualización.
    /// </summary>
    public class frmProcessBar : System.Windows.Forms.Form
    {
        #region Controles
        /// <summary>
        /// Disposed in Dispose only when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ProgressBar processBar;
        private Label lblText;
        #endregion

        #region Constructor y destructor

        /// <summary>
        /// Inicializa una instancia de la clase <see cref="frmProcessBar"/>.
        /// </summary>
        public frmProcessBar()
        {
            // Creates the controls, so the property setters can be used only after construction.
            this.InitializeComponent();
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Asigna el título del formulario
        /// </summary>
        public string Title
        {
            set
            {
                Text = value;
            }
        }

        /// <summary>
        /// Asigna texto de la barra de progreso
        /// </summary>
        public string StatusText
        {
            set
            {
                this.lblText.Text = value;
            }
        }

        /// <summary>
        /// Valor maximo de la barra de progreso
        /// </summary>
        public int ProcessMax
        {
            set
            {
                this.processBar.Maximum = value;
            }
        }

        /// <summary>
        /// Valor actual de la barra de progreso.
        /// </summary>
        public int ProcessValue
        {
            get
            {
                return this.processBar.Value;
            }

            set
            {
                // Values above the maximum are clamped, so 7 with a maximum of 5 shows 5; values
                // below the minimum are not clamped, and ProgressBar throws on them.
                if (value > this.processBar.Maximum)
                {
                    value = this.processBar.Maximum;
                }

                this.processBar.Value = value;
            }
        }
        #endregion

        #region Limpiar los recursos que se estén utilizando.
        /// <summary>
        /// Libera los recursos usados.
        /// </summary>
        /// <param name="disposing">true si los recursos gestionados se deben desechar; otro valor false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components are released only when called from Dispose, not from finalisation.
            if (disposing && (this.components != null))
              {
                  this.components.Dispose();
              }

            base.Dispose(disposing);
        }

        #endregion

        #region Diseñador de Windows Forms
        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.processBar = new System.Windows.Forms.ProgressBar();
            this.lblText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // processBar
            // 
            this.processBar.Location = new System.Drawing.Point(18, 42);
            this.processBar.Name = "processBar";
            this.processBar.Size = new System.Drawing.Size(441, 23);
            this.processBar.Step = 1;
            this.processBar.TabIndex = 0;
            // 
            // lblText
            // 
            this.lblText.AutoSize = true;
            this.lblText.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.lblText.Location = new System.Drawing.Point(18, 17);
            this.lblText.Name = "lblText";
            this.lblText.Size = new System.Drawing.Size(43, 17);
            this.lblText.TabIndex = 1;
            this.lblText.Text = "label1";
            // 
            // frmProcessBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(476, 77);
            this.Controls.Add(this.lblText);
            this.Controls.Add(this.processBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmProcessBar";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusText = "Splash";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
