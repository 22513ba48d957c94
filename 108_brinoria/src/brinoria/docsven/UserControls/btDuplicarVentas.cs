/*
 * Sales-document duplicate button that hides itself under the AsesorContable flavour when profile
 * editing is off. On _Show it opens the duplicate-document dialog for the current _Documento,
 * proposing today's date.
 */
using System;
using System.Windows.Forms;

namespace brinoria.docsven.UserControls
{
    using brinoria.@global;
    using brinoria.botones;

    /// <summary>
    ///  Botón de duplicar para los documentos del módulo de ventas.
    /// </summary>
    
    public class btDuplicarVentas : btDuplicarBase
    {
        #region CONSTRUCTORES
        public btDuplicarVentas()
        {
            // The visibility rule runs only at run time and outside profile editing, so the button
            // stays visible in the designer and the profile editor; every other flavour also
            // leaves it visible.
            if (!this.DesignMode)
            {
                if (!EW_GLOBAL._EdicionPerfiles)
                {
                    switch (EW_GLOBAL._SaborCallevan)
                    {
                        case EW_GLOBAL.SaboresCallevan.AsesorContable:
                            this.Visible = false;
                            break;
                    }
                }
            }

        }
        #endregion

        #region EVENTOS
        protected override void _Show()
        {
            brinoria.formul.Forms.frmDuplicarDocumento fDuplicado = new brinoria.formul.Forms.frmDuplicarDocumento();
            {
                fDuplicado._Documento = _Documento;
                // Date drops the time part, so the proposed date is today at midnight.
                fDuplicado._Fecha = DateTime.Now.Date;
                fDuplicado._ShowDialog();
            }
        }
        #endregion
    }
}
