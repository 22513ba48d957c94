/*
 * Lets the user choose which desktop loads by default for the active menu module (global
 * "wc_modulo") or remove that link. When the window handle is created, the form builds its title
 * and help text, refreshes the selector and asks the global desktop controller which desktop is
 * already linked, keeping its id and base flag. Accept and Restablecer both go through Aceptar,
 * which saves the new choice or deletes the current link after a yes/no prompt, using the
 * controller and an ADDON/IDDESKTOP dictionary. _lCancel records a failed or declined accept so
 * the FormClosing handler can keep the dialog open.
 */
using brinoria.functions;
using brinoria.objetos;
using brinoria.usuario;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using static brinoria.reports.Report;

namespace sage._50.Forms
{
    public partial class frmSelDesktop : brinoria.formul.Forms.FormDialog
    {
        /// <summary>
        /// Filled by FUNCTIONS._Modulos together with _oModulos and _dtModVisible; in this form
        /// only _oModulos is read back.
        /// </summary>
        private DataTable _dtModulos;
        private Usuario _oUsuario;
        /// <summary>
        /// Id of the desktop already linked to the module, or 0 when there is none; only
        /// SelDesktopAddon sets it, and only when the controller returns a positive id.
        /// </summary>
        private int _nIdDesktop;
        /// <summary>
        /// Set when the linked desktop is a base design; DeleteUsrDesktopAddon then refuses to
        /// remove the link.
        /// </summary>
        private bool _lDesktopBaseAddon;
        /// <summary>
        /// Read from the global variables on every access, so it is never cached.
        /// </summary>
        private string _cUsuario => Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_usuario", ""));
        private ewlabel ewlabelInformacion;
        private ewbutton ewbuttonRestablecer;
        private brinoria.objetos.SelectorDesktopAddon selectorDesktopAddon;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTitulo;
        /// <summary>
        /// Starts empty and is filled on the first read of _lstModulos.
        /// </summary>
        List<string> _oModulos = new List<string>();
        DataTable _dtModVisible = new DataTable();
        /// <summary>
        /// Stays null if the global controller is missing when SelDesktopAddon runs, and then no
        /// current link is loaded.
        /// </summary>
        private ControladorDesktop _oControladorDesktop;
        /// <summary>
        /// True after an accept that failed or was declined; FormClosing reads it to block the
        /// close.
        /// </summary>
        private bool _lCancel;
        /// <summary>
        /// Read once when the form is constructed and only used in the help text.
        /// </summary>
        private string _cNameProducto = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_nameproducto"));

