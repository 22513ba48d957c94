using System;
using System.Windows.Forms;

namespace Instalador.Forms
{
    public partial class FormDialog : Form
    {
        /// <summary>
        /// Propiedad para determinar se mostrara el formulario ReadOnly o no
        /// </summary>
        public Boolean _ReadOnly = false;

        /// <summary>
        /// Propiedad para obtener el controlador del botón Aceptar
        /// </summary>
        public Button _Aceptar
        {
            get
            {
                return btDocAceptar1;
            }
        }

        /// <summary>
        /// Propiedad para obtener el controlador del botón Cancelar
        /// </summary>
        public Button _Cancelar
        {
            get
            {
                return btDocCancelar1;
            }
        }
        /// <summary>
        /// Propiedad para obtener el controlador del botón Salir
        /// </summary>
        public Button _Salir
        {
            get
            {
                return btSalir1;
            }
        }



        public FormDialog()
        {
            InitializeComponent();
            this.Load += new EventHandler(FormDialog_Load);
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
        }

        /// <summary>
        /// Evento para mostrar u ocultar los botones Aceptar, Cancelar y Salir
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormDialog_Load(object sender, EventArgs e)
        {
            // _ReadOnly must be set before the form loads. After that, visibility changes only
            // when EvaluarVisibilidadBotones is called again.
            EvaluarVisibilidadBotones();

            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;

            this.MaximizeBox = false;
            this.BackColor = System.Drawing.Color.White;

            // Replaces the designer height of 44 with 42 for Aceptar and Cancelar.
            btDocAceptar1.Size = new System.Drawing.Size(120, 42);
            btDocAceptar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            btDocCancelar1.Size = new System.Drawing.Size(120, 42);
            btDocCancelar1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btDocCancelar1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            //BTN ACEPTAR
            btDocAceptar1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btDocAceptar1.BackColor = System.Drawing.Color.FromArgb(65, 169, 64);
            btDocAceptar1.ForeColor = System.Drawing.Color.FromArgb(255, 255, 255);
            btDocAceptar1.FlatAppearance.BorderSize = 0;

            //BTN CANCELAR
            btDocCancelar1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            btDocCancelar1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            btDocCancelar1.FlatAppearance.BorderSize = 0;

            //BTN SALIR
            btSalir1.Size = new System.Drawing.Size(99, 44);
            // Right-aligns Salir with Cancelar on the same row. With the designer values this
            // gives X = 161 + (120 - 99) = 182.
            btSalir1.Location = new System.Drawing.Point(btDocCancelar1.Location.X + (btDocCancelar1.Width - btSalir1.Width), btDocCancelar1.Location.Y);
            btSalir1.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            btSalir1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Evalua la visibilidad de los botones
        /// </summary>
        /// <param name="habilitarBotones">indica si se habilitarán a true si no a false</param>
        protected void EvaluarVisibilidadBotones(Boolean habilitarBotones = false)
        {
            // Aceptar/Cancelar and Salir are never visible together: read-only shows only Salir.
            this.btDocAceptar1.Visible = !_ReadOnly;
            this.btDocCancelar1.Visible = !_ReadOnly;
            this.btSalir1.Visible = _ReadOnly;
            // With the default of false, only visibility changes and Enabled is left untouched.
            if(habilitarBotones == true)
            {
                var lbHabilitarAceptarCancelar = !_ReadOnly;
                if (lbHabilitarAceptarCancelar)
                {
                    // A disabled parent panel keeps its buttons unusable even when they are
                    // enabled, so the panel of the visible set is enabled first. The other set's
                    // panel is left as it is.
                    if (btDocAceptar1.Parent is Panel && btDocAceptar1.Parent != null && btDocAceptar1.Parent.Enabled == false)
                        btDocAceptar1.Parent.Enabled = true;
                }
                else if(btSalir1.Parent is Panel && btSalir1.Parent != null && btSalir1.Parent.Enabled == false)
                    btSalir1.Parent.Enabled = true;

                // The enabled set always matches the visible one.
                btDocAceptar1.Enabled = lbHabilitarAceptarCancelar;
                btDocCancelar1.Enabled = lbHabilitarAceptarCancelar;
                btSalir1.Enabled = !lbHabilitarAceptarCancelar;
            }
        }
    }
}
