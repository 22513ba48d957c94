using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;


namespace brinoria.ewbase
{
  /// <summary>
  /// Keeps one extension line per document line, in the same order, stored in its own table under
  /// company, number, optional third key and line number. Save, delete and load do their work only
  /// in the After phase.
  /// </summary>
  public class _ExtensionDocumento : IExtensionDocsDocumento, ISageReportsFilterProvider
  {
    // Variables privadas.
    private object _oDocumento;
    private Mantegrid _oMantegrid;
    private ewgrid _oGrid;
    private ewgrid _oGridCopia;
    private TiposUpdate _eTipoUpdate = TiposUpdate.Update;
    private bool _lConfigurarGrid = true;

    // Variables internas.
    public string _Mensaje_Error = "";
    protected internal string _CampoClave3;
    public DataTable _dtResultadoConsulta;
    public bool _bIsLoading;
    internal string _cEmpresa;
    internal string _cNumero;
    internal string _cClave3;
    internal bool _lTraspaso = false;

    /// <summary>
    /// DEfiniciones de Propiedades
    /// </summary>
    public Dictionary<string, DefPropiedad> _DefPropiedades = new Dictionary<string, DefPropiedad>();

    /// <summary>
    /// Líneas de la extensión.
    /// </summary>
    public List<IExtensionDocsDocumentoLinea> _Lineas = new List<IExtensionDocsDocumentoLinea>();

    /// <summary>
    /// Constructor.
    /// </summary>
    public _ExtensionDocumento()
    {
      _DefPropiedades = new Dictionary<string, DefPropiedad>();
    }

    /// <summary>
    /// Proceso Before o After
    /// </summary>
    public TipoExecute _eBeforeAfter { get; set; }

    /// <summary>
    /// Documento de Dlls vinculado
    /// </summary>
    public dynamic _Documento
    {
      get { return _oDocumento; }
      set
      {
        _oDocumento = value;
        _Documento_Asignado();
      }
    }

    /// <summary>
    /// Base de datos.
    /// </summary>
    public string _DataBase { get; set; }

    /// <summary>
    /// Tabla.
    /// </summary>
    public string _Tabla { get; set; }

    /// <summary>
    /// Condición extra.
    /// </summary>
    public string _Condicion { get; set; }

    /// <summary>
    /// Campo de la empresa.
    /// </summary>
    public string _CampoEmpresa { get; set; }

    /// <summary>
    /// Campo del número.
    /// </summary>
    public string _CampoNumero { get; set; }

    /// <summary>
    /// Campo de la línea.
    /// </summary>
    public string _CampoLinea { get; set; }

    /// <summary>
    /// Mantegrid vinculado a la extensión, para poder realizar las validaciones.
    /// </summary>
    public Mantegrid _Mantegrid
    {
      get
      {
        return _oMantegrid;
      }
      set
      {
        _oMantegrid = value;
        if (_oMantegrid == null)
          return;

        _oMantegrid._Grid.CellBeginEdit += _Grid_CellBeginEdit;
        _oMantegrid._Grid.CellEndEdit += _Grid_CellEndEdit;

        _oGrid = _oMantegrid._Grid;
        // The grid is stored before the columns are built, because _AddGridColumna adds them to
        // _oGrid.
        _Configurar_Grid();
      }
    }

    /// <summary>
    /// EwGrid vinculado a la extensión, para poder realizar cargar las líneas de el documento en el ewgrid.
    /// </summary>
    public ewgrid _Grid
    {
      get
      {
        return _oGrid;
      }
      set
      {
        _oGrid = value;
        if (_oGrid == null)
          return;

        // With _ConfigurarGrid false, the grid is only stored: no transfer columns and no edit
        // handlers are added.
        if (_ConfigurarGrid)
        {
          _oGrid.CellBeginEdit += _ewGrid_CellBeginEditTraspaso;
          _oGrid.CellEndEdit += _ewGrid_CellEndEditTraspaso;

          _Configurar_ewgridTraspaso();
        }
      }
    }

    /// <summary>
    /// EwGrid Copia vinculado a la extensión, para poder realizar cargar las líneas de el documento en el ewgrid.
    /// </summary>
    public ewgrid _GridCopia
    {
      get
      {
        return _oGridCopia;
      }
      set
      {
        _oGridCopia = value;
      }
    }

    /// <summary>
    /// Al traspasar el documento se necesita que no se ejecuten métodos de la extensión original
    ///  para eso se pone en False y así suprimir la ejecución de código.
    /// </summary>
    public bool _ConfigurarGrid
    {
      get { return _lConfigurarGrid; }
      set { _lConfigurarGrid = value; }
    }

    /// <summary>
    /// Tipo de update que realizara la extensión.
    /// </summary>
    public TiposUpdate _TipoUpdate
    {
      get
      {
        return _eTipoUpdate;
      }
      set
      {
        _eTipoUpdate = value;
      }
    }

    /// <summary>
    /// Clase del objeto que definicio la línea de la extensión.
    /// </summary>
    public Type _ExtensionDocsDocumentoLineaType { get; set; }

    //Los ewGrids no realizan el mismo método al cambia el valor dentro de un campo que los mantegrids, tienen ambos un evento
    //que te avisan que el focus a cambiado de campo que en ese momento estabas editando, pero no al final de la edición, para suplir 
    //está deficiencia, EN CurrentCellDirtyStateChanged te avisa en el momento que el usuario cambia un valor en un celdar de un grid, pero 
    //en los ewgrid no está disponible este evento, para suplirlo se añade en el evento CellEndEdit, donde se le llama manualmente para poder
    //dejar exactamente el mismo funcionamiento en los ewGrids que en los Mantegrids
    /// <summary>
    /// Para ewGrids que no tienen el evento CurrentCellDirtyStateChanged, se simula el método en el evento CellEndEdit
    /// </summary>
    /// <returns>Retorna sí el valor cambiado en la celda ha realizado un cambio en los datos de la linea de la extensión docs</returns>
    public bool _CurrentCellValue()
    {
      if (_Grid.CurrentCell == null)
        return false;

      // Used where the grid has no CurrentCellDirtyStateChanged event; returns false when no cell
      // is selected.
      return CellValueChange(_Grid, new DataGridViewCellEventArgs(_Grid.CurrentCell.ColumnIndex, _Grid.CurrentCell.RowIndex));
    }

    private bool CellValueChange(object sender, DataGridViewCellEventArgs e)
    {

      bool lChange = false;
      if (_ExtensionDocsDocumentoLineaType == null)
        return false;

      DefPropiedad tdef = null;
      // Cells are read from _Grid, whether the call comes from the Mantegrid event or from
      // _CurrentCellValue. The _Mantegrid setter points _Grid at the Mantegrid's grid.
      DataGridViewCell tCell = _Grid.Rows[e.RowIndex].Cells[e.ColumnIndex];

      // Grid rows past the last extension line, such as the new-row placeholder, have no extension
      // line and are ignored.
      if (e.RowIndex + 1 > _Lineas.Count)
        return false;

      IExtensionDocsDocumentoLinea tlinea = _Lineas[e.RowIndex];
      if (tlinea == null)
        return false;

      _DefPropiedades.TryGetValue(_Grid.Columns[e.ColumnIndex].Name, out tdef);

      if (tdef != null)
      {
        // A true result means the new value was rejected. The cell is reset from the line, so the
        // grid never shows a value the line does not hold.
        if (Columna_Validar_Valor(tdef, _Grid.Rows[e.RowIndex]))
        {
          //El valor vuelve a ser el mismo de antes, no hay cambio no se realiza cambio de valor
          tCell.Value = tlinea._GetPropertyValue(tdef._DataPropertyName);
        }
        else
        {
          // The setter may change the value it is given, so the value is read back and written to
          // the cell only when it differs.
          tlinea._SetPropertyValue(tdef._DataPropertyName, tCell.Value);
          object tvalorNew = tlinea._GetPropertyValue(tdef._DataPropertyName);
          if (!Object.Equals(tvalorNew, tCell.Value))
            tCell.Value = tvalorNew;

        }
        // lChange is true whenever the column belongs to the extension, whether the value was
        // accepted or rejected.
        lChange = true;
      }

      return lChange;
    }

    private void _Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
    {
      CellValueChange(sender, e);
    }

    private void _ewGrid_CellBeginEditTraspaso(object sender, DataGridViewCellCancelEventArgs e)
    {
    }

