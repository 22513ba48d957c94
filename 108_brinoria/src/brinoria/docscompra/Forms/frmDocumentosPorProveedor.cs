using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.@global;
using brinoria.ewbase;

namespace brinoria.docscompra.Forms
{

  public partial class frmDocumentosPorProveedor : brinoria.formul.Forms.FormSalirProveedorArticulo
  {
    /// <summary>
    /// Objeto utilizado para pasar variables al objeto que se cree a través de su código
    /// </summary>
    public dynamic _DocumentoOrigen = null;

    protected bool _lSeleccion_Multiple;

    /// <summary>
    /// Controla la carga inicial del formulario, evitando refrescar o recargar combos/listados mientras
    /// el código externo esta revisando o estableciendo valores en los controles del formulario
    /// </summary>
    private bool _configurandoControles;

    /// <summary>
    /// Solicita una recarga de la lista de datos una vez se haya terminado de configurar el formulario
    /// </summary>
    private bool _recargaDatosRequerida;

    private bool updatingCheckComentarios = false; 

    private bool _cargandoCabeceras = false;

    private bool _marcandoDesdeDetalle = false;

    private bool _UsarDivisa = false;

#pragma warning disable CS0414 // Se asignó al campo '_traspasarObra', pero su valor nunca se usa
    private bool _traspasarObra = false;
#pragma warning restore CS0414 // Se asignó al campo '_traspasarObra', pero su valor nunca se usa

#pragma warning disable CS0414 // Se asignó al campo '_obraTraspasada', pero su valor nunca se usa
    private bool _obraTraspasada = false;
#pragma warning restore CS0414 // Se asignó al campo '_obraTraspasada', pero su valor nunca se usa

    private bool _traspasarObservaciones = false;

    #region Controles

    private System.ComponentModel.IContainer components;
    protected brinoria.objetos.ewcheckbox chkComentarios;
    protected brinoria.objetos.ewradiobutton rbFacturados3;
    protected brinoria.objetos.ewradiobutton rbFacturados2;
    protected brinoria.objetos.ewradiobutton rbFacturados1;
    protected brinoria.objetos.ewgrid ewgridDetalle;
    private brinoria.objetos.ewlabel ewlabel4;
    protected brinoria.objetos.ewlabel lbFacturados;
    protected System.Windows.Forms.Panel panelFacturados;
    private brinoria.objetos.ewlabel lbDocumentos;
    private brinoria.objetos.ewlabel lbDetalle;
    private System.Windows.Forms.SplitContainer scDatos;
    private System.Windows.Forms.ToolTip toolTipEW;
    protected brinoria.objetos.ewbutton btNavegar;
    protected brinoria.objetos.ewbutton btListar;
    protected System.Windows.Forms.Panel panelTrasp;
    protected brinoria.objetos.ewradiobutton rbTrasp3;
    protected brinoria.objetos.ewradiobutton rbTrasp1;
    protected brinoria.objetos.ewradiobutton rbTrasp2;
    protected brinoria.objetos.ewlabel lbTrasp;
    protected brinoria.objetos.ewlabel lbCancel;
    protected System.Windows.Forms.Panel panelCancel;
    protected brinoria.objetos.ewradiobutton rbCancel3;
    protected brinoria.objetos.ewradiobutton rbCancel1;
    protected brinoria.objetos.ewradiobutton rbCancel2;
    private brinoria.objetos.ewtextbox txtImporte;
    protected brinoria.botones.Clases.btListados btVerAlbaran;
    private brinoria.objetos.ewpanel panelComentarios;
    private brinoria.objetos.ewlabel lblSimboloDivisa;
    private brinoria.objetos.ewpanel PanelCapturaParaTraspaso;
    protected brinoria.objetos.ewbutton btCapturarParaTraspaso;
    private brinoria.objetos.ewpanel PanelCapturaParaTraspasoInfo;
    private brinoria.objetos.ewlabel lblDetalleRequisitosCaptura;
    private brinoria.objetos.ewpicturebox ewImgInfoLineasSeleccionables;

    #endregion

    #region Constructores

    public frmDocumentosPorProveedor()
    {
      _Init();
    }

    public frmDocumentosPorProveedor(brinoria.listados.Clases.Listados loList)
    {
      // With a single listado, the detail listado is a fresh instance of the same runtime type,
      // created through its parameterless constructor.
      _Init(loList, (brinoria.listados.Clases.Listados)Activator.CreateInstance(loList.GetType()));
    }

    public frmDocumentosPorProveedor(brinoria.listados.Clases.Listados loCabeceras, brinoria.listados.Clases.Listados loDetalles)
    {
      _Init(loCabeceras, loDetalles);
    }

