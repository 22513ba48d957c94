using brinoria.db;
using brinoria.ewbase;
using brinoria.interficies;
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace brinoria.docsven
{
    public partial class Docsven
    {
        #region INTERFICIES
        #endregion

        #region CLASSES
        #region CLASSES_DE_LINEA
        #region obveVanLin
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Método para modificar tanto Dto1 como Dto2
            /// </summary>
            /// <param name="tnDto1"></param>
            /// <param name="tnDto2"></param>
            private bool Aplicar_Dto(decimal tnDto1 = 0, decimal tnDto2 = 0)
            {
                DialogResult llResp = DialogResult.Yes;
                bool lbAplicado = false;

                // The question is asked only when warnings are on and an existing non-zero
                // discount would change. If the current discounts are zero or equal to the new
                // ones, the new values are applied without asking. && binds tighter than ||, so
                // each pair is checked on its own.
                if (_oDocVentaRef._llAvisaDto && (_Dto1 != 0 && _Dto1 != tnDto1 || _Dto2 != 0 && _Dto2 != tnDto2))
                    llResp = _oDocVentaRef._MessageBox("¿Desea modificar los descuentos aplicados actualmente?", MessageBoxButtons.YesNo, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.Yes);

                if (llResp == DialogResult.Yes)
                {
                    // Old and new value both take the new discount, so afterwards they compare
                    // equal.
                    _nDto1._NewVal = _nDto1._OldVal = tnDto1;
                    _nDto2._NewVal = _nDto2._OldVal = tnDto2;

                    lbAplicado = true;
                }

                // False only when the user answered No to the question.
                return lbAplicado;
            }

            /// <summary>
            /// Función que se encarga de ver si una talla introducida en un documento es correcta, si es así, la talla la convierte
            /// a la longitud de talla configurada, si no es correcta, aparece mensaje y vuelve a mostrar la talla introductida sin modificarla.
            /// </summary>
            /// <param name="tcTalla">Talla a validar</param>
            /// <returns></returns>
            private bool Validar_Talla(string tcTalla)
            {
                bool llOk = true;
                // A blank or null size is accepted without a lookup.
                if (!string.IsNullOrWhiteSpace(tcTalla))
                {
                    // Padding to the configured length makes the key match the stored size. For
                    // example, with length 3, "M" becomes "M  ". A longer size is not truncated.
                    tcTalla = tcTalla.Trim().PadRight(_oDocVentaRef._nLongTalla);    //Le añadimos los espacios necesarios
                    // With grouping enabled, the lookup is also keyed by the document's group, so
                    // keys and values must stay in the same order.
                    string[] lcClaves = _oDocVentaRef._llColorGrupem ? new string[] { "GRUPO", "ARTICULO", "TALLA" } : new string[] { "ARTICULO", "TALLA" };
                    string[] lcValores = _oDocVentaRef._llColorGrupem ? new string[] { _oDocVentaRef._lcGrupo, _Articulo, tcTalla } : new string[] { _Articulo, tcTalla };

                    string lcTablaRef = "ART_TALL", lcCampo = "TALLA";
                    // A missing or blank value from the lookup counts as an undefined size.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor(lcTablaRef, lcClaves, lcValores, lcCampo, "COMUNES"))))
                    {
                        _oDocVentaRef._MessageBox("La talla indicada no está definida para este artículo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llOk = false;
                    }
                }
                return llOk;
            }

            /// <summary>
            /// Obtiene la posición de la cadena tras los prefijos iniciales: "AMP", "LIN", "REG" y "TYC"
            /// </summary>
            /// <param name="tcCadena"></param>
            /// <returns></returns>
            private int Posicion_Primer_Numero_String(string tcCadena)
            {
                int lnPosicion = 0;

                // The * lets prefixes repeat or be absent, so "LINREG12" gives 6 and "ABC" gives
                // 0. A pattern that can match empty always succeeds at the start, so a result is
                // always produced.
                Regex loRegExPrefijos = new Regex("^(?:AMP|LIN|REG|TYC)*");
                Match loMatch = loRegExPrefijos.Match(tcCadena);
                if (loMatch.Success)
                {
                    lnPosicion = loMatch.Length;
                }

                if (lnPosicion < 0)
                {
                    lnPosicion = 0;
                }

                return lnPosicion;
            }

            /// <summary>
            /// Se hacen las validaciones de si la agrupación existe en la tabla
            /// </summary>
            /// <param name="tcAgrupacion">Agrupación a validar</param>
            /// <returns></returns>
            private bool Validar_Agrupacion(string tcAgrupacion)
            {
                bool llOk = true;
                // A blank agrupación is accepted without a lookup.
                if (!string.IsNullOrWhiteSpace(tcAgrupacion))
                {
                    string[] lcClaves = new string[] { "EMPRESA", "CODIGO", "ARTICULO" };
                    string[] lcValores = new string[] { _Empresa, tcAgrupacion, _Articulo };
                    // The agrupación is looked up in the TPV database by company, code and item,
                    // and a blank result means it is not defined.
                    if (string.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("AGRUPERP", lcClaves, lcValores, "CODIGO", "TPV"))))
                    {
                        _oDocVentaRef._MessageBox("La agrupación indicada no está definida para este artículo.", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        llOk = false;
                    }
                }
                return llOk;
            }
        }
        #endregion

        #endregion

        #region CLASSES_DE_FICHA


        #endregion
        #endregion
    }
}
