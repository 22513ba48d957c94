/*
 * Lets document-extension add-ons approve or change the client series of a sales document header,
 * and supplies a default price tariff from the current cash register. Both series hooks walk the
 * owning document's add-ons in order, mark each as running before the action, and pass one series
 * string by reference, so each add-on sees the change made by the one before it.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Windows.Forms;
using brinoria.db;
using brinoria.interficies;
using brinoria.reports;
using brinoria.@global;
using System.Data.Common;
using Newtonsoft.Json;
using static brinoria.docsven.Docsven;
using System.Collections.Concurrent;
using Microsoft.CSharp;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using brinoria.ewbase;
namespace brinoria.docsven
{
  public partial class Docsven
  {
    public partial class obveVanCab : IDocVentaCab, ISageReportsFilterProvider, INotifyPropertyChanged, IGetPropiedades
    {
      /// <summary>
      /// The first add-on that returns false vetoes the series at once, and the add-ons after it
      /// are skipped. An empty add-on list yields true.
      /// </summary>
      protected internal bool _Addons_SerieCliente(ref string tcSerieCliente)
      {
        if (_oDocVentaRef._Addons.Count > 0)
        {
          foreach (KeyValuePair<string, object> item in _oDocVentaRef._Addons)
          {
            try
            {
              _ExtensionDocVentaDocumento value = (_ExtensionDocVentaDocumento)item.Value;
              value._eBeforeAfter = TipoExecute.Before;
              if (!value._SerieCliente(ref tcSerieCliente))
              {
                return false;
              }
            }
            catch (Exception ex)
            {
              // A failed cast or a throwing add-on is reported with its key and the hook name, and
              // then the loop goes on, so an exception does not act as a veto.
              _oDocVentaRef._Addons_Messagebox(item.Key, "SerieCliente", ex.Message);
            }
          }
        }
        return true;
      }

      /// <summary>
      /// Same veto-and-report chain as _Addons_SerieCliente, but it calls each add-on's
      /// _SerieClienteRectificativa hook instead.
      /// </summary>
      protected internal bool _Addons_SerieClienteRectificativa(ref string tcSerieCliente)
      {
        if (_oDocVentaRef._Addons.Count > 0)
        {
          foreach (KeyValuePair<string, object> item in _oDocVentaRef._Addons)
          {
            try
            {
              _ExtensionDocVentaDocumento value = (_ExtensionDocVentaDocumento)item.Value;
              value._eBeforeAfter = TipoExecute.Before;
              if (!value._SerieClienteRectificativa(ref tcSerieCliente))
              {
                return false;
              }
            }
            catch (Exception ex)
            {
              _oDocVentaRef._Addons_Messagebox(item.Key, "SerieClienteRectificativa", ex.Message);
            }
          }
        }
        return true;
      }

      public virtual string _Cargar_Tarifa_Documento()
      {
        string result = "";
        string text = Convert.ToString(EW_GLOBAL._GetVariable("wc_cajatpv"));
        // With no register code in the global variable, the method returns an empty string and
        // makes no query.
        if (!string.IsNullOrWhiteSpace(text))
        {
          // Reads the tarifa column of the cajas row whose codigo matches the register code.
          // Convert.ToString turns a null result into an empty string.
          result = Convert.ToString(DB.SQLValor("cajas", "codigo", text, "tarifa", "tpv"));
        }
        return result;
      }
    }
  }
}