    /// <summary>
    /// Constructor común para ambos tipos de formularios (Facturas / Albaranes)
    /// </summary>
    /// <param name="toCabecera">Objeto listado que representa a la cabecera: Facturas o Albaranes</param>
    /// <param name="toDetalle">Objeto listado que representa al detalle de los documentos, sean facturas o albaranes</param>
    private void _Init(brinoria.listados.Clases.Listados toCabecera = null, brinoria.listados.Clases.Listados toDetalle = null)
    {
      InitializeComponent();

      // In the designer, only the designer-generated layout is built. Global variables and
      // inherited controls are left untouched.
      if (DesignMode == true)
      {
        return;
      }

      // Metemos en una variable de clase la empresa actual
      _Empresa = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa"));

      btImprimir1._Click_Before += BtImprimir1__Click_Before;
      
      if (toCabecera != null)
      {
        _Cabeceras = toCabecera;
      }

      if (toDetalle != null)
      {
        _Detalles = toDetalle;
      }

      _MostrarCrearAccesoDirecto = false;
      _MostrarAccesoFavoritos = false;
      ConfigurarControlesHeredados();

      this.ewImgInfoLineasSeleccionables.Image = brinoria.images.Properties.Resources.info_16;
    }

    /// <summary>
    /// Calcula el ancho más apropiado para el control padre que contiene las cabeceras del formulario
    /// </summary>
    private void ConfigurarControlesHeredados()
    {
      // The filter panels are moved into the inherited vertical and horizontal filter containers.
      // The split container is then placed and sized from the base layout helpers.
      _oTablePpal.Width = _CalcularAnchoControlCabecera();

      _FiltrarArticulo = false;

      _oFiltroVertical.Controls.Add(panelCancel);// Añado el panel de cancelados al panel vertical.
      _oFiltroVertical.Controls.Add(panelFacturados);// Añado el panel de facturados traspasados al panel vertical.
      _oFiltroVertical.Controls.Add(panelTrasp);// Añado el panel de traspaso albaranes a facturas al panel vertical.
      _oFiltroHorizontal.Controls.Add(panelComentarios);

      scDatos.Location = _CalcularLocationDatos();
      scDatos.Height = _CalcularAlturaDisponible();
    }
    
    protected override System.Drawing.Point _CalcularLocationDatos()
    {
      // The data area is moved 28 pixels above the position the base class would give it. For
      // example, a base Y of 200 becomes 172.
      return new System.Drawing.Point(base._CalcularLocationDatos().X, base._CalcularLocationDatos().Y - 28);
    }

    #endregion

    #region Listados

    public brinoria.listados.Clases.Listados _Cabeceras { get { return _Listado; } set { _Listado = value; } }
    public brinoria.listados.Clases.Listados _Detalles { get { return _ListadoDetalle; } set { _ListadoDetalle = value; } }

    #endregion

    /// <summary>
    /// Captura los cambios en la opción de los comentarios ya que requieren el reposicionamiento del foco en el grid de cabeceras
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ChkComentarios_CheckedChanged(object sender, EventArgs e)
    {
      if (updatingCheckComentarios)
      {
        return;
      }

      // This guard makes the handler re-entrant-safe. Forcing Checked back to true below raises
      // this same event again, and that nested call returns at once instead of warning twice.
      updatingCheckComentarios = true;

      // In capture-for-transfer mode comments must stay visible, so an attempt to uncheck the box
      // is reverted and the user is warned.
      if (ModoCapturaParaTraspaso == true && !chkComentarios.Checked)
      {
        chkComentarios.Checked = true;
        string lcMensaje = "Para operaciones de traspaso es necesario tener visibles los comentarios.";
        _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }

      // The current header row is remembered before the detail is rebuilt, so _Refrescar_Detalle
      // can select the same row again afterwards. If nothing is selected, the first row is used.
      _lLastSelectedIndex = 0;

      if (ewgridDatos.SelectedRows.Count > 0)
      {
        _lLastSelectedIndex = ewgridDatos.SelectedRows[0].Index;
      }

      _Refrescar_Detalle();

      updatingCheckComentarios = false;
    }

    #region Súper: Selección de Facturas
    public System.Collections.Generic.List<object> _Seleccion_Multiple_Lista { get { return _lis_Seleccion_Multiple_Resultados; } }

    public System.Collections.Generic.List<string> _Seleccion_Multiple_Campos
    {
      set
      {
        _lis_Seleccion_Multiple_Campos = value;

        if (value != null)
        {
          _Activar_Seleccion_Multiple();
        }
      }
    }

    public bool ModoCapturaParaTraspaso { get; set; }

    private void _Activar_Seleccion_Multiple()
    {
      _lSeleccion_Multiple = true;
      btNavegar.Text = "Capturar documentos";
      btNavegar.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
      btNavegar.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
    }
    #endregion


