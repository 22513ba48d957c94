/*
 * Shows one event record in read-only text boxes. The caller sets _Evento before the control is
 * created; OnCreateControl then fills each box from that record and sets every box to read-only.
 */
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosGenEventoNoVerifactu : UserControl
    {
        private bool _lReadOnly;
        private EventosDTO _oEvento;

        public bool _ReadOnly
        {
            get
            {
                return _lReadOnly;
            }
            set
            {
                _lReadOnly = value;
            }
        }
        public EventosDTO _Evento
        {
            get
            {
                return _oEvento;
            }
            set
            {
                _oEvento = value;
            }
        }

        public DatosGenEventoNoVerifactu()
        {
            InitializeComponent();
            if (DesignMode) { return; }
        }

        private void configurarControles()
        {
            // With no event set, the boxes stay empty, but estadoControles still makes them
            // read-only.
            if (null == _oEvento)
                return;

            // The box shows the event type code followed by its description, for example the code,
            // a space, then the text looked up for that code.
            ewtxtTipoEvento.Text = _oEvento.Tipoevento + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(_oEvento.Tipoevento);
            // The date uses day/month/year with 24-hour time, followed by the trimmed time-zone
            // value.
            ewtxtFechaRegistro.Text = _oEvento.Fechareg.ToString("dd/MM/yyyy HH:mm:ss") + " " + _oEvento.Husohora.Trim();
            ewtxtTerminal.Text = _oEvento.Terminal;
            ewtxtHuella.Text = _oEvento.Huella;
            ewtxtFirma.Text = _oEvento.Firma;

        }

        private void estadoControles()
        {
            ewtxtTipoEvento.ReadOnly = true;
            ewtxtTipoEvento.ReadOnly = true;
            ewtxtFechaRegistro.ReadOnly = true;
            ewtxtTerminal.ReadOnly = true;
            ewtxtHuella.ReadOnly = true;
            ewtxtFirma.ReadOnly = true;

        }

        protected override void OnCreateControl()
        {
            // While the control is hidden and not being disposed, this returns before the base
            // call, so nothing is filled yet.
            if (!IsDisposed && !Disposing && !Visible)
                return;
            if (DesignMode) { return; }
            base.OnCreateControl();
            // The boxes are filled first and then made read-only.
            configurarControles();
            estadoControles();
        }
    }
}
