/*
 * Binds the form's footer to the current document. When asked, it sets up a percentage box from a
 * mask and binds it to the document's structural cost percentage. It also binds eight cost labels,
 * all formatted with the cost mask. The method can run many times: labels keep their binding while
 * the document object stays the same and only re-read it, and they are rebound once the document
 * has been swapped.
 */
using brinoria.ewbase;
using brinoria.formul;
using brinoria.@global;
using brinoria.txtbox;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace CallaBex.S50.Fabricacion.Visual.Forms
{
    public partial class frmAlbaranProduccion : FormBaseDocumento
    {
        #region Métodos privados

        /// <summary>
        /// Each call leaves every footer label bound to this.Documento and showing its present
        /// value, so it can follow any change of document or of its cost figures.
        /// </summary>
        private void bindingPie(bool tlPorcentaje = true)
        {
            // Passing false leaves the percentage box and its binding untouched; only the labels
            // are checked, rebound or refreshed.
            if (tlPorcentaje)
            {
                // The mask is fetched by its dictionary key; its decimal count and range limits
                // set up the box before any value arrives through the binding.
                ewMascara loMascara = new ewMascara(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_tpc));

                ewTxtCosteEstructura.ThousandsSeparator = false;
                ewTxtCosteEstructura.DecimalPlaces = loMascara._Num_Decimales;
                ewTxtCosteEstructura.Maximum = loMascara._Rango_Max;
                ewTxtCosteEstructura.Minimum = loMascara._Rango_Min;

                // Adding a second binding for "Value" would throw, so the old one is cleared. This
                // also points the box at the current document rather than a previous one.
                ewTxtCosteEstructura.DataBindings.Clear();
                // The true argument enables formatting, so the decimal is converted for display
                // and typed text is parsed back into _Porcentaje_Coste_Estructural.
                ewTxtCosteEstructura.DataBindings.Add("Value", this.Documento, "_Porcentaje_Coste_Estructural", true);
            }

            // A label still bound to another note (the form's document was replaced) is unbound
            // first, so it is bound to this one below.
            foreach (Control loEtiqueta in new Control[] { ewlabelUnitarioEstructuraValor, ewlabelUnitarioComponentesValor, ewlabelUnitarioPartesValor, ewlabelUnitarioCosteValor, ewlabelTotalEstructuraValor, ewlabelTotalComponentesValor, ewlabelTotalPartesValor, ewlabelTotalCosteValor })
                if (loEtiqueta.DataBindings["Text"] != null && !ReferenceEquals(loEtiqueta.DataBindings["Text"].DataSource, this.Documento))
                    loEtiqueta.DataBindings.Clear();

            // Each label is bound once per note. On later calls the existing binding is re-read so
            // the label shows the document's current cost without being rebound.
            if (ewlabelUnitarioEstructuraValor.DataBindings["Text"] == null)
                ewlabelUnitarioEstructuraValor.DataBindings.Add("Text", this.Documento, "_Coste_Unitario_Estructural", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelUnitarioEstructuraValor.DataBindings[0].ReadValue();

            // Each label passes _oMascaraCoste's format string and 0 as the binding's null value,
            // which is shown when the bound property holds DBNull.
            if (ewlabelUnitarioComponentesValor.DataBindings["Text"] == null)
                ewlabelUnitarioComponentesValor.DataBindings.Add("Text", this.Documento, "_Coste_Unitario_Componentes", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelUnitarioComponentesValor.DataBindings[0].ReadValue();

            if (ewlabelUnitarioPartesValor.DataBindings["Text"] == null)
                ewlabelUnitarioPartesValor.DataBindings.Add("Text", this.Documento, "_Coste_Unitario_Partes", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelUnitarioPartesValor.DataBindings[0].ReadValue();

            if (ewlabelUnitarioCosteValor.DataBindings["Text"] == null)
                ewlabelUnitarioCosteValor.DataBindings.Add("Text", this.Documento, "_Coste_Unitario", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelUnitarioCosteValor.DataBindings[0].ReadValue();

            if (ewlabelTotalEstructuraValor.DataBindings["Text"] == null)
                ewlabelTotalEstructuraValor.DataBindings.Add("Text", this.Documento, "_Total_Coste_Estructural", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelTotalEstructuraValor.DataBindings[0].ReadValue();

            if (ewlabelTotalComponentesValor.DataBindings["Text"] == null)
                ewlabelTotalComponentesValor.DataBindings.Add("Text", this.Documento, "_Total_Componentes", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelTotalComponentesValor.DataBindings[0].ReadValue();

            if (ewlabelTotalPartesValor.DataBindings["Text"] == null)
                ewlabelTotalPartesValor.DataBindings.Add("Text", this.Documento, "_Total_Coste_Partes", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelTotalPartesValor.DataBindings[0].ReadValue();

            // ReadValue copies the property into Text even when no change notification fired,
            // which is what every else branch relies on.
            if (ewlabelTotalCosteValor.DataBindings["Text"] == null)
                ewlabelTotalCosteValor.DataBindings.Add("Text", this.Documento, "_Total_Coste", true, DataSourceUpdateMode.OnPropertyChanged, 0, _oMascaraCoste._Mascara_Net);
            else ewlabelTotalCosteValor.DataBindings[0].ReadValue();


        }


        #endregion
    }
}