    /// <summary>
    /// Gestiona el control ConfigurandoControles el cual, si es true, evita que se pueda refrescar ningún dato, por lo que controlamos que los
    /// refrescos que se estén realizando en el proceso de inicialización se pospongan hasta asegurarnos de que este ya se ha cerrado.
    /// ConfigurandoControles se establece a true unicamente en el proceso de inicialización del formulario
    /// </summary>
    private bool ConfigurandoControles
    {
      get
      {
        return _configurandoControles;
      }
      set
      {
        _configurandoControles = value;

        // Leaving configuration mode runs any reload that was postponed while the flag was set.
        // The pending flag is cleared before the reload, so the reload happens at most once per
        // postponement.
        if (!_configurandoControles && _recargaDatosRequerida)
        {
          _recargaDatosRequerida = false;
          _Refrescar_Datos();
        }
      }
    }

    /// <summary>
    /// Ejecutamos la primera consulta, para mostrar datos iniciales.
    /// </summary>
    protected override void _Cargar_Datos()
    {
      base._Cargar_Datos();

      if (!this.DesignMode)
      {
        _Refrescar_Datos();
      }
    }

    #region Eventos de formulario

    /// <summary>
    /// Genera una nueva instancia del listado de tipo específico (Cabecera/Detalle),se utiliza en esta clase cuando no se ha llegado a 
    /// asignar ningún listado, con el que pretender refrescar los datos que muestra el formulario
    /// </summary>
    /// <param name="tlCabeceras">Mediante este parámetro se le indica a la función si debe instanciar dicho objeto como un listado de cabecera o
    ///  como un objeto de de tipo listado detalle, el valor por defecto de cabeceras es true</param>    
    private brinoria.listados.Clases.Listados GetListadosInstance(bool tlCabeceras = true)
    {
      System.Type loType = null;

      if (tlCabeceras == true)
      {
        loType = _Cabeceras.GetType();
      }
      else
      {
        loType = _Detalles.GetType();
      }

      // A new instance of the runtime type of the current listado is created, so each refresh
      // starts with fresh filters instead of adding to old ones. This needs _Cabeceras or
      // _Detalles to be non-null.
      return ((brinoria.listados.Clases.Listados)Activator.CreateInstance(loType));
    }

    private void FrmDocumentosPorProveedor_Shown(object sender, EventArgs e)
    {
      // Every refresh requested during the setup below is postponed until line 374. Setting the
      // flag back to false then runs a single reload if one was requested.
      ConfigurandoControles = true;

      ewgridDatos.Parent = scDatos.Panel1;
      ewgridDatos.Top = lbDocumentos.Top + 20;
      ewgridDatos.Left = ewgridDetalle.Left;
      ewgridDatos.Size = ewgridDetalle.Size;
      ewgridDatos.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      ewgridDatos.ReadOnly = true;
      ewgridDatos.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
      ewgridDatos.RowHeadersWidth = 24;
      ewgridDatos.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

      ewgridDatos.SelectionChanged += EwgridDatos_SelectionChanged;
      ewgridDatos.CellMouseDoubleClick += EwgridDatos_CellMouseDoubleClick;
      ewgridDatos.AllowUserToAddRows = false;
      ewgridDatos.AllowUserToDeleteRows = false;

      ewgridDetalle.Parent = scDatos.Panel2;
      ewgridDetalle.Top = lbDetalle.Top + 20;
      
      ewgridDetalle.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
      ewgridDetalle.ReadOnly = true;
      ewgridDetalle.RowHeadersWidth = 24;
      ewgridDetalle.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;

      ewgridDetalle.AllowUserToAddRows = false;
      ewgridDetalle.AllowUserToDeleteRows = false;

      txtImporte.ReadOnly = true;

      btNavegar.Image = brinoria.images.Properties.Resources.doc_navigate;
      btNavegar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

      btListar.Image = brinoria.images.Properties.Resources.reports;
      btListar.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;

      // Selection checkboxes are editable only when multiple selection or capture mode is on. In
      // those modes the "Sel." column is always added by _Refrescar_Datos, which indexing it here
      // relies on.
      if (_lSeleccion_Multiple == true || ModoCapturaParaTraspaso)
      {
        ewgridDatos.Columns[_cNomColSeleccionar].ReadOnly = false;
        ewgridDatos.MultiSelect = true;
        ewgridDatos.CellClick += Evento_ewgridDatos_CellClick;
        ewgridDatos.ColumnHeaderMouseClick += Evento_ewgridDatos_ColumnHeaderMouseClick;

        // Only capture mode lets the user pick individual lines in the detail grid. It also forces
        // comments on, because transfer operations require them.
        if (ModoCapturaParaTraspaso == true)
        {
          if (!chkComentarios.Checked)
          {
            chkComentarios.Checked = true;
          }

          ewgridDatos.CellValueChanged += EwgridDatos_CellValueChanged;
          ewgridDetalle.Columns[_cNomColSeleccionar].ReadOnly = false;
          ewgridDetalle.MultiSelect = true;
          ewgridDetalle.CellClick += Evento_ewgridDetalle_CellClick;
          ewgridDetalle.ColumnHeaderMouseClick += Evento_ewgridDetalle_ColumnHeaderMouseClick;
        }
      }

      // Without a supplier there is nothing to load, so only the grid layout is configured. With a
      // supplier, the refresh is postponed by ConfigurandoControles and runs at line 374.
      if (!string.IsNullOrWhiteSpace(_Proveedor))
      {
        _Refrescar_Datos();
      }
      else
      {
        _Configurar_Grid();
      }

      txtProveedor._setTxtBoxFocus();

      ActualizarEtiquetaSimboloDivisa();

      InicializarModoCapturaParaTraspaso();

      // This must be the last step, because setting it to false triggers any reload that was
      // postponed during setup.
      ConfigurandoControles = false;
    }
    #endregion

