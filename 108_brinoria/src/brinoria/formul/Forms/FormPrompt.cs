/*
 * Shows a modal prompt with a caption, a label and a single text box, and returns what the user
 * typed. ShowDialog sets the caption, label and default value, makes Enter and Escape act as
 * accept and cancel, and puts focus in the text box. It then runs the base modal loop and returns
 * the text only when the result is OK. Cancelling returns an empty string, so callers cannot tell
 * a cancel from an empty entry.
 */
using System.Windows.Forms;

namespace brinoria.formul.Forms;

public class FormPrompt : FormDialog
{
    private System.ComponentModel.IContainer components;
    private brinoria.objetos.ewlabel ewlabel1;
    private brinoria.objetos.ewtextbox ewtextbox1;

    public enum FormPromptTipoValor
    {
        Texto,
        Password
    }

    public string _Texto
    {
        get => ewlabel1.Text;
        set
        {
            // Pixel width of the new text in the label's font; this decides whether the form needs
            // to grow.
            int size = System.Convert.ToInt16(CreateGraphics().MeasureString(value, ewlabel1.Font).Width);
            if (size > Width)
            {
                // Past 600 px, the form is fixed at 660 wide and the label wraps at the text box
                // width instead of growing further.
                if (size > 600)
                {
                    // The old label height is removed here and the new one added after, so the
                    // form grows only by the extra lines.
                    Height -= ewlabel1.Height;

                    Width = 660;
                    ewlabel1.AutoSize = false;
                    ewlabel1.Width = ewtextbox1.Width;
                    // Dividing int by decimal gives exact division before Ceiling. For example,
                    // 1000 px of text in a 600 px label gives ceiling(1.67) = 2 lines, which
                    // doubles the label height.
                    ewlabel1.Height *= System.Convert.ToInt32(System.Math.Ceiling(System.Convert.ToDecimal(size / System.Convert.ToDecimal(ewlabel1.Width))));
                    ewlabel1.Text = value;

                    Height += ewlabel1.Height;
                }
                else
                {
                    // Text between the form width and 600 px widens the form to the text plus a 60
                    // px margin.
                    Width = size + 60;
                    ewlabel1.Text = value;
                }
            }
            else
            {
                ewlabel1.Text = value;
            }
        }
    }

    public string _Valor
    {
        get => ewtextbox1.Text;
        set => ewtextbox1.Text = value;
    }

    public FormPromptTipoValor _TipoValor
    {
        get
        {
            if (ewtextbox1.UseSystemPasswordChar)
                return FormPromptTipoValor.Password;
            else
                return FormPromptTipoValor.Texto;
        }
        set
        {
            // Any value other than Texto turns masking on.
            if (value == FormPromptTipoValor.Texto)
                ewtextbox1.UseSystemPasswordChar = false;
            else
                ewtextbox1.UseSystemPasswordChar = true;
        }
    }
    
    public FormPrompt()
    {
        InitializeComponent();

        _TipoValor = FormPromptTipoValor.Texto;
        _Gestionar_permisos = false;
        _MenuOpcionesBoton = false;
    }

    public string ShowDialog(string tcTitle, string tcLabel, string tcDefaultValue = "")
    {
        Text = tcTitle;

        _Texto = tcLabel;
        _Valor = tcDefaultValue;

        btDocAceptar1.Click += (object sender, System.EventArgs e) => { Close(); };
        this.AcceptButton = this.btDocAceptar1;
        this.ActiveControl = this.ewtextbox1;
        this.CancelButton = this.btDocCancelar1;

        // Calls the parameterless base ShowDialog, which runs the modal loop.
        if (ShowDialog() != DialogResult.OK)
            return "";

        return ewtextbox1.Text;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.ewlabel1 = new brinoria.objetos.ewlabel();
        this.ewtextbox1 = new brinoria.objetos.ewtextbox();
        ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
        this.SuspendLayout();
        // 
        // btDocCancelar1
        // 
        this.btDocCancelar1.Location = new System.Drawing.Point(139, 71);
        // 
        // btSalir1
        // 
        this.btSalir1.Location = new System.Drawing.Point(66, 34);
        this.btSalir1.Size = new System.Drawing.Size(99, 44);
        // 
        // btDocAceptar1
        // 
        this.btDocAceptar1.Location = new System.Drawing.Point(14, 71);
        // 
        // ewlabel1
        // 
        this.ewlabel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.ewlabel1.AutoSize = true;
        this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
        this.ewlabel1.Location = new System.Drawing.Point(12, 9);
        this.ewlabel1.Name = "ewlabel1";
        this.ewlabel1.Size = new System.Drawing.Size(123, 17);
        this.ewlabel1.TabIndex = 3;
        this.ewlabel1.Text = "Introduzca un valor:";
        // 
        // ewtextbox1
        // 
        this.ewtextbox1._CanChangeStyle = false;
        this.ewtextbox1._NoMostrarTecladoTactil = false;
        this.ewtextbox1._PasswordChar = '\0';
        this.ewtextbox1._SoloNumeros = false;
        this.ewtextbox1._Tactil_Teclat_Numeric = false;
        this.ewtextbox1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        this.ewtextbox1.Font = new System.Drawing.Font("Arial", 9.5F);
        this.ewtextbox1.Location = new System.Drawing.Point(14, 34);
        this.ewtextbox1.Name = "ewtextbox1";
        this.ewtextbox1.Size = new System.Drawing.Size(244, 22);
        this.ewtextbox1.TabIndex = 4;
        // 
        // FormPrompt
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(274, 127);
        this.Controls.Add(this.ewtextbox1);
        this.Controls.Add(this.ewlabel1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
        this.Name = "FormPrompt";
        this.Text = "Introduzca un valor";
        this.Controls.SetChildIndex(this.btSalir1, 0);
        this.Controls.SetChildIndex(this.btDocCancelar1, 0);
        this.Controls.SetChildIndex(this.btDocAceptar1, 0);
        this.Controls.SetChildIndex(this.ewlabel1, 0);
        this.Controls.SetChildIndex(this.ewtextbox1, 0);
        ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
