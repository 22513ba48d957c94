/*
 * Copies SII data from an imported journal line onto the entry being built and chooses the invoice
 * number that each entry line carries. AsignarFactura decides between the sale and purchase paths.
 * It uses the entry type, or, for default entries, the kind of VAT line or whether the account is
 * a customer or supplier. Each numbering method tries its sources in a fixed order: a number
 * already recorded for the source line, then the imported fields, and finally a generated number
 * that is checked against the ledger up to 20 times. The state shared across lines is
 * _cNumeroFacturaExterna (the last generated number), _lSaveIVA, and the _NumeroFraImportado value
 * that ActualizarDatosAsientoNumeroFactura writes into matching source lines so that later lines
 * reuse it.
 */
using Newtonsoft.Json;
using gardenix.imexasi.Negocio.Enums;
using gardenix.imexasi.Negocio.Interficies;
using brinoria.articulo;
using brinoria.cliente;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.interficies;
using System;
using System.Data;
using System.Linq;
using System.ComponentModel;

namespace gardenix.imexasi.Negocio.Clases
{
    public partial class ImportacionXDiario : IMethodFind, IEventos
    {
        /// <summary>
        /// Turns the line's SII state code into the state and send-type pair on the entry. For
        /// example, state 4 gives (2, 1) and state 7 gives (1, 0). State 6, state 1 and any
        /// unlisted code all give (0, 0).
        /// </summary>
        private void AsignarEstadoSII(LineaAsiento toLinea, Asientos toAsiento)
        {
            int lnValor = 0, lnValor2 = 0;

            switch (toLinea._SIIEstado)
            {
                case 2: lnValor = 1; lnValor2 = 2; break;
                case 3: lnValor = 1; lnValor2 = 1; break;
                case 4: lnValor = 2; lnValor2 = 1; break;
                case 5: lnValor = 3; lnValor2 = 1; break;
                case 7: lnValor = 1; lnValor2 = 0; break;
                case 6: break;
                default:
                    lnValor = 0;
                    lnValor2 = 0;
                    break;
            }

            toAsiento._DatosSII._SIIEstado = lnValor;
            toAsiento._DatosSII._SIITipEnv = lnValor2;
        }

        /// <summary>
        /// Sets the operation code from the sales regime key. Keys that are not listed leave
        /// _Operacion as it was, so an earlier value survives.
        /// </summary>
        private void AsignarTipoClaveSII(LineaAsiento toLinea, Asientos toAsiento)
        {
            switch (toLinea._SIITipoClave)
            {
                case 3: toAsiento._Operacion = 15; break;   //Factura emitida/recibida - REBU
                case 10: toAsiento._Operacion = 4; break;   //Cuota herencia <1 año
                case 11:
                case 12:
                case 13: toAsiento._Operacion = 2; break;   //Oro/Of.Oficios
                case 15: toAsiento._Operacion = 26; break;   //IGIC servicios
            }

        }

        /// <summary>
        /// This is the purchase counterpart, and the same key can map to a different code here: key
        /// 10 gives 2 here but 4 in the sales mapping. Keys that are not listed leave _Operacion
        /// unchanged.
        /// </summary>
        private void AsignarTipoClaveSIICompra(LineaAsiento toLinea, Asientos toAsiento)
        {
            switch (toLinea._SIITipoClave)
            {
                case 2: toAsiento._Operacion = 8; break;    //Faecta emitida/recibida OSS Union Europea
                case 8: toAsiento._Operacion = 7; break;    //Inversion sujeto pasivo construccion/energetico
                case 10: toAsiento._Operacion = 2; break;   //Oro/Of.Oficios
                case 11: toAsiento._Operacion = 23; break;  //IGIC Servicios
            }
        }

        /// <summary>
        /// Only invoice type 3 changes the entry. Every other type keeps the current operation
        /// code.
        /// </summary>
        private void AsignarTipoFactSII(LineaAsiento toLinea, Asientos toAsiento)
        {
            if (toLinea._SIITipoFact == 3) //LOMCE
                toAsiento._Operacion = 28; //Anticipos ddvv
        }

        /// <summary>
        /// Type 2 only raises the simplified flag and does not touch the operation. Type 12
        /// overwrites whatever operation the regime key set before it. Any other type changes
        /// nothing.
        /// </summary>
        private void AsignarTipoFactSIICompra(LineaAsiento toLinea, Asientos toAsiento)
        {
            if (toLinea._SIITipoFact == 2)
                toAsiento._DatosSII._SIIF2 = true; //Simplificada
            else if (toLinea._SIITipoFact == 12)
                toAsiento._Operacion = 16;  //Compra-importacion 340
        }

