/*
 * Applies a saved column layout to an article grid: a '|'-separated list of entries is reordered
 * by three helper passes, then each entry's visibility is revised, presented and applied to the
 * grid in list order. Price and amount entries also drive their IVA and Divisa variant columns,
 * and one counter is passed by reference through every column update.
 */
using System;
using brinoria.formul;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : FormBase
    {
        private void Actualizar_Ordenacion_Visibilidad_Columnas_Grid(string tcTipo, dynamic toGridArtDoc, string tcColumnas)
        {
            int lnNumFilas = 0;
            int lnI = 0;
            int lnIni__2 = 0;
            string lcIndice_Columna = string.Empty;
            string lcValores_Columna = string.Empty;
            bool lVisible_Columna = false;
            bool lVisible_Columna_Iva = false;
            if (!string.IsNullOrWhiteSpace(tcColumnas))
            {
                char[] delimiterChars = { '|' };
                char[] splitChars = { ',' };
                // Each entry is a comma-separated record whose first field is the column key and
                // third field is its visibility.
                string[] laColumnas = tcColumnas.ToString().Split(delimiterChars);
                laColumnas = this.Ordenacion_Columnas_Cajas_Agrupaciones(laColumnas);
                laColumnas = this.Reordenar_Columnas_Precios_Importes(laColumnas);
                laColumnas = this.Reordenar_Columnas_Addons(laColumnas);
                // The reordering helpers may change the list, so the count is read only after all
                // three have run.
                lnNumFilas = laColumnas.Length;
                if (lnNumFilas > 0)
                {
                    for (lnI = 0; lnI < lnNumFilas; lnI++)
                    {
                        string[] laColumna = laColumnas[lnI].Trim().ToString().Split(splitChars);
                        // Entries with fewer than three fields are skipped because the visibility
                        // field would be missing.
                        if (laColumna.Length >= 3)
                        {
                            lcIndice_Columna = laColumna[0].Trim();
                            if (this.Columnas_Disponibles_Ordenacion(lcIndice_Columna))
                            {
                                // Convert.ToBoolean accepts only "true" or "false" (any case,
                                // trimmed); other text throws FormatException.
                                lVisible_Columna = Convert.ToBoolean(laColumna[2]);
                                lVisible_Columna = this.Revisar_Visibilidad_Columna(lcIndice_Columna, lVisible_Columna);
                                this.Presentamos_Columnas_Grid("Actualizar_Ordenacion_Visibilidad_Columnas_Grid", toGridArtDoc, lcIndice_Columna, lVisible_Columna);
                                // Example: for "Precio,0,true" on a sales document whose header
                                // includes IVA, PrecioIVA is shown, Precio is hidden, and
                                // PrecioDivisa and PrecioDivisaIVA are hidden.
                                if (_oDocumento != null && (lcIndice_Columna == "Precio" || lcIndice_Columna == "Importe"))
                                {
                                    bool lConMasDeUnTipoDeIva = false;
                                    if (!_lCompras && _oDocumento._Cabecera._IvaInc)
                                    {
                                        lConMasDeUnTipoDeIva = lVisible_Columna;
                                        lVisible_Columna = false;
                                    }
                                    // The IVA variant column is updated before its base column and
                                    // shares the same counter.
                                    Actualizar_Ordenacion_Visibilidad_Columna_Grid(tcTipo, toGridArtDoc, lcIndice_Columna + "IVA", lConMasDeUnTipoDeIva, ref lnIni__2, laColumna);
                                    lVisible_Columna_Iva = true;
                                }
                                Actualizar_Ordenacion_Visibilidad_Columna_Grid(tcTipo, toGridArtDoc, lcIndice_Columna, lVisible_Columna, ref lnIni__2, laColumna);
                                if (lVisible_Columna_Iva)
                                {
                                    // Divisa variants are always forced hidden here.
                                    Actualizar_Ordenacion_Visibilidad_Columna_Grid(tcTipo, toGridArtDoc, lcIndice_Columna + "Divisa", false, ref lnIni__2, laColumna);
                                    Actualizar_Ordenacion_Visibilidad_Columna_Grid(tcTipo, toGridArtDoc, lcIndice_Columna + "DivisaIVA", false, ref lnIni__2, laColumna);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
