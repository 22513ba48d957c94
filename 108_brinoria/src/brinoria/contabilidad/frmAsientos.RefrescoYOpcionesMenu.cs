using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.functions;
using brinoria.objetos;

using brinoria.ewbase;
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;

#if ewlectura
using brinoria.enanlectura.Factury;

#endif


namespace brinoria.contabilidad
{
    public partial class frmAsientos : brinoria.formul.FormBaseDocumento
    {
        private void cambioCuentaRegistrosIvaRetEos(String tcCuentaAnterior, String tcCuentaNueva)
        {
            // uTILIZAMOS DIRECTAMENTE EL OBJETO DE ASIENTOS YA QUE ESTE TIENE LOS MÉTODOS DE ACTUALIZAR IVAS Y RETENCIONES.
            Asientos loAsiento = (Asientos)this._oAsiento;
            string lcTabla = string.Empty;

            eTipoCuenta leTipoCuentaIva = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? eTipoCuenta.IVARepercutido : eTipoCuenta.IVASoportado;
            eTipoCuenta leTipoCuentaRet = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? eTipoCuenta.RetencionRepercutida : eTipoCuenta.RetencionSoportada;
            int lnTipoIvaExento = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? 1 : 2;


            if (this._TipoAsientoCambioCuentas != TipoAsientoCambioCuentas.Nomina)
            {
                var lineasIva = loAsiento._Lineas.Where(lin => lin._EsIva && lin._DatosIva != null && lin._DatosIva._eTipoIVA == leTipoCuentaIva && lin._DatosIva._Cuenta == tcCuentaAnterior);
                if (lineasIva.Count() > 0)
                {
                    lineasIva.ToList().ForEach(lin =>
                    {
                        lin._DatosIva._Cuenta = tcCuentaNueva;
                        lin._Save();
                    });
                }

                var lineasIvaExento = loAsiento._Lineas.Where(lin => lin._EsIvaExento && lin._DatosIvaExento != null && lin._DatosIvaExento._Tipo == lnTipoIvaExento && lin._DatosIvaExento._Cuenta == tcCuentaAnterior);
                if (lineasIvaExento.Count() > 0)
                {
                    lineasIvaExento.ToList().ForEach(lin =>
                    {
                        lin._DatosIvaExento._Cuenta = tcCuentaNueva;
                        lin._Save();
                    });
                }
            }

            var lineasRetenciones = loAsiento._Lineas.Where(lin => lin._EsRetencion && lin._DatosRetencion != null && lin._DatosRetencion._eTipoRet == leTipoCuentaRet && lin._DatosRetencion._Cuenta == tcCuentaAnterior);
            if (lineasRetenciones.Count() > 0)
            {
                lineasRetenciones.ToList().ForEach(lin =>
                {
                    lin._DatosRetencion._Cuenta = tcCuentaNueva;
                    lin._Save();
                });
            }

            // SI TRABAJA EOS RECUPERAMOS EL REGISTRO DEL OBJETO EOS
            if (EW_GLOBAL._Empresa._TrabajaEOS && loAsiento._DatosEOS != null && this.cuentaValidaEOS(tcCuentaNueva))
            {
                int lnTipoEOS = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? 1 : 0;

                var lineasEOS = loAsiento._DatosEOS.Where(lin => lin._TipoEOS == lnTipoEOS && lin._Cuenta == tcCuentaAnterior);
                if (lineasEOS.Count() > 0)
                {
                    lineasEOS.ToList().ForEach(lin =>
                    {
                        lin._Cuenta = tcCuentaNueva;
                        lin._Save();
                    });
                }
            }



            // Se actualiza el 347 si lo hay
            if (this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaCompra
                || this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta)
            {
                String lcTipoRegistro = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? "R" : "S";

                DataTable ldtRegMod347i = new DataTable();

                DB.SQLExec("SELECT ASI FROM " + DB.SQLDatabase("gestion", "mod347i") + "  " +
                           "WHERE EMPRESA=" + DB.SQLString(_cEmpresa) + " AND CUENTA=" + DB.SQLString(tcCuentaAnterior) + " AND NUMFRA=" + DB.SQLString(_oAsiento._Factura) + " AND TIPO=" + DB.SQLString(lcTipoRegistro), ref ldtRegMod347i);

                if (ldtRegMod347i.Rows.Count > 0
                    && !String.IsNullOrWhiteSpace(Convert.ToString(ldtRegMod347i.Rows[0]["asi"]))
                    && loAsiento._Lineas.Where(lin => lin._Asi == (Convert.ToString(ldtRegMod347i.Rows[0]["asi"]))).FirstOrDefault() != null)
                {
                    DB.SQLExec("UPDATE " + DB.SQLDatabase("gestion", "mod347i") + "  " +
                               "SET CUENTA=" + DB.SQLString(tcCuentaNueva) + " " +
                               "WHERE EMPRESA=" + DB.SQLString(_cEmpresa) + " AND CUENTA=" + DB.SQLString(tcCuentaAnterior) + " AND NUMFRA=" + DB.SQLString(_oAsiento._Factura) + " AND TIPO=" + DB.SQLString(lcTipoRegistro));
                }

                FUNCTIONS._DisposeDatatable(ldtRegMod347i);
            }

            // COMPROBAMOS SI NUESTRA CUENTA ES DE PROVEEDOR Y SI LO DEMÁS ES DE PROVEEDOR
            // ACTUALIZAMOS FRACEE Y MOD349R
            if (this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaCompra)
            {
                if (CONTABILIDAD._EsProveedor(tcCuentaAnterior) && CONTABILIDAD._EsProveedor(tcCuentaNueva))
                {
                    // ACTUALIZAMOS FRACEE SI LA FACTURA APARECE EN LA TABLA
                    DB.SQLExec("IF EXISTS (SELECT PROVEEDOR FROM " + DB.SQLDatabase("gestion", "fracee") + "  " +
                        "WHERE EMPRESA=" + DB.SQLString(_cEmpresa) + " AND PROVEEDOR=" + DB.SQLString(tcCuentaAnterior) +
                        " AND NUMFRA=" + DB.SQLString(_oAsiento._Factura) + " ) " +
                        "UPDATE " + DB.SQLDatabase("gestion", "fracee") + " " +
                        "SET PROVEEDOR=" + DB.SQLString(tcCuentaNueva) +
                        " WHERE EMPRESA=" + DB.SQLString(_cEmpresa) +
                        " AND PROVEEDOR=" + DB.SQLString(tcCuentaAnterior) +
                        " AND NUMFRA=" + DB.SQLString(_oAsiento._Factura));

                    // ACTUALIZAMOS MOD349R SI LA FACTURA APARECE EN LA TABLA
                    DB.SQLExec("IF EXISTS (SELECT CUENTA FROM " + DB.SQLDatabase("gestion", "mod349r") + "  " +
                        "WHERE EMPRESA=" + DB.SQLString(_cEmpresa) + " AND CUENTA=" + DB.SQLString(tcCuentaAnterior) +
                        " AND NUMFRA=" + DB.SQLString(_oAsiento._Factura) + " ) " +
                        "UPDATE " + DB.SQLDatabase("gestion", "mod349r") + " " +
                        "SET CUENTA=" + DB.SQLString(tcCuentaNueva) +
                        " WHERE EMPRESA=" + DB.SQLString(_cEmpresa) +
                        " AND CUENTA=" + DB.SQLString(tcCuentaAnterior) +
                        " AND NUMFRA=" + DB.SQLString(_oAsiento._Factura));
                } // SI SON PROVEEDORES
            } // SI ES FACTURA DE COMPRAS
        }


