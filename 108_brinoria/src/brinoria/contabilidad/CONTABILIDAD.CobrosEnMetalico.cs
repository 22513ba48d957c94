using System;
using System.Data;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using brinoria.db;
using brinoria.functions;
using brinoria.contabilidad.Clases;

namespace brinoria.contabilidad
{
	public partial class CONTABILIDAD
    {

     
        /// <summary>
        /// Moves a due date out of the customer's or supplier's holiday periods and returns the
        /// resulting date. With payment days set, the date moves to a payment day in the month the
        /// holiday ends. Without them, it moves to the day after the holiday. At most 12 moves are
        /// tried, so overlapping or chained holidays cannot loop forever.
        /// </summary>
        public static DateTime _RevisarVacaciones(DateTime ldVencimiento, brinoria.interficies.IVacaciones toCliPro, int tnDiaPago1, int tnDiaPago2)
        {
            int lnDias = 0;
            DateTime? ldNuevoVenc = DateTime.Today;
            DateTime ldDesde = DateTime.Today;
            DateTime ldHasta = DateTime.Today;
            DateTime ldVacaciones_Desde = DateTime.Today;
            DateTime ldVacaciones_Hasta = DateTime.Today;
            string lcGrupoCliente = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_cliente"));
            int lnVueltasPorMes = 0;

            // Each pass fills ldDesde/ldHasta with the holiday that contains the current due date.
            // The loop ends when the date falls in no holiday or after 12 passes.
            while (toCliPro._Vacaciones(ldVencimiento, ref ldDesde, ref ldHasta))
            {
                int lnDiaPago1 = 0;
                int lnDiaPago2 = 0;

                if (tnDiaPago1 != 0 || tnDiaPago2 != 0)
                {
                    // A payment day of 0 means unset and becomes 32. That is larger than any real
                    // day, so Math.Min below always picks the configured one.
                    lnDiaPago1 = (tnDiaPago1 != 0 ? tnDiaPago1 : 32);
                    lnDiaPago2 = (tnDiaPago2 != 0 ? tnDiaPago2 : 32);
                    // Both values are non-zero after the substitution above, so this always takes
                    // the smaller of the two payment days.
                    lnDias = lnDiaPago1 != 0 && lnDiaPago2 != 0 ? Math.Min(lnDiaPago1, lnDiaPago2) : (lnDiaPago1 != 0 ? lnDiaPago1 : lnDiaPago2);
                    // Clamps the day to the original due day and to the length of the holiday's
                    // end month. For example, payment day 31, due day 28 and holiday ending in
                    // April gives day 28.
                    lnDias = Math.Min(lnDias, Math.Min(ldVencimiento.Day, DateTime.DaysInMonth(ldHasta.Year, ldHasta.Month)));
                    // Built as day/month/year text and parsed with the current culture, so the
                    // result depends on a day-first date format.
                    ldNuevoVenc = Convert.ToDateTime(lnDias.ToString() + "/" + ldHasta.Month.ToString() + "/" + ldHasta.Year.ToString());
                }
                else
                {
                    ldNuevoVenc = ldHasta.AddDays(1);
                }

                // Checks whether the proposed date still falls in a holiday. If it does not, the
                // loop ends below with that date.
                if (toCliPro._Vacaciones(Convert.ToDateTime(ldNuevoVenc), ref ldVacaciones_Desde, ref ldVacaciones_Hasta))
                {
                    // Only codes whose first three characters match the "wc_cliente" prefix are
                    // treated as customers and may prompt the user. Any other code goes straight
                    // to the automatic move. Both strings must be at least three characters long,
                    // or Substring throws.
                    if (toCliPro._Codigo.Substring(0, 3) == lcGrupoCliente.Substring(0, 3))
                    {
                        // The customer's PREGVAC flag turns off the prompt. When it is false the
                        // user is asked for a new date.
                        if (!Convert.ToBoolean(DB.SQLValor("clientes", "codigo", toCliPro._Codigo, "PREGVAC", "GESTION")))
                        {
                            brinoria.formul.Forms.frmFecha oForm = new formul.Forms.frmFecha("La fecha de la previsión (" + ldVencimiento.ToString(brinoria.global.EW_GLOBAL._CustomFormatDate) + ") entra en conflicto con el período de vacaciones." + Environment.NewLine + Environment.NewLine + "Entre la nueva fecha de la previsión.");
                            oForm._ShowDialog();
                            if (oForm.DialogResult == DialogResult.OK)
                            {
                                // A date the user types is not checked for holidays here. The next
                                // loop pass checks it again.
                                ldNuevoVenc = oForm._Fecha;
                            }
                            else
                            {
                                // Cancelling the dialog falls back to the automatic move below.
                                ldNuevoVenc = null;
                            }
                        }
                        else
                        {
                            ldNuevoVenc = null;
                        }
                    }
                    else
                    {
                        ldNuevoVenc = null;
                    }
                }
                else
                {
                    // The proposed date is free of holidays, so it becomes the result and the loop
                    // stops.
                    ldVencimiento = Convert.ToDateTime(ldNuevoVenc);
                    break;
                }


                // Null means no date was chosen by hand. The date jumps past the second holiday
                // found, either one month after the first holiday ends or to the day after the
                // second holiday.
                if (ldNuevoVenc == null)
                {
                    if (tnDiaPago1 != 0 || tnDiaPago2 != 0)
                    {
                        ldNuevoVenc = ldHasta.AddMonths(1);
                        // Uses the per-iteration lnDiaPago values, which already hold 32 for unset
                        // days. The clamp repeats the one above, but for the month after the first
                        // holiday's end.
                        lnDias = lnDiaPago1 != 0 && lnDiaPago2 != 0 ? Math.Min(lnDiaPago1, lnDiaPago2) : (lnDiaPago1 != 0 ? lnDiaPago1 : lnDiaPago2);
                        lnDias = Math.Min(lnDias, Math.Min(ldVencimiento.Day, DateTime.DaysInMonth(Convert.ToDateTime(ldNuevoVenc).Year, Convert.ToDateTime(ldNuevoVenc).Month)));
                        ldNuevoVenc = Convert.ToDateTime(lnDias.ToString() + "/" + Convert.ToDateTime(ldNuevoVenc).Month.ToString() + "/" + Convert.ToDateTime(ldNuevoVenc).Year.ToString());
                    }
                    else
                    {
                        ldNuevoVenc = ldVacaciones_Hasta.AddDays(1);
                    }
                }

                ldVencimiento = Convert.ToDateTime(ldNuevoVenc);
                // Counts every move, including dates entered by the user, toward the 12-pass
                // limit. After the limit the last computed date is returned even if it is still in
                // a holiday.
                lnVueltasPorMes++;
                if (lnVueltasPorMes == 12)
                {
                    break;
                }
            }

            return ldVencimiento;
        }
        