        /// <summary>
        /// Maps the exemption type to a cause. Types 2–4 become causes 1–3, types 5–7 keep their
        /// value, and type 1 or any unlisted type becomes 0, so cause 4 is never produced.
        /// </summary>
        private void AsignarCausaExencionSII(LineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            int lnCausa = 0;

            switch (toLinea._SIITipoExenci)
            {
                case 1: lnCausa = 0; break;
                case 2: lnCausa = 1; break;
                case 3: lnCausa = 2; break;
                case 4: lnCausa = 3; break;
                case 5: lnCausa = 5; break;
                case 6: lnCausa = 6; break;
                case 7: lnCausa = 7; break;
            }

            // Expects _DatosIva to be an AsientosDatosIva with a tax type loaded; the cast throws
            // for any other type. The cause goes to exactly one field, the Canary one for IGIC and
            // the general one otherwise, and the other field is left as it was.
            if (((AsientosDatosIva)toAsientosLinea._DatosIva)._oTipoIva._Tipo == TipoIVA.TipoImpuesto.IGIC)
                toAsiento._DatosSII._SIICausaExencionCanarias = lnCausa;
            else
                toAsiento._DatosSII._SIICausaExencion = lnCausa;

            // The breakdown is rebuilt from the cause and the line's taxable base on every call,
            // replacing any previous list.
            toAsiento._DatosSII._SIIDesgloseExenciones = ObtenerDesgloseExenciones(lnCausa, toAsientosLinea._DatosIva._Bimpo);
        }

        /// <summary>
        /// Returns a new list each time. Cause 0 yields an empty list, so a line without an
        /// exemption clears the breakdown. Example: cause 2 with base 150.00 gives one entry
        /// holding (2, 150.00).
        /// </summary>
        private BindingList<IExencionesSII> ObtenerDesgloseExenciones(int tnCausa, decimal tnBase)
        {
            BindingList<IExencionesSII> toDesgloseExenciones = new BindingList<IExencionesSII>();

            if (tnCausa > 0)
            {
                ExencionesSII toExencion = new ExencionesSII();
                toExencion._Causa = tnCausa;
                toExencion._Base = tnBase;

                toDesgloseExenciones.Add(toExencion);
            }

            return toDesgloseExenciones;
        }

        /// <summary>
        /// Acts only when a start number is present. Equal start and end strings give 31, and
        /// anything else gives 30. The comparison is exact, so "5" and " 5" count as different. A
        /// blank start leaves the operation unchanged.
        /// </summary>
        private void AsignarNumIniFinSII(Asientos toAsiento)
        {
            if (!string.IsNullOrWhiteSpace(toAsiento._DatosSII._SIINumIni))
            {
                if (toAsiento._DatosSII._SIINumIni == toAsiento._DatosSII._SIINumFin)
                    toAsiento._Operacion = 31; //operacion unica
                else
                    toAsiento._Operacion = 30; //operacion continuada
            }
        }

        /// <summary>
        /// The third-party flag is copied as is, but _TBTercero is only ever set to 1 here and is
        /// never reset when the flag is false.
        /// </summary>
        private void AsignarVariosSII(LineaAsiento toLinea, Asientos toAsiento)
        {
            toAsiento._DatosSII._SIITercero = toLinea._SIIEmiTercer;
            if (toAsiento._DatosSII._SIITercero)
                toAsiento._DatosSII._TBTercero = 1;

            toAsiento._DatosSII._SIIGas = toLinea._SIIEmiTerDis;

            toAsiento._DatosSII._SIINifSuc = toLinea._SIINifSuced;
            toAsiento._DatosSII._SIIRazSuc = toLinea._SIIRazonSuced;
            toAsiento._DatosSII._SIIF1NoId = toLinea._SIIFSinIdent;

            // The operation description uses the new concept and falls back to the original
            // concept only when the new one is blank or whitespace.
            toAsiento._DatosSII._SIIDescOpe = toLinea._ConceptoNew;
            if (string.IsNullOrWhiteSpace(toAsiento._DatosSII._SIIDescOpe))
                toAsiento._DatosSII._SIIDescOpe = toLinea._Concepto;
        }

        /// <summary>
        /// Purchase version: no third-party or no-id flags are copied. The successor data and the
        /// description follow the same rules as the sales version.
        /// </summary>
        private void AsignarVariosSIICompra(LineaAsiento toLinea, Asientos toAsiento)
        {            
            toAsiento._DatosSII._SIINifSuc = toLinea._SIINifSuced;
            toAsiento._DatosSII._SIIRazSuc = toLinea._SIIRazonSuced;

            toAsiento._DatosSII._SIIDescOpe = toLinea._ConceptoNew;
            if (string.IsNullOrWhiteSpace(toAsiento._DatosSII._SIIDescOpe))
                toAsiento._DatosSII._SIIDescOpe = toLinea._Concepto;

            // A simplified invoice with no third-party NIF in either field is marked F2, and the
            // method returns so that the identified flag stays untouched.
            if (toLinea._SIIFSimpli && string.IsNullOrWhiteSpace(toLinea._NIFTerceros) && string.IsNullOrWhiteSpace(toLinea._TerNifNew))
            {
                toAsiento._DatosSII._SIIF2 = true;  //Simplificada
                return;
            }

            // Reached only when a NIF is present, so a simplified invoice with an identified
            // counterpart gets the identified flag instead. Non-simplified lines change neither
            // flag.
            if (toLinea._SIIFSimpli) //la tengo que sacar porque el false siempre se pone en la seccion anterior
                toAsiento._DatosSII._SIIF2Id = true;    //simplificada idenificada
        }

