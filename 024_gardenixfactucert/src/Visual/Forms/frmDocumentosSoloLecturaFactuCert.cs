/*
 * Makes the wrapped form read-only during _Init when certified invoicing is considered active and
 * the form's document is flagged read-only. Type 1 documents with a non-empty invoice number are
 * the exception: they become editable again when a method named PresentarFichaClienteContado is on
 * the call stack. Form members are reached through dynamic, so a missing member fails only at run
 * time and is caught.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;
using CallaBex.Verifactu;
using brinoria.reports;
using CallaBex.TicketBAI;
using Newtonsoft.Json;
using gardenix.factucert.Visual.Forms;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using System.Security.Cryptography.X509Certificates;
using gardenix.factucert.Visual;

namespace gardenix.factucert.Visual.Forms
{
    public class frmDocumentosSoloLecturaFactuCert : frmBaseFactuCert
    {

        #region CONSTRUCTOR

        public frmDocumentosSoloLecturaFactuCert(brinoria.interficies.IFormBase _toFormBase)
            : base(_toFormBase)
        {
        }

        #endregion

        #region INIT

        public override void _Init()
        {          
            SoloLectura();
        }

        #endregion

        private void SoloLectura()
        {
            // When certified invoicing is not active, the form's read-only state is left
            // untouched.
            if (!FACTUCERT.SeConsideraActivadaFacturacionCertificada())
                return;

            try
            {
                // The null check on _Documento comes first so that reading _Solo_Lectura does not
                // throw.
                if (((dynamic)_oForm)._Documento != null && ((dynamic)_oForm)._Documento._Solo_Lectura)
                {
                    _oForm._ReadOnly = true;

                    if (((dynamic)_oForm)._Documento._Cabecera._Tipo_Doc == 1 && !string.IsNullOrWhiteSpace(((dynamic)_oForm)._Documento._Cabecera._Factura))
                    {
                        StackTrace stackTrace = new StackTrace();

                        // Frames are matched by method name only, whatever type declares the
                        // method.
                        foreach (var stackFrame in stackTrace.GetFrames())
                        {
                            if (stackFrame.GetMethod().Name == "PresentarFichaClienteContado")
                            {
                                // The first match decides the result, so the walk stops there.
                                _oForm._ReadOnly = false;
                                break;
                            }

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }

        }

    }
}
