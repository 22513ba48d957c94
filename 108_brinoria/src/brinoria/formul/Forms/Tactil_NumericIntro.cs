/*
 * Shows a touch-screen numeric keypad (btNumerosTactiles1) with a read-only display box and +/-
 * buttons for entering a decimal value. The caller sets _Numero and _Decimals, then shows the form
 * and reads _Numero back. The keypad holds the live value while the form is open. Accept copies
 * that value into _nNumero, and cancel sets _nNumero to 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class Tactil_NumericIntro : FormSatelite
    {
        #region [ Variables del Teclado ]
            /// <summary>
            /// Result value. It changes only through the setter, accept or cancel.
            /// </summary>
            private decimal _nNumero = 0.0m;
            /// <summary>
            /// Default of 2 matches the keypad's designer setting.
            /// </summary>
            private int _nDecimals = 2;
        #region [ Variables del Teclado Tactil ] --------------------------
            private System.ComponentModel.IContainer components = null;
            private brinoria.botones.UserControls.btNumerosTactiles btNumerosTactiles1;
            private brinoria.objetos.ewbutton ewbuttonDown;
            private brinoria.objetos.ewbutton ewbuttonUp;
            private brinoria.objetos.ewtextbox ewtextboxDisplay;
            private Label label1;
        #endregion --------------------------
        #endregion [ Variables del Teclado ]

        #region [ Propiedades del Teclado ]
            #region [ Propiedades del Teclado Tactil ] ----------------------

        /// <summary>
        /// The getter returns the stored result, not the keypad's live value. The setter also seeds
        /// the keypad.
        /// </summary>
        public decimal _Numero
        {
            get
            {
                return _nNumero;
            }
            set
            {
                _nNumero = value;
                btNumerosTactiles1._Numero = value;
            }
        }

        public int _Decimals
        {
            get
            {
                return _nDecimals;
            }
            set
            {
                _nDecimals = value;
                btNumerosTactiles1._Decimals = value;
            }
        }
        #endregion --------------------------
        #endregion [ Propiedades del Teclado ]
     
        #region [ Metodos del TECLADO ]
            #region [ Constructores ] -----------
        /// <summary>
        /// Turns off the three inherited options, as in the letter keyboard dialog.
        /// </summary>
        public Tactil_NumericIntro()
        {            
            InitializeComponent();

            _MostrarAccesoFavoritos = false;
            _MostrarCrearAccesoDirecto = false;
            _MostrarGestionAccesos = false;
        }
            #endregion ---------------------------

            #region [ Metodos WindowsForms ]
            private void Tactil_NumericIntro_Load(object sender, System.EventArgs e)
            {
                // The display is attached before the number is sent again, so the keypad already
                // has its box when it receives the starting value.
                btNumerosTactiles1._otxtBox = ewtextboxDisplay;
                btNumerosTactiles1._Numero = _nNumero;
            }

        private void btDocAceptar1_Click(object sender, System.EventArgs e)
        {
            _nNumero = btNumerosTactiles1._Numero;
        }

        private void ewbuttonUp_Click(object sender, System.EventArgs e)
        {
            // Steps the keypad value by exactly one, for example 2.50 becomes 3.50.
            btNumerosTactiles1._Numero = btNumerosTactiles1._Numero + 1;
        }

        private void ewbuttonDown_Click(object sender, System.EventArgs e)
        {
            // This code sets no lower bound, so 0 becomes -1.
            btNumerosTactiles1._Numero = btNumerosTactiles1._Numero - 1;
        }

        private void btDocCancelar1_Click(object sender, System.EventArgs e)
        {
            // Cancel reports 0, which is the same value as an entered zero.
            _nNumero = 0;
        }
        #endregion --------------------------
        #endregion [ Metodos del TECLADO ]


        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Frees designer components before the base form disposes.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion


        #region Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.btNumerosTactiles1 = new brinoria.botones.UserControls.btNumerosTactiles();
            this.label1 = new System.Windows.Forms.Label();
            this.ewbuttonDown = new brinoria.objetos.ewbutton();
            this.ewbuttonUp = new brinoria.objetos.ewbutton();
            this.ewtextboxDisplay = new brinoria.objetos.ewtextbox();
            this.SuspendLayout();
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Location = new System.Drawing.Point(7, 406);
            this.btDocAceptar1.TabIndex = 5;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btDocCancelar1
            // 
            this.btDocCancelar1.Location = new System.Drawing.Point(152, 406);
            this.btDocCancelar1.TabIndex = 6;
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btNumerosTactiles1
            // 
            this.btNumerosTactiles1._BotoIntro = false;
            this.btNumerosTactiles1._Decimals = 2;
            this.btNumerosTactiles1._Numero = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.btNumerosTactiles1._otxtBox = null;
            this.btNumerosTactiles1._SelectOnEntry = true;
            this.btNumerosTactiles1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.btNumerosTactiles1.Location = new System.Drawing.Point(5, 121);
            this.btNumerosTactiles1.Name = "btNumerosTactiles1";
            this.btNumerosTactiles1.Size = new System.Drawing.Size(280, 281);
            this.btNumerosTactiles1.TabIndex = 4;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.SystemColors.Window;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(7, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(233, 106);
            this.label1.TabIndex = 0;
            // 
            // ewbuttonDown
            // 
            this.ewbuttonDown._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            this.ewbuttonDown.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbuttonDown.Location = new System.Drawing.Point(244, 64);
            this.ewbuttonDown.Name = "ewbuttonDown";
            this.ewbuttonDown.Size = new System.Drawing.Size(41, 50);
            this.ewbuttonDown.TabIndex = 3;
            this.ewbuttonDown.Text = "-";
            this.ewbuttonDown.UseVisualStyleBackColor = true;
            this.ewbuttonDown.Click += new System.EventHandler(this.ewbuttonDown_Click);
            // 
            // ewbuttonUp
            // 
            this.ewbuttonUp._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
            this.ewbuttonUp.Font = new System.Drawing.Font("Microsoft Sans Serif", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewbuttonUp.Location = new System.Drawing.Point(244, 8);
            this.ewbuttonUp.Name = "ewbuttonUp";
            this.ewbuttonUp.Size = new System.Drawing.Size(41, 50);
            this.ewbuttonUp.TabIndex = 2;
            this.ewbuttonUp.Text = "+";
            this.ewbuttonUp.UseVisualStyleBackColor = true;
            this.ewbuttonUp.Click += new System.EventHandler(this.ewbuttonUp_Click);
            // 
            // ewtextboxDisplay
            // 
            this.ewtextboxDisplay._CanChangeStyle = true;
            this.ewtextboxDisplay._NoMostrarTecladoTactil = true;
            this.ewtextboxDisplay._PasswordChar = '\0';
            this.ewtextboxDisplay._SoloNumeros = false;
            this.ewtextboxDisplay._Tactil_Teclat_Numeric = false;
            this.ewtextboxDisplay.BackColor = System.Drawing.SystemColors.Window;
            this.ewtextboxDisplay.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.ewtextboxDisplay.Font = new System.Drawing.Font("Arial", 40F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ewtextboxDisplay.Location = new System.Drawing.Point(10, 24);
            this.ewtextboxDisplay.Name = "ewtextboxDisplay";
            this.ewtextboxDisplay.ReadOnly = true;
            this.ewtextboxDisplay.Size = new System.Drawing.Size(228, 62);
            this.ewtextboxDisplay.TabIndex = 1;
            this.ewtextboxDisplay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // Tactil_NumericIntro
            // 
            this.ClientSize = new System.Drawing.Size(290, 469);
            this.ControlBox = false;
            this.Controls.Add(this.btNumerosTactiles1);
            this.Controls.Add(this.ewbuttonDown);
            this.Controls.Add(this.ewbuttonUp);
            this.Controls.Add(this.ewtextboxDisplay);
            this.Controls.Add(this.label1);
            this.Name = "Tactil_NumericIntro";
            this.Text = "Teclado numérico";
            this.Load += new System.EventHandler(this.Tactil_NumericIntro_Load);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.ewtextboxDisplay, 0);
            this.Controls.SetChildIndex(this.ewbuttonUp, 0);
            this.Controls.SetChildIndex(this.ewbuttonDown, 0);
            this.Controls.SetChildIndex(this.btNumerosTactiles1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