        /// <summary>
        /// When the tax-type test fails, the non-subject cause is not written at all and the entry
        /// keeps its previous value.
        /// </summary>
        private void AsignarTAISII(LineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            // Applies to exempt VAT, or to a Canary Islands operation (this version has no Canary
            // customer type: it is told by the IGIC tax, as the exemption cause above) on a
            // services tax type whose rate is 0.1.
            if (((AsientosDatosIva)toAsientosLinea._DatosIva)._oTipoIva._IVA_Exento || (((AsientosDatosIva)toAsientosLinea._DatosIva)._oTipoIva._Tipo == TipoIVA.TipoImpuesto.IGIC && ((AsientosDatosIva)toAsientosLinea._DatosIva)._oTipoIva._IVA_Servicios && ((AsientosDatosIva)toAsientosLinea._DatosIva)._oTipoIva._IVA == 0.1m))
            {
                if (!toLinea._SIITAI) //No artículo 7 del RD1619/2012
                    toAsiento._DatosSII._SIICausaNoSujeta = 1;
                else if (toLinea._SIITAI)
                    toAsiento._DatosSII._SIICausaNoSujeta = 2; //Sí artículo 7
                else
                    toAsiento._DatosSII._SIICausaNoSujeta = 0;
            }
        }

        /// <summary>
        /// The entry keeps the code exactly as read, while the shared table receives the trimmed
        /// code.
        /// </summary>
        private void AsignarAutorizacionSII(LineaAsiento toLinea, Asientos toAsiento)
        {
            toAsiento._DatosSII._SIIAutoriz = toLinea._SIIAutoriza;
            InsertarAutorizacionSII(toLinea._SIIAutoriza);
        }

        private void InsertarAutorizacionSII(string tcAutoriza)
        {
            // A blank code registers nothing.
            if (string.IsNullOrWhiteSpace(tcAutoriza)) return;

            tcAutoriza = tcAutoriza.Trim();

            // Looks the code up for the current company in the SIIAUTORIZ table of the COMUNES
            // database. An empty result is taken to mean that the code is not registered yet.
            string vc = Convert.ToString(DB.SQLValor("SIIAUTORIZ", "EMPRESA=" + _lcEmpresa.SQLString() + " AND CODIGO", tcAutoriza, "CODIGO", "COMUNES")).Trim();

            if (string.IsNullOrWhiteSpace(vc))
            {
                // New codes are stored with territory 0 and as not default, so repeated imports of
                // the same code insert it only once.
                DB.SQLExec("Insert into " + DB.SQLDatabase("COMUNES", "SIIAUTORIZ") + " (empresa,codigo,territorio,predet) values (" + _lcEmpresa.SQLString() + "," + tcAutoriza.SQLString() + "," + 0.SQLString() + "," + false.SQLString() + ")");
            }
        }

        /// <summary>
        /// The order matters because both the regime-key step and the invoice-type step write
        /// _Operacion, and the later one wins. For example, type 12 replaces the code set by key 2.
        /// The state, authorisation and description are independent of this order.
        /// </summary>
        private void AsignarDatosSIIFacturaCompra(LineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            AsignarEstadoSII(toLinea, toAsiento);
            AsignarTipoClaveSIICompra(toLinea, toAsiento);
            AsignarTipoFactSIICompra(toLinea, toAsiento);
            AsignarAutorizacionSII(toLinea, toAsiento);

            AsignarVariosSIICompra(toLinea, toAsiento);

            // Only writes warnings; no entry data changes after this point.
            InformarCasosManualesCompraLog(toLinea, toAsientosLinea);
        }

        /// <summary>
        /// Warns about purchase cases the import cannot map on its own: invoice types 5 and 6,
        /// regime key 3 (which AsignarTipoClaveSIICompra does not handle), and state 1, which
        /// AsignarEstadoSII has already turned into 0.
        /// </summary>
        private void InformarCasosManualesCompraLog(LineaAsiento toLinea, IAsientosLinea toAsientosLinea)
        {
            if (toLinea._SIITipoFact == 5)
                EscribirLog("El tipo de factura del asiento es F5 - Importaciones DUA, para que Sage 50 considere la factura como F5 deberá informar en el asiento uno de los siguientes tipos de operación: (Registro DUA / Importaciones exentas por el art. 25 ley 19/94).", TipoValidacion.Aviso);

            if (toLinea._SIITipoFact == 6)
                EscribirLog("El tipo de factura del asiento es F6 - Otros justificantes contables, para que Sage 50 considere la factura como F6 deberá informar en el asiento uno de los siguientes tipos de operación: (Compensaciones agrícolas / Justificante contable - REBU / Factura importación sin DUA).", TipoValidacion.Aviso);

            if (toLinea._SIITipoClave == 3)
                EscribirLog("La clave de régimen especial o trascendencia de la factura " + toAsientosLinea._Factura + " incluida en el asiento es 03 Operaciones a las que se aplique el régimen especial de bienes usados, objetos de arte, antigüedades y objetos de colección, para que Sage 50 considere esa clave de régimen especial o trascendencia deberá informar en el asiento uno de los siguientes tipos de operación: (Factura emitida/recibida - REBU / Justificante contable - REBU).", TipoValidacion.Aviso);

            if (toLinea._SIIEstado == 1)
            {
                string lcMensaje = "La factura " + toAsientosLinea._Factura + " que incluye el asiento tenía informado en el fichero el estado de envío al SII Enviado";
                lcMensaje = lcMensaje + ", dicho estado no se gestiona en Sage 50, por lo que se ha informado el estado de dicha factura en Sage 50 como Pendiente.";

                EscribirLog(lcMensaje, TipoValidacion.Aviso);
            }
        }