        /// <summary>
        /// Crea una cuenta contable.
        /// </summary>
        /// <param name="tcCodigo">Código de la cuenta.</param>
        /// <param name="tcNombre">Nombre de la cuenta.</param>
        public static void _CrearCuentaContable(string tcCodigo, string tcNombre)
        {
            // Setting the code loads any existing account with that code. The name is saved only
            // when the account is new, so an existing account is never renamed or overwritten.
            Cuenta loCuenta = new Cuenta();
            loCuenta._Codigo = tcCodigo;

            if (loCuenta._Estado == ewbase.ewMante._EstadosMantenimiento.EntrandoNuevo)
            {
                loCuenta._Nombre = tcNombre;
                loCuenta._Save();
            }
        }

		/// <summary>Diálogo para seleccionar una cuenta raíz</summary>
		/// <param name="tcRaizCuenta">Raíz de cuenta</param>
		public static string _BrowserRaizCuenta(string tcRaizCuenta)
		{
            string lcCodigoCuenta = string.Empty;
            using (brinoria.botones.btBrowCuenta loBtBrowCuenta = new brinoria.botones.btBrowCuenta())
            {
                // The automatic filter applies only to a partial root. A code containing "." or
                // already as long as the configured account length (wn_digitos) is taken as a full
                // code and is not filtered.
                loBtBrowCuenta._CondicionAutomaticaActiva = !(tcRaizCuenta.Contains(".") || tcRaizCuenta.Length == Convert.ToInt32(global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos)));
                loBtBrowCuenta._CondicionAutomatica = tcRaizCuenta;

                // Opens the account browser modally. An empty or blank selection returns
                // string.Empty.
                loBtBrowCuenta.PerformClick();

                if (!string.IsNullOrWhiteSpace(loBtBrowCuenta._Codigo))
                {
                    lcCodigoCuenta = loBtBrowCuenta._Codigo;
                }
            }
            return lcCodigoCuenta;
        }

