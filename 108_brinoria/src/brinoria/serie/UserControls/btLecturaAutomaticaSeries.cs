/*
 * Provides a button that opens an automatic serial-number reading panel directly beneath itself,
 * in the same parent container. Whether series are installed is read once from the global variable
 * "wl_series" when the instance is created. That value decides both the button's visibility and
 * whether a click goes ahead. A click must pass the series check and the host form's read-only
 * check before _Show builds the panel from _Documento and _GridArt, so callers must assign those
 * first.
 */
using brinoria.formul;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.serie.UserControls
{
    public class btLecturaAutomaticaSeries : brinoria.objetos.ewbutton, brinoria.interficies.IObjetoDocumento
    {
        /// <summary>
        /// Backing store for _Documento; it is passed to the panel as dynamic, so the
        /// LecturaAutomaticaSeries constructor is bound against its runtime type.
        /// </summary>
        private object _oDocumento;
        public object _Documento
        {
            get
            {
                return _oDocumento;
            }
            set
            {
                _oDocumento = value;
            }
        }

        /// <summary>
        /// Passed as the panel's second constructor argument, also cast to dynamic.
        /// </summary>
        public object _GridArt;
        public object _Linea;

        /// <summary>
        /// Holds the most recently created panel; nothing here clears it when the panel leaves
        /// Parent.
        /// </summary>
        private System.Windows.Forms.Control _Control;

        private System.ComponentModel.IContainer components;

        //************************************************************************************
        //************************************************************************************
        //************************************************************************************
        private readonly bool InstalacionConSeries = Convert.ToBoolean(global.EW_GLOBAL._GetVariable("wl_series"));

        //************************************************************************************
        //************************************************************************************
        //************************************************************************************
        public btLecturaAutomaticaSeries()
        {
            InitializeComponent();
            this.Text = "Lectura automática de series";
            // Handler wiring and visibility are applied only outside the designer; in
            // profile-editing mode the button is shown even when series are off.
            if (!this.DesignMode)
            {
                _PropiedadesDeEstilos._AplicarEstilos = true;
                this.Click += new System.EventHandler(BtLecturaAutomaticaSeries_Click);
                if (global.EW_GLOBAL._EdicionPerfiles || InstalacionConSeries)
                {
                    this.Visible = true;
                }
                else
                {
                    this.Visible = false;
                }
            }
        }

        private void BtLecturaAutomaticaSeries_Click(object sender, EventArgs e)
        {
            // Checked again at click time because the button may be visible only because of
            // profile editing.
            if (!InstalacionConSeries)
            {
                ShowErrorMessage("Debe activar el addon de \"Series\" para continuar.");
                return;
            }
            bool flag = false;
            FormBase formBase = (FormBase)base.FindForm();
            // With no enclosing FormBase, flag stays false, so the document counts as editable and
            // the panel opens.
            if (formBase != null)
            {
                flag = formBase._ReadOnly;
            }
            if (!flag)
            {
                _Show();
            }
            else
            {
                ShowErrorMessage("El documento es de solo lectura");
            }
        }

        /// <summary>
        /// Shows the message through the host form's own _MessageBox with an OK button and the Hand
        /// icon, so it relies on the button sitting on a FormBase.
        /// </summary>
        private void ShowErrorMessage(string tcMensajeError)
        {
            ((FormBase)base.FindForm())._MessageBox(tcMensajeError, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.DialogResult.None);
        }


        //************************************************************************************
        //************************************************************************************
        //************************************************************************************
        private void _Show()
        {
            // The indexer finds a child by Name, so while a control under that name exists a click
            // does nothing and no second panel is created.
            var existingControl = Parent.Controls["LecturaAutomaticaSeries"];

            if (existingControl == null)
            {
                _Control = new LecturaAutomaticaSeries((dynamic)_Documento, (dynamic)_GridArt)
                {
                    Location = Location
                };

                // Puts the panel right under the button: a button at Y=40 with Height 25 gives the
                // panel a Top of 65.
                _Control.Top = _Control.Location.Y + Height;

                // Ajustamos el alto del Padre para forzar al formulario a ajustarse
                Parent.Controls.Add(_Control);
                _Control.BringToFront();
                Parent.Height = Parent.Height + 1;
                // Together the two steps leave Parent.Height unchanged.
                Parent.Height = Parent.Height - 1;
            }
        }

        ///************************************************************************************
        ///************************************************************************************
        ///************************************************************************************
        /// <summary> 
        /// Limpiar los recursos que se estén utilizando. 
        /// </summary> 
        protected override void Dispose(bool disposing)
        {
            if ((disposing && (components != null)))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///************************************************************************************
        ///************************************************************************************
        ///************************************************************************************
        /// <summary> 
        /// Método necesario para admitir el Diseñador. No se puede modificar 
        /// el contenido del método con el editor de código. 
        /// </summary> 
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
