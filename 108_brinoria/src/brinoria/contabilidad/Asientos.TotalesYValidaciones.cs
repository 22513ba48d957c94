/*
 * Handles the internal bookkeeping of an accounting entry (asiento): its lines, their references,
 * debit/credit totals, validation and parts of saving. New lines are inserted in order. When a
 * line number is already taken, later lines are renumbered both in memory and in the database
 * table. Before a save, ValidacionesAsiento runs a chain of checks that stops at the first
 * failure, and some checks leave their text in _Mensaje_Error. Other routines save the lines' SII
 * data and then any EOS data, look up the linked customs-agent (DUA) invoice for purchase entries,
 * and copy the invoice date to the purchase or sales delivery-note table in the Gestion database.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.formul;
using brinoria.interficies;
using Microsoft.VisualBasic;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        private void ActualizarFechaFacturaGestion()
        {
            // The flag is cleared on every call, including calls that return early without
            // updating anything.
            _lFechaFacturaChanged = null;

            // Solo si es una asiento manual con ref. factura guardada en gestion
            if (!this.ExisteFacturaCompraVenta(false, false, "", "", true)) return;

            string lcAlbaran = "";
            switch (_eTipoAsiento)
            {
                case eTipoAsiento.AsientoFacturaVenta:
                    lcAlbaran = "C_ALBVEN"; break;
                case eTipoAsiento.AsientoFacturaCompra:
                    lcAlbaran = "C_ALBCOM"; break;
            }

            // Any entry type other than a sales or purchase invoice leaves lcAlbaran empty, so
            // nothing is written.
            if (lcAlbaran.Trim() == "") return;

            // The row is matched by company and by the ASI of the entry's first line, and MODIFIED
            // is stamped with the current time.
            string lcSQL = "UPDATE " + DB.SQLDatabase("Gestion", lcAlbaran)
                                + " SET FECHA_FAC = " + DB.SQLString(_FechaFactura(_Factura), 0, ' ')
                                + ", MODIFIED = " + DB.SQLString(DateTime.Now, 0, ' ')
                                + " WHERE EMPRESA = " + DB.SQLString(this._Empresa, 0, ' ')
                                + " AND ASI = " + DB.SQLString(this._Asi_Primera_Linea(), 0, ' ');

            DB.SQLExec(lcSQL);
        }

        #region Privadas
        /// <summary>
        /// Returns false when there are no lines, and otherwise true only if every line's SII save
        /// succeeds. EOS data is saved only after all lines succeed, when the company works with
        /// EOS and the data exists. The EOS save results do not affect the return value.
        /// </summary>
        private bool Save_Asiento_Lineas_SII()
        {
            bool llOk = false;

            if (_Lineas.Count > 0)
            {
                llOk = true;
                foreach (AsientosLinea lnlinia in _Lineas)
                {
                    llOk = lnlinia._SaveSII() && llOk;
                }

                if (llOk && EW_GLOBAL._Empresa._TrabajaEOS && _oDatosEOS != null)
                {
                    foreach (IAsientosDatosEOS loEOS in _oDatosEOS)
                    {
                        loEOS._Save();
                    }
                }
            }

            return llOk;
        }

        /// <summary>
        /// Calculamos si la factura está vinculada a un documento de transitario, en el caso de que estemos trabajando con valores aduaneros en formato DUA
        /// </summary>
        private void InformacionFacturaDUA()
        {
            // Inicializamos variables
            _cFacturaTransitario = "";
            // These fields are reset first, so a non-purchase entry, an entry with no lines or a
            // query with no match leaves the defaults: empty strings, -1 and false.
            _cCuentaTransitario = "";
            _nAsientoTransitario = -1;
            _lEsTransitarioDua = false;

            // Lo obtenemos solo en el caso de facturas de compra
            if (this._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra && this._Lineas.Count > 0)
            {
                // Cogemos del asiento, el código interno de la factura en C_ALBCOM
                string lcAsiFactura = this._Lineas[0]._Asi;

                DataTable ldtTable = new DataTable();
                string lcSQL = String.Empty;
                string lcCampo = String.Empty;
                // For operations 9 and 24 this entry is looked up as the DUA side (asi_dua), and
                // the join to asientos uses asi_trans when it is not empty, otherwise asi_dua. In
                // every other case this entry is the customs-agent side (asi_trans) and the join
                // uses asi_dua.
                if (this._Operacion == 9 || this._Operacion == 24)
                {
                    lcSQL = " and c.asi_dua = " + DB.SQLString(lcAsiFactura);
                    lcCampo = DB.SQLIif("c.asi_trans!=''", "c.asi_trans", "c.asi_dua");
                }
                else
                {
                    lcSQL = " and c.asi_trans = " + DB.SQLString(lcAsiFactura);
                    lcCampo = "c.asi_dua";
                }

                // Buscamos en la tabla de transitarios la factura que equivale a la factura DUA, con el fín de obtener el nombre de la factura y la cuenta del proveedor
                lcSQL = "Select c.cuentatran as proveedor, c.numerodua, c.numfactran, coalesce(a.numero,-1) as asiento " +
                        "From " + DB.SQLDatabase("gestion", "c_transdua") + " c " +
                        "Left Join " + DB.SQLDatabase("gestion", "asientos") + " a On a.asi = " + lcCampo + " " +
                        "Where c.empresa = " + DB.SQLString(this._Empresa) +
                        lcSQL;

                // Only the first row is used. The left join with coalesce gives asiento -1 when no
                // entry matches, and -1 makes _lEsTransitarioDua false even if numfactran is
                // filled. With a blank numfactran, the invoice number falls back to numerodua and
                // the flag is false.
                if (DB.SQLExec(lcSQL, ref ldtTable) && ldtTable.Rows.Count > 0)
                {
                    // Asiento
                    this._nAsientoTransitario = Convert.ToInt32(ldtTable.Rows[0]["asiento"]);

                    // Convertimos dicho parámetro en un string y verificamos si es distinto a null o en caso de ser nulo y además si el asiento es válido
                    this._lEsTransitarioDua = !String.IsNullOrWhiteSpace(Convert.ToString(ldtTable.Rows[0]["numfactran"])) && this._nAsientoTransitario != -1;

                    // Número de factura
                    this._cFacturaTransitario = !String.IsNullOrWhiteSpace(Convert.ToString(ldtTable.Rows[0]["numfactran"])) ?
                                                    Convert.ToString(ldtTable.Rows[0]["numfactran"]) :
                                                    Convert.ToString(ldtTable.Rows[0]["numerodua"]);

                    // Cuenta proveedor
                    this._cCuentaTransitario = Convert.ToString(ldtTable.Rows[0]["proveedor"]);
                }

                // The table is disposed whether or not the query succeeded.
                FUNCTIONS._DisposeDatatable(ref ldtTable);
            }
        }

        /// <summary>
        /// Rebuilds _Lineas from _ldicLineas in the order that collection enumerates. An empty
        /// dictionary leaves _Lineas untouched instead of clearing it.
        /// </summary>
        private void Lineas_Asiento()
        {
            if (_ldicLineas.Count > 0)
            {
                this._Lineas.Clear();

                foreach (KeyValuePair<int, AsientosLinea> lElmento in _ldicLineas)
                {
                    _Lineas.Add(lElmento.Value);
                }
            }
        }

        private void LineaEntradaManualAsientos(IAsientosLinea toAsientoLinea)
        {
            // A line is marked as manually entered only when a form is attached and the entry
            // comes from the entry screen.
            if (_oForm != null && _OrigenAsiento == eTipoOrigenAsiento.EntradaAsientos)
            {
                toAsientoLinea._EntradaMan = true;
            }
        }

        /// <summary>
        /// A line inherits the reference of the line just before it. The entry's own _Referencia is
        /// used when the line is first, the list has one line, or IndexOf returns -1 because the
        /// line is not in the list. For example, the line at index 2 gets the reference of index 1.
        /// </summary>
        private void AsignarReferencia(IAsientosLinea toAsientoLinea)
        {
            string lcReferencia = _Referencia;

            if (_Lineas.Count > 1)
            {
                int lnPos = _Lineas.IndexOf(toAsientoLinea);
                if (lnPos > 0)
                {
                    lcReferencia = _Lineas[lnPos - 1]._Referencia;
                }
            }

            toAsientoLinea._Referencia = lcReferencia;
        }

        /// <summary>
        /// Has a side effect: when the first line has both an account and a reference, that
        /// reference overwrites _cReferencia. Otherwise the stored _cReferencia is returned
        /// unchanged.
        /// </summary>
        private string ReferenciaPrimeraLinea()
        {
            if (_Lineas != null && _Lineas.Count > 0 && !String.IsNullOrWhiteSpace(_Lineas[0]._Cuenta) && !String.IsNullOrWhiteSpace(_Lineas[0]._Referencia))
            {
                _cReferencia = _Lineas[0]._Referencia;
            }

            return _cReferencia;
        }

        /// <summary>
        /// Writes the reference to _Lineas when it has lines, and only otherwise to _dicLineas;
        /// never to both.
        /// </summary>
        private void AsignarReferenciaLineas(string tcReferencia)
        {
            if (_Lineas != null && _Lineas.Count > 0)
            {
                _Lineas.ToList().ForEach(lin => lin._Referencia = tcReferencia);
            }
            else if (_dicLineas != null && _dicLineas.Count > 0)
            {
                _dicLineas.ToList().ForEach(lin => lin.Value._Referencia = tcReferencia);
            }
        }

        /// <summary>
        /// Places a new line by its _Linea number, renumbering existing lines when needed. The new
        /// line is then inserted before the first line with an equal or higher number, or appended
        /// at the end.
        /// </summary>
        private void Insertar_Linea_Asiento(IAsientosLinea toAsientoLinea)
        {
            bool llPendiente = false;

            int lnSecuencia = toAsientoLinea._Linea;

            //tinc alguna línia amb el mateix codi de secuencia
            if (this._Lineas.AsEnumerable().Where(lnlinia => lnlinia._Linea == toAsientoLinea._Linea).Count() > 0)
            {
                for (int l = _Lineas.Count - 1; l >= 0; l--)
                {
                    if (_Lineas[l]._Linea >= lnSecuencia)
                    {
                        int lnSecAnt = _Lineas[l]._Linea;
                        _Lineas[l]._Linea = _Lineas[l]._Linea + 1;
                        DB.SQLExec("UPDATE " + DB.SQLDatabase(this._DataBase, this._Tabla) + "  SET LINEA  = " + DB.SQLString(_Lineas[l]._Linea, 0, ' ')
                                                                + ", MODIFIED = " + DB.SQLString(DateTime.Now, 0, ' ')
                                                                + " WHERE EMPRESA = " + DB.SQLString(this._Empresa, 0, ' ')
                                                                + " AND NUMERO = " + DB.SQLString(this._Numero, 0, ' ')
                                                                + " AND LINEA = " + DB.SQLString(lnSecAnt, 0, ' ')
                                                                + " ");
                    }
                }
            }

            // Continuing the example, after the shift the list is 1, 3, 4. The first number >= 2
            // is 3, at index 1, so the new line is inserted there, giving 1, 2, 3, 4.
            if (this._Lineas.AsEnumerable().Where(lnlinia => lnlinia._Linea > toAsientoLinea._Linea).Count() > 0)
            {
                int lnPos = -1;
                // Les línies creixen en nº i podem inserir enmig
                foreach (IAsientosLinea row in _Lineas)
                {
                    if (row._Linea >= lnSecuencia)
                    {
                        lnPos = _Lineas.IndexOf(row);
                        break;
                    }
                }

                if (lnPos >= 0)
                {
                    llPendiente = true;
                    _Lineas.Insert(lnPos, toAsientoLinea);
                }
            }

            //no s'insereix enmig per tant s'afegeix al final
            if (!llPendiente)
            {
                _Lineas.Add(toAsientoLinea);
            }
        }

        /// <summary>
        /// Gives the order in which lines are deleted. With more than one invoice, lines are
        /// ordered by _Factura descending. Invoice entries return _Lineas itself, not a copy. Any
        /// other entry gets a new list by _Linea descending, so later changes to _Lineas do not
        /// alter that list.
        /// </summary>
        private BindingList<IAsientosLinea> LineasDelete
        {
            get
            {
                if (this._Facturas.Count() > 1) return new BindingList<IAsientosLinea>(this._Lineas.OrderByDescending(lin => lin._Factura).ToList());

                if (this._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || this._TipoAsiento == eTipoAsiento.AsientoFacturaCompra) return this._Lineas;

                return new BindingList<IAsientosLinea>(this._Lineas.OrderByDescending(lin => lin._Linea).ToList());
            }
        }

        /// <summary>
        /// Collects the VAT data of lines marked as VAT whose data has a type of output or input
        /// VAT and a non-blank VAT code. Lines that fail any of these conditions are skipped.
        /// </summary>
        private BindingList<IAsientosDatosIva> LineasIVA()
        {
            BindingList<IAsientosDatosIva> loLineasIVA = new BindingList<IAsientosDatosIva>();

            foreach (IAsientosLinea lnlinia in this._Lineas.Where(lin => lin._EsIva == true && lin._DatosIva != null && (lin._DatosIva._eTipoIVA == eTipoCuenta.IVARepercutido || lin._DatosIva._eTipoIVA == eTipoCuenta.IVASoportado) && !String.IsNullOrWhiteSpace(lin._DatosIva._TipoIva)))
            {
                loLineasIVA.Add(lnlinia._DatosIva);
            }

            return loLineasIVA;
        }

        /// <summary>
        /// Comprueba si hay líneas con importe y sin cuenta contable
        /// </summary>
        /// <returns>True si existen, de lo contrario False</returns>
        private bool ExistenLineasSinCuentaContable()
        {
            bool llExisten = false;

            if (!this._Documento_Vacio())
            {
                // The test uses the sum of debit plus credit. A line with debit 100 and credit
                // -100 adds to 0 and is not reported.
                llExisten = this._Lineas.AsEnumerable().Where(lin => String.IsNullOrWhiteSpace(lin._Cuenta) && lin._Debe + lin._Haber != 0).Count() > 0;
            }

            if (llExisten)
            {
                // The message is set only when such lines exist. An empty entry returns false
                // without a message.
                this._Mensaje_Error = "Existen líneas del asiento con cuentas contables inexistentes";
            }

            return llExisten;
        }

        /// <summary>
        /// Totaliza el debe del asiento
        /// </summary>
        /// <returns>Total debe</returns>
        private decimal Totalizar_Debe()
        {
            decimal lnDebe = 0;

            if (!this._Documento_Vacio())
            {
                // Only lines with an account are summed, so amounts on lines without an account
                // are left out of the total. An empty entry gives 0. The other three totals follow
                // the same rule.
                lnDebe = this._Lineas.AsEnumerable().Where(lin => !String.IsNullOrWhiteSpace(lin._Cuenta)).Sum(lin => lin._Debe);
            }

            return lnDebe;
        }

        /// <summary>
        /// Totaliza el haber del asiento
        /// </summary>
        /// <returns>Total haber</returns>
        private decimal Totalizar_Haber()
        {
            decimal lnHaber = 0;

            if (!this._Documento_Vacio())
            {
                lnHaber = this._Lineas.AsEnumerable().Where(lin => !String.IsNullOrWhiteSpace(lin._Cuenta)).Sum(lin => lin._Haber);
            }

            return lnHaber;
        }

        /// <summary>
        /// Totaliza el debe divisa del asiento
        /// </summary>
        /// <returns>Total debe divisa</returns>
        private decimal Totalizar_DebeDiv()
        {
            decimal lnDebe = 0;

            if (!this._Documento_Vacio())
            {
                lnDebe = this._Lineas.AsEnumerable().Where(lin => !String.IsNullOrWhiteSpace(lin._Cuenta)).Sum(lin => lin._DebeDiv);
            }

            return lnDebe;
        }

        /// <summary>
        /// Totaliza el haber divisa del asiento
        /// </summary>
        /// <returns>Total haber divisa</returns>
        private decimal Totalizar_HaberDiv()
        {
            decimal lnHaber = 0;

            if (!this._Documento_Vacio())
            {
                lnHaber = this._Lineas.AsEnumerable().Where(lin => !String.IsNullOrWhiteSpace(lin._Cuenta)).Sum(lin => lin._HaberDiv);
            }

            return lnHaber;
        }

        /// <summary>
        /// Clears the three incident lists, then runs checks. Each failure returns false at once,
        /// so later checks do not run. llOk is never changed, so reaching the end always means
        /// success.
        /// </summary>
        private bool ValidacionesAsiento()
        {
            bool llOk = true;

            this._lstIncidBloq.Clear();
            this._lstIncidNoBloq.Clear();
            this._lstIncidBloqAdvert.Clear();

            if (this._Documento_Vacio())
            {
                this._Mensaje_Error = "El asiento no tiene líneas.";
                return false;
            }

            // Guardar una referencia de factura por asiento #77043
            if (this._lEsNuevo && this._OrigenAsiento == eTipoOrigenAsiento.EntradaAsientos)
            {
                // The GUID is created only when blank, so validating the same new entry again
                // keeps the same value.
                if (this._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || this._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
                {
                    // Una referencia única por asiento
                    if (String.IsNullOrWhiteSpace(this._GuidFactura))
                    {
                        this._GuidFactura = Guid.NewGuid().ToString().Trim();
                    }
                }
            }

            // The full check chain runs only for new entries that are not of the business-entry
            // type, or that come from the business origin. Existing entries and other new ones
            // only check blocking incidents.
            if (_lEsNuevo && (!this._lEsTipoEntradaAsientosNegocio || this._OrigenAsiento == eTipoOrigenAsiento.Negocio))
            {
                if (brinoria.functions.FUNCTIONS._Comprovar_Mes_Cerrado(_Fecha))
                {
                    this._Mensaje_Error = "El mes está cerrado.";
                    return false;
                }

                // Nueva comprobacion en asientos automaticos predefinidos (ventas,compras,asientos negocio) para que lleven un paquete de iva #28456
                // Importante que no lleve ninguna otra linea con cuenta individual contable #28456
                if (this._OrigenAsiento == eTipoOrigenAsiento.GeneradorPredefinidos && this.seRequiereUnaFactura() && !this.ValidarFactura())
                {
                    return false;
                }

                // These checks set no message here; of them, only ExistenLineasSinCuentaContable
                // is shown writing _Mensaje_Error itself.
                if (this._Asiento_Descuadrado())
                {
                    return false;
                }

                if (this.ExistenLineasSinCuentaContable())
                {
                    return false;
                }

                if (!this.ValidarImporteDebeHaber())
                {
                    return false;
                }

                if (!this.ValidarOperaciones(false))
                {
                    return false;
                }

                if (!this.ValidarImportesAsientoMultidivisa())
                {
                    return false;
                }
            }
            else
            {
                // In this branch a true result means blocking incidents exist, so the meaning is
                // the reverse of the other checks.
                if (this.ValidarIncidenciasBloqueantes(true))
                {
                    return false;
                }
            }

            return llOk;
        }

        /// <summary>
        /// Determina si el asiento necesita estar vinculado con una factura.
        /// </summary>
        /// <returns>True si necesita una factura, de lo contrario False</returns>
        private Boolean seRequiereUnaFactura()
        {
            Boolean lb = false;
            if (_Lineas != null && _Lineas.Count() > 0)
            {
                lb = _Lineas.Any(loEle => CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.IVASoportado || CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.IVARepercutido || CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.RetencionRepercutida || CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.RetencionSoportada);
                Boolean lbContieneRetencionRepercutida = _Lineas.Any(loEle => CONTABILIDAD._Tipo_Cuenta(loEle._Cuenta) == eTipoCuenta.RetencionRepercutida);
                lb = lb && _Lineas.Any(linea => (this._EsCliente(linea._Cuenta) || this._EsProveedor(linea._Cuenta) || this._EsTrabajador(linea._Cuenta)
                                                    || (CONTABILIDAD._EsBanco(linea._Cuenta) && !lbContieneRetencionRepercutida) ||
                                                     CONTABILIDAD._EsUnaDeuda(linea._Cuenta)));
            }
            Boolean lbAsientoEsDeNominas = EsUnAsientoDeNominas(_Lineas);

            return lb && !lbAsientoEsDeNominas;
        }

        /// <summary>
        /// An entry counts as payroll only if it has both a worker account and a salary account.
        /// </summary>
        private Boolean EsUnAsientoDeNominas(IEnumerable<IAsientosLinea> lineas)
        {
            Boolean lbContieneTrabajador = lineas.Any(l => CONTABILIDAD._EsTrabajador(l._Cuenta));
            Boolean lbContieneSueldoSalario = lineas.Any(l => CONTABILIDAD._EsSueldoSalario(l._Cuenta));

            return lbContieneSueldoSalario && lbContieneTrabajador;
        }

        /// <summary>
        /// An entry counts as a payroll advance only if it has both a worker-advance account and a
        /// cash or bank account.
        /// </summary>
        private Boolean EsUnAsientoAnticipoDeNomina(IEnumerable<IAsientosLinea> lineas)
        {
            Boolean lbContieneTrabajador = lineas.Any(l => CONTABILIDAD._EsAnticipoTrabajador(l._Cuenta));
            Boolean lbContieneDineroEnCajaBanco = lineas.Any(l => CONTABILIDAD._EsTesoreria(l._Cuenta));

            return lbContieneTrabajador && lbContieneDineroEnCajaBanco;
        }

        /// <summary>
        /// Checks every line, without stopping at the first failure. Each time a line fails,
        /// whatever _Mensaje_Error holds after that call is appended, separated by a blank line.
        /// The combined text replaces _Mensaje_Error only when some line failed. An empty list
        /// returns true.
        /// </summary>
        private Boolean ValidarImporteDebeHaber()
        {
            Boolean llOk = true;
            string lcMessage = "";
            if (_Lineas.Count > 0)
            {
                foreach (IAsientosLinea lnlinia in this._Lineas)
                {
                    // The cast to AsientosLinea requires every line in _Lineas to be of that
                    // concrete type.
                    if (!((AsientosLinea)lnlinia)._ValidarImporteDebeHaber())
                    {
                        if (!String.IsNullOrWhiteSpace(lcMessage))
                        {
                            lcMessage += Environment.NewLine + Environment.NewLine;
                        }
                        lcMessage += _Mensaje_Error;
                        llOk = false;
                    }
                }

                if (!llOk)
                {
                    this._Mensaje_Error = lcMessage;
                }
            }
            return llOk;
        }

        #endregion
    }
}
