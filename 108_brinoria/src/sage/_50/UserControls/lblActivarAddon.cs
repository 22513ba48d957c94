/*
 * A clickable toggle for an add-on. It is three stacked picture boxes with a label on top, and the
 * text, colors, image and label position all come from _ActivarAddon and the try-and-buy flag. The
 * constructors and _Refresh run the same steps: pick the picture, color the label, then set its
 * text. So a change to a public field shows only after _Refresh. A click on the control, the label
 * or any picture flips between Activado and Desactivado and redraws, then raises _Click_Accion
 * with a ref flag that a subscriber can clear to roll the flip back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using brinoria.images.Properties;

namespace sage._50.UserControls
{
    public class lblActivarAddon : UserControl
    {
        /// <summary>
        /// EtiquetaLibre shows _nombreEtiquetaLibre as text and falls into the default branch of
        /// the picture, color and click switches, so it keeps the designer's look and ignores
        /// clicks. Only Activado and Desactivado toggle on click.
        /// </summary>
        public enum enumEstadoActivarAddon
        {
            EtiquetaLibre,
            Desactivado,
            Activado,
            Disabled
        }

        /// <summary>
        /// When true, Desactivado shows the "Pruébalo" text, and both toggle states use the orange
        /// colors and the "_prueba" images.
        /// </summary>
        private bool _lTryAndBuy = false;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool _TryAndBuy
        {
            get
            {
                return _lTryAndBuy;
            }
            // Images are loaded only into an empty picture box, so clearing them here lets the
            // next _Refresh load the variant that matches the new flag. Nothing on screen changes
            // until _Refresh runs. pictureBoxDisable is not cleared because its image is the same
            // either way.
            set
            {
                _lTryAndBuy = value;

                //Eliminiamos este line para que ponga la imagen correcta en caso de activar/desactivar tipo de servicio.
                #region Comentarios
                if (pictureBoxDesactivar.Image != null)
                {
                    pictureBoxDesactivar.Image.Dispose();
                    pictureBoxDesactivar.Image = null;
                }

                if (pictureBoxActivar.Image != null)
                {
                    pictureBoxActivar.Image.Dispose();
                    pictureBoxActivar.Image = null;
                }
                #endregion
            }
        }

        private Color _oColorTryBuy = Color.FromArgb(239, 99, 0);

        /// <summary>
        /// Text shown in the EtiquetaLibre state; it is read only when the label text is rebuilt.
        /// </summary>
        public string _nombreEtiquetaLibre = "";

        /// <summary>
        /// Current state. Because it is public, setting it directly changes nothing on screen until
        /// _Refresh.
        /// </summary>
        public enumEstadoActivarAddon _ActivarAddon = enumEstadoActivarAddon.Desactivado;

        /// <summary>
        /// Label text for the current state. For example, Desactivado gives "Pruébalo" with
        /// try-and-buy on and "Activar" with it off; Disabled also gives "Activar".
        /// </summary>
        private string _textoEtiqueta
        {
            get
            {
                string re = "";
                switch (_ActivarAddon)
                {
                    case enumEstadoActivarAddon.EtiquetaLibre:
                        re = _nombreEtiquetaLibre;
                        break;
                    case enumEstadoActivarAddon.Desactivado:
                        re = _lTryAndBuy ? "Pruébalo" : "Activar";
                        break;
                    case enumEstadoActivarAddon.Activado:
                        re = "Desactivar";
                        break;
                    case enumEstadoActivarAddon.Disabled:
                        re = "Activar";
                        break;
                    default:
                        break;
                }
                return re;
            }
        }

        /// <summary>
        /// The handler receives the flag as true, and setting it to false makes _OnClick undo the
        /// state flip. Several subscribers share the same variable, so the value left after the
        /// last one runs decides.
        /// </summary>
        public delegate void _Click_Acccion_Handler(ref bool tlOk);
        public event _Click_Acccion_Handler _Click_Accion;

        /// <summary>
        /// servicio por defecto
        /// </summary>
        public lblActivarAddon()
        {
            // Starts in Desactivado with try-and-buy off, so the first look is the plain "activar"
            // image with the text "Activar".
            InitializeComponent();
            visualizarOcultarPictures();
            actualizarColorTexto();
            labelActivar.Text = _textoEtiqueta;
            definirEventos();
        }

        /// <summary>
        /// para servicio que vayan contratables o del tercero pero personalizable
        /// </summary>
        public lblActivarAddon(enumEstadoActivarAddon activarAdd, string nombreEtiqLib = "")
        {
            // InitializeComponent must run first because every later step writes to the child
            // controls it creates.
            InitializeComponent();
            _ActivarAddon = activarAdd;
            _nombreEtiquetaLibre = nombreEtiqLib;
            visualizarOcultarPictures();
            actualizarColorTexto();
            labelActivar.Text = _textoEtiqueta;
            definirEventos();
        }

        private void definirEventos()
        {
            // Every child control forwards its click to _OnClick, so a click anywhere on the
            // surface toggles, and hovering anywhere shows a hand cursor.
            Click += new EventHandler(_OnClick);
            labelActivar.Click += new EventHandler(_OnClick);
            pictureBoxDesactivar.Click += new EventHandler(_OnClick);
            pictureBoxActivar.Click += new EventHandler(_OnClick);
            pictureBoxDisable.Click += new EventHandler(_OnClick);

            labelActivar.MouseHover += new EventHandler(Control_MouseHover);
            labelActivar.MouseLeave += new EventHandler(Control_MouseLeave);
            pictureBoxDesactivar.MouseHover += new EventHandler(Control_MouseHover);
            pictureBoxDesactivar.MouseLeave += new EventHandler(Control_MouseLeave);
            pictureBoxActivar.MouseHover += new EventHandler(Control_MouseHover);
            pictureBoxActivar.MouseLeave += new EventHandler(Control_MouseLeave);
            pictureBoxDisable.MouseHover += new EventHandler(Control_MouseHover);
            pictureBoxDisable.MouseLeave += new EventHandler(Control_MouseLeave);
        }
        private void CancelarSubscripcionEventos()
        {
            // Removing freshly created delegates works because delegate equality compares target
            // and method, so these match the ones added in definirEventos.
            Click -= new EventHandler(_OnClick);
            labelActivar.Click -= new EventHandler(_OnClick);
            pictureBoxDesactivar.Click -= new EventHandler(_OnClick);
            pictureBoxActivar.Click -= new EventHandler(_OnClick);
            pictureBoxDisable.Click -= new EventHandler(_OnClick);

            labelActivar.MouseHover -= new EventHandler(Control_MouseHover);
            labelActivar.MouseLeave -= new EventHandler(Control_MouseLeave);
            pictureBoxDesactivar.MouseHover -= new EventHandler(Control_MouseHover);
            pictureBoxDesactivar.MouseLeave -= new EventHandler(Control_MouseLeave);
            pictureBoxActivar.MouseHover -= new EventHandler(Control_MouseHover);
            pictureBoxActivar.MouseLeave -= new EventHandler(Control_MouseLeave);
            pictureBoxDisable.MouseHover -= new EventHandler(Control_MouseHover);
            pictureBoxDisable.MouseLeave -= new EventHandler(Control_MouseLeave);
        }

        /// <summary>
        /// Rebuilds pictures, colors and text from _ActivarAddon and the flag. Call it after
        /// changing either of them.
        /// </summary>
        public void _Refresh()
        {
            visualizarOcultarPictures();
            actualizarColorTexto();
            labelActivar.Text = _textoEtiqueta;
            Refresh();
        }

        /// <summary>
        /// solo visualiza la imagen correcta
        /// </summary>
        private void visualizarOcultarPictures()
        {
            // Only the picture for the current state is made visible. The others are hidden rather
            // than cleared, so their images stay loaded for later switches.
            switch (_ActivarAddon)
            {
                case enumEstadoActivarAddon.Desactivado:
                    if (pictureBoxActivar.Image == null)
                    {
                        if (_lTryAndBuy)
                        {
                            pictureBoxActivar.Image = Resources.activar_prueba;
                        }
                        else
                        {
                            pictureBoxActivar.Image = Resources.activar;
                        }
                    }
                    pictureBoxDesactivar.Visible = false;
                    pictureBoxActivar.Visible = true;
                    pictureBoxDisable.Visible = false;
                    break;
                case enumEstadoActivarAddon.Activado:
                    pictureBoxDesactivar.Visible = true;
                    if (pictureBoxDesactivar.Image == null)
                    {
                        if (_lTryAndBuy)
                        {
                            pictureBoxDesactivar.Image = Resources.desactivar_prueba;
                        }
                        else
                        {
                            pictureBoxDesactivar.Image = Resources.desactivar;
                        }
                    }
                    pictureBoxActivar.Visible = false;
                    pictureBoxDisable.Visible = false;
                    break;
                case enumEstadoActivarAddon.Disabled:
                    if (pictureBoxDisable.Image == null)
                    {
                        pictureBoxDisable.Image = Resources.activar_deshabilitado;
                    }
                    pictureBoxDesactivar.Visible = false;
                    pictureBoxActivar.Visible = false;
                    pictureBoxDisable.Visible = true;
                    break;
                // EtiquetaLibre lands here and changes no visibility.
                default:
                    break;
            }
        }

        /// <summary>
        /// Sets the label colors and x offset per state: Desactivado puts white text at (34,4) on
        /// orange or blue, Activado puts orange or gray-blue text at (24,4) on white, and Disabled
        /// puts white text at (26,4) on gray.
        /// </summary>
        private void actualizarColorTexto()
        {
            switch (_ActivarAddon)
            {
                case enumEstadoActivarAddon.Desactivado:
                    if (_lTryAndBuy)
                    {
                        labelActivar.BackColor = Color.FromArgb(239, 103, 0);
                    }
                    else
                    {
                        labelActivar.BackColor = Color.FromArgb(51, 91, 112);
                    }
                    labelActivar.ForeColor = Color.White;
                    labelActivar.Location = new Point(34, 4);
                    break;
                case enumEstadoActivarAddon.Activado:
                    labelActivar.BackColor = Color.White;
                    if (_lTryAndBuy)
                    {
                        labelActivar.ForeColor = Color.FromArgb(239, 99, 0);
                    }
                    else
                    {
                        labelActivar.ForeColor = Color.FromArgb(102, 132, 148);
                    }
                    labelActivar.Location = new Point(24, 4);
                    break;
                case enumEstadoActivarAddon.Disabled:
                    labelActivar.BackColor = Color.FromArgb(194, 207, 212);
                    labelActivar.ForeColor = Color.White;
                    labelActivar.Location = new Point(26, 4);
                    break;
                // EtiquetaLibre keeps the designer's transparent background, gray-blue text and
                // position (22,2).
                default:
                    break;
            }
        }

        /// <summary>
        /// Virtual, so a subclass can replace the toggle behaviour.
        /// </summary>
        public virtual void _OnClick(System.Object sender, System.EventArgs e)
        {
            // Starts true, so with no subscriber the flip stands.
            bool lok_action = true;
            switch (_ActivarAddon)
            {
                case enumEstadoActivarAddon.Desactivado:
                    // The state is flipped and redrawn before subscribers run, so they see the new
                    // state. If one clears the flag, the old state is restored and redrawn.
                    _ActivarAddon = enumEstadoActivarAddon.Activado;
                    _Refresh();

                    if (_Click_Accion != null)
                    {
                        _Click_Accion(ref lok_action);
                    }

                    if (!lok_action)
                    {
                        _ActivarAddon = enumEstadoActivarAddon.Desactivado;
                        _Refresh();
                    }

                    break;
                case enumEstadoActivarAddon.Activado:
                    // Same sequence in reverse: Activado goes to Desactivado and returns to
                    // Activado if a handler clears the flag.
                    _ActivarAddon = enumEstadoActivarAddon.Desactivado;
                    _Refresh();

                    if (_Click_Accion != null)
                    {
                        _Click_Accion(ref lok_action);
                    }

                    if (!lok_action)
                    {
                        _ActivarAddon = enumEstadoActivarAddon.Activado;
                        _Refresh();
                    }

                    break;
                // Disabled and EtiquetaLibre land here, with no state change and no event raised.
                default:
                    break;
            }

        }

        #region"MouseControl"

        private void Control_MouseLeave(System.Object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Default;
        }
        /// <summary>
        /// MouseHover fires only after the pointer rests on a child, so the hand cursor appears
        /// with a short delay. MouseLeave restores the default.
        /// </summary>
        private void Control_MouseHover(System.Object sender, System.EventArgs e)
        {
            Cursor = System.Windows.Forms.Cursors.Hand;
        }
        #endregion

        /// <summary>
        /// Handlers are unhooked before the container is disposed, and base.Dispose runs in both
        /// paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                CancelarSubscripcionEventos();
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three picture boxes share the same origin and size, so visibility alone decides
        /// which one shows under the label.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelActivar;
        private System.Windows.Forms.PictureBox pictureBoxDesactivar;
        private System.Windows.Forms.PictureBox pictureBoxActivar;
        private System.Windows.Forms.PictureBox pictureBoxDisable;
        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.

        private void InitializeComponent()
        {
            labelActivar = new System.Windows.Forms.Label();
            pictureBoxDesactivar = new System.Windows.Forms.PictureBox();
            pictureBoxActivar = new System.Windows.Forms.PictureBox();
            pictureBoxDisable = new System.Windows.Forms.PictureBox();
            (pictureBoxDesactivar as System.ComponentModel.ISupportInitialize).BeginInit();
            (pictureBoxActivar as System.ComponentModel.ISupportInitialize).BeginInit();
            (pictureBoxDisable as System.ComponentModel.ISupportInitialize).BeginInit();
            SuspendLayout();
            //
            //labelActivar
            //
            labelActivar.AutoSize = true;
            labelActivar.BackColor = System.Drawing.Color.Transparent;
            labelActivar.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            labelActivar.ForeColor = System.Drawing.Color.FromArgb((int)(102), (int)(132), (int)(148));
            labelActivar.Location = new System.Drawing.Point(22, 2);
            labelActivar.Name = "labelActivar";
            labelActivar.Size = new System.Drawing.Size(0, 15);
            labelActivar.TabIndex = 5;
            labelActivar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            //
            //pictureBoxDesactivar
            //
            pictureBoxDesactivar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBoxDesactivar.Location = new System.Drawing.Point(0, 0);
            pictureBoxDesactivar.Name = "pictureBoxDesactivar";
            pictureBoxDesactivar.Size = new System.Drawing.Size(104, 24);
            pictureBoxDesactivar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBoxDesactivar.TabIndex = 0;
            pictureBoxDesactivar.TabStop = false;
            //
            //pictureBoxActivar
            //
            pictureBoxActivar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBoxActivar.Location = new System.Drawing.Point(0, 0);
            pictureBoxActivar.Name = "pictureBoxActivar";
            pictureBoxActivar.Size = new System.Drawing.Size(104, 24);
            pictureBoxActivar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBoxActivar.TabIndex = 2;
            pictureBoxActivar.TabStop = false;
            //
            //pictureBoxDisable
            //
            pictureBoxDisable.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            pictureBoxDisable.Location = new System.Drawing.Point(0, 0);
            pictureBoxDisable.Name = "pictureBoxDisable";
            pictureBoxDisable.Size = new System.Drawing.Size(104, 24);
            pictureBoxDisable.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            pictureBoxDisable.TabIndex = 3;
            pictureBoxDisable.TabStop = false;
            //
            //lblActivarAddon
            //
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            Controls.Add(labelActivar);
            Controls.Add(pictureBoxDisable);
            Controls.Add(pictureBoxActivar);
            Controls.Add(pictureBoxDesactivar);
            Font = new System.Drawing.Font("Sage UI", 8.25F);
            Name = "lblActivarAddon";
            Size = new System.Drawing.Size(104, 24);
            (pictureBoxDesactivar as System.ComponentModel.ISupportInitialize).EndInit();
            (pictureBoxActivar as System.ComponentModel.ISupportInitialize).EndInit();
            (pictureBoxDisable as System.ComponentModel.ISupportInitialize).EndInit();
            ResumeLayout(false);
            PerformLayout();

        }

    }
}
