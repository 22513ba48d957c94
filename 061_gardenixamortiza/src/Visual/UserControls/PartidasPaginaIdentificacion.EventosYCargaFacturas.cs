/*
 * Handles events on a form page that links a record to a sale invoice and a purchase invoice, and
 * keeps its VAT quota fields in step. When an invoice number or an account code changes,
 * ComprobarFactura looks the invoice up among a browse button's results for that customer or
 * supplier. It then reads the invoice data from the Partidas maintenance object and copies it into
 * both that object and the page controls. The shared _lCargando flag is raised while data is
 * copied in, so that the change handlers fired by those assignments return without starting
 * another lookup. The Enter handlers store the previous invoice number in the control's Tag, and
 * the Leave handlers compare against it.
 */
#pragma warning disable CS1591,CS0114,CS0108,CS8618,CS8600,CS8602,CS8603,CS8604,CS0169,CS0649,CS0219
using System.Linq;

namespace gardenix.amortiza.Visual.UserControls
{
    public partial class PartidasPaginaIdentificacion : brinoria.formul.UserControls.PaginaManteBase, brinoria.interficies.ITabMante
    {
        /// <summary>
        /// Runs after the sale-invoice browse closes. It only acts when the user accepted and the
        /// result dictionary has at least four entries. The keys EJERCICIO and FACTURA are read
        /// directly, so both must be present. The customer is taken from the page, not from the
        /// browse. If loading fails, the info panel is shown and the linked sale entry is cleared.
        /// </summary>
        private void BtBrowFacturasVenta__Click_After(bool tlAceptar)
        {
            if (tlAceptar && this.btBrowFacturasVenta._CodigosDiccionario is not null && this.btBrowFacturasVenta._CodigosDiccionario.Count >= 4)
            {
                bool llCargado = false;
                string lcEjercicio = this.btBrowFacturasVenta._CodigosDiccionario["EJERCICIO"].ToString();
                string lcFactura = this.btBrowFacturasVenta._CodigosDiccionario["FACTURA"].ToString();
                System.Collections.Generic.Dictionary<string, object> loDatosFactura = ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._DatosAsientoVentaEjer(lcEjercicio, lcFactura, this.txtClienteVenta._Codigo);
                llCargado = this.CargarFacturaVenta(loDatosFactura);
                this.ewInfoVenta.Visible = !llCargado;
                if (!llCargado)
                {
                    ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._Asi_Venta = "";
                }
            }
        }