        private Boolean cuentaValidaEOS(String tcCuenta)
        {
            String lcWHERECuentaGastoEW_GLOBAL = Convert.ToString(EW_GLOBAL._GetVariable("wc_compra"));
            String lcWHERECuentaIngresoEW_GLOBAL = Convert.ToString(EW_GLOBAL._GetVariable("wc_venta"));

            // Comprobamos si es de gastos o ingresos
            Boolean llGasto = false;
            foreach (String lcCtaGasto in EW_GLOBAL._CtasGastosEOS)
            {
                if (!llGasto)
                    llGasto = tcCuenta.StartsWith(lcCtaGasto);

                if (llGasto)
                    break;
            }

            if (!llGasto)
            {
                foreach (String lcCtaIngreso in EW_GLOBAL._CtasIngresosEOS)
                {
                    if (!llGasto)
                        llGasto = tcCuenta.StartsWith(lcCtaIngreso);

                    if (llGasto)
                        break;
                }
            }

            if (!llGasto)
                return false;

            if ((this._oAsiento as Asientos)._Lineas.Where(linia => linia._Cuenta == tcCuenta).FirstOrDefault() == null)
                return false;

            return true;
        }





        void cambioCuentaRegistrosEos(String tcCuentaAnterior, String tcCuentaNueva)
        {
            // SI NO LA CUENTA NUEVA NO CUMPLE LAS CONDICIONES DEL EOS SALIMOS!
            if (!this.cuentaValidaEOS(tcCuentaNueva))
                return;

            // uTILIZAMOS DIRECTAMENTE EL OBJETO DE ASIENTOS YA QUE ESTE TIENE LOS MÉTODOS DE ACTUALIZAR IVAS Y RETENCIONES.
            Asientos loAsiento = (Asientos)this._oAsiento;
            string lcTabla = string.Empty;

            int lnTipoEOS = this._TipoAsientoCambioCuentas == TipoAsientoCambioCuentas.FacturaVenta ? 1 : 0;
            
            // SI TRABAJA EOS RECUPERAMOS EL REGISTRO DEL OBJETO EOS
            if (loAsiento._DatosEOS != null)
            {
                var lineasEOS = loAsiento._DatosEOS.Where(lin => lin._TipoEOS == lnTipoEOS && lin._Cuenta == tcCuentaAnterior);
                if (lineasEOS.Count() > 0)
                {
                    lineasEOS.ToList().ForEach(lin =>
                    {
                        lin._Cuenta = tcCuentaNueva;
                        lin._Save();
                    });                    
                }
            }
        }



