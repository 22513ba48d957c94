/*
 * Turns a scheduled ("a futuro") certified-invoicing activation into a real one once its start
 * date has arrived, working on the shared configuration object FACTUCERT._FactuCertConfig and the
 * current company in EW_GLOBAL. It first runs quiet guards that return true when there is nothing
 * to activate. It then runs blocking checks in a fixed order, and each failed check sets the out
 * message, warns the user, writes the analysis log and returns false. Only when every check passes
 * are the flags switched and saved, and the save result decides the return value, the messages and
 * the log entry. Any exception is logged and the method returns false.
 */
using System;
using System.Windows.Forms;
using sage._50;
using brinoria.db;
using brinoria.ewbase;
using brinoria.ewbase.Forms;
using brinoria.empresa;
using brinoria.@global;
using brinoria.functions;
using brinoria.tpv;
using System.Data.OleDb;
using Microsoft.CSharp.RuntimeBinder;
using brinoria.formul;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Runtime.CompilerServices;
using System.Xml.XPath;
using System.Security.Authentication;
using Newtonsoft.Json;
using CallaBex.TicketBAI;
using CallaBex.TicketBAI.Interfaces;

namespace gardenix.factucert.Negocio.Clases
{
    public static partial class FunctionsFactuCert
    {
        /// <summary>
        /// Returns true either when there is nothing to do or when the activation was saved, and
        /// returns false when a check blocks it, the save fails or an exception is thrown.
        /// tlCambioRealizado is true only after a successful save, so callers must read it to tell
        /// "activated" apart from "nothing to activate".
        /// </summary>
        public static bool _CambioFactucertActivadoAFuturoActivarAReal(out bool tlCambioRealizado, out string tcMensajeError)
        {
            // Starts as false so that the catch path and any path that never reaches the save
            // return false.
            bool tlConfirmado = false;
            // Both out parameters are assigned before the first return, as C# requires for out
            // parameters on every exit path.
            tlCambioRealizado = false;
            tcMensajeError = string.Empty;

            // On an external entry the method returns true without reading the configuration, so
            // nothing is activated.
            if (main_s50._External_Entry)
                return true;

            string lcEmpresa = string.Empty;

            // Read before the try block so that the catch handler can still put the company code
            // in its log line.
            lcEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));

            // A label used only in messages and logs: the VeriFactu text for VeriFactu, the "No
            // Verificables" text for Requerido, and an empty string for any other system value.
            string lcSistemaCert = (FACTUCERT._FactuCertConfig._Sistema == (int)gardenix.factucert.Negocio.Enums.SistemasFacturacionCertificada.VeriFactu ? "VERI*FACTU-Fac. Verificables" :
                (FACTUCERT._FactuCertConfig._Sistema == (int)gardenix.factucert.Negocio.Enums.SistemasFacturacionCertificada.Requerido ? "NO VERI*FACTU-Fac. No Verificables." : ""));

