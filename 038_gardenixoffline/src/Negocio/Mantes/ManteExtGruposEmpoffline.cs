/*
 * Adds an offline configuration tab to the company-group maintenance and forwards the maintenance
 * events to it. The ConfigOffline control is attached from outside through
 * usercontrolTabManteBase. Each forwarded event acts only when the record code equals the trimmed
 * code of the current group, so other groups get only the base behaviour. On save the tab can veto
 * in the before phase and is rebound afterwards. Delete takes the tab's result and then removes
 * scheduled tasks that match the group, and refresh shows or hides the modules tab.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Visual.UserControls;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.functions;
using brinoria.interficies;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace gardenix.offline.Negocio.Mantes
{
    public class ManteExtGruposEmpoffline : _ExtensionMante
    {

        private readonly string cEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        private readonly string cGrupo = EW_GLOBAL._GetVariable("wc_Grupo").ToString().Trim();
        private readonly ewMante mantePrincipal = null;
        private readonly FormMante formMante = null;

        #region pestañas

        /// <summary>
        /// Must be assigned before _Refresh or _VisiblePestana run, because both read it without a
        /// null check.
        /// </summary>
        public ConfigOffline usercontrolTabManteBase;

        #endregion

        #region Constructor

        public ManteExtGruposEmpoffline(IMante _mantePrincipal) : this()
        {
            _Mante = _mantePrincipal;
        }

        public ManteExtGruposEmpoffline()
        {
        }

        /// <summary>
        /// Keeps the form and its main maintenance object; this constructor does not set _Mante.
        /// </summary>
        public ManteExtGruposEmpoffline(FormMante toForm) : this()
        {
            formMante = toForm;
            mantePrincipal = toForm._ewMante;

        }

        #endregion

        #region eventos mantenimiento

        public override bool _Load()
        {
            bool bResultado = base._Load();

            if (bResultado)
            {
                // Only after the base load: the tab loads and binds its controls, then _Refresh
                // recomputes visibility.
                if (_eBeforeAfter == TipoExecute.After)
                {
                    if (usercontrolTabManteBase != null)
                    {
                        this.usercontrolTabManteBase._Load();
                        this.usercontrolTabManteBase._Binding();
                        this._Refresh();
                    }
                }
            }

            return bResultado;
        }
        public override bool _Save()
        {
            bool bResultado = base._Save();

            // The record code is compared with the trimmed code of the current group; an empty
            // code never matches.
            if (!string.IsNullOrEmpty(_Mante._Codigo) && GrupoEmpresa._CodigoGrupoActual().ToString().Trim() == _Mante._Codigo)
            {
                if (bResultado && _eBeforeAfter == TipoExecute.Before)
                {
                    if (usercontrolTabManteBase != null)
                    {
                        // The tab's save result replaces the base result, so a failing tab makes
                        // the before phase return false.
                        bResultado = this.usercontrolTabManteBase._Save();
                    }
                }
                if (bResultado && _eBeforeAfter == TipoExecute.After)
                {
                    if (usercontrolTabManteBase != null)
                    {
                        // After the record is written, the tab binds its controls again.
                        this.usercontrolTabManteBase._Binding();
                    }
                }
            }

            return bResultado;
        }
        public override bool _Delete()
        {
            bool bResultado = true;

            if (!string.IsNullOrEmpty(_Mante._Codigo) && GrupoEmpresa._CodigoGrupoActual().ToString().Trim() == _Mante._Codigo)
            {
                if (usercontrolTabManteBase != null)
                {
                    bResultado = this.usercontrolTabManteBase._Delete();
                }
            }
            // Runs for any group, whether it matches or not. The pattern requires names that start
            // with the fixed prefix and contain "Grupo " followed by the escaped code with no word
            // character after it. For code 01 it matches "... Grupo 01" but not "... Grupo 010".
            // With an empty code it matches every such name that contains "Grupo ".
            FUNCTIONS._BorrarTareasRegex(@"^(?=Sage 50 offline)(?=.*Grupo " + (string.IsNullOrEmpty(_Mante._Codigo) ? "" : Regex.Escape(_Mante._Codigo) + @"(?!\w)") + ")");

            return bResultado;
        }
        public override void _Cancel()
        {
            base._Cancel();

            if (!string.IsNullOrEmpty(_Mante._Codigo) && GrupoEmpresa._CodigoGrupoActual().ToString().Trim() == _Mante._Codigo)
            {
                if (usercontrolTabManteBase != null)
                {
                    this.usercontrolTabManteBase._Cancel();
                }
            }
        }
        /// <summary>
        /// Only the tab's controls are locked or unlocked; the base implementation is not called.
        /// </summary>
        public override void _Bloquear_Controles(bool tlReadOnly)
        {
            if (!string.IsNullOrEmpty(_Mante._Codigo) && GrupoEmpresa._CodigoGrupoActual().ToString().Trim() == _Mante._Codigo)
            {
                if (usercontrolTabManteBase != null)
                {
                    usercontrolTabManteBase._BloquearControles(tlReadOnly);
                }
            }
        }

        #endregion

        #region Estado de los Controles

        public override string GetWhereClause()
        {
            return null;
        }

        #endregion

        #region funciones

        public override bool _Refresh()
        {
            bool bResultado = base._Refresh();

            // The tab is shown only for the current group, and only when
            // OfflineConfig._ComprobarMostrarAddons allows it for that code.
            bool lbVisible = (!string.IsNullOrEmpty(_Mante._Codigo) && GrupoEmpresa._CodigoGrupoActual().ToString().Trim() == _Mante._Codigo && OfflineConfig._ComprobarMostrarAddons(_Mante._Codigo)) ? true : false;

            this._VisiblePestana(lbVisible);

            if (!string.IsNullOrEmpty(_Mante._Codigo) && GrupoEmpresa._CodigoGrupoActual().ToString().Trim() == _Mante._Codigo)
                usercontrolTabManteBase._ConfigCentralSucursal();

            return bResultado;
        }
        public void _VisiblePestana(bool lbVisible)
        {
            FormBase formBase = (FormBase)this.usercontrolTabManteBase.ParentForm;
            if (formBase != null)
            {
                // ewtcModulos is toggled only when the form also has an ewtcPaginas control. A
                // null parent form, as before the tab is placed, skips the change.
                TabControl groupBox = (TabControl)formBase._FindControl("ewtcPaginas");
                if (groupBox != null)
                {
                    TabControl tabControlCentral = (TabControl)formBase._FindControl("ewtcModulos");
                    if (tabControlCentral != null)
                        tabControlCentral.Visible = lbVisible;
                }
            }
        }

        #endregion
    }
}
