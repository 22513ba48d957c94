/*
 * Shows a read-only summary of the events just before and just after a non-Verifactu event. It
 * fills the type, registration date, Huella and Firma text boxes from two EventosDTO objects.
 * Callers assign _EventoAnterior and _EventoPosterior before the control is created.
 * OnCreateControl then fills the boxes, attaches the two view-button handlers and locks every
 * field. Each button opens frmEventoNoVerifactu for its event, or shows an error message box when
 * that event is null.
 */
using gardenix.factucert.DataAccess.Dto;
using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Visual.Forms;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace gardenix.factucert.Visual.UserControls
{
    public partial class DatosEncadenaEventoNoVerifactu : UserControl
    {
        #region Atributos        
        private bool _lReadOnly;
        /// <summary>
        /// A null value leaves the matching boxes at their designer defaults and makes the view
        /// button report that there is no event.
        /// </summary>
        private EventosDTO _oEventoAnterior;
        private EventosDTO _oEventoPosterior;
        #endregion

        #region Propiedades
        public virtual bool _ReadOnly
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

        public EventosDTO _EventoAnterior
        {
            get => _oEventoAnterior;
            set => _oEventoAnterior = value;
        }

        public EventosDTO _EventoPosterior
        {
            get => _oEventoPosterior;
            set => _oEventoPosterior = value;
        }        
        #endregion

        #region Eventos
        public DatosEncadenaEventoNoVerifactu()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The DTOs are read only at this point, so events assigned after the control is created
        /// are not shown.
        /// </summary>
        private void configurarControles()
        {
            if(_oEventoAnterior != null)
            {
                // The text is the event type code, a space, then the description that
                // FunctionsFactuCert returns for that code.
                ewtxtTipoEventoAnterior.Text = _oEventoAnterior.Tipoevento + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(_oEventoAnterior.Tipoevento);
                // The date is shown as day/month/year with 24-hour time to the second, then a
                // space and the trimmed Husohora text.
                ewtxtFechaRegistroAnterior.Text = _oEventoAnterior.Fechareg.ToString("dd/MM/yyyy HH:mm:ss")+" "+_oEventoAnterior.Husohora.Trim();
                ewtxtHuellaAnterior.Text = _oEventoAnterior.Huella;
                ewtxtFirmaAnterior.Text = _oEventoAnterior.Firma;
            }
            if(_oEventoPosterior != null)
            {
                ewtxtTipoEventoPosterior.Text = _oEventoPosterior.Tipoevento + " " + FunctionsFactuCert._ObtenerDescripcionEventoNoVerifactu(_oEventoPosterior.Tipoevento);
                ewtxtFechaRegistroPosterior.Text = _oEventoPosterior.Fechareg.ToString("dd/MM/yyyy HH:mm:ss") + " " + _oEventoPosterior.Husohora.Trim();
                ewtxtHuellaPosterior.Text = _oEventoPosterior.Huella;
                ewtxtFirmaPosterior.Text = _oEventoPosterior.Firma;
            }

            // The handlers are attached here rather than in the constructor, so the buttons do
            // nothing until OnCreateControl has passed its early returns.
            btVerEventoAnterior.Click += new System.EventHandler(btVerEventoAnterior_Click);
            btVerEventoPosterior.Click += new System.EventHandler(btVerEventoPosterior_Click);
        }

        private void btVerEventoAnterior_Click(object sender, EventArgs e)
        {
            if (_oEventoAnterior != null)
            {
                // This opens a modal detail form for the stored DTO.
                frmEventoNoVerifactu nuevoEvento = new frmEventoNoVerifactu(_oEventoAnterior);
                nuevoEvento._ShowDialog();
            }
            else
            {
                FUNCTIONS._MessageBox("No existe evento anterior que mostrar.", "Registro de eventos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }
        }

        private void btVerEventoPosterior_Click(object sender, EventArgs e)
        {
            if (_oEventoPosterior != null)
            {
                frmEventoNoVerifactu nuevoEvento = new frmEventoNoVerifactu(_oEventoPosterior);
                nuevoEvento._ShowDialog();
            }
            else
            {
                FUNCTIONS._MessageBox("No existe evento posterior que mostrar.", "Registro de eventos", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, null);
            }            
        }

        /// <summary>
        /// All eight boxes are made read-only, whatever the value of _ReadOnly.
        /// </summary>
        private void estadoControles()
        {
            ewtxtTipoEventoAnterior.ReadOnly = true;
            ewtxtFechaRegistroAnterior.ReadOnly = true;
            ewtxtHuellaAnterior.ReadOnly = true;
            ewtxtFirmaAnterior.ReadOnly = true;
            ewtxtTipoEventoPosterior.ReadOnly = true;
            ewtxtFechaRegistroPosterior.ReadOnly = true;
            ewtxtHuellaPosterior.ReadOnly = true;
            ewtxtFirmaPosterior.ReadOnly = true;
        }
        #endregion

        #region Sobreescritura

        protected override void OnCreateControl()
        {
            // This returns early while the control is hidden and not disposed, and in design mode.
            // In those cases base.OnCreateControl is skipped and no data is loaded.
            if (!IsDisposed && !Disposing && !Visible)
            {
                return;
            }

            if (DesignMode)
            {
                return;
            }

            base.OnCreateControl();
            // The boxes are filled before they are locked.
            configurarControles();
            estadoControles();
        }

        #endregion
    }
}
