/*
 * Runs the data-selection step of an offline send wizard, whose tab control always holds three
 * tabs (general data, add-ons, priorities), each hosting one child control. The shared
 * business-rule object and unit of work are pushed into the child controls through property
 * setters, so both must be set before _LoadWizardPages calls Init, which reads them. _BeforeNext
 * collects the current tab's selections into the business object, validates them and moves the tab
 * index itself. The general-data child builds one PanelPrioridad per repository group, preselects
 * items from the stored configuration, and maps checked IDs back to item names.
 */
using gardenix.offline.Negocio.Clases;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.UnitOfWork;
using brinoria.ewbase;
using brinoria.ewbase.Clases;
using brinoria.ewbase.UserControls;
using brinoria.functions;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class AsistenteOfflineEnvioPaso2 : MultiPagesWizard
    {
        #region Variables
        /// <summary>
        /// Cleared by LoadIni when neither the TPV module nor the wl_protran variable is on; it
        /// decides whether the add-ons page is registered and whether navigation passes through tab
        /// index 1.
        /// </summary>
        bool lbPaginaAddons = true;
        AsistenteOffEnvioDatosBizRule negOffline;
        /// <summary>
        /// The setter forwards the object to Controls[0] of each tab page, so it relies on each
        /// page's designer-placed child being first; a different control there makes the 'as' cast
        /// yield null and the assignment throw.
        /// </summary>
        internal AsistenteOffEnvioDatosBizRule _negocioOffline { get { return negOffline; } set { negOffline = value; (tpDatosGenerales.Controls[0] as AsistenteOfflineEnvioPaso21)._negocioOffline = negOffline; (tpAddons.Controls[0] as AsistenteOfflineEnvioPaso22)._negocioOffline = negOffline; (tpPrioridades.Controls[0] as AsistenteOfflineEnvioPaso23)._negocioOffline = negOffline; } }

        IOfflineUnitOfWork offlineUnitOfWork;
        /// <summary>
        /// Forwarded to the general-data and add-ons children only.
        /// </summary>
        internal IOfflineUnitOfWork _offlineUnitOfWork { get { return offlineUnitOfWork; } set { offlineUnitOfWork = value; (tpDatosGenerales.Controls[0] as AsistenteOfflineEnvioPaso21)._offlineUnitOfWork = offlineUnitOfWork; (tpAddons.Controls[0] as AsistenteOfflineEnvioPaso22)._offlineUnitOfWork = offlineUnitOfWork; } }

        public AsistenteOfflineEnvioPaso21 _DatosGenerales;
        public AsistenteOfflineEnvioPaso22 _DatosAddons;
        public AsistenteOfflineEnvioPaso23 _Prioridades;

        /// <summary>
        /// Field initializers run before the constructor body, so both flags are ready when LoadIni
        /// reads them.
        /// </summary>
        bool lbModuloTPV = EW_GLOBAL._ModuloActivo("TPV");
        bool lbModuloFabric = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_protran"));
        #endregion

        public AsistenteOfflineEnvioPaso2()
        {
            InitializeComponent();
            LoadIni();
        }

        private void LoadIni()
        {
            // Example: TPV inactive and wl_protran false gives no add-ons page, so the wizard has
            // two pages while the tab control still has three tabs.
            if (!(lbModuloTPV == true) && !(lbModuloFabric == true)) { lbPaginaAddons = false; }

            tpDatosGenerales.BackColor = Color.White;
            tpAddons.BackColor = Color.White;
            tpPrioridades.BackColor = Color.White;

            _AddPage(new PaginaPasoWizard() { _NombrePagina = "tpDatosGenerales", _DescripcionPaso = "Datos generales", _FinalizarEnabled = false });

            if (lbPaginaAddons)
            {
                _AddPage(new PaginaPasoWizard() { _NombrePagina = "tpAddons", _DescripcionPaso = "Add-ons", _FinalizarEnabled = false });
            }

            _AddPage(new PaginaPasoWizard() { _NombrePagina = "tpPrioridades", _DescripcionPaso = "Prioridades", _FinalizarEnabled = false });
            // Shows the tab whose name matches the wizard's active page.
            ewtabcontrolNoBorder1.SelectedTab = ewtabcontrolNoBorder1.TabPages[_ActivePage._NombrePagina];
        }

        /// <summary>
        /// Only the general-data and (when shown) add-ons pages are initialized here; the
        /// priorities page is filled later by FillData in _BeforeNext.
        /// </summary>
        public void _LoadWizardPages()
        {
            (ewtabcontrolNoBorder1.TabPages["tpDatosGenerales"].Controls[0] as AsistenteOfflineEnvioPaso21).Refresh();
            (ewtabcontrolNoBorder1.TabPages["tpDatosGenerales"].Controls[0] as AsistenteOfflineEnvioPaso21).Init();

            if (lbPaginaAddons)
            {
                (ewtabcontrolNoBorder1.TabPages["tpAddons"].Controls[0] as AsistenteOfflineEnvioPaso22).Init();
            }
            (ewtabcontrolNoBorder1.TabPages["tpDatosGenerales"].Controls[0] as AsistenteOfflineEnvioPaso21).Update();
        }

        /// <summary>
        /// Branches on the visible tab: 0 general data, 1 add-ons, otherwise priorities. Returning
        /// false shows a warning and keeps the wizard on the current step.
        /// </summary>
        public override bool _BeforeNext()
        {
            if (ewtabcontrolNoBorder1.SelectedIndex == 0)
            {
                // Stored before any check; when the add-ons page exists, the "nothing checked"
                // check is deferred to tab 1, where a check on either page is enough.
                _negocioOffline.Selecteds = (ewtabcontrolNoBorder1.TabPages["tpDatosGenerales"].Controls[0] as AsistenteOfflineEnvioPaso21).GetClaves(null);
                if (lbPaginaAddons)
                {
                    ewtabcontrolNoBorder1.SelectedIndex = 1;
                }
                else
                {
                    if (!(ewtabcontrolNoBorder1.TabPages["tpDatosGenerales"].Controls[0] as AsistenteOfflineEnvioPaso21).HayAlgunoMarcado())
                    {
                        FUNCTIONS._MessageBox("Es necesario marcar, como mínimo, un grupo de datos.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                    (ewtabcontrolNoBorder1.TabPages["tpPrioridades"].Controls[0] as AsistenteOfflineEnvioPaso23).FillData();
                    // Jumps straight from general data to priorities because there is no add-ons
                    // step.
                    ewtabcontrolNoBorder1.SelectedIndex = 2;
                }
            }
            else if (ewtabcontrolNoBorder1.SelectedIndex == 1)
            {
                // Fails only when neither the general-data page nor the add-ons page has any group
                // checked.
                if (!(ewtabcontrolNoBorder1.TabPages["tpDatosGenerales"].Controls[0] as AsistenteOfflineEnvioPaso21).HayAlgunoMarcado() && !(ewtabcontrolNoBorder1.TabPages["tpAddons"].Controls[0] as AsistenteOfflineEnvioPaso22).HayAlgunoMarcado())
                {
                    FUNCTIONS._MessageBox("Es necesario marcar, como mínimo, un grupo de datos a enviar de datos generales o add-ons.", "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                string message;
                // The add-ons child fills message with the text shown to the user.
                if ((ewtabcontrolNoBorder1.TabPages["tpAddons"].Controls[0] as AsistenteOfflineEnvioPaso22).ContieneOpcionesIncompatibles(out message))
                {
                    FUNCTIONS._MessageBox(message, "Atención", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                _negocioOffline.SelectedsAddons = (ewtabcontrolNoBorder1.TabPages["tpAddons"].Controls[0] as AsistenteOfflineEnvioPaso22).GetClaves(null);

                (ewtabcontrolNoBorder1.TabPages["tpPrioridades"].Controls[0] as AsistenteOfflineEnvioPaso23).FillData();
                ewtabcontrolNoBorder1.SelectedIndex = 2;
            }
            else
            {
                // Copies each priority row into the Prioridades dictionary: column 0 as an Int16
                // key, and true when column 2, lowercased, equals "central". Example: a row with 3
                // and "Central" sets Prioridades[3] = true; a row with "Sucursal" sets false.
                // Existing keys are overwritten instead of re-added, so pressing Next again does
                // not throw on duplicate keys.
                foreach (DataRow fila in _negocioOffline.PrioridadesEnvio.Rows)
                {
                    if (!_negocioOffline.Prioridades.ContainsKey(Convert.ToInt16(fila[0])))
                    {
                        _negocioOffline.Prioridades.Add(Convert.ToInt16(fila[0]), (Convert.ToString(fila[2]).ToLower() == "central"));
                    }
                    else
                    {
                        _negocioOffline.Prioridades[Convert.ToInt16(fila[0])] = (Convert.ToString(fila[2]).ToLower() == "central");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Mirrors the forward jumps: tab 1 goes back to 0, tab 2 goes to 1 or, without add-ons, to
        /// 0; tab 0 is left unchanged. Always allows the move.
        /// </summary>
        public override bool _BeforeBefore()
        {
            switch (ewtabcontrolNoBorder1.SelectedIndex)
            {
                case 1:
                    ewtabcontrolNoBorder1.SelectedIndex = 0;
                    break;

                case 2:
                    ewtabcontrolNoBorder1.SelectedIndex = lbPaginaAddons ? 1 : 0;
                    break;
            }
            return true;
        }

        /// <summary>
        /// Skips binding the add-ons child when its page is not part of the wizard.
        /// </summary>
        public void _Binding()
        {
            (ewtabcontrolNoBorder1.TabPages["tpDatosGenerales"].Controls[0] as AsistenteOfflineEnvioPaso21)._Binding();

            if (lbPaginaAddons)
            {
                (ewtabcontrolNoBorder1.TabPages["tpAddons"].Controls[0] as AsistenteOfflineEnvioPaso22)._Binding();
            }

            (ewtabcontrolNoBorder1.TabPages["tpPrioridades"].Controls[0] as AsistenteOfflineEnvioPaso23)._Binding();
        }
    }

    public partial class AsistenteOfflineEnvioPaso21 : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        #region Variables
        internal AsistenteOffEnvioDatosBizRule _negocioOffline;
        internal IOfflineUnitOfWork _offlineUnitOfWork;
        /// <summary>
        /// Filled by Init; GetClaves iterates it, so Init must run before any call to GetClaves.
        /// </summary>
        IList<gardenix.offline.DataAccess.Dto.GrupoDto> grupos;
        #endregion

        public AsistenteOfflineEnvioPaso21()
        {
            InitializeComponent();
        }

        public void Init()
        {
            grupos = _offlineUnitOfWork.GruposRepository.GetGrupos(0);

            flowLayoutPanel1.Controls.Clear();
            DataTable datosConf = new DataTable();
            bool selCheckeado = true;
            bool esPrimero = true;
            bool visible = true;

            for (int i = flowLayoutPanel1.Controls.Count - 1; i >= 0; i--)
            {
                flowLayoutPanel1.Controls.RemoveAt(i);
            }

            // Stored configuration rows, read by idtabrel with a selenviar flag, used to preselect
            // items.
            datosConf = _negocioOffline.Datos_TabNetConf(_negocioOffline.CodigoConfiguracion);

            foreach(var grupo in grupos)
            {
                    // Both flags are reset per group: selCheckeado turns false once a visible item
                    // is missing from the configuration or has selenviar off, and esPrimero stays
                    // true until the group's first visible item adds the header row.
                    selCheckeado = true;
                    esPrimero = true;
                    PanelPrioridad newGrupoPrioridad = new PanelPrioridad();

                    // The final position is compared against the last item of the full list,
                    // visible or not.
                    tabrelnet last = null;
                    if (grupo.Items.Count() > 0)
                    {
                        last = grupo.Items.Last();
                    }

                    foreach (var item in grupo.Items)
                    {
                        PanelPrioridad.Posicion posicion = PanelPrioridad.Posicion.intermedio;
                        visible = true;
                        if (!String.IsNullOrWhiteSpace(item.VISICOND))
                        {
                            // The condition text is trimmed at the end and lowercased before
                            // evaluation; an empty or blank condition leaves the item visible.
                            visible = clsOfflineUtils.EvaluarCondicion(item.VISICOND.TrimEnd().ToLower());
                        }
                        
                        if(visible)
                        {
                            if (esPrimero)
                            {
                                // The group header is loaded as an item with the group's own ID,
                                // so panels can report group IDs among their selections.
                                newGrupoPrioridad.LoadItem(grupo.ID, grupo.NOMBRE, PanelPrioridad.Posicion.inicio, true, false);
                                esPrimero = false;
                            }

                            if (item.Equals(last))
                            {
                                posicion = PanelPrioridad.Posicion.final;
                            }
                            newGrupoPrioridad.LoadItem(item.ID, item.NOMBRE, posicion, true, false);

                            // With no configuration rows nothing is preselected here and
                            // selCheckeado stays true.
                            if (datosConf != null && datosConf.Rows.Count > 0)
                            {
                                DataRow confSelClave = datosConf.AsEnumerable().Where(p => Convert.ToInt32(p["idtabrel"]) == item.ID).FirstOrDefault();
                                if (confSelClave != null && Convert.ToBoolean(confSelClave["selenviar"]))
                                {
                                    newGrupoPrioridad.SelectItem(item.ID, true);
                                    newGrupoPrioridad.SelectItem(grupo.ID, true);
                                }
                                else
                                {
                                    selCheckeado = false;
                                }
                            }
                        }

                        // Selects the whole panel when a configuration code is set and no visible
                        // item so far was found unselected in the configuration.
                        if (selCheckeado && !String.IsNullOrWhiteSpace(_negocioOffline.CodigoConfiguracion))
                        {
                            newGrupoPrioridad.SelectAll(true);
                        }

                        // A group whose items are all hidden never gets a panel.
                        if (!esPrimero)
                        {
                            flowLayoutPanel1.Controls.Add(newGrupoPrioridad);
                        }
                    }
            }
        }

        /// <summary>
        /// Concatenates the selected IDs of every panel in display order; the result can include
        /// group header IDs.
        /// </summary>
        public List<int> GetIds()
        {
            List<int> selClaves = new List<int>();
            foreach (Control cPanel in flowLayoutPanel1.Controls)
            {
                if (cPanel is PanelPrioridad)
                {
                    List<int> selClavesPanel = (cPanel as PanelPrioridad).GetIdsSelected();
                    if (selClavesPanel.Count > 0)
                    {
                        selClaves.AddRange(selClavesPanel);
                    }
                }
            }
            return selClaves;
        }
        /// <summary>
        /// When ids is null, the current panel selection is used. Only IDs that match an item of a
        /// loaded group are kept, so header IDs drop out. Example: ids {5, 12}, where 5 is an item
        /// named "Clientes   " and 12 is a group ID, gives {5: "Clientes"}. Dictionary.Add throws
        /// if the same item ID appears in two groups.
        /// </summary>
        public Dictionary<int, string> GetClaves(List<int> ids = null)
        {
            if (ids == null)
            {
                ids = GetIds();
            }

            var resultado = new Dictionary<int, string>();
            foreach (var grupo in grupos)
            {
                foreach (var clave in grupo.Items)
                {
                    if (ids.Contains(clave.ID))
                    {
                        resultado.Add(clave.ID, clave.NOMBRE.TrimEnd());
                    }
                }
            }
            return resultado;
        }

        /// <summary>
        /// Passes the selected ID-to-name pairs and the filter text to the business rule, which
        /// builds the table.
        /// </summary>
        public DataTable GetAllClaves(Dictionary<int, string> claves, string where = "")
        {
            return _negocioOffline.GetClaves(claves, where);
        }

        private void AsistenteOfflineEnvioPaso21_MouseClick(object sender, MouseEventArgs e)
        {
            string donde = "";
            var res = GetAllClaves(GetClaves(), donde);
        }

        public override void _Binding()
        {
            base._Binding();
        }

        /// <summary>
        /// Stops at the first panel that reports itself checked; returns false when no panel
        /// exists.
        /// </summary>
        public bool HayAlgunoMarcado()
        {
            bool haySeleccion = false;

            foreach (Control cPanel in flowLayoutPanel1.Controls) // grupos
            {
                if (cPanel is PanelPrioridad && (cPanel as PanelPrioridad).Checked())
                {
                    haySeleccion = true;
                    break;
                }
            }

            return haySeleccion;
        }
    }
}
