/*
 * Extends the ticket browser so that each row carries a composite key column, clave, which is used
 * as the browser key. The SQL only reserves an empty clave column. The real key is written on the
 * client side whenever the custom DataTable is built or assigned. A click handler turns on
 * preselected-value handling just before the browser opens, when the conditions for it are met.
 */
using System;
using System.ComponentModel;
using brinoria.tpv;
using brinoria.botones;
using brinoria.objetos;
using brinoria.db;
using brinoria.ewbase;
using System.Data;
using System.Linq;
using brinoria.docsven;

namespace gardenix.factucert.Visual.UserControls
{
    public class btBrowMultiTickets : btBrowTickets
    {
        private ewMascara _oMascara = new ewMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.Articulos);
        private IContainer components;
        
        private DataTable _oDataTablePersonalizado;
        /// <summary>
        /// The getter builds the table lazily, only when a document is set and the cached table is
        /// missing or has no columns. Otherwise it returns the cached table, which may still be
        /// null.
        /// </summary>
        public override DataTable _DatatablePersonalizado
        {
            get
            {
                if (_oDataTablePersonalizado == null || _oDataTablePersonalizado.Columns.Count == 0)
                {
                    if(_Documento != null)
                    {
                        DatatablePersonalizado();
                        _oDataTablePersonalizado = _CreateClave(base._DatatablePersonalizado); 
                    }
                }
                return _oDataTablePersonalizado; }
            set
            {
                // Assigning a table adds the key column first, then passes that same table to the
                // base class, so both sides hold keyed rows.
                _oDataTablePersonalizado = _CreateClave(value);
                base._DatatablePersonalizado = _oDataTablePersonalizado;
            }
        }

        public btBrowMultiTickets() : base()
        {
            // An empty placeholder column makes clave exist in the query result, hidden from view,
            // so it can serve as _Clave before _CreateClave fills it.
            _Campos += ", '' as clave";
            _Clave = "clave";
            _Campos_No_Visibles = "clave";

            this._Click_Before += BtBrowMultiTickets__Click_Before;
        }

        private void BtBrowMultiTickets__Click_Before(ref bool tlOk)
        {
            // Preselected values are activated only when there are some, handling is not already
            // on, no code list is set, and the table has a "selected" column. Reading
            // _DatatablePersonalizado here may build the table.
            if (!_GestionarValoresPreseleccionados && _ValoresPreseleccionados.Count > 0 && _Codigo_List == null && _DatatablePersonalizado.Columns.Contains("selected"))
            {
                _GestionarValoresPreseleccionados = true;
                _ValoresPreseleccionados = _ValoresPreseleccionados;
            }
        }

        private DataTable _CreateClave(DataTable toDataTable)
        {
            // Nothing happens for a null table, a table with no columns, or a table that already
            // has clave, so calling this again leaves the table as it is. Every row must have
            // ejercicio, serie and numero columns.
            if (toDataTable != null && toDataTable.Columns.Count > 0 && !toDataTable.Columns.Contains("clave"))
            {
                toDataTable.Columns.Add("clave");
                toDataTable.Rows.Cast<DataRow>().ToList().ForEach(f =>
                {
                    // The key is the trimmed year, then the series, then the number, with no
                    // separator. For example, "24 ", "A" and 15 give "24A15".
                    f["clave"] = Convert.ToString(f["ejercicio"]).Trim() +
                    Convert.ToString(f["serie"]) +
                    Convert.ToString(f["numero"]);
                });
            }
            return toDataTable;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
