/*
 * Invoice purchase-line members that open the delivery note a line came from, expose the line's
 * real number and line, and set the line number, notifying the owning document when it changes.
 */
#pragma warning disable CS0162
using System;
using System.Windows.Forms;
using brinoria.formul;
using brinoria.articulo;
using brinoria.docsven;
using brinoria.docscompra;
using brinoria.ewbase;
using brinoria.db;
using System.Linq.Expressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace brinoria.docscompra
{
    public partial class ewDocCompraLinFACTURA : ewDocCompraLinALBARAN
    {
        #region Métodos

        // --- IMPLEMENTACIONES ESPECÍFICAS ---

        public override void _Show_Documento_Linea_Origen()
        {
            // Without an open form there is nowhere to show anything, so it returns silently.
            if (_oDocumentoRef._oForm == null) return;

            // A blank or whitespace number means no delivery note is linked, so the user gets an
            // informational message instead.
            if (string.IsNullOrWhiteSpace(_Numero))
            {
                _oDocumentoRef._MessageBox("No hay albarán asociado a esta línea.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            // Desbloqueo y presentación
            _oDocumentoRef._DesbloquearAlbaranes();

            // Opens a purchase delivery note identified by this line's company, number and
            // supplier.
            _Presentar_Documento(eTipoDocumento.AlbaranCompra,
                                 _Empresa,
                                 _Numero,
                                 _Proveedor,
                                 "");
        }

        #endregion
        #region Propiedades

        /// <summary>
        /// Read-only; both values come straight from their backing fields.
        /// </summary>
        public override string _NumeroReal { get { return _cNumeroReal; } }
        public override int _LineaReal { get { return _nLineaReal; } }
       
        public override Int32 _Linea
        {
            get { return _nLinea; }
            set
            {
                // The old and new values are captured before assigning, and the event is raised
                // only when _Changed reports a change.
                ewCampo nLinea = new ewCampo(this._nLinea, value);
                this._nLinea = value;
                if (nLinea._Changed()) _oDocumentoRef._Dispara_Event_Lin(CampsDocCompraLin.Linea, this, nLinea);
            }
        }
               
        #endregion
    }
}
