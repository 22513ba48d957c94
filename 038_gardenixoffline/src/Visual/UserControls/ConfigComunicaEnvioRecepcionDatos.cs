/*
 * Builds a WinForms control that shows groups of items as PanelPrioridad panels, lets the user
 * tick which items are sent or received for one communications configuration, and stores the ticks
 * in OFFLINE.TABNETCONF. The constructor resolves the unit of work and reads whether this
 * installation is CENTRAL. _Binding picks the TABNETCONF column (selenviar or selrecibir) and the
 * title, then ObtenerDatos loads the groups and RellenarDatos rebuilds the panels and restores
 * saved ticks. GetIds and GetClaves read the ticks back, and RevisarDatos writes them, including
 * to rows that share a clave. _Negocio must be assigned before _Binding, and _Binding must run
 * before GetClaves or RevisarDatos.
 */
using gardenix.offline.DataAccess.Dto;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Repository;
using gardenix.offline.DataAccess.UnitOfWork;
using gardenix.offline.Negocio.Clases;
using gardenix.offline.Negocio.Mantes;
using brinoria.@global;
using brinoria.@global.DependencyInjection;
using brinoria.db;
using brinoria.ewbase;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.UserControls
{
    public partial class ConfigComunicaEnvioRecepcionDatos : UserControl
    {
        #region Local Variables
        /// <summary>
        /// The setter reaches only the panels already in flowLayoutPanel. Panels built by a later
        /// _Binding are not changed by it, so set it again after each bind.
        /// </summary>
        public bool _ReadOnly
        {
            get
            {
                return this._lReadOnly;
            }
            set
            {
                this._lReadOnly = value;
                this.SetReadOnlyTo(value);
            }
        }

        /// <summary>
        /// Filled by ObtenerDatos and read again by GetClaves to turn ticked IDs into names. It is
        /// null until the first _Binding.
        /// </summary>
        IList<GrupoDto> grupos;

        private bool _EsAddon;
        private bool _EsCentral;

        /// <summary>
        /// Replaced on every ObtenerDatos call. The Designer's Dispose disposes it through
        /// IDisposable.
        /// </summary>
        IOfflineUnitOfWork _offlineUnitOfWork;
        public ConfComOffline _Negocio;
        private bool _lReadOnly;

        /// <summary>
        /// Used as a SQL column name in RevisarDatos and compared by value in RellenarDatos, so it
        /// must be exactly "selenviar" or "selrecibir".
        /// </summary>
        private string _CampoSeleccion = "selenviar";
        #endregion

        #region Public Variables
        /// <summary>
        /// Starts as true and is recalculated at the end of each RellenarDatos. It becomes false
        /// when no group had a visible item.
        /// </summary>
        public bool _Visible { get; private set; } = true;
        #endregion

        #region Constructores

        public ConfigComunicaEnvioRecepcionDatos()
        {
            this.InitializeComponent();

            // When EW_GLOBAL._EsEjecutable is false, no services are resolved, _offlineUnitOfWork
            // stays null and _EsCentral stays false.
            if (!EW_GLOBAL._EsEjecutable)
                return;

            this._offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();

            var offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

            // The comparison is exact and case-sensitive. Any other value of TIPOOFFLINE gives the
            // non-central title texts.
            this._EsCentral = offlineConfig.GetValorVariable(EnumVariables.TIPOOFFLINE, 0) == "CENTRAL";
        }

        #endregion

        #region Metodos Publicos

        /// <summary>
        /// Es el metodo inicial para realizar el binding
        /// </summary>
        /// <param name="tlEnvio">true si es para el envio, false para la recepcion</param>
        public void _Binding(bool tlEnvio, bool tlAddon = false)
        {
            // _EsCentral only changes the title wording. The panels are built the same way for
            // central and non-central installations.
            if (tlEnvio)
            {
                this._CampoSeleccion = "selenviar";

                if (this._EsCentral)
                {
                    this.ewLabelTitulo.Text = "Seleccione los datos que desea enviar a las sucursales:";
                }
                else
                {
                    this.ewLabelTitulo.Text = "Los datos que se enviarán a la central serán los siguientes:";
                }
            }
            else
            {
                this._CampoSeleccion = "selrecibir";

                if (this._EsCentral)
                {
                    this.ewLabelTitulo.Text = "Seleccione los datos que desea recibir de las sucursales:";
                }
                else
                {
                    this.ewLabelTitulo.Text = "Los datos que se recibirán de la central serán los siguientes:";
                }
            }

            // This must be set before ObtenerDatos, which reads it to choose between the addon
            // order and the general group order.
            this._EsAddon = tlAddon;

            this.ObtenerDatos(tlEnvio);
        }
        #endregion

        #region Metodos Privados

        /// <summary>
        /// Resolves a fresh unit of work, loads the groups in the order that matches _EsAddon, then
        /// rebuilds the panels from them.
        /// </summary>
        private void ObtenerDatos(bool tlEnvio)
        {
            this._offlineUnitOfWork = DependencyInjector.Instance.Retrieve<IOfflineUnitOfWork>();

            if (this._EsAddon)
                this.grupos = this._offlineUnitOfWork.GruposRepository.GetGruposOrdenAddons();
            else
                this.grupos = this._offlineUnitOfWork.GruposRepository.GetGruposOrdenGen();

            this.RellenarDatos(this._offlineUnitOfWork, tlEnvio);
        }

        private void RellenarDatos(IOfflineUnitOfWork offlineUnitOfWork, bool tlEnvio)
        {
            var llSeleccionarTodos = !this._Negocio._Estado.Equals(ewMante._EstadosMantenimiento.EditandoRegistro);

            var llPanelNuevo = true;

            var llVisible = true;

            // Removes from the last index down, so each RemoveAt does not shift the controls that
            // are still to be removed.
            for (int i = this.flowLayoutPanel.Controls.Count - 1; i >= 0; i--)
            {
                this.flowLayoutPanel.Controls.RemoveAt(i);
            }

            // Saved TABNETCONF rows for the current configuration code. They are matched by
            // IDTABREL to re-tick items.
            var loTabnetConf = offlineUnitOfWork.TabnetconfRepository.Get(t => t.CODIGO == this._Negocio._Codigo);

            foreach (var grupo in this.grupos)
            {
                llSeleccionarTodos = false; //Lo dejamos a false por defecto
                llPanelNuevo = true;
                // One panel per group. Its header is loaded only at the first visible item, so a
                // group whose items are all hidden never gets a header and is not added.
                var loNuevoPanelPrioridad = new PanelPrioridad();

                foreach (var trn in grupo.Items)
                {
                    var positionItem = PanelPrioridad.Posicion.intermedio;
                    tabrelnet loUltimo = null;
                    // loUltimo is the group's last item in list order, whether or not it is
                    // visible. Only an item equal to it gets Posicion.final. Example: with items
                    // A, B and C where C is hidden, A and B both stay intermedio.
                    if (grupo.Items.Count() > 0)
                    {
                        loUltimo = grupo.Items.Last();
                    }

                    llVisible = true;
                    // An empty or blank VISICOND means always visible. Otherwise the condition is
                    // passed trimmed at the end and in lower case to
                    // clsOfflineUtils.EvaluarCondicion.
                    if (!string.IsNullOrWhiteSpace(trn.VISICOND))
                    {
                        llVisible = clsOfflineUtils.EvaluarCondicion(trn.VISICOND.TrimEnd().ToLower());
                    }

                    if (llVisible)
                    {
                        if (llPanelNuevo)
                        {
                            // The group itself becomes the panel's first entry with
                            // Posicion.inicio and receives tlEnvio. Items always receive true.
                            loNuevoPanelPrioridad.LoadItem(grupo.ID, grupo.NOMBRE, PanelPrioridad.Posicion.inicio, tlEnvio);
                            llPanelNuevo = false;
                        }

                        if (trn.Equals(loUltimo))
                        {
                            positionItem = PanelPrioridad.Posicion.final;
                        }

                        loNuevoPanelPrioridad.LoadItem(trn.ID, trn.NOMBRE, positionItem, true);

                        // Restores saved state: when the item's row has the current column set,
                        // both the item and its group header are ticked. Items with no row or a
                        // false flag stay unticked.
                        if (loTabnetConf != null && loTabnetConf.Count() > 0)
                        {
                            var loConfItem = loTabnetConf.Where(l => l.IDTABREL == trn.ID).FirstOrDefault();

                            if (loConfItem != null)
                            {
                                if ((this._CampoSeleccion == "selenviar" && loConfItem.SELENVIAR)
                                    || (this._CampoSeleccion == "selrecibir" && loConfItem.SELRECIBIR))
                                {
                                    loNuevoPanelPrioridad.SelectItem(trn.ID, true);
                                    loNuevoPanelPrioridad.SelectItem(grupo.ID, true);
                                    continue;
                                }
                            }

                            llSeleccionarTodos = false;
                        }
                    }
                }

                if (llSeleccionarTodos && !string.IsNullOrWhiteSpace(this._Negocio._Codigo))
                {
                    loNuevoPanelPrioridad.SelectAll(true);
                }

                // Only groups that produced at least one visible item are added, which is also
                // what _Visible counts.
                if (!llPanelNuevo)
                    this.flowLayoutPanel.Controls.Add(loNuevoPanelPrioridad);
            }

            this._Visible = this.flowLayoutPanel.Controls.Count > 0;
        }

        /// <summary>
        /// Joins the IDs from each panel in panel order. tlSelected chooses the ticked or the
        /// unticked IDs, and panels that return none add nothing.
        /// </summary>
        public List<int> GetIds(bool tlSelected)
        {
            var loRetorno = new List<int>();

            if (tlSelected)
            {
                // Obtenemos todos los seleccionados
                foreach (var item in this.flowLayoutPanel.Controls)
                {
                    if (item is PanelPrioridad)
                    {
                        var idsOnly = (item as PanelPrioridad).GetIdsSelected();
                        if (idsOnly.Count > 0)
                        {
                            loRetorno.AddRange(idsOnly);
                        }
                    }
                }
            }
            else
            {
                // Obtenemos todos los no seleccionados
                foreach (var item in this.flowLayoutPanel.Controls)
                {
                    if (item is PanelPrioridad)
                    {
                        var idsOnly = (item as PanelPrioridad).GetIdsNotSelected();
                        if (idsOnly.Count > 0)
                        {
                            loRetorno.AddRange(idsOnly);
                        }
                    }
                }
            }

            return loRetorno;
        }

        /// <summary>
        /// Maps each ID in ids that matches an item of grupos to that item's trimmed NOMBRE. Other
        /// IDs are dropped. When ids is null, it is taken from the panels. An item ID that appears
        /// in two groups and is in ids makes Dictionary.Add throw.
        /// </summary>
        public Dictionary<int, string> GetClaves(bool tlSelected, List<int> ids = null)
        {
            if (ids == null)
                ids = this.GetIds(tlSelected);

            var loRetorno = new Dictionary<int, string>();

            foreach (var grupos in this.grupos)
            {
                foreach (var item in grupos.Items)
                {
                    if (ids.Contains(item.ID))
                    {
                        // Se ecnuentra seleccionado
                        loRetorno.Add(item.ID, item.NOMBRE.TrimEnd());
                    }
                }
            }

            return loRetorno;
        }

        /// <summary>
        /// Hold the ticked and unticked maps from the last RevisarDatos call.
        /// </summary>
        private Dictionary<int, string> Selecteds = new Dictionary<int, string>();
        private Dictionary<int, string> NotSelecteds = new Dictionary<int, string>();

        /// <summary>
        /// Writes every shown item to TABNETCONF first and only then checks that something is
        /// ticked, so a false result comes after the writes are already done. The unticked pass
        /// runs last. Example: IDs 5 and 9 share a clave, 5 is ticked and 9 is not. The first pass
        /// sets both to 1, then the second sets both to 0.
        /// </summary>
        public bool RevisarDatos()
        {
            this.Selecteds = this.GetClaves(true);
            this.NotSelecteds = this.GetClaves(false);
            var lsExistQuery = string.Empty;
            var loRelacionParalelo = new DataTable();

            foreach (var item in this.Selecteds)
            {
                //Primeramente a los selecteds se hace
                lsExistQuery = " WHERE CODIGO = " + DB.SQLString(this._Negocio._Codigo) + " AND IDTABREL = " + DB.SQLString(item.Key);
                // Upsert keyed by CODIGO and IDTABREL. An existing row is updated, with MODIFIED
                // refreshed, only when the column is still 0, so rows already at 1 keep their
                // MODIFIED. A missing row is inserted with CODIGO, IDCONF and the column set to 1.
                DB.SQLExec(" IF EXISTS " + Environment.NewLine
                            + " ( SELECT IDTABREL FROM " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + lsExistQuery + " ) " + Environment.NewLine
                            + " BEGIN " + Environment.NewLine
                            + " Update " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " Set " + this._CampoSeleccion + " = 1, MODIFIED = GETDATE() " + lsExistQuery + " And " + this._CampoSeleccion + " = 0 " + Environment.NewLine
                            + " END " + Environment.NewLine
                            + " ELSE " + Environment.NewLine
                            + " BEGIN" + Environment.NewLine
                            + "Insert Into " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + "(CODIGO, IDCONF, IDTABREL, " + this._CampoSeleccion + ") Values(" + DB.SQLString(this._Negocio._Codigo) + ", " + DB.SQLString(this._Negocio._IdConf) + ", " + DB.SQLString(item.Key) + ",  1) END ");

                // Loads every TABRELNET id that has the same clave as this item into
                // loRelacionParalelo. The item's own id comes back too and is skipped at the next
                // check.
                DB.SQLExec(" SELECT id FROM " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " WHERE clave IN (SELECT clave FROM " 
                            + DB.SQLDatabase("OFFLINE", "TABRELNET") + " WHERE ID = " + DB.SQLString(item.Key) + ")", ref loRelacionParalelo);

                // Each sibling id gets the same upsert as the item, so all ids sharing a clave end
                // up with the same flag.
                foreach (DataRow row in loRelacionParalelo.Rows)
                {
                    if (item.Key == row.Field<int>("id"))
                        continue;

                    lsExistQuery = " WHERE CODIGO = " + DB.SQLString(this._Negocio._Codigo) + " AND IDTABREL = " + DB.SQLString(row.Field<int>("id"));
                    DB.SQLExec(" IF EXISTS " + Environment.NewLine
                            + " ( SELECT IDTABREL FROM " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + lsExistQuery + " ) " + Environment.NewLine
                            + " BEGIN " + Environment.NewLine
                            + " Update " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " Set " + this._CampoSeleccion + " = 1, MODIFIED = GETDATE() " + lsExistQuery + " And " + this._CampoSeleccion + " = 0 " + Environment.NewLine
                            + " END " + Environment.NewLine
                            + " ELSE " + Environment.NewLine
                            + " BEGIN" + Environment.NewLine
                            + "Insert Into " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + "(CODIGO, IDCONF, IDTABREL, " + this._CampoSeleccion + ") Values(" + DB.SQLString(this._Negocio._Codigo) + ", " + DB.SQLString(this._Negocio._IdConf) + ", " + DB.SQLString(row.Field<int>("id")) + ",  1) END ");
                }
            }

            // Mirrors the ticked pass with 0. Only rows currently at 1 are updated, and missing
            // rows are inserted with the column at 0.
            foreach (var item in this.NotSelecteds)
            {
                //Ahora a los que no estan selecteds se hace
                lsExistQuery = " WHERE CODIGO = " + DB.SQLString(this._Negocio._Codigo) + " AND IDTABREL = " + DB.SQLString(item.Key);
                
                DB.SQLExec(" IF EXISTS " + Environment.NewLine
                            + " ( SELECT IDTABREL FROM " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + lsExistQuery + " ) " + Environment.NewLine
                            + " BEGIN " + Environment.NewLine
                            + " Update " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " Set " + this._CampoSeleccion + " = 0, MODIFIED = GETDATE() " + lsExistQuery + " And " + this._CampoSeleccion + " = 1 " + Environment.NewLine
                            + " END " + Environment.NewLine
                            + " ELSE " + Environment.NewLine
                            + " BEGIN" + Environment.NewLine
                            + "Insert Into " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + "(CODIGO, IDCONF, IDTABREL, " + this._CampoSeleccion + ") Values(" + DB.SQLString(this._Negocio._Codigo) + ", " + DB.SQLString(this._Negocio._IdConf) + ", " + DB.SQLString(item.Key) + ",  0) END ");

                DB.SQLExec(" SELECT id FROM " + DB.SQLDatabase("OFFLINE", "TABRELNET") + " WHERE clave IN (SELECT clave FROM "
                            + DB.SQLDatabase("OFFLINE", "TABRELNET") + " WHERE ID = " + DB.SQLString(item.Key) + ")", ref loRelacionParalelo);

                // Sibling ids with the same clave as an unticked item are also cleared or inserted
                // with 0.
                foreach (DataRow row in loRelacionParalelo.Rows)
                {
                    if (item.Key == row.Field<int>("id"))
                        continue;

                    lsExistQuery = " WHERE CODIGO = " + DB.SQLString(this._Negocio._Codigo) + " AND IDTABREL = " + DB.SQLString(row.Field<int>("id"));
                    DB.SQLExec(" IF EXISTS " + Environment.NewLine
                            + " ( SELECT IDTABREL FROM " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + lsExistQuery + " ) " + Environment.NewLine
                            + " BEGIN " + Environment.NewLine
                            + " Update " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + " Set " + this._CampoSeleccion + " = 0, MODIFIED = GETDATE() " + lsExistQuery + " And " + this._CampoSeleccion + " = 1 " + Environment.NewLine
                            + " END " + Environment.NewLine
                            + " ELSE " + Environment.NewLine
                            + " BEGIN" + Environment.NewLine
                            + "Insert Into " + DB.SQLDatabase("OFFLINE", "TABNETCONF") + "(CODIGO, IDCONF, IDTABREL, " + this._CampoSeleccion + ") Values(" + DB.SQLString(this._Negocio._Codigo) + ", " + DB.SQLString(this._Negocio._IdConf) + ", " + DB.SQLString(row.Field<int>("id")) + ",  0) END ");
                }
            }

            // The result depends only on whether any panel reports Checked, not on whether the SQL
            // writes changed anything.
            if (!this.HayAlgunoMarcado())
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stops at the first panel whose Checked() is true. It returns false when there are no
        /// panels.
        /// </summary>
        private bool HayAlgunoMarcado()
        {
            var lbRetorno = false;
            foreach (var item in this.flowLayoutPanel.Controls)
            {
                if (item is PanelPrioridad && (item as PanelPrioridad).Checked())
                {
                    lbRetorno = true;
                    break;
                }
            }

            return lbRetorno;
        }

        /// <summary>
        /// PanelPrioridad children get read-only through their own method. Any other control in the
        /// flow panel is disabled instead.
        /// </summary>
        private void SetReadOnlyTo(bool valor)
        {
            foreach (var item in this.flowLayoutPanel.Controls)
            {
                if (item is PanelPrioridad)
                {
                    ((PanelPrioridad)item).SetReadOnlyTo(valor);
                }
                else
                {
                    ((Control)item).Enabled = !valor;
                }
            }
        }

        #endregion
    }
}
