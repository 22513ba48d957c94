/*
 * Adds offline editing rules to the offers form. It hooks the form and its grid when constructed,
 * takes the offers service and a snapshot of the initial offer keys when the form is shown, and
 * unhooks everything when the form closes. As the user moves through the grid, each row's key is
 * checked against the service, and the whole grid is locked when that offer is read-only. On
 * accept, keys that were in the snapshot but are no longer in the form's list are checked in the
 * service's table and passed to its delete.
 */
#pragma warning disable

using brinoria;
using brinoria.functions;
using brinoria.objetos.UserControls;
using brinoria.@global;
using brinoria.interficies;
using brinoria.formul.Forms;
using brinoria.formul;
using brinoria.@global.DependencyInjection;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using brinoria.articulo.Clases;
using System.Collections.Generic;
using System.Linq;
using gardenix.offline.Negocio.Mantes;
using gardenix.offline.Negocio.Clases;
using brinoria.articulo.Forms;

namespace gardenix.offline.Visual.Forms
{
  public class ExtensionFrmOfertas : IDisposable
  {
    /// <summary>
    /// Null when the constructor receives any other form type; Dispose checks this to know that
    /// nothing was hooked.
    /// </summary>
    private readonly frmOfertas _oFormOfertas;

    /// <summary>
    /// Offers service, taken from the dependency injector in the Shown handler and null until then,
    /// so the cell and row handlers do nothing before the form is shown.
    /// </summary>
    private ManteExtArticuloOfertas ofertas;

    private OfflineConfig _offlineConfig = DependencyInjector.Instance.Retrieve<OfflineConfig>();

    private Mantegrid _gridOfertas = new Mantegrid();

    /// <summary>
    /// Keys that GestionarOfertasBorradas found removed and confirmed in the service's table;
    /// passed to _Delete on accept.
    /// </summary>
    private List<OfflineConfig.CamposFiltroExtendido> listaOfertasBorradas = new List<OfflineConfig.CamposFiltroExtendido>();

    /// <summary>
    /// Snapshot of articulo/cliente/linea keys taken on Shown, compared with the current list on
    /// accept.
    /// </summary>
    private List<OfflineConfig.CamposFiltroExtendido> listaOfertasIniciales = new List<OfflineConfig.CamposFiltroExtendido>();

    /// <summary>
    /// Makes the cell-click check run once; later checks come from row changes.
    /// </summary>
    private bool _esPrimeraVez = true;

    public ExtensionFrmOfertas(IFormBase _toFormBase)
    {
      // Only a frmOfertas gets hooked; for any other form the fields keep their defaults and
      // Dispose returns at once.
      if (_toFormBase is frmOfertas)
      {
        _oFormOfertas = (frmOfertas)_toFormBase;
        SubscripcionEventosInvalidate();
      }
    }

    public void Dispose()
    {
      if (_oFormOfertas == null) return;
      _oFormOfertas._Aceptar.Click -= _Aceptar_Click;
      if (_gridOfertas != null)
      {
        _gridOfertas._Row_Delete_Before -= GridOfertas__Row_Delete_Before;
        _gridOfertas._RowChange -= GridOfertas__RowChange;
        _gridOfertas._CellClick -= GridOfertas__CellClick;
        // Clearing the reference makes a second Dispose skip the grid detach, and repeating the
        // form-level removals below has no effect.
        _gridOfertas = null;
      }
      _oFormOfertas.Shown -= _oFormOfertas_Shown;
      _oFormOfertas.FormClosed -= _oFormOfertas_FormClosed;
    }

    private void SubscripcionEventosInvalidate()
    {
      // If no control named mantegrid1 exists, the grid events stay unhooked, and Dispose then
      // has none to detach.
      _gridOfertas = (Mantegrid)_oFormOfertas._FindControl("mantegrid1");
      if (_oFormOfertas._Aceptar != null)
      {
        _oFormOfertas._Aceptar.Click += _Aceptar_Click;
      }
      if (_gridOfertas != null)
      {
        _gridOfertas._Row_Delete_Before += GridOfertas__Row_Delete_Before;
        _gridOfertas._RowChange += GridOfertas__RowChange;
        _gridOfertas._CellClick += GridOfertas__CellClick;
      }
      _oFormOfertas.Shown += _oFormOfertas_Shown;
      _oFormOfertas.FormClosed += _oFormOfertas_FormClosed;
    }

