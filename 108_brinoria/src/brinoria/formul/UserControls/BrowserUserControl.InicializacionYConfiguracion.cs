/*
 * Sets up a data browser control. It reads start-up defaults from the ini file, attaches and
 * detaches the control's event handlers, and works out the configuration table name. It loads and
 * saves per-user view settings in the COMUNES table BROWSEREXTPOS as XML, builds one filter frame
 * per visible result column, loads optional side extensions, and sizes the host form.
 * EstablecerTablaConfiguracion has to run before CargarVistaConf, because tablaConf is part of the
 * key of the BROWSEREXTPOS row. The saved column list that CargarVistaConf fills is read later by
 * CargarFiltros and SetColumnsProperties, and GuardarEstadoColumnas rebuilds it from the grid and
 * writes it back.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.Serialization;
using Microsoft.VisualBasic;
using brinoria.docsven;
using brinoria.@global;
using brinoria.db;
using brinoria.enumerations;
using brinoria.functions;

using brinoria.interficies;
using brinoria.objetos;

using CallaBex.S50.WebView;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.Data.Common;
using CallaBex.S50.Addons;
using System.Security.Policy;

#region # NAMESPACE brinoria.formul.UserControls
namespace brinoria.formul.UserControls
{
  public partial class BrowserUserControl
  {
    #region + PRIVATE METHODS
    #region void CargarFiltros
    /// <summary>
    /// Rebuilds the filter side panel and the search-column combo from the columns of
    /// browserdata._Resultado, then runs Filtrar once. Each kept column gets a FrameFilter stacked
    /// below the previous one and a matching combo entry. Any saved column settings are applied to
    /// the frame with the same name.
    /// </summary>
    [SuppressMessage("ReSharper", "PossibleLossOfFraction")]

    private void CargarFiltros()
    {
      // When resetFiltros is false, the existing frames, combo items and current filter are all
      // left untouched.
      if (!resetFiltros) { return; }

      // The combo always starts with the "all columns" entry at index 0, so the generic search
      // covers every column unless an automatic condition later selects a specific column.
      ewcomboboxSelFiltro.Items.Clear();
      ewcomboboxSelFiltro.Items.Add("(todas las columnas)");
      ewcomboboxSelFiltro.SelectedIndex = 0;

      // Holds the frame being built in the current loop pass; it is declared outside the loop so
      // the FindIndex lambda below can read its Name.
      FrameFilter? loFrame;

      // x is the running Top offset for the next frame, index is the combo item chosen for the
      // automatic condition (-1 when none), and controlIndex is the 1-based frame number used in
      // titles and shortcuts.
      int x = 0;
      int index = -1;
      // The panel is cleared even when there is no result table, so with no data the panel stays
      // empty and Filtrar is not called.
      ewpanelFiltros.Controls.Clear();
      // Eliminamos la cabecera de los filtros que haya (filtros horizontales)
      string[] colNames = _cTitulos_Campos.Split(',');
      int controlIndex = 1;

      if (browserdata._Resultado != null)
      {
        // Loops backwards because RemoveAt shifts the later controls down; a forward loop would
        // skip the control right after each one removed.
        for (int i = ewpanelCabecera.Controls.Count - 1; i > -1; i--)
        {
          if (!(ewpanelCabecera.Controls[i] is FrameFilter))
          {
            continue;
          }

          ewpanelCabecera.Controls.RemoveAt(i);
        }

        // Eliminamos los filtros actuales
        for (int i = ewpanelFiltros.Controls.Count - 1; i > -1; i--)
        {
          if (!(ewpanelFiltros.Controls[i] is FrameFilter))
          {
            continue;
          }

          ewpanelFiltros.Controls.RemoveAt(i);
        }

        // Picks the column that receives the automatic condition: _CampoCondicionAutomatica if
        // set, otherwise the browser key field. Both are lower-cased so the match against column
        // names ignores case.
        string sCampoCondicionAutomatica = string.IsNullOrEmpty(_CampoCondicionAutomatica) ? browserdata._Clave.ToLower() : _CampoCondicionAutomatica.ToLower();

        foreach (DataColumn loColumn in browserdata._Resultado.Columns)
        {
          // A column named "selected" in any letter case never gets a filter frame.
          if (loColumn.ColumnName.ToLower() == "selected")
          {
            continue;
          }

          // A column is skipped when lcCamposNoVisibles is null or when EsCampoNoVisible reports
          // its upper-cased, trimmed name.
          if (lcCamposNoVisibles == null || EsCampoNoVisible(loColumn.ColumnName.ToUpper().Trim()))
          {
            continue;
          }

          // Captions starting with three underscores hide the column from the filters; for example
          // "___id" is skipped while "__id" gets a frame.
          if (!string.IsNullOrWhiteSpace(loColumn.Caption) && loColumn.Caption.Length >= 3 &&
              loColumn.Caption.Substring(0, 3) == "___")
          {
            continue;
          }

          // The frame is named after the column, and saved settings and the combo's "filterfield"
          // value are later matched on that name.
          loFrame = new FrameFilter();
          loFrame.Name = loColumn.ColumnName;
          loFrame._BrowserUI = this;
          loFrame.AutoScaleMode = AutoScaleMode.None;
          loFrame.Left = 0;
          loFrame.Top = x;
          // The frame is 8 pixels narrower than the panel's client area and anchored left and
          // right, so it stretches when the panel resizes.
          loFrame.Width = ewpanelFiltros.ClientSize.Width - 8;
          loFrame.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
          loFrame.BusquedaIntermedia(ewcheckboxBusqInter.Checked);
          loFrame._ConditionsVisible = true;
          loFrame._Campo = loColumn.ColumnName;
          loFrame._Alias = loColumn.ColumnName;
          loFrame._Tipo = loColumn.DataType.Name;
          // With numbering on, the third kept column captioned "Cliente" is titled "  3.- Cliente"
          // and is given shortcut number 3; otherwise the plain caption is used and no shortcut is
          // set.
          if (browserProperties != null && browserProperties.MostrarNumeroFiltro)
          {
            loFrame._Titulo = "  " + controlIndex + ".- " + loColumn.Caption;
            loFrame._SetTeclaRapida(controlIndex);
          }
          else 
            loFrame._Titulo = loColumn.Caption;

          loFrame._Tactil = false;
          loFrame._FiltroAutomatico = _bFiltroAutomatico;
          loFrame._ControlIndex = controlIndex;

          // Saved settings are matched to the frame by column name, ignoring case, and the
          // position of the match in the saved list is passed along with them.
          if (browserColumnsPropertiesList != null && browserColumnsPropertiesList.Count > 0)
          {
            int index2 = browserColumnsPropertiesList.FindIndex(x => string.Equals(x.Name, loFrame.Name, StringComparison.OrdinalIgnoreCase));
            if (index2 >= 0)
            {

              loFrame._CargarValoresValoresPorDefectoGuardados(browserColumnsPropertiesList[index2], index2);

              // A frame restored as a permanent filter makes the filters tab show its indicator
              // icon.
              if (loFrame._FiltroPermanente)
              {
                _tabPageFiltros_MostraIcono(true);
              }
            }
          }

          ewpanelFiltros.Controls.Add(loFrame);

          // The combo shows the caption but stores the real column name under "filterfield", which
          // is what identifies the search column.
          int loItemIndex = ewcomboboxSelFiltro.Items.Add(loColumn.Caption);
          ewcomboboxSelFiltro.Items[loItemIndex].__SetValue("filterfield", loColumn.ColumnName);
          // The column is preselected only when condicionautomatica has text and this column is
          // the one chosen above; when several names match, the last one wins.
          if (!string.IsNullOrWhiteSpace(condicionautomatica) && sCampoCondicionAutomatica == loColumn.ColumnName.ToLower())
          {
            index = loItemIndex;
          }

          // Frames are spaced 6 pixels apart; with 40-pixel frames the Top values run 0, 46, 92
          // and so on.
          x = x + loFrame.Height + 6;
          controlIndex++;
        }

        // On a match, the column is selected and its condition is put into the generic search box;
        // otherwise any pending _CondicionAutomatica is cleared so it is not applied to the wrong
        // column.
        if (index != -1)
        {
          ewcomboboxSelFiltro.SelectedIndex = index;
          ewtextboxGenericSearch.Text = condicionautomatica;
        }
        else if (!string.IsNullOrEmpty(_CondicionAutomatica))
        {
          _CondicionAutomatica = string.Empty;
        }

        // Filtering runs only once, after all frames exist, so that every frame's saved defaults
        // take part.
        Filtrar();
      }
    }

    #endregion // CargarFiltros
    #region void ValoresIniciales
    /// <summary>
    /// Reads the browser option defaults from the ini file. For each boolean key, a blank value
    /// keeps the built-in default; otherwise only the exact text "TRUE", after trimming and
    /// upper-casing, means true. For example "true " gives true, and "yes" or "1" gives false.
    /// </summary>
    private void ValoresIniciales()
    {
      // The filter panel always starts hidden.
      _ShowPanelFilters = false;

      bool bo = true;
      string cofg;
      //**********
      //  -> FiltroAutomatico
      //**********
      cofg = FUNCTIONS.LeerConfigIni("[BROWSERFILTRARAUTOMATICAMENTE]", "", "").Trim().ToUpper();
      if (!string.IsNullOrWhiteSpace(cofg))
      {
        bo = (cofg == "TRUE");
      }

      // The same value goes to the field and to its checkbox so the two start in sync.
      _FiltroAutomatico = bo;
      ewcheckboxFiltroAutomatico.Checked = bo;


      // The query timer delay defaults to 350 ms.
      int ri = 350;
      //**********
      // -> Filtro automatico tiempo de procesado
      //**********
      string cod = FUNCTIONS.LeerConfigIni("[BROWSEREXECUTEINTERVAL]", "", "");
      // Only all-digit text is accepted, so "500" gives 500 ms while "-1" or "5s" keeps 350. A
      // digit string too large for Int32 makes Convert.ToInt32 throw an OverflowException.
      if (!string.IsNullOrWhiteSpace(cod) && cod.All(char.IsDigit))
      {
        ri = Convert.ToInt32(cod);
      }

      // When filtering is started from a button, the timer fires after 1 ms and the configured
      // delay is ignored.
      timerExecutaConsulta.Interval = _EjecutarFiltroDesdeBoton ? 1 : ri;

      //**********
      // Busqueda intermedia
      //**********
      bool bb = true;
      // Intermediate search defaults to on when the key is blank.
      string _walor = FUNCTIONS.LeerConfigIni("[BUSQUEDAINTERMEDIA]", "", "").Trim().ToUpper();
      if (!string.IsNullOrWhiteSpace(_walor))
      {
        bb = (_walor == "TRUE");
      }
      ewcheckboxBusqInter.Checked = bb;


      // -> Diferenciar mayusculas minusculas
      //**********
      bool dm = false;
      // Case-sensitive comparison defaults to off when the key is blank.
      string str = FUNCTIONS.LeerConfigIni("[BROWSERDIFMAYUSCULASMINUSCULAS]", "", "").Trim().ToUpper();
      if (!string.IsNullOrWhiteSpace(str))
      {
        dm = (str == "TRUE");
      }

      ewcheckboxMayus.Checked = dm;


      // -> Guardar columnas de busqueda
      //**********
      bool guaCol = false;
      // Saving the search column defaults to off when the key is blank.
      string _fguaCol = FUNCTIONS.LeerConfigIni("[BROWSERGUARDARCOLBUSQUEDA]", "", "").Trim().ToUpper();
      if (!string.IsNullOrWhiteSpace(_fguaCol))
      {
        guaCol = (_fguaCol == "TRUE");
      }

      ewcheckboxGuardarColBusqueda.Checked = guaCol;
      // These two checkboxes reflect fields already set on the control, not ini keys.
      ewcheckboxEjecutarFiltroDesdeBoton.Checked = _EjecutarFiltroDesdeBoton;
      ewcheckboxOcultarRegistrosTotales.Checked = _Ocultar_TotalRows;
    }
    #endregion // ValoresIniciales
    #region void Position_ColorsControls()
    private void Position_ColorsControls()
    {
    }
    #endregion // Position_ColorsControls
    #region void LinkControls
    private void LinkControls()
    {
      if (!EW_GLOBAL._EsEjecutable)
      {
      }
    }
    #endregion // LinkControls
    #region void InitializeObjects
    /// <summary>
    /// Runs only when EW_GLOBAL._EsEjecutable is true. It creates empty extension dictionaries and
    /// leaves both timers stopped, so nothing fires until they are started elsewhere.
    /// </summary>
    private void InitializeObjects()
    {
      if (EW_GLOBAL._EsEjecutable)
      {
        if (ewdataGridViewDades._PanelFiltrosColumnas != null)
        {
          // Stops the column filter panel from loading its value lists from the database.
          ewdataGridViewDades._PanelFiltrosColumnas._CargarListaValuesBD = false;
        }

        _Extensiones = new Dictionary<string, IBrowserPropiedadesExtendidas>();

        _ExtensionesColumnas = new Dictionary<string, IBrowserColumnsExtender>();

        timerExecutaConsulta.Enabled = false;
        // Uses the same 1 ms or 350 ms rule as ValoresIniciales, which may later overwrite it with
        // the ini value.
        timerExecutaConsulta.Interval = (_EjecutarFiltroDesdeBoton ? 1 : 350);

        timerExecutaAccions.Enabled = false;
        timerExecutaAccions.Interval = 500;
      }
    }
    #endregion // InitializeObjects
    #region void CancelarSuscripcionEventos
    /// <summary>
    /// Removes the grid, filter panel, control and button handlers added by SuscripcionEventos; the
    /// two timer Tick handlers are not detached here. Because += does not check for duplicates,
    /// subscribing again without this step makes each handler run twice.
    /// </summary>
    private void CancelarSuscripcionEventos()
    {
      // GRID - DataGridViewPrincipal
      ewdataGridViewDades.CurrentCellChanged -= EwdataGridViewDades_CurrentCellChanged;
      ewdataGridViewDades.CellFormatting -= EwdataGridViewDades_CellFormatting;
      ewdataGridViewDades.ColumnHeaderMouseClick -= EwdataGridViewDades_ColumnHeaderMouseClick;
      ewdataGridViewDades.ColumnWidthChanged -= EwdataGridViewDades_ColumnWidthChanged;
      ewdataGridViewDades.ColumnDisplayIndexChanged -= EwdataGridViewDades_ColumnDisplayIndexChanged;
      ewdataGridViewDades.CellDoubleClick -= EwdataGridViewDades_CellDoubleClick;
      ewdataGridViewDades.Scroll -= EwdataGridViewDades_Scroll;
      ewdataGridViewDades.CellValueChanged -= EwdataGridViewDades_CellValueChanged;
      ewdataGridViewDades.CellClick -= EwdataGridViewDades_CellClick;
      ewdataGridViewDades.CurrentCellDirtyStateChanged -= EwdataGridViewDades_CurrentCellDirtyStateChanged;
      ewdataGridViewDades.KeyPress -= EwdataGridViewDades_KeyPress;
      ewdataGridViewDades.KeyDown -= EwdataGridViewDades_KeyDown;

      // The column filter panel can be null, so its handlers are only touched when it exists, in
      // both this method and SuscripcionEventos.
      if (ewdataGridViewDades._PanelFiltrosColumnas != null)
      {
        ewdataGridViewDades._PanelFiltrosColumnas._CargarListaValues -= _PanelFiltrosColumnas__CargarListaValues;
        ewdataGridViewDades._PanelFiltrosColumnas._AplicarFiltros -= _PanelFiltrosColumnas__AplicarFiltros;
      }

      this.KeyDown -= BrowserUserControl_KeyDown;
      this.VisibleChanged -= BrowserUserControl_VisibleChanged;

      ewtextboxGenericSearch.KeyDown -= EwtextboxGenericSearch_KeyDown;
      ewgridPersonalizadas.VisibleChanged -= EwgridPersonalizadas_VisibleChanged;
      ewbuttonAcoplarPanel.VisibleChanged -= EwbuttonAcoplarPanel_VisibleChanged;
      ewbuttonAcoplarPanel.FontChanged -= EwbuttonAcoplarPanel_FontChanged;
      ewbuttonResetCabecera.EnabledChanged -= EwbuttonResetCabecera_EnabledChanged;
    }
    #endregion // CancelarSuscripcionEventos
    #region void SuscripcionEventos
    /// <summary>
    /// Attaches the timer, grid, filter panel, control, search box and button handlers. Each call
    /// adds them again.
    /// </summary>
    private void SuscripcionEventos()
    {
      // Timers
      this.timerExecutaConsulta.Tick += new System.EventHandler(this.Timerexecutaconsulta_Tick);
      this.timerExecutaAccions.Tick += new System.EventHandler(this.Timerexecutaaccions_Tick);

      // GRID - DataGridViewPrincipal
      ewdataGridViewDades.CurrentCellChanged += EwdataGridViewDades_CurrentCellChanged;
      ewdataGridViewDades.CellFormatting += EwdataGridViewDades_CellFormatting;
      ewdataGridViewDades.ColumnHeaderMouseClick += EwdataGridViewDades_ColumnHeaderMouseClick;
      ewdataGridViewDades.ColumnWidthChanged += EwdataGridViewDades_ColumnWidthChanged;
      ewdataGridViewDades.ColumnDisplayIndexChanged += EwdataGridViewDades_ColumnDisplayIndexChanged;
      ewdataGridViewDades.CellDoubleClick += EwdataGridViewDades_CellDoubleClick;
      ewdataGridViewDades.Scroll += EwdataGridViewDades_Scroll;
      ewdataGridViewDades.CellValueChanged += EwdataGridViewDades_CellValueChanged;
      ewdataGridViewDades.CellClick += EwdataGridViewDades_CellClick;
      ewdataGridViewDades.CurrentCellDirtyStateChanged += EwdataGridViewDades_CurrentCellDirtyStateChanged;
      ewdataGridViewDades.KeyPress += EwdataGridViewDades_KeyPress;
      ewdataGridViewDades.KeyDown += EwdataGridViewDades_KeyDown;

      if (ewdataGridViewDades._PanelFiltrosColumnas != null)
      {
        ewdataGridViewDades._PanelFiltrosColumnas._CargarListaValues += _PanelFiltrosColumnas__CargarListaValues;
        ewdataGridViewDades._PanelFiltrosColumnas._AplicarFiltros += _PanelFiltrosColumnas__AplicarFiltros;
      }
      
      this.KeyDown += BrowserUserControl_KeyDown;
      this.VisibleChanged += BrowserUserControl_VisibleChanged;

      ewtextboxGenericSearch.KeyDown += EwtextboxGenericSearch_KeyDown;
      ewgridPersonalizadas.VisibleChanged += EwgridPersonalizadas_VisibleChanged;
      ewbuttonAcoplarPanel.VisibleChanged += EwbuttonAcoplarPanel_VisibleChanged;
      ewbuttonAcoplarPanel.FontChanged += EwbuttonAcoplarPanel_FontChanged;
      ewbuttonResetCabecera.EnabledChanged += EwbuttonResetCabecera_EnabledChanged;
    }
    #endregion // SuscripcionEventos
    #region + Configuracion
    #region void EstablecerTablaConfiguracion
    /// <summary>
    /// La tabla que utilizaremos para guardar la configuracion es
    ///   la tabla principal del browser
    ///   Normalmente browserdata._Tabla
    /// </summary>
    /// 
    private void EstablecerTablaConfiguracion()
    {
      // En principio es la tabla de la sentencia
      tablaConf = browserdata._Tabla.Trim().ToUpper().Replace("{WC_CONGESTION}", "");

      // si el tipo de documento es parecido tomaremos la tabla maestro
      // aunque la consulta berifique otra
      if (_TipoDocumento == eTipoDocumento.FacturaVenta)
      {
        // Sales and purchase invoice browsers keep their settings under the master table name,
        // whatever table the query names.
        tablaConf = "FACTUVEN";
      }

      if (_TipoDocumento == eTipoDocumento.FacturaCompra)
      {
        tablaConf = "FACTUCOM";
      }

      // para los conceptos tomaremos la tabla maestro
      // aunque la consulta berifique otra
      if (NombreMantenimiento == "CONCEPTOSFACTURABLES")
      {
        // The billable concepts maintenance also uses its master table name.
        tablaConf = "CONCEPTOSFACTURABLES";
      }

      if (string.IsNullOrWhiteSpace(tablaConf))
      {
        // A blank table name falls back to "BROWSER". This check runs before the alias and schema
        // trimming below, so it only catches an empty source name.
        tablaConf = "BROWSER";
      }
      // un Alias = "" el servidor de Sql no deja el AS del Alias
      // así que estableceré la tabla sin él

      int trs = tablaConf.IndexOf(' ');
      // Drops an alias after the first space; for example "CLIENTES C" becomes "CLIENTES".
      if (trs > -1)
      {
        tablaConf = tablaConf.Substring(0, trs);
      }

      // Un nombre en Base de datos tipo "TPV.TPVTICKE" no nos sirve para localizat
      //    la configuracion, que solo contemplas nombres yi Sage, como "TPVTICKE"

      int rts = tablaConf.LastIndexOf('.');
      // Keeps only the text after the last dot; for example "TPV.TPVTICKE T" becomes
      // "TPV.TPVTICKE" above and then "TPVTICKE" here.
      if (rts > -1)
      {
        tablaConf = tablaConf.Substring(rts + 1);
      }
    }
    #endregion // EstablecerTablaConfiguracion
    #region void OpcionesConfiguracion_Leer
    /// <summary>
    /// Para ser completamente operativo debería de
    ///    haber actualizado el Hash
    ///    iniciando la página de configuración 
    ///    conexion a la tabla
    /// </summary>
    private void OpcionesConfiguracion_Leer()
    {
      // Always loads the default view first, which is the row with an empty Otherconf.
      CargarVistaConf("");
      // Se trata del hash de la consulta original que cargo en creación del browser
      // aquí deberíamos de comparar la original y la que llega 
      string lchash = FUNCTIONS._Md5(tablaConf + browserdata._Campos.Replace(" ", ""));

      // Si no contiene algo quiere decir que nunca se ha actualizado el configurador
      // En tal caso establecemos el Hash y dejamos todo tal y como estaba
      // (tal y como esta en la tabla de configuracion -BROWSERxxxxxx-"
      if (string.IsNullOrWhiteSpace(browserProperties.FieldsHash))
      {
        // The hash is MD5 of the table name plus the field list with spaces removed, so changing
        // only the spacing keeps the same hash. On first use the hash is stored and the default
        // view stays in effect.
        browserProperties.FieldsHash = lchash;
      }
      else
      {
        // Si el Hash es distinto es porque la consulta ha cambiado
        // y cargamos la configuracion correspondiente a la nueva consulta.
        if (lchash != browserProperties.FieldsHash)
        {
          // A different field list loads, or creates, a separate row keyed by the hash in
          // Otherconf, so each distinct field list keeps its own view.
          CargarVistaConf(lchash);
          // A row just created for this hash has no saved properties, so the new hash is stored on
          // them.
          if (string.IsNullOrWhiteSpace(browserProperties.FieldsHash))
          {
            browserProperties.FieldsHash = lchash;
          }
        }
      }
    }
    #endregion // OpcionesConfiguracion_Leer
    #region void CargarVistaConf
    /// <summary>
    /// Loads the BROWSEREXTPOS row from COMUNES keyed by table, current user (the wc_usuario
    /// global) and otherconf, then reloads the browser and column properties from it.
    /// </summary>
    private void CargarVistaConf(string otherconf)
    { 
      string usu = EW_GLOBAL._GetVariable("wc_usuario").ToString();
      browserExtPos = new _Vista("COMUNES", "BROWSEREXTPOS", new Dictionary<string, object>()
        { {"Tabla", tablaConf },{"Usuario", usu},{ "Otherconf", otherconf }}, false, false);

      // When no row exists, a blank one is appended with its keys set and Visible true, then
      // saved, so later reads and _Replace calls have a current row.
      if (browserExtPos._Reccount == 0)
      {
        browserExtPos._AppendBlank();
        browserExtPos._Replace("Tabla", tablaConf);
        browserExtPos._Replace("Usuario", usu);
        browserExtPos._Replace("Otherconf", otherconf);
        browserExtPos._Replace("Visible", true);
        browserExtPos._TableUpdate();
      }

      // Properties are reloaded before columns; both replace what was loaded from any earlier row.
      GetBrowserProperties();
      GetColumnsProperties();
    }
    #endregion // CargarVistaConf
    #region bool GetColumnsProperties
    /// <summary>
    /// Rebuilds browserColumnsPropertiesList and the saved sort column from the XML in the row's
    /// Columns field. Everything is cleared first, so a missing row or an empty field returns false
    /// and leaves no saved columns and no sort.
    /// </summary>
    private bool GetColumnsProperties()
    {
      browserColumnsPropertiesList.Clear();
      sortColumn = "";
      sortColumnDirection = "";

      if (browserExtPos == null || browserExtPos._CurrentRow == null)
      {
        return false;
      }

      string columns = browserExtPos._Value("Columns").ToString();
      if (string.IsNullOrWhiteSpace(columns))
      {
        return false;
      }

      // The list is replaced by a new deserialized instance. Malformed XML makes XmlSerializer
      // throw an InvalidOperationException.
      XmlSerializer serializer = new XmlSerializer(typeof(List<BrowserColumnsProperties>));

      using (TextReader reader = new StringReader(columns))
      {
        browserColumnsPropertiesList = (List<BrowserColumnsProperties>)serializer.Deserialize(reader);
      }

      // Only the first column with a non-blank SortedColumn supplies the sort column and
      // direction.
      foreach (BrowserColumnsProperties loProp in browserColumnsPropertiesList)
      {
        if (!string.IsNullOrWhiteSpace(loProp.SortedColumn))
        {
          sortColumn = loProp.SortedColumn;
          sortColumnDirection = loProp.SortedColumnDirection;
          break;
        }
      }

      return true;
    }
    #endregion // GetColumnsProperties
    #region void GetBrowserProperties
    /// <summary>
    /// An empty Properties field gives a new default BrowserProperties; otherwise the XML is
    /// deserialized into it.
    /// </summary>
    private void GetBrowserProperties()
    {
      string properties = browserExtPos._Value("Properties").ToString();
      if (string.IsNullOrWhiteSpace(properties))
      {
        browserProperties = new BrowserProperties();
        return;
      }

      XmlSerializer serializer = new XmlSerializer(typeof(BrowserProperties));

      using (TextReader reader = new StringReader(properties))
      {
        browserProperties = (BrowserProperties)serializer.Deserialize(reader);
      }
    }
    #endregion // GetBrowserProperties
    #region void SetBrowserProperties
    /// <summary>
    /// Pushes the saved browser options into their checkboxes and docks the panels. With no
    /// properties loaded, the checkboxes keep their values and the panel is docked as not fixed.
    /// </summary>
    private void SetBrowserProperties()
    {
      bool _ExtensionesBrowserPanelLateralFixed = false;
      if (browserProperties != null)
      {
        _ExtensionesBrowserPanelLateralFixed = browserProperties.PanelLateralFixed;
        ewcheckboxPanelFlotante.Checked = browserProperties.PanelLateralFlotante;
        ewcheckboxNumeroFiltro.Checked = browserProperties.MostrarNumeroFiltro;
        ewcheckboxEjecutarFiltroDesdeBoton.Checked = browserProperties.EjecutarFiltroDesdeBoton;
        ewcheckboxOcultarRegistrosTotales.Checked = browserProperties.OcultarRegistrosTotales;

      }

      Dock_ewpanelPanels(_ExtensionesBrowserPanelLateralFixed);
    }
    #endregion // SetBrowserProperties
    #region void SetColumnsProperties
    /// <summary>
    /// Applies saved widths and the saved search column to the grid. With no saved columns, the
    /// columns are auto-sized instead.
    /// </summary>
    private void SetColumnsProperties()
    {
      if (!browserColumnsPropertiesList.Any())
      {
        ResizeColumns();
        return;
      }

      // noresizecolumns is true only while the saved widths are being applied, and is cleared at
      // the end of the method.
      noresizecolumns = true;

      bool soColumnNameSelected = false;

      foreach (BrowserColumnsProperties loBrowserColumnsProperties in browserColumnsPropertiesList)
      {
        if (EsCampoNoVisible(loBrowserColumnsProperties.Name))
        {
          continue;
        }

        // Columns are found by their saved name; a saved name missing from the grid returns null
        // and is skipped.
        DataGridViewColumn loColumn = ewdataGridViewDades.Columns[loBrowserColumnsProperties.Name];

        if (loColumn != null)
        {
          if (loColumn.Name == "selected")
          {
            soColumnNameSelected = true;
          }

          loColumn.Width = loBrowserColumnsProperties.Width;

          // Restores the search column by matching the saved caption against the combo item texts;
          // if several items match, the last one stays selected.
          if (ewcheckboxGuardarColBusqueda.Checked && !string.IsNullOrWhiteSpace(loBrowserColumnsProperties.SearchColumn))
          {
            foreach (string opcComboFiltro in ewcomboboxSelFiltro.Items)
            {
              if (opcComboFiltro == loBrowserColumnsProperties.SearchColumn)
              {
                ewcomboboxSelFiltro.SelectedItem = opcComboFiltro;
              }
            }
          }
        }
      }

      // The grid has a "selected" column but the saved settings did not include it, so its width
      // is taken off the last displayed column to keep the total width the same.
      if (ewdataGridViewDades.Columns.Contains("selected") && !soColumnNameSelected)
      {
        // Si 'Seleccionado' es la ultima columna, y se elimina el width de columna, se aplica a columna anterior
        DataGridViewColumn? loColumn = ewdataGridViewDades.Columns.GetLastColumn(DataGridViewElementStates.Displayed, DataGridViewElementStates.None);
        if (loColumn != null)
        {
          loColumn.Width = loColumn.Width - ewdataGridViewDades.Columns["selected"].Width;
        }
      }

      // Whether or not it was saved, the "selected" column is shown first and sized to its header.
      if (ewdataGridViewDades.Columns.Contains("selected"))
      {
        // Columna seleccionado siempre la primera
        ewdataGridViewDades.Columns["selected"].DisplayIndex = 0;
        ewdataGridViewDades.Columns["selected"].AutoSizeMode = DataGridViewAutoSizeColumnMode.ColumnHeader;
        ewdataGridViewDades.Columns["selected"].Width = ewdataGridViewDades.Columns["selected"].Width;
      }

      noresizecolumns = false;
    }
    #endregion // SetColumnsProperties
    // /Configuracion
    #endregion // + Configuracion
    #region void ExtensionesBrowser
    /// <summary>
    /// Parecido a ExtensionesBrowser en los mantenimientos
    /// 
    /// </summary>
    private void ExtensionesBrowser()
    {
      // _UsarExtensiones Si forces the extensions visible. No hides them and returns without
      // loading any. Any other value takes visibility from the saved properties, or from the row's
      // Visible field when there are none.
      bool propietiesextensionsuse = false;
      switch (_UsarExtensiones)
      {
        case eUsarExtensionesBrowser.Si:
          _Extensiones_Visible = true;
          break;
        case eUsarExtensionesBrowser.No:
          _Extensiones_Visible = false;
          propietiesextensionsuse = true;
          break;
        default:
          if (browserProperties != null)
          {
            _Extensiones_Visible = browserProperties.ExtensionesVisible;
          }
          else
          {
            _Extensiones_Visible = Convert.ToBoolean(browserExtPos._Value("Visible"));
          }
          break;
      }

      if (propietiesextensionsuse) return;

      // Starts from an empty set; this also keeps the fixed key added below from being added
      // twice.
      _Extensiones.Clear();

      // _Browser_Extensiones
      #region + Busca("BROWSEREXT")
      string[] campos = { "TABLA", "TITULO" };
      string[] valores = { tablaConf, "" };

      Dictionary<string, object> reg = DB.SQLREGValor("BROWSEREXT", campos, valores, "COMUNES");

      string lcDLL = FUNCTIONS.ResolveAssembly(reg["libreria"].ToString().Trim());
      string lcClase = reg["clase"].ToString().Trim();
      string lcLibre = reg["libreria"].ToString().Trim();

      if (reg.Count <= 0 || string.IsNullOrWhiteSpace(lcDLL) || string.IsNullOrWhiteSpace(lcClase))
      {
        valores[1] = _Titulo;
        reg = DB.SQLREGValor("BROWSEREXT", campos, valores, "COMUNES");
      }
      #endregion
      if (reg.Count > 0)
      {
        lcDLL = FUNCTIONS.ResolveAssembly(reg["libreria"].ToString().Trim());
        lcClase = reg["clase"].ToString().Trim();
        lcLibre = reg["libreria"].ToString().Trim();

        if (!string.IsNullOrWhiteSpace(lcDLL) && !string.IsNullOrWhiteSpace(lcClase))
        {
          // The full type name is the library name plus the class; for example library "Ext" and
          // class "Clientes" give "Ext.Clientes".
          lcClase = lcLibre + "." + lcClase;

          Type? lotipo = FUNCTIONS._GetType(lcClase, false, lcDLL);

          if (lotipo != null)
          {
            // The created instance is used as a BrowserPropiedadesExtendidas control.
            var loFichaExt = (BrowserPropiedadesExtendidas)Activator.CreateInstance(lotipo);
            if (loFichaExt != null)
            {
              string lcRequiredFields = "";
              var _RequiredFieldsForBrowserExtensions = new List<string>();
              string comma = "";

              // Required fields are trimmed, upper-cased and de-duplicated; for example " id",
              // "ID" and "nombre" become "ID, NOMBRE". The result is passed to the query builder.
              foreach (string loRequiredField in loFichaExt._RequiredFields)
              {
                if (!_RequiredFieldsForBrowserExtensions.Contains(loRequiredField.Trim().ToUpper()))
                {
                  _RequiredFieldsForBrowserExtensions.Add(loRequiredField.Trim().ToUpper());
                  lcRequiredFields += comma + loRequiredField.Trim().ToUpper();
                  comma = ", ";
                }
              }

              consultasBrowsers._RequiredFieldsForBrowserExtensions = lcRequiredFields;
              // When the grid lacks a required field, the user is warned but the extension is
              // still added.
              if (!loFichaExt._ValidateRequiredFields(ewdataGridViewDades.Columns))
              {
                FUNCTIONS._MessageBox(
                    "El resultado de la consulta no contiene todos los campos necesarios para mostrar la información adicional." + Environment.NewLine + Environment.NewLine +
                    "No se mostrarán datos en la información adicional.",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1,
                    DialogResult.OK
                );
              }

              loFichaExt._Documento = _Documento;
              loFichaExt._Clave = browserdata._Clave;
              // The extension always goes under the tab title "Información adicional", and its
              // height may raise the tallest-extension height.
              _Extensiones.Add("Información adicional", loFichaExt);
              SetExtensionHeight(loFichaExt);
              // Grids inside the extension are switched to filter by column.
              foreach (Control control in loFichaExt.Controls)
              {
                if (control is ewgrid)
                {
                  ((ewgrid)control)._FiltrarPorColumna = true;
                }
              }

              // Gives loaded addons the chance to extend this extension.
              CallaBex.S50.Addons.AddonsController.Instance.Commands.CargarExtensionesBrowserPropiedadesExtendidas(loFichaExt);
            }
          }
        }
      }

      // Addons may add their own extensions for the same table. Visibility is applied here only
      // when addons are loaded.
      if (CallaBex.S50.Addons.AddonsController.Instance.AddonsManager.HasAddonsLoaded())
      {
        AddonsController.Instance.Commands.CargarExtensionesBrowser(this, tablaConf, BrowserExtension_GotFocus, SetExtensionHeight);

        Extensiones_Visible_Change(_Extensiones_Visible);
      }
    }
        private void BrowserExtension_GotFocus(object? sender, EventArgs e)
        {
        }
    /// <summary>
    /// Keeps the tallest extension height seen so far; for example heights 120 and then 90 leave
    /// 120.
    /// </summary>
    private void SetExtensionHeight(IBrowserPropiedadesExtendidas extension)
    {
      if (extensionHeight < ((UserControl)extension).Height)
      {
        extensionHeight = ((UserControl)extension).Height;
      }
    }
    #endregion // ExtensionesBrowser
    #region void SetFormSize
    /// <summary>
    /// Sizes the host form from the saved fwidth and fheight, using the current size when a value
    /// is missing or 0. The form is never smaller than 540 by 570; for example a saved 400 by 800
    /// gives 540 by 800.
    /// </summary>
    private void SetFormSize()
    {
      if (formBase != null)
      {
        int width = browserExtPos._Value("fwidth", Width);
        int height = browserExtPos._Value("fheight", Height);

        if (width == 0) { width = Width; }

        if (height == 0) { height = Height; }

        formBase.Width = Math.Max(540, width);
        formBase.Height = Math.Max(570, height);
      }
    }
    #endregion // SetFormSize
    #region GuardarEstadoColumnas
    // Funcion que es llamada para guardar la visualizacion de las columnas
    // una vez que se pide filtrar.
    public void GuardarEstadoColumnas()
    {
      int lnIndex = 0;

      // While the actions timer is running the method returns at once. Otherwise the timer is
      // armed with _Filtro "Refresh" and a 500 ms interval before the state is saved.
      if (timerExecutaAccions.Enabled)
      {
        return;
      }

      timerExecutaAccions._Filtro = "Refresh";
      timerExecutaAccions.Interval = 500;
      timerExecutaAccions.Start();
      

      // The list is rebuilt from the grid's current columns, recording each one's name, display
      // position and width.
      browserColumnsPropertiesList.Clear();

      foreach (DataGridViewColumn loColumn in ewdataGridViewDades.Columns)
      {
        if (EsCampoNoVisible(loColumn.Name))
        {
          continue;
        }

        BrowserColumnsProperties loBrowserColumnsProperties = new BrowserColumnsProperties();

        loBrowserColumnsProperties.Name = loColumn.Name;
        loBrowserColumnsProperties.DisplayIndex = loColumn.DisplayIndex;
        loBrowserColumnsProperties.Width = loColumn.Width;

        // Only when saving the search column is enabled; the column whose header equals the combo
        // text gets it and the others get an empty value.
        if (ewcheckboxGuardarColBusqueda.Checked)
        {
          if (loColumn.HeaderText == ewcomboboxSelFiltro.SelectedItem.ToString())
          {
            loBrowserColumnsProperties.SearchColumn = loColumn.HeaderText;
          }
          else
          {
            loBrowserColumnsProperties.SearchColumn = "";
          }
        }

        // The sort column is matched without brackets and ignoring case, so "[Fecha]" matches the
        // property "fecha". The stored value keeps its original brackets.
        if (loColumn.DataPropertyName.ToUpper().Trim() == browserdata._SortColumn.Replace("[", "").Replace("]", "").ToUpper().Trim())
        {
          loBrowserColumnsProperties.SortedColumn = browserdata._SortColumn;
          loBrowserColumnsProperties.SortedColumnDirection = browserdata._SortColumnDirection;
        }
        else
        {
          loBrowserColumnsProperties.SortedColumn = "";
          loBrowserColumnsProperties.SortedColumnDirection = "";
        }

        browserColumnsPropertiesList.Add(loBrowserColumnsProperties);
        lnIndex++;
      }

      // Writes the rebuilt list to the configuration row.
      browserExtPos_TableUpdate();
    }
    #endregion // GuardarEstadoColumnas
    #region + browserExtPos_TableUpdate
    /// <summary>
    ///  Guarda la configuración de las columnas del browser cuando es modificada.
    /// </summary>
    public void browserExtPos_TableUpdate()
    {
      // Actualizamos las columnas
      if (browserColumnsPropertiesList.Count > 0)
      {
        // The list is written as XML to the Columns field, or "" when it is empty, and the row is
        // then saved.
        string columns = string.Empty;
        XmlSerializer serializer = new XmlSerializer(browserColumnsPropertiesList.GetType());

        using (StringWriter textWriter = new StringWriter())
        {
          serializer.Serialize(textWriter, browserColumnsPropertiesList);
          columns = textWriter.ToString();
        }

        browserExtPos._Replace("Columns", columns);
      }
      else
      {
        browserExtPos._Replace("Columns", "");
      }

      browserExtPos._TableUpdate();
    }
    #endregion // browserExtPos_TableUpdate
    #region void MostrarExtensiones
    /// <summary>
    /// Puts each extension into its own tab and sets the splitter. With no extensions, the toggle
    /// checkbox is hidden and the extensions are marked not visible.
    /// </summary>
    private void MostrarExtensiones()
    {
      if (_Extensiones.Count == 0)
      {
        ewcheckboxMostrarExtensiones.Visible = false;
        _Extensiones_Visible = false;
        return;
      }

      // Tab mouse-down colors follow the grid's selected-cell color.
      ewTabControlExtensiones._PropiedadesDeEstilos._ColorFondoOscuroMouseDown = ewdataGridViewDades._ColorFondoSelCelda;
      ewTabControlExtensiones._PropiedadesDeEstilos._ColorFondoClaroMouseDown = ewdataGridViewDades._ColorFondoSelCelda;

      ewTabControlExtensiones.Visible = true;

      // Each tab is titled with the dictionary key, and its control fills the tab.
      foreach (KeyValuePair<string, IBrowserPropiedadesExtendidas> pair in _Extensiones)
      {
        var loControl = (BrowserPropiedadesExtendidas)pair.Value;

        var loTabPage = new TabPage(pair.Key);
        ewTabControlExtensiones.TabPages.Add(loTabPage);
        loTabPage.Controls.Add(loControl);

        loControl.Dock = DockStyle.Fill;
        loControl.Visible = true;
      }

      if (browserExtPos == null)
      {
        return;
      }

      // SplitTop comes from the row but is replaced by the saved property whenever properties
      // exist.
      int splitTop = Convert.ToInt16(browserExtPos._Value("SplitTop"));
      if (browserProperties != null)
      {
        splitTop = browserProperties.ExtensionesSplitTop;
      }

      if (splitTop > 0)
      {
        // splitTop is measured from the bottom; for a splitter 600 high and a splitTop of 200 the
        // distance is 400, and never less than 60.
        ewsplitBrowserPropsExt.SplitterDistance = Math.Max(60, ewsplitBrowserPropsExt.Height - splitTop);
      }
      else
      {
        if (extensionHeight > 0) // se ha calculado la altura de la extensión mayor
        {
          // Without a saved value, the tallest extension plus the tab header fits below the split;
          // for example 600 - 150 - (180 - 155) gives 425.
          ewsplitBrowserPropsExt.SplitterDistance = ewsplitBrowserPropsExt.Height - extensionHeight - (ewTabControlExtensiones.Height - ewTabControlExtensiones.TabPages[0].Height);
        }
      }
    }



    #endregion // MostrarExtensiones
    #region void Extensiones_Visible_Change
    /// <summary>
    /// Showing expands the lower panel and refreshes it only when there are extensions; hiding
    /// always collapses it.
    /// </summary>
    private void Extensiones_Visible_Change(bool visible)
    {
      if (visible)
      {
        if (_Extensiones.Count > 0)
        {
          ewsplitBrowserPropsExt.Panel2Collapsed = false;
          _Extensiones_Refresh();
        }
      }
      else
      {
        ewsplitBrowserPropsExt.Panel2Collapsed = true;
      }
    }
    #endregion // Extensiones_Visible_Change
    #region void ShowPanelFilters
    private void ShowPanelFilters(bool visible)
    {
      ewpanelFiltros.SuspendLayout();

      ewpanelFiltros.ResumeLayout();
    }
    #endregion // ShowPanelFilters
    #region void AplicarFiltreAutomatic
    /// <summary>
    /// Copies the current automatic-filter setting to every FrameFilter in the panel; other
    /// controls are skipped.
    /// </summary>
    private void AplicarFiltreAutomatic()
    {
      foreach (Control ctrl in ewpanelFiltros.Controls)
      {
        if (ctrl is not FrameFilter)
        {
          continue;
        }

        ((FrameFilter)ctrl)._FiltroAutomatico = _bFiltroAutomatico;
      }
    }
    #endregion // AplicarFiltreAutomatic
    #endregion // + PRIVATE METHODS
  }
}
#endregion
// << fin namespace 
