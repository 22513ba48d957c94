/*
 * Supplies the property grid with listing names from the common "listados" table, type 1, merged
 * with addon listings and sorted by name.
 */
using brinoria.objetos.Widgets;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using CallaBex.S50.Addons;
using System.Data;
using brinoria.interficies;
using brinoria.ewbase.DataAccess;
using brinoria.functions;
using brinoria.db;
using System.Linq;

namespace brinoria.objetos
{
    public class cmb_ListNames : cmb_List
    {
        /// <summary>
        /// False lets the grid accept names typed outside the list.
        /// </summary>
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            return false;
        }

        public override List<string> _CargarDatos(ITypeDescriptorContext context, IBaseDA dataAccess)
        {
            // The given data access is kept for the query before delegating; otherwise a default
            // BaseDA is created on first use.
            this._dataAccess = dataAccess;
            return _CargarDatos(context);
        }

        public override List<string> _CargarDatos(ITypeDescriptorContext context)
        {
            if (this._dataAccess == null)
                this._dataAccess = new BaseDA();

            // Without an instance and property descriptor the base loader answers. A failed or
            // empty query gives an empty list.
            if (context != null && context.Instance != null && context.PropertyDescriptor != null)
            {
                string sqlvalues = string.Empty;
                sqlvalues = "Select nombre from " + this._dataAccess.SQLDatabase("COMUNES", "listados") + " WHERE TIPO = 1";
                DataTable originaltable = new DataTable();
                DataTable wo_addonTable = new DataTable();
                if (this._dataAccess.SQLExec(sqlvalues, ref originaltable, 0, false) && originaltable.Rows.Count > 0)
                {
                    // Addon listings of type 1 are merged before sorting, so they sort with the
                    // rest. Names are trimmed at the end because stored values may be
                    // space-padded.
                    AddonsController.Instance.Commands.MergeListados(wo_addonTable, originaltable, 1, this._dataAccess);
                    var dataView = originaltable.DefaultView;
                    dataView.Sort = "nombre asc";
                    originaltable = dataView.ToTable();

                    string[] strings = new string[originaltable.Rows.Count];

                    for (int t = 0; t < originaltable.Rows.Count; t++)
                    {
                        strings[t] = Convert.ToString(originaltable.Rows[t]["nombre"]).TrimEnd();
                    }

                    return new List<string>(strings);
                }
                else
                    return new List<string>();
            }
            return base._CargarDatos(context);
        }
    }
}