    private void _ewGrid_CellEndEditTraspaso(object sender, DataGridViewCellEventArgs e)
    {
      if (_ExtensionDocsDocumentoLineaType == null)
        return;

      if (e.RowIndex + 1 > _Lineas.Count)
        return;

      IExtensionDocsDocumentoLinea tdoclin = _Lineas[e.RowIndex];
      if (tdoclin == null)
        return;

      // _lTraspaso stays true only while a transfer cell is being validated and written, and is
      // reset at the end of this handler.
      _lTraspaso = true;

      string tcNombreColumn = _oGrid.Columns[e.ColumnIndex].Name;
      // Only unbound transfer columns are handled here, meaning columns added by
      // _Configurar_ewgridTraspaso with the "_Traspaso" suffix. Edits to any other column do
      // nothing.
      if (string.IsNullOrWhiteSpace(_oGrid.Columns[e.ColumnIndex].DataPropertyName) && tcNombreColumn.Contains("_Traspaso") && tcNombreColumn.Length > 9)
      {
        DefPropiedad tdef = null;
        // The suffix "_Traspaso" is 9 characters long, so this strips it to get the key in
        // _DefPropiedades. For example, "Lote_Traspaso" (13 characters) becomes "Lote". The Length
        // > 9 test above makes sure a column named exactly "_Traspaso" never gives an empty key.
        string tcNameReal = tcNombreColumn.Substring(0, tcNombreColumn.Length - 9);

        _DefPropiedades.TryGetValue(tcNameReal, out tdef);

        if (tdef != null)
        {
          // Validation runs against the transfer copy of the property, so the duplicate check
          // looks at other lines' transfer values.
          bool lValorAnterior = Columna_Validar_Valor(tdef, _oGrid.Rows[e.RowIndex], tcNombreColumn);

          DataGridViewCell oCell = _oGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];

          if (lValorAnterior)
          {
            //El valor vuelve a ser el mismo de antes, no hay cambio no se realiza cambio de valor
            oCell.Value = tdoclin._GetPropertyValue(tcNombreColumn);
          } 
          else
          {

            // Only the "_Traspaso" copy of the property changes here. The base property keeps its
            // value until _LineaToDocumento copies it across.
            tdoclin._SetPropertyValue(tcNombreColumn, oCell.Value);
          }
        }
      }

      _lTraspaso = false;
    }