    #region Refrescar datos

    protected virtual void _Refrescar_Datos()
    {
      if (_Cabeceras == null) return;

      // En el proceso de inicialización del formulario se evita la recarga ya que puede provocar que aun no este terminado
      // el proceso de carga de los campos Proveedor y el Filtro vertical de facturas pendientes de ... etc.
      if (ConfigurandoControles)
      {
        _recargaDatosRequerida = true;
        return;
      }

      // _cargandoCabeceras marks the span in which header rows are being rebound.
      _cargandoCabeceras = true;

      DataTable ldtDatos = new DataTable();

      // Construye datos
      _Listado = this._Refrescar_Datos_Cargar_Opciones_Listado();

      if (!string.IsNullOrEmpty(_Proveedor))
      {
        // ProveedorUnico restricts the listado to the one supplier; with an empty supplier no
        // filter is added.
        _Listado._Filtros.Add("ProveedorUnico", _Proveedor);
      }

      ldtDatos = _Listado._DataTable();

      if (ldtDatos == null)
      {
        return;
      }

      // Criba externa
      _SuprimirDatos(ref ldtDatos);

      // Rows flagged "bold" are deleted, and the column is then dropped. The loop runs backwards,
      // so deleting a row does not shift the rows still to be visited.
      SuprimirLineasBold(ldtDatos);

      // Oculta datos de usuario
      SuprimirCampos(ldtDatos);

      if (_lSeleccion_Multiple || ModoCapturaParaTraspaso)
      {
        // The selection column is added before sorting and binding, so it becomes the first grid
        // column.
        CrearColumnaDeSeleccion(ldtDatos);
      }

      // Newest documents come first; among documents with the same date, the higher document
      // number comes first.
      ldtDatos.DefaultView.Sort = "fecha DESC, documento DESC";

      // Opción de comentarios
      ldtDatos = _FiltrarDataTableCabeceras(ldtDatos);

      // Muestra datos
      ewgridDatos.DataSource = ldtDatos;

      this.CalcularCasillaImporte(ldtDatos);

      _Configurar_Grid();
      
      // After rebinding, checkboxes ticked earlier are restored from the kept selection. After
      // that, the detail is refreshed for the current row.
      GestionarRecuperacionDeCabecerasSeleccionadas();

      _Refrescar_Detalle();

      _cargandoCabeceras = false;
    }

    /// <summary>
    /// Suprimir datos de otras empresas / sesiones?
    /// </summary>
    /// <param name="tdtDatos"></param>
    protected virtual void _SuprimirDatos(ref DataTable tdtDatos)
    {
      // Nothing on this layer
    }

    #region Calculo de Importe y Base Imponible Seleccionados
    private void CalcularCasillaImporte(DataTable ldtDatos)
    {
      decimal ldImporteSeleccionado = 0;

      // In capture mode the box starts at zero. It is later set from the selected lines through
      // ActualizarImporteSeleccionado, not from the whole list.
      if (ModoCapturaParaTraspaso == false)
      {
        string credNombreCampoCalculo = DeterminarNombreDelCampoImporteCabeceras(ldtDatos);

        // Null amounts count as zero. For example, rows of 100.50, null and 20 give 120.50.
        ldImporteSeleccionado = ldtDatos.AsEnumerable().Select(r => Convert.ToDecimal(r.IsNull(credNombreCampoCalculo) == false ? r.Field<decimal>(credNombreCampoCalculo) : 0)).Sum();
      }
      
      EstablecerValorCasillaImporte(ldImporteSeleccionado);
    }

    private void EstablecerValorCasillaImporte(decimal valor)
    {
      // When all currencies are shown, amounts in different currencies cannot be added together,
      // so the box is left empty instead of showing a mixed total.
      if (_FiltrarDivisa && _Listado._DivisaConfig._DivisaTodas)
      {
        txtImporte.Text = "";
        return;
      }

      txtImporte.Text = valor.ToString(_Listado._DivisaConfig._DivisaMascaraImporte);
    }