        private void ColumnasReadonlyHaber(Boolean tlReadOnly = true)
        {
            if (mantegridLinies._Grid.Columns.Contains("Haber") && mantegridLinies._Grid.Columns["Haber"].ReadOnly != tlReadOnly)
                mantegridLinies._Grid.Columns["Haber"].ReadOnly = tlReadOnly;

            if (mantegridLinies._Grid.Columns.Contains("HaberDiv") && mantegridLinies._Grid.Columns["HaberDiv"].ReadOnly != tlReadOnly)
                mantegridLinies._Grid.Columns["HaberDiv"].ReadOnly = tlReadOnly;
        }

        private void RefrescarTelefono()
        {
            this.buttonTelefonosCtaContable._Clear();

            if (this._EstadoDocumento == EstadosDocumento.EntrandoNuevo)
            {
                if (!String.IsNullOrWhiteSpace(buttonTelefonosCtaContable.CuentaContable))
                    this.buttonTelefonosCtaContable.CuentaContable = String.Empty;
                this.buttonTelefonosCtaContable._Refresh(null);
            }
            else
            {
                IAsientosLinea loAsientoLinea = this.ObtenerIAsientosLinea(false);
                if (loAsientoLinea != null && !String.IsNullOrWhiteSpace(loAsientoLinea._Cuenta))
                    this.buttonTelefonosCtaContable.CuentaContable = loAsientoLinea._Cuenta;
                else if (!String.IsNullOrWhiteSpace(this.buttonTelefonosCtaContable.CuentaContable))
                    this.buttonTelefonosCtaContable.CuentaContable = String.Empty;

                this.buttonTelefonosCtaContable._Refresh(this.buttonTelefonosCtaContable._oEntidad);
            }
        }