    /// <summary>
    /// The clicked cell's row index is used directly as the index into the form's offers list, so
    /// grid rows and list entries must be in the same order. The year comes from global variable
    /// wc_any, and linea goes through SQLString while articulo and cliente are passed as they are.
    /// </summary>
    private void GridOfertas__CellClick(DataGridViewCell tdgvCurrentCel)
    {
      if (ofertas != null && _esPrimeraVez)
      {
        _esPrimeraVez = false;
        ofertas.SoloLecturaOffline(new Dictionary<string, string>
        {
          {
            "ejercicio",
            EW_GLOBAL._GetVariable("wc_any").ToString()
          },
          {
            "articulo",
            _oFormOfertas._Ofertas._Ofertas[tdgvCurrentCel.RowIndex]._Articulo
          },
          {
            "cliente",
            _oFormOfertas._Ofertas._Ofertas[tdgvCurrentCel.RowIndex]._Cliente
          },
          {
            "linea",
            _offlineConfig.SQLString(_oFormOfertas._Ofertas._Ofertas[tdgvCurrentCel.RowIndex]._Linea)
          }
        });
        // ReadOnly is set on the whole grid, not the cell, and set back to editable otherwise, so
        // the latest check decides.
        if (ofertas._bSoloLectura)
        {
          FUNCTIONS._MessageBox("No se puede modificar, esta oferta se ha enviado o recibido.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
          tdgvCurrentCel.DataGridView.ReadOnly = true;
        }
        else
        {
          tdgvCurrentCel.DataGridView.ReadOnly = false;
        }
      }
    }

    /// <summary>
    /// Repeats the cell-click check for each new current row, with no first-time limit; a null row
    /// is ignored.
    /// </summary>
    private void GridOfertas__RowChange(DataGridViewRow tdgvCurrentRow)
    {
      if (tdgvCurrentRow != null && ofertas != null)
      {
        ofertas.SoloLecturaOffline(new Dictionary<string, string>
        {
          {
            "ejercicio",
            EW_GLOBAL._GetVariable("wc_any").ToString()
          },
          {
            "articulo",
            _oFormOfertas._Ofertas._Ofertas[tdgvCurrentRow.Index]._Articulo
          },
          {
            "cliente",
            _oFormOfertas._Ofertas._Ofertas[tdgvCurrentRow.Index]._Cliente
          },
          {
            "linea",
            _offlineConfig.SQLString(_oFormOfertas._Ofertas._Ofertas[tdgvCurrentRow.Index]._Linea)
          }
        });
        if (ofertas._bSoloLectura)
        {
          FUNCTIONS._MessageBox("No se puede modificar, esta oferta se ha enviado o recibido.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
          tdgvCurrentRow.DataGridView.ReadOnly = true;
        }
        else
        {
          tdgvCurrentRow.DataGridView.ReadOnly = false;
        }
      }
    }

    private void _Aceptar_Click(object sender, EventArgs e)
    {
      GestionarOfertasBorradas();
      ofertas._Delete(listaOfertasBorradas);
    }

    /// <summary>
    /// Cancels the delete by setting tlOk to false only when the service controls deletions and
    /// flags the offer read-only; that flag is whatever the last row or cell check left.
    /// </summary>
    private void GridOfertas__Row_Delete_Before(DataGridViewRow tdgvRowDelete, ref bool tlOk)
    {
      if (tdgvRowDelete != null && ofertas._ControlBorrados && ofertas._bSoloLectura)
      {
        FUNCTIONS._MessageBox("No se puede borrar, esta oferta se ha enviado o recibido.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
        tlOk = false;
      }
    }

    private void _oFormOfertas_Shown(object sender, EventArgs e)
    {
      ofertas = DependencyInjector.Instance.Retrieve<ManteExtArticuloOfertas>();
      // Clearing first keeps the snapshot from doubling if this handler runs again.
      listaOfertasIniciales.Clear();
      if (_oFormOfertas._Ofertas != null && _oFormOfertas._Ofertas._Ofertas != null)
      {
        foreach (ArticulosOfertas.Ofertas item in _oFormOfertas._Ofertas._Ofertas)
        {
          listaOfertasIniciales.Add(new OfflineConfig.CamposFiltroExtendido
          {
            campo1 = "articulo",
            valor1 = item._Articulo,
            campo2 = "cliente",
            valor2 = item._Cliente,
            campo3 = "linea",
            valor3 = item._Linea
          });
        }
      }
    }

    /// <summary>
    /// Builds the current keys in the same shape as the snapshot, then treats each snapshot key
    /// that Contains does not find as removed, using the key type's own equality. Example: snapshot
    /// A,B,C and current A,C leave B, which is recorded only if _RevisarTablaControl returns true
    /// for its articulo, cliente and linea. When the form's list is null, nothing is recorded.
    /// </summary>
    private void GestionarOfertasBorradas()
    {
      List<OfflineConfig.CamposFiltroExtendido> list = new List<OfflineConfig.CamposFiltroExtendido>();
      if (_oFormOfertas._Ofertas != null && _oFormOfertas._Ofertas._Ofertas != null)
      {
        foreach (ArticulosOfertas.Ofertas item in _oFormOfertas._Ofertas._Ofertas)
        {
          list.Add(new OfflineConfig.CamposFiltroExtendido
          {
            campo1 = "articulo",
            valor1 = item._Articulo,
            campo2 = "cliente",
            valor2 = item._Cliente,
            campo3 = "linea",
            valor3 = item._Linea
          });
        }
        Dictionary<string, string> dic = new Dictionary<string, string>();
        foreach (OfflineConfig.CamposFiltroExtendido listaOfertasInicial in listaOfertasIniciales)
        {
          if (list.Contains(listaOfertasInicial))
          {
            continue;
          }
          dic.Clear();
          // The lookup uses plain string values; linea is not passed through SQLString here,
          // unlike in the read-only checks.
          dic = new Dictionary<string, string>
          {
            {
              "articulo",
              Convert.ToString(listaOfertasInicial.valor1)
            },
            {
              "cliente",
              Convert.ToString(listaOfertasInicial.valor2)
            },
            {
              "linea",
              Convert.ToString(listaOfertasInicial.valor3)
            }
          };
          if (ofertas._RevisarTablaControl(ofertas.tablaExtendida, dic))
          {
            listaOfertasBorradas.Add(new OfflineConfig.CamposFiltroExtendido
            {
              campo1 = "articulo",
              valor1 = listaOfertasInicial.valor1,
              campo2 = "cliente",
              valor2 = listaOfertasInicial.valor2,
              campo3 = "linea",
              valor3 = listaOfertasInicial.valor3
            });
          }
        }
      }
    }

    private void _oFormOfertas_FormClosed(object sender, FormClosedEventArgs e)
    {
      // Closing the form detaches every handler hooked in the constructor.
      Dispose();
    }
  }
}
