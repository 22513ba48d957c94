/*
 * Designer-only layout of an 86×87 widget: a 67×66 picture box with a label placed over it whose
 * text starts as "99+"; nothing here sets the picture or the label afterwards.
 */
using System.Windows.Forms;

namespace brinoria.objetos
{
    public class WidgetOnBoardingTotalNofificaciones : UserControl
    {

        public WidgetOnBoardingTotalNofificaciones()
        {
            InitializeComponent();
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
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.ewlabelNotificaciones = new brinoria.objetos.ewlabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Location = new System.Drawing.Point(2, 7);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(67, 66);
            this.pictureBox.TabIndex = 1;
            this.pictureBox.TabStop = false;
            // 
            // ewlabelNotificaciones
            // 
            this.ewlabelNotificaciones._Localizacion = brinoria.interficies.LocalizacionOpcion.Bottom;
            this.ewlabelNotificaciones.AutoSize = true;
            this.ewlabelNotificaciones.Font = new System.Drawing.Font("Segoe UI", 9.5F);
            this.ewlabelNotificaciones.Location = new System.Drawing.Point(22, 31);
            this.ewlabelNotificaciones.Name = "ewlabelNotificaciones";
            this.ewlabelNotificaciones.Size = new System.Drawing.Size(31, 17);
            this.ewlabelNotificaciones.TabIndex = 2;
            this.ewlabelNotificaciones.Text = "99+";
            // 
            // WidgetOnBoardingTotalNofificaciones
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ewlabelNotificaciones);
            this.Controls.Add(this.pictureBox);
            this.Name = "WidgetOnBoardingTotalNofificaciones";
            this.Size = new System.Drawing.Size(86, 87);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox pictureBox;
        private ewlabel ewlabelNotificaciones;
    }
}