        private void RefrescarCuenta(IAsientosLinea toIAsientosLinea = null)
        {
            if (llBorrarDocumento)
                return;

            String lcNombre = String.Empty;
            if (toIAsientosLinea != null && !String.IsNullOrWhiteSpace(toIAsientosLinea._Cuenta))
                lcNombre = toIAsientosLinea._oCuenta._Nombre.Trim();

            if (this.ewtextboxNombre.Text != lcNombre)
                this.ewtextboxNombre.Text = lcNombre;
            // ActualiarTelefonoParaEnvio
            RefrescarTelefono();

            // Refrescamos Saldo
            this.RefrescarSaldo(toIAsientosLinea);

            // Si es secundaria activamos los campos
            this.RefrescarPlanContable(toIAsientosLinea);

            this.BindingSecundarias();
        }

        private void RefrescarPlanContable(IAsientosLinea toIAsientosLinea = null)
        {
            // Para una empresa sin secundarias no hace nada
            if (!this._lSecundar)
                return;

            if (mantegridLinies._Grid.CurrentRow != null
                && mantegridLinies._Grid.Columns.Contains("PlanContable1")
                && mantegridLinies._Grid.Columns.Contains("PlanContable2")
                && toIAsientosLinea != null)
            {
                DataGridViewRow grdRow = mantegridLinies._Grid.CurrentRow;

                grdRow.Cells["PlanContable1"].ReadOnly = !toIAsientosLinea._Secundaria;
                grdRow.Cells["PlanContable2"].ReadOnly = !toIAsientosLinea._Secundaria;

                // Las columnas
                mantegridLinies._Grid.Columns["PlanContable1"].ReadOnly = !toIAsientosLinea._Secundaria;
                mantegridLinies._Grid.Columns["PlanContable2"].ReadOnly = !toIAsientosLinea._Secundaria;
            }
        }

        private void RefrescarSaldo(IAsientosLinea toIAsientosLinea = null)
        {
            Color lnColor = new Color();
            Decimal lnSaldo = 0;

            // Damos por sentado que lo que se carga es la cuenta cliente de la factilla
            if (toIAsientosLinea != null && !String.IsNullOrWhiteSpace(toIAsientosLinea._Cuenta))
                lnSaldo = toIAsientosLinea._oCuenta._Saldo();

            ewtextboxSaldo.Text = lnSaldo.ToString(this._oMascaraImport._Mascara_Net);
            if (lnSaldo < 0)
                lnColor = Color.Red;
            else if (lnSaldo > 0)
                lnColor = Color.ForestGreen;
            else
                lnColor = SystemColors.ControlText;

            if (this.ewtextboxSaldo._PropiedadesDeEstilos._ColorFuenteBloqueado != lnColor)
                this.ewtextboxSaldo._PropiedadesDeEstilos._ColorFuenteBloqueado = lnColor;

            this.RefrescarTotales();
        }

        private void RefrescarTotales()
        {
            Decimal lnDebe = this._oAsiento._TotalDebe;
            Decimal lnHaber = this._oAsiento._TotalHaber;
            Decimal lnDescuadre = 0;

            this.ewtextboxTotalDebe.Text = lnDebe.ToString(this._oMascaraImport._Mascara_Net);
            this.ewtextboxTotalHaber.Text = lnHaber.ToString(this._oMascaraImport._Mascara_Net);
            lnDescuadre = Math.Abs(lnDebe - lnHaber);
            this.ewtextboxDescuadre.Text = lnDescuadre.ToString(this._oMascaraImport._Mascara_Net);

            Color lnColor;
            if (lnDescuadre != 0)
                lnColor = Color.Red;
            else
                lnColor = SystemColors.ControlText;

            if (this.ewtextboxDescuadre._PropiedadesDeEstilos._ColorFuenteBloqueado != lnColor)
                this.ewtextboxDescuadre._PropiedadesDeEstilos._ColorFuenteBloqueado = lnColor;

            this.ewtextboxTotalDebe._PropiedadesDeEstilos._ColorFuenteBloqueado = lnColor;
            this.ewtextboxTotalHaber._PropiedadesDeEstilos._ColorFuenteBloqueado = lnColor;
        }

