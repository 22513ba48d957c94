/*
 * Handles the freight ("portes") part of a purchase document: checking for a stored freight
 * record, choosing its VAT type and tracking changes. ExisteRegistroPortes queries the portesc
 * table for the current company, delivery note number and supplier. Revisar_Campo_TipoIva and
 * Iva_Portes choose a VAT code from the supplier type or from configuration. InsertUpdateLinea
 * compares a reflection snapshot from DiccionarioLinea with the previous snapshot held in
 * _dicLineaCopia to decide whether an update is needed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using System.Windows.Forms;
using System.Data;
using Microsoft.VisualBasic;
using brinoria.interficies;
using brinoria.@global;
using brinoria.enumerations;
using brinoria.formul;
using brinoria.docsven;
using brinoria.docscompra.Forms;

namespace brinoria.docscompra
{
    public partial class ewPortesCompra : IPortes
    {
		/// <summary>
		/// Returns whether the query ran, not whether a row exists; tlUpdate carries existence and
		/// is true only when the query succeeded and found at least one row.
		/// </summary>
		private bool ExisteRegistroPortes(string tcNumero, ref bool tlUpdate)
        {
            bool llSuccess;
            DataTable lcCursor = new DataTable();
            llSuccess = DB.SQLExec("select empresa, albaran, proveedor from " + DB.SQLDatabase(EjercicioDB, "portesc") + " where empresa = " + DB.SQLString(_cEmpresa) + " and albaran = " + DB.SQLString(tcNumero) + " and proveedor = " + DB.SQLString(_oProveedor?._Codigo), ref lcCursor, 0, false);
            tlUpdate = llSuccess && lcCursor.Rows.Count > 0;
            if (llSuccess) FUNCTIONS._DisposeDatatable(lcCursor);
            return llSuccess;
        }

        private string Revisar_Campo_TipoIva()
        {
            string lcIva = _cTipo_Iva;
            string lSqlDev = "";
            // A blank VAT type or supplier code yields "" rather than the current VAT type.
            if (String.IsNullOrWhiteSpace(_cTipo_Iva) || String.IsNullOrWhiteSpace(_oProveedor?._Codigo)) return "";
            if (_oProveedor?._TipoProveedor == Proveedor.TipoProveedor.Comunitario)
            {
                // Community suppliers use the iva_cee code mapped to this VAT type in
                // GESTION.tipo_iva; a blank mapping keeps the original code.
                lSqlDev = Convert.ToString(DB.SQLValor("tipo_iva", "codigo", _cTipo_Iva, "iva_cee", "GESTION"));
                lcIva = String.IsNullOrWhiteSpace(lSqlDev) ? lcIva : lSqlDev;
            }
            return lcIva;
        }

        private string Iva_Portes(string tcProveedor = "")
        {
            string lcTipoIvaPortes = string.Empty;
            DataTable lcCursor = new DataTable();
            bool llRecEqui = false;
            if (!_llTorbetro)
            {
                // National suppliers take the global wc_ivaportesc setting, and other suppliers
                // take their own VAT type.
                if (_oProveedor?._TipoProveedor == Proveedor.TipoProveedor.Nacional)
                    lcTipoIvaPortes = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_ivaportesc"));
                else
                    lcTipoIvaPortes = _oProveedor?._TipoIVA;
            }
            else
            {
                // The freight VAT group comes from the company's tpv configerp option
                // GrupoIVA_Portes; with no row the result stays empty.
                DB.SQLExec("select valor from " + DB.SQLDatabase("tpv", "configerp") + " where empresa=" + DB.SQLString(_Empresa) + " and opcion=" + DB.SQLString("GrupoIVA_Portes"), ref lcCursor, 0, false);
                int lnGruporIva = 0;
                if (lcCursor.Rows.Count > 0)
                {
                    try
                    {
                        lnGruporIva = Convert.ToInt32(lcCursor.Rows[0]["valor"]);
                    }
                    catch (Exception)
                    {
                        // A value that does not convert to an integer falls back to group 0.
                        lnGruporIva = 0;
                    }
                    llRecEqui = _oProveedor._Recargo;
                    DataTable lcCursor2 = new DataTable();
                    // The first tipo_iva code in the group is taken; suppliers with equivalence
                    // surcharge need recarg != 0, and others need recarg = 0.
                    DB.SQLExec("select codigo from " + DB.SQLDatabase(EjercicioDB, "tipo_iva") + " where grupoiva=" + DB.SQLString(lnGruporIva) + " and " + (llRecEqui ? "recarg!=0" : "recarg=0"), ref lcCursor2, 0, false);
                    if (lcCursor2.Rows.Count > 0)
                        lcTipoIvaPortes = Convert.ToString(lcCursor2.Rows[0]["codigo"]);
                }
            }
            return lcTipoIvaPortes;
        }

        private void InsertUpdateLinea()
        {

            var oActual = DiccionarioLinea();
            if (_dicLineaCopia != null)
            {
                // Both snapshots are sorted by key, so dictionary order does not affect the
                // result; any differing property value forces Update.
                if (!_dicLineaCopia.OrderBy(k=>k.Key).SequenceEqual(oActual.OrderBy(k => k.Key)))
				{
					_eInsertUpdate = eTipoActualizacionDocumento.Update;
				}
				else
				{
					_eInsertUpdate = eTipoActualizacionDocumento.Nothing;
				}
			}
			else
			{
				// With no earlier snapshot, the first call always marks the line for Update.
				_eInsertUpdate = eTipoActualizacionDocumento.Update;
			}
			_dicLineaCopia = null;
			// The current state becomes the baseline for the next comparison.
			_dicLineaCopia = oActual;

		}

		private Dictionary<string, object> DiccionarioLinea()
		{
			List<string> lstName = new List<string> { "_DocCompraRef", "_Mensaje_Error", "_Error", "_TablaPortes" };
			// Keys are public instance property names that start with "_", minus the four excluded
			// ones; values are read at call time.
			return GetType().GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance).Where(prop => !string.IsNullOrWhiteSpace(prop.Name) && prop.Name.Substring(0, 1) == "_" && !lstName.Contains(prop.Name)).ToDictionary(prop => prop.Name, prop => prop.GetValue(this, null));
		}

	}
}
