/*
 * Runs a multi-step configuration wizard over one tab control whose four tabs each hold a child
 * editor that shares the same offline business-rule object. LoadIni registers one of two step
 * sequences, depending on IsCentral: central config, notifications and branches; or branch mode
 * and notifications. _BeforeNext and _BeforeBefore move between steps by tab index, following the
 * order the tabs are added in the designer: 0 central config, 1 notifications, 2 branches, 3
 * branch mode. _negocioOffline must be assigned before pages are loaded or bound, because every
 * method here dereferences it.
 */
using System;
using System.Windows.Forms;
using System.Linq;
using brinoria.functions;
using System.Data.Entity;
using brinoria.objetos;
using gardenix.offline.Negocio.Clases;
using brinoria.ewbase.Clases;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteOfflineConfigGrupo : brinoria.ewbase.UserControls.MultiPagesWizard
    {
        public AsistenteOfflineConfigGrupoCentral1 _DatosConfigCentral;
        public AsistenteOfflineConfigGrupoCentral2 _DatosSucursales;
        public AsistenteOfflineConfigGrupoSucursal _DatosModoSucursales;

        public AsistenteOfflineConfigGrupo()
        {
            InitializeComponent();
        }


        #region Carga Ini
        private void LoadIni()
        {
            // Replaces the Control-colored background that the designer gives these two tabs.
            tpConfigCentral.BackColor = System.Drawing.Color.White;
            tpSucursales.BackColor = System.Drawing.Color.White;
            
            PaginaPasoWizard ppw;
            // A central install gets three steps and never shows the branch-mode tab; a branch
            // install gets two steps and never shows the central or branches tabs.
            if (_negocioOffline.IsCentral)
            {
                ppw = new PaginaPasoWizard()
                {
                    _NombrePagina = "tpConfigCentral",
                    _DescripcionPaso = "Configuración central",
                    _FinalizarEnabled = false
                };
                _AddPage(ppw);

                ppw = new PaginaPasoWizard()
                {
                    _NombrePagina = "tpEnvioNotifica",
                    _DescripcionPaso = "Envío de notificaciones",
                    _FinalizarEnabled = false
                };
                _AddPage(ppw);

                ppw = new PaginaPasoWizard()
                {
                    _NombrePagina = "tpSucursales",
                    _DescripcionPaso = "Sucursales",
                    _FinalizarEnabled = false
                };
                _AddPage(ppw);
            }
            else
            {
                ppw = new PaginaPasoWizard()
                {
                    _NombrePagina = "tpModoSucursal",
                    _DescripcionPaso = "Sucursales",
                    _FinalizarEnabled = false
                };
                _AddPage(ppw);

                ppw = new PaginaPasoWizard()
                {
                    _NombrePagina = "tpEnvioNotifica",
                    _DescripcionPaso = "Envío de notificaciones",
                    _FinalizarEnabled = false
                };
                _AddPage(ppw);
            }

            // Shows the tab whose Name matches the page the base wizard reports as active, so the
            // tab names must match the _NombrePagina values.
            this.ewtabcontrolNoBorder1.SelectedTab = this.ewtabcontrolNoBorder1.TabPages[_ActivePage._NombrePagina];
        }

        public void _LoadWizardPages()
        {
            LoadIni();
        }
        #endregion


        #region Eventos
        /// <summary>
        /// Validates the visible tab and selects the next one; returning false keeps the user on
        /// the current tab.
        /// </summary>
        public override bool _BeforeNext()
        {
            int controlActual = this.ewtabcontrolNoBorder1.SelectedIndex;
            switch (controlActual)
            {
                case 0:
                    // The series check runs only on a central install.
                    if (_negocioOffline.IsCentral && string.IsNullOrEmpty(_negocioOffline.Serie_Central))
                    {
                        FUNCTIONS._MessageBox("No puede dejar vacía la casilla de serie de documento.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }

                    // After central config comes notifications, index 1, not index 2.
                    this.ewtabcontrolNoBorder1.SelectedIndex = 1;
                    break;
                case 1: //Envio de notificaciones
                    // Only connection type "0" is checked. Missing sender or server, or
                    // authentication required with no user or password, asks for confirmation;
                    // answering No blocks the step.
                    if (_negocioOffline._negocioConfigComunica._TipoConexion == "0") //Por correo.
                    {
                        if (
                                (string.IsNullOrEmpty(_negocioOffline._negocioConfigComunica._EmailFrom) || string.IsNullOrEmpty(_negocioOffline._negocioConfigComunica._Smtp)) || 
                                (_negocioOffline._negocioConfigComunica._RequiereAutenticacion && (string.IsNullOrEmpty(_negocioOffline._negocioConfigComunica._UserMail) || string.IsNullOrEmpty(_negocioOffline._negocioConfigComunica._ClaveMail)))
                           )
                        {
                            if (FUNCTIONS._MessageBox("Hay campos vacíos en la configuración SMTP. Si continúa no se podrán enviar correctamente notificaciones. ¿Desea avanzar?", "Atención", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                                return false;
                        }
                    }

                    // On a branch install notifications is the last step, so the selection stays
                    // put.
                    if (_negocioOffline.IsCentral)
                        this.ewtabcontrolNoBorder1.SelectedIndex = 2;
                    break;
                case 2:
                    // The source must hold at least one row with a non-empty CODIGO; for example,
                    // two rows that both have a blank CODIGO still block the step.
                    if (EstadoComunicaBizRule.Instance._source.Count == 0 || EstadoComunicaBizRule.Instance._source.Where(x => !string.IsNullOrEmpty(x.CODIGO)).Count() == 0)
                    {
                        FUNCTIONS._MessageBox("Se debe de indicar al menos una sucursal a comunicar datos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    break;
                case 3:
                    if (string.IsNullOrEmpty(_negocioOffline.CodigoSucursal))
                    {
                        FUNCTIONS._MessageBox("Seleccione la sucursal a configurar.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                    }
                    // Branch mode is followed by notifications, which is index 1.
                    this.ewtabcontrolNoBorder1.SelectedIndex = 1;
                    break;
            }

            return true;
        }

        /// <summary>
        /// On a central install this moves back one step (2 to 1, 1 to 0). On a branch install it
        /// always selects branch mode, the only earlier step. It never blocks.
        /// </summary>
        public override bool _BeforeBefore()
        {
            int controlActual = ewtabcontrolNoBorder1.SelectedIndex;
            if (_negocioOffline.IsCentral)
            {
                switch (controlActual)
                {
                    case 1:
                        this.ewtabcontrolNoBorder1.SelectedIndex = 0;
                        break;
                    case 2:
                        this.ewtabcontrolNoBorder1.SelectedIndex = 1;
                        break;
                }
            }
            else
            {
                this.ewtabcontrolNoBorder1.SelectedIndex = 3;
            }

            return true;

        }

        #endregion


        #region Binding
        public void _Binding()
        {
            if (_negocioOffline.IsCentral)
            {
                // Child editors are found as the first control of each named tab, so each tab must
                // keep its editor at position 0.
                AsistenteOfflineConfigGrupoCentral1 miConGru = (AsistenteOfflineConfigGrupoCentral1)this.ewtabcontrolNoBorder1.TabPages["tpConfigCentral"].Controls[0];
                miConGru._Binding();

                AsistenteOfflineConfigGrupoCentral2 miConGru21 = (AsistenteOfflineConfigGrupoCentral2)this.ewtabcontrolNoBorder1.TabPages["tpSucursales"].Controls[0];
                miConGru21._Binding();
            }
            else
            {
                AsistenteOfflineConfigGrupoSucursal cogs = (AsistenteOfflineConfigGrupoSucursal)this.ewtabcontrolNoBorder1.TabPages["tpModoSucursal"].Controls[0];
                // The branch editor runs its own LoadIni before binding, each time _Binding is
                // called.
                cogs.LoadIni();
                cogs._Binding();
            }

            // The notifications editor is bound on both install types, since both sequences
            // include its step.
            AsistenteOfflineConfigGrupoEnvioNotifica cogce = (AsistenteOfflineConfigGrupoEnvioNotifica)this.ewtabcontrolNoBorder1.TabPages["tpEnvioNotifica"].Controls[0];
            cogce._Binding();
        }
        #endregion


        #region Funcionalidad específica de la clase.
        //Guarda los ajustes realizados en el asistente de comunicaciones.
        public void SaveConfigGrupo()
        {
            // Hands off to the business rule; the group settings and the communication settings
            // are saved by separate calls.
            _negocioOffline.Save_Config_Grupo();
        }

        public void SaveConfigComunica()
        {
            _negocioOffline.Save_Config_Comunica();
        }
        #endregion
    }
}