    /// <summary>
    /// Desde un listado se obtienen los campos del DataTable que almacena los datos y se obtiene el adecuado para el cálculo, en este caso el importe
    /// </summary>
    /// <param name="datos"></param>
    /// <returns></returns>
    private string DeterminarNombreDelCampoImporteCabeceras(DataTable datos)
    {
      return DeterminarNombreDelCampoImporte_Impl(_Listado, datos);
    }

    /// <summary>
    /// Desde el DataTable que almacena los datos mostrados en el grid del detalle, se obtienen los campos y si alguno coincide con los del importe(importe/divisa_importe)
    /// retorna el nombre de dicho campo
    /// </summary>
    /// <returns></returns>
    private string DeterminarNombreDelCampoImporteDetalle()
    {
      DataTable datos = (DataTable)ewgridDetalle.DataSource;

      return DeterminarNombreDelCampoImporte_Impl(_Detalles, datos);
    }

    private string DeterminarNombreDelCampoImporte_Impl(brinoria.listados.Clases.Listados listado, DataTable datos)
    {
      // divisa_importe holds the amount in the chosen currency. If the data has no such column,
      // importe is used, which is in the company currency.
      string cCampo = listado._DivisaConfig._DivisaEspecifica ? "divisa_importe" : "importe";

      // Si divisa en diferentes divisas y no podemos obtener el divisa_importe cogemos el import (en divisa empresa)
      if (!datos.Columns.Contains(cCampo))
      {
        cCampo = "importe";
      }

      return cCampo;
    }

    /// <summary>
    /// Función que tiene por objetivo actualizar el casillero utilizado para las operaciones relacionadas con importes, se tienen
    /// en cuenta las líneas que pertenecen a cabeceras seleccionadas y las líneas de detalle. Este cálculo se realiza con el diccionario que mantiene 
    /// la información de las líneas seleccionadas (tanto de cabeceras como de detalles)
    /// </summary>
    private void ActualizarImporteSeleccionado()
    {
      decimal ldImporteSeleccionado = 0;

      // Every selected line counts, whether it was ticked directly or came in through its header.
      // Each entry adds its stored Importe.
      foreach (KeyValuePair<string, LineaDetalleId> entrada in dicDetallesSeleccionados)
      {
        ldImporteSeleccionado += entrada.Value.Importe;
      }

      EstablecerValorCasillaImporte(ldImporteSeleccionado);
    }
    #endregion

    private void CrearColumnaDeSeleccion(System.Data.DataTable ldtDatos)
    {
      using (System.Data.DataColumn oColumn = new System.Data.DataColumn())
      {
        oColumn.DataType = System.Type.GetType("System.Boolean");
        // The column does not accept nulls and defaults to false, so every existing and new row
        // starts unticked.
        oColumn.AllowDBNull = false;
        oColumn.Caption = _cNomColSeleccionar;
        oColumn.ColumnName = _cNomColSeleccionar;
        oColumn.DefaultValue = false;
        ldtDatos.Columns.Add(oColumn);
        // The new column is moved to position 0 so the checkbox shows first in the grid.
        ldtDatos.Columns[ldtDatos.Columns.Count - 1].SetOrdinal(0);
      }
    }

    #region Supresión de campos y líneas

    /// <summary>
    /// Exercise and company columns are removed from the header data before it is displayed. A
    /// column that is not present is skipped.
    /// </summary>
    private void SuprimirCampos(DataTable ldtDatos)
    {
      List<string> campos = new List<string>();
      campos.Add("EJERCICIO");
      campos.Add("multiejercicio");
      campos.Add("empresa");

      foreach (string campo in campos)
      {
        if (ldtDatos.Columns.Contains(campo) == true)
        {
          ldtDatos.Columns.Remove(campo);
        }
      }
    }

    private void SuprimirLineasBold(DataTable tdtDatos)
    {
      if (tdtDatos.Columns.Contains("bold") == true)
      {
        for (var ldci = tdtDatos.Rows.Count - 1; ldci >= 0; ldci--)
        {
          if (tdtDatos.Columns.Contains("bold") == true && tdtDatos.Rows[ldci]["bold"] != System.DBNull.Value && System.Convert.ToBoolean(tdtDatos.Rows[ldci]["bold"]) == true)
          {
            tdtDatos.Rows[ldci].Delete();
          }
        }
      }

      // Elimina el campo si llega a haberlo incluso vacío
      if (tdtDatos.Columns.Contains("bold") == true)
      {
        tdtDatos.Columns.Remove("bold");
      }
    }
    #endregion

    protected virtual DataTable _FiltrarDataTableCabeceras(DataTable toDatos)
    {
      return toDatos;
    }