        /// <summary>
        /// Opens the account browser filtered by codes containing tcRaizCuenta. It does so only
        /// when tcRaizCuenta is a partial root, with no "." and shorter or longer than the
        /// configured account length. Otherwise it returns string.Empty without showing anything.
        /// </summary>
        public static string _TxtCodigoRaizCuenta(string tcRaizCuenta, string tcBrowser_Condicion = "")
        {
            string lcCodigoCuenta = string.Empty;
            if (!tcRaizCuenta.Contains(".") && tcRaizCuenta.Length != Convert.ToInt32(global.EW_GLOBAL._GetLenCampo(brinoria.global.Diccionarios.KeyDiccionarioLenCampos.wn_digitos)))
            {
                string lccon = string.Empty;
                if (!string.IsNullOrWhiteSpace(tcBrowser_Condicion))
                {
                    // The caller's condition is wrapped in parentheses so that an OR inside it
                    // cannot escape the AND with the code filter.
                    lccon = "( " + tcBrowser_Condicion + " ) AND ";
                }
                // Single quotes in the root are doubled so the LIKE literal stays well formed.
                lcCodigoCuenta = CONTABILIDAD.BrowserRaizCuenta(lccon + "codigo LIKE '%" + tcRaizCuenta.Replace("'", "''") + "%'");
            }
            return lcCodigoCuenta;
        }

