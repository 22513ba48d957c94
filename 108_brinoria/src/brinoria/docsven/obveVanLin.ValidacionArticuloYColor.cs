using brinoria.interficies;
using System.Collections.Generic;
using System.Windows.Forms;

namespace brinoria.docsven
{
    #region OBJETOS DE TABLA

    public partial class Docsven
    {
        #region LINEAS
        /// <summary>
        /// Classe de documents de venda linea del mòdul Documents de Venda
        /// </summary>
        public partial class obveVanLin : IDocVentaLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// Méodo para la realización de validaciones.
            /// </summary>
            protected virtual bool _ValidacionUnidades(decimal tnUnidadesOld, decimal tnUnidades, bool tlActualizar)
            {
                return true;
            }

            /// <summary>
            /// Spreads the definitions of tstlineas over toLin and new lines: the first definition
            /// goes to toLin, each later one to a new line added to the document. Empty list:
            /// nothing changes.
            /// </summary>
            private void AñadirDefinicionTyc(List<IDocVentaLin> tstlineas, dynamic toLin)
            {
                dynamic oLin = null;
                if (tstlineas.Count > 0)
                {
                    // With a single entry, the existing _Escandal of toLin is kept and no lines
                    // are added, so cDef goes unused.
                    string cDef = toLin._Escandal;
                    if (tstlineas.Count > 1)
                    {
                        // With several entries, _Escandal is blanked before
                        // AsiAmpliacionDefinicion is called, and its result is copied to every
                        // added line.
                        toLin._Escandal = "";
                        cDef = toLin.AsiAmpliacionDefinicion();
                    }
                    bool bPrimera = false;
                    foreach (dynamic Lin in tstlineas)
                    {
                        // Only the first entry overwrites the definition of toLin; with three
                        // entries, two lines are added.
                        if (!bPrimera)
                        {
                            toLin._Definicion = Lin._Definicion;
                            bPrimera = true;
                        }
                        else
                        {
                            oLin = _oDocVentaRef._AddLinea();
                            oLin._Escandal = cDef;
                            oLin._Definicion = Lin._Definicion;
                        }
                    }
                }
            }

            /// <summary>
            /// Valida si el valor del campo _Articulo es correcto para añadirlo o modificarlo en la línea
            /// </summary>
            /// <param name="value">string con el valor del campo</param>
            /// <returns>True sí es correcto, False si no es correcto</returns>
            private bool _ValorCorrectoArticulo(string value)
            {
                string cMsgError = "";

                // The hook may set cMsgError; the text is shown only on failure and only when the
                // document is linked to a form, so without a form the caller gets just false.
                bool Res = this.__Gestion_Delegada_Ext_Articulo_Before_Check(CampsDocVentaLin.Articulo, value, ref cMsgError);

                if (!Res && _oDocVentaRef._LinkForm == true)
                {
                    _oDocVentaRef._MessageBox(cMsgError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                return Res;
            }

            /// <summary>
            /// Valida si el valor del campo _Color es correcto para añadirlo o modificarlo en la línea
            /// </summary>
            /// <param name="value">string con el valor del campo</param>
            /// <returns>True sí es correcto, False si no es correcto</returns>
            private bool _ValorCorrectoColor(string value)
            {
                string cMsgError = "";

                // Same rule as for the article, using the colour hook and field.
                bool Res = this.__Gestion_Delegada_Ext_Color_Before_Check(CampsDocVentaLin.Color, value, ref cMsgError);

                if (!Res && _oDocVentaRef._LinkForm == true)
                {
                    _oDocVentaRef._MessageBox(cMsgError, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }

                return Res;
            }
        }
        #endregion
    }
    #endregion
}
