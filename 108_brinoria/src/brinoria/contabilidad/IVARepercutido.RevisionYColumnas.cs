/*
 * IVARepercutido reshapes the rows of an output-VAT listing and sets up its columns, validation,
 * navigation and export. _RevisarTipologiaREBU merges invoice rows that share an invoice and rate.
 * When TipoDeListadoOficial() holds, _RevisarTotalFacturas hands the rows to
 * RevisarTotalFacturasFormatoOficial, which rewrites totals, cash-criterion fields and cadastral
 * data row by row. _Valid and OnExecuteStart both call DeterminarModoFuncionamientoListado and
 * DeterminarTipoFechaListado. _Valid also sets _lImprimirVertical, which _ReportColumns reads
 * together with TipoDeListadoOficial(), lTPV and lMiAsesoria to choose the columns; captions,
 * widths and masks follow the same branches. _SetDefaultValues presets option controls and hooks a
 * combo handler that keeps the options consistent with _Valid's rules, and _PrintPersonalize trims
 * summary rows and adds a text RECC column before the base export runs.
 */
using brinoria.listados.Clases;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados;
using brinoria.objetos;
using brinoria.reports;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Listado IVA Repercutido
    /// </summary>
    public partial class IVARepercutido : IVA
    {
        /// <summary>
        /// Revisar info antes de imprimir
        /// </summary>
        /// <param name="tdtResult">Datatable con la información de resultados</param>
        protected override void _RevisarInformacion(ref DataTable tdtResult)
        {
            // Hands the table straight to the base review and adds no steps of its own.
            base._RevisarInformacion(ref tdtResult);
        }

        /// <summary>
        /// Works in two passes over the same table, in place. The first pass folds zero-rate rows
        /// of operation 15 into another row of the same invoice. The second pass then merges rows
        /// of operation 38 or 15 that share an invoice and a rate. Only rows with a blank or null
        /// medio take part in either pass.
        /// </summary>
        protected void _RevisarTipologiaREBU(ref DataTable ldtResult)
        {
            // Selects the zero-rate rows of operation 15. A null or DBNull operacion is checked
            // before conversion, so such rows are skipped instead of converted.
            var facturasSinPorcentajeIVA = ldtResult.AsEnumerable()
                .Where(row => row["operacion"] != null && row["operacion"] != DBNull.Value &&
                            Convert.ToInt32(row["operacion"]) == 15 &&
                            Convert.ToDecimal(row["porcen_iva"]) == 0M &&
                            (row["medio"] == null || row["medio"] == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(row["medio"]))))
                .ToList();
            // With an empty selection nothing is merged, and the table goes on to the second pass
            // unchanged.
            if (facturasSinPorcentajeIVA.Any())
                foreach (var currentRow in facturasSinPorcentajeIVA)
                {
                    // The partner row must match ejercicio, empresa and numfra as text, carry a
                    // non-zero rate and also have no medio. FirstOrDefault takes the first match
                    // in table order.
                    var facturaConPorcentajeIvaRow = ldtResult.AsEnumerable()
                    .Where(row => row["ejercicio"].ToString() == currentRow["ejercicio"].ToString()
                        && row["empresa"].ToString() == currentRow["empresa"].ToString()
                        && row["numfra"].ToString() == currentRow["numfra"].ToString()
                        && Convert.ToDecimal(row["porcen_iva"]) != 0
                        && (row["medio"] == null || row["medio"] == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(row["medio"])))).FirstOrDefault();
                    // A zero-rate row with no partner stays in the table untouched.
                    if (facturaConPorcentajeIvaRow != null)
                    {
                        // Only imptotal is carried over. For example, a partner imptotal of 121.00
                        // plus a zero-rate imptotal of 30.00 leaves 151.00 on the partner row.
                        facturaConPorcentajeIvaRow["imptotal"] = Convert.ToDecimal(facturaConPorcentajeIvaRow["imptotal"]) + Convert.ToDecimal(currentRow["imptotal"]);
                        // Removal while looping is possible because the loop walks the list built
                        // by ToList, not the live Rows collection.
                        ldtResult.Rows.Remove(currentRow);
                    }
                }

            // The second selection is rebuilt after the first pass, so rows already removed are
            // not seen again. Rows that received merged imptotal amounts can be matched here.
            facturasSinPorcentajeIVA = ldtResult.AsEnumerable()
                .Where(row => row["operacion"] != null && row["operacion"] != DBNull.Value &&
                            (Convert.ToInt32(row["operacion"]) == 38 || Convert.ToInt32(row["operacion"]) == 15) &&
                            Convert.ToDecimal(row["porcen_iva"]) > 0 &&
                            (row["medio"] == null || row["medio"] == DBNull.Value || string.IsNullOrWhiteSpace(Convert.ToString(row["medio"]))))
                .ToList();
            if (facturasSinPorcentajeIVA.Any())
            {
                // The first row seen for each key becomes the accumulator; later rows with the
                // same key are added into it and then dropped.
                Dictionary<string, System.Data.DataRow> porcentajes = new Dictionary<string, System.Data.DataRow>();
                foreach (var row in facturasSinPorcentajeIVA)
                {
                    decimal porcentaje = Convert.ToDecimal(row["porcen_iva"]);
                    // The key concatenates the fields with no separator. For example, ejercicio
                    // "E1", empresa "01", numfra "A5" and rate 21.00 give "E101A521.00".
                    string key = row["ejercicio"].ToString() + row["empresa"].ToString() + row["numfra"].ToString() + porcentaje.ToString();
                    if (porcentajes.ContainsKey(key))
                    {
                        var filaExistente = porcentajes[key];
                        if (filaExistente != null)
                        {
                            // All four amounts are summed. For example, a kept row with bimpo 100
                            // and iva 21 plus a matching row with bimpo 50 and iva 10.50 becomes
                            // bimpo 150 and iva 31.50.
                            filaExistente["bimpo"] = Convert.ToDecimal(filaExistente["bimpo"]) + Convert.ToDecimal(row["bimpo"]);
                            filaExistente["iva"] = Convert.ToDecimal(filaExistente["iva"]) + Convert.ToDecimal(row["iva"]);
                            filaExistente["recargo"] = Convert.ToDecimal(filaExistente["recargo"]) + Convert.ToDecimal(row["recargo"]);
                            filaExistente["imptotal"] = Convert.ToDecimal(filaExistente["imptotal"]) + Convert.ToDecimal(row["imptotal"]);
                            ldtResult.Rows.Remove(row);
                        }
                    }
                    else
                    {
                        // The first row for a new key is stored as is, with none of its amounts
                        // changed.
                        porcentajes.Add(key, row);
                    }
                }
            }
        }

        /// <summary>
        /// In the official format the base total review does not run at all; the format-specific
        /// rewrite replaces it.
        /// </summary>
        protected override void _RevisarTotalFacturas(ref DataTable tdtResult)
        {
            if (TipoDeListadoOficial())
                RevisarTotalFacturasFormatoOficial(ref tdtResult);
            else
                base._RevisarTotalFacturas(ref tdtResult);
        }

        /// <summary>
        /// Forwards all three arguments to the base check unchanged.
        /// </summary>
        protected override void _ComprobarModificacionesCuotas(ref DataTable tdtResult, ref DataTable tdtModiCuotas, bool _lTrabajarSerie)
        {
            base._ComprobarModificacionesCuotas(ref tdtResult, ref tdtModiCuotas, _lTrabajarSerie);
        }

        /// <summary>
        /// Runs for official-format listings only. It processes just the rows whose empresa is not
        /// blank, in table order, and writes each one back in place. The cadastral references are
        /// loaded into ldtReferCatastral before the loop starts.
        /// </summary>
        private void RevisarTotalFacturasFormatoOficial(ref DataTable tdtResult)
        {
            bool lCriterioCaja;
            string cCodFactura = string.Empty, cFactAct = string.Empty;
            decimal nTotalFactAct = 0M, nBaseImponible = 0M;
            ldtReferCatastral = ObtenerReferenciasCatastrales();
            // The siifregis column is optional, so its presence is checked once here and the
            // result is used inside the loop.
            bool lTieneSIIFREGIS = tdtResult != null && tdtResult.Columns.Contains("siifregis");
            var registrosConEmpresaCompleta = tdtResult.AsEnumerable()
                .Where(row => !string.IsNullOrWhiteSpace(Convert.ToString(row["empresa"])))
                .ToList();

            if (registrosConEmpresaCompleta.Any())
            {
                foreach (var row in registrosConEmpresaCompleta)
                {
                    lCriterioCaja = EsRegistroCriterioCaja(row);
                    // The invoice key adds S or N for the cash criterion. For example, invoice
                    // "A5" under the cash criterion gives "A5S", so cash and non-cash rows of one
                    // invoice get different keys.
                    cFactAct = ObtenerNumeroFactura(row) + (lCriterioCaja ? "S" : "N");

                    // Community rows keep only their taxable base as the total. Other rows add the
                    // tax and the surcharge, for example 100 + 21 + 5.20 = 126.20.
                    if (EsRegistroComunitario(row))
                        nBaseImponible = Convert.ToDecimal(row["bimpo"]);
                    else
                        nBaseImponible = Convert.ToDecimal(row["bimpo"]) + Convert.ToDecimal(row["iva"]) + Convert.ToDecimal(row["recargo"]);

                    // imprecc is copied from imptotal before imptotal is overwritten below, so it
                    // keeps the amount the row had on entry.
                    if (lCriterioCaja && Convert.ToDecimal(row["imptotal"]) != 0M)
                    {
                        row["imprecc"] = row["imptotal"];
                    }

                    if (cCodFactura == cFactAct)
                    {
                        // On either branch the total is reset to this row's own base, so no amount
                        // carries over from one row to the next.
                        nTotalFactAct = nBaseImponible;
                    }
                    else
                    {
                        nTotalFactAct = nBaseImponible;
                    }
                    // Cash-criterion rows lose siifregis, when that column exists. Other rows lose
                    // fecharecc, so only cash-criterion rows keep a collection date.
                    if (lCriterioCaja)
                    {
                        if (lTieneSIIFREGIS) row["siifregis"] = DBNull.Value;
                    }
                    else
                        row["fecharecc"] = DBNull.Value;

                    // Rows of operation 15 keep the imptotal they arrived with. Every other row
                    // gets the base computed above.
                    if (Convert.ToInt32(row["operacion"]) != 15) row["imptotal"] = nTotalFactAct;

                    // Remembers this row's key for the comparison made on the next row.
                    cCodFactura = cFactAct;

                    bool lRefCatastral = false;
                    // The helper returns column-to-amount pairs and reports through the ref flag
                    // whether any cadastral data applies. A zero amount leaves the existing cell
                    // value in place.
                    var diccRefCatastral = TratamientoOficialReferenciaCatastral(row, ref lRefCatastral);
                    if (lRefCatastral)
                    {
                        // Escribir los valores de la referencia catastral
                        foreach (var item in diccRefCatastral)
                            row[item.Key] = item.Value != 0M ? item.Value : row[item.Key];
                    }
                }
            }
        }

        /// <summary>
        /// The base checks run first, and a failure there stops validation. The mode, date type and
        /// checkbox states are then settled before the option rules are tested. Each failing rule
        /// sets _Error_Message and returns false.
        /// </summary>
        public override bool _Valid()
        {
            if (!base._Valid())
            {
                return false;
            }
            // Validar que si se ha seleccionado listado oficial se muestre ordenado por fecha
            DeterminarModoFuncionamientoListado();
            DeterminarTipoFechaListado();
            RevisarEstadoCheckbox("chSepararfacturasrec");
            RevisarEstadoCheckbox("chSepararfacturasdet");
            object tipoListado;
            // The official listing (nEstandarOficialco 1) with sort option 0 is rejected. If
            // either key is missing from _Opciones, this rule is skipped.
            if (_Opciones.TryGetValue("nEstandarOficialco", out tipoListado) &&
                Convert.ToInt32(tipoListado) == 1 &&
                _Opciones.TryGetValue("nFacturaFechacombo", out object tipoOrdenacion) && Convert.ToInt32(tipoOrdenacion) == 0)
            {
                _Error_Message = "El listado oficial únicamente se puede ordenar por fecha de asiento. Debe seleccionar Fecha en el desplegable de Ordenar por.";
                return false;
            }
            // Stores the vertical-print flag in a field that _ReportColumns reads later. It is
            // true only when the option exists and is checked.
            _lImprimirVertical = _Opciones.ContainsKey("lImprimirenvertical") && _Opcion_Logico("lImprimirenvertical", false);
            // Reuses tipoListado from the earlier lookup. If the key was absent it is null, and
            // Convert.ToInt32(null) returns 0, so this rule cannot fail in that case.
            if (_lImprimirVertical && Convert.ToInt32(tipoListado) == 1)
            {
                _Error_Message = "Únicamente se permite imprimir en vertical el formato estándar.";
                return false;
            }
            // Valida que no esté activado "agrupar por cuenta" en el caso de sacar el estándar oficial ya que los datos en el xml se mezclarían
            if (_Opciones.TryGetValue("nEstandarOficialco", out tipoListado) &&
                Convert.ToInt32(tipoListado) == 1 &&
                _Opciones.TryGetValue("lAgruparporcuenta", out object tipoAsiento) && Convert.ToBoolean(tipoAsiento))
            {
                _Error_Message = "La opción de agrupar por cuenta no se puede utilizar si está seleccionado tipo de listado oficial.";
                return false;
            }
            return true;
        }

        /// <summary>
        /// Evento que se produce al iniciar la ejecución del listado
        /// </summary>
        protected override void OnExecuteStart()
        {
            // Runs the base start first, then repeats the two determinations made in _Valid so
            // they match the options in effect when execution begins.
            base.OnExecuteStart();
            DeterminarModoFuncionamientoListado();
            DeterminarTipoFechaListado();
        }

        /// <summary>
        /// Se definen las columnas del listado a mostrar
        /// </summary>
        [ExcludeFromCodeCoverage]
        public override List<string> _ReportColumns
        {
            get
            {
                // Reading this property also replaces _dicDefEntidades, the map from listing
                // columns to database, table and field. In that map, fechafact is related to
                // numfra.
                List<string> tlReturn = new List<string>();
                _dicDefEntidades = new Dictionary<string, IDefEntidad>() {
                    { "numfra", new brinoria.listados.Clases.DefEntidad(){ _DB="COMUNES", _Tabla="PREVI_CL", _Campo="FACTURA", _Relacion="", _Empresa=true} },
                    { "fechafact", new brinoria.listados.Clases.DefEntidad(){ _DB="COMUNES", _Tabla="PREVI_CL", _Campo="EMISION", _Relacion="numfra", _Empresa=true} },
                    { "asi", new brinoria.listados.Clases.DefEntidad(){ _DB="GESTION", _Tabla="ASIENTOS", _Campo="ASI", _Relacion="", _Empresa=true} },
                    { "cuenta", new brinoria.listados.Clases.DefEntidad(){ _DB="GESTION", _Tabla="CLIENTES", _Campo="CODIGO", _Relacion="", _Empresa=false} },
                    { "tipo_iva", new brinoria.listados.Clases.DefEntidad(){ _DB="GESTION", _Tabla="TIPO_IVA", _Campo="CODIGO", _Relacion="", _Empresa=false} },
                        };

                // The official branch returns a fixed column order: settlement period, then the
                // activity columns, then the invoice, recipient, amount and property columns.
                if (TipoDeListadoOficial()) // Si es formato oficial mostrar esas columnas
                {

                    // Recopilar la informacion precisa para incluirla en el listado

                    List<string> lstColumnas = new List<string>() {
                "ejercicio_liq","periodo_liq" };
                    tlReturn.AddRange(lstColumnas);
                    // The three activity columns are left out when the global wl_igic variable is
                    // true. The captions and widths follow the same rule.
                    if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
                    {
                        lstColumnas = new List<string>() {
                    "codigoactividad", "tipoactividad", "epigrafe" };
                        tlReturn.AddRange(lstColumnas);
                    }
                    lstColumnas = new List<string>() {
                "tipo_factura", "fechafact", "fechaoper",
                "seriefra", "numfra", "numfinal", //FACTURA
                "tipocif", "codpais", "cif", "nombre",
                "claveop", "calificacionoperacion", "operacionexenta",
                "imptotal"
                ,"bimpo"
                ,"porcen_iva"
                ,"iva"
                ,
                "porcen_rec"
                ,"recargo",
                 "fecharecc","imprecc", "medio", "descripmed",
                "registroacuerdo","situacion",
                "referenciacatastral","referenciaexterna"};
                    tlReturn.AddRange(lstColumnas);

                }
                else
                {
                    // Columnas generales
                    tlReturn.Add("numfra");
                    // In the standard layout, vertical printing drops the entry, account, country,
                    // service and trailing cash-criterion columns. Invoice, dates, CIF and the
                    // amount columns stay.
                    tlReturn.Add("siiframod");
                    if (_lImprimirVertical == false)
                    {
                        tlReturn.Add("numero");
                        tlReturn.Add("fechaasi");
                    }
                    tlReturn.Add("fechafact");
                    tlReturn.Add("fechaoper");
                    // Si es TPV también mostrar el ticket inicial y el ticket final
                    // Venir de MiAsesoria también es factura de servicios
                    if (_lImprimirVertical == false && (lTPV || lMiAsesoria))
                    {
                        tlReturn.Add("ticketini");
                        tlReturn.Add("ticketfin");
                    }
                    if (_lImprimirVertical == false)
                    {
                        tlReturn.Add("cuenta");
                        tlReturn.Add("nombre");
                    }
                    if (_lImprimirVertical == false)
                    {
                        tlReturn.Add("codpais");
                    }
                    tlReturn.Add("cif");
                    tlReturn.Add("tipo_iva");
                    if (_lImprimirVertical == false)
                    {
                        tlReturn.Add("servicio");
                    }
                    tlReturn.Add("bimpo");
                    tlReturn.Add("porcen_iva");
                    tlReturn.Add("iva");
                    tlReturn.Add("bimporec");
                    tlReturn.Add("porcen_rec");
                    tlReturn.Add("recargo");
                    tlReturn.Add("imptotal");
                    // Columnas que están al final solo si el listado no está en vertical
                    if (_lImprimirVertical == false)
                    {
                        tlReturn.Add("tipooper");
                        tlReturn.Add("recc");
                        tlReturn.Add("fecharecc");
                        tlReturn.Add("imprecc");
                        tlReturn.Add("medio");
                        tlReturn.Add("descripmed");
                        tlReturn.Add("referencia");
                    }
                    // Columnas que son obligatorias
                    tlReturn.Add("rect");
                    tlReturn.Add("siiorifra");
                    tlReturn.Add("siiorifec");
                    tlReturn.Add("ejercicioasiento");
                }

                return tlReturn;
            }
        }

        /// <summary>
        /// Asignar titulos editables a las columnas
        /// </summary>
        /// <param name="tldTranslate">diccionario que sobreescribe los títulos por defecto</param>
        [ExcludeFromCodeCoverage]
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            // When a dictionary is passed in, that same instance is filled, not a copy. It must
            // not already hold any key added below, because Dictionary.Add throws on duplicates.
            Dictionary<string, string> lDicTemp = new Dictionary<string, string>();
            if (tldTranslate != null)
            {
                lDicTemp = tldTranslate;
            }

            if (TipoDeListadoOficial())
            {
                //Adaptaciones para formato oficial
                lDicTemp.Add("ejercicio_liq", "@Ejercicio (Autoliquidación)");
                lDicTemp.Add("periodo_liq", "@Periodo (Autoliquidación)");
                //AGENCIA - ACTIVIDAD
                if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
                {
                    lDicTemp.Add("codigoactividad", "@Código (Actividad)");
                    lDicTemp.Add("tipoactividad", "@Tipo (Actividad)");
                    lDicTemp.Add("epigrafe", "@Grupo o Epígrafe del IAE (Actividad)");
                }

                lDicTemp.Add("tipo_factura", "@Tipo de Factura");
                lDicTemp.Add("fechafact", "@Fecha Expedición");
                lDicTemp.Add("fechaoper", "@Fecha Operación");
                lDicTemp.Add("seriefra", "@Serie (Identificación Factura del expedidor");
                lDicTemp.Add("numfra", "@Número (Identificación Factura del expedidor)");
                lDicTemp.Add("numfinal", "@Número-Final (Identificación Factura del expedidor)");
                lDicTemp.Add("tipocif", "Tipo (NIF Destinatario)");
                lDicTemp.Add("codpais", "@Código País (NIF Destinatario)");
                lDicTemp.Add("cif", "@Identificación (NIF Destinatario)");
                lDicTemp.Add("nombre", "@Nombre Destinatario");
                lDicTemp.Add("claveop", "@Clave de operación");
                lDicTemp.Add("calificacionoperacion", "@Calificación de operación");
                lDicTemp.Add("operacionexenta", "@Operación exenta");
                lDicTemp.Add("imptotal", "@Total Factura");
                lDicTemp.Add("bimpo", "@Base Imponible");
                // Tax captions use _cIVA, so the tax name shown follows that field and is not
                // fixed text.
                lDicTemp.Add("porcen_iva", $"@Tipo de {_cIVA}");
                lDicTemp.Add("iva", $"@Cuota {_cIVA} Repercutida");
                lDicTemp.Add("porcen_rec", $"@Tipo de Recargo Eq.");
                lDicTemp.Add("recargo", $"@Cuota Recargo Eq.");
                lDicTemp.Add("fecharecc", "@Fecha (Cobro operación criterio de caja)");
                lDicTemp.Add("imprecc", "@Importe (Cobro operación criterio de caja)");
                lDicTemp.Add("medio", "@Medio Utilizado (Cobro operación criterio de caja)");
                lDicTemp.Add("descripmed", "@Identificación medio utilizado (Cobro operación criterio de caja)");
                lDicTemp.Add("registroacuerdo", "@Registro Acuerdo Facturación");
                lDicTemp.Add("situacion", "@Situación (Inmueble)");
                lDicTemp.Add("referenciacatastral", "@Referencia Catastral (Inmueble)");
                lDicTemp.Add("referenciaexterna", "@Referencia Externa");
            }
            else
            {
                lDicTemp.Add("numfra", "@Factura");
                lDicTemp.Add("siiframod", "@Factura expedición");
                lDicTemp.Add("numero", "@Asiento");
                lDicTemp.Add("fechaasi", "@Fecha asiento");
                lDicTemp.Add("fechafact", "@Fecha factura");
                lDicTemp.Add("fechaoper", "@Fecha operación");
                // Ticket captions are added whenever lTPV or lMiAsesoria is set, even in vertical
                // layout where those columns are not listed.
                if (lTPV || lMiAsesoria)
                {
                    lDicTemp.Add("ticketini", "@Ticket inicial");
                    lDicTemp.Add("ticketfin", "@Ticket final");
                }
                lDicTemp.Add("cuenta", "Cuenta");
                lDicTemp.Add("nombre", "Nombre");
                lDicTemp.Add("codpais", "@Código País");
                lDicTemp.Add("cif", "@CIF");
                lDicTemp.Add("bimpo", "@Base imponible");
                lDicTemp.Add("tipo_iva", $"@Tipo {_cIVA}");
                lDicTemp.Add("porcen_iva", $"@% {_cIVA}");
                lDicTemp.Add("iva", $"@{_cIVA}");
                lDicTemp.Add("bimporec", "@Base recargo");
                lDicTemp.Add("porcen_rec", "% Recargo");
                lDicTemp.Add("recc", "@RECC");
                lDicTemp.Add("imptotal", "Total");
                lDicTemp.Add("recargo", "Recargo");
                lDicTemp.Add("fecharecc", "@Fecha cobro");
                lDicTemp.Add("imprecc", "@Importe cobrado");
                lDicTemp.Add("medio", "Medio");
                lDicTemp.Add("descripmed", "@Descripción medio");
                lDicTemp.Add("referencia", "@Referencia");
                lDicTemp.Add("servicio", "@Servicio");
                lDicTemp.Add("tipooper", "@Tipo operación");
                // w.16.10.2023.Mejora.#26536105 Filtrado en listados / Dar acceso a campos internos necesarios en base dedatos natural.
                lDicTemp.Add("rect", "@Rectificativa");
                lDicTemp.Add("siiorifra", "@Factura rectificada");
                lDicTemp.Add("siiorifec", "@Expedición rectificada");
                lDicTemp.Add("ejercicioasiento", "@Ejercicio asiento");
                // The standard branch also registers an lTPV filter equal to the global _lTPV
                // flag, converted to a Boolean and written as text.
                _AddFilterReport("lTPV",
                Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("_lTPV")).ToString(),
                FilterReportBase.TypeFilter.Equal);
            }
            // The merged captions go to the base, which applies them.
            base._SetColumnCaptions(lDicTemp);
        }

        /// <summary>
        /// Asignar anchura inicial a las columnas
        /// </summary>
        /// <param name="tldTranslate">diccionario que sobreescribe los anchos de columna por defecto</param>
        [ExcludeFromCodeCoverage]
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            // Same sharing rule as the captions: a caller's dictionary is filled directly and must
            // not already contain any of these keys.
            Dictionary<string, int> lDicTemp = new Dictionary<string, int>();
            if (tldTranslate != null)
            {
                lDicTemp = tldTranslate;
            }

            // Standard-layout widths are added in every mode. The official branch only adds widths
            // for its extra columns.
            lDicTemp.Add("numfra", 120);
            lDicTemp.Add("siiframod", 120);
            lDicTemp.Add("numero", 120);
            lDicTemp.Add("fechaasi", 120);
            lDicTemp.Add("fechafact", 120);
            lDicTemp.Add("fechaoper", 120);
            if (lTPV || lMiAsesoria)
            {
                lDicTemp.Add("ticketini", 120);
                lDicTemp.Add("ticketfin", 120);
            }
            lDicTemp.Add("cuenta", 104);
            lDicTemp.Add("nombre", 320);
            lDicTemp.Add("codpais", 56);
            lDicTemp.Add("cif", 160);
            lDicTemp.Add("bimpo", 160);
            lDicTemp.Add("tipo_iva", 56);
            lDicTemp.Add("porcen_iva", 88);
            lDicTemp.Add("iva", 160);
            lDicTemp.Add("bimporec", 160);
            lDicTemp.Add("porcen_rec", 88);
            lDicTemp.Add("recc", 180);
            lDicTemp.Add("imptotal", 180);
            lDicTemp.Add("recargo", 68);
            lDicTemp.Add("fecharecc", 120);
            lDicTemp.Add("imprecc", 160);
            lDicTemp.Add("medio", 56);
            lDicTemp.Add("descripmed", 220);
            lDicTemp.Add("referencia", 200);
            lDicTemp.Add("servicio", 100);
            // w.16.10.2023.Mejora.#26536105 Filtrado en listados / Dar acceso a campos internos necesarios en base dedatos natural.
            lDicTemp.Add("rect", 100);
            lDicTemp.Add("siiorifra", 120);
            lDicTemp.Add("siiorifec", 120);
            lDicTemp.Add("tipooper", 200);
            lDicTemp.Add("ejercicioasiento", 120);
            // The official format adds widths for columns found only in that layout, with the
            // activity columns again depending on wl_igic.
            if (TipoDeListadoOficial())
            {
                //Adaptaciones para formato oficial
                lDicTemp.Add("seriefra", 56);
                lDicTemp.Add("tipocif", 56);
                lDicTemp.Add("frasust", 56);
                lDicTemp.Add("claveop", 56);
                lDicTemp.Add("numfinal", 120);
                //AGENCIA - ACTIVIDAD
                if (!Convert.ToBoolean(brinoria.global.EW_GLOBAL._GetVariable("wl_igic")))
                {
                    lDicTemp.Add("codigoactividad", 56);
                    lDicTemp.Add("tipoactividad", 56);
                    lDicTemp.Add("epigrafe", 88);
                }

                lDicTemp.Add("calificacionoperacion", 56);
                lDicTemp.Add("operacionexenta", 56);
                lDicTemp.Add("registroacuerdo", 160);
                lDicTemp.Add("situacion", 56);
                lDicTemp.Add("referenciacatastral", 160);
                lDicTemp.Add("referenciaexterna", 320);
            }

            base._SetColumnWidth(lDicTemp);
        }

        /// <summary>
        /// Asignar máscara a las columnas que son importes, porcentajes
        /// </summary>
        public override void _SetColumnMasks()
        {
            // The base masks are applied first. The official format then sets the five amount
            // columns to two decimals.
            base._SetColumnMasks();
            if (TipoDeListadoOficial())
            {
                // Each amount column gets the mask added when it has none yet; otherwise the
                // existing mask entry is overwritten.
                if (_Resultados.Columns.Contains("bimpo") && !_Resultados.Columns["bimpo"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["bimpo"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["bimpo"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("iva") && !_Resultados.Columns["iva"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["iva"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["iva"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("recargo") && !_Resultados.Columns["recargo"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["recargo"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["recargo"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("imptotal") && !_Resultados.Columns["imptotal"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["imptotal"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["imptotal"].ExtendedProperties["Mascara"] = "#0.00";
                }
                if (_Resultados.Columns.Contains("imprecc") && !_Resultados.Columns["imprecc"].ExtendedProperties.ContainsKey("Mascara"))
                {
                    _Resultados.Columns["imprecc"].ExtendedProperties.Add("Mascara", "#0.00");
                }
                else
                {
                    _Resultados.Columns["imprecc"].ExtendedProperties["Mascara"] = "#0.00";
                }
            }
        }

        /// <summary>
        /// Obtener los botones de navegación del listado. Redefiniendo este método
        /// se añaden botones de navegación que se ejecutarán en el método _Navigate
        /// </summary>
        public override Dictionary<string, string> _NavigateButtons
        {
            // Builds a new dictionary on every read. Its keys are the exact strings the switch in
            // _Navigate tests.
            get
            {
                Dictionary<string, string> lDicBotonesNavegacion = new Dictionary<string, string>
                {
                    { "VerAsiento", "Ver asiento" },
                    {"Factuven", "Ver factura" }
                };
                return lDicBotonesNavegacion;
            }
            set
            {
                // A value set here goes to the base, but this getter still returns its own two
                // fixed buttons.
                base._NavigateButtons = value;
            }
        }

        /// <summary>
        /// Procedimiento a ejecutar cuando se manda navegar desde el listado
        /// </summary>
        /// <param name="tcKeyNavigate">Clave del boton a ejecutar</param>
        /// <param name="trRow">fila activa del listado</param>
        [ExcludeFromCodeCoverage]
        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // Nothing happens without a selected row, or when _NavigateEjercicio returns false for
            // the row and button.
            if (trRow == null)
            {
                return;
            }

            string cEmpresa = Convert.ToString(brinoria.global.EW_GLOBAL._GetVariable("wc_empresa"));
            if (_NavigateEjercicio(trRow, tcKeyNavigate) == false)
            {
                return;
            }

            switch (tcKeyNavigate)
            {
                case "VerAsiento":
                    {
                        // Opening the entry needs both the current company from the global
                        // wc_empresa and a non-blank entry number.
                        string cAsiento = Convert.ToString(trRow["numero"]);
                        if (!string.IsNullOrWhiteSpace(cEmpresa) && !string.IsNullOrWhiteSpace(cAsiento))
                        {
                            _Navegar(Pantalla.Asientos, new List<string>() { cEmpresa, cAsiento });
                        }
                        break;
                    }
                case "Factuven":
                    {
                        string cFactura = Convert.ToString(trRow["numfra"]);
                        string cSerie = string.Empty;
                        if (trRow.Table.Columns.Contains("seriefra"))
                        {
                            cSerie = Convert.ToString(trRow["seriefra"]);
                        }

                        // The series, with trailing spaces removed, is put in front of the invoice
                        // number. For example, series "A " and number "5" give "A5".
                        cFactura = cSerie.TrimEnd(Array.Empty<char>()) + cFactura;
                        if (!string.IsNullOrWhiteSpace(cFactura))
                        {
                            string cTienda = string.Empty;
                            string cFac = string.Empty;
                            // Community rows are resolved through IVASOPOR. The composed number is
                            // matched against the orden field for this company and account, and
                            // the NUMFRA found there is used.
                            if (Convert.ToBoolean(trRow["comunitari"]))
                            {
                                // Comunitario
                                string cCuenta = Convert.ToString(trRow["cuenta"]);
                                string[] lSlwhere = new string[] { "empresa", "cuenta", "orden" };
                                object[] lValores = new object[] { cEmpresa, cCuenta, cFactura };
                                cFac = Convert.ToString(db.DB.SQLValor("IVASOPOR", lSlwhere, lValores, "NUMFRA"));
                                if (!string.IsNullOrWhiteSpace(cFac))
                                {
                                    _Navegar(Pantalla.FactuCom, new List<string>() { cEmpresa, cFac, cCuenta });
                                }
                            }
                            else
                            {
                                // Venta
                                if (!string.IsNullOrWhiteSpace(cEmpresa) && !string.IsNullOrWhiteSpace(cFactura))
                                {
                                    // With both lFactSer and lSerFact set, the first two
                                    // characters are taken as the store code and the rest is
                                    // padded to 8. For example, "01123" gives store "01" and "
                                    // 123". Otherwise the whole number is padded to 10, so "A5"
                                    // becomes "        A5".
                                    if (lFactSer && lSerFact)
                                    {
                                        cTienda = cFactura.Substring(0, 2);
                                        cFac = cFactura.Substring(2).Trim().PadLeft(8);
                                    }
                                    else
                                    {
                                        cFac = cFactura.Trim().PadLeft(10);
                                    }
                                }

                                if (!string.IsNullOrWhiteSpace(cFac))
                                {
                                    _Navegar(Pantalla.Factuven, new List<string>() { cEmpresa, cFac, cTienda });
                                }
                            }
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Asignar valores por defecto
        /// </summary>
        /// <param name="toControlsFiltros">diccionario de controles del tab de filtros </param>
        /// <param name="toControlsOpciones">diccionario de controles del tab de opciones </param>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            // The base defaults are applied first. Each preset below runs only when its control is
            // in the options dictionary.
            base._SetDefaultValues(toControlsFiltros, toControlsOpciones);
            #region valores por defecto
            if (toControlsOpciones.ContainsKey("cmbExpedicionOperaci"))
            {
                _ModificarControlOpciones(toControlsOpciones, "cmbExpedicionOperaci", "SelectedIndex", 1);
            }
            if (toControlsOpciones.ContainsKey("cmbLiquidadasNoliqui"))
            {
                _ModificarControlOpciones(toControlsOpciones, "cmbLiquidadasNoliqui", "SelectedIndex", 2);
            }
            if (toControlsOpciones.ContainsKey("cmbLiquidadosNoliqui"))
            {
                _ModificarControlOpciones(toControlsOpciones, "cmbLiquidadosNoliqui", "SelectedIndex", 2);
            }
            // The include box is checked only when _ModificarControlOpciones reports that it
            // changed the caption.
            if (toControlsOpciones.ContainsKey("chIncluirIVAfacturas") &&
                _ModificarControlOpciones(toControlsOpciones, "chIncluirIVAfacturas", "Text", $"Incluir {_cIVA} facturas internas autorepercutidas"))
            {
                ((ewcheckbox)toControlsOpciones["chIncluirIVAfacturas"]).Checked = true;
            }

            if (toControlsOpciones.ContainsKey("chSepararfacturasrec"))
            {
                // The separate-rectifications box is hidden when both lFactSer and lSerFact are
                // set; otherwise it starts checked.
                if (lFactSer && lSerFact)
                {
                    _ModificarControlFiltros(toControlsOpciones, "chSepararfacturasrec", "Visible", false);
                }
                else
                {
                    _ModificarControlFiltros(toControlsOpciones, "chSepararfacturasrec", "Checked", true);
                }
            }

            if (toControlsOpciones.ContainsKey("chSepararfacturasdet"))
            {
                // The separate-detail box starts checked for TPV and is hidden otherwise.
                if (lTPV)
                {
                    _ModificarControlFiltros(toControlsOpciones, "chSepararfacturasdet", "Checked", true);
                }
                else
                {
                    _ModificarControlFiltros(toControlsOpciones, "chSepararfacturasdet", "Visible", false);
                }

            }

            // Subscribes LoTipo_SelectedIndexChanged to the listing-type combo, so choosing the
            // official type adjusts the related options.
            if (toControlsOpciones.ContainsKey("cmbEstandarOficialco"))
            {
                // Cuando se seleccione el Estándar Oficial o ANALISIS se forzará a ordenar por fecha del asiento
                ((ewcombobox)toControlsOpciones["cmbEstandarOficialco"]).SelectedIndexChanged += new System.EventHandler(LoTipo_SelectedIndexChanged);
            }

            #endregion
        }
        /// <summary>
        /// Brings the options in line with _Valid's rules when the official type (index 1) is
        /// chosen. It sorts by index 1 and unchecks grouping by account. It acts only when both the
        /// sort and type combos are present.
        /// </summary>
        private void LoTipo_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (diccionarioControlesOpciones.ContainsKey("cmbFacturaFechacombo") &&
                diccionarioControlesOpciones.ContainsKey("cmbEstandarOficialco") && ((ewcombobox)diccionarioControlesOpciones["cmbEstandarOficialco"]).SelectedIndex == 1)
            {
                // Si el listado es de formato oficial la ordenación por defecto será por fecha del asiento
                ((ewcombobox)diccionarioControlesOpciones["cmbFacturaFechacombo"]).SelectedIndex = 1;
                // The stored option is updated only if it already exists, so the combo and
                // _Opciones agree before validation.
                if (_Opciones.TryGetValue("nFacturaFechacombo", out object tipoOrdenacion))
                {
                    _Opciones["nFacturaFechacombo"] = 1;
                }

                if (diccionarioControlesOpciones["chAgruparporcuenta"] is ewcheckbox control)
                    _ModificarControlOpciones("chAgruparporcuenta", "Checked", false);
            }
        }
        /// <summary>
        /// Procedimiento previo a imprimir un listado con el listado ya ejecutado 
        /// antes de mandarse a Excel, PDF, etc.
        /// Ideal para modificar el datatable resultado del listado para mejorar
        /// el diseño en la exportación del listado si queremos personalizar por ej.
        /// las celdas que son concatenaciones de campos.
        /// </summary>
        /// <param name="tdtDataTableListado">datatable del listado</param>
        /// <returns>TRUE si se ha modificado el listado. si no lo ha modificado se devuelve FALSE lo que imprimira el datatable que trae por defecto</returns>
        public override bool _PrintPersonalize(DataTable tdtDataTableListado)
        {
            // Trimming happens only for Excel exports in the official format. There, every row
            // with a blank numfra is removed and the bold column is dropped.
            if (_oTipoExportacion == ExportType.xls || _oTipoExportacion == ExportType.xlsx)
            {
                // Si es un listado de formato oficial y no es un resumen eliminar todas las filas
                // de resumen (que no tengan especificado el número de factura)
                if (TipoDeListadoOficial())
                {
                    // The loop walks backwards so that removing a row does not shift the rows
                    // still to be visited.
                    for (int i = tdtDataTableListado.Rows.Count - 1; i >= 0; i--)
                    {
                        DataRow row = tdtDataTableListado.Rows[i];
                        if (string.IsNullOrWhiteSpace(Convert.ToString(row["numfra"])))
                        {
                            tdtDataTableListado.Rows.Remove(row);
                        }
                    }
                    if (tdtDataTableListado.Columns.Contains("bold"))
                        tdtDataTableListado.Columns.Remove("bold");
                }
            }
            // Creará una columna más con el texto SI cuando es TRUE, vacío cuando es vacío y NO cuando es FALSE
            if (tdtDataTableListado.Columns.Contains("recc"))
            {
                // srecc turns recc into text. A DBNull recc gives an empty string, and true gives
                // SI. False gives an empty string when the row has no entry number and NO
                // otherwise.
                tdtDataTableListado.Columns.Add("srecc", typeof(string), string.Empty);
                foreach (DataRow row in tdtDataTableListado.Rows)
                {
                    if (DBNull.Value.Equals(row["recc"]))
                    {
                        row["srecc"] = "";
                    }
                    else if (Convert.ToBoolean(row["recc"]))
                    {
                        row["srecc"] = "SI";
                    }
                    else if (string.IsNullOrWhiteSpace(Convert.ToString(row["numero"])))
                    {
                        row["srecc"] = "";
                    }
                    else
                    {
                        row["srecc"] = "NO";
                    }
                }
            }
            // The base result is returned whatever was changed above, so the caller sees the
            // base's answer.
            return base._PrintPersonalize(tdtDataTableListado);
        }
    }
}
