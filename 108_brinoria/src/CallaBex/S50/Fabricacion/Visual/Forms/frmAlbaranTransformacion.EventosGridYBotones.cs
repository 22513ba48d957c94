/*
 * Event handlers for a document form whose header names an article to transform and whose grid
 * lists detail lines; nearly every handler reads or changes the shared albaranTransformacion
 * object. Header edits (warehouse, article, size, colour, entry quantity) end by refreshing the
 * header label. Grid events refresh the detail label, the footer and the yield figures, and
 * validate the article cell. Buttons run document operations such as copying planned components,
 * opening or closing the document and managing lots or series. Two fields hold state across
 * events: _lSemaforo blocks re-entrant article validation, and _currentRow holds the last line
 * shown in the detail label.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.formul.UserControls;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using CallaBex.S50.Fabricacion.Negocio.Clases;
using static CallaBex.S50.Fabricacion.Negocio.Documentos.AlbaranTransformacion;
using CallaBex.S50.Fabricacion.Visual.UserControls;
using brinoria.@global;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranTransformacion : brinoria.formul.FormBaseDocumento
  {
    /// <summary>
    /// A temporary label button is built with the same document object as both document and line,
    /// and its click is triggered in code so its own printing logic runs.
    /// </summary>
    private void ImprimirEtiquetas_Click(object sender, EventArgs e)
    {
      btEtiquetasArticulo btEtiquetasArticulo = new btEtiquetasArticulo();
      btEtiquetasArticulo._Documento = (albaranTransformacion);
      btEtiquetasArticulo._DocLinea = albaranTransformacion;
      btEtiquetasArticulo.PerformClick();
    }
    private void ArticuloPVP_Click(object sender, EventArgs e)
    {
      Seleccionar seleccionar = new Seleccionar();
      DataTable dataTable = new DataTable();
      // With no separate prices per size and colour, the general price list is used. Otherwise
      // only the rows for the header's size and colour are kept. When no row matches, an empty
      // table with the same columns is shown.
      if (albaranTransformacion._oArticulo._PreciosDistintos == 0)
      {
        // The general list drops its date range and _TCP columns here because the size-and-colour
        // list is not known to carry them.
        dataTable = albaranTransformacion._oArticulo._Precios._ToDataTable();
        dataTable.Columns["_Margen"].Caption = "Margen (%)";
        dataTable.Columns.Remove("_TCP");
        dataTable.Columns.Remove("_Fecha_ini");
        dataTable.Columns.Remove("_Fecha_fin");
      }
      else
      {
        DataTable dtPreciosTyC = albaranTransformacion._oArticulo._PreciosTyC._ToDataTable();
        DataRow[] rowsTyC = dtPreciosTyC.Select("_Talla = '" + System.Convert.ToString(albaranTransformacion._Talla) + "' AND _Color = '" + System.Convert.ToString(albaranTransformacion._Color) + "'");
        // CopyToDataTable throws when given no rows, so an empty match falls back to Clone, which
        // copies only the schema.
        dataTable = rowsTyC.Length > 0 ? rowsTyC.CopyToDataTable() : dtPreciosTyC.Clone();
        dataTable.Columns["_Talla"].Caption = "Talla";
        dataTable.Columns["_Color"].Caption = "Color";
      }
      // These captions are set after the branch, so both table shapes must contain these columns
      // or the indexer returns null and the assignment fails.
      dataTable.Columns["_Tarifa"].Caption = "Base Tarifa datos";
      dataTable.Columns["_Nombre"].Caption = "Nombre";
      dataTable.Columns["_DesTipoCalc"].Caption = "Cálculo precios";
      dataTable.Columns["_Moneda"].Caption = "Divisa";
      dataTable.Columns["_Pvp"].Caption = "Precio";
      dataTable.Columns["_Pvp"].ExtendedProperties["Mascara"] = _oMascaraCoste._Mascara_Net;
      // These columns are removed only if present, because DataColumnCollection.Remove throws when
      // the name is missing; the removals below assume the columns always exist.
      if (dataTable.Columns.Contains("_Com_estado"))
      {
        dataTable.Columns.Remove("_Com_estado");
      }
      if (dataTable.Columns.Contains("_Com_fecha"))
      {
        dataTable.Columns.Remove("_Com_fecha");
      }
      if (dataTable.Columns.Contains("_Com_ini"))
      {
        dataTable.Columns.Remove("_Com_ini");
      }
      if (dataTable.Columns.Contains("_Sucursal"))
      {
        dataTable.Columns.Remove("_Sucursal");
      }
      dataTable.Columns.Remove("_Articulo");
      dataTable.Columns.Remove("_TipoCalc");
      dataTable.Columns.Remove("_Decimales");
      dataTable.Columns.Remove("_PvpIVA");
      dataTable.Columns.Remove("_Guid");
      dataTable.Columns.Remove("_Importar");
      seleccionar._DataTable = dataTable;
      seleccionar._Titulo = "Tarifas del artículo a transformar";
      seleccionar.Width = 800;
      // The dialog has no accept button and its result is ignored, so it only displays prices.
      seleccionar._Boto_Aceptar = false;
      seleccionar._Solo_lectura = true;
      seleccionar._Texto_Cancelar = "&Cerrar";
      seleccionar.ShowDialog();
    }
    private void MantegridLinies__BeforeColChange(DataGridViewColumn tdgvCurrentCol, ref bool tlOk)
    {
      int rowIndex = mantegridLinies._Grid.CurrentCell.RowIndex;
      string text = mantegridLinies._Grid["_Articulo", rowIndex].Value?.ToString();
      // Column settings are applied again before the grid moves to another column.
      _Configurar_Columnas();
    }
    /// <summary>
    /// A line with a name but no article code is drawn in italic blue with a thousands format.
    /// Other lines use the grid's style colours, or system colours when styles are off.
    /// </summary>
    private void MantegridLinies__RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
    {
      AlbaranTransformacionDetalle.Linia linia = (AlbaranTransformacionDetalle.Linia)mantegridLinies._Grid.Rows[e.RowIndex].DataBoundItem;
      Color color = SystemColors.ControlText;
      Color color2 = SystemColors.Window;
      if (mantegridLinies._Grid._AplicarEstilos)
      {
        color = mantegridLinies._Grid._ColorFuenteCelda;
        color2 = mantegridLinies._Grid._ColorFondoCelda;
      }
      Font font = new Font(mantegridLinies._Grid.DefaultCellStyle.Font, FontStyle.Regular);
      if (!string.IsNullOrWhiteSpace(linia._Nombre) && string.IsNullOrWhiteSpace(linia._Articulo))
      {
        font = new Font(mantegridLinies._Grid.DefaultCellStyle.Font, FontStyle.Italic);
        mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.Format = "###,###.##";
        color = Color.Blue;
        color2 = SystemColors.Window;
      }
      // Style values are written only when they differ, so unchanged rows are not restyled on
      // every paint pass.
      if (!font.Equals(mantegridLinies._Grid.Rows[e.RowIndex].Cells["_Nombre"].Style.Font))
      {
        mantegridLinies._Grid.Rows[e.RowIndex].Cells["_Nombre"].Style.Font = font;
      }
      if (color != mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor)
      {
        mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.ForeColor = color;
      }
      if (color2 != mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor)
      {
        mantegridLinies._Grid.Rows[e.RowIndex].DefaultCellStyle.BackColor = color2;
      }
    }
    private void TxtColor__Browser_Click_Before(ref bool tlOk)
    {
      // The custom browser list is set only when the article's lColor field is true; otherwise the
      // browser keeps its default data.
      if (System.Convert.ToBoolean(albaranTransformacion._oArticulo._Campo("lColor")))
      {
        DataTable dataTable = new DataTable();
        dataTable = albaranTransformacion._oArticulo._Colores();
        // The rgb column is removed so it does not appear in the colour picker.
        dataTable.Columns.Remove("rgb");
        txtColor._Browser_Datatable_Personalizado = dataTable;
      }
    }
    private void TxtTalla__Browser_Click_Before(ref bool tlOk)
    {
      // The size list is also gated on the lColor field, not on a separate size flag.
      if (System.Convert.ToBoolean(albaranTransformacion._oArticulo._Campo("lColor")))
      {
        DataTable dataTable = new DataTable();
        dataTable = albaranTransformacion._oArticulo._Tallas();
        txtTalla._Browser_Datatable_Personalizado = dataTable;
      }
    }
    private void TxtArticulo__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
    {
      // No checks run while the document is loading. Otherwise a warehouse must be set first, and
      // a non-blank candidate must pass _ValorCorrectoArticulo; a blank candidate is accepted.
      if (!albaranTransformacion._IsLoading)
      {
        if (string.IsNullOrWhiteSpace(albaranTransformacion._Almacen))
        {
          this._MessageBox("Se debe informar primero el almacén.", "Albarán de transformación", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
          tlOk = false;
        }
        // Testing tlOk first skips the article check once the warehouse check has already rejected
        // the value.
        if (tlOk && !string.IsNullOrWhiteSpace(tcValorCandidato) && !albaranTransformacion._ValorCorrectoArticulo(tcValorCandidato))
        {
          tlOk = false;
        }
      }
    }
    private void TxtColor_Validated(object sender, EventArgs e)
    {
      // The header label is refreshed only after an article has been loaded.
      if (albaranTransformacion._oArticulo != null)
      {
        actualizarLabelTransformacionCabecera();
      }
    }
    private void TxtTalla_Validated(object sender, EventArgs e)
    {
      if (albaranTransformacion._oArticulo != null)
      {
        actualizarLabelTransformacionCabecera();
      }
    }
    private void BtComponentes_Click(object sender, EventArgs e)
    {
      // Planned components are copied into the lines only when the document is neither finished
      // nor transferred, and the form is then redrawn.
      if (this._SePuedeEditar())
      {
        albaranTransformacion._Transformacion_Copiar_Previstas();
        this._Refresh();
      }
    }
    private bool _SePuedeEditar()
    {
      bool result = true;
      // If the document is both finished and transferred, only the finished message is shown.
      if (albaranTransformacion._Acabado || albaranTransformacion._Traspasado)
      {
        string message = string.Empty;
        result = false;
        if (albaranTransformacion._Acabado)
        {
          message = "El albarán de transformación está acabado.";
        }
        else
        {
          message = "El albarán de transformación está traspasado a otro ejercicio.";
        }
        FUNCTIONS._MessageBox(message, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1, DialogResult.None, true, "");
      }
      return result;
    }
    private void _Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // _lSemaforo stops re-entry, since SeleccionarArticulosRaiz cancels and restarts the edit,
      // which can raise validation again. The tlOk result is discarded here.
      if ((e.ColumnIndex == mantegridLinies._Grid.Columns["_Articulo"].Index) && (!_lSemaforo))
      {
        _lSemaforo = true;
        bool tlOk = true;
        SeleccionarArticulosRaiz(((ewgrid)sender).CurrentCell, ref tlOk);
        _lSemaforo = false;
      }
    }
    private void MantegridLinies__CellValidating(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
    {
      // Unlike the raw grid handler, this one passes tlOk back to the grid so the cell can be
      // rejected.
      if (tdgvCurrentCel.ColumnIndex == mantegridLinies._Grid.Columns["_Articulo"].Index)
      {
        SeleccionarArticulosRaiz(tdgvCurrentCel, ref tlOk);
      }
    }

    private void SeleccionarArticulosRaiz(DataGridViewCell tdgvCurrentCel, ref bool tlOk)
    {
        // The typed text goes to _Buscar_Articulo. If it returns the same code, nothing changes.
        // If it returns another code, that code replaces the cell. An empty result rejects the
        // cell.
        string articuloRaiz = albaranTransformacion._Buscar_Articulo(tdgvCurrentCel.EditedFormattedValue.ToString());
        if (articuloRaiz != Convert.ToString(tdgvCurrentCel.EditedFormattedValue))
        {
            // The edit is cancelled and reopened before writing Value so the new code replaces the
            // typed text, not the pending edit.
            mantegridLinies._Grid.CancelEdit();
            mantegridLinies._Grid.BeginEdit(true);
            tdgvCurrentCel.Value = articuloRaiz;
            tlOk = string.IsNullOrWhiteSpace(articuloRaiz) ? false : true;
        }
    }

    private void configurarSellos()
    {
      // Both stamps start hidden at fixed positions. They are added to the form's controls and
      // brought to the front so they draw over the other controls.
      _loSelloAcabada = new ewSelloAcabada();
      _loSelloAcabada.Name = "_loSelloAcabada";
      _loSelloAcabada.Visible = false;
      _loSelloAcabada.Left = 407;
      _loSelloAcabada.Top = 400;
      _loSelloTraspasado = new ewSelloTraspasado();
      _loSelloTraspasado.Name = "_loSelloTraspasado";
      _loSelloTraspasado.Visible = false;
      _loSelloTraspasado.Left = 607;
      _loSelloTraspasado.Top = 400;
      Controls.Add(_loSelloAcabada);
      Controls["_loSelloAcabada"].BringToFront();
      Controls.Add(_loSelloTraspasado);
      Controls["_loSelloTraspasado"].BringToFront();
    }
    private void TxtAlmacen_Validated(object sender, EventArgs e)
    {
      actualizarLabelTransformacionCabecera();
    }
    private void EwnumericupdownEntrada_ValueChanged(object sender, EventArgs e)
    {
      actualizarLabelTransformacionCabecera();
    }
    
    private void _Grid_CurrentCellChanged(object sender, EventArgs e)
    {
      // Rows not bound to a detail line, such as the new-row placeholder, are ignored.
      if (mantegridLinies._Grid.CurrentRow != null && (mantegridLinies._Grid.CurrentRow.DataBoundItem is AlbaranTransformacionDetalle.Linia))
      {
        AlbaranTransformacionDetalle.Linia currentRow = (AlbaranTransformacionDetalle.Linia)mantegridLinies._Grid.CurrentRow.DataBoundItem;
        // The detail label is rebuilt only when the current line object changes, but column
        // settings are applied on every cell move.
        if (_currentRow != currentRow)
        {
          actualizarLabelTransformacionDetalle(currentRow);
          _currentRow = currentRow;
        }
        _Configurar_Columnas();
    }
    }

    private void actualizarLabelTransformacionDetalle(AlbaranTransformacionDetalle.Linia currentRow)
    {
      // The document is linked to the label the first time it is used. A null line clears the
      // label instead of refreshing it.
      if(labelTransformacionDetalle._Documento == null) 
      {
        labelTransformacionDetalle._Documento = albaranTransformacion;
      }
      if (currentRow == null) 
      {
        labelTransformacionDetalle._Reset();
        return;
      }
      labelTransformacionDetalle._Linea = currentRow;
      labelTransformacionDetalle._Refresh();
    }
    
    private void EwTxtCosteEstructura_ValueChanged(object sender, EventArgs e)
    {
      bindingPie(false);
    }
    
    private void _Grid_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
       // The changed column is taken from the current cell, not the event arguments. Units refresh
       // both footer and yield, cost refreshes only the footer, and weight refreshes yield only
       // when _lPeso is set.
       if (mantegridLinies._Grid.Columns["_Unidades"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
      {
        bindingPie(true);
        bindingRendimiento();
      }
      if (mantegridLinies._Grid.Columns["_Coste"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
      {
        bindingPie(true);
      }
      if (_lPeso && mantegridLinies._Grid.Columns["_Peso"].Index == mantegridLinies._Grid.CurrentCell.ColumnIndex)
      {
        bindingRendimiento();
      }
     }

    private void BtConsultarAsignacion_Click(object sender, EventArgs e)
    {
      if (_oDocumento != null) 
      {
        // _oDocumento is cast to the line interface, so it must implement IDocLineaFabricacion
        // here.
        IDocLineaFabricacion iDocLineaFabricacion = (IDocLineaFabricacion)_oDocumento;
        if (iDocLineaFabricacion._UsaLotes || iDocLineaFabricacion._UsaSeries)
        {
          string stError = string.Empty;
          // A read-only line opens the lot or series view with null, and an editable one with
          // false.
          if(iDocLineaFabricacion._Solo_Lectura)
          {
            iDocLineaFabricacion.__Gestion_Delegada_Ext_Unidades(null, ref stError);
          }
          else
          {
            decimal currentComponenteUnidades = iDocLineaFabricacion._Unidades;
            iDocLineaFabricacion.__Gestion_Delegada_Ext_Unidades(false, ref stError);
            // Work is done only if the quantity changed. For example, if units go from 10 to 12,
            // the document is saved, totals are recalculated, and the breakdown is recalculated
            // from the previous value 10.
            if(currentComponenteUnidades != iDocLineaFabricacion._Unidades) 
            {
              albaranTransformacion._Save();
              albaranTransformacion._CalcularTotales();
              albaranTransformacion._Escandallo_Recalcular(currentComponenteUnidades);
            }
          }
        }
        else
        {
          _oDocumento._Mostrar_Mensaje_Error(createCustomErrorMessage());
        }
      }
    }


    private void BtTransformaciones_Click(object sender, EventArgs e)
    {
      albaranTransformacion._Transformacion_Capturar();
    }

    private void BtPartesCostes_Click(object sender, EventArgs e)
    {
      frmPartesCostes frm = new frmPartesCostes();
      frm.ShowDialog();
      // The modal dialog must close before lines are built from the cost parts.
      albaranTransformacion._Transformacion_LineasPartes();
    }

    private void BtAcabada_Click(object sender, EventArgs e)
    {
      // A transferred document cannot be opened or closed.
      if (albaranTransformacion._Traspasado) 
      {
        FUNCTIONS._MessageBox("No se puede modificar un albarán de transformación traspasado.", "Atención!", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        return;
      }
        
      if (albaranTransformacion._Acabado)
      {
        bool tlAbrir = true;
        foreach (AlbaranTransformacionDetalle.Linia lin in albaranTransformacion._Detalle._Items) 
        {
          // The && short-circuits, so once one line refuses, later lines are not asked. The
          // document reopens only if every line allows it; otherwise it stays finished with no
          // message.
          tlAbrir = tlAbrir && lin._SePuedeAbrir(true);
        }
        if (tlAbrir) 
        {
          albaranTransformacion._Transformacion_Abrir();
        }
      }
      else
      {
        albaranTransformacion._Transformacion_Cerrar();
      }
      // After the state change, the open/close display, the form and the control locks are
      // refreshed in that order.
      refrescarAbrirCerrar();
      this._Refresh();
      _Bloquear_Controles();
      // Selecting the name cell and then the article cell of the current row restores the grid
      // selection after the refresh.
      if (mantegridLinies._Grid != null && mantegridLinies._Grid.Rows.Count > 0) 
      {
        int li_Fila = mantegridLinies._Grid.CurrentRow.Index;
        mantegridLinies._Grid["_Nombre", li_Fila].Selected = true;
        mantegridLinies._Grid["_Articulo", li_Fila].Selected = true;
      }
    }

    private void BtPropiedad_Click(object sender, EventArgs e)
    {
      if (mantegridLinies._Grid.CurrentRow != null) 
      {
        // The current row's bound item must implement IDocLineaFabricacion for this cast.
        IDocLineaFabricacion iDocLineaFabricacion = (IDocLineaFabricacion)mantegridLinies._Grid.CurrentRow.DataBoundItem;
        if (iDocLineaFabricacion._UsaLotes || iDocLineaFabricacion._UsaSeries)  
        {
          string stError = string.Empty;
          // Either the line or the whole form being read-only opens the view with null.
          if(iDocLineaFabricacion._Solo_Lectura || this._ReadOnly)
          {
            iDocLineaFabricacion.__Gestion_Delegada_Ext_Unidades(null, ref stError);
          }
          else 
          {
            // After editing, units and weight from the lot or series view are copied into the
            // line's _NewVal fields before the document is saved.
            iDocLineaFabricacion.__Gestion_Delegada_Ext_Unidades(false, ref stError);
            ((AlbaranTransformacionDetalle.Linia) iDocLineaFabricacion)._nUnidades._NewVal = iDocLineaFabricacion._Unidades;
            ((AlbaranTransformacionDetalle.Linia) iDocLineaFabricacion)._nPeso._NewVal = iDocLineaFabricacion._Peso;
            albaranTransformacion._Save();
          }
        }
        else
        {
          _oDocumento._Mostrar_Mensaje_Error(createCustomErrorMessage());
        }
      }
    }
  
    private string createCustomErrorMessage() 
    {
      string prefix = "Este artículo no trabaja con ";
      string montajeTerm = "series / montajes";
      // The lot wording comes from the global wc_Deflote variable with trailing spaces removed.
      string lotesTerm = System.Convert.ToString(EW_GLOBAL._GetVariable("wc_Deflote")).TrimEnd();
      string separator = " ni con ";
      // The joining phrase is kept only when both features are installed. With both, the message
      // is "Este artículo no trabaja con series / montajes ni con " plus the lot term plus ".".
      // With series only, it ends "series / montajes.".
      if(!instalacionConLotes || !instalacionConSeries) 
      {
        separator = "";
      }
     
      return prefix + (instalacionConSeries ? montajeTerm : "")
        + separator + (instalacionConLotes ? lotesTerm : "") + ".";
    }
    
    private void actualizarLabelTransformacionCabecera()
    {
      // The document is linked to the label only once, on first refresh.
      if (labelTransformacionCabecera._Documento == null) 
      {
        labelTransformacionCabecera._Documento = albaranTransformacion;
      }
      labelTransformacionCabecera._Refresh();
    }

    protected override void _Nuevo_Documento()
    {
      // The base new-document setup runs with the empty-value check on the article turned off. The
      // check is turned back on afterwards, and focus moves to the number field.
      txtArticulo._Control_Valor_Vacio = false;
      base._Nuevo_Documento();
      txtArticulo._Control_Valor_Vacio = true;
      ewtextboxNumero.Focus();
    }
  }
}
