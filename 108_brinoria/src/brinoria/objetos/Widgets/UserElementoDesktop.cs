using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.interficies;

namespace brinoria.objetos.Widgets
{
    /// <summary>
    /// Contenedor de un widget en el escritorio del formulario principal. Lleva el widget ocupando
    /// todo su espacio, su configuración personalizada, el estado de selección con el marco de
    /// selección y sus ocho cuadros de redimensionado (dibujados en un panel hermano "PanelSel",
    /// como ewPanel en perfiles), el aviso de widget sin acceso y la carga en segundo plano de
    /// los widgets IElementoBackgroudWorker, con la imagen de trabajo mientras dura.
    /// </summary>
    public class UserElementoDesktop : System.Windows.Forms.Panel, IUserElementoDesktop_GetData_Async
    {
        private Control _oWidget;
        private bool _lEditando;
        private bool _lVisible = true;
        private bool _lBloqueadoVisible;
        private BackgroundWorker _oBackgroundWorker;
        private Timer _oTimerTiempoMaximo;
        private PictureBox _oImagenTrabajo;
        private Label _oImagenBloqueo;

        public bool _Seleccionado;
        public bool _Redimensionar = true;
        public bool _IElementoMovable;
        public bool _ShowOptions;
        public int _PointScaleX;
        public int _PointScaleY;
        public Dictionary<string, string> _Personalizado = new Dictionary<string, string>();
        public System.Windows.Forms.Panel _PanelSelRef;
        public Rectangle _oRectPanelSel;
        public Rectangle _oRectSelecLineaDis;
        public Rectangle[] _oRect8Selec = new Rectangle[8];

        public UserElementoDesktop()
        {
            BackColor = Color.Transparent;
        }

        #region Widget

        /// <summary>
        /// Pone el widget en el contenedor, ocupándolo entero, y se declara su anfitrión para la
        /// carga en segundo plano.
        /// </summary>
        public void _AddWidget(Control toWidget)
        {
            _oWidget = toWidget;
            Size = toWidget.Size;
            toWidget.Dock = DockStyle.Fill;
            Controls.Add(toWidget);
            if (toWidget is IElementoBackgroudWorker)
                ((IElementoBackgroudWorker)toWidget)._UserElementoDesktop = this;
        }

        public Control _GetWidget()
        {
            return _oWidget;
        }

        public bool _Editando
        {
            get { return _lEditando; }
            set
            {
                _lEditando = value;
                if (_oWidget is IElemento)
                    ((IElemento)_oWidget)._Editando = value;
            }
        }

        /// <summary>
        /// Visibilidad del elemento en el escritorio (un elemento oculto sigue en la colección).
        /// </summary>
        public bool _Visible
        {
            get { return _lVisible; }
            set
            {
                _lVisible = value;
                Visible = value;
            }
        }

        /// <summary>
        /// Tamaño del elemento: el widget lo sigue al ocupar todo el contenedor.
        /// </summary>
        public Size _Size
        {
            get { return Size; }
            set { Size = value; }
        }

        /// <summary>
        /// Ajusta el ancho del contenedor al que el widget dice tener (_Ancho), p.e. al plegar o
        /// desplegar el panel de bienvenida.
        /// </summary>
        public void _RefreshWidth()
        {
            if (_oWidget is IElemento && ((IElemento)_oWidget)._Ancho > 0)
                Width = ((IElemento)_oWidget)._Ancho;
        }

        /// <summary>
        /// Refresca los datos del widget: con tlOnShow como si se mostrara por primera vez.
        /// </summary>
        public void _RefreshWidget(bool tlOnShow)
        {
            if (!(_oWidget is IElemento))
                return;
            if (tlOnShow)
                ((IElemento)_oWidget)._OnShow();
            else
                ((IElemento)_oWidget)._OnRefresh();
            _oWidget.Refresh();
        }

        /// <summary>
        /// Repinta el elemento y su widget (al redimensionar o cambiar los colores del escritorio);
        /// los datos del widget se recargan con _RefreshWidget.
        /// </summary>
        public void _Refresh()
        {
            Refresh();
        }

        /// <summary>
        /// Widget sin acceso para el usuario: se tapa con un aviso y no responde.
        /// </summary>
        public bool _BloqueadoVisible
        {
            get { return _lBloqueadoVisible; }
            set
            {
                _lBloqueadoVisible = value;
                if (_oWidget != null)
                    _oWidget.Enabled = !value;
                if (value && _oImagenBloqueo == null)
                {
                    _oImagenBloqueo = new Label
                    {
                        Name = "ImagenBloqueo",
                        Dock = DockStyle.Fill,
                        TextAlign = ContentAlignment.MiddleCenter,
                        BackColor = Color.FromArgb(160, Color.White),
                        Text = "No tiene acceso a este widget"
                    };
                    Controls.Add(_oImagenBloqueo);
                    _oImagenBloqueo.BringToFront();
                }
                if (_oImagenBloqueo != null)
                    _oImagenBloqueo.Visible = value;
            }
        }

