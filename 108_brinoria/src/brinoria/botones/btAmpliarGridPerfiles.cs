/*
 * Adds a button captioned "Ampliar detalle F2" that asks its host profile-management form to
 * resize its grid when clicked. The click passes the handler's own name to the form's
 * _ChangeSizeGridF2 method.
 */
#region Using Directives

using brinoria.@global;
using brinoria.db;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Windows.Forms;

#endregion Using Directives

namespace brinoria.botones
{
    public class btAmpliarGridPerfiles : ewbutton
    {
        #region Constructors

        public btAmpliarGridPerfiles()
        {
            InitializeComponent();
            this.Text = "Ampliar detalle F2";
            // The click handler is attached only outside design mode.
            if (!DesignMode)
            {
                this.Click += new System.EventHandler(btAmpliarGridPerfiles_Click);
            }
        }

        #endregion Constructors

        #region Methods

        private void btAmpliarGridPerfiles_Click(object sender, EventArgs e)
        {
            // The button must sit on a frmGestionPerfil. A null form skips the call, but any other
            // form type makes the cast throw InvalidCastException.
            Form f = this.FindForm();
            if (f != null)
            {
                ((perfiles.Forms.frmGestionPerfil)f)._ChangeSizeGridF2("btAmpliarGridPerfiles_Click");
            }
        }

        /// <summary>
        /// This releases the container created in InitializeComponent before the base class
        /// disposes itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion Methods

        #region Fields

        private System.ComponentModel.IContainer components;

        #endregion Fields
    }
}