            try
            {
                // The next four guards return true, meaning "nothing to do" rather than failure.
                // The system must be VeriFactu certification, the company must not be active yet,
                // a future activation must be scheduled, and today must have reached the scheduled
                // date.
                if (!FACTUCERT._FactuCertConfig._SistemaCertificacionVeriFactu)
                    return true;

                if (FACTUCERT._FactuCertConfig._Activar)
                    return true;

                if (!FACTUCERT._FactuCertConfig._ActivarAFuturo)
                    return true;

                // DateTime.Today is midnight. If _Fec_Alta is 1 July with no time, the method
                // waits on 30 June and goes on from 1 July. If _Fec_Alta carries a time of day,
                // activation is held until the day after.
                if (DateTime.Today.Date < FACTUCERT._FactuCertConfig._Fec_Alta)
                    return true;

                // Activation needs exclusive use of the company. Because no flag has been changed
                // at this point, the same check runs again on the next call.
                if (FUNCTIONS._UsuariosConectados())
                {
                    tlCambioRealizado = false;
                    tcMensajeError = "No ha sido posible activar la facturación certificada ya que existen otros usuarios conectados." + Environment.NewLine + Environment.NewLine +
                        "Cierre todas las sesiones de Sage 50 en todos los puestos y reinicie la aplicación para que se pueda aplicar la configuración.";
                    FUNCTIONS._MessageBox(tcMensajeError, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    DB.Escribir_En_Log_Analisis("No se puedo activar de forma automática facturación certificada " + lcSistemaCert + " en la empresa '" + lcEmpresa + "'. Error: existen otros usuarios conectados.", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                    return false;
                }

                // A blank period from _GetPeriodoFromDate means no fiscal year contains the
                // activation date, so activation is blocked until one is created.
                string lcPeriodo = _GetPeriodoFromDate(FACTUCERT._FactuCertConfig._Fec_Alta);
                if (string.IsNullOrWhiteSpace(lcPeriodo))
                {
                    tlCambioRealizado = false;
                    tcMensajeError = "Imposible activar facturación certificada." + Environment.NewLine + Environment.NewLine +
                                      "Tiene programada activar la facturación certificada a fecha " + FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString() + " pero no tiene creado un ejercicio para dicha fecha." + Environment.NewLine + Environment.NewLine +
                                      "Cree un nuevo ejercicio para que se pueda activar la facturación certificada.";
                    FUNCTIONS._MessageBox(tcMensajeError, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    DB.Escribir_En_Log_Analisis("No se puedo activar de forma automática facturación certificada " + lcSistemaCert + " en la empresa '" + lcEmpresa +
                                                 "'. Error: no tiene creado un ejercicio para la fecha de activación " + FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString() + ".", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                    return false;
                }

                // Any returned row blocks activation: documents already issued on or after the
                // activation date without certification would sit inside the certified period.
                if (RegistrosDeFacturasTicketsNoCertificadosDespuesDeFecha(FACTUCERT._FactuCertConfig._Fec_Alta,
                                                                            lcEmpresa,
                                                                            true).Rows.Count > 0)
                {
                    tlCambioRealizado = false;
                    tcMensajeError = "Imposible activar facturación certificada." + Environment.NewLine + Environment.NewLine +
                                      "Tiene configurado activar la facturación certificada a fecha " + FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString() + " y existen documentos cuya fecha de expedición es igual o superior a la fecha indicada." + Environment.NewLine + Environment.NewLine +
                                      "Tendrá que cambiar la fecha de activación de la facturación certificada o eliminar dichos documentos.";
                    FUNCTIONS._MessageBox(tcMensajeError, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    DB.Escribir_En_Log_Analisis("No se puedo activar de forma automática facturación certificada " + lcSistemaCert + " en la empresa '" + lcEmpresa +
                                                 "'. Error: existen documentos cuya fecha de expedición es igual o superior a la fecha de activación " + FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString() + ".", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                    return false;
                }

                string lcFacturasNueveDigitos = string.Empty;
                bool lbExistenFacturasNueveDigitos = false;

                // Only the method's return value decides the block. The dialog shows the detail
                // text lcFacturasNueveDigitos, while tcMensajeError is only handed back to the
                // caller.
                if (_ExistenFacturasNueveDigitos(lcEmpresa, FACTUCERT._FactuCertConfig._Fec_Alta, out lbExistenFacturasNueveDigitos, out lcFacturasNueveDigitos))
                {
                    tlCambioRealizado = false;
                    tcMensajeError = "Imposible activar facturación certificada." + Environment.NewLine + Environment.NewLine + "En el ejercicio correspondiente a la fecha de activación: " + lcPeriodo + ", se han detectado facturas con números a 9 dígitos incompatibles con la activación de series, necesaria para activar la facturación certificada." + Environment.NewLine + Environment.NewLine +
                                      "Ha de activar la facturación certificada en un ejercicio donde no se hayan utilizado 9 dígitos para número de factura o crear una nueva empresa en este grupo.";
                    frmEmpresaSeriesMensajeLink frm2 = new frmEmpresaSeriesMensajeLink {
                        _Titulo = "Facturación certificada",
                        _Mensaje = lcFacturasNueveDigitos
                    };
                    frm2.ShowDialog();
                    DB.Escribir_En_Log_Analisis("No se puedo activar de forma automática facturación certificada " + lcSistemaCert + " en la empresa '" + lcEmpresa +
                                                 "'. Error: existen documentos donde se han utilizado 9 dígitos para número de factura cuya fecha de expedición es igual o superior a la fecha de activación " + FACTUCERT._FactuCertConfig._Fec_Alta.ToShortDateString() + ".", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                    return false;
                }

                // When the fiscal surname or name or the CIF is blank, the company form opens
                // modally on the General tab so the user can fill them in. Activation goes ahead
                // only if both are present when the values in EW_GLOBAL._Empresa are read again
                // afterwards.
                if (string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._ApellidosTC) || string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._CifTC))
                {
                    FUNCTIONS._MessageBox("Para activar la facturación certificada y poder certificar documentos ha de informar el CIF y Apellidos o Razón social en la pestaña General / Datos fiscales / Identificación/Actividad",
                                    "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                    Empresa tfrm = new Empresa
                    {
                        _Codigo = EW_GLOBAL._Empresa._Codigo,
                        _TabSeleccionado = "tpGeneral",
                        _SubPaginaSeleccion = "tabGeneralDepositoFiscal",
                        _ForzarShowDialog = true
                    };
                    tfrm._Show();
                    // The form is released before the fields are checked again.
                    tfrm = null;

                    if (string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._ApellidosTC) || string.IsNullOrWhiteSpace(EW_GLOBAL._Empresa._CifTC))
                    {
                        tlCambioRealizado = false;
                        tcMensajeError = "Imposible activar facturación certificada" + Environment.NewLine + Environment.NewLine + "No se han informado los datos fiscales necesarios para poder realizar la certificación.";
                        FUNCTIONS._MessageBox(tcMensajeError, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                        DB.Escribir_En_Log_Analisis("No se puedo activar de forma automática facturación certificada " + lcSistemaCert + " en la empresa '" + lcEmpresa +
                                                     "'. Error: no se han informado los datos fiscales necesarios para poder realizar la certificación.", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                        return false;
                    }
                }

                string lcEquipo = EW_GLOBAL._GetVariable("wc_terminal").ToString();
                bool lbEmpresaNoObligadaCertificacion = false;
                bool lbSistemaNoVeriFactuSeleccionado = (FACTUCERT._FactuCertConfig._Sistema == (int)gardenix.factucert.Negocio.Enums.SistemasFacturacionCertificada.Requerido);

                lbEmpresaNoObligadaCertificacion = certificadoVerifactuNoDeclaradoTerminal(lcEquipo);

                // Both branches apply the same rule and differ only in how the leaving date is
                // formatted in the message (fixed dd/MM/yyyy here, short date format below). For
                // example, with activation on 1 July, a SII leaving date of 30 June passes and a
                // leaving date of 1 July blocks.
                if (_EsEmpresaAcogidaSII(FACTUCERT._FactuCertConfig._Empresa))
                {
                    DateTime? ldtFechaBaja = _ObtenerFechaBajaSII(FACTUCERT._FactuCertConfig._Empresa);
                    // Only the date parts are compared, so times on either value do not matter. A
                    // missing leaving date never blocks.
                    if (ldtFechaBaja.HasValue && ldtFechaBaja.Value.Date >= FACTUCERT._FactuCertConfig._Fec_Alta.Date)
                    {
                        tlCambioRealizado = false;
                        tcMensajeError = "Imposible activar la facturación certificada." + Environment.NewLine + Environment.NewLine + "La empresa está acogida al SII y su fecha de baja es: " + ldtFechaBaja?.ToString("dd/MM/yyyy") + " " + Environment.NewLine +
                                         Environment.NewLine + "Sólo se podrá activar la facturación certificada desde el día siguiente a la fecha de baja en el SII." + Environment.NewLine +
                                         "Cambie la fecha de activación o la fecha de baja del SII";
                        FUNCTIONS._MessageBox(tcMensajeError, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                        DB.Escribir_En_Log_Analisis("No se puedo activar de forma automática facturación certificada " + lcSistemaCert + " en la empresa '" + lcEmpresa +
                                                     "'. Error: sólo se podrá activar la facturación certificada desde el día siguiente a la fecha de baja en el SII.", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                        return false;
                    }
                }
                else
                {
                    DateTime? ldtFechaBaja = _ObtenerFechaBajaSII(FACTUCERT._FactuCertConfig._Empresa);
                    if (ldtFechaBaja.HasValue && ldtFechaBaja.Value.Date >= FACTUCERT._FactuCertConfig._Fec_Alta.Date)
                    {
                        tlCambioRealizado = false;
                        tcMensajeError = "Imposible activar la facturación certificada." + Environment.NewLine + Environment.NewLine + "La empresa está acogida al SII y su fecha de baja es: " + ldtFechaBaja?.ToShortDateString() + Environment.NewLine +
                                         Environment.NewLine + "Sólo se podrá activar la facturación certificada desde el día siguiente a la fecha de baja en el SII." + Environment.NewLine +
                                         "Cambie la fecha de activación o la fecha de baja del SII";
                        FUNCTIONS._MessageBox(tcMensajeError, "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1, null);
                        DB.Escribir_En_Log_Analisis("No se puedo activar de forma automática facturación certificada " + lcSistemaCert + " en la empresa '" + lcEmpresa +
                                                     "'. Error: sólo se podrá activar la facturación certificada desde el día siguiente a la fecha de baja en el SII.", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                        return false;
                    }
                }

                // Clearing the future flag and setting the active flag together stops the guards
                // at the top from scheduling the same activation again after a successful save.
                // The stored error text is cleared so that only the text from this save is read
                // afterwards.
                FACTUCERT._FactuCertConfig._ActivarAFuturo = false;
                FACTUCERT._FactuCertConfig._Activar = true;
                FACTUCERT._FactuCertConfig._Error_Message = string.Empty;

                // Cleared before saving so that a failed save cannot report an older database
                // error.
                DB.Error_Message = string.Empty;
                // The save result becomes the method's return value, unless an exception is thrown
                // first.
                tlConfirmado = FACTUCERT._FactuCertConfig._Save();

                if (tlConfirmado)
                {
                    tlCambioRealizado = true;
                    tcMensajeError = string.Empty;
                    // The success message mentions tickets only when the TPV module is active.
                    bool lbHayModuloTPV = EW_GLOBAL._ModuloActivo("TPV");

                    // Runs only after a successful save.
                    FACTUCERT.MarcarEmpresaNoObligada();

                    FUNCTIONS._MessageBox("Se ha activado facturación certificada en sistema de certificación: " + lcSistemaCert + Environment.NewLine + Environment.NewLine +
                                        "A partir de este momento todas las facturas" + (lbHayModuloTPV ? " y tickets" : "") + " que creen se certificarán.",
                                        "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);

                    DB.Escribir_En_Log_Analisis("Se activó de forma automática facturación certificada con sistema " + lcSistemaCert + " en la empresa '" + lcEmpresa + "'. ", DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                }
                else
                {
                    // The flags set above are not restored here: in memory the configuration stays
                    // marked as active and not scheduled, even though the save failed.
                    tlCambioRealizado = false;

                    // The message is built in order. The configuration error comes first, and a
                    // database error is added on a new line. If the configuration error is blank,
                    // the database error is used alone. If both are blank, "Error no determinado"
                    // is used. For example, "X" and "" give "X", "" and "Y" give "Y", and "X" and
                    // "Y" give "X", a newline, then "Y".
                    tcMensajeError = FACTUCERT._FactuCertConfig._Error_Message;
                    tcMensajeError = string.IsNullOrWhiteSpace(tcMensajeError) ? DB.Error_Message : tcMensajeError + (!string.IsNullOrWhiteSpace(DB.Error_Message) ? Environment.NewLine + DB.Error_Message : string.Empty);
                    tcMensajeError = string.IsNullOrWhiteSpace(tcMensajeError) ? "Error no determinado" : tcMensajeError;

                    FUNCTIONS._MessageBox("No se pudo activar de forma automática facturación certificada con sistema " + lcSistemaCert + " en la empresa '" + lcEmpresa + "'. Error: " + tcMensajeError,
                                        "Facturación certificada", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, null);

                    DB.Escribir_En_Log_Analisis("No se pudo activar de forma automática facturación certificada con sistema " + lcSistemaCert + " en la empresa '" + lcEmpresa + "'. Error: " + tcMensajeError, DB.Modo_Analisis._1_Exclamación, 0, 0, "");
                }
            }
            catch (Exception ex)
            {
                // No message box is shown on this path. The exception is registered, written to
                // the analysis log, and its message is returned through tcMensajeError.
                tlConfirmado = false;
                tlCambioRealizado = false;
                tcMensajeError = ex.Message;
                
                DB.Registrar_Error(ex);
                DB.Escribir_En_Log_Analisis("No se pudo activar de forma automática facturación certificada con sistema " + lcSistemaCert + " en la empresa '" + lcEmpresa + "'. Error: " + ex.Message, DB.Modo_Analisis._1_Exclamación, 0, 0, "");
            }

            // Reached after the save attempt or after an exception. Every guard and check returns
            // earlier.
            return tlConfirmado;
        }
    }
}
