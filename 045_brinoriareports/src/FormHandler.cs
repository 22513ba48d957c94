using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.reports
{
    /// <summary>
    /// Base window whose "..." title button opens the global variables form once _LoadInfo has
    /// supplied data.
    /// </summary>
    public class FormHandler : System.Windows.Forms.Form
    {
        private Form.FormInfo _loFormInfo;
        private brinoria.formul.ButtonTittle.IActiveMenu menu;
        private ContextMenuStrip contextMenuStripPantalla;
        private System.ComponentModel.IContainer components;
        private ToolStripMenuItem nombreFormularioToolStripMenuItem;
        private brinoria.formul.ButtonTittle.ActiveButton buttonMenu;
        private bool _lHasInfo;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;

        /// <summary>
        /// Determina si el formulario tiene información
        /// </summary>
        public bool _HasInfo
        {
            get
            {
                return _lHasInfo;
            }
        }

        /// <summary>
        /// Coloca el boton de opciones en las capturas
        /// </summary>
        private void _MostrarMenuOpcionesBoton()
        {
            menu = brinoria.formul.ButtonTittle.ActiveMenu.GetInstance(this);

            // A borderless form gets no button. buttonMenu then stays null, so _LoadInfo would
            // throw NullReferenceException when it shows the button.
            if (FormBorderStyle == FormBorderStyle.None)
            {
                menu.Items.Clear();
                return;
            }


            // The button is only created when the menu has no items. If the menu already has
            // items, buttonMenu is not set here.
            if (menu.Items.Count == 0)
            {
                buttonMenu = new brinoria.formul.ButtonTittle.ActiveButton();
                buttonMenu.Text = "...";
                menu.ToolTip.SetToolTip(buttonMenu, "Variables globales");

                buttonMenu.Click += new EventHandler(buttonMenu_Click);

                menu.Items.Add(buttonMenu);

                //Comenzamos a ocultar el menu
                buttonMenu.Visible = false;
            }
        }


        void buttonMenu_Click(object sender, EventArgs e)
        {
            // Clicks do nothing until _LoadInfo has run.
            if (_loFormInfo != null)
            {
                _loFormInfo.ShowDialog();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public FormHandler()
        {
            InitializeComponent();
            components = new System.ComponentModel.Container();
            contextMenuStripPantalla = new ContextMenuStrip(this.components);
            nombreFormularioToolStripMenuItem = new ToolStripMenuItem();

            // This runs inside the base constructor, so it sees the border style left by
            // InitializeComponent, not one set later by a derived form.
            _MostrarMenuOpcionesBoton();
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);

            this.BringToFront();
        }

        /// <summary>
        /// Carga la información principal en el formulario
        /// </summary>
        /// <param name="loResultado"></param>
        public void _LoadInfo(DataTable loResultado)
        {
            // Only the first call takes effect. Later tables are ignored while the info form
            // exists.
            if (_loFormInfo == null)
            {
                _loFormInfo = new Form.FormInfo();
                _loFormInfo._DataSource = loResultado;

                //Comenzamos a mostrar el boton de opciones
                this.buttonMenu.Visible = true;
                this._lHasInfo = true;
            }
        }

        /// <summary>
        /// Libera los recursos que se estén utilizando
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido del método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // FormHandler
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(756, 512);
            this.Name = "FormHandler";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "FormHandler";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
