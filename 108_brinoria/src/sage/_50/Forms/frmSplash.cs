using System;
using System.Windows.Forms;
using brinoria.formul.Classes;

namespace sage._50.Forms
{
    /// <summary>
    /// Pantalla de carga. Al mostrarse hace la carga de la aplicación (main_s50._main_Sage_50) en
    /// su propio hilo y enseña su progreso. Program espera mientras _IsBusy y lee después _Result.
    /// </summary>
    public partial class frmSplash : Form
    {
        private volatile bool _lIsBusy = false;
        private volatile bool _lResult = false;
        private bool _lCargaIniciada = false;

        /// <summary>
        /// Con true se muestra el detalle de cada paso de la carga (config.ini [SPLASH_INFO]).
        /// </summary>
        public bool _bMostrarInfo
        {
            get { return ewtxtInfo.Visible; }
            set
            {
                ewtxtInfo.Visible = value;
                this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, value ? 280 : 125);
            }
        }

        /// <summary>
        /// True desde que se muestra la pantalla hasta que la carga ha terminado.
        /// </summary>
        public bool _IsBusy
        {
            get { return _lIsBusy; }
        }

        /// <summary>
        /// Resultado de main_s50._main_Sage_50(). Sólo tiene valor cuando _IsBusy es false.
        /// </summary>
        public bool _Result
        {
            get { return _lResult; }
        }

        public frmSplash()
        {
            InitializeComponent();
            ewlblProducto.Text = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_nameproducto"));
            _bMostrarInfo = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            _Cargar();
        }

        /// <summary>
        /// Program lee _IsBusy justo después de Show(), antes de que llegue Shown, por eso la carga
        /// se marca en curso al mostrar la pantalla.
        /// </summary>
        protected override void SetVisibleCore(bool value)
        {
            if (value && !_lCargaIniciada)
                _lIsBusy = true;
            base.SetVisibleCore(value);
        }

        private void _Cargar()
        {
            if (_lCargaIniciada)
                return;

            _lCargaIniciada = true;
            _lIsBusy = true;
            main_s50._OnReportProgress += main_s50_OnReportProgress;

            // En el hilo de la pantalla: la carga abre diálogos modales (contraseña SQL, avisos), y un
            // modal de otro hilo deshabilita esta pantalla desde ese hilo, lo que Program no permite
            // (CheckForIllegalCrossThreadCalls).
            bool lbOk = false;
            try
            {
                lbOk = main_s50._main_Sage_50();
            }
            catch (Exception loEx)
            {
                main_s50._ErrorString = !string.IsNullOrEmpty(main_s50._ErrorString) ? main_s50._ErrorString + Environment.NewLine + loEx.Message : loEx.Message;
                lbOk = false;
            }
            finally
            {
                main_s50._OnReportProgress -= main_s50_OnReportProgress;
                _lResult = lbOk;
                _lIsBusy = false;
            }
        }

        private void main_s50_OnReportProgress(InfoProgresBar e)
        {
            if (e == null || this.IsDisposed || !this.IsHandleCreated)
                return;

            // La carga va en el hilo de la pantalla, que no atiende mensajes hasta que acaba: el paso
            // se pinta ya.
            _MostrarProgreso(e);
            this.Refresh();
        }

        private void _MostrarProgreso(InfoProgresBar toInfo)
        {
            int lnMax = toInfo._nMax > 0 ? toInfo._nMax : 100;
            ewprogressbar.Maximum = lnMax;
            ewprogressbar.Value = Math.Max(ewprogressbar.Minimum, Math.Min(lnMax, toInfo._nProgress));

            if (!string.IsNullOrEmpty(toInfo._cMessage))
                ewlblPaso.Text = toInfo._cMessage;

            if (!string.IsNullOrEmpty(toInfo._cMessageGeneral))
            {
                ewtxtInfo.AppendText(toInfo._cMessageGeneral);
                if (string.IsNullOrEmpty(toInfo._cMessage) && !toInfo._cMessageGeneral.Trim().Equals("Ok", StringComparison.OrdinalIgnoreCase) && !toInfo._cMessageGeneral.Trim().Equals("Fail", StringComparison.OrdinalIgnoreCase))
                    ewlblPaso.Text = toInfo._cMessageGeneral.Trim();
            }
        }
    }
}
