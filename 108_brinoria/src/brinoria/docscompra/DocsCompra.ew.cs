/*
 * Decides whether a purchase-document line may have its units changed, showing an error box
 * through _oDocumentoRef for each refusal. ValidacionModificacionUnidades first asks the addon
 * hook, then applies rules only when toResultados has origin rows. It calls
 * ValidacionModificacionUnidadesDocumentoOrigen for the origin-type and ValidarArticuloEscandallo
 * checks before the sign and zero rules.
 */
using System;
using System.Data;
using brinoria.interficies;
using System.Windows.Forms;
using brinoria.docsven;
using System.Windows.Forms.Design;
using System.ComponentModel.DataAnnotations;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {
        #region ewDocCompraLin
        /// <summary>
        /// class ewDocCompraLin
        /// </summary>
        public partial class ewDocCompraLin : IDocCompraLin, IDocumentLinea, IDocumentoLineaExtensiones, ILineaOrdenable
        {
            /// <summary>
            /// A null or empty toResultados means the line has no origin rows, so only the addon
            /// check can refuse the change.
            /// </summary>
            private bool ValidacionModificacionUnidades(bool tlOrigenUnidades, decimal tnUnidadesOld, decimal tnUnidades, DataTable toResultados)
            {
                bool tlPermitido = true;

                // The addon hook runs first; when it returns false the method returns at once
                // without showing any message of its own.
                if (!Addons_ValidacionModificacionUnidades(tlOrigenUnidades, tnUnidadesOld, toResultados))
                    return false;

                if (toResultados != null && toResultados.Rows.Count > 0)
                {
                    // With origin rows and tlOrigenUnidades false, the change is refused whatever
                    // the old and new values are.
                    if (!tlOrigenUnidades)
                    {
                        _oDocumentoRef._MessageBox("Esta línea proviene de otro documento, no se permite modificarla. Puede añadir una línea nueva o eliminar esta y volver a realizar el traspaso.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                        tlPermitido = false;
                    }
                    else
                    {
                        tlPermitido = ValidacionModificacionUnidadesDocumentoOrigen(toResultados);

                        // The tlPermitido guards ensure at most one message is shown. For example,
                        // old 5 to new -2 and old -3 to new 4 are both refused, and old 5 to new 0
                        // is refused by the last rule. Any change from an old value of 0 passes
                        // all three rules.
                        if (tlPermitido && (tnUnidadesOld > 0 && tnUnidades < 0))
                        {
                            _oDocumentoRef._MessageBox("No se pueden modificar las unidades/cajas con unidades/cajas negativas. Añada una nueva línea del mismo artículo para realizar este cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                            tlPermitido = false;
                        }
                        else
                            if (tlPermitido && (tnUnidadesOld < 0 && tnUnidades > 0))
                        {
                            _oDocumentoRef._MessageBox("No se pueden modificar las unidades/cajas con unidades/cajas positivas. Añada una nueva línea del mismo artículo para realizar este cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                            tlPermitido = false;
                        }
                        else
                                if (tlPermitido && (tnUnidadesOld != 0 && tnUnidades == 0))
                        {
                            _oDocumentoRef._MessageBox("Esta línea proviene de otro documento, no se permite indicar 0 unidades. Elimine la línea si no quiere incluir unidades de este artículo en el documento.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                            tlPermitido = false;
                        }
                    }
                }
                return tlPermitido;
            }

            /// <summary>
            /// Only the first row is read, so toResultados must hold at least one row, which the
            /// caller checks before calling.
            /// </summary>
            private bool ValidacionModificacionUnidadesDocumentoOrigen(DataTable toResultados)
            {
                bool tlPermitido = true;//Incicialmente se permite la modificación gracias al origen del documento

                // Lowercasing and trimming let a value such as "Depósito de Compra " match the
                // literal below.
                string tcTipo = Convert.ToString(toResultados.Rows[0]["tipo"]).ToLower().Trim();

                if (_oDocumentoRef._TipoDocumento != eTipoDocumento.DepositoCompra && tcTipo == "depósito de compra")
                {//Si no es un depósito de compra y la línea origen es un depósito de compra, no se permite modificar
                    _oDocumentoRef._MessageBox("No se puede modificar la línea del documento porque el origen de la línea es un depósito. Añada una nueva línea del mismo artículo para realizar el cambio.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.None);
                    tlPermitido = false;
                }

                // Because of the short-circuit, ValidarArticuloEscandallo runs only when the
                // deposit rule did not already refuse the change.
                tlPermitido = tlPermitido && ValidarArticuloEscandallo();

                return tlPermitido;
            }
        }
        #endregion
    }
}