        /// <summary>
        /// Sales counterpart that warns for state 1 and for regime key 14, which
        /// AsignarTipoClaveSII does not map.
        /// </summary>
        private void InformarCasosManualesVentaLog(LineaAsiento toLinea, IAsientosLinea toAsientosLinea)
        {
            if (toLinea._SIIEstado == 1)
            {
                string lcMensaje = "La factura " + toAsientosLinea._Factura + " que incluye el asiento tenía informado en el fichero el estado de envío al SII Enviado";
                lcMensaje = lcMensaje + ", dicho estado no se gestiona en Sage 50, por lo que se ha informado el estado de dicha factura en Sage 50 como Pendiente.";

                EscribirLog(lcMensaje, TipoValidacion.Aviso);
            }

            if (toLinea._SIITipoClave == 14)
                EscribirLog("La clave de régimen especial o trascendencia de la factura " + toAsientosLinea._Factura + " incluida en el asiento es 14. Factura con IVA pendiente de devengo (certificaciones de obra cuyo destinatario sea una Administración Pública), para que Sage 50 considere esa clave de régimen especial o trascendencia deberá informar en el asiento uno de los siguientes tipos de operación: (IVA pdte. Devengo certificaciones obra AAPP / Modificación factura inicial / Certificaciones obra AAPP).", TipoValidacion.Aviso);
        }

        /// <summary>
        /// The sale test runs first, so a default entry whose line is output VAT or a customer
        /// account takes the sales path and returns. Entries that are neither sale nor purchase get
        /// no invoice number here.
        /// </summary>
        private void AsignarFactura(ILineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaVenta || (toAsiento._TipoAsiento == eTipoAsiento.AsientoDefecto && (EsIVARepercutido(toAsientosLinea) || brinoria.functions.FUNCTIONS._Es_Cliente(toAsientosLinea._Cuenta))))
            {
                AsignarNumeroFacturaVenta((LineaAsiento)toLinea, toAsientosLinea, toAsiento);
                return;
            }

            if (toAsiento._TipoAsiento == eTipoAsiento.AsientoFacturaCompra || (toAsiento._TipoAsiento == eTipoAsiento.AsientoDefecto && (EsIVASoportado(toAsientosLinea) || brinoria.functions.FUNCTIONS._Es_Proveedor(toAsientosLinea._Cuenta))))
            {
                // The flag is raised when the entry has no supplier account at position 0. This
                // method only ever sets it to true, and while it is true every later purchase line
                // goes through numbering even if it is not a VAT or supplier line.
                if (!_lSaveIVA && string.IsNullOrWhiteSpace(toAsiento._Cuenta_Proveedor(0))) { _lSaveIVA = true; }

                AsignarNumeroFacturaCompra((LineaAsiento)toLinea, toAsientosLinea, toAsiento);
                
                return;
            }
        }