    #endregion

    #region Listar

    private void BtImprimir1__Click_Before(ref bool tlOk)
    {
      brinoria.listados.Clases.Listados loList = _Refrescar_Datos_Cargar_Opciones_Listado();

      this._AplicarConfiguracionDivisa(loList);

      loList._Filtros.Add("ProveedorUnico", _Proveedor);

      // The option is overwritten if present and added if not, so lines are always included in the
      // printed report.
      if (!loList._Opciones.ContainsKey("lMostrarlineas"))
      {
        loList._Opciones.Add("lMostrarlineas", true);
      }
      else
      {
        loList._Opciones["lMostrarlineas"] = true;
      }
      loList._Opciones.Add("lImpresion", true);

      // The printed report follows the comment setting currently shown on screen.
      if (!loList._Filtros.ContainsKey("ComentariosUnico"))
      {
        loList._Filtros.Add("ComentariosUnico", chkComentarios.Checked);
      }
      else
      {
        loList._Filtros["ComentariosUnico"] = chkComentarios.Checked;
      }
      
      Proveedor loProveedor = new Proveedor(_Proveedor);
      loProveedor._Load();

      this.btImprimir1._Filtros.Clear();
      this.btImprimir1._Filtros.Add("TituloDocumentoCompra", this.Text.ToUpper());
      this.btImprimir1._Filtros.Add("Ejercicio", brinoria.db.DB.Ejercicio_EW);
      this.btImprimir1._Filtros.Add("Proveedor", string.Format("{0} - {1}", new object[2] { _Proveedor, loProveedor._Nombre }));
      this.btImprimir1._Filtros.Add("Empresa", string.Format("{0} - {1}", new object[2] { _Empresa, brinoria.empresa.Empresa._GetNombreEmpresa(_Empresa) }));
      this._SetFiltrosReportDivisa();
      // The boxes title depends on both the wl_torbetro and wl_cajas flags; it must match the title
      // used by the grids (_cDesCajas).
      this.btImprimir1._Filtros.Add("TituloCajas", System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) && System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº agrup." : "Cajas");
      // The report total is taken from the text of the amount box. It is empty when all currencies
      // are listed.
      this.btImprimir1._Filtros.Add("wc_TotalDocumento", txtImporte.Text);

      this.btImprimir1._DataTable = this._Refrescar_Datos_ExecuteListado(loList);

      var tablaOriginal = new brinoria.listados.Listados.DocumentosProveedor()._ReportFile;
      // The fixed title is used only when the listado prints the default supplier-documents report
      // file.
      if (tablaOriginal == loList._ReportFile)
      {
        this.btImprimir1._DataTable.TableName = this.btImprimir1._Title = "Documentos por proveedor";
      }

      DataTable _loData;
      if (loList is brinoria.listados.Listados.DocumentosProveedor)
      {
        _loData = ((brinoria.listados.Listados.DocumentosProveedor)(loList))._ExecuteReport();

      }
      else
      {

        _loData = loList._Execute(loList._Filtros);
      }

      if (!string.IsNullOrWhiteSpace(loList._ReportFile))
      {
        btImprimir1._Report = loList._ReportFile;
      }
      // The data for printing replaces the table set earlier in this handler. Columns are then
      // removed according to _Listado.
      btImprimir1._DataTable = _SuprimirColumnas(_loData.DefaultView.ToTable(), _Listado);
    }

    protected virtual DataTable _Refrescar_Datos_ExecuteListado(brinoria.listados.Clases.Listados toLis)
    {
      return toLis._Execute();
    }

    #endregion
    #region Refrescar detalle
    protected internal void _Refrescar_Detalle()
    {
      DataTable dt = (DataTable)(ewgridDatos.DataSource);

      int rowindex;
      string cNumero = "";

      // With no header rows, an empty document number is passed, so the detail is still rebuilt.
      // This relies on CurrentCell being set whenever there are rows.
      if (dt.Rows.Count > 0)
      {
        rowindex = ewgridDatos.CurrentCell.RowIndex;
        cNumero = ewgridDatos["Documento", rowindex].Value.ToString();
      }

      _Refrescar_Detalle(cNumero);

      if (ewgridDatos.Rows.Count > 0)
      {
        ewgridDatos.ClearSelection();

        // If the remembered index is outside the new rows, for example after filtering, the first
        // row is selected instead.
        if (_lLastSelectedIndex >= 0 && dt.Rows.Count > _lLastSelectedIndex)
        {
          ewgridDatos.Rows[_lLastSelectedIndex].Selected = true;
        }
        else
        {
          ewgridDatos.Rows[0].Selected = true;
        }
      }
    }

