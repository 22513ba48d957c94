/*
 * Accounting helpers that work alongside the rest of the partial class. One collects the series
 * and date for a rectifying document, either through a dialog or from defaults. The other two read
 * global configuration variables and query the GESTION database. One checks whether an
 * advance-on-pay account is tied to exactly one pending-pay account and warns if not. The other
 * derives the level-3 prefix of the configured advance-on-pay account.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.formul.Forms;
using brinoria.docventatpv.Forms;


namespace brinoria.contabilidad
{
    public partial class CONTABILIDAD
    {
        #region Métodos estáticos
        /// <summary>
        /// Returns null only when the user cancels a dialog; otherwise the dictionary always holds
        /// FECHA and SERIE, plus the invoice keys when tlFactura and tlVisual are both set. Because
        /// tcSerieRecti and tdFechaRecti are value parameters, the chosen values reach the caller
        /// only through the returned dictionary.
        /// </summary>
        static Dictionary<string, object> ObtenerDatosAbonoVisual(dynamic toDocumento, bool tlVisual, DateTime? tdFecha, bool tlFactura, string tcSerieRectiFirst, string tcSerieRecti, DateTime tdFechaRecti, string tcSerieFactura, string tcClienteFactura)
        {
            #region Variables

            Dictionary<string, object> laRectiVisual = new Dictionary<string, object>();
            // Starts true so the non-visual path, which shows no dialog, never returns null.
            var llOk = true;

            #endregion

            #region Procesamiento

            if (tlVisual)
            {
                if (tlFactura)
                {
                    // tdFecha is passed to the form's constructor, while both form dates are
                    // prefilled with today's date and can then be changed by the user.
                    using (var loRecti = new frmDatosConvertirTicketToFactura(tdFecha))
                    {
                        loRecti._SerieTicket = tcSerieRecti;
                        loRecti._FechaTicket = DateTime.Now.Date;
                        loRecti._ClienteFactura = tcClienteFactura;
                        loRecti._SerieFactura = tcSerieFactura;
                        loRecti._FechaFactura = DateTime.Now.Date;
                        loRecti._Documento = toDocumento;

                        loRecti._ShowDialog();
                        llOk = loRecti.DialogResult == DialogResult.OK;
                        if (llOk)
                        {
                            tcSerieRecti = loRecti._SerieTicket;
                            tdFechaRecti = loRecti._FechaTicket;
                            laRectiVisual.Add("CLIENTEFACTURA", loRecti._ClienteFactura);
                            laRectiVisual.Add("FECHAFACTURA", loRecti._FechaFactura);
                            laRectiVisual.Add("SERIEFACTURA", loRecti._SerieFactura);
                            laRectiVisual.Add("COMENTARIO", loRecti._Comentario);
                            laRectiVisual.Add("DATOSCONTADO", loRecti._Contado);
                        }
                    }
                }
                else
                {
                    using (var loRecti = new frmSeleccionarSerieRectificativa())
                    {
                        loRecti._SerieDefecto = tcSerieRecti;
                        loRecti._FechaDefecto = DateTime.Now.Date;
                        loRecti._Documento = toDocumento;

                        loRecti._ShowDialog();
                        llOk = loRecti.DialogResult == DialogResult.OK;
                        if (llOk)
                        {
                            tcSerieRecti = loRecti._Serie;
                            tdFechaRecti = loRecti._Fecha;
                        }
                    }
                }
            }
            else
            {
                // Without a dialog, a blank series falls back to tcSerieRectiFirst, and
                // tdFechaRecti keeps the caller's value unchanged.
                if (string.IsNullOrWhiteSpace(tcSerieRecti))
                    tcSerieRecti = tcSerieRectiFirst;
            }

            if (!llOk)
                return null;

            // One-character series are padded to two characters, so "A" becomes "A " before it is
            // stored under SERIE.
            if (tcSerieRecti.Length == 1)
                tcSerieRecti = tcSerieRecti.PadRight(2, ' ');

            laRectiVisual.Add("FECHA", tdFechaRecti);
            laRectiVisual.Add("SERIE", tcSerieRecti);

            return laRectiVisual;

            #endregion
        }

        /// <summary>
        /// Comprueba que el mantenimiento de cuenta es una asociada a una cuenta puente de anticipo de remuneraciones
        /// y muestra aviso informando sobre que no ha encontrado en el campo Cta. Ant. Remuneraciones de Datos bancarios la cuenta
        /// o si la cuenta está asociada a varias cuentas 550 de remuneraciones pendientes informa de que no ha informado los datos bancarios.
        /// </summary>
        /// CASUSDEV-5952
        public static bool _ValidarCtasAnticiposRemuneraciones(string tcCuentaAnticipRem)
        {
            // Every path of this method returns true, so its only effect is the informational
            // message box; callers cannot use the result to block anything.
            if (!_EsAnticipoTrabajador(tcCuentaAnticipRem))
                return true;

            string lcRemuPendPag = Convert.ToString(EW_GLOBAL._GetVariable("wc_remupenpag")).Trim();

            // Without a configured pending-pay account of at least three characters, there is no
            // group prefix to name in the messages, so the check is skipped.
            if (string.IsNullOrWhiteSpace(lcRemuPendPag) || lcRemuPendPag.Length < 3)
                return true;

            // The first three characters serve only as the account group shown in the warning
            // text.
            string lcCuenta = lcRemuPendPag.Substring(0, 3);
            string lcMensaje = string.Empty;

            DataTable ldtTable = new DataTable();

            string lcSelect = @"SELECT codigo,
                                       nombre,
                                       anticiprem
                                FROM " + DB.SQLDatabase("GESTION", "CUENTAS") +
                               " WHERE anticiprem = " + DB.SQLString(tcCuentaAnticipRem);

            // A failed query is treated the same as zero matching rows, so both produce the "not
            // associated" warning.
            if (DB.SQLExec(lcSelect, ref ldtTable) && ldtTable != null && ldtTable.Rows.Count > 0)
            {
                // Exactly one matching row is the valid case and leaves lcMensaje empty, so no
                // message is shown.
                if (ldtTable.Rows.Count > 1)
                    lcMensaje = "La cuenta " + tcCuentaAnticipRem + " de anticipo de remuneraciones está asociada a varias cuentas " + lcCuenta + " de remuneraciones de pago pendientes y no es posible informar automáticamente de los datos bancarios.";
            }
            else
                lcMensaje = "La cuenta " + tcCuentaAnticipRem + " de anticipo de remuneraciones no está asociada a ninguna cuenta " + lcCuenta + " de remuneraciones de pago pendientes y no es posible informar automáticamente de los datos bancarios.";

            if (!string.IsNullOrWhiteSpace(lcMensaje))
                FUNCTIONS._MessageBox(lcMensaje + Environment.NewLine +
                                      @"Para informarlos, la cuenta " + tcCuentaAnticipRem + " deberá estar asociada a una única cuenta " + lcCuenta + " en Datos/ Datos empleado casilla Cta.Ant.Remuneraciones del mantenimiento de cuentas.",
                                      "Cuenta de anticipo de remuneraciones", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            return true;
        }

        /// <summary>
        /// Devuelve la variable de los dígitos de nivel 3 de la cuenta de los anticipos de remuneraciones.
        /// CASUSDEV-5952
        /// </summary>
        public static string _DigitosNivel3CuentaAnticipoTrabajador()
        {
            string lcAnticipRem = Convert.ToString(EW_GLOBAL._GetVariable("wc_anticiprem")).Trim();
            // Defaults to three digits unless the wn_digito3 global holds a positive value.
            var lnDigitos = 3;

            var ldDigitos = EW_GLOBAL._GetVariable("wn_digito3");
            if (ldDigitos != null && Convert.ToInt16(ldDigitos) > 0)
                lnDigitos = Convert.ToInt16(ldDigitos);

            // The account must be strictly longer than the digit count. With 3 digits, "460"
            // yields "" while "4600001" is cut to "460".
            if (!string.IsNullOrWhiteSpace(lcAnticipRem) && lcAnticipRem.Length > lnDigitos)
            {
                string lcNivel3 = lcAnticipRem.Substring(0, lnDigitos);

                // The prefix is returned only if NIVEL3 has a row with PROVEEDOR = 0 for that code
                // and a non-blank NOMBRE. Otherwise the method falls through to the empty string.
                if (!string.IsNullOrWhiteSpace(DB.SQLValor("NIVEL3", "PROVEEDOR = 0 AND  CODIGO", lcNivel3, "NOMBRE", "GESTION").ToString()))
                    return lcNivel3;
            }

            return "";
        }

        #endregion
    }
}