        #endregion

        #region Carga en segundo plano (IUserElementoDesktop_GetData_Async)

        public bool _BackgroudWorkerIsRunning
        {
            get { return _oBackgroundWorker != null && _oBackgroundWorker.IsBusy; }
        }

        /// <summary>
        /// Lanza la carga de datos del widget en segundo plano. El widget prepara la carga
        /// (_Before_RunWorkerAsync), la hace en _WidgetExecuteRunWorker sobre el resultado que se
        /// le pasa en e.Result y la pinta en _WidgetRunWorkerCompleted. Pasado _TiempoMaximo
        /// (segundos) se cancela la espera.
        /// </summary>
        public void _GetData_Async()
        {
            IElementoBackgroudWorker loWidget = _oWidget as IElementoBackgroudWorker;
            if (loWidget == null || _BackgroudWorkerIsRunning)
                return;
            if (!loWidget._Before_RunWorkerAsync())
            {
                _QuitarImagenTrabajo();
                return;
            }

            _oBackgroundWorker = new BackgroundWorker { WorkerSupportsCancellation = true };
            _oBackgroundWorker.DoWork += (sender, e) =>
            {
                e.Result = new WidgetResultadoBackgroundWorker { _Resultado = new Dictionary<string, object>() };
                loWidget._WidgetExecuteRunWorker(sender, e);
                if (((BackgroundWorker)sender).CancellationPending)
                    e.Cancel = true;
            };
            _oBackgroundWorker.RunWorkerCompleted += (sender, e) =>
            {
                _PararTiempoMaximo();
                _QuitarImagenTrabajo();
                if (!IsDisposed)
                    loWidget._WidgetRunWorkerCompleted(sender, e);
            };

            if (loWidget._TiempoMaximo > 0)
            {
                _oTimerTiempoMaximo = new Timer { Interval = loWidget._TiempoMaximo * 1000 };
                _oTimerTiempoMaximo.Tick += (sender, e) =>
                {
                    _PararTiempoMaximo();
                    _oBackgroundWorker?.CancelAsync();
                };
                _oTimerTiempoMaximo.Start();
            }
            _oBackgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Muestra la imagen de trabajo sobre el widget mientras dura la carga.
        /// </summary>
        public void _SetWorkingImage(Bitmap toBitmap)
        {
            if (_oImagenTrabajo == null)
            {
                _oImagenTrabajo = new PictureBox
                {
                    Name = "ImagenTrabajo",
                    Dock = DockStyle.Fill,
                    SizeMode = PictureBoxSizeMode.CenterImage,
                    BackColor = Color.Transparent
                };
                Controls.Add(_oImagenTrabajo);
            }
            _oImagenTrabajo.Image = toBitmap;
            _oImagenTrabajo.Visible = true;
            _oImagenTrabajo.BringToFront();
        }

        private void _QuitarImagenTrabajo()
        {
            if (_oImagenTrabajo != null && !_oImagenTrabajo.IsDisposed)
                _oImagenTrabajo.Visible = false;
        }

        private void _PararTiempoMaximo()
        {
            if (_oTimerTiempoMaximo != null)
            {
                _oTimerTiempoMaximo.Stop();
                _oTimerTiempoMaximo.Dispose();
                _oTimerTiempoMaximo = null;
            }
        }

        #endregion

        #region Selección

        /// <summary>
        /// Calcula el marco de selección y los ocho cuadros de redimensionado (0 a 7 en el sentido
        /// de las agujas del reloj desde la esquina superior izquierda) alrededor del elemento, en
        /// coordenadas del panel de selección, con el ancho de cuadro de Estilo_Seleccion_Control.
        /// </summary>
        public void Actualizar_Posicion_Rectangulos_Seleccion_Control()
        {
            if (!_Redimensionar)
                return;

            int lnCuadro = sage._50.Forms.Estilo_Seleccion_Control._AnchoCuadrosEsquinas;
            int lnMitad = lnCuadro / 2 + 1;

            _oRectPanelSel = new Rectangle(Left - lnCuadro - 1, Top - lnCuadro - 1, Width - 1 + 4 + 2 * lnCuadro, Height - 1 + 4 + 2 * lnCuadro);
            _oRectSelecLineaDis = new Rectangle(lnMitad, lnMitad, Width - 1 + 3 + lnCuadro, Height - 1 + 3 + lnCuadro);

            int lnCentroX = _oRectPanelSel.Width / 2;
            int lnCentroY = _oRectPanelSel.Height / 2;
            int lnDerecha = _oRectPanelSel.Width - lnCuadro - 1;
            int lnAbajo = _oRectPanelSel.Height - lnCuadro - 1;

            _oRect8Selec[0] = new Rectangle(0, 0, lnCuadro, lnCuadro);
            _oRect8Selec[1] = new Rectangle(lnCentroX - lnMitad, 0, lnCuadro, lnCuadro);
            _oRect8Selec[2] = new Rectangle(lnDerecha, 0, lnCuadro, lnCuadro);
            _oRect8Selec[3] = new Rectangle(lnDerecha, lnCentroY - lnMitad, lnCuadro, lnCuadro);
            _oRect8Selec[4] = new Rectangle(lnDerecha, lnAbajo, lnCuadro, lnCuadro);
            _oRect8Selec[5] = new Rectangle(lnCentroX - lnMitad, lnAbajo, lnCuadro, lnCuadro);
            _oRect8Selec[6] = new Rectangle(0, lnAbajo, lnCuadro, lnCuadro);
            _oRect8Selec[7] = new Rectangle(0, lnCentroY - lnMitad, lnCuadro, lnCuadro);

            if (_PanelSelRef != null)
                _PanelSelRef.Bounds = _oRectPanelSel;
        }

        /// <summary>
        /// Seleccionado: el panel de selección se crea detrás del elemento y se dibuja en él el
        /// marco y los cuadros. Sin seleccionar: se quita.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            sage._50.Forms.frmPrincipal loPrincipal = FindForm() as sage._50.Forms.frmPrincipal;

            if (_Seleccionado && Parent != null)
            {
                if (_PanelSelRef == null)
                {
                    Actualizar_Posicion_Rectangulos_Seleccion_Control();
                    _PanelSelRef = new System.Windows.Forms.Panel
                    {
                        Name = "PanelSel",
                        BackColor = Parent.BackColor,
                        BorderStyle = BorderStyle.None,
                        Bounds = _oRectPanelSel
                    };
                    _PanelSelRef.MouseMove += PanelSel_MouseMove;
                    _PanelSelRef.Paint += PanelSel_Paint;
                    if (loPrincipal != null)
                        loPrincipal._AddPanelSeleccion(_PanelSelRef);
                    else
                        Parent.Controls.Add(_PanelSelRef);
                    _PanelSelRef.BringToFront();
                    BringToFront();
                }
                _PanelSelRef.Invalidate();
            }
            else
            {
                _QuitarPanelSeleccion(loPrincipal);
            }
            base.OnPaint(e);
        }