        /// <summary>
        /// Numbering order for purchases: the recorded number, then the trimmed external invoice,
        /// then series plus number when the number is neither blank nor "0", then the document
        /// left-padded to _nLongFactCompra, and finally a generated number unless the entry is
        /// SinFactura. Example: series "A" with number " 12" gives "A12", and document "77" with
        /// width 10 gives eight spaces followed by "77".
        /// </summary>
        private void AsignarNumeroFacturaCompra(LineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            if (toAsientosLinea._TipoLinea == eTipoCuenta.IVASoportado || brinoria.functions.FUNCTIONS._Es_Proveedor(toAsientosLinea._Cuenta) || _lSaveIVA)
            {
                if (!string.IsNullOrWhiteSpace(toLinea._oDatosAsiento._NumeroFraImportado))
                {
                    toAsientosLinea._Factura = toLinea._oDatosAsiento._NumeroFraImportado;
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(toLinea._FacturaExterna))
                    {
                        toAsientosLinea._Factura = toLinea._FacturaExterna.Trim();
                    }
                    else if (!string.IsNullOrWhiteSpace(toLinea._Factura) && toLinea._Factura.Trim() != "0")
                    {
                        toAsientosLinea._Factura = toLinea._SerieFactura.Trim() + toLinea._Factura.Trim();
                    }
                    else if (!string.IsNullOrWhiteSpace(toLinea._Documento))
                    {
                        toAsientosLinea._Factura = toLinea._Documento.Trim().PadLeft(_nLongFactCompra);
                    }
                    else if (toLinea._oDatosAsiento._TipoAsiento != AsientoFactura.SinFactura)
                    {
                        string lcNumero = ObtenerNuevoNumeroFacturaCompra(toAsientosLinea, toLinea);
                        if (!string.IsNullOrWhiteSpace(lcNumero))
                        {
                            toAsientosLinea._Factura = lcNumero;
                            ActualizarDatosAsientoNumeroFactura(toLinea, lcNumero);
                            // Remembers the generated number so that a later line of the same
                            // entry can replace it.
                            _cNumeroFacturaExterna = lcNumero;
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(_cNumeroFacturaExterna) && toAsientosLinea._Factura != _cNumeroFacturaExterna)
                        toAsiento._Lineas.Where(lin => lin._Linea != toAsientosLinea._Linea && lin._Factura == _cNumeroFacturaExterna).ToList().ForEach(lin => { lin._Factura = toAsientosLinea._Factura; });
                }
            }

            // When the external number was used, the original internal number is kept in the
            // entry's observation text.
            if (!string.IsNullOrWhiteSpace(toLinea._FacturaExterna) && !string.IsNullOrWhiteSpace(toLinea._Factura))
                toLinea._oDatosAsiento._Observacion += "FACTURA: " + toLinea._Factura.Trim() + Environment.NewLine;

            // The document is noted only when the number, the external invoice and the document
            // are all present.
            if (!string.IsNullOrWhiteSpace(toLinea._Factura) && !string.IsNullOrWhiteSpace(toLinea._FacturaExterna) && !string.IsNullOrWhiteSpace(toLinea._Documento))
                toLinea._oDatosAsiento._Observacion += "DOCUMENTO: " + toLinea._Documento.Trim() + Environment.NewLine;
        }

