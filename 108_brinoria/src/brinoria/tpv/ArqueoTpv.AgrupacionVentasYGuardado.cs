/*
 * Turns the sales of a cash count into per-family totals and writes the count's amounts to the
 * d_arqueo table. DesgloseFamilias takes the sales detail and passes it through
 * _CalcularVentasProntoPago with the company currency mask. AgruparVentas then groups it, and
 * DesgloseFamilias fills the shared _dtDesg_Familias table with rounded currency amounts and their
 * company-currency values. The total is adjusted to _nImporteTotalVentas when _Numeros is empty.
 * _Guardar_Arqueo and _Guardar_Formas_Cobro insert one row per source row, tagged with _nNumero,
 * the active exercise and company, and stop at the first failed insert.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.listados.Clases;

namespace brinoria.tpv
{
    public partial class ArqueoTpv: brinoria.interficies.IDocumentoImprimible, brinoria.interficies.ISageReportsFilterProvider, brinoria.interficies.ISageReportsDataProvider, brinoria.interficies.IAddons, brinoria.interficies.IArqueoTpv
    {
        /// <summary>
        /// Holder of document totals returned by getDocIva; only lnTotalConIva and lnImporteDiv are
        /// read or written in this part of the class.
        /// </summary>
        public class ewDocIva
        {
            public decimal lnTotalSinIva;
            public decimal lnTotalConIva;
            public decimal lnTotalPronto;
            public decimal lnImporteDiv;
            public decimal lnTotalRecFinan;
            public brinoria.docsven.TipoRetencionVentas leTipoRetFiscNoFisc;
            public decimal lnRetencionDocPorcen;
            public decimal lnRetencionDoc;
            public decimal lnTotalPuntoVerde;
            /// <summary>
            /// Created with the instance, so the field is a non-null empty table until filled.
            /// </summary>
            public DataTable ldt_TablaIva = new DataTable();
        }

        #region Private Methods
        /// <summary>
        /// Crear el nuevo registro en la tabla del arqueo
        /// </summary>
        /// <param name="tlValidate"></param>
        private void _AddBlank(bool tlValidate = true)
        {
            // When validating, a row is added only if the last row has text in any of its first
            // three columns or a nonzero fourth column, so repeated calls never stack several
            // blank rows; an empty table or tlValidate false always gets a new row.
            bool llAdd = true;
            if (tlValidate)
            {
                if (_oDtArqueo.Rows.Count > 0)
                {
                    llAdd = (Convert.ToString(_oDtArqueo.Rows[_oDtArqueo.Rows.Count - 1][0]) != "" || Convert.ToString(_oDtArqueo.Rows[_oDtArqueo.Rows.Count - 1][1]) != "" ||
                            Convert.ToString(_oDtArqueo.Rows[_oDtArqueo.Rows.Count - 1][2]) != "" || Convert.ToInt32(_oDtArqueo.Rows[_oDtArqueo.Rows.Count - 1][3]) != 0);
                }
            }
            if (llAdd)
            {
                _oDtArqueo.Rows.Add(_addRow("", "", "", 0, Navegacion.No));
            }
        }
        /// <summary>
        /// Agrupar las ventas en el momento que se hace el arqueo
        /// </summary>
        /// <param name="tdtDetalleVentasArqueo">Detalles de las ventas</param>
        /// <returns>Variable que se devolverá en la posición ref.</returns>
        private void AgruparVentas(ref DataTable tdtDetalleVentasArqueo)
        {
            // Ordering before GroupBy matters because GroupBy keeps the order in which keys first
            // appear, so the groups come out sorted by family, name and currency. Example: two
            // rows F1/N/EUR with IMPORTE 10 and 5 become one row with importe 15, and IMPORTEDIV
            // is summed the same way.
            var ldtDetalleVentas = tdtDetalleVentasArqueo.AsEnumerable().
                OrderBy(gventas => gventas.Field<string>("FAMILIA")).
                ThenBy(gventas => gventas.Field<string>("NOMBRE")).
                ThenBy(gventas => gventas.Field<string>("DIVISA")).
                GroupBy(gventas => new { familia = gventas.Field<string>("FAMILIA"), nombre = gventas.Field<string>("NOMBRE"), divisa = gventas.Field<string>("DIVISA") }).
                Select(gnventas => new
                {
                    familia = gnventas.Key.familia,
                    nombre = gnventas.Key.nombre,
                    divisa = gnventas.Key.divisa,
                    importe = gnventas.Sum(sum => sum.Field<decimal>("IMPORTE")),
                    importediv = gnventas.Sum(sum => sum.Field<decimal>("IMPORTEDIV"))
                });
            // The ref parameter is replaced, so the caller's variable now points at the grouped
            // table and no longer at the detail rows.
            tdtDetalleVentasArqueo = ldtDetalleVentas.__CopyToDataTable();
        }
        /// <summary>
        /// Desgloce familias para la tabla del arqueo
        /// </summary>
        /// <param name="tdtDetalleVentasArqueo"></param>
        /// <returns>Total en moneda de la empresa</returns>
        private decimal DesgloseFamilias(DataTable tdtDetalleVentasArqueo)
        {
            decimal lnTotalArqueo = 0;
            decimal lnTotalArqueoDiv = 0;
            decimal lnImporteFamilia;
            DataRow lRow;
            Dictionary<string, object> ldic_Moneda = new Dictionary<string, object>();
            int ldMask;
            string lcFamilia;
            string lcMoneda_Empresa = Convert.ToString(_lcMoneda_Empresa);
            ldic_Moneda = _Moneda(lcMoneda_Empresa);
            // The company currency's "grantotal" mask is handed to _CalcularVentasProntoPago,
            // which rewrites the detail in place before grouping, together with the divisa,
            // preciodiv and importediv column names.
            string lcMascara = Convert.ToString(ldic_Moneda["grantotal"]);
            #region Igual que calcularVentasProntoPago pero con Documentos
            //Se ha de calcular en las ventas cuando es pronto pago los importes excluyendo el importe de pronto pago
            functions.FUNCTIONS._CalcularVentasProntoPago(ref tdtDetalleVentasArqueo, lcMascara, new List<string>
                                    {"divisa", "preciodiv", "importediv"});
            #endregion
            //Una vez tenemos el pronto pago descontado, hacemos una agrupación por familia, nombre y moneda, con las cantidades sumadas
            AgruparVentas(ref tdtDetalleVentasArqueo);

            // Groups whose company-currency importe is zero add no row and do not count toward
            // either total.
            foreach (DataRow ldrRow in tdtDetalleVentasArqueo.Rows)
            {
                if (Convert.ToDecimal(ldrRow["importe"]) != 0)
                {
                    string lcMoneda = Convert.ToString(ldrRow["divisa"]);
                    // A blank currency falls back to the company currency for the mask and
                    // exchange rate, but the "moneda" column below still stores the original,
                    // possibly blank, divisa value.
                    if (string.IsNullOrWhiteSpace(lcMoneda))
                    {
                        lcMoneda = _lcMoneda_Empresa;
                    }
                    ldic_Moneda = _Moneda(lcMoneda);

                    // Number of decimals taken from the currency's "grantotal" mask; it drives the
                    // rounding of importediv.
                    ldMask = ewbase.Divisa._Decimals_Mascara(Convert.ToString(ldic_Moneda["grantotal"]));
                    lcFamilia = Convert.ToString(ldrRow["familia"]);
                    lRow = _dtDesg_Familias.NewRow();
                    if (string.IsNullOrWhiteSpace(lcFamilia))
                    {
                        // Rows with no family are labelled with a fixed text and lose their name
                        // and currency symbol in the description.
                        lRow["descripcion"] = "SIN CODIFICAR";
                    }
                    else
                    {
                        // Builds "family name (symbol)", e.g. family F1 and name "Bebidas  " give
                        // "F1 Bebidas (sym)" with the name trimmed; an empty symbol leaves "()".
                        lRow["descripcion"] = string.Format("{0} {1} {2}",
                            lcFamilia,
                            Convert.ToString(ldrRow["nombre"]).Trim(),
                            "(" + getSimboloMoneda(ldic_Moneda) + ")");
                    }
                    lRow["moneda"] = ldrRow["divisa"];

                    // importediv is rounded first and importe is derived from that rounded value
                    // with the rate from _Cotizacion, so both columns of a row stay consistent
                    // with each other.
                    lnImporteFamilia = functions.FUNCTIONS._Round(Convert.ToDecimal(ldrRow["importediv"]), ldMask);
                    lRow["importediv"] = lnImporteFamilia;
                    lRow["importe"] = ewbase.Divisa._DivExacto(_Cotizacion(lcMoneda), Convert.ToDecimal(lRow["importediv"]), lcMoneda);
                    _dtDesg_Familias.Rows.Add(lRow);
                    // lnTotalArqueo sums the converted company amounts, while lnTotalArqueoDiv
                    // sums the rounded amounts in each row's own currency.
                    lnTotalArqueo += Convert.ToDecimal(lRow["importe"]);
                    lnTotalArqueoDiv += lnImporteFamilia;
                }
            }
            //Reajuste del importe del Total del Arqueo. 
            // Únicamente por el importe inicial del arqueo en caso de reabrir uno existente y que no se ha 
            // dejado importe de caja inicial en la siguiente apertura
            if (_Numeros.Count == 0 && _nImporteTotalVentas != lnTotalArqueo && lnTotalArqueo != 0)
            {
                // These lines yield the signed difference _nImporteTotalVentas - lnTotalArqueo.
                // Example: expected 100.00 and computed 99.98 give +0.02, which is added to the
                // last family row. A nonzero lnTotalArqueo guarantees that at least one row was
                // added, so the last row exists.
                decimal lnDiferenciaTotalArqueo = Math.Abs(_nImporteTotalVentas - lnTotalArqueo);
                if (_nImporteTotalVentas < lnTotalArqueo)
                {
                    lnDiferenciaTotalArqueo = lnDiferenciaTotalArqueo * -1;
                }
                decimal lnGrabarImporte = Convert.ToDecimal(_dtDesg_Familias.Rows[_dtDesg_Familias.Rows.Count - 1]["importe"]) + lnDiferenciaTotalArqueo;
                _dtDesg_Familias.Rows[_dtDesg_Familias.Rows.Count - 1]["importe"] = lnGrabarImporte;
                if (_llDivisa)
                {
                    decimal lnImporteTotalVentas = _nImporteTotalVentas;
                    decimal lnDiferenciaTotalArqueoDivisa = Math.Abs(lnImporteTotalVentas - lnTotalArqueoDiv);
                    if (lnImporteTotalVentas < lnTotalArqueoDiv)
                    {
                        lnDiferenciaTotalArqueoDivisa = lnDiferenciaTotalArqueoDivisa * -1;
                    }
                    decimal lnGrabarImporteDivisa = Convert.ToDecimal(_dtDesg_Familias.Rows[_dtDesg_Familias.Rows.Count - 1]["importediv"]) + lnDiferenciaTotalArqueoDivisa;
                }
                else
                {
                    // Without currency mode both columns of the last row carry the same adjusted
                    // company amount.
                    _dtDesg_Familias.Rows[_dtDesg_Familias.Rows.Count - 1]["importediv"] = lnGrabarImporte;
                }
                // After the adjustment the returned total equals _nImporteTotalVentas, e.g. 99.98
                // + 0.02 = 100.00.
                lnTotalArqueo = lnTotalArqueo + lnDiferenciaTotalArqueo;
            }
            return lnTotalArqueo;
        }

        /// <summary>
        /// Rewrites the amount columns of the given rows with totals from getDocIva. It always
        /// returns true, since llResult is never changed.
        /// </summary>
        private bool _Importe_Documento(DataTable ldt_Cursor, string tcCampoImporteDiv, string tcCampoImporte = "") 
        { 
            string lcEmpresa = ""; 
            string lcNumero = ""; 
            string lcLetra = ""; 
            bool llResult = true;
            ewDocIva laReturn;
            foreach (DataRow ldrrow in ldt_Cursor.Rows) 
            { 
                lcEmpresa = Convert.ToString(ldrrow["empresa"]); 
                lcNumero = Convert.ToString(ldrrow["numero"]); 
                lcLetra = Convert.ToString(ldrrow["letra"]); 
                // new decimal(0,0,0,false,1) is 0.0, so any positive pronto qualifies. A row is
                // also recomputed when IVA is not included, when recargo is set, or when numero
                // does not end in "T"; numero must be non-empty because its last character is
                // read.
                if (Convert.ToDecimal(ldrrow["pronto"]) > new decimal(0, 0, 0, false, 1) || !Convert.ToBoolean(ldrrow["iva_inc"]) || Convert.ToBoolean(ldrrow["recargo"]) || lcNumero.Substring(lcNumero.Length - 1, 1).ToUpper() != "T") 
                { 
                    laReturn = getDocIva(lcEmpresa, lcNumero, lcLetra); 
                    ldrrow[tcCampoImporteDiv] = laReturn.lnTotalConIva; 
                    if (!String.IsNullOrWhiteSpace(tcCampoImporte)) 
                    { 
                        // The company-currency amount comes from the row's own "cambio" rate, not
                        // from _Cotizacion.
                        ldrrow[tcCampoImporte] = ewbase.Divisa._DivExacto(Convert.ToDecimal(ldrrow["cambio"]), laReturn.lnTotalConIva, Convert.ToString(ldrrow["divisa"])); 
                    } 
                    // In currency mode, when the amount field is "importediv" and the row is in a
                    // foreign currency, the two fields swap values. Example: a total with IVA of
                    // 120 converted to 100 leaves importediv = 120 and tcCampoImporteDiv = 100.
                    if (_llDivisa && !String.IsNullOrWhiteSpace(tcCampoImporte) && tcCampoImporte.ToLower().Trim() == "importediv" && Convert.ToString(ldrrow["divisa"]) != _lcMoneda_Empresa) 
                    { 
                        laReturn.lnImporteDiv = Convert.ToDecimal(ldrrow[tcCampoImporte]); 
                        ldrrow[tcCampoImporte] = laReturn.lnTotalConIva; 
                        ldrrow[tcCampoImporteDiv] = laReturn.lnImporteDiv; 
                    } 
                } 
            } 
            return llResult; 
        }

        private int _Numero_Tiquets_Aparcados()
        {
            // Counts parked tickets up to the arqueo's own date _Fecha.
            return _Numero_Tiquets_Aparcados(_Fecha);
        }

        private int _Numero_Tiquets_Aparcados(DateTime tdFechaFin)
        {
            int lnResult = 0;
            DataTable ldt_cursor = new DataTable();
            // Counts tpv tickets flagged aparcado=1 for the active exercise, company and till,
            // joining the gestion table by company, number and letter to filter on its date. The
            // exercise is padded to 15 characters to match the stored key. A failed query or no
            // rows gives 0.
            if (db.DB.SQLExec("select count(a.numero) as total from " + db.DB.SQLDatabase("tpv", "c_albven") + " a inner join " + db.DB.SQLDatabase("gestion", "c_albven") +
                    " b on a.empresa=b.empresa and a.numero=b.numero and a.letra=b.letra and a.ejercicio=" + db.DB.SQLString(_lcEjercicioActivo.PadRight(15)) +
                    " where a.ejercicio=" + db.DB.SQLString(_lcEjercicioActivo.PadRight(15)) + " and a.empresa=" + db.DB.SQLString(_lcEmpresaActiva, 0) +
                    " and a.caja=" + db.DB.SQLString(_lcCajaActiva, 0) + " and b.fecha<=" + db.DB.SQLString(tdFechaFin) + " and a.aparcado=1", ref ldt_cursor) == true)
                lnResult = ldt_cursor.Rows.Count > 0 ? Convert.ToInt32(ldt_cursor.Rows[0]["total"]) : 0;
            return lnResult;
        }
        /// <summary>
        /// Grabar los importes del arqueo en la tabla de detalle del arqueo.
        /// </summary>
        /// <param name="dtVentas">Importes a grabar.</param>
        /// <param name="tcTipo">Tipo de registro.</param>
        /// <returns>Resultado de la grabación</returns>
        private bool _Guardar_Arqueo(DataTable dtVentas, string tcTipo)
        {
            bool llResult = true;
            // Right-aligns the type to three characters, e.g. "V" becomes "  V", so it matches the
            // stored tipo format.
            tcTipo = tcTipo.PadLeft(3);
            // One insert per row. The method returns false at the first failed insert without
            // trying the remaining rows, and an empty table returns true.
            foreach (DataRow lrVentas in dtVentas.Rows)
            {
                llResult = db.DB.SQLExec("insert into " + db.DB.SQLDatabase("tpv", "d_arqueo") +
                    " (usuario,arqueo,ejercicio,empresa,importe,importediv,moneda,tipo) values (" +
                    db.DB.SQLString(_lcUsuarioTablas) + ", " + db.DB.SQLString(_nNumero) + ", " + db.DB.SQLString(_lcEjercicioActivo.PadRight(15)) + ", " +
                    db.DB.SQLString(_lcEmpresaActiva) + ", " + db.DB.SQLString(Convert.ToDecimal(lrVentas["importe"])) + ", " + db.DB.SQLString(Convert.ToDecimal(lrVentas["importediv"])) + ", " +
                    db.DB.SQLString(Convert.ToString(lrVentas["moneda"])) + ", " + db.DB.SQLString(tcTipo) + ")");
                if (llResult == false)
                {
                    return llResult;
                }
            }
            return llResult;
        }

        private bool _Guardar_Formas_Cobro()
        {
            bool llResult = true;
            foreach (DataRow lrArqueo in _dtArqueo_Caja.Rows)
            {
                // Payment-method rows are tagged "O" plus the fcobro code, with no padding unlike
                // _Guardar_Arqueo.
                llResult = db.DB.SQLExec("insert into " + db.DB.SQLDatabase("tpv", "d_arqueo") +
                    " (usuario,arqueo,ejercicio,empresa,importe,importediv,moneda,tipo) values (" +
                    db.DB.SQLString(_lcUsuarioTablas) + ", " + db.DB.SQLString(_nNumero) + ", " + db.DB.SQLString(_lcEjercicioActivo.PadRight(15)) + ", " +
                    db.DB.SQLString(_lcEmpresaActiva) + ", " + db.DB.SQLString(Convert.ToDecimal(lrArqueo["importe"])) + ", " + db.DB.SQLString(Convert.ToDecimal(lrArqueo["importediv"])) + ", " +
                    db.DB.SQLString(Convert.ToString(lrArqueo["moneda"])) + " , " + db.DB.SQLString("O" + Convert.ToString(lrArqueo["fcobro"])) + ")");
                if (llResult == false)
                {
                    return llResult;
                }
            }
            return llResult;
        }

        /// <summary>
        /// Muestro el formulario para seleccionar la impresora, y le devolvere que ha elegido o si ha cancelado
        /// </summary>
        /// <param name="lcMsg"></param>
        /// <param name="lcCaption"></param>
        /// <returns>-1 Cancelado, 0 no hay elección 1 no imprimir 2 imprimir</returns>
        private int _Seleccionar_Dispositivo(string lcMsg, string lcCaption)
        {
            int lnResult;
            brinoria.formul.Forms.frmSeleccionarImpresora lfrm_Elegir = new brinoria.formul.Forms.frmSeleccionarImpresora { _Label = lcMsg, _Caption = lcCaption };
            lfrm_Elegir._ShowDialog();
            // Yes (print) and No (do not print) both set _DialogResult to OK. Cancel clears it to
            // None. Any other result returns 0 and leaves _DialogResult unchanged.
            switch (lfrm_Elegir.DialogResult)
            {
                case DialogResult.Yes:
                    _DialogResult = DialogResult.OK;
                    lnResult = 2;
                    break;
                case DialogResult.Cancel:
                    _DialogResult = DialogResult.None;
                    lnResult = -1;
                    break;
                case DialogResult.No:
                    _DialogResult = DialogResult.OK;
                    lnResult = 1;
                    break;
                default:
                    lnResult = 0;
                    break;
            }
            return lnResult;
        }

        /// <summary>
        /// Returns the trimmed "simbolo", or "abrev" when the symbol is blank. With no "simbolo"
        /// key it returns an empty string, even if "abrev" exists.
        /// </summary>
        private string getSimboloMoneda(Dictionary<string, object> tdicMoneda)
        {
            string lcCTA_Moneda = "";
            if (tdicMoneda.ContainsKey("simbolo"))
            {
                lcCTA_Moneda = Convert.ToString(tdicMoneda["simbolo"]).TrimEnd();
                if (string.IsNullOrWhiteSpace(lcCTA_Moneda) && tdicMoneda.ContainsKey("abrev"))
                {
                    lcCTA_Moneda = Convert.ToString(tdicMoneda["abrev"]).TrimEnd();
                }
            }
            return lcCTA_Moneda;
        }
        #endregion
    }
}
