/*
 * Defines two enums nested in the payment forecast form: the states a forecast can be in, and the
 * kind of grouping document it belongs to.
 */
using System.Windows.Forms;

using brinoria.empresa;
using brinoria.ewbase;
using brinoria.db;


using System.Security.Cryptography.X509Certificates;
using System.IO.Compression;
using brinoria.interficies;
using brinoria.formul.Forms;

namespace brinoria.docscompra
{
    public partial class frmPrevisionPagoMante : brinoria.formul.Forms.FormMante
    {
        #region Estado del documento
        /// <summary>
        /// Each member has an explicit number from 0, so the values stay the same if members are
        /// reordered.
        /// </summary>
        public enum eEstadoPrevision
        {
            Vacia = 0,
            Normal = 1,
            Pagada = 2,
            Anulada = 3,
            Perdonada = 4,
            ContabilizadaSinEnlace = 5
        }
        #endregion


        #region eDocumentoPrevision
        public enum eDocumentoPrevision
        {
            Ninguno = 0,
            EnPagare = 1,
            EnRemesa = 2,
            EnAgrupacion = 3
        }
        #endregion
    }
}
