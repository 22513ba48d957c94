/*
 * Shows a comparison in a window that holds one cntPrincipal control above three buttons: Salir,
 * Imprimir and a currency button. The constructor that takes a handle builds the controls and then
 * has cntPrincipal1 load its content through Cargar_Comparativo. The empty constructor only builds
 * the controls. CargarPropiedades is a separate call that records a handle and shows it as the
 * window title.
 */
using System;
using System.Windows.Forms;

namespace brinoria.graficas.Forms
{
    /// <summary>
    /// Form para mostrar el comparativo
    /// </summary>
    public class VerComparativo : Form
    {
        /// <summary>
        /// Handle recorded by CargarPropiedades; it stays 0 until a positive value is passed.
        /// </summary>
        long pnHwndZallavia = 0;

        private System.ComponentModel.IContainer components;
        private brinoria.graficas.Objetos.cntPrincipal cntPrincipal1;
        public Button btnSalir;
        public Button btnImprimir;
        public Button bntMoneda;

        /// <summary>
        /// Constructor vacio para hacer pruebas
        /// </summary>
        public VerComparativo()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor del Form para mostrar el comparativo
        /// </summary>
        /// <param name="tnHwndZallavia"></param>
        public VerComparativo(long tnHwndZallavia)
        {
            InitializeComponent();
            // Must come after InitializeComponent, because cntPrincipal1 only exists once that has
            // run.
            Cargar_Comparativo();
        }

        /// <summary>
        /// Cargamos propiedades pasadas por parametro
        /// </summary>
        /// <param name="tnHwndZallavia"></param>
        public virtual void CargarPropiedades(long tnHwndZallavia)
        {
            // Only positive handles are stored; zero or a negative value leaves pnHwndZallavia and
            // the window title as they were.
            if (tnHwndZallavia > 0)
            {
                // Cargamos la propiedad
                this.pnHwndZallavia = tnHwndZallavia;
                this.Text = tnHwndZallavia.ToString();
            }
        }
        public virtual void Cargar_Comparativo()
        {
            cntPrincipal1.cargar_cntPrincipal();
        }

        // Eventos de la Ventana del comparativo
        private void cntPrincipal1_Load(object sender, System.EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Lays out a 712x464 client area: the content control takes the top 705x430 and the
        /// buttons sit in one row at y 437.
        /// </summary>
        private void InitializeComponent()
        {
            this.cntPrincipal1 = new brinoria.graficas.Objetos.cntPrincipal();
            this.btnSalir = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.bntMoneda = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cntPrincipal1
            // 
            this.cntPrincipal1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            this.cntPrincipal1.BackColor = System.Drawing.Color.White;
            this.cntPrincipal1.Location = new System.Drawing.Point(2, 1);
            this.cntPrincipal1.Name = "cntPrincipal1";
            this.cntPrincipal1.Size = new System.Drawing.Size(705, 430);
            this.cntPrincipal1.TabIndex = 0;
            this.cntPrincipal1.Load += new System.EventHandler(this.cntPrincipal1_Load);
            // 
            // btnSalir
            // 
            this.btnSalir.Location = new System.Drawing.Point(632, 437);
            this.btnSalir.Name = "btnSalir";
            this.btnSalir.Size = new System.Drawing.Size(75, 23);
            this.btnSalir.TabIndex = 1;
            this.btnSalir.Text = "&Salir";
            this.btnSalir.UseVisualStyleBackColor = true;
            // 
            // btnImprimir
            // 
            this.btnImprimir.Location = new System.Drawing.Point(551, 437);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(75, 23);
            this.btnImprimir.TabIndex = 2;
            this.btnImprimir.Text = "&Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            // 
            // bntMoneda
            // 
            this.bntMoneda.Location = new System.Drawing.Point(2, 437);
            this.bntMoneda.Name = "bntMoneda";
            this.bntMoneda.Size = new System.Drawing.Size(33, 23);
            this.bntMoneda.TabIndex = 3;
            this.bntMoneda.Text = "&€";
            this.bntMoneda.UseVisualStyleBackColor = true;
            // 
            // VerComparativo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(712, 464);
            this.Controls.Add(this.bntMoneda);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnSalir);
            this.Controls.Add(this.cntPrincipal1);
            this.Name = "VerComparativo";
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "Form1";
            this.ResumeLayout(false);

        }

        #endregion

    }
}
