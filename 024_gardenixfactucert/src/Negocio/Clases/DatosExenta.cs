/*
 * Holds a record's exempt-operation breakdown in two forms: the serialized text of the tbexenta
 * column, and an editable BindingList of exemption lines. _Load reads the text from a data row and
 * rebuilds the list from it. _Save turns the list back into the text, so list edits reach _Exenta
 * only after _Save runs. _Clonar copies another instance's text and list, and _DescargarDatos
 * empties both.
 */
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Data;
using brinoria.functions;
using brinoria.ewbase;
using brinoria.botones;
using brinoria.contabilidad;
using System.Globalization;

namespace gardenix.factucert.Negocio.Clases
{
    public class DatosExenta
    {
        private string _cExenta = "";
        public string _Exenta { get { return _cExenta; } set { _cExenta = value; } }

        private BindingList<IExencionesSII> _oDesgloseExenciones;
        /// <summary>
        /// The getter creates an empty list on first read, so it never returns null. The setter can
        /// still store null, and the next read replaces that with a new empty list.
        /// </summary>
        public BindingList<IExencionesSII> _DesgloseExenciones
        {
            get
            {
                if (_oDesgloseExenciones == null)
                {
                    _oDesgloseExenciones = new BindingList<IExencionesSII>();
                }
                return _oDesgloseExenciones;
            }
            set { _oDesgloseExenciones = value; }
        }
        public DatosExenta()
        {
        }

        /// <summary>
        /// Returns a new list that is empty when the text is null, empty or whitespace. Otherwise
        /// each row of the table decoded by FUNCTIONS.DeserializeStringToTable becomes one
        /// ExencionesSII, built from its tipoiva, causa and base columns.
        /// </summary>
        private BindingList<IExencionesSII> DeserializeDesgloseExenciones(string tcExenta)
        {
            BindingList<IExencionesSII> loExenciones = new BindingList<IExencionesSII>();

            if (!string.IsNullOrWhiteSpace(tcExenta))
            {
                DataTable loTable = FUNCTIONS.DeserializeStringToTable(tcExenta);
                foreach (DataRow ldRw in loTable.Rows)
                {
                    ExencionesSII loExencion = new ExencionesSII();
                    loExencion._TipoIva = Convert.ToString(ldRw["tipoiva"]);
                    loExencion._Causa = Convert.ToInt16(ldRw["causa"]);
                    // Base is parsed with the invariant culture, so a text value such as "12.50"
                    // reads as 12.5 whatever the machine's regional settings are.
                    loExencion._Base = Convert.ToDecimal(ldRw["base"], CultureInfo.InvariantCulture);
                    loExenciones.Add(loExencion);
                }
            }

            return loExenciones;
        }

        private string SerializeDesgloseExenciones(BindingList<IExencionesSII> toExenciones)
        {
            // An empty list serializes to an empty string, which DeserializeDesgloseExenciones
            // turns back into an empty list.
            if (toExenciones.Count <= 0) return "";
            DataTable loExenciones = new DataTable();
            loExenciones.Columns.Add("tipoiva", typeof(string));
            loExenciones.Columns.Add("causa", typeof(int));
            loExenciones.Columns.Add("base", typeof(decimal));

            // The loop casts every item to ExencionesSII, so each element of the list must be of
            // that concrete type.
            foreach (ExencionesSII loExencion in toExenciones)
            {
                DataRow ldRw = loExenciones.NewRow();
                ldRw["tipoiva"] = loExencion._TipoIva;
                ldRw["causa"] = loExencion._Causa;
                ldRw["base"] = loExencion._Base;
                loExenciones.Rows.Add(ldRw);
            }

            return FUNCTIONS.SerializeTableToString(loExenciones);
        }

        protected internal bool _Load(DataRow toDatos)
        {
            // Convert.ToString turns a DBNull column into an empty string, which gives an empty
            // breakdown.
            _cExenta = Convert.ToString(toDatos["tbexenta"]);
            _oDesgloseExenciones = DeserializeDesgloseExenciones(_cExenta);

            return true;
        }

        protected internal void _DescargarDatos()
        {
            _cExenta = "";
            // Clears this instance's list in place.
            _DesgloseExenciones.Clear();
        }

        /// <summary>
        /// On each call, builds a new two-row table with an integer codigo column and a text nombre
        /// column from the fixed code/description pairs.
        /// </summary>
        public DataTable _CausasExencion()
        {
            Dictionary<int, string> loCausas = new Dictionary<int, string>();

            loCausas.Add(1, "E1-Art.20. Exenciones en operaciones interiores");
            loCausas.Add(7, "E6-Exenciones por otros");

            DataTable ldTable = new DataTable();
            ldTable.Columns.Add("codigo", typeof(int));
            ldTable.Columns.Add("nombre", typeof(string));

            foreach (KeyValuePair<int, string> lcCausa in loCausas)
            {
                DataRow ldRw = ldTable.NewRow();
                ldRw["codigo"] = lcCausa.Key;
                ldRw["nombre"] = lcCausa.Value;
                ldTable.Rows.Add(ldRw);
            }

            return ldTable;
        }

        public void _Clonar(DatosExenta toDatosExenta)
        {
            if (toDatosExenta == null) return;

            _cExenta = toDatosExenta._Exenta;
            // The list is copied, so adding, removing or clearing items in one instance does not affect the other.
            _oDesgloseExenciones = new BindingList<IExencionesSII>(toDatosExenta._DesgloseExenciones.ToList());
        }

        /// <summary>
        /// Always returns true; it only refreshes _Exenta from the current list.
        /// </summary>
        public bool _Save()
        {
            _cExenta = SerializeDesgloseExenciones(_DesgloseExenciones);
            return true;
        }
    }
}