    #region Para refrescar la información de cada Formulario.
    private void _Refrescar_Detalle(string tcNumero)
    {
      DataTable ldtDatos = new DataTable();

      // Construye datos
      _ListadoDetalle = this._Refrescar_Detalle_Cargar_Opciones_Listado();
      // Each detail refresh creates a new listado, so these filters are never added twice.
      _ListadoDetalle._Filtros.Add("NumeroUnico", tcNumero);
      _ListadoDetalle._Filtros.Add("ComentariosUnico", chkComentarios.Checked);

      if (!string.IsNullOrWhiteSpace(_Proveedor))
      {
        _ListadoDetalle._Filtros.Add("ProveedorUnico", _Proveedor);
      }

      ldtDatos = _ListadoDetalle._DataTable();

      if (ldtDatos == null) return;

      if (ModoCapturaParaTraspaso)
      {
        CrearColumnaDeSeleccion(ldtDatos);
      }

      // Supresión de filas en negrita (subtotales)
      if (ldtDatos.Columns.Contains("bold") == true)
      {
        // Subtotal rows are deleted from the end backwards, so deleting a row keeps the remaining
        // indexes valid.
        for (int ldci = ldtDatos.Rows.Count - 1; ldci >= 0; ldci += -1)
        {
          if (ldtDatos.Rows[ldci]["bold"] != System.DBNull.Value && System.Convert.ToBoolean(ldtDatos.Rows[ldci]["bold"]) == true)
          {
            ldtDatos.Rows[ldci].Delete();
          }
        }
      }
      // Para quitar la columnade los grids. (Factura, Albaran)
      foreach (string columna in new List<string>() { "bold", "titulo", "titulo1", "titulo2", "titulo3", "titulo4", "codtitulo", "codtitulo1", "codtitulo2", "codtitulo3", "codtitulo4", "codtitulo5", "divisa", "empresa", "EJERCICIO", "multiejercicio" })
      {
        if (ldtDatos.Columns.Contains(columna) == true)
        {
          ldtDatos.Columns.Remove(columna);
        }
      }
      
      if (ldtDatos == null) return;

      ewgridDetalle.DataSource = ldtDatos;
      
      this._Configurar_Grid_Detalle();

      if (ewgridDetalle.Columns.Contains("servidas") && ewgridDetalle.Columns.Contains("traspasado"))
      {
        foreach (DataGridViewRow row in ewgridDetalle.Rows)
        {
          // A line with a VAT type whose served units equal its units is shown as transferred. For
          // example, 5 units with 5 served gives 0, so it is marked. Lines without a VAT type are
          // left as they are.
          if (string.IsNullOrWhiteSpace(Convert.ToString(row.Cells["tipo_iva"].Value)) == false && Convert.ToDecimal(row.Cells["unidades"].Value) - Convert.ToDecimal(row.Cells["servidas"].Value) == 0)
          {
            row.Cells["traspasado"].Value = true;
          }
        }
      }

      // Checkboxes for lines that are still held in the selection dictionaries are restored after
      // the detail is rebound.
      GestionarRecuperacionDeDetallesSeleccionados();
    }
    #endregion
    #region Para cargar las opciones de cada formulario.

    #endregion
    #endregion


    #region Grid
    private void _Configurar_Grid()
    {
      // Obra, si es que existe la columna (en Albaranes)
      if (ewgridDatos.Columns.Contains("obra") == true)
      {
        // The obra column exists only in some listados. It is shown only when the wl_obra setting
        // is on.
        ewgridDatos.Columns["obra"].Visible = _lObra;
      }

      if (ModoCapturaParaTraspaso)
      {
        ewgridDatos.Columns[_cNomColSeleccionar].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      }

      _ConfigurarGridDivisa(_Listado, ref ewgridDatos);

      this._ConfigurarColumnaNumerica("importe", _oMascaraImport._Mascara_Net, ref ewgridDatos, "", true);

      _Nombre_Columnas(ref ewgridDatos);

      ewgridDatos.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
    }