        private static string BrowserRaizCuenta(string tcCondicion)
        {
            string lcCodigoCuenta = string.Empty;
            using (brinoria.botones.btBrowCuenta loBtBrowCuenta = new brinoria.botones.btBrowCuenta())
            {
                loBtBrowCuenta._Condicion = tcCondicion;
                // Makes the browser search and show the code column by default.
                loBtBrowCuenta._Campo_Predet = "codigo";
                loBtBrowCuenta.PerformClick();
                if (!string.IsNullOrWhiteSpace(loBtBrowCuenta._Codigo))
                {
                    lcCodigoCuenta = loBtBrowCuenta._Codigo;
                }
            }
            return lcCodigoCuenta;
        }
        /// <summary>
        /// Método encargado de devolver la imagen que corresponde con el grafico que indica si una cuenta preme algún plan analítico o no 
        /// </summary>
        public static Bitmap _ImagenPlanAnalitico(bool tlDosNiveles, int tnCuentasNivel1, int tnCuentasNivel2,
            string tcDescripcionPlan1, string tcDescripcionPlan2, ref string tcToolTipText)
        {
            Bitmap loImg = null;
            if (tlDosNiveles)
            {
                // Returns null and leaves the tooltip unchanged when no case matches.
                loImg = ImagenPlanAnaliticoDosNiveles(tnCuentasNivel1, tnCuentasNivel2, tcDescripcionPlan1, tcDescripcionPlan2, ref tcToolTipText);
            }
            else
            {
                loImg = ImagenPlanAnaliticoUnNivel(tnCuentasNivel1, tcDescripcionPlan1, ref tcToolTipText);
            }

            return loImg;
        }
        /// <summary>
        /// Método para obtener la imagen a mostrar en el plan analítico de la cuenta en el caso de que la empresa premie dos planes analíticos
        /// </summary>
        private static Bitmap ImagenPlanAnaliticoDosNiveles(int tnCuentasNivel1, int tnCuentasNivel2, string tcDescripcionPlan1,
            string tcDescripcionPlan2, ref string tcToolTipText)
        {
            Bitmap loImg = null;
            // The first three checks are separate if statements. The else-if chain hangs only off
            // the third, so every case with nivel1 not equal to 0 is decided by that chain.
            if (tnCuentasNivel1 == 0 && tnCuentasNivel2 == 0)
            {
                // Cuenta sin imputación analítica
                loImg = brinoria.images.Properties.Resources.planes_16_a;
                tcToolTipText = "Cuenta con niveles analíticos pendientes de asignar";
            }
            if (tnCuentasNivel1 == 0 && tnCuentasNivel2 == 1)
            {
                //Cuenta con ningún nivel del plan 1 y un nivel del plan 2
                loImg = brinoria.images.Properties.Resources.planes_16_a_1;
                tcToolTipText = "Cuenta con ningún nivel del " + tcDescripcionPlan1 + " y un nivel analítico del " + tcDescripcionPlan2;
            }
            if (tnCuentasNivel1 == 0 && tnCuentasNivel2 > 1)
            {
                // Cuenta con ningún nivel del plan 1 y más de un nivel del plan 2
                loImg = brinoria.images.Properties.Resources.planes_16_a_n;
                tcToolTipText = "Cuenta con ningún nivel del " + tcDescripcionPlan1 + " y varios niveles analíticos del " + tcDescripcionPlan2;
            }
            else if (tnCuentasNivel1 == 1 && tnCuentasNivel2 == 0)
            {
                // Cuenta con un nivel del plan 1 y sin imputación del plan 2
                loImg = brinoria.images.Properties.Resources.planes_16_1_a;
                tcToolTipText = "Cuenta con un nivel analítico del " + tcDescripcionPlan1 + " y ningún nivel del " + tcDescripcionPlan2;
            }
            else if (tnCuentasNivel1 == 1 && tnCuentasNivel2 == 1)
            {
                // Cuenta con un nivel del plan 1 y un nivel del plan 2
                loImg = brinoria.images.Properties.Resources.planes_16_1_1;
                tcToolTipText = "Cuenta con un nivel analítico del " + tcDescripcionPlan1 + " y del " + tcDescripcionPlan2;
            }
            else if (tnCuentasNivel1 == 1 && tnCuentasNivel2 > 0)
            {
                // Cuenta con un nivel en el primer plan analítico y más de un nivel en el segundo
                loImg = brinoria.images.Properties.Resources.planes_16_1_n;
                tcToolTipText = "Cuenta con un nivel analítico del " + tcDescripcionPlan1 + " y varios niveles del " + tcDescripcionPlan2;
            }
            else if (tnCuentasNivel1 > 1 && tnCuentasNivel2 > 1)
            {
                // Cuenta con más de un nivel en el primer plan y en el segundo plan
                loImg = brinoria.images.Properties.Resources.planes_16_n_n;
                tcToolTipText = "Cuenta con varios niveles analíticos del " + tcDescripcionPlan1 + " y del " + tcDescripcionPlan2;
            }
            else if (tnCuentasNivel1 > 1 && tnCuentasNivel2 == 1)
            {
                // Cuenta con más de un nivel en el plan 1 y un nivel en el plan 2
                loImg = brinoria.images.Properties.Resources.planes_16_n_1;
                tcToolTipText = "Cuenta con  varios niveles analíticos del " + tcDescripcionPlan1 + " y un nivel del " + tcDescripcionPlan2;
            }
            else if (tnCuentasNivel1 > 1 && tnCuentasNivel2 == 0)
            {
                // Con más de un nivel en el plan 1 y sin imputación en el plan 2
                loImg = brinoria.images.Properties.Resources.planes_16_n_a;
                tcToolTipText = "Cuenta varios niveles analíticos del " + tcDescripcionPlan1 + " y ningún nivel del " + tcDescripcionPlan2;
            }
            return loImg;
        }
        /// <summary>
        /// Método para obtener la imagen a mostrar en el plan analítico de la cuenta en el caso de que la empresa premie un solo plan analítico
        /// </summary>
        private static Bitmap ImagenPlanAnaliticoUnNivel(int tnCuentasNivel1, string tcDescripcionPlan1, ref string tcToolTipText)
        {
            Bitmap loImg = null;
            // Negative counts match no branch, so the method returns null and leaves the tooltip
            // unchanged.
            if (tnCuentasNivel1 == 0)
            {
                // Cuenta sin imputación analítica
                loImg = brinoria.images.Properties.Resources.planes_16_a;
                tcToolTipText = "Cuenta con nivel analítico del " + tcDescripcionPlan1 + " pendiente de asignar";
            }
            else if (tnCuentasNivel1 == 1)
            {
                //Con un nivel en el plan
                loImg = brinoria.images.Properties.Resources.planes_16_1;
                tcToolTipText = "Cuenta con un nivel analítico del " + tcDescripcionPlan1;
            }
            else if (tnCuentasNivel1 > 1)
            {
                // Con más de un nivel en el plan
                loImg = brinoria.images.Properties.Resources.planes_16_n;
                tcToolTipText = "Cuenta con varios niveles analíticos del " + tcDescripcionPlan1;
            }

            return loImg;
        }

