// Written from its callers (the documents, browsers, buttons and processes that open a sales
// delivery note, and obveVanTPV, which takes the ALBAVEN access for a form of this name): the
// back-office delivery note screen. It is the point-of-sale document screen frmDocVentaTpv
// working on a delivery note, as frmDocVentaFra is for invoices.
using System;
using brinoria.docventatpv;
using brinoria.perfiles.Forms;

namespace brinoria.docsven.Forms
{
    public class frmDocVentaAlbaran : frmDocVentaTpv
    {
        public frmDocVentaAlbaran()
            : base()
        {
        }

        public frmDocVentaAlbaran(int tnCodigo)
            : base(tnCodigo)
        {
        }

        public frmDocVentaAlbaran(String tcPantalla)
            : base(tcPantalla)
        {
        }

        public frmDocVentaAlbaran(obveVanTPV toDocumento)
            : base(toDocumento)
        {
        }

        /// <summary>
        /// Keeps a document passed in through the constructor; otherwise creates the delivery
        /// note, which takes this form's access (ALBAVEN).
        /// </summary>
        protected override void _Definir_Documento()
        {
            if (this._Documento == null)
            {
                this._Documento = new obveVanTPV(this);
            }
            this._Pantalla = "albaven";
        }
    }
}
