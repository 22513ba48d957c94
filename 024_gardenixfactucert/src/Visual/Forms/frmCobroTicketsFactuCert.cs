/*
 * Hooks into the quick ticket payment form so that pressing its accept button certifies the
 * selected draft tickets. _Init captures that form and subscribes to the button's
 * OnClickInvalidate, whose handler runs CertificarTickets. CertificarTickets reads the payment's
 * ticket list, validates cash desk, operator and payment method, then loads, screens and certifies
 * each eligible ticket. Tickets that fail to load, are read-only, hold only suplido lines or fail
 * certification are unselected in the shared list and logged in an incidents table shown at the
 * end. Dispose and the finalizer both detach the button handler.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.objetos;

using brinoria.interficies;
using brinoria.tpv.Forms;
using brinoria.tpv.Clases;

using brinoria.docventatpv;
using brinoria.docsven;

using gardenix.factucert.Negocio.Clases;
using gardenix.factucert.Negocio.Documentos;
using gardenix.factucert.Negocio.Interficies;


namespace gardenix.factucert.Visual.Forms
{
    public class frmCobroTicketsFactuCert : frmBaseFactuCert
    {
        /// <summary>
        /// This field is set only by CapturarControles, so CertificarTickets relies on _Init having
        /// matched this form type.
        /// </summary>
        private frmCobroRapidoTickets _oFormCobroRapido;

        /// <summary>
        /// Refreshed from the form at the start of each certification run and read by
        /// ValidacionesPrevias.
        /// </summary>
        private CobrosTickets _oCobrosTickets;

        private ewbutton _oButtonAceptar;

        public frmCobroTicketsFactuCert(IFormBase _toFormBase) :
            base(_toFormBase)
        { }

        ~frmCobroTicketsFactuCert()
        {
            LiberarMemoria();
        }

        public override void Dispose()
        {
            // Because both Dispose and the finalizer call LiberarMemoria, it can run twice; it
            // only removes the handler.
            LiberarMemoria();
            base.Dispose();
        }


        public override void _Init()
        {
            if (_oForm is frmCobroRapidoTickets)
            {
                CapturarControles();
            }
        }

        private void CapturarControles()
        {
            _oFormCobroRapido = (frmCobroRapidoTickets)_oForm;

            // If no control has this name, no certification hook is installed.
            Control loControl = _FindControl("btDocAceptar1");

            if (loControl != null)
            {
                _oButtonAceptar = (ewbutton)loControl;

                _oButtonAceptar.OnClickInvalidate += ButtonAceptar_OnClickInvalidate;
            }
        }

        private void ButtonAceptar_OnClickInvalidate(ewbutton toButton, ref bool tlCancel)
        {
            // CertificarTickets returns false for an empty ticket list or failed validation, which
            // sets tlCancel to true. Any completed run, even one with incidents, sets it to false.
            tlCancel = !CertificarTickets();
        }



        private bool CertificarTickets()
        {
            bool lbRetorno = false;

            string lcErrorMessage = "";

            string lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            obveVanTPV loDocumento = null;

            _oCobrosTickets = _oFormCobroRapido._CobrosTickets;

            // Null payment data, a null list or zero tickets all stop here before any validation.
            if (_oCobrosTickets == null || _oCobrosTickets._Tickets == null || _oCobrosTickets._Tickets.Count <= 0)
            {
                return false;   // Debe permitir continuar con el cobro mediante las funciones nativas
            }

            //Validar previamente la información necesaria para la entrega
            if (!ValidacionesPrevias(ref lcErrorMessage))
            {
                FUNCTIONS._MessageBox(lcErrorMessage, _oFormCobroRapido.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return false;
            }

            // Marcar los tickets lectura y suplidos?

            DataTable ldtIncidencias = new DataTable();

            // Each row holds the ticket's letter plus trimmed number and the reason it was
            // rejected.
            ldtIncidencias =
              DBfunctions._Crear_DtTable(new object[,]
                  {
                      {"Ticket",     "string", 20,  "Y" },
                      {"Incidencia", "string", 250, "Y" }
                  }
              );

            foreach (CobrosTickets.CobrosTicketsEntrega loEntrega in _oCobrosTickets._Tickets)
            {
                // Only selected entries with a nonzero amount in a certified series are processed;
                // the others keep their selection untouched. For example, an entry with _Entrega 0
                // is skipped even if it is selected.
                if (loEntrega._Sel && loEntrega._Entrega != 0 && !FACTUCERT.SerieNoCertificada(loEntrega._Letra))
                {
                    loDocumento = new obveVanTPV();

                    // Cargar Databuffer

                    if (!loDocumento._Load(lcEmpresa, loEntrega._Numero, loEntrega._Letra, "GESTION"))
                    {
                        ldtIncidencias.Rows.Add(new object[]{loEntrega._Letra + " " +
                                                             loEntrega._Numero.Trim(), 
                                                             loDocumento._Mensaje_Error });

                        // Unselecting the entry marks it as rejected in the list the payment form
                        // holds.
                        loEntrega._Sel = false;

                        continue;
                    }

                    if (EsTicketSoloLectura(loDocumento, ref ldtIncidencias))       // Y Já certificado
                    {
                        loEntrega._Sel = false;

                        continue;
                    }

                    if (EsTicketSoloSuplidos(loDocumento, ref ldtIncidencias))
                    {
                        loEntrega._Sel = false;

                        continue;
                    }

                    IExtensionBase loExtBase = FunctionsFactuCert._ExtensionBaseDocumento(loDocumento);

                    // Only drafts are certified. A non-draft extension, or no extension at all,
                    // leaves the entry selected and adds no incident.
                    if (loExtBase != null && loExtBase._EsBorrador)
                    {
                        lbRetorno = ((ExtensionAlbaranVenta)loExtBase)._CertificarTicket(null, null, null);

                        if (lbRetorno == true)
                        {
                            // Copies the document's number after certification into both _Numero
                            // and _Ticket, so the entry points at the certified document.
                            loEntrega._Numero = loEntrega._Ticket = loDocumento._Numero;
                        }
                        else
                        {
                            ldtIncidencias.Rows.Add(new object[]{loEntrega._Letra + " " + 
                                                                 loEntrega._Numero.Trim(),
                                                                 loExtBase._MensajeError});

                            loEntrega._Sel = false;

                            continue;
                        }
                    }          
                }
            }

            ShowIncidencias(ldtIncidencias);

            // Returns true whatever happened to individual tickets; lbRetorno only picks each
            // ticket's branch.
            return true;
        }

        private void ShowIncidencias(DataTable toResultados)
        {
            // No dialog is shown without a host form, and none is shown for an empty table.
            if (_oForm == null)
            {
                return;
            }

            if (toResultados.Rows.Count > 0)
            {
                // Read-only list with only a close button and print or export enabled, fixed at
                // 645 by 400.
                Seleccionar loForm = new Seleccionar();

                loForm._Titulo = "Incidencias detectadas durante la certificación";
                loForm._Boto_Aceptar = false;
                loForm._ImprimirExportar = true;
                loForm._Width = 645;
                loForm._Height = 400;
                loForm._Texto_Cancelar = "Cerrar";
                loForm._ReadOnly = true;
                loForm._Solo_lectura = true;
                loForm._Redimensionable = false;

                loForm._DataTable = toResultados;

                loForm._ShowDialog();
            }
        }

        /// <summary>
        /// Checks, in order, cash desk, operator, payment method and that method's ledger account.
        /// The first failure writes its message to tcErrorMessage and returns false.
        /// </summary>
        private bool ValidacionesPrevias(ref string tcErrorMessage)
        {
            if (String.IsNullOrWhiteSpace(_oCobrosTickets._Caja))
            {
                tcErrorMessage = "No ha declarado código de caja TPV.";

                return false;
            }

            if (String.IsNullOrWhiteSpace(_oCobrosTickets._Operario))
            {
                tcErrorMessage = "No ha declarado código de operario.";

                return false;
            }

            if (String.IsNullOrWhiteSpace(_oCobrosTickets._FormaCobroTpv))
            {
                tcErrorMessage = "No ha declarado la forma de cobro TPV para las entregas a realizar.";

                return false;
            }

            // Looks up the cuenta column of f_cobros for the payment method code; a null or blank
            // result fails.
            if(String.IsNullOrWhiteSpace(Convert.ToString(DB.SQLValor("f_cobros", 
                                                                      "codigo", 
                                                                      _oCobrosTickets._FormaCobroTpv,
                                                                      "cuenta", 
                                                                      "tpv"))))
            {
                tcErrorMessage = "La cuenta contable para la forma de cobro '" +
                                 _oCobrosTickets._FormaCobroTpv +
                                 "' no está declarada.";

                return false;
            }

            return true;
        }

        private bool EsTicketSoloLectura(obveVanTPV toDocumento, ref DataTable tdtIncid)
        {
            // Adds its own incident row, so the caller only has to unselect the entry.
            if (toDocumento._Solo_Lectura)
            {
                tdtIncid.Rows.Add(new object[]{toDocumento._Letra + " " + 
                                               toDocumento._Numero.Trim(), 
                                               "Ticket de sólo lectura"});
                return true;
            }

            return false;
        }

        private bool EsTicketSoloSuplidos(obveVanTPV toDocumento, ref DataTable tdtIncid)
        {
            if (toDocumento == null)
            {
                return false;
            }

            // Only documents of type Ticket are checked; any other type returns false.
            if (toDocumento._TipoDocumento == eTipoDocumento.Ticket)
            {
                // Lines with a blank _TipoIva are left out of both counts. For example, lines [IVA
                // set, suplido], [IVA set, suplido] and [IVA blank, not suplido] give 0 and 2, so
                // the ticket is rejected. A ticket with no lines gives 0 and 0 and passes.
                int rlDocIniciales = toDocumento?._Lineas?.Where(lin => !String.IsNullOrWhiteSpace(lin._TipoIva) &&
                                                                        lin._Suplido == false)?.Count() ?? 0;
                int rlDocSuplidos = toDocumento?._Lineas?.Where(lin => !String.IsNullOrWhiteSpace(lin._TipoIva) &&
                                                                        lin._Suplido == true)?.Count() ?? 0;

                if (rlDocIniciales == 0 && rlDocSuplidos > 0)
                {
                    tdtIncid.Rows.Add(new object[]{toDocumento._Letra + " " + toDocumento._Numero.Trim(),
                                                   "Todas las líneas son de suplidos"});
                    return true;
                }
            }

            return false;
        }


        private void LiberarMemoria()
        {
            // This is null when CapturarControles never ran or found no button.
            if (_oButtonAceptar != null)
            {
                _oButtonAceptar.OnClickInvalidate -= ButtonAceptar_OnClickInvalidate;
            }
        }
    }
}