        private void TotalizarDescuadre(string tcColumna, IAsientosLinea toIAsientoLinea)
        {
            Decimal lnTotalDebe, lnTotalHaber, lnDescuadre;

            lnDescuadre = 0;
            String lcColumna = tcColumna;
            Boolean llNegativos;
            if (!this._lAsientoMultidivisa)
            {
                lnTotalDebe = this._oAsiento._TotalDebe;
                lnTotalHaber = this._oAsiento._TotalHaber;
                llNegativos = lnTotalDebe < 0 || lnTotalHaber < 0;

                if (tcColumna == "Haber" && lnTotalDebe != lnTotalHaber)
                {
                    if (llNegativos)
                    {
                        if (lnTotalDebe < lnTotalHaber)
                            lnDescuadre = lnTotalDebe - lnTotalHaber;
                        else
                        {
                            lnDescuadre = lnTotalHaber - lnTotalDebe;
                            lcColumna = "Debe";
                        }
                    }
                    else
                    {
                        if (lnTotalDebe > lnTotalHaber)
                            lnDescuadre = lnTotalDebe - lnTotalHaber;
                        else
                        {
                            lnDescuadre = lnTotalHaber - lnTotalDebe;
                            lcColumna = "Debe";
                        }
                    }
                }

                if (lnDescuadre != 0)
                {
                    if (lcColumna == "Debe")
                        toIAsientoLinea._Debe = lnDescuadre;
                    else
                        toIAsientoLinea._Haber = lnDescuadre;

                    if (tcColumna != lcColumna)
                        this.mantegridLinies.Refresh();

                    toIAsientoLinea._Save();

                    this.RefrescarSaldo(toIAsientoLinea);

                    if (!this._lDocRelacionado)
                        this.DocumentoRelacionado(lcColumna, true);
                }
            }
            else
            {
                lnTotalDebe = this._oAsiento._TotalDebeDiv;
                lnTotalHaber = this._oAsiento._TotalHaberDiv;
                llNegativos = lnTotalDebe < 0 || lnTotalHaber < 0;

                if (tcColumna == "HaberDiv" && lnTotalDebe != lnTotalHaber)
                {
                    if (llNegativos)
                    {
                        if (lnTotalDebe < lnTotalHaber)
                            lnDescuadre = lnTotalDebe - lnTotalHaber;
                        else
                        {
                            lnDescuadre = lnTotalHaber - lnTotalDebe;
                            lcColumna = "DebeDiv";
                        }
                    }
                    else
                    {
                        if (lnTotalDebe > lnTotalHaber)
                            lnDescuadre = lnTotalDebe - lnTotalHaber;
                        else
                        {
                            lnDescuadre = lnTotalHaber - lnTotalDebe;
                            lcColumna = "DebeDiv";
                        }
                    }
                }

                if (lnDescuadre != 0)
                {
                    if (lcColumna == "DebeDiv")
                        toIAsientoLinea._DebeDiv = lnDescuadre;
                    else
                        toIAsientoLinea._HaberDiv = lnDescuadre;

                    if (tcColumna != lcColumna)
                        this.mantegridLinies.Refresh();

                    toIAsientoLinea._Save();
                    this.RefrescarSaldo(toIAsientoLinea);

                    if (!this._lDocRelacionado)
                        this.DocumentoRelacionado(lcColumna, true);
                }
            }
        }

        private bool ValidateFormClosing(FormClosingEventArgs e)
        {
            bool llResultado = true;
            _Comprobaciones_Antes_Salir(ref llResultado);

            if (!llResultado)
            {
                e.Cancel = true;

                if ((this._oAsiento._Mensaje_Error.TrimEnd() == FUNCTIONS._Mensaje_Evaluacion.TrimEnd()))
                {
                    llResultado = false;
                    e.Cancel = false;
                }
            }

            return llResultado;
        }
 
