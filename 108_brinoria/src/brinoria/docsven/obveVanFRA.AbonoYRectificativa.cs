/*
 * Builds a credit-note rectifying invoice from a posted sales invoice, and checks or extends the
 * invoice's analytic plan rows. _AbonarFactura drives the flow. It validates the invoice, saves it
 * and looks for an earlier credit note through ExisteRectificacionAnterior. It then asks whether
 * to post the new document, fetches the series and date, and calls CrearFacturaRectificativa. That
 * method clones the header, foot, administrative centres and lines with negated quantities, fills
 * the additional data through CrearDatosAdicionalesAbono and the carriage and rectification
 * helpers, then saves. The analytic methods read and add to _FacturaPlanes, _Warnings_Factura asks
 * for confirmation when the entry's counterparts look like a purchase, and
 * obtenerVencimientosFactura turns the invoice's bill rows into PrevisionCobro objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.functions;
using brinoria.db;
using brinoria.global;
using brinoria.ewbase;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.docsven.Forms;
using brinoria.cliente;
using brinoria.interficies;
using static brinoria.docsven.Docsven;

namespace brinoria.docsven
{
    public partial class obveVanFRA : obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>
                                      , IDocumentoImprimible
                                      , ISageReportsFilterProvider //Controls
                                      , ISageReportsDataProvider //Reports and Controls
                                      , IDocumentoImprimibleVFP
                                      , IDocumentoMarcas //Marcas
                                      , IGridPlanesAnaliticos // Planes Analíticos
    {
        #region Methods

        /// <summary>
        /// Crea rectificativas de abono de las facturas que se le indican
        /// </summary>
        public obveVanFRA _AbonarFactura()
        {
            string lcSerieFactura = "";
            string lcFactura = "";
            string lcEjercicioFactura = "";
            string lcMensaje = "";
            DateTime? ldFechaAsiento = null;
            DateTime ldFecha = DateTime.Now.Date;
            bool llAbono = false;
            bool llOk = false;
            // Starts as true so that, when the user declines posting, the error branch further
            // down is reached only if creation itself failed.
            bool llContabilizado = true;
            DialogResult loRes;

            // A blank _Asi means the invoice has no accounting entry. An invoice whose entry is
            // itself a rectifying invoice is also refused, so credit notes are never raised from
            // credit notes.
            if ((string.IsNullOrWhiteSpace(_Asi)) ||
                (_oAsiento != null && ((Asientos)_oAsiento)._EsFacturaRectificativa(ref ldFechaAsiento, false)))
            {
                _MessageBox("No se puede crear el abono. Sólo se pueden crear abonos de facturas contabilizadas que no sean rectificativas.", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return null;
            }

            // Controlamos que la factura esté grabada en BD antes de crear su abono correspondiente
            _Save();

            // Comprobamos que la factura no haya sido rectificada anteriormente a través de una rectificativa de abono
            if (ExisteRectificacionAnterior(out lcFactura, out lcEjercicioFactura))
            {
                lcMensaje = "Ya existe la factura rectificativa de abono " + lcFactura + " generada a partir de esta factura en el ejercicio " + lcEjercicioFactura + ". " + Environment.NewLine + Environment.NewLine + "¿ Desea continuar con la creación del abono ?";
                // The default button is No, so the user must actively confirm to create a second
                // credit note for the same invoice.
                loRes = _MessageBox(lcMensaje, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No);
                if (loRes == DialogResult.No)
                {
                    return null;
                }
            }

            // Creamos la rectificativa de abono de la factura seleccionada
            lcMensaje = "Se creará una factura rectificativa de abono de " + Environment.NewLine + "la factura " + _Cabecera._Factura.Trim() + "." + Environment.NewLine + Environment.NewLine + "¿ Desea contabilizar el abono que se va a crear ?";
            // Yes and No both create the credit note, and the answer only decides whether it is
            // posted. Cancel aborts with a null result.
            loRes = _MessageBox(lcMensaje, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1, DialogResult.Yes);
            if (loRes == DialogResult.Cancel)
            {
                return null;
            }
            else
            {
                llAbono = loRes == DialogResult.Yes;
            }

            // Obtenemos los datos de la serie y fecha de la rectificativa de abono
            var loDatosAbono = CONTABILIDAD._ObtenerDatosAbono(this, out lcMensaje);
            // A null or empty result aborts. The message is shown only when _ObtenerDatosAbono
            // supplied one, so a silent cancel inside it returns null without a dialog.
            if (loDatosAbono == null || (loDatosAbono != null && loDatosAbono.Count <= 0))
            {
                if (!string.IsNullOrWhiteSpace(lcMensaje))
                {
                    _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return null;
            }

            // The dictionary must carry the keys SERIE and FECHA, and these become the series and
            // invoice date of the new document.
            lcSerieFactura = Convert.ToString(loDatosAbono["SERIE"]);
            ldFecha = Convert.ToDateTime(loDatosAbono["FECHA"]);
            loDatosAbono = null;

            // Creamos la rectificativa de abono de la factura seleccionada    
            var loFraRecti = CrearFacturaRectificativa(lcSerieFactura, ldFecha);
            llOk = (loFraRecti != null);
            if (llOk && llAbono)
            {
                // The additional data is copied before posting and written back afterwards only if
                // posting succeeded, so whatever _Contabilizar changes in it is replaced by the
                // values set when the credit note was built.
                var loDatosAdicionales = new DatosAdicionalesFactura();
                loDatosAdicionales._Clonar(loFraRecti._DatosAdicionalesFactura);
                llContabilizado = loFraRecti._Contabilizar();
                if (llContabilizado)
                {
                    loFraRecti._DatosAdicionalesFactura._Clonar(loDatosAdicionales);
                    loFraRecti._DatosAdicionalesFactura._Save();
                }

            }

            // A posting failure shows the error but does not return null. The credit note already
            // exists, so it is still returned unposted, and only a creation failure returns null.
            if (!llOk || !llContabilizado)
            {
                // Prefers the new document's own error text and falls back to a generic message
                // when it has none or was never created.
                lcMensaje = loFraRecti != null && !string.IsNullOrWhiteSpace(loFraRecti._Mensaje_Error) ? loFraRecti._Mensaje_Error : "No ha sido posible realizar el abono.";
                _MessageBox(lcMensaje, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                if (!llOk) return null;
            }


            loFraRecti._Cabecera._Mostrar_Sellos();

            return loFraRecti;
        }

        /// <summary>
        /// Returns true when, for one level-1 secondary and plan, rows exist both with and without
        /// a level-2 value. For example, rows (A, "", P1) and (A, "X", P1) give true. Only
        /// _Secundaria is trimmed in the match, and _Plancont must match exactly.
        /// </summary>
        public bool _Existen_Duplicados_Nivel1_Nivel2_Vacio(String tcNivel1, String tcPlan)
        {
            if (_FacturaPlanes != null)
            {
                var loPlanes = _FacturaPlanes._Items.Where(x => x._Secundaria.Trim() == tcNivel1.Trim() && x._Plancont == tcPlan);

                int loCountSecnivel2Vacio = loPlanes.Where(x => String.IsNullOrWhiteSpace(x._Secnivel2)).Count();
                int loCountNoVacio = loPlanes.Where(x => !String.IsNullOrWhiteSpace(x._Secnivel2)).Count();

                if (loCountSecnivel2Vacio > 0 && loCountNoVacio > 0) return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Returns true when at least two plan rows share the same trimmed secondary, level-2
        /// secondary and plan. A null _FacturaPlanes counts as no duplicates.
        /// </summary>
        public bool _Existen_Duplicados_Secundarias()
        {
            if (_FacturaPlanes != null)
            {
                var DjDupes = _FacturaPlanes._ToDataTable().AsEnumerable()
                    .GroupBy(i => new {
                        Secnivel1 = i.Field<string>("_Secundaria").Trim(),
                        Secnivel2 = i.Field<string>("_Secnivel2").Trim(),
                        Plancont = i.Field<string>("_Plancont").Trim()
                    })
                    .Where(g => g.Count() > 1)
                    .Select(g => new {
                        Secnivel1 = g.Key.Secnivel1,
                        Secnivel2 = g.Key.Secnivel2,
                        Plancont = g.Key.Plancont,
                    })
                    .ToList();

                if (DjDupes.Count > 0) return true;
                return false;
            }
            return false;
        }

        /// <summary>
        /// Copies the secondaries of plan tcPlan into the invoice's plan rows, skipping any row
        /// that already has the same plan, secondary and level-2 value. On failure it fills
        /// _Mensaje_Error and returns false, and true means the plan exists and had at least one
        /// secondary.
        /// </summary>
        public bool ImportarPlanAnalitico(string tcPlan)
        {
            if (String.IsNullOrEmpty(tcPlan))
            {
                _Mensaje_Error = "El plan analítico orígen no puede estar en blanco.";
                return false;
            }

            PlanContable loPlanOrigen = new PlanContable(tcPlan);
            loPlanOrigen._Load();

            if (loPlanOrigen._Existe_Registro())
            {
                // Only secondaries whose own plan equals tcPlan are taken, so an empty filtered
                // list is reported as having nothing to copy.
                List<PlanContable.SecundariasPlan.SecundariaPlan> loLista =
                            loPlanOrigen._SecundariasPlan._Items.Where
                                (loEle => loEle._PlanContable == tcPlan).ToList();
                if (!loLista.Any())
                {
                    _Mensaje_Error = "No hay datos que copiar para este plan analítico.";
                    return false;
                }

                foreach (PlanContable.SecundariasPlan.SecundariaPlan loSecundaria in loLista)
                {
                    if (!_FacturaPlanes._Items.Where(loEle => loEle._Plancont == loSecundaria._PlanContable &&
                        loEle._Secundaria == loSecundaria._Secundaria1 &&
                        loEle._Secnivel2 == loSecundaria._Secundaria2).Any())
                    {
                        // The new row is created through _NewItem, so it becomes part of
                        // _FacturaPlanes without a separate add call.
                        FacturaPlanes.FacturaPlan loItem = _FacturaPlanes._NewItem(-1);
                        loItem._Plancont = loSecundaria._PlanContable;
                        loItem._Secundaria = loSecundaria._Secundaria1;
                        loItem._Secnivel2 = loSecundaria._Secundaria2;
                        // The code joins the two levels with a dot. For example, "100" and "20"
                        // give "100.20", and an empty level 2 leaves just "100". The name lookup,
                        // however, always receives the joined form, "100." in that case.
                        loItem._CodAnalit = string.IsNullOrEmpty(loSecundaria._Secundaria2) ? loSecundaria._Secundaria1 : loSecundaria._Secundaria1.ToString().Trim() + "." + loSecundaria._Secundaria2;
                        loItem._NomAnalit = FUNCTIONS._AnalitNombre(loSecundaria._Secundaria1 + "." + loSecundaria._Secundaria2);
                    }
                }

                // When either global flag wl_repasi or wl_distsec is true, the percentages of the
                // plan's rows are redistributed after the import.
                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_repasi")) ||
                     Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_distsec")))
                {
                    _FacturaPlanes._RepartirPorcentaje(tcPlan);
                }
            }
            else
            {
                _Mensaje_Error = "El plan analítico orígen no existe.";
                return false;
            }

            return true;
        }
        #endregion

        #region Methods protejados

        /// <summary>
        /// Returns true unless the counterparts contain no sales account but at least one purchase
        /// account and the user then answers No. Blank accounts are not counted on either side.
        /// </summary>
        private bool _Warnings_Factura()
        {
            // -------------------------------------------------
            // Contrapartidas con cuentas de ventas y de compra
            // -------------------------------------------------
            int lnCounVenta = _oGeneradorFactura._ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta) && CONTABILIDAD._EsVenta(x._Cuenta, 1)).Count();
            int lnCountCompra = _oGeneradorFactura._ContrapartidasLineas.Where(x => !string.IsNullOrWhiteSpace(x._Cuenta) && CONTABILIDAD._EsCompra(x._Cuenta, 1)).Count();

            if (lnCounVenta == 0 && lnCountCompra > 0)
            {
                // The group shown in the message is the first character of the configured sales
                // and purchase account prefixes.
                string lcGrupoVentas = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta")).Substring(0, 1);
                string lcGrupoCompras = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra")).Substring(0, 1);
                // The default button is No, so dismissing the dialog with Enter stops the posting.
                return FUNCTIONS._MessageBox("No se ha detectado en las contrapartidas del asiento de la factura de venta que se va a generar ninguna cuenta de ventas (grupo " + lcGrupoVentas + ")." + Environment.NewLine + Environment.NewLine + "Sin embargo, se han detectado " + lnCountCompra.ToString() + " cuenta/s de compras (grupo " + lcGrupoCompras + ") lo cual no encaja con la estructura tradicional de un asiento de factura de ventas." + Environment.NewLine + Environment.NewLine + "¿Está seguro de continuar con la contabilización de la factura de venta?", "Factura de ventas", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes;
            }

            return true;
        }

        /// <summary>
        /// Returns an empty list, not null, when _ListaGirosFactura yields no table. Each row
        /// becomes one PrevisionCobro built from its company, period, invoice, order, unpaid and
        /// pending columns.
        /// </summary>
        private List<PrevisionCobro> obtenerVencimientosFactura()
        {
            DataTable loDT = new DataTable();
            List<PrevisionCobro> loLista = new List<PrevisionCobro>();


            loDT = _ListaGirosFactura();
            if (loDT != null)
            {
                foreach (DataRow item in loDT.Rows)
                {
                    string lcEmpresa = Convert.ToString(item["empresa"]);
                    int lcPeriodo = Convert.ToInt32(item["periodo"]);
                    string lcFactura = Convert.ToString(item["factura"]);
                    int lcOrden = Convert.ToInt32(item["orden"]);
                    int lcImpagado = Convert.ToInt32(item["impagado"]);
                    int lcPendiente = Convert.ToInt32(item["pendiente"]);

                    PrevisionCobro loItem = new PrevisionCobro(lcEmpresa, lcPeriodo, lcFactura, lcOrden, lcImpagado, lcPendiente);
                    loLista.Add(loItem);
                }
                FUNCTIONS._DisposeDatatable(ref loDT);
            }

            return loLista;
        }

        /// <summary>
        /// Searches the last five fiscal years for a sales invoice whose siiorifra column holds
        /// this invoice's number. The out values are set to empty strings first, so they stay blank
        /// when nothing is found or _Numero is blank.
        /// </summary>
        private bool ExisteRectificacionAnterior(out string tcFactura, out string tcEjercicio)
        {
            bool llOk = false;
            tcFactura = "";
            tcEjercicio = "";
            DataTable loDT = new DataTable();

            if (String.IsNullOrWhiteSpace(_Numero)) return llOk;

            //Obtenemos los últimos 5 ejercicios de la empresa
            string[] laEjercicios = FUNCTIONS._ObtenerUltimosEjercicios(5);
            string lcSql = "SELECT numero FROM [multiples_ejercicios].dbo.C_FACTUVEN WHERE empresa = " + DB.SQLString(_Empresa) + " AND siiorifra =  " + DB.SQLString(_Cabecera._Factura);
            DB.SQLExecEjer(lcSql, ref loDT, laEjercicios);

            llOk = loDT != null && loDT.Rows.Count > 0;
            if (llOk)
            {
                // Only the first matching row is reported, with its number and the ejercicio
                // column of that row, even if several credit notes exist.
                tcFactura = Convert.ToString(loDT.Rows[0]["numero"]).Trim();
                tcEjercicio = Convert.ToString(loDT.Rows[0]["ejercicio"]).Trim();
            }
            FUNCTIONS._DisposeDatatable(loDT);

            return llOk;
        }

        /// <summary>
        /// Returns the saved credit note, or null after showing the save error. The new document
        /// takes the given series and date, and everything else comes from this invoice.
        /// </summary>
        private obveVanFRA CrearFacturaRectificativa(string tcSerie, DateTime tdFecha)
        {
            decimal lnDto1;
            decimal lnDto2;
            decimal lnPeso;
            decimal lnComision;
            decimal lnImpCom;

            var loFraRecti = new obveVanFRA();

            if (!_ll_SerFact)
                loFraRecti._FacturaRectificativa = true;

            loFraRecti._New(_Empresa, tcSerie);
            loFraRecti._Cabecera._Cliente = _Cabecera._Cliente;
            // _New assigns the new document its own number, and cloning the header would overwrite
            // it with the original's. The number is therefore kept here and restored right after
            // the clone.
            string lcNumero = loFraRecti._Cabecera._Factura; loFraRecti._Cabecera._Clonar(_Cabecera);
            // The SII reference, accounting entry link and dates are reset so that the copy is not
            // tied to the original's entry or dates.
            loFraRecti._Cabecera._SIIFraMod = String.Empty;
            loFraRecti._Cabecera._Factura = lcNumero;
            loFraRecti._cAsi = "";
            loFraRecti._Cabecera._FechaFac = tdFecha;
            loFraRecti._Fecha = tdFecha;
            loFraRecti._Pie._Clonar(_Pie);

            //Centros Administrativos
            if (_CentrosAdministrativos.Count() > 0 && _CentrosAdministrativos._ExistenRegistros)
            {
                loFraRecti._CentrosAdministrativos._Clear();
                loFraRecti._CentrosAdministrativos._Clonar(_CentrosAdministrativos);
            }

            foreach (obveVanLinFRA loLinia in _Lineas)
            {
                // Each line is cloned and then made negative. _nLineaReal keeps the original line
                // number so the credit line can be traced back.
                obveVanLinFRA loNuevaLinia = loFraRecti._AddLinea(-1);
                loNuevaLinia._Clonar(loLinia);

                loFraRecti._oForm = new frmDocVentaFra();
                loNuevaLinia._nLineaReal = loLinia._nLinea;


                loNuevaLinia._Abonando = true;

                // Discounts and commission are read before the quantities are changed and written
                // back afterwards, so the credit line keeps the original values whatever the
                // quantity setters recalculate.
                lnDto1 = loNuevaLinia._Dto1;
                lnDto2 = loNuevaLinia._Dto2;
                lnPeso = loNuevaLinia._Peso;
                lnComision = loNuevaLinia._Comision;
                lnImpCom = loNuevaLinia._ImpCom;

                Dictionary<string, string> loParam = new Dictionary<string, string>();
                // These parameters identify the original line (company, number, letter, real line
                // and period) for the delegated unit handling of the credit note.
                loParam.Add("Empresa", loLinia._Empresa);
                loParam.Add("Numero", loLinia._Numero);
                loParam.Add("Letra", loLinia._Letra);
                loParam.Add("Linia", loLinia._LineaReal.ToString());
                loParam.Add("Periodo", loLinia.DocVenta._EjercicioDB);
                loNuevaLinia.__Gestion_Delegada_Ext_Unidades_Abono(loLinia._Unidades * -1, loParam);
                loNuevaLinia._Traspasando = true;
                // With wl_Cajas active and boxes on the line, units are not assigned here, and
                // only the boxes are negated (2 becomes -2). Otherwise units are negated directly,
                // for example 5 becomes -5.
                if (!Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas")) || loLinia._Cajas == 0)
                    loNuevaLinia._Unidades = loLinia._Unidades * -1;
                loNuevaLinia._Cajas = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Cajas")) && (loLinia._Cajas != 0) ? loLinia._Cajas * -1 : loLinia._Cajas;
                // Weight is negated only when wl_Peso is active and the weight is non-zero,
                // otherwise it is copied unchanged.
                loNuevaLinia._Peso = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Peso")) && loLinia._Peso != 0 ? loLinia._Peso * -1 : loLinia._Peso;
                loNuevaLinia._Dto1 = lnDto1;
                loNuevaLinia._Dto2 = lnDto2;
                loNuevaLinia._Comision = lnComision;
                // The commission amount is negated while the commission rate is kept, so the
                // credited commission cancels the original one.
                loNuevaLinia._ImpCom = lnImpCom * -1;
                loNuevaLinia._Traspasando = false;
                loNuevaLinia._Abonando = false;
                loNuevaLinia._Save();
            }

            loFraRecti._oForm = null;


            // Datos adicionales de la factura
            CrearDatosAdicionalesAbono(ref loFraRecti);
            // Portes
            CrearPortesAbono(ref loFraRecti);
            // Datos Rectificativa
            CrearDatosRectificativaAbono(ref loFraRecti);


            if (!(loFraRecti._Save()))
            {
                _MessageBox(loFraRecti._Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return null;
            }
            // Properties are passed to the log only when the saved credit note received a number.
            _lLog = FUNCTIONS._LogController()?._Log(loFraRecti, null, string.IsNullOrWhiteSpace(loFraRecti._Numero) ? null : loFraRecti._GetPropiedades());


            return loFraRecti;
        }

        /// <summary>
        /// Copies this invoice's additional data into the credit note, clears its SII reference,
        /// and negates the cadastral reference amounts and exempt bases, so that 1200 becomes
        /// -1200. The result is then saved.
        /// </summary>
        private void CrearDatosAdicionalesAbono(ref obveVanFRA toFraRecti)
        {
            toFraRecti._DatosAdicionalesFactura._Clonar(_DatosAdicionalesFactura);
            toFraRecti._DatosAdicionalesFactura._DatosGenerales._SIIFraMod = String.Empty;
            foreach (IAsientosDatosReferenciaCatastral loEle in toFraRecti._DatosAdicionalesFactura._DatosReferenciasCatastrales._Referencias)
            {
                loEle._Importe *= -1;
            }
            foreach (IExencionesSII item in toFraRecti._DatosAdicionalesFactura._DatosExenta._SIIDesgloseExenciones)
            {
                item._Base *= -1;
            }
            toFraRecti._DatosAdicionalesFactura._Save();
        }
        #endregion
    }
}