        public frmSelDesktop()
        {
            InitializeComponent();
            // Runtime setup is skipped inside the designer.
            if (!DesignMode)
            {
                _Pantalla = "SELDESKTOP";
                _oUsuario = Usuario._This;
                // Read-only users cannot remove a link, so the reset button is hidden.
                if (this._NivelAcceso == brinoria.formul._TiposAccesosPantalla.SoloLectura)
                {
                    ewbuttonRestablecer.Visible = false;
                }

                _MostrarCrearAccesoDirecto = false;
                _MostrarAccesoFavoritos = false;
                SubscripcionEventos();
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Text = "Seleccionar escritorio por defecto del Menú " + DescripcionAddon();
            Informacion();
            // The selector is refreshed before SelDesktopAddon sets _IdDesktopSeleccionado, so the
            // preselection is applied after the refresh.
            selectorDesktopAddon._Refresh("", "", false);
            SelDesktopAddon();
        }

        private void Informacion()
        {            
            ewlabelInformacion.AutoSize = true;
            // A height of 0 means no height limit; capping the width at the title panel makes the
            // auto-sized label wrap its long text instead of growing wider.
            ewlabelInformacion.MaximumSize = new System.Drawing.Size(ewPanelTitulo.Width, 0);
            ewlabelInformacion.Text = "Si quieres asociar un escritorio para este Menú solo debes seleccionarlo y pulsar Aceptar. " +
                "A partir de este momento, cada vez que cambies de menú en " + _cNameProducto + 
                " y vayas a las opciones del Menú de " + DescripcionAddon() + " te cargará el escritorio que tu hayas seleccionado de forma automática.";
        }

        private void SelDesktopAddon()
        {
            ControladorDesktop lo_Controlador = (ControladorDesktop)brinoria.global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");
            // If the global variable is null, any controller cached earlier is kept.
            if (lo_Controlador != null)
            {
                _oControladorDesktop = lo_Controlador;
            }
            int ln_id = 0;
            bool lp_DesktopBase = false;
            Dictionary<string, object> dictValues = new Dictionary<String, Object>
            {
                { "ADDON",  Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_modulo", "")) },
            };
            if (_oControladorDesktop == null)
            {
                return;
            }
            // The controller returns the linked desktop id and the base flag through the ref
            // arguments, keyed by the current module code.
            _oControladorDesktop._GetIdDesktopAddon(dictValues, ref ln_id, ref lp_DesktopBase);

            // An id of 0 or less means there is no link, so the fields stay 0/false and the
            // selector keeps the designer's 0.
            if (ln_id > 0)
            {
                _nIdDesktop = ln_id;
                _lDesktopBaseAddon = lp_DesktopBase;
                selectorDesktopAddon._IdDesktopSeleccionado = _nIdDesktop;
            }
        }

        List<string> _lstModulos
        {
            get
            {
                // An empty result is not remembered, so _Modulos runs again on the next read.
                if (_oModulos.Count == 0)
                {
                    FUNCTIONS._Modulos(_oUsuario, ref _oModulos, ref _dtModulos, ref _dtModVisible);
                }
                return _oModulos;
            }
        }

        private string DescripcionAddon()
        {
            string lcAddon = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_modulo", ""));

            // Only the list entry is upper-cased, so the code matches only if it is itself upper
            // case: code "ABC" with entry "Abc" returns "Abc", and with no match the code is
            // returned as it is.
            List<string> lstAddons = (from s in _lstModulos.AsEnumerable<string>()
                                      where s.ToUpper() == lcAddon
                                      select s).ToList();
            if (lstAddons.Count > 0)
            {
                lcAddon = lstAddons.First();
            }

            return lcAddon;
        }

        private void SubscripcionEventos()
        {
            btDocAceptar1.Click += Aceptar_Click;
            btDocCancelar1.Click += Cancelar_Click;
            this.FormClosing += FrmSelDesktop_FormClosing;
            ewbuttonRestablecer.Click += Restablacer_Click;
        }

        private void FrmSelDesktop_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Example: an accept returned false, so _lCancel is true and a close that the user did
            // not start is cancelled, leaving the dialog open.
            if(_lCancel && e.CloseReason != System.Windows.Forms.CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }

        private void Cancelar_Click(object sender, EventArgs e)
        {
            // Clearing the flag lets the cancel close go through even after a failed accept.
            _lCancel = false;
        }

        private void Aceptar_Click(object sender, EventArgs e)
        {
            bool lResult = Aceptar();
            _lCancel = !lResult;
        }
        
        /// <summary>
        /// Reset always takes the delete path and closes the form itself only on success; on a
        /// refusal or a "No" the dialog stays open.
        /// </summary>
        private void Restablacer_Click(object sender, EventArgs e)
        {
            bool lResult = Aceptar(true);
            if(lResult)
            {
                _lCancel = false;
                Close();
            }            
        }

        /// <summary>
        /// Both ids 0 means there is nothing to save or delete. Example: linked 5 and selected 0
        /// (or reset) deletes 5; linked 5 and selected 7 saves 7.
        /// </summary>
        private bool Aceptar(bool tlRestablecer = false)
        {
            bool llRetorno = true;
            int ln_IdDesktopSel = selectorDesktopAddon._IdDesktopSeleccionado;
            if(ln_IdDesktopSel == 0 && _nIdDesktop == 0)
            {
                return true;
            }
            string lcAddon = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_modulo", ""));

            if (ln_IdDesktopSel == 0 || tlRestablecer == true)
            {
                llRetorno = DeleteUsrDesktopAddon(_nIdDesktop, lcAddon);
                return llRetorno;
            }
            llRetorno = SaveUsrDesktopAddon(ln_IdDesktopSel, lcAddon);

            return llRetorno;
        }
                
        private void SelectorDesktopAddon__Click_Accept_Select_Desktop(ItemSelectorDesktopAddon toItemSelectorDesktopAddon)
        {
            // Sends a selector accept through the Accept button so it follows the same path as a
            // click.
            btDocAceptar1.PerformClick();
        }

        private bool SaveUsrDesktopAddon(int tnIdDesktop, string tcAddon)
        {
            // Choosing the desktop that is already linked succeeds without a prompt or a save.
            if(_nIdDesktop > 0 && tnIdDesktop == _nIdDesktop)
            {
                return true;
            }

            bool lbValor = _MessageBox("¿Desea seleccionar este escritorio como escritorio por defecto cuando se active el Menú de " + DescripcionAddon() + "?", 
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)
                == System.Windows.Forms.DialogResult.Yes;

            if (lbValor)
            {
                ControladorDesktop lo_Controlador = (ControladorDesktop)brinoria.global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                if (lo_Controlador != null)
                {
                    Dictionary<string, object> dictValues = DictValues(tnIdDesktop, tcAddon);
                    lo_Controlador._SaveUsrDesktopAddon(dictValues);
                } 
            }

            // Returns the user's answer even when no controller was found and nothing was saved.
            return lbValor;
        }

        private bool DeleteUsrDesktopAddon(int tnIdDesktop, string tcAddon)
        {
            // A base design cannot be unlinked; returning false sets _lCancel through
            // Aceptar_Click, or stops Restablecer from closing.
            if(_lDesktopBaseAddon)
            {
                _MessageBox("Este es un diseño base y siempre estará asociado a la carga del Menú de " + DescripcionAddon() + ".",
                    System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);

                return false;
            }

            bool lbValor = _MessageBox("¿Desea no establecer este escritorio como escritorio por defecto cuando se active el Menú de " + DescripcionAddon() + "?",
                System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question)
                == System.Windows.Forms.DialogResult.Yes;

            if (lbValor)
            {
                ControladorDesktop lo_Controlador = (ControladorDesktop)brinoria.global.EW_GLOBAL._GetVariable("wo_ControladorDesktop");
                if (lo_Controlador != null)
                {
                    Dictionary<string, object> dictValues = DictValues(tnIdDesktop, tcAddon);
                    lo_Controlador._DeleteUsrDesktopAddon(dictValues);
                }
            }

            return lbValor;
        }

        /// <summary>
        /// Builds the key set that the controller's save and delete calls take: module code under
        /// ADDON and desktop id under IDDESKTOP.
        /// </summary>
        private Dictionary<string, object> DictValues(int tnIdDesktop, string tcAddon)
        {
            Dictionary<string, object> dictValues = new Dictionary<String, Object>
            {
                { "ADDON",  tcAddon },
                { "IDDESKTOP",  tnIdDesktop },
            };

            return dictValues;
        }
    }
}
