/*
 * Shows a touch-screen letter keyboard (btLetrasTactiles1) bound to a read-only text box, so text
 * can only be typed through the on-screen keys. The caller sets _Texto, and optionally _Multiline
 * and _PasswordChar, then shows the dialog and reads _Texto back. The accept button copies the
 * keyboard's text into _cTexto, and the cancel button clears it. The _Multiline setter rearranges
 * the window, the text box and the accept button for one-line or several-line entry, and Load runs
 * it again once the controls are wired.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
    public class Tactil_LetrasIntro : FormDialog
    {
        #region [ Variables del Teclado ]
        #region [ Variables del Teclado Tactil ] --------------------------
        /// <summary>
        /// Backing flag for _Multiline; it stays false, giving the single-line layout, unless the
        /// caller changes it.
        /// </summary>
        private bool _bMultiline = false;
        /// <summary>
        /// Result text. The keyboard's text is copied here only when accept is pressed, and cancel
        /// sets it to "".
        /// </summary>
        private string _cTexto = "";
        private System.ComponentModel.IContainer components = null;
        private brinoria.botones.UserControls.btLetrasTactiles btLetrasTactiles1;
        private brinoria.objetos.ewtextbox ewtextbox1;
        #endregion --------------------------
        #endregion [ Variables del Teclado ]

        #region [ Propiedades del Teclado ]
            #region [ Propiedades del Teclado Tactil ] ----------------------
            /// <summary>
            /// The getter returns _cTexto, not the keyboard's live text, so edits only show up here
            /// after accept. The setter also seeds the keyboard with the starting text.
            /// </summary>
            public string _Texto
            {
                get
                {
                    return _cTexto;
                }
                set
                {
                    _cTexto = value;
                    btLetrasTactiles1._Texto = value;
                }
            }

            /// <summary>
            /// Passes straight through to the text box with no copy kept here.
            /// </summary>
            public char _PasswordChar
            {
                get
                {
                    return ewtextbox1._PasswordChar;
                }
                set
                {
                    ewtextbox1._PasswordChar = value;
                }
            }

            /// <summary>
            /// The setter applies the layout right away, and Load calls it again. In multi-line
            /// mode the text box is 60 px tall with a vertical scroll bar and font size 18, and a
            /// wide "Aceptar" button sits at the bottom right. In single-line mode the font is 26,
            /// and a tall narrow "Intro" button sits at the right edge.
            /// </summary>
            public bool _Multiline
            {
                get
                {
                    return _bMultiline;
                }
                set
                {
                    _bMultiline = value;
                    btLetrasTactiles1._Multiline = value;
                    if (_bMultiline)
                    {
                        this.Height = 352;
                        btDocCancelar1.Size = new System.Drawing.Size(59, 47);
                        btDocCancelar1.Location = new System.Drawing.Point(6, 7);

                        ewtextbox1.Multiline = true;
                        ewtextbox1.Height = 60;
                        ewtextbox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
                        ewtextbox1.Font = new Font(ewtextbox1.Font.FontFamily, 18);

                        btDocAceptar1.Top = 274;
                        btDocAceptar1.Left = 647;
                        btDocAceptar1.Width = 115;
                        btDocAceptar1.Height = 44;
                        btDocAceptar1.Text = "Aceptar";
                        btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                    }
                    else
                    {
                        this.Height = 340;
                        btDocCancelar1.Size = new System.Drawing.Size(59, 47);

                        ewtextbox1.Multiline = false;
                        ewtextbox1.Font = new Font(ewtextbox1.Font.FontFamily, 26);

                        btDocAceptar1.Top = 112;
                        btDocAceptar1.Left = 706;
                        btDocAceptar1.Width = 55;
                        btDocAceptar1.Height = 92;
                        btDocAceptar1.Text = "Intro";
                        btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                        // The tall Intro button overlaps the keyboard area, so it is raised above
                        // the keyboard to stay clickable.
                        btDocAceptar1.BringToFront();
                    }
                    // Places the keyboard 4 px below the text box. For the designer's 47 px
                    // single-line box at top 7, the keyboard top is 7 + 47 + 4 = 58.
                    btLetrasTactiles1.Top = ewtextbox1.Top + ewtextbox1.Height + 4;
                }
            }
            #endregion --------------------------
        #endregion [ Propiedades del Teclado ]
     
        #region [ Metodos del TECLADO ]
            #region [ Constructores ] -----------
            public Tactil_LetrasIntro()
            {            
                InitializeComponent();

                // Turns off these three inherited options for this dialog.
                _MostrarAccesoFavoritos = false;
                _MostrarCrearAccesoDirecto = false;
                _MostrarGestionAccesos = false;
            }
            #endregion ---------------------------

            #region [ Metodos WindowsForms ]
            private void Tactil_LetrasIntro_Load(object sender, System.EventArgs e)
            {
                // Connects the keyboard to the text box it types into. ReadOnly keeps the physical
                // keyboard from editing it directly.
                btLetrasTactiles1._otxtBox = ewtextbox1;
                ewtextbox1.ReadOnly = true;
                // Re-runs the setter so the layout matches _bMultiline even when the caller never
                // set _Multiline.
                _Multiline = _bMultiline;
            }

        private void btDocAceptar1_Click(object sender, System.EventArgs e)
        {
            // Accept is the only path that moves the typed text into the result.
            _cTexto = btLetrasTactiles1._Texto;
        }

        private void Tactil_LetrasIntro_Shown(object sender, System.EventArgs e)
        {
            // Focus is set on Shown, after the window is visible.
            ewtextbox1.Focus();
        }

        private void btDocCancelar1_Click(object sender, System.EventArgs e)
        {
            // Cancel returns an empty string.
            _cTexto = "";
        }

        private void ewtextbox1_TextChanged(object sender, System.EventArgs e)
        {

        }

        private void btLetrasTactiles1_Load(object sender, System.EventArgs e)
        {

        }

        #endregion --------------------------
        #endregion [ Metodos del TECLADO ]

        #region Código generado por el Diseñador de Windows Forms
        /// <summary>
        /// Releases designer components, then lets the base dialog dispose its own controls.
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
            this.btLetrasTactiles1 = new brinoria.botones.UserControls.btLetrasTactiles();
            this.ewtextbox1 = new brinoria.objetos.ewtextbox();
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
            this.SuspendLayout();
            // 
            // btDocCancelar1
            // 
            // 
            // btDocCancelar1.Propiedades
            // 
            this.btDocCancelar1._PropiedadesDeEstilos._ColorBorde = System.Drawing.Color.Maroon;
            this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaro = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaroMouseDown = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoClaroMouseMove = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoOscuro = System.Drawing.Color.Red;
            this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = System.Drawing.Color.Red;
            this.btDocCancelar1._PropiedadesDeEstilos._ColorFondoOscuroMouseMove = System.Drawing.Color.Red;
            this.btDocCancelar1._PropiedadesDeEstilos._ColorFuente = System.Drawing.Color.White;
            this.btDocCancelar1._PropiedadesDeEstilos._EstiloDeBorde = brinoria.objetos._EstilosDeBorde.Redondeado;
            this.btDocCancelar1.Image = null;
            this.btDocCancelar1.Location = new System.Drawing.Point(6, 7);
            this.btDocCancelar1.Size = new System.Drawing.Size(55, 47);
            this.btDocCancelar1.Text = "Esc";
            this.btDocCancelar1.Click += new System.EventHandler(this.btDocCancelar1_Click);
            // 
            // btSalir1
            // 
            this.btSalir1.Location = new System.Drawing.Point(99, 189);
            this.btSalir1.Size = new System.Drawing.Size(99, 44);
            // 
            // btDocAceptar1
            // 
            this.btDocAceptar1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.btDocAceptar1.Font = new System.Drawing.Font("Arial", 12F);
            this.btDocAceptar1.Image = null;
            this.btDocAceptar1.Location = new System.Drawing.Point(647, 261);
            this.btDocAceptar1.Size = new System.Drawing.Size(115, 44);
            this.btDocAceptar1.Text = "Intro";
            this.btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
            // 
            // btLetrasTactiles1
            // 
            this.btLetrasTactiles1._Multiline = false;
            this.btLetrasTactiles1._oRichTextBox = null;
            this.btLetrasTactiles1._otxtBox = null;
            this.btLetrasTactiles1._Texto = "";
            this.btLetrasTactiles1.Location = new System.Drawing.Point(3, 58);
            this.btLetrasTactiles1.Name = "btLetrasTactiles1";
            this.btLetrasTactiles1.Size = new System.Drawing.Size(762, 250);
            this.btLetrasTactiles1.TabIndex = 10;
            this.btLetrasTactiles1.Load += new System.EventHandler(this.btLetrasTactiles1_Load);
            // 
            // ewtextbox1
            // 
            this.ewtextbox1._CanChangeStyle = false;
            this.ewtextbox1._NoMostrarTecladoTactil = true;
            this.ewtextbox1._PasswordChar = '\0';
            this.ewtextbox1._SoloNumeros = false;
            this.ewtextbox1._Tactil_Teclat_Numeric = false;
            this.ewtextbox1.Font = new System.Drawing.Font("Arial", 26F);
            this.ewtextbox1.Location = new System.Drawing.Point(68, 7);
            this.ewtextbox1.Name = "ewtextbox1";
            this.ewtextbox1.ReadOnly = true;
            this.ewtextbox1.Size = new System.Drawing.Size(693, 47);
            this.ewtextbox1.TabIndex = 11;
            this.ewtextbox1.TextChanged += new System.EventHandler(this.ewtextbox1_TextChanged);
            // 
            // Tactil_LetrasIntro
            // 
            this.ClientSize = new System.Drawing.Size(768, 311);
            this.ControlBox = false;
            this.Controls.Add(this.btLetrasTactiles1);
            this.Controls.Add(this.ewtextbox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "Tactil_LetrasIntro";
            this.Text = "Teclado virtual";
            this.Load += new System.EventHandler(this.Tactil_LetrasIntro_Load);
            this.Shown += new System.EventHandler(this.Tactil_LetrasIntro_Shown);
            this.Controls.SetChildIndex(this.btSalir1, 0);
            this.Controls.SetChildIndex(this.btDocCancelar1, 0);
            this.Controls.SetChildIndex(this.ewtextbox1, 0);
            this.Controls.SetChildIndex(this.btLetrasTactiles1, 0);
            this.Controls.SetChildIndex(this.btDocAceptar1, 0);
            ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
