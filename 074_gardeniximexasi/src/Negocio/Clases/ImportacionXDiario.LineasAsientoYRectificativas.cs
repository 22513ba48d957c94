/*
 * Fills the VAT, exempt-VAT, withholding and analytic data of ledger lines built from imported
 * diary rows, and finds the invoice that a corrective invoice amends. LineaAsientoIVA copies
 * dates, the counterparty account, third-party NIF and name, grouping numbers, base and surcharge
 * from the imported LineaAsiento onto the IAsientosLinea, then hands over to AsignarFactura and
 * AsignarDatosSII. ObtenerDatosRectificada builds the amended invoice number and looks it up in
 * the SII invoice table. When no invoice is found, it builds a row from the file's data instead,
 * then writes or accumulates SII rectification fields on the VAT or exempt data. Problems are
 * written with EscribirLog as warnings while processing goes on. The methods share the class
 * fields _eTipoFechaRegistro, _nLongFactCompra, _llSerFact, _lstRetenciones and _lAnalitica.
 */
namespace gardenix.imexasi.Negocio.Clases
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using gardenix.imexasi.Negocio.Interficies;
    using brinoria.botones;
    using brinoria.cliente;
    using brinoria.contabilidad;
    using brinoria.db;
    using brinoria.docscompra;
    using brinoria.empresa;
    using brinoria.functions;
    using brinoria.@global;
    using brinoria.interficies;

    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        #region Asientos

        /// <summary>
        /// Fills the VAT data of one ledger line from its imported row and does nothing when EsIVA
        /// rejects the line. Besides the ledger line it can change toLinea._BaseImporte (sign) and
        /// save the client record.
        /// </summary>
        [ExcludeFromCodeCoverage]
        private void LineaAsientoIVA(Asientos toAsiento, IAsientosLinea loAsientoLinea, LineaAsiento toLinea)
        {
            if (!EsIVA(loAsientoLinea))
            {
                return;
            }

            // Document date is _FechaEx when valid, else the entry date _Fecha; the operation date
            // falls back to that same document date.
            DateTime ldFecha = !FechaValida(toLinea._FechaEx) ? toLinea._Fecha : toLinea._FechaEx;
            loAsientoLinea._DatosIva._Fecha = ldFecha;
            loAsientoLinea._DatosIva._FechaOper = !FechaValida(toLinea._FechaOperacion)
                ? ldFecha : toLinea._FechaOperacion;

            // The counterparty is assigned even when blank; a blank value only produces a warning
            // and the method carries on.
            loAsientoLinea._DatosIva._Cuenta = toLinea._ContraPartidaIVA;
            if (string.IsNullOrEmpty(toLinea._ContraPartidaIVA.Trim()))
            {
                EscribirLog(
                    "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() + " en la cuenta " +
                    loAsientoLinea._Cuenta.Trim() +
                    ". La contrapartida no está informada.", Negocio.Enums.TipoValidacion.Aviso);
            }

            // A registration date is set only for input VAT: the file's date when valid, otherwise
            // the entry date if the company setting is FechaAsiento, otherwise the current time.
            if (loAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)
            {
                DateTime ldFechaRegImp = !FechaValida(toLinea._FechaRegistro)
                    ? _eTipoFechaRegistro == Empresa.TipoFechaRegistro.FechaAsiento ? toLinea._Fecha : DateTime.Now
                    : toLinea._FechaRegistro;
                loAsientoLinea._DatosIva._FechaRegistro = ldFechaRegImp;
            }

            // Local copies of the third-party NIF and name; the branches below may clear them so
            // that nothing is written to the line.
            string lcTerNifUnif = toLinea._TerNifUnif;
            string lcTerNomUnif = toLinea._TerNomUnif;

            if (!string.IsNullOrWhiteSpace(lcTerNifUnif))
            {
                // The counterparty account decides the branch: accounts FUNCTIONS._Es_Cliente
                // accepts take the client path, every other account the supplier path.
                if (FUNCTIONS._Es_Cliente(loAsientoLinea._DatosIva._Cuenta))
                {
                    // A non-national client cannot carry third-party data, so both values are
                    // discarded with a warning.
                    if (loAsientoLinea._DatosIva._oCliente._TipoCliente != Cliente.TipoCliente.Nacional)
                    {
                        lcTerNifUnif = string.Empty;
                        lcTerNomUnif = string.Empty;
                        EscribirLog(
                            "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() + " en la cuenta " +
                            loAsientoLinea._Cuenta.Trim() +
                            ".  Para importar el NIF de terceros y la razón social el cliente debe ser nacional.",
                            Negocio.Enums.TipoValidacion.Aviso);
                    }
                    else if (loAsientoLinea._DatosIva._oCliente._NIF.Trim() != lcTerNifUnif.Trim())
                    {
                        // Reached when the client's NIF differs from the file's. A client without
                        // NIF gets the file NIF, or an empty one if it is a cash client, and is
                        // saved. A client with its own NIF is marked as a cash client and saved.
                        // In both cases the file NIF stays in lcTerNifUnif.
                        if (string.IsNullOrWhiteSpace(loAsientoLinea._DatosIva._oCliente._NIF))
                        {
                            loAsientoLinea._DatosIva._oCliente._NIF =
                                !loAsientoLinea._DatosIva._oCliente._ClienteContado ? lcTerNifUnif.Trim() : "";
                            loAsientoLinea._DatosIva._oCliente._Save();
                        }
                        else if (!loAsientoLinea._DatosIva._oCliente._ClienteContado)
                        {
                            loAsientoLinea._DatosIva._oCliente._ClienteContado = true;
                            loAsientoLinea._DatosIva._oCliente._Save();
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(lcTerNomUnif))
                    {
                        // Client NIF matches the file: the NIF is kept and a missing name is taken
                        // from the client record.
                        lcTerNomUnif = loAsientoLinea._DatosIva._oCliente._Nombre;
                    }
                }
                else
                {
                    // Supplier path: a non-national supplier cannot carry third-party data either,
                    // so both values are discarded with a warning.
                    if (loAsientoLinea._DatosIva._oProveedor._TipoProveedor != Proveedor.TipoProveedor.Nacional)
                    {
                        lcTerNifUnif = string.Empty;
                        lcTerNomUnif = string.Empty;
                        EscribirLog(
                            "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() + " en la cuenta " +
                            loAsientoLinea._Cuenta.Trim() +
                            ".  Para importar el NIF de terceros y la razón social el proveedor debe ser nacional.",
                            Negocio.Enums.TipoValidacion.Aviso);
                    }
                    else if (loAsientoLinea._DatosIva._oProveedor._TipoProveedor ==
                             Proveedor.TipoProveedor.Nacional)
                    {
                        // Unlike the client path, a supplier NIF equal to the file's clears both
                        // values, so no third-party data is written to the line.
                        if (loAsientoLinea._DatosIva._oProveedor._NIF.Trim() == lcTerNifUnif.Trim())
                        {
                            lcTerNifUnif = string.Empty;
                            lcTerNomUnif = string.Empty;
                        }
                        else if (string.IsNullOrWhiteSpace(lcTerNomUnif))
                        {
                            // Different NIF and no name in the file: the supplier's own name is
                            // used.
                            lcTerNomUnif = loAsientoLinea._DatosIva._oProveedor._Nombre;
                        }
                    }
                }
            }

            // Third-party data reaches the line only as a pair; a name without a NIF is dropped
            // with no warning.
            if (!string.IsNullOrWhiteSpace(lcTerNifUnif) && !string.IsNullOrWhiteSpace(lcTerNomUnif))
            {
                loAsientoLinea._Cif = lcTerNifUnif;
                loAsientoLinea._Nombre = lcTerNomUnif;
            }

            // A NIF without a name is dropped and reported.
            if (!string.IsNullOrWhiteSpace(lcTerNifUnif) && string.IsNullOrWhiteSpace(lcTerNomUnif))
            {
                lcTerNifUnif = string.Empty;
                lcTerNomUnif = string.Empty;
                EscribirLog(
                    "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() + " en la cuenta " +
                    loAsientoLinea._Cuenta.Trim() +
                    ". Para importar el NIF de terceros y el nombre de la razón social deben estar los dos informados.",
                    Negocio.Enums.TipoValidacion.Aviso);
            }

            // The grouping range is stored only when both ends are given and only on output VAT;
            // on input VAT it is reported as not imported.
            if (!string.IsNullOrWhiteSpace(toLinea._NumIniAgrup) &&
                !string.IsNullOrWhiteSpace(toLinea._NumFinAgrup))
            {
                if (loAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido)
                {
                    loAsientoLinea._DatosIva._DatosSII._SIINumIni = toLinea._NumIniAgrup;
                    loAsientoLinea._DatosIva._DatosSII._SIINumFin = toLinea._NumFinAgrup;
                }
                else
                {
                    EscribirLog(
                        "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() + " en la cuenta " +
                        loAsientoLinea._DatosIva._Cuenta.Trim() +
                        ". El NumIniAgrup y el NumFinAgrup no se han importado ya que el registro es de iva soportado.",
                        Negocio.Enums.TipoValidacion.Aviso);
                }
            }
            else if ((!string.IsNullOrWhiteSpace(toLinea._NumIniAgrup) &&
                      string.IsNullOrWhiteSpace(toLinea._NumFinAgrup)) ||
                     (string.IsNullOrWhiteSpace(toLinea._NumIniAgrup) &&
                      !string.IsNullOrWhiteSpace(toLinea._NumFinAgrup)))
            {
                // Exactly one end of the range given: warning only, nothing stored.
                EscribirLog(
                    "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() +
                    ". Para importar el NumIniAgrup y el NumFinAgrup deben estar los dos informados.",
                    Negocio.Enums.TipoValidacion.Aviso);
            }

            // The base takes the sign of the line. Output VAT with Debe above Haber, or input VAT
            // with Haber above Debe, makes a positive base negative. Example: input VAT line with
            // Debe 0 and Haber 21 and a base of 100 gives -100. The change is made on toLinea, so
            // later readers see the negated base.
            if (((loAsientoLinea._TipoLinea == eTipoCuenta.IVARepercutido)
                      && (loAsientoLinea._Haber - loAsientoLinea._Debe < 0))
                  || ((loAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)
                      && (loAsientoLinea._Debe - loAsientoLinea._Haber < 0)))
            {
                if (toLinea._BaseImporte > 0)
                {
                    toLinea._BaseImporte = toLinea._BaseImporte * -1;
                }
            }

            // Only a nonzero base that differs is applied. _IVA and _IVADiv are saved before
            // _RecalcularIva and put back afterwards, so the line keeps its VAT amounts while the
            // base changes.
            if (toLinea._BaseImporte != 0 && loAsientoLinea._DatosIva._Bimpo != toLinea._BaseImporte)
            {
                decimal ldIva = loAsientoLinea._DatosIva._IVA;
                decimal ldIvaDiv = loAsientoLinea._DatosIva._IVADiv;
                loAsientoLinea._DatosIva._Bimpo = toLinea._BaseImporte;
                ((AsientosDatosIva)loAsientoLinea._DatosIva)._RecalcularIva(string.Empty);

                loAsientoLinea._DatosIva._IVA = ldIva;
                loAsientoLinea._DatosIva._IVADiv = ldIvaDiv;
            }

            // The surcharge is only ever cleared here: a zero percentage in the file zeroes the
            // percentage and both surcharge amounts, while a nonzero file percentage is not
            // applied.
            if (toLinea._PorcenRec == 0 && loAsientoLinea._DatosIva._PorcenRec != toLinea._PorcenRec)
            {
                loAsientoLinea._DatosIva._PorcenRec = toLinea._PorcenRec;
                loAsientoLinea._DatosIva._Recargo = 0;
                loAsientoLinea._DatosIva._RecargoDiv = 0;
            }

            // Invoice and SII data are assigned last, after dates, third-party data and base have
            // been set above.
            AsignarFactura(toLinea, loAsientoLinea, toAsiento);
            AsignarDatosSII(toLinea, loAsientoLinea, toAsiento);
        }

        /// <summary>
        /// Copies dates, counterparty, VAT type and the SII grouping range from an already filled
        /// VAT line onto an exempt line. _Importe adds the VAT line's base to what the exempt line
        /// holds, so several VAT lines can build one exempt total. _Tipo is 2 for output VAT and 1
        /// otherwise. The invoice number is replaced by tcFactura, which is empty when not passed.
        /// </summary>
        private void LineaAsientoIVAExento(Asientos toAsiento, IAsientosLinea toAsientoLineaIVAExento, IAsientosLinea toAsientoLineaIVA, string tcFactura = "")
        {
            toAsientoLineaIVAExento._DatosIvaExento._Fecha = toAsientoLineaIVA._DatosIva._Fecha;
            toAsientoLineaIVAExento._DatosIvaExento._FechaOper = toAsientoLineaIVA._DatosIva._FechaOper;
            toAsientoLineaIVAExento._DatosIvaExento._Cuenta = toAsientoLineaIVA._DatosIva._Cuenta;
            toAsientoLineaIVAExento._DatosIvaExento._TipoIva = toAsientoLineaIVA._DatosIva._TipoIva;
            toAsientoLineaIVAExento._DatosIvaExento._Importe = toAsientoLineaIVAExento._DatosIvaExento._Importe + toAsientoLineaIVA._DatosIva._Bimpo;
            toAsientoLineaIVAExento._DatosIvaExento._Tipo = EsIVARepercutido(toAsientoLineaIVA) ? 2 : 1;
            toAsientoLineaIVAExento._Factura = tcFactura;
            toAsientoLineaIVAExento._DatosIvaExento._DatosSII._SIINumIni = toAsientoLineaIVA._DatosIva._DatosSII._SIINumIni;
            toAsientoLineaIVAExento._DatosIvaExento._DatosSII._SIINumFin = toAsientoLineaIVA._DatosIva._DatosSII._SIINumFin;

            if (EsIVASoportado(toAsientoLineaIVA))
            {
                toAsientoLineaIVAExento._DatosIvaExento._FechaRegistro = toAsientoLineaIVA._DatosIva._FechaRegistro;
            }
        }

        /// <summary>
        /// A rectified-invoice date counts as given only when later than 1 January 1900; DateTime's
        /// default (year 1) and any date up to that day are treated as empty.
        /// </summary>
        private bool IsNullOrEmptyFechaFacturarectificada(LineaAsiento toLinea)
        {
            DateTime? ldNullable = Convert.ToDateTime(toLinea._FechaFacturaRectificada);
            if (ldNullable != null && Convert.ToDateTime(ldNullable) > new DateTime(1900, 1, 1))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fills the rectification data of a ledger line. It builds the amended invoice number and
        /// searches the SII invoices of this entry by number and fiscal year. When nothing matches,
        /// the row comes from the file's own data. The result is then written to the VAT or exempt
        /// data of toAsientoLinea. lstLineasRectificaciones holds the imported rows that rectify
        /// this line.
        /// </summary>
        private void ObtenerDatosRectificada(Asientos toAsiento, LineaAsiento toLinea, ref IAsientosLinea toAsientoLinea, List<ILineaAsiento> lstLineasRectificaciones)
        {
            bool llBuscarOriginal = false, llDatosInexistentes = false;
            string lcFactura = ObtenerNumeroRectificada(toLinea, toAsientoLinea, ref llBuscarOriginal);
            // Without an amended invoice number no lookup is possible, so the method warns and
            // stops.
            if (string.IsNullOrWhiteSpace(lcFactura))
            {
                EscribirLog(
                    "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() +
                    ". Para importar datos de rectificativa es necesario indicar la factura que se rectifica en el fichero.",
                    Negocio.Enums.TipoValidacion.Aviso);
                return;
            }

            DataRow[] loRows = null;
            DataRow toFraOri = null;
            // The table of this entry's SII invoices also supplies the columns for any row built
            // from file data below.
            DataTable ltbFacturas = new btBrowFacturasSII { _Asiento = toAsiento }._ObtenerResultados();

            // The fiscal year comes from the amended invoice date, or from the ledger line's date
            // when the file has none.
            string lcEjercicio =
                CONTABILIDAD._ObtenerPeriodoFecha(IsNullOrEmptyFechaFacturarectificada(toLinea)
                    ? toAsientoLinea._Fecha : toLinea._FechaFacturaRectificada);
            if (ltbFacturas != null && ltbFacturas.Rows.Count > 0)
            {
                // Numbers longer than 10 characters are searched in the foriginal column, the rest
                // in factura; values are quoted with DB.SQLString for the DataTable filter.
                loRows = ltbFacturas.Select((llBuscarOriginal ? "foriginal" : "factura") + " = " + DB.SQLString(lcFactura) +
                                            " and ejercicio = " + DB.SQLString(lcEjercicio));
            }

            if (loRows != null && loRows.Count() > 0)
            {
                // With several matches the first row is used.
                toFraOri = loRows[0];
            }
            else
            {
                // No match: a blank row with the table's columns is filled from the file.
                // DatosRectificacionFacturaInexistente sets it to null when base or date is
                // missing, which leads to the not-found warning below.
                toFraOri = ltbFacturas.NewRow();
                llDatosInexistentes = DatosRectificacionFacturaInexistente(ref toFraOri, lcFactura, lcEjercicio, toLinea, toAsientoLinea);
            }

            if (toFraOri != null)
            {
                // A row built from file data with several rectification rows: each row gets its
                // own synthetic invoice from its own base and rates. These accumulate on the same
                // ledger line (tlAcumularImporte true), and rows with incomplete data are skipped.
                if (llDatosInexistentes && lstLineasRectificaciones.Count > 1)
                {
                    foreach (LineaAsiento loLinea in lstLineasRectificaciones)
                    {
                        DataRow ldrFraOri = ltbFacturas.NewRow();
                        if (DatosRectificacionFacturaInexistente(ref ldrFraOri, lcFactura, lcEjercicio, loLinea, toAsientoLinea))
                        {
                            ObtenerDatosIVARectificativa(toAsiento, loLinea, ref toAsientoLinea, ldrFraOri, true);
                        }
                    }
                }
                else
                {
                    // A found row, or a single synthetic one, is applied once without
                    // accumulation.
                    ObtenerDatosIVARectificativa(toAsiento, toLinea, ref toAsientoLinea, toFraOri, false);
                }

                // A zero type ends up as "I" in _SIITipo and a zero motive as R4 through the
                // default switch branch; these warnings report that substitution.
                if (toLinea._TipoRectificacion == 0)
                {
                    EscribirLog(
                        "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() +
                        ". No se ha recibido tipo de rectificación en el fichero y en su lugar se ha informado del valor por defecto (Por diferencias).",
                        Negocio.Enums.TipoValidacion.Aviso);
                }

                if (toLinea._TipoFacturaRectificada == 0)
                {
                    EscribirLog(
                        "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() +
                        ". No se ha recibido motivo de rectificación en el fichero y en su lugar se ha informado del valor por defecto (R4).",
                        Negocio.Enums.TipoValidacion.Aviso);
                }
            }
            else
            {
                // The not-found warning names the counterparty account of whichever data set
                // carries an invoice number.
                string lcCodigoCliProv = string.Empty;
                if (toAsientoLinea._DatosIva != null && !string.IsNullOrWhiteSpace(toAsientoLinea._DatosIva._Factura))
                {
                    lcCodigoCliProv = toAsientoLinea._DatosIva._Cuenta.Trim();
                }
                else if (toAsientoLinea._DatosIvaExento != null &&
                         !string.IsNullOrWhiteSpace(toAsientoLinea._DatosIvaExento._Factura))
                {
                    lcCodigoCliProv = toAsientoLinea._DatosIvaExento._Cuenta.Trim();
                }

                llDatosInexistentes = false;
                string lcInformacionCliProv = (toAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado
                    ? "Proveedor: "
                    : "Cliente: ") + lcCodigoCliProv;
                EscribirLog(
                    "Incidencia en el asiento número " + toLinea._Asiento.ToString().Trim() +
                    ". No se ha encontrado la factura rectificada del asiento de factura rectificativa importado y no se ha podido asignar en el asiento. Búsqueda realizada según Factura: " +
                    lcFactura + ",  " + lcInformacionCliProv + " y Fecha: " +
                    toLinea._FechaFacturaRectificada.ToShortDateString(), Negocio.Enums.TipoValidacion.Aviso);
            }
        }

        /// <summary>
        /// VAT data with an invoice number takes priority over exempt data; when neither has one,
        /// nothing is written.
        /// </summary>
        private void ObtenerDatosIVARectificativa(Asientos toAsiento, LineaAsiento toLinea,
            ref IAsientosLinea toAsientoLinea, DataRow toFraOri, bool tlAcumularImporte)
        {
            if (toAsientoLinea._DatosIva != null && !string.IsNullOrWhiteSpace(toAsientoLinea._DatosIva._Factura))
            {
                ObtenerDatosIVARectificada(toAsiento, toLinea, ref toAsientoLinea, toFraOri, tlAcumularImporte);
            }
            else if (toAsientoLinea._DatosIvaExento != null &&
                     !string.IsNullOrWhiteSpace(toAsientoLinea._DatosIvaExento._Factura))
            {
                ObtenerDatosIVAExentoRectificada(toAsiento, toLinea, ref toAsientoLinea, toFraOri, tlAcumularImporte);
            }
        }

        /// <summary>
        /// Builds a synthetic amended invoice into tdrFraOri from the file row. It requires a
        /// nonzero rectified base, a row attached to a table with columns, and a valid rectified
        /// date. Returns true when filled. Otherwise it nulls the caller's row through ref and
        /// returns false.
        /// </summary>
        private bool DatosRectificacionFacturaInexistente(ref DataRow tdrFraOri, string tcFacturaRecti, string tcEjer, LineaAsiento toLinea, IAsientosLinea toAsientoLinea)
        {
            if (toLinea._BaseImponibleRectificada != 0 && tdrFraOri != null &&
                tdrFraOri.Table != null &&
                tdrFraOri.Table.Columns.Count > 0 &&
                !IsNullOrEmptyFechaFacturarectificada(toLinea))
            {
                // The original number falls back to the ledger line's invoice when the file gives
                // none or "0".
                string lcFacturaOri = toLinea._Factura.Trim();
                if (string.IsNullOrEmpty(lcFacturaOri) || lcFacturaOri == "0")
                {
                    lcFacturaOri = toAsientoLinea._Factura;
                }

                DateTime ldFechaFactura = toLinea._FechaFacturaRectificada;

                tdrFraOri["EJERCICIO"] = tcEjer;
                tdrFraOri["FACTURA"] = tcFacturaRecti;
                tdrFraOri["FORIGINAL"] = lcFacturaOri;
                // Invoice and operation date are both the rectified date, since the file carries a
                // single date.
                tdrFraOri["FECHA"] = ldFechaFactura;
                tdrFraOri["FECHAOPER"] = ldFechaFactura;
                tdrFraOri["BIMPO"] = toLinea._BaseImponibleRectificada;
                // VAT and surcharge are derived from the rectified base and the file's
                // percentages. Example: base 200 at 21 % gives IVA 42 and, at 0 %, RECARGO 0.
                tdrFraOri["IVA"] = CalcularPorcen(toLinea._BaseImponibleRectificada, toLinea._PorcenIVA);
                tdrFraOri["RECARGO"] = CalcularPorcen(toLinea._BaseImponibleRectificada, toLinea._PorcenRec);

                return true;
            }

            tdrFraOri = null;
            return false;
        }

        /// <summary>
        /// Percentage of an amount rounded to the decimals held in the global variable
        /// "wn_decimales". Example: 250 at 21 gives 52.5, rounded to two decimals 52.50. A zero
        /// amount or percentage returns 0 without reading the variable.
        /// </summary>
        private decimal CalcularPorcen(decimal tnImporte, decimal tnPorcen)
        {
            if (tnPorcen == 0 || tnImporte == 0)
            {
                return 0;
            }

            return FUNCTIONS._Round(tnImporte * tnPorcen / 100,
               Convert.ToInt32(EW_GLOBAL._GetVariable("wn_decimales")));
        }

        /// <summary>
        /// Sets or accumulates the SII rectification fields of the VAT data from an invoice row.
        /// </summary>
        private void ObtenerDatosIVARectificada(Asientos toAsiento, LineaAsiento toLinea,
            ref IAsientosLinea toAsientoLinea, DataRow toFraOri, bool tlAcumularImporte)
        {
            // Accumulation happens only when the caller asks for it and an SII invoice is already
            // set. Example with two synthetic rows of base 100 and 50: the first call finds no
            // invoice and sets base 100, and the second adds 50 for 150.
            if (!((!string.IsNullOrWhiteSpace(toAsientoLinea._DatosIva._DatosSII._SIIFactura)) & tlAcumularImporte))
            {
                string lcFactura = Convert.ToString(toFraOri["factura"]).Trim();
                // A row with a blank invoice number leaves the SII data unchanged.
                if (!string.IsNullOrWhiteSpace(lcFactura))
                {
                    toAsientoLinea._DatosIva._DatosSII._SIIFactura = lcFactura;
                    toAsientoLinea._DatosIva._DatosSII._SIIFechaRecti =
                        Convert.ToDateTime(toFraOri["fecha"]);
                    // The operation date falls back to the rectified invoice date when the row
                    // holds DBNull.
                    toAsientoLinea._DatosIva._DatosSII._SIIFechaOperRecti =
                        toFraOri["fechaoper"] != DBNull.Value ?
                        Convert.ToDateTime(toFraOri["fechaoper"]) : toAsientoLinea._DatosIva._DatosSII._SIIFechaRecti;
                    toAsientoLinea._DatosIva._DatosSII._SIIEjercicio = Convert.ToString(toFraOri["ejercicio"]);
                    // _SIITipo is "S" only for rectification type 3; any other value, zero
                    // included, gives "I".
                    toAsientoLinea._DatosIva._DatosSII._SIITipo = toLinea._TipoRectificacion == 3 ? "S" : "I";
                    toAsientoLinea._DatosIva._DatosSII._SIIRectificar = 1;
                    toAsientoLinea._DatosIva._DatosSII._SIIMotivo = ObtenerMotivoRectificacion(toAsiento, toLinea._TipoFacturaRectificada);
                    toAsientoLinea._DatosIva._DatosSII._SIIBase = Convert.ToDecimal(toFraOri["bimpo"]);
                    toAsientoLinea._DatosIva._DatosSII._SIIIVA = Convert.ToDecimal(toFraOri["iva"]);
                    toAsientoLinea._DatosIva._DatosSII._SIIRecargo = Convert.ToDecimal(toFraOri["recargo"]);
                }
            }
            else
            {
                toAsientoLinea._DatosIva._DatosSII._SIIBase =
                    toAsientoLinea._DatosIva._DatosSII._SIIBase +
                    Convert.ToDecimal(toFraOri["bimpo"]);
                toAsientoLinea._DatosIva._DatosSII._SIIIVA =
                    toAsientoLinea._DatosIva._DatosSII._SIIIVA +
                    Convert.ToDecimal(toFraOri["iva"]);
                toAsientoLinea._DatosIva._DatosSII._SIIRecargo =
                    toAsientoLinea._DatosIva._DatosSII._SIIRecargo +
                    Convert.ToDecimal(toFraOri["recargo"]);
            }
        }

        /// <summary>
        /// Mirror of the VAT version for the exempt data set, filling the same SII rectification
        /// fields on _DatosIvaExento; the invoice number is stored as read from the row, without
        /// trimming.
        /// </summary>
        private void ObtenerDatosIVAExentoRectificada(Asientos toAsiento, LineaAsiento toLinea,
            ref IAsientosLinea toAsientoLinea, DataRow toFraOri, bool tlAcumularImporte)
        {
            // Same accumulate rule as for VAT lines. Here an empty invoice number is not checked.
            if (!((!string.IsNullOrWhiteSpace(toAsientoLinea._DatosIvaExento._DatosSII._SIIFactura)) &
                  tlAcumularImporte))
            {
                toAsientoLinea._DatosIvaExento._DatosSII._SIIFactura =
                    Convert.ToString(toFraOri["factura"]);
                toAsientoLinea._DatosIvaExento._DatosSII._SIIFechaRecti =
                    Convert.ToDateTime(toFraOri["fecha"]);
                toAsientoLinea._DatosIvaExento._DatosSII._SIIFechaOperRecti =
                    toFraOri["fechaoper"] != DBNull.Value ?
                    Convert.ToDateTime(toFraOri["fechaoper"]) : toAsientoLinea._DatosIvaExento._DatosSII._SIIFechaRecti;
                toAsientoLinea._DatosIvaExento._DatosSII._SIIEjercicio = Convert.ToString(toFraOri["ejercicio"]);
                toAsientoLinea._DatosIvaExento._DatosSII._SIITipo = toLinea._TipoRectificacion == 3 ? "S" : "I";
                toAsientoLinea._DatosIvaExento._DatosSII._SIIRectificar = 1;
                toAsientoLinea._DatosIvaExento._DatosSII._SIIMotivo = ObtenerMotivoRectificacion(toAsiento, toLinea._TipoFacturaRectificada);
                toAsientoLinea._DatosIvaExento._DatosSII._SIIBase = Convert.ToDecimal(toFraOri["bimpo"]);
                toAsientoLinea._DatosIvaExento._DatosSII._SIIIVA = Convert.ToDecimal(toFraOri["iva"]);
                toAsientoLinea._DatosIvaExento._DatosSII._SIIRecargo = Convert.ToDecimal(toFraOri["recargo"]);
            }
            else
            {
                toAsientoLinea._DatosIvaExento._DatosSII._SIIBase =
                    toAsientoLinea._DatosIvaExento._DatosSII._SIIBase +
                    Convert.ToDecimal(toFraOri["bimpo"]);
                toAsientoLinea._DatosIvaExento._DatosSII._SIIIVA =
                    toAsientoLinea._DatosIvaExento._DatosSII._SIIIVA +
                    Convert.ToDecimal(toFraOri["iva"]);
                toAsientoLinea._DatosIvaExento._DatosSII._SIIRecargo =
                    toAsientoLinea._DatosIvaExento._DatosSII._SIIRecargo +
                    Convert.ToDecimal(toFraOri["recargo"]);
            }
        }

        /// <summary>
        /// Builds the amended invoice number in the format used for the search. tlBuscarOriginal is
        /// reset and set to true only when the number must be searched in the foriginal column.
        /// </summary>
        private string ObtenerNumeroRectificada(LineaAsiento toLinea, IAsientosLinea toAsientoLinea, ref bool tlBuscarOriginal)
        {
            tlBuscarOriginal = false;

            string lcSerie;
            string lcFacturaNum;
            string lcFacturaNumFraOri = "";

            lcSerie = toLinea._SerieFacturaRectificada.Trim();
            lcFacturaNum = toLinea._NumeroFacturaRectificada.Trim();
            if (toAsientoLinea._TipoLinea == eTipoCuenta.IVASoportado)
            {
                // Input VAT uses the supplier's external number right-aligned to _nLongFactCompra;
                // padding an empty value gives only spaces, which still counts as blank for the
                // test below.
                lcFacturaNumFraOri = toLinea._FacturaExternaRectificada.Trim().PadLeft(_nLongFactCompra);
                if (string.IsNullOrWhiteSpace(lcFacturaNumFraOri) && !string.IsNullOrWhiteSpace(lcFacturaNum) &&
                    lcFacturaNum != "0")
                {
                    // No external number: series and number together, padded to the same width.
                    lcFacturaNumFraOri = (lcSerie + lcFacturaNum).PadLeft(_nLongFactCompra);
                }
            }
            else
            {
                if (!string.IsNullOrWhiteSpace(lcFacturaNum) && lcFacturaNum != "0")
                {
                    #region Compañía con series de factura

                    // Output VAT with a number: when the company uses invoice series, a series
                    // that CrearSerieFactura rejects is dropped before the number is built.
                    if (_llSerFact)
                    {
                        if (!string.IsNullOrWhiteSpace(lcSerie) &&
                            !CrearSerieFactura(lcSerie, Convert.ToString(toLinea._Asiento).Trim(), false))
                        {
                            lcSerie = string.Empty;
                        }

                        // The series stays left and the number right within 10 characters.
                        // Example: "A" and "123" give "A" followed by six spaces and "123". Series
                        // plus number longer than 10 characters is kept without padding.
                        lcFacturaNumFraOri = lcSerie + new String(' ', Math.Max(0, 10 - (lcSerie + lcFacturaNum).Length)) + lcFacturaNum;
                    }

                    #endregion
                    #region Compañía sin series de factura

                    else
                    {
                        // Without series the whole text is right-aligned in 10 characters.
                        // Example: "A" and "123" give six spaces followed by "A123".
                        lcFacturaNumFraOri = (lcSerie + lcFacturaNum).PadLeft(10);
                    }

                    #endregion
                }
                else
                {
                    // Output VAT without a number uses the external number instead. Over 10
                    // characters it is searched unpadded in foriginal, otherwise padded to 10 like
                    // an internal number.
                    lcFacturaNumFraOri = toLinea._FacturaExternaRectificada.Trim();
                    if (lcFacturaNumFraOri.Length > 10)
                    {
                        tlBuscarOriginal = true;
                    }
                    else
                    {
                        lcFacturaNumFraOri = lcFacturaNumFraOri.PadLeft(10);
                    }
                }
            }

            return lcFacturaNumFraOri;
        }

        /// <summary>
        /// Purchase invoice entries use the purchase mapping; every other entry type uses the sales
        /// one.
        /// </summary>
        private string ObtenerMotivoRectificacion(Asientos toAsiento, int toTipoFacturaRectificada)
        {
            string lcMotivo = string.Empty;
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra)
            {
                lcMotivo = ObtenerMotivoRectificacionCompras(toTipoFacturaRectificada);
            }
            else
            {
                lcMotivo = ObtenerMotivoRectificacionVentas(toTipoFacturaRectificada);
            }

            return lcMotivo;
        }

        /// <summary>
        /// Purchase codes 7 to 11 map to R1 to R5; any other code gives R4.
        /// </summary>
        private string ObtenerMotivoRectificacionCompras(int toTipoFacturaRectificada)
        {
            string lcMotivoRectificacion = "";
            switch (toTipoFacturaRectificada)
            {
                case 7:
                    lcMotivoRectificacion = "R1";
                    break;
                case 8:
                    lcMotivoRectificacion = "R2";
                    break;
                case 9:
                    lcMotivoRectificacion = "R3";
                    break;
                case 10:
                    lcMotivoRectificacion = "R4";
                    break;
                case 11:
                    lcMotivoRectificacion = "R5";
                    break;
                default:
                    lcMotivoRectificacion = "R4";
                    break;
            }

            return lcMotivoRectificacion;
        }

        /// <summary>
        /// Sales codes 5 to 9 map to R1 to R5; any other code gives R4. The same code can mean
        /// different motives, as 8 gives R2 for purchases and R4 for sales.
        /// </summary>
        private string ObtenerMotivoRectificacionVentas(int toTipoFacturaRectificada)
        {
            string lcMotivoRectificacion = "";
            switch (toTipoFacturaRectificada)
            {
                case 5:
                    lcMotivoRectificacion = "R1";
                    break;
                case 6:
                    lcMotivoRectificacion = "R2";
                    break;
                case 7:
                    lcMotivoRectificacion = "R3";
                    break;
                case 8:
                    lcMotivoRectificacion = "R4";
                    break;
                case 9:
                    lcMotivoRectificacion = "R5";
                    break;
                default:
                    lcMotivoRectificacion = "R4";
                    break;
            }

            return lcMotivoRectificacion;
        }

        /// <summary>
        /// Fills withholding data on a ledger line and returns at once for lines that are not
        /// withholding lines.
        /// </summary>
        private void LineaAsientoRetenciones(Asientos toAsiento, IAsientosLinea loAsientoLinea, LineaAsiento toLinea)
        {
            if (loAsientoLinea._TipoLinea != eTipoCuenta.RetencionRepercutida &&
                loAsientoLinea._TipoLinea != eTipoCuenta.RetencionSoportada)
            {
                return;
            }

            bool llAplicarPorcen = false;
            loAsientoLinea._DatosRetencion._Cuenta = toLinea._ContraPartidaIVA;

            // The IRPF key is copied only for output withholding and only when it is neither blank
            // nor "0".
            if (!string.IsNullOrWhiteSpace(toLinea._ClaveIRPF) && toLinea._ClaveIRPF != "0" &&
                loAsientoLinea._TipoLinea == eTipoCuenta.RetencionRepercutida)
            {
                loAsientoLinea._DatosRetencion._Clave = toLinea._ClaveIRPF;
            }

            // The withholding type is the one whose output or input account, chosen by line type,
            // equals the line's account; with several matches the first is used.
            IEnumerable<IGestionTipoRetencion> lstGestionRetenciones = _lstRetenciones.Where(a =>
                loAsientoLinea._TipoLinea == eTipoCuenta.RetencionRepercutida
                    ? a._CTA_RE_REP == loAsientoLinea._Cuenta : a._CTA_RE_SOP == loAsientoLinea._Cuenta);

            if (lstGestionRetenciones != null && lstGestionRetenciones.Count() > 0)
            {
                IGestionTipoRetencion foGestionRetenciones = lstGestionRetenciones.First();

                string lcTipoRetencion = foGestionRetenciones._Codigo;
                decimal ldPorcentajeRetencion = foGestionRetenciones._Retencion;

                // Code and percentage are replaced only when the code changes, so a percentage
                // already on a line with the same code is kept.
                if (loAsientoLinea._DatosRetencion._CodigoRetencion != lcTipoRetencion)
                {
                    loAsientoLinea._DatosRetencion._CodigoRetencion = lcTipoRetencion;
                    loAsientoLinea._DatosRetencion._PorcenRetencion = ldPorcentajeRetencion;
                }

                // The file's _PorcenIVA column is applied as the withholding rate only when the
                // type allows it, the value is positive and it differs from the current rate.
                llAplicarPorcen = foGestionRetenciones._ApliPorcen &&
                                  toLinea._PorcenIVA > 0 &&
                                  loAsientoLinea._DatosRetencion._PorcenRetencion != toLinea._PorcenIVA;
            }

            // Same sign rule as for VAT. Input withholding with Haber above Debe, or output
            // withholding with Debe above Haber, turns a positive base negative, and toLinea is
            // changed too.
            if (((loAsientoLinea._TipoLinea == eTipoCuenta.RetencionSoportada)
                  && (loAsientoLinea._Debe - loAsientoLinea._Haber < 0)) || ((loAsientoLinea._TipoLinea == eTipoCuenta.RetencionRepercutida) && (loAsientoLinea._Haber - loAsientoLinea._Debe < 0)))
            {
                if (toLinea._BaseImporte > 0)
                {
                    toLinea._BaseImporte = toLinea._BaseImporte * -1;
                }
            }


            loAsientoLinea._DatosRetencion._Base = toLinea._BaseImporte;
            if (llAplicarPorcen)
            {
                // The withholding amount is saved before the new percentage is set and put back if
                // that changed it, so only the rate changes and the amount stays.
                decimal ldRetencion = loAsientoLinea._DatosRetencion._Retencion;

                loAsientoLinea._DatosRetencion._PorcenRetencion = toLinea._PorcenIVA;

                if (loAsientoLinea._DatosRetencion._Retencion != ldRetencion)
                {
                    loAsientoLinea._DatosRetencion._Retencion = ldRetencion;
                }
            }

            // Payroll lines update their withholding account information; all other lines get
            // invoice data.
            if (((AsientosLinea)loAsientoLinea)._EsSueldosSalarios)
            {
                ActualizarInformacionCuentasRetencion(toLinea);
            }
            else
            {
                AsignarFactura(toLinea, loAsientoLinea, toAsiento);
            }
        }

        /// <summary>
        /// Applies analytic plans to a ledger line and does nothing when analytics are switched
        /// off.
        /// </summary>
        private void TratamientoAnaliticaAsientos(LineaAsiento toLinea, IAsientosLinea toAsientoLinea,
            Asientos toAsiento)
        {
            if (!_lAnalitica)
            {
                return;
            }

            // With none of the four plan and level fields given, the line's plans are cleared
            // unless the configuration assigns plans to entries without analytics.
            if (string.IsNullOrWhiteSpace(toLinea._Plan1_Nivel1) &&
                string.IsNullOrWhiteSpace(toLinea._Plan1_Nivel2) &&
                string.IsNullOrWhiteSpace(toLinea._Plan2_Nivel1) &&
                string.IsNullOrWhiteSpace(toLinea._Plan2_Nivel2))
            {
                if (!ConfiguracionImportacion._AsignarPlanesEnAsientosSinAnalitica)
                {
                    toAsientoLinea._PlanContable1 = "";
                    toAsientoLinea._PlanContable2 = "";
                }

                return;
            }

            string lcPlanContableInforme1 = string.Empty;
            string lcPlanContableInforme2 = string.Empty;

            // CrearAnaliticaAsientos fills both plan names through ref before AnaliticaAsientos
            // uses them, so this order must stay.
            CrearAnaliticaAsientos(toLinea, toAsientoLinea, toAsiento, ref lcPlanContableInforme1,
                ref lcPlanContableInforme2);
            AnaliticaAsientos(toLinea, toAsientoLinea, toAsiento, lcPlanContableInforme1, lcPlanContableInforme2);
        }
        #endregion
    }
}
