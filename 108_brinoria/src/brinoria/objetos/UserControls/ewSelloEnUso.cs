/*
 * Shows a stamp, hidden at first, that becomes a red "En uso" label when the bound document or
 * maintenance form reports it is in use, or a read-only delivery note label for a sales document.
 * _Refresh sets the visibility and text from _Documento when one is set, and otherwise from
 * _FormMante. It runs when the control is created and on clicks that are not right clicks. The
 * first time the document turns in use, a half-second timer fires once to offer the document's
 * warning message. A right click releases the lock, and when the document is free it reloads and
 * locks it again.
 */
using brinoria.formul.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using brinoria.docsven;
using brinoria.functions;

namespace brinoria.objetos.UserControls
{
    public class ewSelloEnUso : ewSello, interficies.IObjetoDocumento, interficies.IObjetoRefresh
    {
        /// <summary>
        /// Declared dynamic, so every member used on it is resolved only at run time, and a missing
        /// member throws only when that line runs.
        /// </summary>
        private dynamic _oDocumento = null;
        public dynamic _Documento
        {
            get { return _oDocumento; }
            set { _oDocumento = value; }
        }

        private brinoria.formul.Forms.FormMante _oFormMante = null;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public brinoria.formul.Forms.FormMante _FormMante
        {
            get { return _oFormMante; }
            set { _oFormMante = value; }
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Used as a one-shot delay, because its Tick handler stops it before doing any work.
        /// </summary>
        private System.Windows.Forms.Timer timerEnUso = new System.Windows.Forms.Timer();

        /// <summary>
        /// Constructor de la clase
        /// </summary>
        public ewSelloEnUso()
        {
            InitializeComponent();

            // Starts hidden, so nothing shows until _Refresh finds an in-use or read-only state.
            this.Visible = false;
            _TipoSello = enumTipoSellos.Texto;
            _TextoSello = "En uso";
            _SelloColorFondo = Color.Red;
            _TextoColor = Color.White;
            _Font = new Font("Arial", 14, FontStyle.Bold);
        }

        /// <summary>
        /// Actualiza la visibilidad y el texto del sello según el estado "En uso" del documento o del mantenimiento
        /// </summary>
        public void _Refresh()
        {
            if (_Documento != null)
            {
                // The timer is armed only on the change from hidden to in use, so later refreshes
                // while the stamp is already showing do not prompt again.
                if (!Visible && _Documento._EnUso)
                {
                    this.Visible = _Documento._EnUso;
                    _TextoSello = "En uso";

                    this.BringToFront();

                    timerEnUso.Enabled = false;
                    // Removing the handler before adding it keeps exactly one handler attached,
                    // however many times the stamp is re-armed.
                    timerEnUso.Tick -= new EventHandler(TimerEnUso_Tick);
                    timerEnUso.Tick += new EventHandler(TimerEnUso_Tick);
                    timerEnUso.Interval = 500;

                    timerEnUso.Enabled = true;
                    timerEnUso.Start();
                }

                // This runs on every refresh, so a document that is no longer in use hides the
                // stamp, unless the read-only check below shows it again.
                this.Visible = _Documento._EnUso;
                _TextoSello = "En uso";

                //Marcar el sello de albarán no modificable
                if (!_Documento._EnUso && _Documento is brinoria.docsven.Docsven.IDocVenta<brinoria.docsven.Docsven.IDocVentaCab, brinoria.docsven.Docsven.IDocVentaLin, brinoria.docsven.Docsven.IDocVentaPie> && Convert.ToString(_Documento._TipoSoloLectura) == eTipoSoloLectura.AlbaranNoModificable.ToString())
                {
                    // The check compares string forms, so it matches any _TipoSoloLectura value
                    // whose text equals the enum member's name.
                    this.Visible = true;
                    _TextoSello = "Albarán no modificable";
                }
            }
            else if (_FormMante != null)
            {
                // The maintenance form is checked only when no document is bound.
                this.Visible = _FormMante._EnUso;
                _TextoSello = "En uso";
            }

            if (Visible)
            {
                this.BringToFront();
            }
        }

        /// <summary>
        /// Muestra el aviso de documento en uso y, si se acepta, recupera el documento
        /// </summary>
        private void TimerEnUso_Tick(object sender, EventArgs e)
        {
            // The timer stops before the modal message box opens, because the box keeps the
            // message loop running and further ticks would raise a second prompt.
            timerEnUso.Stop();
            timerEnUso.Enabled = false;

            if (!String.IsNullOrWhiteSpace(_Documento._MensajeAvisoEnUso))
            {
                if (FUNCTIONS._MessageBox(_Documento._MensajeAvisoEnUso, "Documento en uso", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    if (_Documento._TraspasoEntreDocumentosEnUso())
                    {
                        _Documento._Abandonar_Documento();
                    }
                    else
                    {
                        // The lock is released so the form can be refreshed, then taken again.
                        _Documento._loEnUso._Desbloquear();
                        _Documento._Refrescar_Form();
                        _Documento._loEnUso._Bloquear();
                    }
                }
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            _Refresh();
        }

        private void ewSelloEnUso_MouseClick(object sender, MouseEventArgs e)
        {
            if (_Documento != null)
            {
                if (e.Button == MouseButtons.Right)
                {
                    if (!_Documento._EnUso)
                        FUNCTIONS._MessageBox("El documento actual ya no está \"En uso\"", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);

                    // This runs even when the document is not in use; the message above only
                    // informs the user.
                    if (_oDocumento._TraspasoEntreDocumentosEnUso())
                        _oDocumento._Abandonar_Documento();

                    _oDocumento._Desbloquear_Documento();

                    //Se deben refrescar también los albaranes
                    if (_oDocumento is obveVanFRA && _oDocumento._AlbaranesVentaFactura != null)
                    {
                        foreach (AlbaranVentaFactura albaranV in _oDocumento._AlbaranesVentaFactura)
                        {
                            // Each linked note is loaded into a temporary object that is disposed
                            // right after its lock is released.
                            using (brinoria.docventatpv.obveVanTPV obveVan = new brinoria.docventatpv.obveVanTPV())
                            {
                                obveVan._Load(_oDocumento._Empresa, albaranV._Numero, albaranV._Letra);
                                obveVan._loEnUso._Desbloquear(true, "");
                            }
                        }
                    }

                    // In-use is checked again after unlocking; only a now-free document is
                    // reloaded and locked by this session.
                    if (!_Documento._EnUso)
                    {
                        _oDocumento._RecargarDocumento();
                        _oDocumento._Bloquear_Documento(true);
                    }
                }
                else
                    _Refresh();
            }
            else if (_FormMante != null)
            {
                if (e.Button == MouseButtons.Right && _FormMante._EnUso)
                {
                    // With an empty code there is no record to unlock, so the right click does
                    // nothing.
                    if (!String.IsNullOrWhiteSpace(_FormMante._ewMante._Codigo))
                    {
                        _FormMante._Desbloquear_Mantenimiento();
                    }
                }
                else
                {
                    if (!_FormMante._EnUso)
                        FUNCTIONS._MessageBox("El mantenimiento actual ya no está \"En uso\"", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    _Refresh();
                }
            }
        }

        /// <summary>
        /// The base method is not called, so the MouseMove and MouseDown events and any base
        /// handling of them are skipped, while MouseClick still reaches the handler above.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e) { }

        protected override void OnMouseDown(MouseEventArgs e) { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets a 97×27 default size and wires the click handler; the constructor then overrides
        /// the stamp's text, colours and font.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.Font = new Font("Arial", 9.5f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "ewSelloEnUso";
            this.Size = new Size(97, 27);
            this.MouseClick += new MouseEventHandler(this.ewSelloEnUso_MouseClick);
            this.ResumeLayout(false);
        }
    }
}