    /// <summary>
    /// Método que los integradores realizan para validar las modificaciones de las unidades en las líneas del documento.
    /// </summary>
    /// <param name="tlOrigenUnidades">Define sí las unidades actuales provienen de la línea del documento, o provienen de la BD</param>
    /// <param name="tnUnidadesOld">Unidades old</param>
    /// <param name="toResultados">DataTable con todos los datos de la línea pendiente.</param>
    /// <param name="toLineaDocumento">Línea IDocumentLinea del documento origen.</param>
    /// <returns>
    /// Return True = El método ha realizado todas las acciones necesarias según los parámetros pasados.
    /// Return False = Los parámetros que se han enviado no son correctos.
    /// </returns>
    public virtual bool _ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, DataTable toResultados, IDocumentLinea toLineaDocumento)
    {
      return true;
    }

    /// <summary>
    /// Retorna la colección de conectores a bases de datos que están asociados al modelo de documento actual.
    /// </summary>
    /// <returns></returns>
    public virtual Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
    {
      return new Dictionary<string, object>();
    }


    /// <summary>
    /// Método para obtener la extensiones de la linea correspondiente en la extensión padre.
    /// </summary>
    /// <param name="toLiniaDoc">Línea en la que se va a buscar la linea de la extensión.</param>
    /// <returns>La extensión de línea correspondiente.</returns>
    public virtual IExtensionDocsDocumentoLinea _Get_Linea_Ext(IDocumentLinea toLiniaDoc)
    {
      IExtensionDocsDocumentoLinea tExtencionDocLine = null;
      if (_Lineas.Count > 0)
      {
        foreach (IExtensionDocsDocumentoLinea e in _Lineas)
        {
          // Equals on the document line decides the match, so a line object equal to another
          // line's document line returns that other extension line.
          if (e._LineaDocumento.Equals(toLiniaDoc))
          {
            tExtencionDocLine = e;
            break;
          }
        }
      }
      return tExtencionDocLine;
    }

    /// <summary>
    /// Métodos heredado que se ejecuta cuando se le vincula el documento.
    /// </summary>
    public virtual void _Documento_Asignado()
    {
    }

    protected internal virtual DataRow _GetDataRowLinia(IDocumentLinea toLiniaDoc)
    {
      DataRow lenewlin = null;
      if (_dtResultadoConsulta != null)
      {
        // The line number is written straight into the DataTable filter, so _CampoLinea must name
        // a numeric column for the comparison to work.
        DataRow[] rows = _dtResultadoConsulta.Select(_CampoLinea + " = " + toLiniaDoc._LineaReal.ToString());
        if (rows.Count() > 0)
        {
          lenewlin = rows[0];
        }
      }
      return lenewlin;
    }

    /// <summary>
    /// Método heredado que se ejecuta cuando se le vincula un control Mantegrid.
    /// </summary>
    public virtual void _Mantegrid_Vinculado()
    {
    }

    /// <summary>
    /// Método usado para añadir columnas en el Mantegrid.
    /// </summary>
    /// <param name="tcDataPropertyName">Nombre de la columna del Mantegrid.</param>
    /// <param name="tcCampoTabla">Nombre del campo.</param>
    /// <returns>Retorna la columna que se le ha añadido.</returns>
    public DefPropiedad _AddPropiedad(string tcDataPropertyName, string tcCampoTabla = "")
    {
      DefPropiedad tcDef = new DefPropiedad(tcDataPropertyName, tcCampoTabla);
      // Dictionary.Add throws ArgumentException when the same property name is added twice.
      _DefPropiedades.Add(tcDataPropertyName, tcDef);

      return tcDef;
    }

    /// <summary>
    /// Método usado para añadir columnas en el Mantegrid.
    /// </summary>
    /// <param name="tcDataPropertyName">Nombre de la columna del Mantegrid.</param>
    /// <param name="tcCampoTabla">Nombre del campo.</param>
    /// <param name="tlTraspasable">True: se puede enviar valores entre DocExtenstions.</param>
    /// <returns>Retorna la columna que se le ha añadido.</returns>
    public DefPropiedad _AddPropiedad(string tcDataPropertyName, string tcCampoTabla = "", bool tlTraspasable = false)
    {
      DefPropiedad tcDef = new DefPropiedad(tcDataPropertyName, tcCampoTabla, tlTraspasable);
      _DefPropiedades.Add(tcDataPropertyName, tcDef);

      return tcDef;
    }

    /// <summary>
    /// Guarda datos de una línea del documento, se ejecuta automáticamente al añadir una línea al documento.
    /// </summary>
    /// <param name="toLineaDocumento">Línea del documento.</param>
    /// <returns>Retorna la línea creada.</returns>
    public virtual IExtensionDocsDocumentoLinea _AddLinea(IDocumentLinea toLineaDocumento)
    {
      return _Añadir_Linea(toLineaDocumento);
    }

    /// <summary>
    /// Inserta línea al documento.
    /// </summary>
    /// <param name="toLineaDocumento">Línea del documento.</param>
    /// <param name="tnPosLlista">Posición escogida por el usuario para introducir la línea.</param>
    public virtual IExtensionDocsDocumentoLinea _InsertLinea(IDocumentLinea toLineaDocumento, int tnPosLlista)
    {
      return _Insertar_Linea(toLineaDocumento, tnPosLlista);
    }

    /// <summary>
    /// Método para obtener la línea correspondiente en la extensión
    /// </summary>
    /// <param name="toExtensionDocumento">Extensión que se desea recorrer</param>
    /// <param name="toLinea"> Objeto por el que se buscará la línea correspondiente, puede ser (IDocumentLinea, Número correspondiente al grid de la extensión)</param>
    /// <returns>Línea de la extensión del padre correspondiente</returns>
    public _ExtensionDocumentoLinea _SearchLinea(_ExtensionDocumento toExtensionDocumento, dynamic toLinea)
    {
      return _Get_Linea_Ext(toLinea);
    }

    /// <summary>
    /// Busca la última línea contenida en la extensión
    /// </summary>
    /// <param name="toExtensionDocumento">Extensión que se desea</param>
    /// <returns>Retorna la última línea, si no se encuentra línea devolverá null</returns>
    public _ExtensionDocumentoLinea _SearchLastLinea(_ExtensionDocumento toExtensionDocumento)
    {
      _ExtensionDocumentoLinea toLinea = null;
      if (toExtensionDocumento._Lineas.Any())
      {
        // The cast throws if the last line does not derive from _ExtensionDocumentoLinea.
        toLinea = (_ExtensionDocumentoLinea)toExtensionDocumento._Lineas.Last();
      }
      return toLinea;
    }

    /// <summary>
    /// Método que traspasa una línea de una extensión a otra
    /// </summary>
    /// <param name="toExtensionDestino">Extensión destino que se pasa como referencia para realizar el traspaso</param>
    /// <param name="toLineaOrigen">Linea origen</param>
    /// <returns></returns>
    public virtual bool _LineaToDocumento(IExtensionDocsDocumento toExtensionDestino, dynamic toLineaOrigen, dynamic toLineaDestino, bool tlVisualLayer = true)
    {
      _ExtensionDocumentoLinea toLineaExt = null;
      _ExtensionDocumentoLinea toLineaDest = null;

      String tcProperty = "";
      object tcValorAsignar;

      toLineaExt = _SearchLinea(this, toLineaOrigen);

      if (toLineaExt == null)
        return false;

      _ExtensionDocumento toExtension = (_ExtensionDocumento)toExtensionDestino;

      // The value goes to the last line of the destination extension. The destination line must
      // therefore already have been added before this call.
      toLineaDest = _SearchLastLinea(toExtension);

      if (toLineaDest == null)
        return false;

      foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
      {
        // Only properties stored in the table and marked as transferable are carried across, so
        // grid-only properties are never copied.
        if (!string.IsNullOrWhiteSpace(dic.Value._CampoTabla) && dic.Value._Traspasable)
        {
          // In visual mode the value comes from the transfer copy the user edited in the grid.
          // Otherwise the base property is copied into the transfer copy first, and then sent on.
          if (tlVisualLayer)
          {
            tcProperty = ColumnaTraspaso(dic.Value);
            tcValorAsignar = toLineaExt._GetPropertyValue(tcProperty);
          }
          else
          {
            tcProperty = dic.Value._DataPropertyName;
            tcValorAsignar = toLineaExt._GetPropertyValue(tcProperty);
            tcProperty = ColumnaTraspaso(dic.Value);
            toLineaExt._SetPropertyValue(tcProperty, tcValorAsignar);
          }

          toLineaDest._SetPropertyValue(dic.Value._DataPropertyName, tcValorAsignar);
        }
      }

      return true;
    }

    /// <summary>
    /// Método que borra todos los registros de la extensión del documento.
    /// </summary>
    /// <returns>Retorna siempre True.</returns>
    public virtual bool _Delete()
    {
      // In the Before phase nothing is deleted. Rows and lines are only removed in the After call.
      if (_eBeforeAfter == TipoExecute.Before)
        return true;

      _Borrar_Registros_Tabla();
      _Descargar_Todas_Lineas();

      _cEmpresa = "";
      _cNumero = "";
      _cClave3 = "";
      // The reload with empty keys leaves an empty result table for the deleted document.
      _Load_Linies(_cEmpresa, _cNumero, _cClave3);

      return true;
    }

    /// <summary>
    /// Validación previa al borrado del documento.
    /// </summary>
    public virtual bool _Delete_Validate()
    {
      return true;
    }

    /// <summary>
    /// Borra la línea de la extensión correspondiente a la línea del documento.
    /// </summary>
    /// <param name="toLineaDocumento">Línea del documento.</param>
    /// <returns>Retorna False si la línea no se ha podido borrar.</returns>
    public virtual bool _Delete_Linea(IDocumentLinea toLineaDocumento)
    {
      if (_eBeforeAfter == TipoExecute.Before)
        return true;

      _ExtensionDocumentoLinea toLinia = null;
      foreach (_ExtensionDocumentoLinea item in _Lineas)
      {
        if (Object.Equals(item._LineaDocumento, toLineaDocumento))
        {
          toLinia = item;
          break;
        }
      }

      if (toLinia != null)
      {
        // Two-phase delete: the Before call can veto the delete, and the line is only taken out of
        // the list once it passes. The After call then runs with the line already gone, so the
        // following _Save(true) writes the remaining lines and deletes the orphaned row.
        toLinia._eBeforeAfter = TipoExecute.Before;
        if (!toLinia._Delete(true, false, false))
          return false;

        _Lineas.Remove(toLinia);

        toLinia._eBeforeAfter = TipoExecute.After;
        // _Save(true) forces a write even though a normal _Save does nothing. Without it, the
        // deleted line's row would stay in the table until the next forced save.
        if (toLinia._Delete(true, false, false))
          _Save(true);
      }

      return true;
    }

    /// <summary>
    /// Método que se ejecuta cuando se produce un error en el documento.
    /// </summary>
    /// <param name="toException">Excepción producida.</param>
    public virtual void _Error(IEWException toException)
    {
    }

    /// <summary>
    /// Método que se ejecuta cuando el documento se ha impreso.
    /// </summary>
    public virtual void _Printed()
    {
    }

    /// <summary>
    /// Método que se ejecuta cuando se desmarca el documento como impreso.
    /// </summary>
    public virtual void _UnPrinted()
    {
    }


    /// <summary>
    /// Borrar la línea pasada por parámetro.
    /// </summary>
    /// <param name="toLinia">Línea a eliminar.</param>
    private void _Borrar_Linea(_ExtensionDocumentoLinea toLinia)
    {
      _Lineas.Remove(toLinia);
      toLinia = null;
    }

    private _ExtensionDocumentoLinea _Añadir_Linea(IDocumentLinea toLiniaDocumento, DataGridViewRow tdgvRowLastInsert = null)
    {
      if (_ExtensionDocsDocumentoLineaType == null)
        return null;

      foreach (_ExtensionDocumentoLinea tlinea in _Lineas)
      {
        // A document line counts as already present when company, number and real line number all
        // match, and the existing extension line is returned. That is why repeated _Load or
        // _AddLinea calls never duplicate lines.
        if (Object.Equals(toLiniaDocumento._LineaReal, tlinea._LineaDocumento._LineaReal)
          && Object.Equals(toLiniaDocumento._Numero, tlinea._LineaDocumento._Numero)
          && Object.Equals(toLiniaDocumento._Empresa, tlinea._LineaDocumento._Empresa))
          return tlinea;
      }


      // The line type needs a public parameterless constructor and must derive from
      // _ExtensionDocumentoLinea, or the cast throws InvalidCastException.
      _ExtensionDocumentoLinea lin = (_ExtensionDocumentoLinea)System.Activator.CreateInstance(_ExtensionDocsDocumentoLineaType);

      if (lin != null)
      {
        // The line is added to the list before the document and its document line are set, so
        // hooks reached from _Parent during setup already see it in _Lineas.
        _Lineas.Add(lin);
        lin._Parent = this;
        if (_Documento != null)
        {
          // The header is read through dynamic, so a linked document without a _Cabecera member
          // fails only at run time.
          lin._CabeceraDocumento = ((dynamic)_Documento)._Cabecera;
          lin._Documento = _Documento;
        }

        if (toLiniaDocumento != null)
        {
          lin._LineaDocumento = toLiniaDocumento;
        }
        lin._AddedLinea();
      }

      return lin;
    }

    /// <summary>
    /// Inserta línea al documento.
    /// </summary>
    /// <param name="toLiniaDocumento">Linia del documento</param>
    /// <param name="tnPosLlista">Posición escogida por el cliente para introducir la linia</param>
    /// <returns></returns>
    private _ExtensionDocumentoLinea _Insertar_Linea(IDocumentLinea toLiniaDocumento, int tnPosLlista)
    {
      if (_ExtensionDocsDocumentoLineaType == null)
        return null;

      // An insert is refused when this extension already holds as many lines as the document. That
      // stops a line being inserted twice for the same document line, for example when _AddLinea
      // has already run for it.
      if (_Lineas.Count == ((dynamic)_Documento)._Lineas.Count)
        return null;

      _ExtensionDocumentoLinea lin = (_ExtensionDocumentoLinea)System.Activator.CreateInstance(_ExtensionDocsDocumentoLineaType);

      if (lin != null)
      {
        // tnPosLlista must be between 0 and Count, or Insert throws ArgumentOutOfRangeException.
        _Lineas.Insert(tnPosLlista, lin);
        lin._Parent = this;
        if (_Documento != null)
        {
          lin._CabeceraDocumento = ((dynamic)_Documento)._Cabecera;
          lin._Documento = _Documento;
        }

        if (toLiniaDocumento != null)
        {
          lin._LineaDocumento = toLiniaDocumento;
        }
        lin._InsertedLinea(tnPosLlista);
      }

      return lin;
    }

    /// <summary>
    /// Método que se ejecuta al guardar Con el tipo de update Update.
    /// </summary>
    /// <returns>Retornar siempre true, porqué el fin de este método es actualizar registros y no es necesario controlar su error.</returns>
    private bool _Actualizar_Registros_Tabla()
    {
      // Saving needs the full table configuration and a current company and number. If any is
      // blank, nothing is written and true is still returned.
      if (!string.IsNullOrWhiteSpace(_DataBase) && !string.IsNullOrWhiteSpace(_Tabla) && !string.IsNullOrWhiteSpace(_CampoLinea) && !string.IsNullOrWhiteSpace(_CampoEmpresa) && !string.IsNullOrWhiteSpace(_CampoNumero) && !string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(_cNumero))
      {
        foreach (_ExtensionDocumentoLinea linia in _Lineas)
        {
          // The lookup uses the table read by the last _Load_Linies. If that table is stale, lines
          // are wrongly inserted or updated, which is why _Save reloads it after writing.
          DataRow[] arow = _dtResultadoConsulta.Select(_CampoLinea + " = " + DB.SQLString(linia._LineaDocumento._LineaReal));

          if (arow.Count() > 0)
          {
            _Actualizar_Registro_Tabla(linia, arow[0]);
          }
          else
          {
            _Guardar_Registro_Tabla(linia);
          }
        }

        // Second pass: every stored row whose line number no longer matches any extension line is
        // deleted. This removes data for document lines that were deleted or renumbered since the
        // last load.
        foreach (DataRow row in _dtResultadoConsulta.Rows)
        {
          bool lExisteix = false;
          foreach (_ExtensionDocumentoLinea lin in _Lineas)
          {
            if (lin._LineaDocumento._LineaReal == Convert.ToInt32(row[_CampoLinea]))
            {
              lExisteix = true;
              break;
            }
          }

          if (!lExisteix)
          {
            _Borrar_Registros_Tabla(row);
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Método interno del método _ActualizarRegistrosTabla, que porcesará uno a uno cada línea.
    /// </summary>
    /// <param name="toLinia">Línea de la extensión.</param>
    /// <param name="existeix">Datarow con el resultado de búsqueda de la linea en la BD, que servirá para cojer los datos a partes del que 
    /// se ha de guardar para poder discernir cuáles se tienen que actualizar</param>
    /// <returns>Retorna siempre True.</returns>
    private bool _Actualizar_Registro_Tabla(_ExtensionDocumentoLinea toLinia, System.Data.DataRow existeix)
    {
      string tcSql = "Update " + DB.SQLDatabase(_DataBase, _Tabla) + " ";

      string tcWhere = " Where " + _CampoEmpresa + " = " + DB.SQLString(_cEmpresa) + " And " + _CampoNumero + " = " + DB.SQLString(_cNumero);
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        tcWhere += " And " + _CampoClave3 + " = " + DB.SQLString(_cClave3);
      }

      if (!string.IsNullOrWhiteSpace(_Condicion))
      {
        tcWhere += " And (" + _Condicion + ")";
      }

      tcWhere += " And " + _CampoLinea + " = " + DB.SQLString(toLinia._LineaDocumento._LineaReal);

      string tcSetCampos = "";
      string tcComa = "";

      foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
      {
        object tvalor = toLinia._GetPropertyValue(dic.Value._DataPropertyName);
        if (dic.Value._Updatable && !string.IsNullOrWhiteSpace(dic.Value._CampoTabla))
        {
          bool lDiferente = false;
          if (!lDiferente)
          {
            var toanterior = existeix[dic.Value._CampoTabla];

            lDiferente = !Object.Equals(tvalor, toanterior);
            if (lDiferente)
            {
              // A null property value and a DBNull column count as equal, so an empty value never
              // produces an update by itself.
              if (tvalor == null && toanterior == DBNull.Value)
                lDiferente = false;
              // Strings are compared after trimming, so a padded value read back from a
              // fixed-width column ("AB  ") still matches "AB" and no update is sent.
              if (lDiferente && tvalor is string && toanterior is string)
              {
                lDiferente = !Object.Equals(tvalor.ToString().Trim(), toanterior.ToString().Trim());
              }
            }
          }
          if (lDiferente)
          {
            tcSetCampos = tcSetCampos + tcComa + dic.Value._CampoTabla + " = " + DB.SQLString(tvalor);
            tcComa = ", ";
          }
        }
      }

      // When no updatable field differs, no UPDATE is issued at all. A line with unchanged data
      // therefore costs no database round trip.
      if (!string.IsNullOrWhiteSpace(tcSetCampos))
      {
        DB.SQLExec(tcSql + " Set " + tcSetCampos + tcWhere);
      }
      return true;
    }

    /// <summary>
    /// Método que se ejecuta al guardar Con el tipo de update Update y Al borra una línea con tipo de update Insert.
    /// </summary>
    /// <returns>Retornar siempre true, porqué el fin de este método es actualizar registros y no es necesario controlar su error.</returns>
    private bool _Borrar_Registros_Tabla()
    {
      // With no result table loaded there is nothing to delete, and true is returned.
      if (_dtResultadoConsulta == null)
        return true;

      if (!string.IsNullOrWhiteSpace(_DataBase) && !string.IsNullOrWhiteSpace(_Tabla) && !string.IsNullOrWhiteSpace(_CampoLinea) && !string.IsNullOrWhiteSpace(_CampoEmpresa) && !string.IsNullOrWhiteSpace(_CampoNumero) && !string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(_cNumero))
      {
        foreach (DataRow row in _dtResultadoConsulta.Rows)
        {
          _Borrar_Registros_Tabla(row);
        }
      }
      return true;
    }

    /// <summary>
    /// Método que borra de la base de datos a partir de la línea correspondiente.
    /// </summary>
    /// <param name="toRow">DataRow con el que realizar el borrado.</param>
    /// <returns>Retorna si se ha realizado el delete correctamente</returns>
    protected internal virtual bool _Borrar_Registros_Tabla(DataRow toRow)
    {
      // Rows are always deleted under the current document keys, not the keys held in the row, so
      // a row belongs to this document only if those keys match.
      string tcSql = "Delete From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where " + _CampoEmpresa + " = " + DB.SQLString(_cEmpresa) + " And " + _CampoNumero + " = " + DB.SQLString(_cNumero);
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        tcSql += " And " + _CampoClave3 + " = " + DB.SQLString(_cClave3);
      }
      if (!string.IsNullOrWhiteSpace(_Condicion))
      {
        tcSql += " And (" + _Condicion + ")";
      }
      // Convert.ToInt32 throws if the line field of the row is DBNull.
      int lineaReal = Convert.ToInt32(toRow[_CampoLinea]);

      return DB.SQLExec(tcSql + " And " + _CampoLinea + " = " + DB.SQLString(lineaReal));
    }

    /// <summary>
    /// Método que se ejecuta al guardar Con el tipo de update Insert.
    /// </summary>
    /// <returns>Retornar siempre true, porqué el fin de este método es insertar registros y no es necesario controlar su error.</returns>
    private bool _Guardar_Registros_Tabla()
    {
      if (!string.IsNullOrWhiteSpace(_DataBase) && !string.IsNullOrWhiteSpace(_Tabla) && !string.IsNullOrWhiteSpace(_CampoLinea) && !string.IsNullOrWhiteSpace(_CampoEmpresa) && !string.IsNullOrWhiteSpace(_CampoNumero) && !string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(_cNumero))
      {
        foreach (_ExtensionDocumentoLinea linia in _Lineas)
        {
          _Guardar_Registro_Tabla(linia);
        }
      }

      return true;
    }

    /// <summary>
    /// Método para guardar una línea con el tipo de update Insert.
    /// </summary>
    /// <param name="toLinia">Línea que se va guardar en la base de datos.</param>
    /// <returns>Retorna True, si se ha guardado correctamente</returns>
    protected internal virtual bool _Guardar_Registro_Tabla(_ExtensionDocumentoLinea toLinia)
    {
      // A line not yet tied to a document line has no line number to store, so it is skipped and
      // counted as a success.
      if (toLinia._LineaDocumento == null)
        return true;


      #region Construcción del codi
      string tcSQL = "Insert Into " + DB.SQLDatabase(_DataBase, _Tabla);

      string tcCamps = " (" + _CampoEmpresa + ", " + _CampoNumero;
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        tcCamps = tcCamps + ", " + _CampoClave3;
      }

      string tcValues = " Values(" + DB.SQLString(_cEmpresa) + ", " + DB.SQLString(_cNumero);
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        tcValues = tcValues + ", " + DB.SQLString(_cClave3);
      }

      tcCamps = tcCamps + ", " + _CampoLinea;
      tcValues = tcValues + ", " + DB.SQLString(toLinia._LineaDocumento._LineaReal);

      // Only updatable fields with a table column are inserted. All other columns get the table's
      // default values.
      foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
      {
        if (dic.Value._Updatable && !string.IsNullOrWhiteSpace(dic.Value._CampoTabla))
        {
          tcCamps = tcCamps + ", " + dic.Value._CampoTabla;

          tcValues = tcValues + ", " + DB.SQLString(toLinia._GetPropertyValue(dic.Value._DataPropertyName));
        }
      }

      return DB.SQLExec(tcSQL + tcCamps + ") " + tcValues + ")");

      #endregion
    }

    #region Métodos Internos ewGrid

    #region ewGrid Traspaso
    private void _Configurar_ewgridTraspaso()
    {
      _lTraspaso = true;

      //Es parte de _Configurar_Grid() del Mantegrid.
      string tcDataProperyName = string.Empty;
      string tcNoAdd = string.Empty;

      // The extension properties can only be checked for a "_Traspaso" twin when at least one line
      // exists to inspect.
      bool lDatosExtras = (_Lineas.Count > 0);

      foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
      {
        if (!string.IsNullOrWhiteSpace(dic.Value._CampoTabla) && dic.Value._ColumnaGrid != null && dic.Value._Traspasable)
        {
          tcDataProperyName = ColumnaTraspaso(dic.Value);

          // When the line type has no "_Traspaso" property, the column falls back to the base
          // property name, and the missing name is listed in _Mensaje_Error. Without lines there
          // is nothing to check, so the base name is always used.
          if (!lDatosExtras || _Lineas[0].GetType().GetProperty(tcDataProperyName) == null)
          {
            if (lDatosExtras)
            {
              if (!string.IsNullOrWhiteSpace(tcNoAdd))
                tcNoAdd += ", ";
              tcNoAdd += tcDataProperyName;
            }
            tcDataProperyName = dic.Value._DataPropertyName;
          }

          _AddGridColumna(dic.Value, tcDataProperyName);
        }
      }

      // Existing lines get their transfer copies filled from the base values so the new columns
      // start out showing current data.
      if (lDatosExtras)
        RefrescarGridTraspaso();

      if (!string.IsNullOrWhiteSpace(tcNoAdd))
      {
        // _Mensaje_Error is only set here, never cleared, so a message from an earlier
        // configuration remains.
        _Mensaje_Error = "Para poder realizar el traspaso de información de la extensión " + this.GetType().ToString() + "es necesario que existan las siguientes propiedades: " + tcNoAdd + ".";
      }

      _lTraspaso = false;
    }

    private void RefrescarGridTraspaso()
    {
      if (_ExtensionDocsDocumentoLineaType != null)
      {
        string tcDataProperyName;
        int lIndex;
        foreach (_ExtensionDocumentoLinea item in _Lineas)
        {
          foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
          {
            // Only columns actually added under their "_Traspaso" name are filled. Columns that
            // fell back to the base name are skipped.
            if (!string.IsNullOrWhiteSpace(dic.Value._CampoTabla) && dic.Value._Traspasable && _Grid.Columns.Contains(ColumnaTraspaso(dic.Value)))
            {
              tcDataProperyName = dic.Value._DataPropertyName;
              var valor = item._GetPropertyValue(tcDataProperyName);
              lIndex = _Lineas.IndexOf(item);

              tcDataProperyName = ColumnaTraspaso(dic.Value);
              item._SetPropertyValue(tcDataProperyName, valor);
              // This assumes the grid already has one row per extension line, in the same order.
              _Grid.Rows[lIndex].Cells[tcDataProperyName].Value = valor;
            }
          }
        }
      }
    }

    private string ColumnaTraspaso(DefPropiedad toDefPropiedad)
    {
      return toDefPropiedad._DataPropertyName + "_Traspaso";
    }
    #endregion

    /// <summary>
    /// Evento Begin edit del mantegrid, en este evento te devuelve la Linea que va cambiar y la columna.
    /// </summary>
    private void _Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
    {
    }

    /// <summary>
    /// Configuración de la grid del mantegrid, canvia las columnas para que sean las que se aportan en el mantegrid.
    /// </summary>
    private void _Configurar_Grid()
    {
      foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
      {
        if (dic.Value._ColumnaGrid != null)
        {
          _AddGridColumna(dic.Value);
        }
      }
    }

    /// <summary>
    /// Añade columnas de los diferentes tipos que se le aportan a la columna añadida mediante el método de la extensión docs _AddPropiedad.
    /// </summary>
    /// <param name="toColumna">Objeto de tipo columna pasado por parámetro del método _AddPropiedad que aporta todas las características de la columna que
    /// se añadirá al Mantegrid, para poder definir propiedades de la columna que se añadirá conforme a los datos de la conexión de la base de dades.</param>
    /// <param name="tcDataPropertyName">Nombre de la columna del Mantegrid.</param>
    private void _AddGridColumna(DefPropiedad toColumna, string tcDataPropertyName = "")
    {
      ewgrid oColum = _oGrid;
      string tcNombre;
      if (string.IsNullOrWhiteSpace(tcDataPropertyName))
      {
        tcNombre = toColumna._DataPropertyName;
      }
      else
      {
        tcNombre = tcDataPropertyName;
      }

      switch (toColumna._ColumnaGrid._TipoColumna)
      {
        case _TiposColumnaGrid.TextoFormateado:
          using (Mantegrid.ewDataGridViewMaskedTextColumn col = new Mantegrid.ewDataGridViewMaskedTextColumn(toColumna._ColumnaGrid._FormatString))
          {
            col.Name = tcNombre;
            col.HeaderText = toColumna._ColumnaGrid._Header;
            col.ValueType = typeof(string);
            col.ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._NoParar = toColumna._ColumnaGrid._NoPararEnColumna;
            col.Visible = toColumna._ColumnaGrid._Visible;
            // A position of -1 or less keeps the column's default display order.
            if (toColumna._ColumnaGrid._PosicionColumna > -1)
            {
              col.DisplayIndex = toColumna._ColumnaGrid._PosicionColumna;
            }
            if (toColumna._ColumnaGrid._Width != 0)
              //Los anchos están en twips en el framework, se multiplica por 15 para dejarlo en un equivalente próximo.
              col.Width = Convert.ToInt16(toColumna._ColumnaGrid._Width * 15);
            if (toColumna._ColumnaGrid._Browser != null && _Mantegrid != null)
            {
              _Mantegrid._TeclaF4(tcNombre, toColumna._ColumnaGrid._Browser);
            }
            if (toColumna._ColumnaGrid._Mante != null && _Mantegrid != null)
            {
              _Mantegrid._TeclaF5(tcNombre, toColumna._ColumnaGrid._Mante);
            }

            oColum.Columns.Add(col);
          }
          break;
        case _TiposColumnaGrid.Texto:
          using (Mantegrid.ewDataGridViewTextBoxColumn col = new Mantegrid.ewDataGridViewTextBoxColumn())
          {
            col.Name = tcNombre;
            col.HeaderText = toColumna._ColumnaGrid._Header;
            col.ValueType = typeof(string);
            col.ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._NoParar = toColumna._ColumnaGrid._NoPararEnColumna;
            col.Visible = toColumna._ColumnaGrid._Visible;
            if (toColumna._ColumnaGrid._PosicionColumna > -1)
            {
              col.DisplayIndex = toColumna._ColumnaGrid._PosicionColumna;
            }
            if (toColumna._ColumnaGrid._MaxInputLength != 0)
            {
              col.MaxInputLength = toColumna._ColumnaGrid._MaxInputLength;
            }
            if (toColumna._ColumnaGrid._Width != 0)
              //Los anchos están en twips en el framework, se multiplica por 15 para dejarlo en un equivalente próximo.
              col.Width = Convert.ToInt16(toColumna._ColumnaGrid._Width * 15);
            else
              col.Width = Math.Min(Math.Max(10, col.MaxInputLength) * 15, 150);
            if (toColumna._ColumnaGrid._Browser != null && _Mantegrid != null)
            {
              _Mantegrid._TeclaF4(tcNombre, toColumna._ColumnaGrid._Browser);
            }
            if (toColumna._ColumnaGrid._Mante != null && _Mantegrid != null)
            {
              _Mantegrid._TeclaF5(tcNombre, toColumna._ColumnaGrid._Mante);
            }

            oColum.Columns.Add(col);
          }
          break;
        case _TiposColumnaGrid.Número:
          using (Mantegrid.DataGridViewNumericUpDownColumn col = new Mantegrid.DataGridViewNumericUpDownColumn())
          {
            col.Name = tcNombre;
            col.HeaderText = toColumna._ColumnaGrid._Header;
            col.ValueType = typeof(string);
            col.ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._NoParar = toColumna._ColumnaGrid._NoPararEnColumna;
            col.Visible = toColumna._ColumnaGrid._Visible;
            if (toColumna._ColumnaGrid._PosicionColumna > -1)
            {
              col.DisplayIndex = toColumna._ColumnaGrid._PosicionColumna;
            }
            if (toColumna._ColumnaGrid._Width != 0)
              //Los anchos están en twips en el framework, se multiplica por 15 para dejarlo en un equivalente próximo.
              col.Width = Convert.ToInt16(toColumna._ColumnaGrid._Width * 15);
            else
              col.Width = 120;

            // ValueType set above is overwritten here, so numeric cells hold decimals.
            col.ValueType = typeof(decimal);
            col.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            if (toColumna._ColumnaGrid._Mascara != null)
            {
              col.DefaultCellStyle.Format = toColumna._ColumnaGrid._Mascara._Mascara_Net;
              col.DecimalPlaces = toColumna._ColumnaGrid._Mascara._Num_Decimales;
              col.Maximum = toColumna._ColumnaGrid._Mascara._Rango_Max;                        // Rangos máx y mín
              col.Minimum = toColumna._ColumnaGrid._Mascara._Rango_Min;
            }

            col.Increment = 1;                        // Cambio bucle del control al pulsar botón abajo o arriba
            col.ThousandsSeparator = false;           // para que no aparezca el separador de miles
            oColum.Columns.Add(col);
          }
          break;
        case _TiposColumnaGrid.Fecha:
          using (Mantegrid.CalendarColumn col = new Mantegrid.CalendarColumn())
          {
            col.Name = tcNombre;
            col.HeaderText = toColumna._ColumnaGrid._Header;
            col.ValueType = typeof(DateTime);
            col.ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._NoParar = toColumna._ColumnaGrid._NoPararEnColumna;
            col.Visible = toColumna._ColumnaGrid._Visible;
            if (toColumna._ColumnaGrid._PosicionColumna > -1)
            {
              col.DisplayIndex = toColumna._ColumnaGrid._PosicionColumna;
            }
            if (toColumna._ColumnaGrid._Width != 0)
              //Los anchos están en twips en el framework, se multiplica por 15 para dejarlo en un equivalente próximo.
              col.Width = Convert.ToInt16(toColumna._ColumnaGrid._Width * 15);
            else
              col.Width = 120;
            oColum.Columns.Add(col);
          }
          break;
        case _TiposColumnaGrid.Lógico:
          using (Mantegrid.ewDataGridViewCheckBoxColumn col = new Mantegrid.ewDataGridViewCheckBoxColumn())
          {
            col.Name = tcNombre;
            col.HeaderText = toColumna._ColumnaGrid._Header;
            col.ValueType = typeof(bool);
            col.ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._ReadOnly = toColumna._ColumnaGrid._ReadOnly;
            col._NoParar = toColumna._ColumnaGrid._NoPararEnColumna;
            col.Visible = toColumna._ColumnaGrid._Visible;
            if (toColumna._ColumnaGrid._PosicionColumna > -1)
            {
              col.DisplayIndex = toColumna._ColumnaGrid._PosicionColumna;
            }
            if (toColumna._ColumnaGrid._Width != 0)
              //Los anchos están en twips en el framework, se multiplica por 15 para dejarlo en un equivalente próximo.
              col.Width = Convert.ToInt16(toColumna._ColumnaGrid._Width * 15);
            else
              col.Width = 60;
            oColum.Columns.Add(col);
          }
          break;
      }
    }

    /// <summary>
    /// Devuelve el nombre de la column propiedad o el que se le aporta cuando se añade una columna al mantegrid.
    /// </summary>
    /// <param name="toColumna">Es la columna que se añadirá al mantegrid.</param>
    /// <param name="tcDataPropertyName">Nombre que se le ha asignado cuando se ha añadido la columna al mantegrid, está opcional y en blanco no se aporta.</param>
    /// <returns>Nombre de la columna.</returns>
    private string DataPropertyName(DefPropiedad toColumna, string tcDataPropertyName)
    {
      string tColumna = string.Empty;
      if (string.IsNullOrWhiteSpace(tcDataPropertyName))
        tColumna = toColumna._DataPropertyName;
      else
        tColumna = ColumnaTraspaso(toColumna);

      return tColumna;
    }

    /// <summary>
    /// Método que se ejecuta cuando se cambia el valor de la celda del mantegrid.
    /// </summary>
    /// <param name="toColumna">Columna</param>
    /// <param name="toGridRow">DataGridViewRow que ha cambiado</param>
    /// <param name="tcDataPropertyName">Nombre de la columna del Mantegrid que se le aporte cuando es una columna añadida, está opcional y en blanco no se aporta.</param>
    /// <returns></returns>
    internal bool Columna_Validar_Valor(DefPropiedad toColumna, DataGridViewRow toGridRow, string tcDataPropertyName = "")
    {
      string tcDataPropery = DataPropertyName(toColumna, tcDataPropertyName);
      object t = toGridRow.Cells[tcDataPropery].Value;
      // The grid row index is used directly as the index into _Lineas, so grid rows and extension
      // lines must stay in the same order. _Cambiar_Posicion_Linea exists to keep them aligned
      // when lines move.
      _ExtensionDocumentoLinea toLinia = (_ExtensionDocumentoLinea)_Lineas[toGridRow.Index];
      return Columna_Validar_Valor(toColumna, toLinia, t, tcDataPropertyName);
    }

    /// <summary>
    /// Método que se ejecuta para poder hacer validaciones en un documento en las columnas de las líneas.
    /// </summary>
    /// <param name="toColumna">Columna</param>
    /// <param name="toLinia">Línea del documento</param>
    /// <param name="toValor">Valor que se validará.</param>
    /// <param name="tcDataPropertyName">Nombre de la columna que se le aporte cuando es una columna añadida, está opcional y en blanco no se aporta.</param>
    /// <returns>Retorna true cuando la línea de el documento ha sufrido modificaciones en el campo de validación que ha estado configurado.</returns>
    internal bool Columna_Validar_Valor(DefPropiedad toColumna, _ExtensionDocumentoLinea toLinia, object toValor, string tcDataPropertyName = "")
    {
      bool lRetorno = false;
      // A null cell value is accepted without any validation and returns false, meaning "not
      // rejected".
      if (toValor == null)
        return lRetorno;

      //Forzar que no sigua en caso de cargar.
      if (!_bIsLoading)
      {
        if (toColumna._ExpandirPunto && !string.IsNullOrWhiteSpace(toValor.ToString()))
        {
          // Point expansion applies only to non-blank text, and the expanded text is what goes on
          // to the duplicate and lookup checks.
          toValor = FUNCTIONS._Punto_Por_Ceros(toValor.ToString());
        }

        if (!lRetorno && !toColumna._PermiteDuplicados && !string.IsNullOrWhiteSpace(toValor.ToString()))
        {
          // The duplicate check compares against the same property the edited column writes,
          // either the base property or its "_Traspaso" copy. This way a transfer column is
          // checked only against other transfer values.
          var dataPropiedad = DataPropertyName(toColumna, tcDataPropertyName);

          foreach (_ExtensionDocumentoLinea item in _Lineas)
          {
            // Object.Equals compares boxed values by type too, so the string "5" and the number 5
            // are not treated as duplicates.
            if (!Object.Equals(item, toLinia) && Object.Equals(item._GetPropertyValue(dataPropiedad), toValor))
            {
              if (_Mantegrid != null)
                _Mantegrid._Show_Error_Message(toColumna._Error_Duplicados);

              lRetorno = true;
              break;
            }
          }
        }
      }

      if (!lRetorno)
      {
        if (!string.IsNullOrWhiteSpace(toColumna._Validar_Dato_Tabla) && !string.IsNullOrWhiteSpace(toColumna._Validar_Dato_Clave))
        {
          // Lookup validation needs both a table and a key field. If either is blank, any
          // non-duplicate value is accepted.
          if (!_bIsLoading || (_bIsLoading && toColumna._Validar_Asignar_Cargando))
          {
            string tcOrigen = "";
            if (!string.IsNullOrWhiteSpace(toColumna._Validar_Dato_BaseDatos))
              tcOrigen = DB.SQLDatabase(toColumna._Validar_Dato_BaseDatos, toColumna._Validar_Dato_Tabla);
            else
              tcOrigen = DB.SQLDatabase(toColumna._Validar_Dato_Tabla);

            if (!string.IsNullOrWhiteSpace(toValor.ToString()))
            {
              String tcConsulta = "Select " + toColumna._Validar_Dato_Campos + " From " + tcOrigen + " Where " + toColumna._Validar_Dato_Clave + "=" + DB.SQLString(toValor.ToString());
              DataTable toResultados = new DataTable();
              // A failed query and a query with no rows are treated the same way: the value is
              // rejected and the column's error text is shown.
              if (!DB.SQLExec(tcConsulta, ref toResultados) || toResultados.Rows.Count == 0)
              {
                if (_Mantegrid != null)
                  _Mantegrid._Show_Error_Message(toColumna._Error_Validar_Dato);
                lRetorno = true;
              }
              else
              {
                if (!string.IsNullOrWhiteSpace(toColumna._Validar_Dato_Columna_Asignar))
                {
                  string[] lColumnaArray;
                  lColumnaArray = toColumna._Validar_Dato_Columna_Asignar.Split(',');

                  for (int i = 0; i < lColumnaArray.Length; i++)
                  {
                    // Assignment is by position: the i-th name in _Validar_Dato_Columna_Asignar
                    // gets column i of the query result, so its order must match
                    // _Validar_Dato_Campos. With "Desc,Precio" and Campos "X,Y", Desc gets X and
                    // Precio gets Y. Names are not trimmed, so "Desc, Precio" looks for a property
                    // named " Precio". A list with more names than returned columns makes the
                    // index run past the row.
                    toLinia._SetPropertyValue(lColumnaArray[i], toResultados.Rows[0][i]);
                  }
                }
              }
            }
          }
        }
      }
      return lRetorno;
    }
    #endregion

    /// <summary>
    /// Mueve el registro de una línea a otra posición y recarga la extensión.
    /// </summary>
    /// <param name="liniaant">Línea anterior.</param>
    /// <param name="linidestino">Línea de destino.</param>
    /// <returns>Retorna True si se ha realizado el cambio.</returns>
    public bool _LineaMover(int liniaant, int linidestino)
    {
      bool lRetorno = false;
      string tcSql = "";
      if (!string.IsNullOrWhiteSpace(_CampoLinea))
      {
        // Only the row with the old line number is renumbered. If a row already holds the
        // destination number, both rows end up with the same number.
        tcSql = "Update " + DB.SQLDatabase(_DataBase, _Tabla) + " Set " + _CampoLinea + " = " + DB.SQLString(linidestino) + " Where " + _CampoEmpresa + " = " + DB.SQLString(_cEmpresa) + " And " + _CampoNumero + " = " + DB.SQLString(_cNumero);
        if (!string.IsNullOrWhiteSpace(_CampoClave3))
        {
          tcSql += " And " + _CampoClave3 + " = " + DB.SQLString(_cClave3);
        }
        tcSql += " And " + _CampoLinea + " = " + DB.SQLString(liniaant);

        lRetorno = DB.SQLExec(tcSql);
        if (lRetorno)
        {
          // After the row is renumbered, everything is reloaded so the lines pick up the stored
          // data in its new position.
          _Load(_cEmpresa, _cNumero, _cClave3);
        }
      }
      return lRetorno;
    }

    /// <summary>
    /// Mueve el registro de una línea del documento indicado a otra posición.
    /// </summary>
    /// <param name="lineadocumento">Línea del documento.</param>
    /// <param name="liniaant">Línea anterior.</param>
    /// <param name="linidestino">Línea de destino.</param>
    /// <returns>Retorna True si se ha realizado el cambio.</returns>
    public virtual bool _LineaMover(IDocumentLinea lineadocumento, int liniaant, int linidestino)
    {
      bool lRetorno = false;
      string tcSql = "";
      if (!string.IsNullOrWhiteSpace(_CampoLinea))
      {
        // This overload takes the number from the given document line instead of _cNumero and does
        // not reload.
        tcSql = "Update " + DB.SQLDatabase(_DataBase, _Tabla) + " Set " + _CampoLinea + " = " + DB.SQLString(linidestino) + " Where " + _CampoEmpresa + " = " + DB.SQLString(_cEmpresa) + " And " + _CampoNumero + " = " + DB.SQLString(lineadocumento._Numero);
        if (!string.IsNullOrWhiteSpace(_CampoClave3))
        {
          tcSql += " And " + _CampoClave3 + " = " + DB.SQLString(_cClave3);
        }
        tcSql += " And " + _CampoLinea + " = " + DB.SQLString(liniaant);

        lRetorno = DB.SQLExec(tcSql);
      }
      return lRetorno;
    }

    /// <summary>
    /// Cambia la posición de la línea de la extensión correspondiente a la línea del documento.
    /// </summary>
    /// <param name="lineadocumento">Línea del documento.</param>
    /// <param name="indexliniadestino">Posición de destino.</param>
    /// <returns>Retorna siempre True.</returns>
    public virtual bool _Cambiar_Posicion_Linea(IDocumentLinea lineadocumento, int indexliniadestino)
    {
      bool lRetorno = true;
      int lIndex = -1;
      IExtensionDocsDocumentoLinea oLineaExt = null;

      foreach (IExtensionDocsDocumentoLinea item in _Lineas)
      {
        if (item._LineaDocumento.Equals(lineadocumento))
        {
          oLineaExt = item;
          lIndex = _Lineas.IndexOf(item);
          break;
        }
      }

      if (lIndex > -1 && oLineaExt != null)
      {
        // The line is removed before it is inserted, so the destination index counts positions
        // after the removal. With 4 lines, moving index 0 to 3 puts it last. The destination must
        // be between 0 and Count-1, or Insert throws ArgumentOutOfRangeException.
        _Lineas.RemoveAt(lIndex);
        _Lineas.Insert(indexliniadestino, oLineaExt);
      }

      return lRetorno;
    }

    //--- LowLevels del docuemnto
    /// <summary>
    /// Cargar el documento.
    /// </summary>
    public virtual bool _Load()
    {
      return true;
    }

    /// <summary>
    /// Método que carga las líneas de una determinada empresa.
    /// </summary>
    /// <param name="tcEmpresa">Empresa</param>
    /// <param name="tcNumero">Número del documento.</param>
    /// <param name="tcClave3">Clave 3.</param>
    /// <returns>Retorna True si el proceso se ha realizado correctamente.</returns>
    public virtual bool _Load(string tcEmpresa, string tcNumero, string tcClave3 = "")
    {
      // Like the other low-level methods, this does its work only in the After phase. In the
      // Before phase it returns true without doing anything.
      if (_eBeforeAfter == TipoExecute.Before)
        return true;

      // Lines are dropped and the keys blanked before loading. If the table configuration is
      // incomplete, the keys stay empty, and the save and delete methods then do nothing because
      // they need company and number.
      _Descargar_Todas_Lineas();

      _cEmpresa = "";
      _cNumero = "";
      _cClave3 = "";

      if (!string.IsNullOrWhiteSpace(_DataBase) && !string.IsNullOrWhiteSpace(_Tabla) && !string.IsNullOrWhiteSpace(_CampoEmpresa) && !string.IsNullOrWhiteSpace(_CampoNumero))
      {
        _cEmpresa = tcEmpresa;
        _cNumero = tcNumero;
        _cClave3 = tcClave3;
      }
      _Load_Linies(_cEmpresa, _cNumero, _cClave3);

      // _bIsLoading is true while stored values are copied into the lines, so
      // Columna_Validar_Valor skips the checks meant for user edits.
      _bIsLoading = true;
      if (_ExtensionDocsDocumentoLineaType != null)
      {
        // One extension line is created per document line, in document order, which keeps
        // extension lines aligned with grid rows.
        foreach (IDocumentLinea item in ((dynamic)_Documento)._Lineas)
        {
          _ExtensionDocumentoLinea linitem = _Añadir_Linea(item);

          if (linitem != null && _dtResultadoConsulta != null && !string.IsNullOrWhiteSpace(_CampoLinea))
          {
            DataRow row = _ObtenerDatosLineaExtension(item, tcClave3);

            if (row != null)
            {
              foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
              {
                // Every field stored in the table is loaded, including those not marked
                // _Updatable.
                if (!string.IsNullOrWhiteSpace(dic.Value._CampoTabla))
                  linitem._SetPropertyValue(dic.Value._DataPropertyName, row[dic.Value._CampoTabla]);
              }
            }
          }
        }
      }
      _bIsLoading = false;

      return true;
    }

    /// <summary>
    /// Método que carga las líneas del documento, método interno que realiza la carga de todas las líneas correspondientes a la empresa y número.
    /// </summary>
    /// <param name="tcEmpresa">Empresa.</param>
    /// <param name="tcNumero">Número del documento.</param>
    /// <param name="tcClave3">Clave 3.</param>
    protected internal void _Load_Linies(string tcEmpresa, string tcNumero, string tcClave3)
    {
      string tcConsulta = _SqlConculta(tcEmpresa, tcNumero, tcClave3);
      // The table is replaced only when there is a query, so a failed configuration leaves the old
      // rows in place.
      if (!string.IsNullOrWhiteSpace(tcConsulta))
      {
        _dtResultadoConsulta = new DataTable();
        DB.SQLExec(tcConsulta, ref _dtResultadoConsulta);
      }
    }

    /// <summary>
    /// Método que busca la linea correspondiente a la extensión docs.
    /// </summary>
    /// <param name="toLinia">Línea del documento que se usará para buscar la línea de la extensión del documento correspondiente.</param>
    /// <returns>Retorna el DataRow de la línea del documento.</returns>
    protected internal virtual DataRow _ObtenerDatosLineaExtension(IDocumentLinea loDocVentaLin, string tcClave3 = "")
    {
      DataRow lenewlin = null;
      string lcCondi = "";
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        lcCondi += " And " + _CampoClave3 + "=" + DB.SQLString(tcClave3);
      }
      // Rows are matched on company, number and real line number taken from the document line
      // itself, not on the extension's stored keys.
      DataRow[] arow = _dtResultadoConsulta.Select(_CampoEmpresa + "=" + DB.SQLString(loDocVentaLin._Empresa) + " And " + _CampoNumero + "=" + DB.SQLString(loDocVentaLin._Numero) + " And " + _CampoLinea + "=" + DB.SQLString(loDocVentaLin._LineaReal) + lcCondi);
      if (arow.Count() > 0)
      {
        lenewlin = arow[0];
      }
      return lenewlin;
    }

    /// <summary>
    /// Builds the same WHERE clause used by the update and delete statements, ending with the
    /// line's real number.
    /// </summary>
    protected internal virtual string _WhereLinea(IExtensionDocsDocumentoLinea linea)
    {
      string tcWhere = _CampoEmpresa + " = " + DB.SQLString(_cEmpresa) + " And " + _CampoNumero + " = " + DB.SQLString(_cNumero);
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        tcWhere += " And " + _CampoClave3 + " = " + DB.SQLString(_cClave3);
      }

      if (!string.IsNullOrWhiteSpace(_Condicion))
      {
        tcWhere += " And (" + _Condicion + ")";
      }

      tcWhere = tcWhere + " And " + _CampoLinea + " = " + DB.SQLString(linea._LineaDocumento._LineaReal);

      return tcWhere;
    }

    /// <summary>
    /// Values are returned in the same order as the names from _GetLineaKeysNames, so the two can
    /// be joined into a single INSERT.
    /// </summary>
    protected internal virtual string _GetLineaKeysValues(IExtensionDocsDocumentoLinea linea)
    {
      string tcValuesSet = DB.SQLString(_cEmpresa) + ", " + DB.SQLString(_cNumero);
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        tcValuesSet += ", " + DB.SQLString(_cClave3);
      }

      return tcValuesSet;
    }

    protected internal virtual string _GetLineaKeysNames(IExtensionDocsDocumentoLinea linea)
    {
      string tcKeysSet = _CampoEmpresa + ", " + _CampoNumero;
      if (!string.IsNullOrWhiteSpace(_CampoClave3))
      {
        tcKeysSet += ", " + _CampoClave3;
      }

      return tcKeysSet;
    }

    public virtual void _Refresh()
    {
      // Nothing is refreshed until a document key is set, so a grid for an unsaved or abandoned
      // document is left alone.
      if (_Grid != null && !string.IsNullOrWhiteSpace(_cEmpresa) && !string.IsNullOrWhiteSpace(_cNumero))
      {
        if (_Grid.Rows.Count == 0)
          return;

        string tcDataProperyName;
        int lIndex;
        foreach (_ExtensionDocumentoLinea item in _Lineas)
        {
          foreach (KeyValuePair<string, DefPropiedad> dic in _DefPropiedades)
          {
            if (dic.Value._ColumnaGrid != null)
            {
              tcDataProperyName = dic.Value._DataPropertyName;
              var valor = item._GetPropertyValue(tcDataProperyName);
              lIndex = _Lineas.IndexOf(item);

              // Lines beyond the grid's row count are skipped, so a grid with fewer rows than
              // lines does not throw.
              if (lIndex < _Grid.Rows.Count)
              {
                if (_Grid.Columns.Contains(tcDataProperyName))
                  _Grid.Rows[lIndex].Cells[tcDataProperyName].Value = valor;
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Método que descargará todas las líneas.
    /// </summary>
    private void _Descargar_Todas_Lineas()
    {
      // Lines are removed from the end backwards, so removing one does not shift the indexes still
      // to be visited.
      for (int i = _Lineas.Count - 1; i > -1; i--)
      {

        _ExtensionDocumentoLinea row = (_ExtensionDocumentoLinea)_Lineas[i];
        _Borrar_Linea(row);
      }
      _Lineas.Clear();
    }

    /// <summary>
    /// Método para iniciar el documento.
    /// </summary>
    public virtual bool _New(string tcEmpresa, string tcNumero = "", string tcClave3 = "")
    {
      _cEmpresa = tcEmpresa;
      _cNumero = tcNumero;
      _cClave3 = tcClave3;
      _Load_Linies(_cEmpresa, _cNumero, _cClave3);
      // The list is cleared after the query. For a new document, _dtResultadoConsulta holds
      // whatever is stored under the given keys, while no lines exist yet.
      _Lineas.Clear();
      return true;

    }

    public virtual bool _Print()
    {
      return true;
    }

    /// <summary>
    /// Método que guarda las líneas según el tipo de update escojido, será El Update guardará todas las líneas con el método _ActualizarRegistroTabla
    /// y en caso del tipo Insert se guardará con el método _GuardarRegistroTabla, y El delete se borrarán todos los datos guardados con el método _BorrarRegistrosTabla.
    /// </summary>
    /// <param name="tbForzarGuardarLineas">Parámetro que define si se fuerza(Eliminando los que había guardados y guardando los nuevos) o no(Al guardar no se realiza nada) el guardado si el tipo de update es
    /// igual a Delete.</param>
    /// <returns>Retorna siempre True cuando se llama a la extensión docs.</returns>
    public virtual bool _Save(bool tbForzarGuardarLineas = false)
    {
      if (_eBeforeAfter == TipoExecute.Before)
        return true;

      //Es para simular pedidos de compra y venta, obliga a guardar líneas.
      if (tbForzarGuardarLineas)
      {

        // Update mode changes only the differing fields and deletes orphan rows. Any other mode
        // deletes every stored row and inserts all current lines again.
        if (_TipoUpdate == TiposUpdate.Update)
        {
          _Actualizar_Registros_Tabla();
        }
        else
        {
          // The delete must come before the insert. Doing it the other way round would delete the
          // rows just inserted, or clash with existing keys.
          _Borrar_Registros_Tabla();
          _Guardar_Registros_Tabla();
        }
        // The result table is reloaded after writing so that the next comparison in
        // _Actualizar_Registros_Tabla works against what is now stored.
        _Load_Linies(_cEmpresa, _cNumero, _cClave3);
      }
      return true;
    }

    /// <summary>
    /// Método que se abandone el documento.
    /// </summary>
    /// <param name="tbNoValidarDocumento">True: No se validan los datos; False: Se validan siempre.</param>
    /// <param name="tlSalirDocumento">True: Indica que está saliendo del documento; False: Se produce en otros casos.</param>
    /// <return>False = Cae algún error en el método; True = No cae ningún error o en el caso de las extensiones es indefinido.</return>
    public virtual bool _Abandonar_Documento(bool tbNoValidarDocumento = false, bool tlSalirDocumento = false)
    {
      if (_eBeforeAfter == TipoExecute.Before)
        return true;

      bool lValidado = true;

      _Descargar_Todas_Lineas();
      // Querying with empty keys points the result table at a company and number of "". Later
      // saves then compare against that instead of the abandoned document's rows.
      _Load_Linies("", "", "");

      _cNumero = "";
      _cEmpresa = "";
      _cClave3 = "";

      return lValidado;
    }

    /// <summary>
    /// Método que se ejecuta cuando se traspasa de una documento a otro.
    /// </summary>
    /// <param name="toParams">Collección de parámetros que Extenbil aporte para poder aportar al integrador todos los datos necesarios</param>
    /// <param name="toDocumentoDestino">Documento Destino vinculado a la extensión en el que se está utilizando el método.</param>
    /// <param name="tbEsNou">Define si el documento destino es nuevo o no</param>
    /// <returns>True si al ejecutar el método no se produce ningun error</returns>
    public virtual bool _To_Documento(Dictionary<string, object> toParams, object toDocumentoDestino, bool tbEsNou)
    {
      return true;
    }

    /// <summary>
    /// Método sí el documento pasa la validación de datos
    /// </summary>
    /// <param name="tlAbandonaDocument"> True: El documento abandona después de este método; False: El documento no abandona </param>
    /// <returns>True = La validación se ha producido sin errores; False = Al producirse una validación de forma negativa</returns>
    public virtual bool _Es_Valido(bool tlAbandonaDocumento = false)
    {
      return true;
    }

    public virtual bool _Validaciones_Previas_Documento()
    {
      return true;
    }

    /// <summary>
    /// Método que se ejecuta cuando se traspasa de una documento a otro.
    /// </summary>
    /// <returns>Retorna False si la extensión no es traspasable entre documentos.</returns>
    public virtual bool _IsTraspasable()
    {
      return false;
    }

    /// <summary>
    /// Método que se ejecuta para realizar totalizaciones en la extensión.
    /// </summary>
    public virtual void _Totalizar()
    {
      return;
    }

    /// <summary>
    /// Posibilidad de realizar totalizaciones en Pedido de compra/Venta, Presupuesto de venta/compra, Albarán de venta/compra y Pedido Temporada
    /// </summary>
    /// <param name="tolinea">Linea del documento</param>
    public virtual void _Totales_Especiales_Documento(IDocumentLinea tolinea)
    {
      return;
    }

    /// <summary>
    /// Método para validar sí el documento es solo lectura, puede hacer solo lectura una función o el documento.
    /// </summary>
    /// <returns></returns>
    public virtual bool _Validar_Solo_Lectura()
    {
      return false;
    }

    public virtual string _SqlConculta(string tcEmpresa, string tcNumero, string tCampoClave3 = "")
    {
      string sql = "";
      // When the table configuration is incomplete, an empty string is returned. _Load_Linies then
      // keeps the previous result table instead of replacing it.
      if (!string.IsNullOrWhiteSpace(_DataBase) && !string.IsNullOrWhiteSpace(_Tabla) && !string.IsNullOrWhiteSpace(_CampoEmpresa) && !string.IsNullOrWhiteSpace(_CampoNumero))
      {
        sql = "Select *  From " + DB.SQLDatabase(_DataBase, _Tabla) + " Where " + _CampoEmpresa + " = " + DB.SQLString(tcEmpresa) + " And " + _CampoNumero + " = " + DB.SQLString(tcNumero);
        if (!string.IsNullOrWhiteSpace(_CampoClave3))
        {
          sql += " And " + _CampoClave3 + " = " + DB.SQLString(tCampoClave3);
        }
        if (!string.IsNullOrWhiteSpace(_Condicion))
        {
          sql += " And (" + _Condicion + ")";
        }
      }

      return sql;
    }

    /// <summary>
    /// Método que realiza la búsqueda por referencia de unos documentos a partir de la referencia del Documentos de compraventa 48
    /// </summary>
    /// <param name="tcReferencia">Referencia que se utiliza para buscar los documentos</param>
    /// <param name="toDocumentos">Documentos que se mostrará en producción, si no se han encontrado se devolverá una lista de un elemento vacias</param>
    /// <returns>Retorna los documentos encontrados</returns>
    public virtual List<string> _Buscar_Por_Referencia(string tcLetraReferencia, string tcNumeroReferencia, List<string> toDocumentos)
    {
      return toDocumentos;
    }

    /// <summary>
    /// Método que comunica a la extensión que el documento al que está vinculado se marca para cancelar.
    /// </summary>
    /// <param name="tlCancelar">Si se cancela (True) o no (False)</param>
    /// <returns>Retorna si se realiza correctamente el método o no.</returns>
    public virtual bool _MarcaCancelar(bool tlCancelar)
    {
      return true;
    }

    /// <summary>
    /// Método que comunica a la extensión que el documento al que está vinculado se marca para traspasar.
    /// </summary>
    /// <param name="tlTraspaso">Si se traspasa (True) o no (False)</param>
    /// <returns>Retorna si se realiza correctamente el método o no.</returns>
    public virtual bool _MarcaTraspasar(bool tlTraspaso)
    {
      return true;
    }

    /// <summary>
    /// Método que copiará los datos de un documento a otro.
    /// </summary>
    /// <param name="toDestino">Documento de destino en el que se copiarán los datos.</param>
    public virtual void _Duplicar(object toDestino)
    {
    }

  }
}