        /// <summary>
        /// The first entry of the identification combo sets the sales prorrata to 100 percent; any
        /// other entry sets it to 0.
        /// </summary>
        private void cmbIdentificacion_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cmbIdentificacion.SelectedIndex == 0)
            {
                this.txtPorcentajeProrrataVenta.Value = 100;
            }
            else
            {
                this.txtPorcentajeProrrataVenta.Value = 0;
            }
        }

        /// <summary>
        /// A new VAT type changes the quota, so the base-amount handler is rerun to recompute the
        /// supported and deductible quotas.
        /// </summary>
        private void txtTipoIva__Codigo_Cambiado()
        {
            this.txtBaseImponible_ValueChanged(null, new System.EventArgs());
        }

        /// <summary>
        /// Recomputes the quotas only while a record is being edited and a VAT type is set.
        /// CalcularCuotaSegunBaseImponible returns the supported quota and reports through
        /// llDeducible whether it may be deducted. The stored _Cuota_Soportada is read back from
        /// the control after assignment, so object and screen hold the same value.
        /// </summary>
        private void txtBaseImponible_ValueChanged(object sender, System.EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(this.txtTipoIva._Codigo) && this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
            {
                bool llDeducible = true;
                decimal lnCuotaSoportada = ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante)).CalcularCuotaSegunBaseImponible(this.txtBaseImponible.Value, ref llDeducible);
                this.txtCuotaSoportada.Value = lnCuotaSoportada;
                ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._Cuota_Soportada = this.txtCuotaSoportada.Value;
                if (llDeducible)
                {
                    if (this._llProrrata)
                    {
                        // With prorrata the deductible part is the quota times the percentage,
                        // rounded to two decimals. For example, a quota of 10.01 at 33 percent
                        // gives 3.3033, which is stored as 3.30.
                        this.txtCuotaDeducible.Value = brinoria.functions.FUNCTIONS._Round(lnCuotaSoportada * (this.txtPorcentajeProrrata.Value / 100), 2);
                    }
                    else
                    {
                        this.txtCuotaDeducible.Value = lnCuotaSoportada;
                    }
                }
                else
                {
                    // A non-deductible VAT type leaves nothing to deduct, whatever the prorrata.
                    this.txtCuotaDeducible.Value = 0;
                }
                ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._Cuota_Deducible = this.txtCuotaDeducible.Value;
            }
        }

        /// <summary>
        /// A new prorrata percentage only changes the deductible quota, which the base-amount
        /// handler recomputes.
        /// </summary>
        private void txtPorcentajeProrrata_ValueChanged(object sender, System.EventArgs e)
        {
            this.txtBaseImponible_ValueChanged(sender, e);
        }

        private void TxtFacturaVenta_Enter(object sender, System.EventArgs e)
        {
            // Stores the invoice number as it was on entry, so the Leave handler can tell whether
            // the user changed it.
            this.txtFacturaVenta.Tag = this.txtFacturaVenta._Factura;
        }
        private void TxtFacturaVenta_Leave(object sender, System.EventArgs e)
        {
            // Programmatic assignments during a load also fire Leave, and these must not start a
            // second lookup.
            if (this._lCargando)
            {
                return;
            }
            string lcFacturaAnterior = System.Convert.ToString(this.txtFacturaVenta.Tag);
            if (lcFacturaAnterior != this.txtFacturaVenta._Factura)
            {
                //TRUE: POR QUE SI CAMBIO LA FACTURA HAY QUE CAMBIAR EL CLIENTE, o lo que es lo mismo va asociado a una venta
                if (!this.ComprobarFactura(true))
                {
                    // Puts back the number saved on Enter.
                    this.txtFacturaVenta._Factura = lcFacturaAnterior;
                }
            }
        }

        private void TxtFacturaCompra_Enter(object sender, System.EventArgs e)
        {
            // Stores the purchase invoice number as it was on entry, for comparison in
            // TxtFacturaCompra_Leave.
            this.txtFacturaCompra.Tag = this.txtFacturaCompra._Factura;
        }
        private void TxtFacturaCompra_Leave(object sender, System.EventArgs e)
        {
            if (this._lCargando)
            {
                return;
            }
            string lcFacturaAnterior = System.Convert.ToString(this.txtFacturaCompra.Tag);
            if (lcFacturaAnterior != this.txtFacturaCompra._Factura)
            {
                // FALSE: POR QUE SI CAMBIO LA FACTURA HAY QUE CAMBIAR EL PROVEEDOR, o lo que es lo mismo va asociado a una compra
                if (!this.ComprobarFactura(false))
                {
                    // Puts back the number saved on Enter.
                    this.txtFacturaCompra._Factura = lcFacturaAnterior;
                }
            }
        }

        /// <summary>
        /// Runs before the supplier code is accepted, with the candidate value. When the candidate
        /// equals the current code, tlOk is set to false and no lookup is made. Otherwise the
        /// candidate is passed to ComprobarFactura, so the check uses the new supplier rather than
        /// the one the control still holds.
        /// </summary>
        private void TxtProveedor__Codigo_Cambiado_Before_Extended(object sender, string tcValorCandidato, ref bool tlOk)
        {
            if (this._lCargando)
            {
                return;
            }
            if (this.txtProveedor._Codigo is not null && this.txtProveedor._Codigo == tcValorCandidato)
            {
                // NO HAY CAMBIO EN EL CODIGO DE PROVEEDOR
                tlOk = false;
                return;
            }
            if (!this.ComprobarFactura(false, tcValorCandidato))
            {
                tlOk = false;
            }
        }

        /// <summary>
        /// Runs after the supplier code has changed and checks the purchase invoice again with the
        /// code now in the control.
        /// </summary>
        private void TxtProveedor__Codigo_Cambiado()
        {
            if (this._lCargando)
            {
                return;
            }
            bool lcRespuesta = this.ComprobarFactura(false, this.txtProveedor._Codigo);
        }

        private void TxtClienteVenta__Codigo_Cambiado()
        {
            if (this._lCargando)
            {
                return;
            }
            //SI CAMBIA EL CLIENTE HAY QUE COMPROBAR LA VENTA, 
            // YA SEA EL NUMERO DE FACTURA, O COMO MINIMO REVISAR QUE EL CLIENTE ASOCIADO SEA EL MISMO
            bool lcRespuesta = this.ComprobarFactura(true);
        }

        /// <summary>
        /// Validates the sale invoice (tlVenta true) or the purchase invoice (false) against the
        /// chosen customer or supplier and loads its data when it is found. tcProveedor replaces
        /// the supplier code from the control when it is not blank. The method reports true on
        /// every path shown, including while loading and when data is cleared.
        /// </summary>
        private bool ComprobarFactura(bool tlVenta = true, string tcProveedor = "")
        {
            if (this._lCargando)
            {
                return true;
            }
            if (tlVenta)
            {
                string lcFactura = this.txtFacturaVenta._Factura;
                string lcCliente = this.txtClienteVenta._Codigo;

                // Without both an invoice number and a customer nothing can be looked up, so the
                // sale amounts are reset instead.
                if (string.IsNullOrWhiteSpace(lcFactura) || string.IsNullOrWhiteSpace(lcCliente))
                {
                    this.VaciarDatosFactura(tlVenta);
                    return true;
                }
                // The browse button doubles as the query engine. Sales are searched in the
                // ivareper table across four fiscal years back, filtered to the customer's
                // account.
                this.btBrowFacturasVenta._NumeroEjerciciosAtras = 4;
                this.btBrowFacturasVenta._TablaConsulta = "ivareper";
                this.btBrowFacturasVenta._CuentaConsulta = lcCliente;
                System.Data.DataTable loTabla = this.btBrowFacturasVenta._ObtenerResultados();
                bool llCargado = false;
                if (loTabla is not null && loTabla.Rows.Count > 0)
                {
                    // Single quotes are doubled for the DataTable filter syntax. For example,
                    // invoice A'1 becomes the filter factura = 'A''1'. If several years hold the
                    // same number, the first matching row decides the fiscal year.
                    System.Data.DataRow[] loFacturas = loTabla.Select($"factura = '{lcFactura.Replace("'", "''")}'");
                    if (loFacturas is not null && loFacturas.Count() > 0)
                    {
                        string lcEjercicio = System.Convert.ToString(loFacturas.First()["ejercicio"]);
                        System.Collections.Generic.Dictionary<string, object> loDatosFactura = ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._DatosAsientoVentaEjer(lcEjercicio, lcFactura, lcCliente);
                        // Data is copied into the record only while it is being edited. In any
                        // other state the info panel is shown and the sale entry link is cleared.
                        if (loDatosFactura is not null && loDatosFactura.Count > 0 &&
                            this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        {
                            llCargado = this.CargarFacturaVenta(loDatosFactura);
                        }
                    }
                }
                this.ewInfoVenta.Visible = !llCargado;
                if (!llCargado)
                {
                    ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._Asi_Venta = "";
                }
            }
            else
            {
                string lcFactura = this.txtFacturaCompra._Factura;
                // The supplier passed in by the Before handler takes priority over the control's
                // current code.
                string lcProveedor = string.IsNullOrWhiteSpace(tcProveedor) ? this.txtProveedor._Codigo : tcProveedor;

                if (string.IsNullOrWhiteSpace(lcFactura) || string.IsNullOrWhiteSpace(lcProveedor))
                {
                    this.VaciarDatosFactura(tlVenta);
                    return true;
                }
                // Purchases are searched in ivasopor across ten fiscal years back, filtered to the
                // supplier's account.
                this.btBrowFacturasCompra._NumeroEjerciciosAtras = 10;
                this.btBrowFacturasCompra._TablaConsulta = "ivasopor";
                this.btBrowFacturasCompra._CuentaConsulta = lcProveedor;
                System.Data.DataTable loTabla = this.btBrowFacturasCompra._ObtenerResultados();
                bool llCargado = false;
                string lcEjercicio = string.Empty;
                if (loTabla is not null && loTabla.Rows.Count > 0)
                {
                    System.Data.DataRow[] loFacturas = loTabla.Select($"factura = '{lcFactura.Replace("'", "''")}'");
                    if (loFacturas is not null && loFacturas.Count() > 0)
                    {
                        lcEjercicio = System.Convert.ToString(loFacturas.First()["ejercicio"]);
                        System.Collections.Generic.Dictionary<string, object> loDatosFactura = ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._DatosAsientoCompraEjer(lcEjercicio, lcFactura, lcProveedor);
                        if (loDatosFactura is not null && loDatosFactura.Count > 0 &&
                            this._ewMante._Estado == brinoria.ewbase.ewMante._EstadosMantenimiento.EditandoRegistro)
                        {
                            llCargado = this.CargarFacturaCompra(loDatosFactura);
                        }
                    }
                }
                // When the invoice was found but its data was not loaded, the purchase still
                // counts as linked if the entry already stored in _Asi_Compra exists for the
                // current company in that invoice's fiscal year.
                if (!llCargado && !string.IsNullOrEmpty(lcEjercicio))
                {
                    //TENDRIA QUE SER UN ASIENTO QUE YA EXISTA PERO QUE NO TENGA ASIVEN RELLENO
                    llCargado = ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._Existe_Asiento(brinoria.@global.EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim(), lcEjercicio
                        , ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._Asi_Compra);
                }
                // The info panel is shown whenever no purchase was linked, and the stale entry
                // reference is cleared.
                this.ewInfoCompra.Visible = !llCargado;
                if (!llCargado)
                {
                    ((gardenix.amortiza.Negocio.Mantes.Partidas)(this._ewMante))._Asi_Compra = "";
                }
            }
            return true;
        }

        /// <summary>
        /// Resets the amounts of one side in both the maintenance object and the controls. For a
        /// sale, only the base amount and the charged quota are reset. For a purchase, the entry
        /// link, the VAT type, the prorrata, the base amount and both quotas are reset.
        /// </summary>
        private void VaciarDatosFactura(bool tlVenta)
        {
            gardenix.amortiza.Negocio.Mantes.Partidas loMante = this._ewMante as gardenix.amortiza.Negocio.Mantes.Partidas;
            if (tlVenta)
            {
                loMante._Base_Imponible_Venta = 0;
                this.txtBaseImponibleVenta.Value = 0;
                this.txtCuotaRepercutida.Value = 0;
                loMante._Cuota_Repercutida = 0;
            }
            else
            {
                loMante._Asi_Compra = "";
                loMante._Tipo_IVA = "";
                this.txtTipoIva._Codigo = "";
                loMante._Porcentaje_Prorrata = 0;
                this.txtPorcentajeProrrata.Value = 0;
                loMante._Base_Imponible = 0;
                this.txtBaseImponible.Value = 0;
                this.txtCuotaSoportada.Value = 0;
                loMante._Cuota_Soportada = 0;
                this.txtCuotaDeducible.Value = 0;
                loMante._Cuota_Deducible = 0;
            }
        }

        private bool CargarFacturaVenta(System.Collections.Generic.Dictionary<string, object> toDatosFactura)
        {
            // Refuses to load while another load is running or when there is no data. A false
            // result leaves the info panel visible for the caller.
            if (this._lCargando || toDatosFactura is null || (toDatosFactura is not null && toDatosFactura.Count <= 0))
            {
                return false;
            }
            // Raised before any control is assigned, so that setting the invoice and customer
            // controls does not re-enter ComprobarFactura through their change handlers.
            this._lCargando = true;
            gardenix.amortiza.Negocio.Mantes.Partidas loMante = this._ewMante as gardenix.amortiza.Negocio.Mantes.Partidas;

            // Expects the keys fecha, factura, cliente, asiventa, baseiva and cuotaiva. The
            // dictionary indexer throws if any of them is missing.
            loMante._Fecha_Entrega_Bien = System.Convert.ToDateTime(toDatosFactura["fecha"]);
            this.txtFechaEntrega.Value = System.Convert.ToDateTime(loMante._Fecha_Entrega_Bien);
            loMante._Factura_Venta = System.Convert.ToString(toDatosFactura["factura"]);
            this.txtFacturaVenta._Factura = loMante._Factura_Venta;
            loMante._Cliente_Venta = System.Convert.ToString(toDatosFactura["cliente"]);
            this.txtClienteVenta._Codigo = loMante._Cliente_Venta;
            loMante._Asi_Venta = System.Convert.ToString(toDatosFactura["asiventa"]);
            loMante._Base_Imponible_Venta = System.Convert.ToDecimal(toDatosFactura["baseiva"]);
            this.txtBaseImponibleVenta.Value = loMante._Base_Imponible_Venta;
            loMante._Cuota_Repercutida = System.Convert.ToDecimal(toDatosFactura["cuotaiva"]);
            this.txtCuotaRepercutida.Value = loMante._Cuota_Repercutida;

            this._lCargando = false;
            return true;
        }

        /// <summary>
        /// Loads purchase invoice data the same way. It expects fecha, factura, proveedor, tipoiva,
        /// asicompra, tpcprorrata, baseivadedu and baseivanodedu.
        /// </summary>
        private bool CargarFacturaCompra(System.Collections.Generic.Dictionary<string, object> toDatosFactura)
        {
            if (this._lCargando || toDatosFactura is null || (toDatosFactura is not null && toDatosFactura.Count <= 0))
            {
                return false;
            }
            this._lCargando = true;
            gardenix.amortiza.Negocio.Mantes.Partidas loMante = this._ewMante as gardenix.amortiza.Negocio.Mantes.Partidas;

            loMante._Fecha_Adquisicion_Bien = System.Convert.ToDateTime(toDatosFactura["fecha"]);
            this.txtFechaAdquisicion.Value = System.Convert.ToDateTime(loMante._Fecha_Adquisicion_Bien);
            loMante._Factura_Compra = System.Convert.ToString(toDatosFactura["factura"]);
            this.txtFacturaCompra._Factura = loMante._Factura_Compra;
            loMante._Proveedor_Compra = System.Convert.ToString(toDatosFactura["proveedor"]);
            this.txtProveedor._Codigo = loMante._Proveedor_Compra;
            loMante._Tipo_IVA = System.Convert.ToString(toDatosFactura["tipoiva"]);
            this.txtTipoIva._Codigo = loMante._Tipo_IVA;
            loMante._Asi_Compra = System.Convert.ToString(toDatosFactura["asicompra"]);
            // A zero prorrata from the invoice keeps the percentage already held by the record
            // rather than overwriting it.
            if (System.Convert.ToDecimal(toDatosFactura["tpcprorrata"]) != 0)
            {
                //PUEDE SER CERO PARQUE SOLO HA HECHO LA FACTURA DIRECTAMENTE Y NO HA PASADO POR CONTABLE
                loMante._Porcentaje_Prorrata = System.Convert.ToDecimal(toDatosFactura["tpcprorrata"]);
            }
            this.txtPorcentajeProrrata.Value = loMante._Porcentaje_Prorrata;
            // The taxable base is the deductible base plus the non-deductible base. For example,
            // 800 plus 200 gives 1000.
            loMante._Base_Imponible = System.Convert.ToDecimal(toDatosFactura["baseivadedu"]) + System.Convert.ToDecimal(toDatosFactura["baseivanodedu"]);
            this.txtBaseImponible.Value = loMante._Base_Imponible;

            //AL CAMBIAR EL IMPORTE NO SE DISPARA EL TXTBOX_CHANGED -> this.txtBaseImponible_ValueChanged();
            this.txtBaseImponible_ValueChanged(null, new System.EventArgs());

            // Cleared only after the quotas are recomputed. The base-amount handler does not check
            // the flag, so it still runs during the load.
            this._lCargando = false;
            return true;
        }

        /// <summary>
        /// Releases the designer's component container when disposing, and then lets the base page
        /// dispose itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components is not null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
