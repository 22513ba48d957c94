/*
 * Enlarges the inner controls of a small fixed-size dialog once it is shown. The Shown handler,
 * wired in InitializeComponent, starts a recursive pass that matches each child by its lowercase
 * runtime type name. Text controls get a 14-point font, buttons get a 50-pixel height, and the
 * pass descends only into ewrecuadro containers. Most controls change only when their
 * _CanChangeStyle flag is true, but combo boxes are enlarged without that check.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.objetos;
using brinoria.txtbox.UserControls;

namespace brinoria.formul.Forms
{
    public class FormSatelite : FormDialog
    {
        private IContainer components;

        public FormSatelite()
            => InitializeComponent();

        private void FormSatelite_Shown(object sender, EventArgs e)
        {
            // The pass runs only at run time; in design mode the form keeps its designed fonts and
            // sizes.
            if (!DesignMode)
                _Revisar_Controls(this);
        }

        private void _Revisar_Controls(Control toControl)
        {
            string cControlName = string.Empty, cControlBaseClass = string.Empty;
            // Both boxes are turned off on every call, including each recursive call for a nested
            // container.
            MaximizeBox = false;
            MinimizeBox = false;

            foreach (Control c in toControl.Controls)
            {
                // Matching uses the exact runtime type name, so a subclass with another name falls
                // to the default branch rather than to the case of its parent.
                cControlName = c.GetType().Name.ToLower();

                switch (cControlName)
                {
                    case "ewrecuadro":
                        _Revisar_Controls(c);
                        break;

                    case "ewcheckbox":
                        if (((ewcheckbox)c)._CanChangeStyle)
                        {
                            // new Font(name, 14) keeps only the family, so the size becomes 14
                            // points and the style becomes regular; bold or italic on the original
                            // font is not carried over.
                            c.Font = new Font(c.Font.Name, 14);
                            c.Refresh();
                        }
                        break;

                    case "ewradiobutton":
                        if (((ewradiobutton)c)._CanChangeStyle)
                        {
                            c.Font = new Font(c.Font.Name, 14);
                            c.Refresh();
                        }
                        break;

                    case "ewcombobox":
                        c.Font = new Font(c.Font.Name, 14);
                        c.Refresh();
                        break;

                    case "ewdate":
                        if (((ewdate)c)._CanChangeStyle)
                        {
                            c.Font = new Font(c.Font.Name, 14);
                            c.Refresh();
                        }
                        break;

                    case "ewnumericupdown":
                        if (((ewnumericupdown)c)._CanChangeStyle)
                        {
                            c.Font = new Font(c.Font.Name, 14);
                            c.Refresh();
                        }
                        break;

                    case "ewtextbox":
                        if (((ewtextbox)c)._CanChangeStyle)
                        {
                            c.Font = new Font(c.Font.Name, 14);
                            c.Refresh();
                        }
                        break;

                    case "txtimporte":
                        if (((txtImporte)c)._CanChangeStyle)
                        {
                            c.Font = new Font(c.Font.Name, 14);
                            c.Refresh();
                        }
                        break;

                    case "ewbutton":
                        if (((ewbutton)c)._CanChangeStyle)
                        {
                            // Buttons grow in height instead of font size; width and text size
                            // stay as designed.
                            c.Height = 50;
                            c.Refresh();
                        }
                        break;

                    case "ewlabel":
                        if (((ewlabel)c)._CanChangeStyle)
                        {
                            c.Font = new Font(c.Font.Name, 14);
                            c.Refresh();
                        }
                        break;

                    default:
                        // Only the direct base type is checked, so a class two levels below
                        // ewtxtcodlabel is left unchanged.
                        if (c.GetType().BaseType.Name.ToLower() == "ewtxtcodlabel")
                        {
                            ewtxtcodlabel ewcodlab = ((ewtxtcodlabel)c);

                            // Only the standard layout, code and description side by side, is enlarged. The other
                            // visual types keep their font.
                            if (ewcodlab._Tipo_Visual == ewtxtcodlabel._Tipos_Visuales.Estandar)
                            {
                                // This composite control is resized through its own _Font and
                                // _Refresh members rather than the Control ones used above.
                                ewcodlab._Font = new Font(ewcodlab._Font.Name, 14);
                                ewcodlab._Refresh();
                            }
                        }
                        break;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the accept button at the left of the bottom row and the cancel and exit buttons
        /// in the same slot to its right, all 133 by 50 pixels, inside a 290 by 438 fixed-border
        /// client area.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)_oErrorProvider).BeginInit();
            SuspendLayout();

            btDocCancelar1.Location = new Point(146, 375);
            btDocCancelar1.Size = new Size(133, 50);

            btSalir1.Location = new Point(146, 375);
            btSalir1.Size = new Size(133, 50);

            btDocAceptar1.Location = new Point(7, 375);
            btDocAceptar1.Size = new Size(133, 50);

            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(290, 438);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Name = nameof(FormSatelite);
            Shown += FormSatelite_Shown;

            ((ISupportInitialize)_oErrorProvider).EndInit();
            ResumeLayout(false);
        }
    }
}
