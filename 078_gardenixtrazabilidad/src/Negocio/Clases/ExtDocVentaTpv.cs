/*
 * Extends TPV sales document lines with an editable "Objeto de tratamiento" text column stored in
 * LOTES D_ALBVEN2. Rows are keyed by company, number, letter and line, and limited to the current
 * year. The line class holds the year and the text, and setting the text saves the line at once.
 * Grid events keep the column read-only on lines without an article.
 */
namespace gardenix.trazabilidad.Negocio.Clases
{
    using brinoria.db;
    using brinoria.docventatpv;
    using brinoria.ewbase;
    using brinoria.@global;
    using brinoria.interficies;
    using brinoria.objetos.UserControls;
    using System.Windows.Forms;

    public class ExtDocVentaTpv : _ExtensionDocVentaDocumento
    {
        /// <summary>
        /// Read once when the object is built; both the year filter and the line's year use this
        /// value.
        /// </summary>
        private string _cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
        public string _Fito { get; set; } = string.Empty;
        public ExtDocVentaTpv()
        {
            this._DataBase = "LOTES";
            this._Tabla = "D_ALBVEN2";
            this._CampoEmpresa = "Empresa";
            this._CampoNumero = "Numero";
            this._CampoLetra = "Letra";
            this._CampoLinea = "Linia";
            // Records of other years with the same key are ignored.
            this._Condicion = "Ejercicio = " + DB.SQLString(_cEjercicio); //obliga a que mire el ejercicio actual
            this._TipoUpdate = TiposUpdate.Update;

            this._AddPropiedad("_Ejercicio", "Ejercicio");

            {
                // The column accepts up to 80 characters.
                var withBlock = this._AddPropiedad("_Fito", "Fito");
                withBlock._ColumnaGrid = new DefColumna();
                withBlock._ColumnaGrid._Header = "Objeto de tratamiento";
                withBlock._ColumnaGrid._NoPararEnColumna = false;
                withBlock._ColumnaGrid._ReadOnly = false;
                withBlock._ColumnaGrid._TipoColumna = _TiposColumnaGrid.Texto;
                withBlock._ColumnaGrid._MaxInputLength = 80;
                withBlock._ColumnaGrid._Visible = true;
            }

            // Line extension objects are created from this nested type.
            this._ExtensionDocsDocumentoLineaType = typeof(Extension_Lin_AV);

        }
        /// <summary>
        /// The handlers are attached after the base binding.
        /// </summary>
        public override void _Mantegrid_Vinculado()
        {
            base._Mantegrid_Vinculado();
            _Mantegrid._RowChange += _Mantegrid__RowChange;
            _Mantegrid._ColChange += _Mantegrid__ColChange;            
        }

        private void _Mantegrid__ColChange(DataGridViewCell tdgvCurrentCel)
        {

            FitoReadOnly(tdgvCurrentCel.OwningRow);
        }

        private void _Mantegrid__RowChange(DataGridViewRow tdgvCurrentRow)
        {

            FitoReadOnly(tdgvCurrentRow);
        }

        private void FitoReadOnly(DataGridViewRow tdgvCurrentRow)
        {
            // The bound item must be an obveVanLinTPV, or the cast throws.
            obveVanLinTPV oLin = (obveVanLinTPV)tdgvCurrentRow.DataBoundItem;

            // A blank article makes the column read-only; the check runs on every row change and
            // column change.
            _Grid.Columns["_Fito"].ReadOnly = (string.IsNullOrWhiteSpace(oLin._Articulo));

        }

        public class Extension_Lin_AV : _ExtensionDocVentaDocumentoLinea
        {
            private string _cEjercicio = EW_GLOBAL._GetVariable("wc_any").ToString();
            private string _cFito = string.Empty;
            public Extension_Lin_AV()
            {
            }
            public string _Ejercicio
            {
                get { return _cEjercicio; }
                set { _SetValue(ref _cEjercicio, value, nameof(_Ejercicio)); }
            }
            public string _Fito
            {
                get { return _cFito; }
                set 
                { 
                    // Every assignment stores the value and then saves at once.
                    _SetValue(ref _cFito, value, nameof(_Fito));
                    _Save();
                }
            }
        }
    }
}