    protected virtual void _Nombre_Columnas(ref brinoria.objetos.ewgrid toGrid)
    {
      foreach (DataGridViewColumn column in toGrid.Columns)
      {
        toGrid.Columns[column.Name].HeaderText = brinoria.functions.Translate._This._Get(column.Name, "");
      }

      if (toGrid.Columns.Contains("nombre_proveedor") == true)
      {
        toGrid.Columns["nombre_proveedor"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
        toGrid.Columns["nombre_proveedor"].MinimumWidth = 100;
        toGrid.Columns["nombre_proveedor"].HeaderText = "Nombre proveedor";
      }
      // Acorta títulos
      if (toGrid.Columns.Contains("f_entreg") == true)
      {
        toGrid.Columns["f_entreg"].HeaderText = "Entrega";
      }

      // Currency column headers show the symbol from _Listado. They are skipped while no listado
      // is assigned.
      if (toGrid.Columns.Contains("divisa_precio") && _Listado != null)
      {
        toGrid.Columns["divisa_precio"].HeaderText = "Precio (" + _Listado._DivisaConfig.ObtenerSimboloDivisa() + ")";
        toGrid.Columns["divisa_precio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      }

      if (toGrid.Columns.Contains("divisa_importe")  && _Listado != null)
      {
        toGrid.Columns["divisa_importe"].HeaderText = "Importe (" + _Listado._DivisaConfig.ObtenerSimboloDivisa() + ")";
        toGrid.Columns["divisa_importe"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      }

      if (toGrid.Columns.Contains("divisa_total") && _Listado != null)
      {
        toGrid.Columns["divisa_total"].HeaderText = "Total (" + _Listado._DivisaConfig.ObtenerSimboloDivisa() + ")";
        toGrid.Columns["divisa_total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
      }

      // TItleCase, sin guiones
      foreach (DataGridViewColumn column in toGrid.Columns)
      {
        // The header text is cleaned up in this order: underscores become spaces, known words get
        // their accents, then title case is applied and the result is trimmed.
        column.HeaderText = column.HeaderText.Replace('_', ' ');
        column.HeaderText = column.HeaderText.Replace("albaran", "albarán");
        column.HeaderText = column.HeaderText.Replace("definicion", "definición");
        column.HeaderText = column.HeaderText.Replace("articulo", "artículo");
        column.HeaderText = column.HeaderText.Replace("linia", "línea");
        column.HeaderText = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ToTitleCase(column.HeaderText).Trim();
      }
    }
    #endregion

    #region Floating vars
    // Variables que se van a usar dentro de los eventos
    private string _UltimoDocumentoSeleccionado = string.Empty;// Controla que el mensaje de que los documentos pertenecen a diferentes proveedores no se repita/salga continuamente

    private brinoria.ewbase.ewMascara _oMascaraImport = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_total);
    private brinoria.ewbase.ewMascara _oMascaraPrecio = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_precioven);
    private brinoria.ewbase.ewMascara _oMascaraPorcent = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc);
    private brinoria.ewbase.ewMascara _oMascaraUnidades = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_unidades);
    private brinoria.ewbase.ewMascara _oMascaraPeso = new brinoria.ewbase.ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_mascarapeso);
    private brinoria.ewbase.ewMascara _oMascaraCajas = new brinoria.ewbase.ewMascara("999,999");

    private bool _lColor = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_color"));
    private bool _lPeso = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Peso"));
    private bool _lCajas = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_Cajas"));
    private bool _lObra = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_obra"));
    private bool _lTorbetro = System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro"));

    private string _cDesCajas = (System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_torbetro")) && System.Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_cajas")) ? "Nº Agrup." :
     System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_descajas", "Cajas")).Trim());
    private string _cDesUnidades = System.Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_desunidades")).Trim();

    public string _Empresa = string.Empty;// meta/setter empresa where origen Empresa
    public string _Numero = string.Empty;// meta/setter para Formularios hijos
    public string _Factura = string.Empty;// meta/setter para Formularios hijos

    /// <summary>
    /// Each click on the header toggles this flag, so the first click selects all and the next
    /// clears all.
    /// </summary>
    bool _lMarcarDesmarcar = true; // Alternará entre marcar todo y desmarcar todo. Empieza por Marcar
    /// <summary>
    /// The selection column name is shared by both grids and by the DataTable column created for
    /// it.
    /// </summary>
    string _cNomColSeleccionar = "Sel.";// Aux. Si se cambia se debe modificar todas las coincidencias
    System.Collections.Generic.List<object> _lis_Seleccion_Multiple_Resultados = new System.Collections.Generic.List<object>();
    protected System.Collections.Generic.List<string> _lis_Seleccion_Multiple_Campos = new System.Collections.Generic.List<string>();// Indica los campos que se quieren pasar de vuelta despúes del seleccionar multiple. Esta código hecho para numero, y para grupo+numero
    bool _lMarcarDesmarcarDetalle = true; // Alternará entre marcar todo y desmarcar todo. Empieza por Marcar

      public brinoria.docsven.eTipoDocumento TipoDeDocumentoCapturable { get; set; } = brinoria.docsven.eTipoDocumento.Indeterminado;

    /// <summary>
    /// Selected headers and lines are kept by key, so they survive grid refreshes. The line
    /// dictionary is also the source of the selected amount.
    /// </summary>
    private Dictionary<string, LineaCabeceraId> dicCabecerasSeleccionadas = new Dictionary<string, LineaCabeceraId>();

    private Dictionary<string, LineaDetalleId> dicDetallesSeleccionados = new Dictionary<string, LineaDetalleId>();

    private string MotivoCabeceraInvalida = string.Empty;
    private string MotivoDetalleInvalido = string.Empty;

    private string _observacionesConcatenadas = string.Empty;

    #endregion
  }
}
