/*
 * Runs the search button, the options menu, loading and refreshing of a previsions-grouping
 * document, and focusing its line grid. Searching is refused while a grouping is being entered or
 * edited, or while a payment grouping awaiting its code is half filled. Otherwise _lBuscando is
 * raised only for the duration of buscarAgrupacion. Loading sets _CargandoDocumento around
 * binding, locking and refreshing observations. _Refresh recomputes button text, totals and stamps
 * before reselecting the default cell.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.formul;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using System.Xml.Serialization;

namespace brinoria.contabilidad.Form
{
  public partial class frmAgrupacionPrevisiones : brinoria.formul.FormBaseDocumento
  { 
    /// <summary>
    /// The new modifier hides the base New. The document's _New is resolved at run time through
    /// dynamic, and nothing happens when no document is loaded.
    /// </summary>
    protected new void New() {
          if (Documento != null) ((dynamic)Documento)._New();
    }
    
    protected void btBuscar_Click(object sender, EventArgs e) {

      // Each refusal shows an error box and returns before _lBuscando is touched.
      if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EntrandoNuevo)
      {
             FUNCTIONS._MessageBox("No se puede buscar una nueva agrupación mientras está creando una agrupación.", "Agrupación de previsiones",
                   MessageBoxButtons.OK, MessageBoxIcon.Error);
             return;
      }

      if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EditandoRegistro)
      {
              FUNCTIONS._MessageBox("No se puede buscar una nueva agrupación mientras está editando una agrupación.", "Agrupación de previsiones",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
              return;
      }

      // For a payment grouping still waiting for its code, exactly one of number and account being filled
      // means the grouping is half entered, so the search is refused. Both filled or both empty
      // lets it go on.
      if (_oAgrupacion._EstadoAgrupacion == AgrupacionPrevisiones.EstadoAgrupacion.EsperandoCodigo && _oAgrupacion._TipoAgrupacionPrevisiones == TipoAgrupacionPrevisiones.Pago)
      {
          if ((!string.IsNullOrWhiteSpace(_oAgrupacion._Numero) && string.IsNullOrWhiteSpace(_oAgrupacion._Cuenta))
              || (string.IsNullOrWhiteSpace(_oAgrupacion._Numero) && !string.IsNullOrWhiteSpace(_oAgrupacion._Cuenta)))
          {
              FUNCTIONS._MessageBox("No se puede buscar una nueva agrupación mientras está creando una agrupación.", "Agrupación de previsiones",
                  MessageBoxButtons.OK, MessageBoxIcon.Error);
              return;
          }
      }

      _lBuscando = true;
      buscarAgrupacion();
      _lBuscando = false;
    }

    protected void btOpciones_Click(object sender, EventArgs e)
    {
        _oMenuOpciones.Show(Cursor.Position.X, Cursor.Position.Y);
    }

    /// <summary>
    /// A positive tnIndiceRow picks that row, while zero or a negative value falls back to the
    /// current cell's row: 3 selects row 3, and 0 selects the current row. An empty grid still gets
    /// focus but no selection.
    /// </summary>
    protected void focusGridLineas(Mantegrid toManteGrid, int tnIndiceRow = 0)
    {
        if (_EstadoDocumento != EstadosDocumento.NoHayDocumento)
        {
            if (toManteGrid._Grid.Rows.Count > 0)
            {
                int lIntRow = 0;
                if (tnIndiceRow > 0)
                {
                    lIntRow = tnIndiceRow;
                }
                else {
                    lIntRow = toManteGrid._CurrentCel.RowIndex;
                }
                toManteGrid._Grid.Rows[lIntRow].Cells[0].Selected = true;
            }
            toManteGrid._Grid.Focus();
        }  
    }
    public void _Cargar_Documento()
    {
        // Forwards to the overload, passing false.
        _Cargar_Documento(false);
    }

    public void _CargarDocumento()
    {
      _CargandoDocumento = true;
      // The state becomes HayDocumento before binding, so the following steps already see a loaded
      // document.
      _EstadoDocumento = EstadosDocumento.HayDocumento;
      _Binding();
      _Bloquear_Controles();
      _Refrescar_Observaciones();
      _CargandoDocumento = false;
    }


    public void _Refresh()
    {
      refrescarTextoBotones();
      refrescarTotales();
      refrescarSellos();
      // With zero or one row in the line grid, the controls are locked again before the default
      // cell is selected.
      if (mantegridLinies._Grid.Rows.Count <= 1)
      {
        _Bloquear_Controles();
      }
      selCeldaDefecto();
    }
        
    public void ActivarBotonEditarCerrarAlInicio()
    {
        // Each call adds another this_Shown subscription, so its work runs when the form is shown.
        this.Shown += new EventHandler(this_Shown);
    }
    
    protected override void Dispose(bool disposing) {
      // Components are released only on explicit disposal, and only when the container exists. The
      // base class is called in every case.
      if (disposing && (components != null)) components.Dispose();
      base.Dispose(disposing);
    }
    
  }
}