        private void PanelSel_Paint(object sender, PaintEventArgs e)
        {
            using (Pen loLinea = new Pen(sage._50.Forms.Estilo_Seleccion_Control._ColorLineaBordeControl, sage._50.Forms.Estilo_Seleccion_Control._GrosorLineaBordeControl) { DashStyle = sage._50.Forms.Estilo_Seleccion_Control._EstiloLineaBordeControl })
            using (Pen loBordeCuadro = new Pen(sage._50.Forms.Estilo_Seleccion_Control._ColorBordeCuadroEsquinas, 1))
            using (SolidBrush loFondoCuadro = new SolidBrush(sage._50.Forms.Estilo_Seleccion_Control._ColorFondoCuadrosEsquinas))
            {
                e.Graphics.DrawRectangle(loLinea, _oRectSelecLineaDis);
                if (_Redimensionar)
                {
                    e.Graphics.FillRectangles(loFondoCuadro, _oRect8Selec);
                    e.Graphics.DrawRectangles(loBordeCuadro, _oRect8Selec);
                }
            }
        }

        /// <summary>
        /// Sobre el panel de selección el formulario principal decide qué cuadro hay bajo el ratón
        /// y, con el botón izquierdo pulsado, redimensiona el elemento.
        /// </summary>
        private void PanelSel_MouseMove(object sender, MouseEventArgs e)
        {
            sage._50.Forms.frmPrincipal loPrincipal = FindForm() as sage._50.Forms.frmPrincipal;
            if (loPrincipal == null || !_Redimensionar || !_Editando)
                return;

            if (e.Button == MouseButtons.Left)
                loPrincipal._Redimensionar_Control(e.X, e.Y, (System.Windows.Forms.Panel)sender);
            else
                loPrincipal._Cursor_En_Esquinas_Control_Seleccionado(e.X, e.Y);
            // _Redimensionar_Control grows by the offset from the last position, so it follows the
            // mouse; hovering keeps it current for the first move after the press.
            loPrincipal._oUltima_Posicion_Mouse = e.Location;
        }

        private void _QuitarPanelSeleccion(sage._50.Forms.frmPrincipal toPrincipal)
        {
            if (_PanelSelRef == null)
                return;
            if (toPrincipal != null)
                toPrincipal._RemovePanelSeleccion(_PanelSelRef);
            else
                _PanelSelRef.Parent?.Controls.Remove(_PanelSelRef);
            _PanelSelRef.Dispose();
            _PanelSelRef = null;
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _PararTiempoMaximo();
                if (_oBackgroundWorker != null)
                {
                    _oBackgroundWorker.CancelAsync();
                    _oBackgroundWorker.Dispose();
                    _oBackgroundWorker = null;
                }
                _QuitarPanelSeleccion(FindForm() as sage._50.Forms.frmPrincipal);
                if (_oWidget is IElementoBackgroudWorker)
                    ((IElementoBackgroudWorker)_oWidget)._UserElementoDesktop = null;
            }
            base.Dispose(disposing);
        }
    }
}
