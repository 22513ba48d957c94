// Written from its callers (brinoria.tpv.ArqueoTpv, the cash count close): the waiting window of
// the WaitForm library, which no part of the tree holds and only this area uses. It shows a
// message while a long process runs, lets the user ask to cancel the steps still pending, and
// keeps the time of the last finished operation.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WaitForm
{
    public static class WaitForm
    {
        private static Form _oForm;
        private static Label _oLabel;

        /// <summary>Set when the user pressed Cancel; the caller skips the steps still pending.</summary>
        public static bool CancelarPendiente { get; private set; }

        /// <summary>Time the last process shown with this window finished.</summary>
        public static DateTime HoraUltimaOperacion { get; private set; }

        public static void MostrarEspera(string tcMensaje)
        {
            OcultarEspera();
            CancelarPendiente = false;
            _oForm = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedDialog,
                StartPosition = FormStartPosition.CenterScreen,
                ControlBox = false,
                ShowInTaskbar = false,
                TopMost = true,
                ClientSize = new Size(360, 90),
                Text = tcMensaje
            };
            _oLabel = new Label { Text = tcMensaje, AutoSize = false, Location = new Point(12, 12), Size = new Size(336, 36) };
            Button loCancelar = new Button { Text = "Cancelar", Location = new Point(273, 55), Size = new Size(75, 25) };
            loCancelar.Click += (s, e) => { CancelarPendiente = true; loCancelar.Enabled = false; };
            _oForm.Controls.Add(_oLabel);
            _oForm.Controls.Add(loCancelar);
            _oForm.Show();
            Application.DoEvents();
        }

        /// <summary>Shows the step now running under the window's title.</summary>
        public static void ConfigurarMensajePersonalizado(string tcMensaje)
        {
            if (_oLabel == null || _oLabel.IsDisposed)
                return;
            _oLabel.Text = tcMensaje;
            Application.DoEvents();
        }

        public static void OcultarEspera()
        {
            if (_oForm != null && !_oForm.IsDisposed)
                _oForm.Close();
            _oForm = null;
            _oLabel = null;
        }

        public static void ActualizarHoraUltimaOperacion()
        {
            HoraUltimaOperacion = DateTime.Now;
        }
    }
}
