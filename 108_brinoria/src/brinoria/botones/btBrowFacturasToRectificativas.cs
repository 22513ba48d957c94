/*
 * Lists invoices for choosing which one a rectification refers to, on top of btBrowFacturasSII.
 * The constructor appends an empty clave column to the query and makes it the hidden key. Whenever
 * the custom table is built or assigned, _CreateClave fills clave for each row. It then drops the
 * rows of the invoice held in _Factura for the current exercise. Setting _Factura drops those rows
 * at once. The click hook adds a selected column before preselected values are first handled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using Diccionarios = brinoria.@global.Diccionarios;
namespace brinoria.botones;

public class btBrowFacturasToRectificativas : btBrowFacturasSII
{
    private string _cFactura;

    private DataTable _oDataTablePersonalizado;

    private ewMascara _oMascara = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_total);
    /// <summary>
    /// Read once when the object is built. Later changes to wc_any don't affect which rows
    /// _RemoveFactura drops.
    /// </summary>
    private int _nEjercicio = Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any"));

    public string _Factura
    {
        get
        {
            return _cFactura;
        }
        set
        {
            _cFactura = value;
            // Reading _DatatablePersonalizado here may first build the table, and building applies
            // this same removal.
            _RemoveFactura(_DatatablePersonalizado, value);
        }
    }

    public override DataTable _DatatablePersonalizado
    {
        get
        {
            // The table is built lazily, and only when both query settings are non-blank.
            // Otherwise the getter returns whatever is stored, which may be null.
            if (_oDataTablePersonalizado == null || _oDataTablePersonalizado.Columns.Count == 0)
            {
                if (!string.IsNullOrWhiteSpace(_TablaConsulta) && !string.IsNullOrWhiteSpace(_CuentaConsulta))
                {
                    DatatablePersonalizado(false);
                    _oDataTablePersonalizado = _CreateClave(base._DatatablePersonalizado);
                }
            }
            return _oDataTablePersonalizado;
        }
        set
        {
            // Assigned tables get the key column and removal before being passed to the base, so
            // both hold the same object.
            _oDataTablePersonalizado = _CreateClave(value);
            base._DatatablePersonalizado = _oDataTablePersonalizado;
        }
    }

    public btBrowFacturasToRectificativas()
    {
        // The empty literal only reserves the column in the query. Its real value is computed per
        // row by _CreateClave.
        _Campos += ", '' as clave";
        _Clave = "clave";
        _Campos_No_Visibles = "clave";
        _Click_Before += BtBrowFacturasToRectificativas__Click_Before;
    }

    private DataTable _CreateClave(DataTable toDataTable)
    {
        // The Contains check makes this run once per table. A second pass would rebuild keys and
        // repeat the removal.
        if (toDataTable != null && toDataTable.Columns.Count > 0 && !toDataTable.Columns.Contains("clave"))
        {
            toDataTable.Columns.Add("clave");
            toDataTable.Rows.Cast<DataRow>().ToList().ForEach(delegate(DataRow f)
            {
                // Trailing spaces are trimmed so _RemoveFactura's exact string comparison with
                // _Factura can match.
                f["factura"] = Convert.ToString(f["factura"]).TrimEnd();
                // Concatenates exercise, invoice, both dates and the three amounts, formatted with
                // the total mask, with no separators. This gives each row a composite text key.
                f["clave"] = Convert.ToString(f["ejercicio"]) + Convert.ToString(f["factura"]) + Convert.ToString(f["fecha"]) + Convert.ToString(f["fechaoper"]) + _oMascara.StringFormatNet(Convert.ToDecimal(f["bimpo"])) + _oMascara.StringFormatNet(Convert.ToDecimal(f["iva"])) + _oMascara.StringFormatNet(Convert.ToDecimal(f["recargo"]));
            });
            _RemoveFactura(toDataTable, _Factura);
        }
        return toDataTable;
    }

    private void _RemoveFactura(DataTable toDataTable, string tcFactura)
    {
        // A null table or empty invoice removes nothing. Matches are copied to a list first, so
        // rows aren't removed while the table is being enumerated.
        if (toDataTable != null && !string.IsNullOrEmpty(tcFactura))
        {
            (from f in toDataTable.AsEnumerable()
                where Convert.ToString(f["factura"]) == tcFactura && Convert.ToInt32(f["ejercicio"]) == _nEjercicio
                select f).ToList().ForEach(delegate(DataRow f)
            {
                toDataTable.Rows.Remove(f);
            });
        }
    }

    private void BtBrowFacturasToRectificativas__Click_Before(ref bool tlOk)
    {
        // Runs only the first time that preselected values exist and no code list is set. The
        // selected column is added once and _GestionarValoresPreseleccionados is raised, so later
        // clicks skip this block.
        if (!_GestionarValoresPreseleccionados && _ValoresPreseleccionados.Count > 0 && _Codigo_List == null)
        {
            if (!_DatatablePersonalizado.Columns.Contains("selected"))
            {
                _DatatablePersonalizado.Columns.Add("selected", typeof(bool));
            }
            _GestionarValoresPreseleccionados = true;
            _ValoresPreseleccionados = _ValoresPreseleccionados;
        }
    }
}
