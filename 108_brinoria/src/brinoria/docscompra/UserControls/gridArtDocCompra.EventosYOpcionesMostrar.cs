/*
 * Controls which columns of a purchase-document line grid are shown, forwards styling to the inner
 * grid, releases the grid's helper buttons on disposal, and brings the last row into view after a
 * line is added. The discount-column properties combine the caller's request with a per-user
 * option read through the attached document, while the other flags map directly to column
 * visibility. Each visibility setter stores its flag and then calls _Visible, so the getter
 * returns the state that was actually applied.
 */
using brinoria.botones;
using brinoria.botones.UserControls;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.objetos.UserControls;
using brinoria.serie.UserControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace brinoria.docscompra.UserControls
{
  public partial class gridArtDocCompra : Mantegrid, IObjetoDocumento, IObjetoRefresh
  {
      public bool _Mostrar_Dto4
    {
      get => this._bMostrar_Dto4;
      set
      {
        // The requested value is kept only when no document is attached or the document's user
        // fails the _Opcesp check. For example, setting true while _Opcesp returns true stores
        // false and hides the column. The call is late-bound through dynamic, so a document
        // without _oUsuario fails at run time.
        this._bMostrar_Dto4 = value && (_Documento == null || !((dynamic) _Documento)._oUsuario._Opcesp("0041"));
        this._Visible(NomColsArtDocCompra.Dto4, this._bMostrar_Dto4);
      }
    }

    public bool _Mostrar_Dto5
    {
      get => this._bMostrar_Dto5;
      set
      {
        // Same rule as _Mostrar_Dto4.
        this._bMostrar_Dto5 = value && (_Documento == null || !((dynamic) _Documento)._oUsuario._Opcesp("0041"));
        this._Visible(NomColsArtDocCompra.Dto5, this._bMostrar_Dto5);
      }
    }

    public bool _Mostrar_Dto6
    {
      get => this._bMostrar_Dto6;
      set
      {
        this._bMostrar_Dto6 = value && (_Documento == null || !((dynamic) _Documento)._oUsuario._Opcesp("0041"));
        this._Visible(NomColsArtDocCompra.Dto6, this._bMostrar_Dto6);
      }
    }

    public bool _Mostrar_Servidas
    {
      get => this._bMostrar_Servidas;
      set
      {
        // No user option applies here, so the value goes straight to the column.
        this._bMostrar_Servidas = value;
        this._Visible(NomColsArtDocCompra.Servidas, value);
      }
    }

    public bool _Mostrar_Cajaser
    {
      get => this._lMostrar_Cajaserv;
      set
      {
        this._lMostrar_Cajaserv = value;
        this._Visible(NomColsArtDocCompra.Cajaserv, value);
      }
    }

        [Category("Varios_Apariencia")]
        [DefaultValue(true)]
        [Description("Aplicar estilos visuales al control.")]
        [DisplayName("Aplicar estilos")]
        public bool _AplicarEstilos
        {
            get => _lAplicarEstilos;
            set
            {
                _lAplicarEstilos = value;
                // Assigns to _Grid on every set, so _Grid must already exist when this property is
                // set.
                _Grid._AplicarEstilos = _lAplicarEstilos;
            }
        }

    protected override void Dispose(bool disposing)
    {
           // Repeated Dispose calls return here, so the buttons are not disposed twice.
           if (this.disposed)
            return;
        if (disposing)
        {
            this.Cancelar_Eventos();
            this._oLineasCompra?.Clear();
            this._oLineasCompra = null;
            // Clears the document reference on the browse buttons before they are disposed, so
            // they no longer point at the document.
            if (_btBrowArticulo != null) _btBrowArticulo._Documento = null;
            if (_btBrowTalla != null) _btBrowTalla._Documento = null;
            if (_btBrowColor != null) _btBrowColor._Documento = null;
            if (_btBrowCliente != null) _btBrowCliente._Documento = null;
            FUNCTIONS._DisposeControl(this._obtNumerosTactiles);
            this._obtNumerosTactiles = null;
            FUNCTIONS._DisposeControl(this._btBrowArticulo);
            this._btBrowArticulo = null;
            FUNCTIONS._DisposeControl(this._btBrowTalla);
            this._btBrowTalla = null;
            FUNCTIONS._DisposeControl(this._btBrowColor);
            this._btBrowColor = null;
            FUNCTIONS._DisposeControl(this._btBrowCliente);
            this._btBrowCliente = null;
            FUNCTIONS._DisposeControl(this._btManteArticulo);
            this._btManteArticulo = null;
            FUNCTIONS._DisposeControl(this._btManteTalla);
            this._btManteTalla = null;
            FUNCTIONS._DisposeControl(this._btManteColor);
            this._btManteColor = null;
            FUNCTIONS._DisposeControl(this._btManteClientes);
            this._btManteClientes = null;
            FUNCTIONS._DisposeControl(this._btManteCompraSeries);
            this._btManteCompraSeries = null; 
            if (this.components != null)
                this.components.Dispose();
        }
        // Set even when disposing is false, before the base class runs its own disposal.
        this.disposed = true;
        base.Dispose(disposing);
    }

    private void Cancelar_Eventos()
    {
    }

    private void Suscripcion_Eventos() => this.Cancelar_Eventos();

    private void _Events_DocCompra__Event_Metode_Finalitzat(
      MetodoFinalizado teMetodo,
      ewCampo toewCampo)
    {
      switch (teMetodo)
      {
        case MetodoFinalizado._AddLinea:
            // Nothing is displayed yet, so there is no view to move.
            if (_Grid.FirstDisplayedCell == null) return;
            // Leaves the view alone while the user has an uncommitted edit, so scrolling does not
            // disturb it.
            if (_Grid.IsCurrentCellInEditMode && _Grid.IsCurrentCellDirty) return;
            // Makes the last row the first displayed one, at the column returned by
            // _ProperaColumnaVisible(null).
            _Grid.FirstDisplayedCell = _Grid.Rows[_Grid.Rows.Count - 1].Cells[_ProperaColumnaVisible(null).Index];
          break;
      }
    }
  }
}