        /// <summary>
        /// Numbering order for sales differs from purchases: the recorded number, then the number,
        /// then the document, then the external invoice, and finally a generated number. Rows of
        /// purchase-type entries that reach this path just concatenate series and number.
        /// </summary>
        private void AsignarNumeroFacturaVenta(LineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            if (!string.IsNullOrWhiteSpace(toLinea._oDatosAsiento._NumeroFraImportado))
            {
                toAsientosLinea._Factura = toLinea._oDatosAsiento._NumeroFraImportado;
            }
            else
            {
                bool rectificativa = EsRectificativaVentas(toAsientosLinea, toLinea);

                if (!string.IsNullOrWhiteSpace(toLinea._Factura) && toLinea._Factura.Trim() != "0")
                {
                    if (toLinea._oDatosAsiento._TipoAsiento == AsientoFactura.Compra)
                    {
                        toAsientosLinea._Factura = toLinea._SerieFactura.Trim() + toLinea._Factura.Trim();
                    }
                    else
                    {
                        bool lCrearSerie = ValidarSerieFactura(toLinea, rectificativa);
                        // With series enabled and a valid series, the result is the series padded
                        // to 2 plus the number padded to 8, so "A" and "123" give "A" followed by
                        // 7 spaces and "123". Otherwise the concatenation is left-padded to 10,
                        // giving "      A123".
                        toAsientosLinea._Factura = (_llSerFact && lCrearSerie) ? toLinea._SerieFactura.Trim().PadRight(2) + toLinea._Factura.Trim().PadLeft(8) : (toLinea._SerieFactura.Trim() + toLinea._Factura.Trim()).PadLeft(10);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(toLinea._Documento))
                {
                    // The document text is split into series and number and made unique against
                    // the sales ledger. A blank result leaves the line's number as it was.
                    string lcNumero = ObtenerNuevoNumeroFacturaDocumento(toLinea._Documento.Trim(), toLinea, rectificativa);
                    if (!string.IsNullOrWhiteSpace(lcNumero))
                    {
                        toAsientosLinea._Factura = lcNumero;
                        ActualizarDatosAsientoNumeroFactura(toLinea, lcNumero);
                    }
                }
                else if (!string.IsNullOrWhiteSpace(toLinea._FacturaExterna))
                {
                    string lcNumero = ObtenerNuevoNumeroFacturaExterna(toLinea._FacturaExterna.Trim(), toLinea, rectificativa);
                    if (!string.IsNullOrWhiteSpace(lcNumero))
                    {
                        toAsientosLinea._Factura = lcNumero;
                        ActualizarDatosAsientoNumeroFactura(toLinea, lcNumero);
                    }
                }
                else if (toLinea._oDatosAsiento._TipoAsiento != AsientoFactura.SinFactura)
                {
                    string lcNumero = ObtenerNuevoNumeroFacturaVenta(toAsientosLinea, toLinea, rectificativa);
                    if (!string.IsNullOrWhiteSpace(lcNumero))
                    {
                        toAsientosLinea._Factura = lcNumero;
                        ActualizarDatosAsientoNumeroFactura(toLinea, lcNumero);
                        // Only a generated number is remembered for the renumbering of sibling
                        // lines below.
                        _cNumeroFacturaExterna = lcNumero;
                    }
                }

                if (!string.IsNullOrWhiteSpace(_cNumeroFacturaExterna) && toAsientosLinea._Factura != _cNumeroFacturaExterna)
                {
                    toAsiento._Lineas.Where(lin => lin._Linea != toAsientosLinea._Linea && lin._Factura == _cNumeroFacturaExterna).ToList().ForEach(lin => { lin._Factura = toAsientosLinea._Factura; });
                }
            }

            // Runs on every sales path, including when the number came from the recorded value.
            AsignarNumeroFacturaVentaInformacionAdicional(toLinea, toAsientosLinea, toAsiento);
        }

        private void AsignarNumeroFacturaVentaInformacionAdicional(LineaAsiento toLinea, IAsientosLinea toAsientosLinea, Asientos toAsiento)
        {
            // Expects _Documento to be non-null, because Trim is called on it unconditionally.
            string lcDocumento = toLinea._Documento.Trim();

            // On output-VAT lines the external invoice is kept as the reference of the invoice
            // being modified.
            if (toAsientosLinea._TipoLinea == eTipoCuenta.IVARepercutido && !string.IsNullOrWhiteSpace(toLinea._FacturaExterna))
                toAsientosLinea._DatosIva._SIIFraMod = toLinea._FacturaExterna.Trim();

            // The document becomes the line reference and is added to the observation only when an
            // invoice number is also present.
            if (!string.IsNullOrWhiteSpace(toLinea._Factura) && !string.IsNullOrWhiteSpace(lcDocumento))
            {
                toAsientosLinea._Referencia = lcDocumento;

                toLinea._oDatosAsiento._Observacion += "DOCUMENTO: " + lcDocumento + Environment.NewLine;
            }
        }

        /// <summary>
        /// A sale counts as corrective only on an output-VAT line whose operation type is "D" and
        /// whose source line is flagged as rectified.
        /// </summary>
        private bool EsRectificativaVentas(IAsientosLinea toLin, ILineaAsiento toILineaAsiento)
        {
            return toLin._TipoLinea == eTipoCuenta.IVARepercutido && toILineaAsiento._TipoOperacion == "D" && toILineaAsiento._Rectificada;
        }

        /// <summary>
        /// Stores the number on every non-error source line of the same entry whose trimmed number,
        /// series, external invoice and document all match, including this line. Later lines of
        /// that invoice then take the recorded-number path instead of generating another number.
        /// All four string fields must be non-null.
        /// </summary>
        private void ActualizarDatosAsientoNumeroFactura(ILineaAsiento toLinea, string tcNumero)
        {
            _Asientos.Where(a => a._Validacion != TipoValidacion.Error
                        && a._Asiento == toLinea._Asiento
                        && a._Factura.Trim() == toLinea._Factura.Trim()
                        && a._SerieFactura.Trim() == toLinea._SerieFactura.Trim()
                        && a._FacturaExterna.Trim() == toLinea._FacturaExterna.Trim()
                        && a._Documento.Trim() == toLinea._Documento.Trim()).ToList().ForEach(a => { ((LineaAsiento)a)._oDatosAsiento._NumeroFraImportado = tcNumero; });
        }

        /// <summary>
        /// With series enabled, a trimmed length of 10 means the first 2 characters are the series,
        /// 9 means the first 1 character is the series padded to 2, and any other length has no
        /// series and keeps the last 8 characters or pads to 8. Without series, the last 10
        /// characters are kept or the value is padded to 10.
        /// </summary>
        private string ObtenerNuevoNumeroFacturaDocumento(string tcNumero, LineaAsiento toLinea, bool tlRectificativa)
        {
            string lcFactura = string.Empty, lcSerie = string.Empty;
            bool existeFactura = false;
            int i = 0;

            if (_llSerFact)
            {
                int lnPosSerie = tcNumero.Trim().Length == 10 ? 2 : tcNumero.Trim().Length == 9 ? 1 : 0;

                if (lnPosSerie != 0)
                {
                    lcSerie = tcNumero.Substring(0, lnPosSerie).PadRight(2);
                    // If CrearSerieFactura reports failure, the default letter series is used
                    // instead.
                    if (!CrearSerieFactura(lcSerie, Convert.ToString(toLinea._Asiento).Trim(), tlRectificativa))
                        lcSerie = _lcLetraFactura;

                    lcFactura = tcNumero.Substring(lnPosSerie);
                }
                else
                    lcFactura = tcNumero.Length > 8 ? tcNumero.Substring(tcNumero.Length - 8, 8) : tcNumero.Trim().PadLeft(8);
            }
            else
                lcFactura = tcNumero.Length > 10 ? tcNumero.Substring(tcNumero.Length - 10, 10) : tcNumero.Trim().PadLeft(10);

            string lcNumero = lcFactura;

            // Makes up to 20 checks. On the k-th clash, "k/" replaces the first 1 + len(k)
            // characters, so "00001234" becomes "1/001234", then "2/001234", and so on. If all 20
            // checks find an existing invoice, the method returns an empty string.
            do
            {
                existeFactura = CONTABILIDAD._Existe_Factura_Venta(_lcEmpresa, lcSerie + lcNumero, "");
                i++;

                if (existeFactura)
                {
                    string lcPrefijo = i.ToString().Trim();
                    int lnLongitud = 1 + lcPrefijo.Length;
                    lcNumero = (lcFactura.Length > lnLongitud) ? lcFactura.Substring(lnLongitud, lcFactura.Length - lnLongitud) : lcFactura;
                    lcNumero = lcPrefijo + "/" + lcNumero;
                }
            }
            while (existeFactura && i < 20);

            if (!existeFactura)
                lcFactura = lcSerie + lcNumero;
            else
                lcFactura = string.Empty;

            return lcFactura;
        }

        /// <summary>
        /// A non-blank value shorter than 9 characters on a line not flagged _ExisteFactura is
        /// returned without any ledger check. Longer values are split by series when series are
        /// enabled, and otherwise handled like a document number.
        /// </summary>
        private string ObtenerNuevoNumeroFacturaExterna(string tcNumero, LineaAsiento toLinea, bool tlRectificativa)
        {
            string lcFactura = string.Empty;

            if (tcNumero.Length < 9 && !string.IsNullOrWhiteSpace(tcNumero) && !toLinea._ExisteFactura)
                return tcNumero;

            if (_llSerFact)
                lcFactura = ObtenerNuevoNumeroFacturaExternoSerie(tcNumero, toLinea, tlRectificativa);
            else
                lcFactura = ObtenerNuevoNumeroFacturaDocumento(tcNumero, toLinea, tlRectificativa);

            return lcFactura;
        }

        private string ObtenerNuevoNumeroFacturaExternoSerie(string tcNumero, LineaAsiento toLinea, bool tlRectificativa)
        {
            string lcNumero = string.Empty, lcSerie = string.Empty;

            if (!_llSerFact)
                return string.Empty;

            // Splits off the series by length exactly as ObtenerNuevoNumeroFacturaDocumento does.
            // For example, "AB00000123" gives series "AB" and number "00000123".
            int lnPosSerie = tcNumero.Trim().Length == 10 ? 2 : tcNumero.Trim().Length == 9 ? 1 : 0;
            if (lnPosSerie != 0)
            {
                lcSerie = tcNumero.Substring(0, lnPosSerie).PadRight(2);
                lcNumero = tcNumero.Substring(lnPosSerie);

                // A free number keeps its parsed digits. If the series cannot be created, the
                // configured series is used, then the default letter.
                if (!CONTABILIDAD._Existe_Factura_Venta(_lcEmpresa, lcSerie + lcNumero, ""))
                {
                    if (!CrearSerieFactura(lcSerie, Convert.ToString(toLinea._Asiento).Trim(), tlRectificativa))
                    {
                        lcSerie = SerieConfiguracion(tlRectificativa);

                        if (string.IsNullOrWhiteSpace(lcSerie))
                            lcSerie = _lcLetraFactura;
                    }
                }
                else
                {
                    // A number that is already taken is cleared so that the block below issues a
                    // fresh one.
                    lcSerie = string.Empty;
                    lcNumero = string.Empty;
                }
            }

            // A blank or taken number is replaced by the next number of the configured normal or
            // corrective series. If that comes back blank, the method returns an empty string.
            if (string.IsNullOrWhiteSpace(lcNumero) || CONTABILIDAD._Existe_Factura_Venta(_lcEmpresa, lcSerie + lcNumero, ""))
            {
                lcSerie = SerieConfiguracion(tlRectificativa);

                if (tlRectificativa)
                    lcSerie = _oConfiguracionImportacion._SerieRectiAsientosFacturaVenta;
                else
                    lcSerie = _oConfiguracionImportacion._SerieAsientosFacturaVenta;

                lcNumero = CONTABILIDAD._Suma_Numero_Factura_Venta(_lcEmpresa, lcSerie, 0);
            }

            if (!string.IsNullOrWhiteSpace(lcNumero))
                lcNumero = lcSerie + lcNumero;

            return lcNumero;
        }

        /// <summary>
        /// Returns the corrective series for rectifying invoices and the normal series otherwise,
        /// both taken from the import configuration.
        /// </summary>
        private string SerieConfiguracion(bool tlRectificativa)
        {
            string lcSerie;
            if (tlRectificativa)
                lcSerie = _oConfiguracionImportacion._SerieRectiAsientosFacturaVenta;
            else
                lcSerie = _oConfiguracionImportacion._SerieAsientosFacturaVenta;
            return lcSerie;
        }

        /// <summary>
        /// Builds "IM" plus the two-digit year plus the entry number, truncated to _nLongFactCompra
        /// and left-padded. For example, 2024 and entry 517 give "IM24517". The check uses the VAT
        /// data account when present and otherwise the VAT counterpart.
        /// </summary>
        private string ObtenerNuevoNumeroFacturaCompra(IAsientosLinea toAsientosLinea, ILineaAsiento toLinea)
        {
            bool lExistevto = false;
            int i = 0;
            string lcCuenta = (toAsientosLinea._DatosIva != null) ? toAsientosLinea._DatosIva._Cuenta : toLinea._ContraPartidaIVA;
            string lcSerie = "IM", lcAno = Convert.ToString(toAsientosLinea._Fecha.Year).Trim().Substring(2, 2), lcAsiento = Convert.ToString(toAsientosLinea._Numero).Trim(), lcFactura = lcSerie.Trim() + lcAno.Trim() + lcAsiento.Trim();

            if ((_nLongFactCompra - lcFactura.Length) < 0) lcFactura = lcFactura.Trim().Substring(0, _nLongFactCompra);

            lcFactura = lcFactura.PadLeft(_nLongFactCompra);

            // On a clash, "k/" is prefixed and the base is shortened to fit the width, so with
            // width 10 "IM24517" becomes " 1/IM24517". After 20 checks the last candidate is
            // returned even if it also exists.
            do
            {
                lExistevto = CONTABILIDAD._Existe_Factura_Compra(_lcEmpresa, lcFactura, lcCuenta, true);
                i++;

                if (lExistevto)
                {
                    string lcPrefijo = i.ToString().Trim();
                    int lnLongitud = 1 + lcPrefijo.Length;
                    lcFactura = lcSerie.Trim() + lcAno.Trim() + lcAsiento.Trim();

                    if ((_nLongFactCompra - (lcFactura.Length + lnLongitud)) < 0) lcFactura = lcFactura.Trim().Substring(0, (_nLongFactCompra - lnLongitud));

                    lcFactura = lcPrefijo + "/" + lcFactura.Trim();
                    lcFactura = lcFactura.PadLeft(_nLongFactCompra);
                }
            }
            while (lExistevto && i < 20);

            return lcFactura;
        }

        /// <summary>
        /// With series enabled, the result is the configured series plus its next number, or an
        /// empty string if there is no next number. Otherwise it uses the same "IM" + year + entry
        /// scheme as purchases, with width 10 and checks against the sales ledger, and after 20
        /// clashes it returns the last candidate.
        /// </summary>
        private string ObtenerNuevoNumeroFacturaVenta(IAsientosLinea toAsientosLinea, ILineaAsiento toLinea, bool tlRectificativa)
        {
            string lcFactura = string.Empty, lcSerie = string.Empty;

            if (_llSerFact)
            {
                lcSerie = tlRectificativa ? _oConfiguracionImportacion._SerieRectiAsientosFacturaVenta : _oConfiguracionImportacion._SerieAsientosFacturaVenta;
                lcFactura = CONTABILIDAD._Suma_Numero_Factura_Venta(_lcEmpresa, lcSerie, 0);

                if (!string.IsNullOrWhiteSpace(lcFactura))
                    lcFactura = lcSerie + lcFactura;
            }
            else
            {
                int lnLongitud = _llSerFact ? 8 : 10;
                bool existeFactura = false;
                int i = 0;
                string lcSerieTest = "IM";
                string lcAno = Convert.ToString(toAsientosLinea._Fecha.Year).Trim().Substring(2, 2);
                string lcAsiento = Convert.ToString(toAsientosLinea._Numero).Trim();

                string lcNFactura = lcSerieTest.Trim() + lcAno.Trim() + lcAsiento.Trim();

                if ((lnLongitud - lcNFactura.Length) < 0)
                    lcNFactura = lcNFactura.Trim().Substring(0, lnLongitud);

                lcFactura = lcNFactura.PadLeft(lnLongitud);

                do
                {
                    existeFactura = CONTABILIDAD._Existe_Factura_Venta(_lcEmpresa, lcFactura, "");
                    i++;

                    if (existeFactura)
                    {
                        string lcPrefijo = i.ToString().Trim();
                        int lnLong = 1 + lcPrefijo.Length;

                        lcNFactura = lcSerieTest.Trim() + lcAno.Trim() + lcAsiento.Trim();

                        if ((lnLongitud - (lcNFactura.Length + lnLong)) < 0)
                            lcNFactura = lcNFactura.Trim().Substring(0, (lnLongitud - lnLong));

                        lcFactura = lcPrefijo + "/" + lcNFactura.Trim();
                        lcFactura = lcFactura.PadLeft(lnLongitud);
                    }
                }
                while (existeFactura && i < 20);
            }

            return lcFactura;
        }        
    }
}
