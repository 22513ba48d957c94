/*
 * Builds an HTML fragment for a picture that works as a hyperlink, from an image file, a target
 * URL and an optional width and height entered in a dialog. When the accept button is clicked,
 * btDocAceptar1_Click checks the inputs, builds the markup and stores it in _Texto_HTML before
 * closing. The caller reads that field once the dialog has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace brinoria.formul.Forms
{
  public class frmMostrarMail_ImageLink : FormDialog
  {

    #region "Campos"
      /// <summary>
      /// Holds the generated markup. Only the accept handler sets it, and only after both checks
      /// pass, right before the form closes.
      /// </summary>
      public string _Texto_HTML;
    #endregion
    private System.ComponentModel.IContainer components;
    private brinoria.objetos.ewRecuadro ewRecuadro1;
    private brinoria.objetos.ewlabel ewlabel9;
    private brinoria.objetos.ewlabel ewlabel1;
    private brinoria.objetos.ewnumericupdown numAlto;
    private brinoria.objetos.ewlabel ewlabel6;
    private brinoria.objetos.ewnumericupdown numAncho;
    private brinoria.objetos.ewlabel ewlabel5;
    private brinoria.txtbox.UserControls.txtSelFichero txtSelFichero1;
    private brinoria.txtbox.UserControls.txtWeb txtWeb1;

    #region "Constructor"
      public frmMostrarMail_ImageLink()
      {
        InitializeComponent();
      }
    #endregion


    #region "Procedimientos"
    /// <summary>
    /// Any failed check shows a message, puts focus back on the field at fault and returns, so the
    /// dialog stays open for correction.
    /// </summary>
    private void btDocAceptar1_Click(object sender, EventArgs e)
    {
       //--Fichero origen
       string xFichero = this.txtSelFichero1._FileName.Trim();
       
       //--Url del enlace
       string xUrl = this.txtWeb1._Web.Trim();

       //--Comprueba que este indicado el fichero origen
       if (string.IsNullOrWhiteSpace(xFichero))
       {
          _MessageBox("No ha indicado el fichero de imagen.", 
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Hand,
                                  MessageBoxDefaultButton.Button1,
                                  DialogResult.OK);
          this.txtSelFichero1.Focus();
          return;
       }

       //--Comprueba que este indicada la url
       if (string.IsNullOrWhiteSpace(xUrl) || xUrl.ToLower() == "http://")
       {
          _MessageBox("No ha indicado la URL.",
                                  MessageBoxButtons.OK,
                                  MessageBoxIcon.Hand,
                                  MessageBoxDefaultButton.Button1,
                                  DialogResult.OK);
          this.txtWeb1.Focus();
          return;
       }

       //--Ancho de la imagen
       decimal xAncho = this.numAncho.Value;

       //--Alto de la imagen
       decimal xAlto = this.numAlto.Value;

       //--Creamos el codigo html
       System.Text.StringBuilder xTexto_HTML = new System.Text.StringBuilder();
       xTexto_HTML.Append("<a href='").Append(xUrl).Append("'><img ");
       // Both sizes default to 0, and a size of 0 leaves out its attribute. For example, width 120
       // and height 0 emit width='120' but no height.
       if (xAncho > 0)
       {
          xTexto_HTML.Append(" width='").Append(xAncho).Append("'");
       }
       if (xAlto > 0)
       {
          xTexto_HTML.Append(" height='").Append(xAlto).Append("'");
       }
       xTexto_HTML.Append(" src='").Append(xFichero).Append("'></a>");

       this._Texto_HTML = xTexto_HTML.ToString();

       // _Texto_HTML is already assigned at this point, so the caller sees the finished markup as
       // soon as the form closes.
       this.Close();
    }
    #endregion

    #region "Dispose"
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }
        base.Dispose(disposing);
      }
    #endregion

    #region "Window Forms"

      private void InitializeComponent()
      {
         this.ewRecuadro1 = new brinoria.objetos.ewRecuadro();
         this.txtWeb1 = new brinoria.txtbox.UserControls.txtWeb();
         this.txtSelFichero1 = new brinoria.txtbox.UserControls.txtSelFichero();
         this.ewlabel1 = new brinoria.objetos.ewlabel();
         this.numAlto = new brinoria.objetos.ewnumericupdown();
         this.ewlabel6 = new brinoria.objetos.ewlabel();
         this.numAncho = new brinoria.objetos.ewnumericupdown();
         this.ewlabel5 = new brinoria.objetos.ewlabel();
         this.ewlabel9 = new brinoria.objetos.ewlabel();
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).BeginInit();
         this.ewRecuadro1.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numAlto)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.numAncho)).BeginInit();
         this.SuspendLayout();
         // 
         // btDocCancelar1
         // 
         this.btDocCancelar1.Location = new System.Drawing.Point(466, 171);
         this.btDocCancelar1.TabIndex = 2;
         // 
         // btSalir1
         // 
         this.btSalir1.Location = new System.Drawing.Point(182, -6);
         this.btSalir1.Size = new System.Drawing.Size(99, 44);
         // 
         // btDocAceptar1
         // 
         this.btDocAceptar1.Location = new System.Drawing.Point(341, 171);
         this.btDocAceptar1.TabIndex = 1;
         this.btDocAceptar1.Click += new System.EventHandler(this.btDocAceptar1_Click);
         // 
         // ewRecuadro1
         // 
         this.ewRecuadro1.Controls.Add(this.txtWeb1);
         this.ewRecuadro1.Controls.Add(this.txtSelFichero1);
         this.ewRecuadro1.Controls.Add(this.ewlabel1);
         this.ewRecuadro1.Controls.Add(this.numAlto);
         this.ewRecuadro1.Controls.Add(this.ewlabel6);
         this.ewRecuadro1.Controls.Add(this.numAncho);
         this.ewRecuadro1.Controls.Add(this.ewlabel5);
         this.ewRecuadro1.Controls.Add(this.ewlabel9);
         this.ewRecuadro1.Font = new System.Drawing.Font("Arial", 9.5F);
         this.ewRecuadro1.ForeColor = System.Drawing.SystemColors.ControlText;
         this.ewRecuadro1.Location = new System.Drawing.Point(12, 12);
         this.ewRecuadro1.Name = "ewRecuadro1";
         this.ewRecuadro1.Size = new System.Drawing.Size(573, 147);
         this.ewRecuadro1.TabIndex = 0;
         this.ewRecuadro1.TabStop = false;
         this.ewRecuadro1.Text = "Propiedades del hipervinculo";
         // 
         // txtWeb1
         // 
         this.txtWeb1._Font = new System.Drawing.Font("Arial", 9.5F);
         this.txtWeb1._MaxLength = 32767;
         this.txtWeb1._Web = "http://";
         this.txtWeb1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
         this.txtWeb1.Location = new System.Drawing.Point(73, 109);
         this.txtWeb1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
         this.txtWeb1.Name = "txtWeb1";
         this.txtWeb1.Size = new System.Drawing.Size(488, 23);
         this.txtWeb1.TabIndex = 7;
         // 
         // txtSelFichero1
         // 
         this.txtSelFichero1._Tipo_Archivos = brinoria.txtbox.UserControls.txtSelFichero.eTipo_Archivos.imagen;
         this.txtSelFichero1.Location = new System.Drawing.Point(72, 24);
         this.txtSelFichero1.Name = "txtSelFichero1";
         this.txtSelFichero1.Size = new System.Drawing.Size(487, 24);
         this.txtSelFichero1.TabIndex = 1;
         // 
         // ewlabel1
         // 
         this.ewlabel1.AutoSize = true;
         this.ewlabel1.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel1.Location = new System.Drawing.Point(11, 111);
         this.ewlabel1.Name = "ewlabel1";
         this.ewlabel1.Size = new System.Drawing.Size(28, 17);
         this.ewlabel1.TabIndex = 6;
         this.ewlabel1.Text = "Url:";
         // 
         // numAlto
         // 
         this.numAlto._ReadOnly = false;
         this.numAlto._SelectOnEntry = false;
         this.numAlto.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numAlto.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.numAlto.Location = new System.Drawing.Point(73, 81);
         this.numAlto.Maximum = new decimal(new int[] {
            1215752191,
            23,
            0,
            0});
         this.numAlto.Name = "numAlto";
         this.numAlto.Size = new System.Drawing.Size(74, 22);
         this.numAlto.TabIndex = 5;
         this.numAlto.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numAlto.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
         // 
         // ewlabel6
         // 
         this.ewlabel6.AutoSize = true;
         this.ewlabel6.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel6.Location = new System.Drawing.Point(11, 82);
         this.ewlabel6.Name = "ewlabel6";
         this.ewlabel6.Size = new System.Drawing.Size(34, 17);
         this.ewlabel6.TabIndex = 4;
         this.ewlabel6.Text = "Alto:";
         // 
         // numAncho
         // 
         this.numAncho._ReadOnly = false;
         this.numAncho._SelectOnEntry = false;
         this.numAncho.Font = new System.Drawing.Font("Arial", 9.5F);
         this.numAncho.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
         this.numAncho.Location = new System.Drawing.Point(73, 53);
         this.numAncho.Maximum = new decimal(new int[] {
            1410065407,
            2,
            0,
            0});
         this.numAncho.Name = "numAncho";
         this.numAncho.Size = new System.Drawing.Size(74, 22);
         this.numAncho.TabIndex = 3;
         this.numAncho.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         this.numAncho.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
         // 
         // ewlabel5
         // 
         this.ewlabel5.AutoSize = true;
         this.ewlabel5.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel5.Location = new System.Drawing.Point(11, 55);
         this.ewlabel5.Name = "ewlabel5";
         this.ewlabel5.Size = new System.Drawing.Size(47, 17);
         this.ewlabel5.TabIndex = 2;
         this.ewlabel5.Text = "Ancho:";
         // 
         // ewlabel9
         // 
         this.ewlabel9.AutoSize = true;
         this.ewlabel9.Font = new System.Drawing.Font("Segoe UI", 9.5F);
         this.ewlabel9.Location = new System.Drawing.Point(11, 27);
         this.ewlabel9.Name = "ewlabel9";
         this.ewlabel9.Size = new System.Drawing.Size(53, 17);
         this.ewlabel9.TabIndex = 0;
         this.ewlabel9.Text = "Fichero:";
         // 
         // frmMostrarMail_ImageLink
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(597, 227);
         this.Controls.Add(this.ewRecuadro1);
         this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
         this.Name = "frmMostrarMail_ImageLink";
         this.Text = "Insertar hipervínculo como imagen";
         this.Controls.SetChildIndex(this.btSalir1, 0);
         this.Controls.SetChildIndex(this.btDocCancelar1, 0);
         this.Controls.SetChildIndex(this.btDocAceptar1, 0);
         this.Controls.SetChildIndex(this.ewRecuadro1, 0);
         ((System.ComponentModel.ISupportInitialize)(this._oErrorProvider)).EndInit();
         this.ewRecuadro1.ResumeLayout(false);
         this.ewRecuadro1.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.numAlto)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.numAncho)).EndInit();
         this.ResumeLayout(false);

      }

    #endregion

  }
}