        public static string _CodigoDescripcionConcepto(string tcNombre)
        {
            // Returns an empty string for a blank name without querying the database.
            if (string.IsNullOrWhiteSpace(tcNombre))
            {
                return "";
            }

            // Looks up the DES_ASI code whose NOMBRE matches exactly. The result is converted with
            // Convert.ToString.
            return Convert.ToString(DB.SQLValor("DES_ASI", "NOMBRE", tcNombre, "CODIGO", "GESTION"));
        }

        /// <summary>
        /// True only when the PLANS table holds more than one row. A failed query or a single plan
        /// gives false.
        /// </summary>
        public static bool _DosPlanesAnaliticos()
        {
            DataTable loTable = new DataTable();
            bool lbExiste = DB.SQLExec("SELECT codigo FROM " + DB.SQLDatabase("GESTION", "PLANS"), ref loTable) && loTable != null && loTable.Rows.Count > 1;
            // The table is disposed before returning. Only the boolean result leaves the method.
            FUNCTIONS._DisposeDatatable(ref loTable);
            return lbExiste;
        }
        /// <summary>
        /// Método para localizar todos los cobros en metálico de un ejercicio.
        /// Utiliza la clase brinoria.contabilidad.Clases.Metalico
        /// </summary>
        public static List<brinoria.interficies.ICobroEnMetalico> _CobrosMetalico(string tcEjercicio)
        {
            List<brinoria.interficies.ICobroEnMetalico> lstMetalico = new List<brinoria.interficies.ICobroEnMetalico>();

            DataTable loMetalico = _CobrosEnMetalico(tcEjercicio);

            if (loMetalico != null && loMetalico.Rows.Count > 0)
            {
                // Wraps each row in a CobroEnMetalico, which holds the row itself.
                loMetalico.AsEnumerable().ToList().ForEach(row => lstMetalico.Add(new CobroEnMetalico(row)));
            }
            return lstMetalico;
        }
        /// <summary>
        /// Método para retornar un datatable con los cobros en metálico.
        /// </summary>
        public static DataTable _CobrosEnMetalico(string tcEjercicio)
        {
            // Uses the Modelo347 query type for the given year. A blank year becomes the current
            // one.
            return DataTableCobrosEnMetalico(brinoria.contabilidad.TipoConsultaMetalico.Modelo347, tcEjercicio);
        }
        /// <summary>
        /// Método para retornar un datatable con los cobros en metálico.
        /// </summary>
        /// <param name="toDictFiltrosListado">Campos por los que filtrar</param>
        public static DataTable _CobrosEnMetalico(string tcEjercicio, Dictionary<string, object> toDictFiltrosListado)
        {
            return DataTableCobrosEnMetalico(brinoria.contabilidad.TipoConsultaMetalico.Modelo347, tcEjercicio, toDictFiltrosListado);
        }
        /// <summary>
        /// Método para obtener un datatable con los cobros en metálico.
        /// </summary>
        public static DataTable _CobrosEnMetalico(TipoConsultaMetalico teTipoConsultaMetalico, string tcEjercicio)
        {
            return DataTableCobrosEnMetalico(teTipoConsultaMetalico, tcEjercicio);
        }

