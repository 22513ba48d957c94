/*
 * Shows a dialog that asks which invoice-sending environment to use: PRO for real invoices, PRE
 * for test data, or cancel. Each button, or the Escape key, stores its choice in
 * _AccionEmpresaEntornoEnvio and then closes the form. The caller reads that property once the
 * form has closed. The buttons carry no dialog result, so the property is the only way the choice
 * comes back.
 */
using gardenix.factucert.Negocio.Enums;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.Forms
{
   public class frmOpcionesEmpresaEntornoEnvio : FormBase
   {
      //Variables globales del form
      #region [ variables ]

      private IContainer components;
      private ewbutton btCancelar;
      private ewbutton btPRE;
      private ewbutton btPRO;
      private ewpicturebox IconMensaje;
      private ewlabel ewlabelActivar;
      private ewlabel ewlabelEntorno;
      private ewlabel ewlblConfiguracion;
      private ewlabel ewlblConfiguracion2;
      private ewlabel ewlblConfiguracion3;
      private ewlabel ewlblPro;
      private ewlabel ewlblPre;
      /// <summary>
      /// This starts as Cancelar, so any other way of closing, such as the window's close box, also
      /// reports Cancelar.
      /// </summary>
      public AccionesEntornoEnvio _AccionEmpresaEntornoEnvio { get; set; } = AccionesEntornoEnvio.Cancelar;

      #endregion

      public frmOpcionesEmpresaEntornoEnvio()
      {
         this.InitializeComponent();
         this.IconMensaje.Image = global::brinoria.images.Properties.Resources.message_question_64;
         this._MenuOpcionesBoton = false;

         if (!this.DesignMode)
         {
            this.btPRO.Click += this.btPRO_Click;
            this.btPRE.Click += this.btPRE_Click;
            this.btCancelar.Click += this.btCancelar_Click;
            this.KeyPress += frmOpcionesEmpresaEntornoEnvio_KeyPress;
         }
      }

      #region [ eventos ]
      private void frmOpcionesEmpresaEntornoEnvio_KeyPress(object sender, KeyPressEventArgs e)
      {

         if (e.KeyChar == (char)27) // escape
         {
            this._AccionEmpresaEntornoEnvio = AccionesEntornoEnvio.Cancelar;
            // The value is set before Close so that it is already in place when the caller
            // resumes.
            this.Close();
         }
      }

      private void btPRO_Click(object sender, EventArgs e)
      {
         _AccionEmpresaEntornoEnvio = AccionesEntornoEnvio.PROEnvioReal;
         this.Close();
      }

      private void btPRE_Click(object sender, EventArgs e)
      {
         _AccionEmpresaEntornoEnvio = AccionesEntornoEnvio.PREEnvioPruebas;
         this.Close();
      }

      private void btCancelar_Click(object sender, EventArgs e)
      {
         _AccionEmpresaEntornoEnvio = AccionesEntornoEnvio.Cancelar;
         this.Close();
      }

      protected override void OnShown(EventArgs e)
      {
         // Centring runs after base.OnShown, so it uses the size the form has once it is
         // displayed.
         base.OnShown(e);
         // Mas adelante centrado del form
         this.CenterToScreen();
      }
      #endregion

      #region [ códico generado por Windows ]
      protected override void Dispose(bool disposing)
      {
         // The components field is only created when the designer adds a component that needs
         // disposing, so it may be null.
         if (disposing && this.components != null)
            this.components.Dispose();
         base.Dispose(disposing);
      }

      /// <summary>
      /// The label and button layout is fixed, with the buttons anchored to the bottom right. The
      /// long help text for ewlblConfiguracion2 is loaded from the form's resource file.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(frmOpcionesEmpresaEntornoEnvio));
         this.btCancelar = new ewbutton();
         this.btPRE = new ewbutton();
         this.btPRO = new ewbutton();
         this.IconMensaje = new ewpicturebox();
         this.ewlabelActivar = new ewlabel();
         this.ewlabelEntorno = new ewlabel();
         this.ewlblConfiguracion = new ewlabel();
         this.ewlblConfiguracion2 = new ewlabel();
         this.ewlblConfiguracion3 = new ewlabel();
         this.ewlblPro = new ewlabel();
         this.ewlblPre = new ewlabel();
         ((ISupportInitialize)this._oErrorProvider).BeginInit();
         ((ISupportInitialize)this.IconMensaje).BeginInit();
         this.SuspendLayout();
         // 
         // btCancelar
         // 
         this.btCancelar._Localizacion = LocalizacionOpcion.Bottom;
         this.btCancelar._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
         this.btCancelar._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
         this.btCancelar._Tooltip = "";
         this.btCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.btCancelar.Font = new Font("Segoe UI", 9.5F);
         this.btCancelar.Location = new Point(512, 302);
         this.btCancelar.Name = "btCancelar";
         this.btCancelar.Size = new Size(190, 35);
         this.btCancelar.TabIndex = 9;
         this.btCancelar.Text = "Cancelar";
         this.btCancelar.UseVisualStyleBackColor = true;
         this.btCancelar.Click += new EventHandler(this.btCancelar_Click);
         // 
         // btPRE
         // 
         this.btPRE._Localizacion = LocalizacionOpcion.Bottom;
         this.btPRE._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
         this.btPRE._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
         this.btPRE._Tooltip = "";
         this.btPRE.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.btPRE.Font = new Font("Segoe UI", 9.5F);
         this.btPRE.Location = new Point(316, 302);
         this.btPRE.Name = "btPRE";
         this.btPRE.Size = new Size(190, 35);
         this.btPRE.TabIndex = 8;
         this.btPRE.Text = "PRE-Envío facturas de prueba";
         this.btPRE.UseVisualStyleBackColor = true;
         this.btPRE.Click += new EventHandler(this.btPRE_Click);
         // 
         // btPRO
         // 
         this.btPRO._Localizacion = LocalizacionOpcion.Bottom;
         this.btPRO._PropiedadesDeEstilos._ColorUnderlineEntering = Color.FromArgb(88, 192, 163);
         this.btPRO._PropiedadesDeEstilos._ColorUnderlineSelected = Color.FromArgb(0, 130, 0);
         this.btPRO._Tooltip = "";
         this.btPRO.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
         this.btPRO.Font = new Font("Segoe UI", 9.5F);
         this.btPRO.Location = new Point(120, 302);
         this.btPRO.Name = "btPRO";
         this.btPRO.Size = new Size(190, 35);
         this.btPRO.TabIndex = 7;
         this.btPRO.Text = "PRO-Envío facturas reales";
         this.btPRO.UseVisualStyleBackColor = true;
         this.btPRO.Click += new EventHandler(this.btPRO_Click);
         // 
         // IconMensaje
         // 
         this.IconMensaje.Font = new Font("Arial", 9.5F);
         this.IconMensaje.InitialImage = null;
         this.IconMensaje.Location = new Point(12, 17);
         this.IconMensaje.Name = "IconMensaje";
         this.IconMensaje.Size = new Size(74, 64);
         this.IconMensaje.SizeMode = PictureBoxSizeMode.StretchImage;
         this.IconMensaje.TabIndex = 11;
         this.IconMensaje.TabStop = false;
         // 
         // ewlabelActivar
         // 
         this.ewlabelActivar._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabelActivar.AutoSize = true;
         this.ewlabelActivar.Font = new Font("Segoe UI", 9.5F);
         this.ewlabelActivar.Location = new Point(117, 265);
         this.ewlabelActivar.MaximumSize = new Size(400, 0);
         this.ewlabelActivar.Name = "ewlabelActivar";
         this.ewlabelActivar.Size = new Size(229, 17);
         this.ewlabelActivar.TabIndex = 5;
         this.ewlabelActivar.Text = "¿Qué entorno de envío desea activar?";
         // 
         // ewlabelEntorno
         // 
         this.ewlabelEntorno._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlabelEntorno.AutoSize = true;
         this.ewlabelEntorno.Font = new Font("Segoe UI", 9.5F);
         this.ewlabelEntorno.Location = new Point(117, 17);
         this.ewlabelEntorno.MaximumSize = new Size(450, 0);
         this.ewlabelEntorno.Name = "ewlabelEntorno";
         this.ewlabelEntorno.Size = new Size(108, 17);
         this.ewlabelEntorno.TabIndex = 1;
         this.ewlabelEntorno.Text = "Entorno de envío";
         // 
         // ewlblConfiguracion
         // 
         this.ewlblConfiguracion._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblConfiguracion.AutoSize = true;
         this.ewlblConfiguracion.Font = new Font("Segoe UI", 9.5F);
         this.ewlblConfiguracion.Location = new Point(117, 51);
         this.ewlblConfiguracion.MaximumSize = new Size(450, 0);
         this.ewlblConfiguracion.Name = "ewlblConfiguracion";
         this.ewlblConfiguracion.Size = new Size(357, 17);
         this.ewlblConfiguracion.TabIndex = 0;
         this.ewlblConfiguracion.Text = "Configure el entorno de envío con el que se desea trabajar.";
         // 
         // ewlblConfiguracion2
         // 
         this.ewlblConfiguracion2._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblConfiguracion2.AutoSize = true;
         this.ewlblConfiguracion2.Font = new Font("Segoe UI", 9.5F);
         this.ewlblConfiguracion2.Location = new Point(118, 85);
         this.ewlblConfiguracion2.MaximumSize = new Size(550, 0);
         this.ewlblConfiguracion2.Name = "ewlblConfiguracion2";
         this.ewlblConfiguracion2.Size = new Size(549, 51);
         this.ewlblConfiguracion2.TabIndex = 2;
         this.ewlblConfiguracion2.Text = resources.GetString("ewlblConfiguracion2.Text");
         // 
         // ewlblConfiguracion3
         // 
         this.ewlblConfiguracion3._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblConfiguracion3.AutoSize = true;
         this.ewlblConfiguracion3.Font = new Font("Segoe UI", 9.5F);
         this.ewlblConfiguracion3.Location = new Point(118, 153);
         this.ewlblConfiguracion3.MaximumSize = new Size(550, 0);
         this.ewlblConfiguracion3.Name = "ewlblConfiguracion3";
         this.ewlblConfiguracion3.Size = new Size(143, 17);
         this.ewlblConfiguracion3.TabIndex = 12;
         this.ewlblConfiguracion3.Text = "Utilice la configuración:";
         // 
         // ewlblPro
         // 
         this.ewlblPro._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblPro.AutoSize = true;
         this.ewlblPro.Font = new Font("Segoe UI", 9.5F);
         this.ewlblPro.Location = new Point(143, 181);
         this.ewlblPro.MaximumSize = new Size(550, 0);
         this.ewlblPro.Name = "ewlblPro";
         this.ewlblPro.Size = new Size(548, 34);
         this.ewlblPro.TabIndex = 13;
         this.ewlblPro.Text = "- PRO-Envío facturas reales, para el envío de facturas reales durante el período voluntario y obligatorio.";
         // 
         // ewlblPre
         // 
         this.ewlblPre._Localizacion = LocalizacionOpcion.Bottom;
         this.ewlblPre.AutoSize = true;
         this.ewlblPre.Font = new Font("Segoe UI", 9.5F);
         this.ewlblPre.Location = new Point(143, 231);
         this.ewlblPre.MaximumSize = new Size(550, 0);
         this.ewlblPre.Name = "ewlblPre";
         this.ewlblPre.Size = new Size(397, 17);
         this.ewlblPre.TabIndex = 14;
         this.ewlblPre.Text = "- PRE-Envío facturas de prueba, para el envío de datos de prueba.";
         // 
         // frmOpcionesEmpresaEntornoEnvio
         // 
         this.AutoScaleDimensions = new SizeF(6F, 13F);
         this.AutoScaleMode = AutoScaleMode.Font;
         this.ClientSize = new Size(709, 348);
         this.Controls.Add(this.ewlblPre);
         this.Controls.Add(this.ewlblPro);
         this.Controls.Add(this.ewlblConfiguracion3);
         this.Controls.Add(this.ewlblConfiguracion2);
         this.Controls.Add(this.ewlabelActivar);
         this.Controls.Add(this.ewlabelEntorno);
         this.Controls.Add(this.ewlblConfiguracion);
         this.Controls.Add(this.IconMensaje);
         this.Controls.Add(this.btCancelar);
         this.Controls.Add(this.btPRE);
         this.Controls.Add(this.btPRO);
         this.FormBorderStyle = FormBorderStyle.Fixed3D;
         this.Name = "frmOpcionesEmpresaEntornoEnvio";
         this.Text = "Mantenimiento de empresas";
         ((ISupportInitialize)this._oErrorProvider).EndInit();
         ((ISupportInitialize)this.IconMensaje).EndInit();
         this.ResumeLayout(false);
         this.PerformLayout();
      }
      #endregion
   }
}
