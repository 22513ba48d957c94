/*
 * Keeps a record's non-subject breakdown both as the serialized text of the tbnosuje column and as
 * a BindingList of ExencionesSII lines. _Load reads the text from a data row and decodes it into
 * the list. _Save encodes the current list back into _NoSujeta, so list edits show up in the text
 * only after _Save. Both directions use the same table layout of tipoiva, causa and base columns.
 */
using brinoria.contabilidad;
using brinoria.functions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;

namespace gardenix.factucert.Negocio.Clases
{
    public class DatosNoSujeta
    {
        private string _cNoSujeta = "";
        public string _NoSujeta
        {
            get
            {
                return _cNoSujeta; }
            set
            {
                _cNoSujeta = value; }
        }

        private BindingList<brinoria.interficies.IExencionesSII> _oDesgloseNoSujetas;
        /// <summary>
        /// The getter creates an empty list on first read, so it never returns null. If the setter
        /// stores null, the next read replaces it with a new empty list.
        /// </summary>
        public BindingList<brinoria.interficies.IExencionesSII> _DesgloseNoSujetas
        {
            get
            {
                if (_oDesgloseNoSujetas == null)
                {
                    _oDesgloseNoSujetas = new BindingList<brinoria.interficies.IExencionesSII>();
                }
                return _oDesgloseNoSujetas;
            }
            set { _oDesgloseNoSujetas = value; }
        }

        public DatosNoSujeta()
        {
        }

        /// <summary>
        /// Gives a fresh list. Null or blank text yields no lines; otherwise every row of the
        /// decoded table becomes one ExencionesSII line, with base parsed under the invariant
        /// culture.
        /// </summary>
        private BindingList<brinoria.interficies.IExencionesSII> DeserializeDesgloseExenciones(string tcNoSujeta)
        {
            BindingList<brinoria.interficies.IExencionesSII> loNoSujetas = new BindingList<brinoria.interficies.IExencionesSII>();

            if (!string.IsNullOrWhiteSpace(tcNoSujeta))
            {
                DataTable loTable = FUNCTIONS.DeserializeStringToTable(tcNoSujeta);
                foreach (DataRow ldRw in loTable.Rows)
                {
                    ExencionesSII loNoSujeta = new ExencionesSII();
                    loNoSujeta._TipoIva = Convert.ToString(ldRw["tipoiva"]);
                    loNoSujeta._Causa = Convert.ToInt16(ldRw["causa"]);
                    loNoSujeta._Base = Convert.ToDecimal(ldRw["base"], CultureInfo.InvariantCulture);
                    loNoSujetas.Add(loNoSujeta);
                }
            }

            return loNoSujetas;
        }

        private string SerializeDesgloseExenciones(BindingList<brinoria.interficies.IExencionesSII> toNoSujetas)
        {
            string lcReturn = "";
            // With no lines the result stays the empty string, which decodes back to an empty list
            // on the next load.
            if (toNoSujetas.Count > 0)
            {
                DataTable loNoSujetas = new DataTable();
                loNoSujetas.Columns.Add("tipoiva", typeof(string));
                loNoSujetas.Columns.Add("causa", typeof(int));
                loNoSujetas.Columns.Add("base", typeof(decimal));

                // The loop casts every item to ExencionesSII, so each element of the list must be
                // of that concrete type.
                foreach (ExencionesSII loNoSujeta in toNoSujetas)
                {
                    DataRow ldRw = loNoSujetas.NewRow();
                    ldRw["tipoiva"] = loNoSujeta._TipoIva;
                    ldRw["causa"] = loNoSujeta._Causa;
                    ldRw["base"] = loNoSujeta._Base;
                    loNoSujetas.Rows.Add(ldRw);
                }

                lcReturn = FUNCTIONS.SerializeTableToString(loNoSujetas);
            }

            return lcReturn;
        }

        protected internal bool _Load(DataRow toDatos)
        {
            // Convert.ToString turns a DBNull column into an empty string, which decodes to an
            // empty list.
            _cNoSujeta = Convert.ToString(toDatos["tbnosuje"]);
            _oDesgloseNoSujetas = DeserializeDesgloseExenciones(_cNoSujeta);

            return true;
        }

        protected internal void _DescargarDatos()
        {
            _cNoSujeta = "";
            // Empties the list object in place. Any other holder of the same list, such as an
            // instance that received it through _Clonar, sees it emptied too.
            _oDesgloseNoSujetas.Clear();
        }

        /// <summary>
        /// On each call, builds a new two-row table with an integer codigo column and a text nombre
        /// column from the fixed code/description pairs.
        /// </summary>
        public DataTable _CausasNoSujecion()
        {
            Dictionary<int, string> loCausas = new Dictionary<int, string>();

            loCausas.Add(1, "No sujeción por artículo 7,14, otros");
            loCausas.Add(2, "No sujeción por reglas de localización");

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

        public void _Clonar(DatosNoSujeta toDatosNoSujeta)
        {
            if (toDatosNoSujeta == null) return;

            _cNoSujeta = toDatosNoSujeta._NoSujeta;
            // The source's list object itself is assigned, not copied, so both instances then
            // share one list. Reading _DesgloseNoSujetas makes sure the source has a list to
            // share.
            _oDesgloseNoSujetas = toDatosNoSujeta._DesgloseNoSujetas;
        }

        public bool _Save()
        {
            _cNoSujeta = SerializeDesgloseExenciones(_DesgloseNoSujetas);
            return true;
        }
    }
}
