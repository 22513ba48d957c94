/*
 * Keeps a listing grid's column layout as dictionaries of ColumnDefinition keyed by column code:
 * the original layout, the current one the user edits, and a snapshot taken at load. _FromXElement
 * and _ToXElement move layouts between dictionaries and XML, whose Config root also carries report
 * file, currency, options and extra info. _Load fills the original layout once, then either merges
 * a saved configuration into it or copies it as current. It then snapshots the result with
 * _RefreshConfigInicial, which _Changed and _RemoveSort compare against. _Show runs the column
 * dialog and then refreshes or rolls back the current layout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using brinoria.objetos;
using System.Linq;
using System.Drawing;
using brinoria.formul.Forms;
using brinoria.listados.Clases;
using brinoria.reports;
using brinoria.db;
using brinoria.global;
using System.Data;

namespace brinoria.formul.Clases
{
    public class ManagerColumns
    {

        #region Declaraciones

        /// <summary>
        /// When nothing is loaded, _Configuracion replaces this with an empty Configuracion whose
        /// code is -1.
        /// </summary>
        Configuracion _oConfiguracionSeleccionada;

        /// <summary>
        /// Datagridview pq el servidor procesa las columnas
        /// </summary>
        gridViewList _oGrid;
        IListados _oListado;
        /// <summary>
        /// Original layout defined by the listing. _Load fills it through _XPresentacionOriginal
        /// only while it is empty.
        /// </summary>
        Dictionary<string, ColumnDefinition> _oPresentacionOriginal = new Dictionary<string, ColumnDefinition>();

        /// <summary>
        /// XML text of the current layout at the last _RefreshConfigInicial. _Changed compares
        /// against it.
        /// </summary>
        string _cXPresentacionActualInicial;

        /// <summary>
        /// Copy of the current layout at the last _RefreshConfigInicial. _RemoveSort restores
        /// positions from it.
        /// </summary>
        Dictionary<string, ColumnDefinition> _oPresentacionOriginalInicial = new Dictionary<string, ColumnDefinition>();
        Dictionary<string, ColumnDefinition> _oPresentacionActual = new Dictionary<string, ColumnDefinition>();

        XElement _oXPresentacionOriginal;

        public static Color _Color = Color.RoyalBlue;
        public static Color _BackColorInmo = Color.FromArgb(250, 250, 250);
        public static Color _ForeColorInmo = Color.FromArgb(1, 1, 1);
        public static Color _ForeColorEdit = Color.Red;
        public static Color _BackColorEdit = Color.FromArgb(248, 255, 248);       
        
        public delegate void Delegar_Refresh();
        /// <summary>
        /// Raised by _Refresh so subscribers can rebuild the grid columns.
        /// </summary>
        public event Delegar_Refresh _RefreshColumns;

        
        GoogleMapsConfigManager _oGoogleMapsConfigManager;
        /// <summary>
        /// Created on first access. _Load and _Refresh reload it from the current layout.
        /// </summary>
        public GoogleMapsConfigManager _GoogleMapsConfigManager
        {
            get {
                if (_oGoogleMapsConfigManager == null)
                {
                    _oGoogleMapsConfigManager = new GoogleMapsConfigManager();
                }
                return _oGoogleMapsConfigManager; }
        }
        #endregion

        #region Propiedades
        List<string> _oListadoColumnasEliminar = null;
        /// <summary>
        /// Obtained once by casting the listing to Listados. _Load clears it so the next use asks
        /// the listing again.
        /// </summary>
        List<string> _ListadoColumnasEliminar
        {
            get { 
                if(_oListadoColumnasEliminar == null)
                {
                    _oListadoColumnasEliminar = ((Listados)_Listado)._GetDeleteColumnsList(); 
                }
                return _oListadoColumnasEliminar; 
            }
        }
        public Configuracion _Configuracion
        {
            get {
                if (_oConfiguracionSeleccionada == null)
                {
                    _oConfiguracionSeleccionada = new Configuracion();
                }
                return _oConfiguracionSeleccionada; }
            set { _oConfiguracionSeleccionada = value; }
        }

        /// <summary>
        /// Se construye apárníendo del PRESENTACIONACTUAL, teniendo en cuenta las posibbles columnas personalizadas
        /// </summary>
        public XElement _XPresentacionActual
        {
            get
            {
                // Built anew on every get, so comparing two ToString results detects edits made in
                // between.
                return _ToXElement();
            }
            set
            {
                // Refills the existing current dictionary from the element, including custom added
                // columns, instead of replacing the reference.
                _FromXElement(_oPresentacionActual, value, true);
            }
        }

        public XElement _XPresentacionOriginal { get {  return _oXPresentacionOriginal; } 
            
            set {
                _oXPresentacionOriginal = value;
                // Also rebuilds _oPresentacionOriginal from the element, added columns included.
                _FromXElement(_oPresentacionOriginal, _oXPresentacionOriginal);
            }
        }

        public Dictionary<string, ColumnDefinition> _PresentacionActual {
            
            get { return _oPresentacionActual; }
            set
            {
                _oPresentacionActual = value;
                if(_PresentacionOriginal == null)
                {
                    _oPresentacionOriginal = value;
                }
            }
        }

        public bool _ColorsChanged
        {
            get {
                // True if any current column reports changed colors itself, or has a value
                // definition whose color changed.
                return _oPresentacionActual.Values.Where(loCol => loCol._ColorsChanged || (loCol._DefinicionValores != null && loCol._DefinicionValores._Values.Where(f=>f._ColorChanged()).Count() > 0)).Count() > 0;
            }
        }
        public Dictionary<string, ColumnDefinition> _PresentacionOriginal { get { return _oPresentacionOriginal; } }
        public gridViewList _Grid { get { return _oGrid; } }
        public IListados _Listado { get { return _oListado; } }

        #endregion

        #region Constructor
        public ManagerColumns(gridViewList toGrid, IListados toListado)
        {

            _oGrid = toGrid;
            _oListado = toListado;
        }

        #endregion

        #region Métodos Propios

        /// <summary>
        /// Muestra la ventana de selección de Columnas
        /// DialogResult si == OK el CrystalForms tiene que actualizar las Columnas del Grid
        /// </summary>
        /// <returns></returns>
        public DialogResult _Show(ColumnDefinition toColum = null)
        {
            // The dialog edits this manager's current layout directly, so the XML text taken
            // before it opens is the only copy to restore from.
            FormListadoAddColumns loF = new FormListadoAddColumns(this);
            String lcXPresentacionActualInicial = _XPresentacionActual.ToString();
            loF._Column = toColum;
            loF._ShowDialog();
            if(loF.DialogResult == DialogResult.OK)
            {
                // Columns are refreshed only when the layout text really changed, not merely
                // because OK was pressed.
                if(_XPresentacionActual.ToString() != lcXPresentacionActualInicial)
                {
                    _Refresh();
                }
            }
            else
            {
                if (_XPresentacionActual.ToString() != lcXPresentacionActualInicial)
                {
                    // On cancel, edits are rolled back by reparsing the saved text. If the dialog
                    // had already applied them (_IsApply), the grid is refreshed to show the
                    // restored layout.
                    _XPresentacionActual = XElement.Parse(lcXPresentacionActualInicial);
                    if (loF._IsApply)
                    {
                        _Refresh();
                    }
                }
            }

            return loF.DialogResult;
        }

        public Boolean _Load(string tcNombre = "")
        {
            Boolean lcResult = true;
            XElement loXDataPresentacion = null;
            // The listing's original layout is read only on the first load; later loads reuse it.
            if(_oPresentacionOriginal.Count == 0)
            {
                _XPresentacionOriginal = _ToXElement(((Listados)_Listado)._GetPresentacionOriginal()); // _oListado
            }

            // The saved configuration is used only when a name is given and the listing loads it.
            // Otherwise the original layout becomes current with an empty Configuracion.
            if (!string.IsNullOrEmpty(tcNombre) && _Listado._LoadUserPresentacion(ref loXDataPresentacion, tcNombre))
            {
                _oConfiguracionSeleccionada = new Configuracion( _Listado._SelectedConfig);

                _CombinaPresentacionOriginal(loXDataPresentacion);
            }
            else
            {
                _oConfiguracionSeleccionada = new Configuracion();

                // Goes through both properties, so the original XML is parsed again into the
                // current dictionary as separate ColumnDefinition objects.
                _XPresentacionActual = _XPresentacionOriginal;
            }
            _oListadoColumnasEliminar = null;
            // Snapshot taken after loading, so _Changed starts false for the loaded state.
            _RefreshConfigInicial();
            _GoogleMapsConfigManager._Load(_PresentacionActual);
            return lcResult;
        }

        public Boolean _ValidaColumna(string tcColumnName)
        {
            tcColumnName = tcColumnName.Trim().ToLower();
            // Case-insensitive: the name is valid when its trimmed, lower-cased form matches no
            // entry in the delete list.
            return _ListadoColumnasEliminar.Where(loColumsName => loColumsName.ToLower() == tcColumnName).Count() == 0; 
        }

        /// <summary>
        /// Merges a saved layout with the original one. If the saved layout has non-added columns
        /// the original lacks, or the original has columns missing or retitled or renamed in it,
        /// the original is rebuilt. Saved width, position, frozen state and visibility are then
        /// copied onto matching codes, and saved added columns are appended. Otherwise the saved
        /// layout is used as it stands.
        /// </summary>
        private void _CombinaPresentacionOriginal(XElement toConfig)
        {
            Dictionary<string, ColumnDefinition> loListIni = new Dictionary<string, ColumnDefinition>();
            Dictionary<string, ColumnDefinition> loListIniUpdated = new Dictionary<string, ColumnDefinition>();
            _FromXElement(loListIni, toConfig);
            List<String> loNewColumns = loListIni.Where(loKeyValue => !loKeyValue.Value._ColumnAdded && !_PresentacionOriginal.ContainsKey(loKeyValue.Key)).Select(loKeyValue => loKeyValue.Key).ToList();
            List<ColumnDefinition> loNewColumnsInDestino = _PresentacionOriginal.Values.Where(loCol => !loListIni.ContainsKey(loCol._Codigo) ||
                (loListIni.ContainsKey(loCol._Codigo) && (loListIni[loCol._Codigo]._Titulo.Trim() != loCol._Titulo.Trim() 
                                                          || loListIni[loCol._Codigo]._Nombre.Trim() != loCol._Nombre.Trim())
                )).ToList();
            if (loNewColumns.Count > 0 || loNewColumnsInDestino.Count > 0)
            {
                var loCamposExColumnas =  loListIni.Where(loCol => loCol.Value._ColumnAdded).Select(loCol => loCol.Value).ToList();                
                _FromXElement(loListIniUpdated, _XPresentacionOriginal);
                foreach (var loKeyValue in loListIni)
                {
                    if (loListIniUpdated.ContainsKey(loKeyValue.Key))
                    {
                        loListIniUpdated[loKeyValue.Key]._Width = loKeyValue.Value._Width;
                        loListIniUpdated[loKeyValue.Key]._Posicion = loKeyValue.Value._Posicion;
                        loListIniUpdated[loKeyValue.Key]._Inmobilizada = loKeyValue.Value._Inmobilizada;
                        loListIniUpdated[loKeyValue.Key]._Visible = loKeyValue.Value._Visible;
                    }
                }

                foreach (var loCol in loCamposExColumnas)
                {
                    if (!loListIniUpdated.ContainsKey(loCol._Codigo))
                    {
                        loListIniUpdated.Add(loCol._Codigo, loCol);
                    }
                }

                var loListIniOrdered = loListIniUpdated.Values.OrderByDescending(loCol => loCol._Inmobilizada).ThenBy(loCol => loCol._Posicion).ToList();
                foreach(var loCol in loListIniOrdered)
                {
                    loListIniUpdated[loCol._Codigo]._Posicion = loCol._Posicion; 
                }
            }
            else
            {
                loListIniUpdated = loListIni;
            }

            // Goes through the property setter, which replaces the current dictionary reference.
            _PresentacionActual = loListIniUpdated;

        }

        /// <summary>
        /// Loads a configuration from a row whose configuracion column holds layout XML. Without
        /// that column nothing changes, and the result is still true.
        /// </summary>
        public Boolean _Load(DataRow toConfig)
        {
            Boolean lcResult = true;
            XElement loXDataPresentacion = null;
            if (toConfig != null && toConfig.Table.Columns.Contains("configuracion"))
            {
                if (_oPresentacionOriginal.Count == 0)
                {
                    _XPresentacionOriginal = _ToXElement(((Listados)_Listado)._GetPresentacionOriginal()); // _oListado
                }
                // The XML is applied through _XPresentacionActual as it stands, with no merge
                // against the original layout as in the named _Load.
                loXDataPresentacion = XElement.Parse(Convert.ToString(toConfig["configuracion"]));
                _oConfiguracionSeleccionada = new Configuracion(toConfig);
                _XPresentacionActual = loXDataPresentacion;
                _RefreshConfigInicial();
            }
            return lcResult;
        }

        public void _RefreshConfigInicial()
        {
            // Must run after the current layout is set. It reserializes the layout, copies it into
            // the initial dictionary and writes the public flag back into the configuration row.
            _cXPresentacionActualInicial = _XPresentacionActual.ToString();
            _FromXElement(_oPresentacionOriginalInicial, _XPresentacionActual);
            _Configuracion._RefreshConfigInicial();
        }

        /// <summary>
        /// Clears the target first, so it holds only the given element's columns. A column without
        /// a Caption element takes its title from the grid header of the same name, if the grid has
        /// one. With tlAddColumnsPersonalized false, columns flagged _ColumnAdded are skipped. A
        /// repeated code makes Dictionary.Add throw.
        /// </summary>
        private void _FromXElement(Dictionary<String, ColumnDefinition> toList, XElement toElement, Boolean tlAddColumnsPersonalized = true)
        {
            toList.Clear();

            foreach (var loXColum in toElement.Elements("Columna"))
            {
                var loColum = new ColumnDefinition(loXColum);
                if(loXColum.Element("Caption") == null && _oGrid.Columns.Contains(loColum._Nombre))
                {
                    loColum._Titulo = _oGrid.Columns[loColum._Nombre].HeaderText;
                }
                if (tlAddColumnsPersonalized || (!tlAddColumnsPersonalized && !loColum._ColumnAdded))
                {
                    toList.Add(loColum._Codigo, loColum);
                }
            }
        }

        /// <summary>
        /// Produces a Config element: one child per column, then ReportFile, DivisaConfig and
        /// Opciones. An InfoAdicional element, with one child named by each entry's key, is added
        /// only when the listing has extra info.
        /// </summary>
        private XElement _ToXElement(List<ColumnDefinition> toListCol)
        {
            List<XElement> loXElementsCol2 = new List<XElement>();
            var loXElementsCol = toListCol.Select(loDef => loDef._ToXElement()).ToList();
            loXElementsCol.Add(new XElement("ReportFile", _Listado._ReportFile)); 
            loXElementsCol.Add(new XElement("DivisaConfig", _Listado._DivisaConfig._ToJson()));
            string lcFiltrosPreview = "";
            string lcOpcionesPreview = "";
            _Listado._SerializeFiltrosOpciones(ref lcFiltrosPreview, ref lcOpcionesPreview);
            loXElementsCol.Add(new XElement("Opciones", lcOpcionesPreview));
            if (_Listado._InfoAdicionalListados.Count > 0)
            {
                loXElementsCol2 = _Listado._InfoAdicionalListados.Select(loInfo => new XElement(loInfo._Key, loInfo._ToXElement().ToArray())).ToList();
                loXElementsCol.Add(new XElement("InfoAdicional", loXElementsCol2.ToArray()));
            }

            return new XElement("Config", loXElementsCol.ToArray()); 
        }

        /// <summary>
        /// Actualizar el _PresentacionActual con el Width del Grid (pq algunas veces salta)
        /// </summary>
        public void _RefreshUserWidth()
        {
            // Copies each grid column's Width into _UserWidth and its DisplayIndex into _Posicion,
            // matching column names to layout codes. Grid columns not in the layout are ignored.
            if(_oGrid != null)
            {

                foreach (DataGridViewColumn loCol in _oGrid.Columns)
                {
                    if (_PresentacionActual.ContainsKey(loCol.Name))
                    {
                        _PresentacionActual[loCol.Name]._UserWidth = loCol.Width;
                        _PresentacionActual[loCol.Name]._Posicion = loCol.DisplayIndex;

                    }
                }
            }
        }

        /// <summary>
        /// Presentación actual en formato XML
        /// </summary>
        public XElement _ToXElement()
        {
            return _ToXElement(_oPresentacionActual.Values.ToList());
        }

        public void _Refresh()
        {
            // The null check avoids invoking an event that has no subscribers. The map
            // configuration is reloaded either way.
            if (_RefreshColumns != null)
            {
                _RefreshColumns();
            }
            _GoogleMapsConfigManager._Load(_PresentacionActual);
        }

        public void _RemoveSort()
        {
            // Restores each column's position from the load-time snapshot. Columns added since
            // then are numbered after the highest restored position, in dictionary order. Example:
            // restored positions up to 5 and two new columns give them 6 and 7.
            int lnPos = 0;
            List<string> loColNoSort= new List<string>();
            foreach (var loColKeyValue in _PresentacionActual)
            {
                var loCol = loColKeyValue.Value;
                if (_oPresentacionOriginalInicial.ContainsKey(loCol._Codigo))
                {
                    loCol._Posicion = _oPresentacionOriginalInicial[loCol._Codigo]._Posicion;
                    if (loCol._Posicion > lnPos) lnPos = loCol._Posicion;
                }
                else
                {
                    loColNoSort.Add(loCol._Codigo); 
                }
            }
            foreach(var lcCol in loColNoSort)
            {
                _PresentacionActual[lcCol]._Posicion =  ++lnPos;
            }

            
        }

        public bool _Changed()
        {
            // True when the layout XML differs from the snapshot, or the public flag differs from
            // the row's stored PUBLICO value.
            return _XPresentacionActual.ToString() != _cXPresentacionActualInicial || (_Configuracion._Publica != _Configuracion._PublicaInicial);
        }

        public Boolean _DeleteReportFile(Int32 tnId, Boolean tlPublico)
        {
            Boolean lcRseult = true;

            ReportPersonalizadoPath loPath = new ReportPersonalizadoPath();
            // A non-positive id means no saved server file, so true is returned without deleting.
            if (tnId > 0)
            {
                loPath._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
                loPath._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                // Company group is the four characters starting at index 4 of DB.DbComunes.
                loPath._GrupoEmpresa = DB.DbComunes.Substring(4, 4);
                loPath._Configuracion = tnId;
                loPath._ConfiguracionPublica = tlPublico;
                loPath._Modulo = _Listado._Modulo;
                loPath._ReportFile = _Listado._ReportFile;
                lcRseult = loPath._Delete();
            }
            return lcRseult;
        }

        public Boolean _MoveFileReport(Int32 tnId, Boolean tlPublico)
        {
            // Same path setup as _DeleteReportFile, but a non-positive id returns false. Otherwise
            // the file is switched between public and private.
            Boolean lcRseult = false;

            ReportPersonalizadoPath loPath = new ReportPersonalizadoPath();
            if (tnId > 0)
            {
                loPath._PathServer = Convert.ToString(EW_GLOBAL._GetVariable("wc_iniservidor"));
                loPath._Usuario = Convert.ToString(EW_GLOBAL._GetVariable("wc_usuario"));
                loPath._GrupoEmpresa = DB.DbComunes.Substring(4, 4);
                loPath._Configuracion = tnId;
                loPath._ConfiguracionPublica = tlPublico;
                loPath._Modulo = _Listado._Modulo;
                loPath._ReportFile = _Listado._ReportFile;
                lcRseult = loPath._ChangePublicoPrivado();
            }
            return lcRseult;
        }

        public Int32 _GetLastPosicion()
        {
            // Renumbers visible columns 1, 2, 3… in current position order and sets hidden ones to
            // 0. It returns the next free position: visible, hidden, visible gives 1, 0, 2 and
            // returns 3.
            int lnPos = 1;
            foreach (var loCol in _oPresentacionActual.Values.OrderBy(loCol => loCol._Posicion).ToList())
            {
                loCol._Posicion = loCol._Visible ? lnPos++ : 0;
            }
            return lnPos;
        }

        public List<ColumnDefinition> _GetColumnsSorted(Boolean tlTodas = true)
        {
            // Drops columns flagged _Oculta and added columns that are not visible. Non-added
            // columns stay even when not visible.
            List<ColumnDefinition> loCols = _PresentacionActual.Values.Where(loColum => !loColum._Oculta && (loColum._ColumnAdded && loColum._Visible || !loColum._ColumnAdded)).OrderBy(loColum => loColum._Posicion).ToList();
            if (tlTodas)
            {
                // When tlTodas is true, a pseudo column for choosing all columns goes first.
                ColumnDefinition loTodasCol = new ColumnDefinition("Todas las columnas");
                loCols.Insert(0, loTodasCol);
            }
            return loCols;
        }

        public void _RemoveRelGoogleMaps(ColumnDefinition loCol)
        {
            // When no visible column with _NTipoCampo above 0 shares loCol's map configuration
            // code, maps are switched off for loCol. The invisible columns of that configuration
            // are then removed, unless another navigable column names one as its parent; in that
            // case only its map configuration is cleared.
            if (_PresentacionActual.Values.Where(loColRel => loColRel._NTipoCampo > 0 &&  loColRel._GoogleMapsConfig._Codigo == loCol._GoogleMapsConfig._Codigo && loColRel._Visible).ToList().Count == 0)
            {
                loCol._GoogleMaps = ColumnDefinition.Activo.No;
                foreach (var loColToEliminate in _PresentacionActual.Values.Where(loColRel => loColRel._NTipoCampo > 0 && loColRel._GoogleMapsConfig._Codigo == loCol._GoogleMapsConfig._Codigo && !loColRel._Visible).ToList())
                {
                    if (_PresentacionActual.ContainsKey(loColToEliminate._Codigo))
                    {
                        if (_PresentacionActual.Values.Where(loColNav => loColToEliminate._Codigo == loColNav._GetCodigoParent() && loColNav._PermiteNavegacion && loColToEliminate._Codigo != loColNav._Codigo).Count() == 0)
                        {
                            _PresentacionActual.Remove(loColToEliminate._Codigo);
                        }
                        else
                        {
                            loColToEliminate._GoogleMapsConfig = null;
                        }    
                    }
                }
            } 
        }

        #endregion
    }
}