        private void frmAsientos_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!this._lValidatedFormClosing)
                this.ValidateFormClosing(e);

            this._lValidatedFormClosing = false;
        }

        private void frmAsientos_Shown(object sender, EventArgs e)
        {
            if (!this.DesignMode)
            {
                if (this._EstadoDocumento == EstadosDocumento.EntrandoNuevo)
                {
                    this._Pasar_Foco_Numero();

                }else
                {
                    this.RefrescarImagenesGrid();

                    this.FocusGridLineas(0, false);
                }
                
                // Visibilidad del botón en previsiones
                VisibilidadBotonPrevisiones();

                _lShown = true;
            }
        }
        
        #region Rutinas de click varios

        private void Ventas_Click(object sender, EventArgs e)
        {
            if (llSoloFactu)
            {
                _MessageBox("Funcionalidad no disponible en modo Sólo Facturación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }

            if (!this.AbandonarAsiento()) return;

            AsientosFacturasVentaGenerador loFrmAssGenFV = new AsientosFacturasVentaGenerador();
            if (loFrmAssGenFV != null)
            {
                loFrmAssGenFV._FormAsiento = true;
                loFrmAssGenFV._ShowDialog();
                if (loFrmAssGenFV != null && loFrmAssGenFV._AsientoGenerado != null && loFrmAssGenFV._AsientoGenerado._Numero > 0)
                {
                    this.LoadAsiento(loFrmAssGenFV._AsientoGenerado);
                }
                else if(this._EstadoDocumento == EstadosDocumento.EntrandoNuevo && this.mantegridLinies._Grid.Rows.Count == 0)
                {
                    this.CargarFechaUltimoAsiento();
                }

                this.FocusGridLineas(0, true);
            }
        }
        
        private void Compras_Click(object sender, EventArgs e)
        {
            if (llSoloFactu)
            {
                _MessageBox("Funcionalidad no disponible en modo Sólo Facturación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (!AbandonarAsiento()) return;

            AsientosFacturasCompraGenerador loFrmAsientosFCGen = new AsientosFacturasCompraGenerador();
            if (loFrmAsientosFCGen != null)
            {
                loFrmAsientosFCGen._FormAsiento = true;
                loFrmAsientosFCGen._ShowDialog();
                if (loFrmAsientosFCGen != null && loFrmAsientosFCGen._AsientoGenerado != null && loFrmAsientosFCGen._AsientoGenerado._Numero > 0)
                {
                    this.LoadAsiento(loFrmAsientosFCGen._AsientoGenerado);
                }
                else if (this._EstadoDocumento == EstadosDocumento.EntrandoNuevo && this.mantegridLinies._Grid.Rows.Count == 0)
                {
                    this.CargarFechaUltimoAsiento();
                }

                this.FocusGridLineas(0, true);
            }
        }

        private void Pagos_Click(object sender, EventArgs e)
        {
            if (llSoloFactu)
            {
                _MessageBox("Funcionalidad no disponible en modo Sólo Facturación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (!AbandonarAsiento()) return;

            AsientosPagosGenerador loFrmAsientosPagosGen = new AsientosPagosGenerador();
            if (loFrmAsientosPagosGen != null)
            {
                loFrmAsientosPagosGen._FormAsiento = true;
                loFrmAsientosPagosGen._ShowDialog();
                if (loFrmAsientosPagosGen != null && loFrmAsientosPagosGen._AsientoGenerado != null && loFrmAsientosPagosGen._AsientoGenerado._Numero > 0)
                {
                    this.LoadAsiento(loFrmAsientosPagosGen._AsientoGenerado);
                }
                else if (this._EstadoDocumento == EstadosDocumento.EntrandoNuevo && this.mantegridLinies._Grid.Rows.Count == 0)
                {
                    this.CargarFechaUltimoAsiento();
                }

                this.FocusGridLineas(0, true);
            }
        }

        private void Cobros_Click(object sender, EventArgs e)
        {
            if (llSoloFactu)
            {
                _MessageBox("Funcionalidad no disponible en modo Sólo Facturación", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return;
            }
            if (!AbandonarAsiento()) return;

            AsientosCobrosGenerador loAsientosCobrosGenerador = new AsientosCobrosGenerador();
            if (loAsientosCobrosGenerador != null)
            {
                loAsientosCobrosGenerador._FormAsiento = true;
                loAsientosCobrosGenerador._ShowDialog();

                if (loAsientosCobrosGenerador != null && loAsientosCobrosGenerador._AsientoGenerado != null && loAsientosCobrosGenerador._AsientoGenerado._Numero > 0)
                {
                    this.LoadAsiento(loAsientosCobrosGenerador._AsientoGenerado);
                }
                else if (this._EstadoDocumento == EstadosDocumento.EntrandoNuevo && this.mantegridLinies._Grid.Rows.Count == 0)
                {
                    this.CargarFechaUltimoAsiento();
                }

                this.FocusGridLineas(0, true);
            }
        }

        private void Predefinidos_Click(object sender, EventArgs e)
        {
            if (!AbandonarAsiento()) return;

            using (frmAsientosPredefinidosGenerador loAsientosPredefiniGenerador = new frmAsientosPredefinidosGenerador())
            {
                if (loAsientosPredefiniGenerador != null)
                {
                    loAsientosPredefiniGenerador._FormAsiento = true;
                    loAsientosPredefiniGenerador._ShowDialog();

                    if (loAsientosPredefiniGenerador != null && loAsientosPredefiniGenerador._AsientoGenerado != null && loAsientosPredefiniGenerador._AsientoGenerado._Numero > 0)
                    {
                        this.LoadAsiento(loAsientosPredefiniGenerador._AsientoGenerado);
                    }
                    else if (this._EstadoDocumento == EstadosDocumento.EntrandoNuevo && this.mantegridLinies._Grid.Rows.Count == 0)
                    {
                        this.CargarFechaUltimoAsiento();
                    }

                    this.FocusGridLineas(0, true);
                }
            }
        }
        #endregion Rutinas de click varios

        /*
        Botón dentro del documento que originará las rutinas propia de agregar nuevo documento
        */
        private void OpcionNuevoClick(object sender, EventArgs e)
        {
            btNuevo.PerformClick();
        }

        /*
        Botón dentro del documento que originará las rutinas propias de borrado dentro del documento
        Se ha creado para identificar claramente los eventos individuales. Si no se quiere tener en cuenta los eventos individuales
        se pueden eliminar estos métodos y simplemente dejar en los botones el evemento click que originará el evento click del botón.
        */
        private void OpcionBorrarClick(object sender, EventArgs e)
        {
            btBorrar.PerformClick();
        }

        private void OpcionImprimirClick(object sender, EventArgs e)
        {
            this._Imprimir();
        }

        private void OpcionDuplicarClick(object sender, EventArgs e)
        {
            this._Duplicar();
        }

        private void BusquedaImportes_Click(object sender, EventArgs e)
        {
            EjecutarListado("L_ASSCOM");
        }

        private void Extracto_Click(object sender, EventArgs e)
        {
            brinoria.botones.Clases.btListados loBtListados = new brinoria.botones.Clases.btListados();
            loBtListados._NombreListado = "ESTRAC";

            brinoria.listados.Clases.ConfiguradorFiltroVisual loFiltro = new brinoria.listados.Clases.ConfiguradorFiltroVisual();

            IAsientosLinea loAsientoLinea = ObtenerIAsientosLinea(false);

            if (loAsientoLinea != null)
            {
                loFiltro._Unico = loAsientoLinea._Cuenta;

                loBtListados._DefaultValues.Add("txtCuentaDesdeHasta", loFiltro);
            }

            loBtListados.PerformClick();
            FocusGridLineas(0, true);
        }
    }
}