        /// <summary>
        /// Método para retornar un datatable con los cobros en metálico.
        /// </summary>
        /// <param name="toDictFiltrosListado">Campos por los que filtrar</param>
        private static DataTable DataTableCobrosEnMetalico(TipoConsultaMetalico teTipoConsultaMetalico, string tcEjercicio, Dictionary<string, object> toDictFiltrosListado = null)
        {
            string[] laEjercicio = new string[0];
            // The array always has one element, so only one year is ever queried through this
            // path.
            laEjercicio = new string[1];
            if (!string.IsNullOrWhiteSpace(tcEjercicio))
            {
                laEjercicio[0] = tcEjercicio;
            }
            else
            {
                // A blank year falls back to the session's current year, "wc_any".
                laEjercicio[0] = Convert.ToString(global.EW_GLOBAL._GetVariable("wc_any"));
            }
            return CobrosEnMetalicoDataTable(teTipoConsultaMetalico, laEjercicio, toDictFiltrosListado);
        }
        /// <summary>
        /// Método encargado de devolver en un filtado todos datos referentes a los cobros en mentálico utilizando la clase de Metálico.
        /// </summary>
        /// <param name="teTipoConsultaMetalico">Modo de búsqueda</param>
        /// <param name="tcEjercicios">Ejercicio</param>
        private static DataTable CobrosEnMetalicoDataTable(TipoConsultaMetalico teTipoConsultaMetalico, string[] tcEjercicios, Dictionary<string, object> toDictFiltrosListado = null)
        {
            brinoria.contabilidad.Clases.Metalico loMetalico = new brinoria.contabilidad.Clases.Metalico(teTipoConsultaMetalico, toDictFiltrosListado);
            loMetalico._Load(tcEjercicios);
            return loMetalico._Metalico;
        }

        /// <summary>
        /// Método encargado de devolver en un filtado todos datos referentes a los cobros en mentálico utilizando la clase de Metálico.
        /// </summary>
        /// <param name="teTipoConsultaMetalico">Modo de búsqueda</param>
        /// <param name="tcEjercicios">Ejercicio</param>
        public static List<brinoria.interficies.ICobroEnMetalico> _CobrosEnMetalico(TipoConsultaMetalico teTipoConsultaMetalico, string[] tcEjercicios)
        {
            // This overload does not use the listing filters, and it returns objects instead of a
            // DataTable.
            brinoria.interficies.IMetalico loMetalico = new brinoria.contabilidad.Clases.Metalico(teTipoConsultaMetalico);
            loMetalico._Load(tcEjercicios);
            return loMetalico._CobrosEnMetalico;
        }

        /// <summary>
        /// Método encargado de devolver un diccionario con los datos del Abono de un documento procesado por la rutina ObtenerDatos
        /// </summary>
        /// <param name="toDocumento">Documento procesado por la rutina ObtenerDatos</param>
        /// <param name="tcError">Mensaje de salida en caso de error en la obtención de datos</param>
        /// <returns>Datos del Abono de un documento procesado por la rutina ObtenerDatos</returns>
        public static Dictionary<string, object> _ObtenerDatosAbono(dynamic toDocumento, out string tcError, bool? tlVisual = null)
        {
            // Same as _ObtenerDatosAbonoFactura but with tlFactura false and no date passed.
            Dictionary<string, object> loDatos = ObtenerDatosAbono(toDocumento, out tcError, tlFactura: false, tlVisual: tlVisual);
            return loDatos;
        }
        /// <summary>
        /// Método encargado de devolver un diccionario con los datos del Abono de un documento procesado por la rutina ObtenerDatos
        /// </summary>
        /// <param name="toDocumento">Documento procesado por la rutina ObtenerDatos</param>
        /// <param name="tcError">Mensaje de salida en caso de error en la obtención de datos</param>
        /// <returns>Datos del Abono en la factura de un documento procesado por la rutina ObtenerDatos</returns>
        public static Dictionary<string, object> _ObtenerDatosAbonoFactura(dynamic toDocumento, out string tcError, DateTime? tdFecha, bool? tlVisual = null)
        {
            // tdFecha is forwarded only in the invoice variant.
            Dictionary<string, object> loDatos = ObtenerDatosAbono(toDocumento, out tcError, tdFecha, tlFactura: true, tlVisual: tlVisual);
            return loDatos;
        }
    }
}
