/*
 * A clickable install or contract button for an add-on: a fixed background image with a green
 * label whose text comes from _accionAddon. A click on the control, the label or the picture
 * raises _Click_Accion. The control itself keeps no state that a click changes. A change to the
 * public fields shows only after _Refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.images.Properties;

namespace sage._50.UserControls
{
    public class lblInstalarAddon : UserControl
    {
        /// <summary>
        /// EtiquetaLibre shows _nombreEtiquetaLibre instead of a fixed text.
        /// </summary>
        public enum enumAccionAddon
        {
            EtiquetaLibre,
            Instalar,
            Contratar
        }

        public string _nombreEtiquetaLibre = "";

        public enumAccionAddon _accionAddon = enumAccionAddon.Instalar;

        /// <summary>
        /// Text for the current action; for example, Contratar gives "Contratar Add-on".
        /// EtiquetaLibre with no name gives an empty label.
        /// </summary>
        private string _textoEtiqueta
        {
            get
            {
                string re = "";
                switch (_accionAddon)
                {
                    case enumAccionAddon.EtiquetaLibre:
                        re = _nombreEtiquetaLibre;
                        break;
                    case enumAccionAddon.Instalar:
                        re = "Instalar Add-on";
                        break;
                    case enumAccionAddon.Contratar:
                        re = "Contratar Add-on";
                        break;
                    default:
                        break;
                }
                return re;
            }
        }

        /// <summary>
        /// The handler receives the flag set to true.
        /// </summary>
        public delegate void _Click_Acccion_Handler(ref bool tlOk);
        public event _Click_Acccion_Handler _Click_Accion;

        /// <summary>
        /// servicio por defecto
        /// </summary>
        public lblInstalarAddon()
        {
            // With the default action Instalar, the label reads "Instalar Add-on".
            InitializeComponent();
            labelTipo.Text = _textoEtiqueta;
            definirEventos();
        }

        /// <summary>
        /// para servicio que vayan contratables o del tercero
        /// </summary>
        public lblInstalarAddon(enumAccionAddon accionAdd, string nombreEtiqLib = "")
        {
            InitializeComponent();
            _accionAddon = accionAdd;
            _nombreEtiquetaLibre = nombreEtiqLib;
            labelTipo.Text = _textoEtiqueta;
            definirEventos();
        }

        /// <summary>
        /// The label and picture cover the control, so both forward clicks to _OnClick, and
        /// hovering on either shows a hand cursor.
        /// </summary>
        private void definirEventos()
        {
            Click += new EventHandler(_OnClick);
            labelTipo.Click += new EventHandler(_OnClick);
            pictureBox1.Click += new EventHandler(_OnClick);

            labelTipo.MouseHover += new EventHandler(Control_MouseHover);
            labelTipo.MouseLeave += new EventHandler(Control_MouseLeave);
            pictureBox1.MouseHover += new EventHandler(Control_MouseHover);
            pictureBox1.MouseLeave += new EventHandler(Control_MouseLeave);
        }

        /// <summary>
        /// Virtual, so a subclass can replace the click behaviour. The event is raised with no
        /// state change before or after it.
        /// </summary>
        public virtual void _OnClick(System.Object sender, System.EventArgs e)
        {
            bool lok_action = true;
            if (_Click_Accion != null)
            {
                _Click_Accion(ref lok_action);
            }
        }

        /// <summary>
        /// Label text is set only in the constructors and here, so call this after changing
        /// _accionAddon or _nombreEtiquetaLibre.
        /// </summary>
        public void _Refresh()
        {
            labelTipo.Text = _textoEtiqueta;
            Refresh();
        }

        #region"MouseControl"

        private void Control_MouseLeave(System.Object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
        }
        private void Control_MouseHover(System.Object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Hand;
        }
        #endregion

        /// <summary>
        /// Only the container is disposed here; the child controls belong to Controls and are
        /// disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label labelTipo;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(lblInstalarAddon));
            pictureBox1 = new System.Windows.Forms.PictureBox();
            labelTipo = new System.Windows.Forms.Label();
            (pictureBox1 as System.ComponentModel.ISupportInitialize).BeginInit();
            SuspendLayout();
            //
            //pictureBox1
            //
            pictureBox1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(0, 0);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(151, 24);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBox1.TabIndex = 0;
            pictureBox1.TabStop = false;
            //
            //labelTipo
            //
            labelTipo.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            labelTipo.BackColor = System.Drawing.Color.FromArgb((int)(0), (int)(138), (int)(33));
            labelTipo.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelTipo.ForeColor = System.Drawing.Color.White;
            labelTipo.Location = new System.Drawing.Point(7, 4);
            labelTipo.Name = "labelTipo";
            labelTipo.Size = new System.Drawing.Size(133, 15);
            labelTipo.TabIndex = 1;
            labelTipo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //lblInstalarAddon
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(labelTipo);
            Controls.Add(pictureBox1);
            Font = new System.Drawing.Font("Sage UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Name = "lblInstalarAddon";
            Size = new System.Drawing.Size(151, 24);
            (pictureBox1 as System.ComponentModel.ISupportInitialize).EndInit();
            ResumeLayout(false);

        }

    }
}
