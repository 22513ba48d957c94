/*
 * Partial-class logic for a sales invoice: it validates a typed invoice number and the delivery
 * notes being invoiced, takes the next invoice number, and writes the invoice's collection
 * forecasts and output-VAT rows, then checks whether an invoice may be deleted.
 * Validar_Numero_Factura queries the forecast table and the IVAREPER VAT register, then uses
 * Consultar_Max_Facturas and Consultar_Min_Facturas to keep the header date between the dates of
 * the neighbouring invoice numbers. Generar_Previsiones_Factura takes its instalment split from
 * Giros_Factura, and Generar_Iva_Repercutido inserts one register row per row of _dtIvaFRA. Shared
 * state is the header (_Cabecera), lines, totals, _Letra/_Numero, _Empresa and _Mensaje_Error,
 * which several methods read or set.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.functions;
using brinoria.cliente;
using brinoria.ewbase;
using brinoria.db;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.docsven
{
    public partial class obveVanFRA : Docsven.obveVan<obveVanCabFRA, obveVanLinFRA, obveVanPieFRA>, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider, IDocumentoImprimibleVFP, IDocumentoMarcas, IGridPlanesAnaliticos
    {
        #region Validar_Numero_Factura

        /// <summary>
        /// The number is checked as letter followed by number (tcLetra + tcNumero) against
        /// forecasts of the invoice-date period and against the non-intra-community VAT register. A
        /// duplicate in either stops it with false. A failed query only shows a message and does
        /// not stop the next step. Last, when the number is below the current counter, the header
        /// date may be moved to a neighbour invoice's date. The return value is the outcome of the
        /// VAT register query, or false on a duplicate.
        /// </summary>
        private bool Validar_Numero_Factura(string tcNumero, string tcLetra = "")
        {
            bool ejecutar = true;
            //cargamos estructura vacía Numero de factura.
            DataTable dtNumFactura = new DataTable();

            #region PREVISIONES
            // The period filter is built from the header's invoice date, so the same number can
            // already exist in another period without being reported here.
            ejecutar = DB.SQLExec("Select factura " +
                                    " From " + DB.SQLDatabase("comunes", "previ_cl") +
                                    " Where empresa = " + DB.SQLString(_Empresa) +
                                    "  and factura = " + DB.SQLString($"{tcLetra}{tcNumero}") +
                                    "  and periodo = " + DB.SQLString(FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(this._Cabecera._FechaFac))) + " ", ref dtNumFactura);

            // The table is disposed before this early return because the final dispose at the end
            // of the method is skipped.
            if (ejecutar && dtNumFactura.Rows.Count > 0)
            {
                _MessageBox("Este número de factura tiene previsiones registradas.",
                           MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                FUNCTIONS._DisposeDatatable(ref dtNumFactura);
                return false;
            } else if (!ejecutar)
            {
                _MessageBox("Error al consultar las previsiones.",
                           MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            #endregion
            #region IVA
            // The same DataTable is refilled by this query, so the forecast rows read above are no
            // longer available after this point.
            ejecutar = DB.SQLExec("Select numfra " +
                                    " From " + DB.SQLDatabase("gestion", "ivareper") +
                                    " Where empresa = " + DB.SQLString(_Empresa) +
                                    "  and numfra = " + DB.SQLString($"{tcLetra}{tcNumero}") +
                                    "  and comunitari = 0 ", ref dtNumFactura);

            // Only rows with comunitari = 0 count as a clash, so a matching number stored with any
            // other comunitari value is not reported.
            if (ejecutar && dtNumFactura.Rows.Count > 0)
            {
                _MessageBox("Este número de factura ya existe.",
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                FUNCTIONS._DisposeDatatable(ref dtNumFactura);
                return false;
            }
            else if (!ejecutar)
            {
                _MessageBox("Error al consultar el IVA.",
                            MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
            }
            #endregion
            #region VALIDAR ÚLTIMA NUMERACIÓN
            string lcNumero = string.Empty;
            string lcSerieGest = string.Empty;
            string lcSerieFra = string.Empty;

            // The counter and the extra WHERE text depend on the numbering mode. With both series
            // flags set, the series counter for document type "7" is used and numbers are filtered
            // on their first two characters. Otherwise a current number starting with "R" uses
            // IVASOPOR and only register numbers starting with 'R'. Any other number uses FACTUVEN
            // and excludes numbers starting with 'R' or 'T'.
            if (_ll_FactSer && _ll_SerFact)                             // Numeración de facturación por SERIES diferentes
            {
                // PadLeft only adds leading spaces. Convert.ToInt32 accepts surrounding
                // whitespace, so the comparison below sees the numeric value, e.g. "      42"
                // becomes 42.
                lcNumero = DB.SQLValor("SERIES", new[] { "empresa", "serie", "tipodoc" }, new[] { _Empresa, tcLetra, "7" }, "CONTADOR", "GESTION").ToString().PadLeft(8);
                lcSerieFra = "AND LEFT(NUMFRA, 2) = " + DB.SQLString(tcLetra) + " ";
            }
            else if (_Numero.Substring(0, 1) == "R")
            {
                // This branch tests the document's own _Numero, not the tcNumero argument.
                lcNumero = DB.SQLValor("EMPRESA", "CODIGO", _Empresa, "IVASOPOR", "GESTION").ToString();
                lcSerieGest = " and LEFT(ALLTRIM(NUMFRA),1)='R' ";
            }
            else
            {
                lcNumero = DB.SQLValor("EMPRESA", "CODIGO", _Empresa, "FACTUVEN", "GESTION").ToString().PadLeft(10);
                lcSerieGest = "AND LEFT(ALLTRIM(NUMFRA),1)<>'R' AND LEFT(ALLTRIM(NUMFRA),1)<>'T' ";
            }

            // A typed number lower than the counter is being placed among invoices that already
            // exist. Example: typed 40 with counter 42 runs the neighbour-date check, while typed
            // 42 or higher skips it. Convert.ToInt32 throws on text that is not a whole number.
            if (Convert.ToInt32(tcNumero) < Convert.ToInt32(lcNumero))
            {
                string lcMensaje1 = string.Empty;
                string lcMensaje2 = string.Empty;
                DateTime? ldFechaFra = null;
                DateTime? ldFechaFra2 = null;
                // The previous invoice's date is kept in ldFechaFra and the following invoice's
                // date in ldFechaFra2.
                int dt = Consultar_Max_Facturas(ref ldFechaFra, ref lcMensaje1, tcLetra, tcNumero, $"{lcSerieFra}{lcSerieGest}");
                int dt2 = Consultar_Min_Facturas(ref ldFechaFra2, ref lcMensaje2, tcLetra, tcNumero, $"{lcSerieFra}{lcSerieGest}");
                // Only a previous invoice exists: a header date earlier than that invoice's date
                // is raised to it after the warning.
                if (dt > 0 && dt2 == 0 && _Cabecera._FechaFac < ldFechaFra)
                {
                    _MessageBox(lcMensaje1,
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this._Cabecera._FechaFac = ldFechaFra;
                }
                else if (dt == 0 && dt2 > 0 && _Cabecera._FechaFac > ldFechaFra2)
                {
                    // Only a following invoice exists: a header date later than that invoice's
                    // date is lowered to it.
                    _MessageBox(lcMensaje2,
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    this._Cabecera._FechaFac = ldFechaFra2;
                }
                else if (dt > 0 && dt2 > 0)
                {
                    // Both neighbours exist, and the date is clamped into the range from the
                    // previous date to the following date. The upper bound is tested first, so
                    // when the previous date is later than the following one, the following date
                    // wins.
                    if (_Cabecera._FechaFac > ldFechaFra2)
                    {
                        _MessageBox(lcMensaje2,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        this._Cabecera._FechaFac = ldFechaFra2;
                    }
                    else if (_Cabecera._FechaFac < ldFechaFra)
                    {
                        _MessageBox(lcMensaje1,
                                    MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        this._Cabecera._FechaFac = ldFechaFra;
                    }
                }
            }
            #endregion

            // On this path ejecutar still holds the VAT register query result, so a failed query
            // is returned as false after its message.
            FUNCTIONS._DisposeDatatable(ref dtNumFactura);
            return ejecutar;
        }
        /// <summary>
        /// Finds the greatest register number that compares below letter+number as text, with
        /// tcOrdre appended unchanged as extra filter, then rereads that number's rows. It returns
        /// the row count of that reread. Only when it is above zero are tdFecha and tcMensaje1 set,
        /// otherwise they keep the caller's values. Comparison is by string, so numbers order
        /// correctly only when they share the same width and padding.
        /// </summary>
        private int Consultar_Max_Facturas(ref DateTime? tdFecha, ref string tcMensaje1, string tcLetra, string tcNumero, string tcOrdre)
        {
            string tcNumfra = string.Empty;
            int liRowCount = 0;
            DataTable ldtIVA = new DataTable();
            if (DB.SQLExec("SELECT max(numfra) as numfra " +
                       "FROM " + DB.SQLDatabase("GESTION", "IVAREPER") +
                       " WHERE empresa=" + DB.SQLString(_Empresa) + " and numfra<" + DB.SQLString($"{tcLetra}{tcNumero}") + tcOrdre, ref ldtIVA) && ldtIVA.Rows.Count > 0)
            {
                tcNumfra = ldtIVA.Rows[0]["numfra"].ToString();
                // ldtIVA is refilled here, so the message and date below read the reread rows
                // rather than the MAX result.
                liRowCount = DB.SQLExec("SELECT fecha, numfra " +
                                        "FROM " + DB.SQLDatabase("GESTION", "IVAREPER") +
                                        " WHERE empresa= " + DB.SQLString(_Empresa) + " and " + "numfra=" + DB.SQLString(tcNumfra), ref ldtIVA) && ldtIVA.Rows.Count > 0 ? ldtIVA.Rows.Count : 0;
            }
            else
            {
                liRowCount = 0;
            }

            if (liRowCount > 0)
            {
                // The message shows the header date as it stands before the caller replaces it, in
                // dd-MM-yyyy form. When several register rows share the number, the first row's
                // date is used.
                tcMensaje1 = "!Atención! La factura anterior a la que vd. ha tecleado (" + ldtIVA.Rows[0]["numfra"].ToString() + ") " +                                
                    "tiene fecha de factura (" + Convert.ToDateTime(ldtIVA.Rows[0]["fecha"]).Date.ToString("dd-MM-yyyy") + ") " +
                    "posterior a la que ha declarado (" + Convert.ToDateTime(_Cabecera._FechaFac).Date.ToString("dd-MM-yyyy") + ") lo cual no es coherente." +
                    Environment.NewLine + "A continuación se actualizará la fecha de factura que vd. ha declarado con la fecha de factura de la anterior factura." +
                    Environment.NewLine + "Si aún así vd. desea utilizar la fecha de factura declarada inicialmente vuelva a modificarla y pulse el botón 'Imprimir' sin pasar por el campo nº de factura ...";

                tdFecha = Convert.ToDateTime(ldtIVA.Rows[0]["fecha"]);
            }
            FUNCTIONS._DisposeDatatable(ref ldtIVA);
            return liRowCount;
        }
        /// <summary>
        /// Mirror of Consultar_Max_Facturas: it takes the smallest register number above
        /// letter+number under the same extra filter. It returns the row count of that number, and
        /// only then sets tdFecha and tcMensaje2 from its first row.
        /// </summary>
        private int Consultar_Min_Facturas(ref DateTime? tdFecha, ref string tcMensaje2, string tcLetra, string tcNumero, string tcOrdre)
        {
            string tcNumfra = string.Empty;
            int liRowCount = 0;
            DataTable ldtIVA = new DataTable();
            // The aggregate is aliased frapos, so the next line must read that column name rather
            // than numfra.
            if (DB.SQLExec("SELECT min(numfra) as frapos " +
                       "FROM " + DB.SQLDatabase("GESTION", "IVAREPER") +
                       " WHERE empresa=" + DB.SQLString(_Empresa) + " and numfra>" + DB.SQLString($"{tcLetra}{tcNumero}") + tcOrdre, ref ldtIVA) && ldtIVA.Rows.Count > 0)
            {
                tcNumfra = ldtIVA.Rows[0]["frapos"].ToString();
                liRowCount = DB.SQLExec("SELECT fecha, numfra " +
                                        "FROM " + DB.SQLDatabase("GESTION", "IVAREPER") +
                                        " WHERE empresa= " + DB.SQLString(_Empresa) + " and " + "numfra=" + DB.SQLString(tcNumfra), ref ldtIVA) && ldtIVA.Rows.Count > 0 ? ldtIVA.Rows.Count : 0;
            }
            else
            {
                liRowCount = 0;
            }

            if (liRowCount > 0)
            {
                tcMensaje2 = "!Atención! La factura posterior a la que vd. ha tecleado (" + ldtIVA.Rows[0]["numfra"].ToString() + ") " +                               
                    "tiene fecha de factura (" + Convert.ToDateTime(ldtIVA.Rows[0]["fecha"]).Date.ToString("dd-MM-yyyy") + ") " +
                    "anterior a la que ha declarado (" + Convert.ToDateTime(_Cabecera._FechaFac).Date.ToString("dd-MM-yyyy") + ") lo cual no es coherente." +
                    Environment.NewLine + "A continuación se actualizará la fecha de factura que vd. ha declarado con la fecha de factura de la factura posterior." +
                    Environment.NewLine + " Si aún así vd. desea utilizar la fecha de factura declarada inicialmente vuelva a modificarla y pulse el botón 'Imprimir' sin pasar por el campo nº de factura ...";

                tdFecha = Convert.ToDateTime(ldtIVA.Rows[0]["fecha"]);
            }

            FUNCTIONS._DisposeDatatable(ref ldtIVA);
            return liRowCount;
        }
        #endregion

        /// <summary>
        /// Each entry is a delivery-note key: its first 10 characters are the number and anything
        /// after them is the letter. For example, a 12-character key gives a 10-character number
        /// and a 2-character letter, while a 10-character key gives an empty letter. Keys shorter
        /// than 10 characters make Substring throw. The first delivery note that fails stops the
        /// loop and returns false. An empty list passes once the closed-period check does.
        /// </summary>
        private bool Validar_Albaranes(List<string> tlisAlbaranes, DateTime tdFechaFactura)
        {
            bool llResult = true;
            string lsLetra = string.Empty;

            //Si la fecha de factura pertenece a un perioido cerrado no se apunta.
            if (FUNCTIONS._Comprovar_Mes_Cerrado(tdFechaFactura))
            {
                // The closed-period check runs once, before any per-note query, and no note is
                // examined when it fails.
                _MessageBox("No se puede facturar en una fecha que pertenece a un período cerrado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                return false;
            }

            DataTable loAux = new DataTable();
            for (int i = 0; i < tlisAlbaranes.Count; i++)
            {
                // The letter is taken from the key, but the vendor message further down prints
                // this._Letra instead.
                lsLetra = tlisAlbaranes[i].Length > 10 ? tlisAlbaranes[i].Substring(10) : "";
                // 1. Verificar líneas con tipo_iva facturables
                DB.SQLExec("Select c.vendedor, d.tipo_iva " +
                        " From " + DB.SQLDatabase("gestion", "c_albven") + " c " +
                        " Inner Join " + DB.SQLDatabase("GESTION", "d_albven") + " d " +
                        " On d.empresa = c.empresa and d.numero = c.numero and d.letra = c.letra " +
                        " where c.empresa=" + DB.SQLString(_Empresa) +
                        " and c.numero=" + DB.SQLString(tlisAlbaranes[i].Substring(0, 10)) +
                        " and c.letra = " + DB.SQLString(lsLetra) +
                        " and d.tipo_iva!='' ", ref loAux);
                // Only lines with a non-empty tipo_iva are joined in, so a note made only of lines
                // without a VAT type returns no rows and is rejected.
                if (loAux.Rows.Count == 0)
                {
                    _MessageBox("No se puede facturar el albarán " + lsLetra + tlisAlbaranes[i].ToString().PadLeft(10) + " , no se ha detectado ninguna linea con tipo de iva declarado. " + Environment.NewLine + "Si se trata de un albarán en el que se han añadido únicamente NOTAS.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    llResult = false;
                    return false;
                }
                // 2. Verificar si hay vendedor
                if (string.IsNullOrWhiteSpace(loAux.Rows[0]["vendedor"].ToString()))
                {
                    // The vendor comes from the header table, so every joined row carries the same
                    // value and checking the first row covers the note.
                    _MessageBox("No se puede facturar el albarán " + this._Letra + tlisAlbaranes[i].ToString().PadLeft(10) + "." + Environment.NewLine + " No hay vendedor asignado.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.OK);
                    llResult = false;
                    return false;
                }
            }
            FUNCTIONS._DisposeDatatable(ref loAux);
            return llResult;
        }

        #region Suma_Numero_Factura
        private string Suma_Numero_Factura(string tcSerieFra)
        {
            // Rectifying takes priority over ticket: a document flagged as both is sent as type 1.
            // Neither flag gives type 0.
            int liTipoDocumento = this._FacturaRectificativa ? 1 : this._FacturaTicket ? 2 : 0;
            string lcNumeroFra = contabilidad.CONTABILIDAD._Suma_Numero_Factura_Venta(_Empresa, tcSerieFra, liTipoDocumento);

            // A blank number only records _Mensaje_Error. The blank value is still returned, so
            // callers must test it themselves.
            if (string.IsNullOrWhiteSpace(lcNumeroFra))
            {
                _Mensaje_Error = "No se ha podido dar un número.";
            }

            return lcNumeroFra;
        }

        #endregion

        #region Generar_Previsiones_Factura
        /// <summary>
        /// Builds one template forecast for the whole pending amount and lets Generar_Vencimientos
        /// split it over the instalments from Giros_Factura. tlFechaOperacion picks the operation
        /// date instead of the invoice date as the base due date. tlGirosMesesCompletos is passed
        /// through to the split.
        /// </summary>
        private List<PrevisionCobro> Generar_Previsiones_Factura(bool tlFechaOperacion, bool tlGirosMesesCompletos)
        {
            List<brinoria.ewbase.Clases.LineaGiro> loGiros = Giros_Factura();

            PrevisionCobro lPrevision = new PrevisionCobro()
            {
                _Estado = ewMante._EstadosMantenimiento.EntrandoNuevo,
                _Cliente = _Cabecera._Cliente,
                _Divisa = _Cabecera._Divisa,
                _Fecha_Emision = Convert.ToDateTime(_Cabecera._FechaFac),
                _Num_Banco = _Cabecera._Banc_Cli,
                _Fecha_Operacion = _Fecha_Operacion(),
                _Fecha_Vencim = (tlFechaOperacion ? _Fecha_Operacion() : Convert.ToDateTime(_Cabecera._FechaFac)),
                _Vendedor = _Cabecera._Vendedor,
                _Forma_Pago = _Cabecera._FormaPago,
                _Mandato = _Cabecera._Mandato,
                _Recc = _Cabecera._Recc,
                _Importe = (_Pie._TotalDocumento - Total_Entregas_Factura()),
                _Empresa = this._Empresa,
                _Ejercicio = FUNCTIONS._PeriodoPrevision(Convert.ToDateTime(_Cabecera._FechaFac)),
                _Orden = 1,
                _Factura = (_Letra + _Numero)
            };
            List<PrevisionCobro> dtVencimientos = new List<PrevisionCobro>() { };

            // The list created on the line above is replaced by this result.
            dtVencimientos = lPrevision.Generar_Vencimientos(loGiros, tlGirosMesesCompletos);

            return dtVencimientos;
        }
        #endregion

        #region Generar_Iva_Repercutido
        /// <summary>
        /// Inserts one IVAREPER row per row of _dtIvaFRA with the header's customer, invoice date,
        /// currency and the invoice letter+number. Every row is attempted even after a failure, and
        /// the result is false when any insert failed. Values are matched to the column list by
        /// position, so adding or moving a column needs its value at the same position.
        /// </summary>
        private bool Generar_Iva_Repercutido()
        {
            bool llResult = true;
            bool llResult2 = true;
            bool llCriterioCaja = false;
            string lcRandomASI = string.Empty;
            //Si el valor comunitari del cliente es 0, se tomará el valor 1
            //De lo contrario, se conservará el valor del cliente
            int liComunitari = Convert.ToInt16(this._Cabecera._oCliente._Campo("comunitari"));
            // The customer's comunitari value 0 is stored as 1, and any other value is kept, e.g.
            // 2 stays 2.
            liComunitari = (liComunitari == 0 ? 1 : liComunitari);
            DateTime ldFechaOperacion = _Fecha_Operacion();
            bool llRecc = this._Cabecera._Recc;
            DateTime? ldFecMax = null;
            // For reverse-charge invoices the limit is 31 December of the year after the operation
            // year, e.g. operation year Y gives the end of Y+1. Parsing that text depends on a
            // current culture that reads the day first. Otherwise the value stays null.
            if (llRecc)
            {
                ldFecMax = Convert.ToDateTime("31/12/" + (ldFechaOperacion.Year + 1).ToString());
            }

            //Para evitar reimpresiones por escoger el mismo tipo en la presentación de Validación por facturas emitidas,
            //generaremos aleatoriamente el campo ASI
            for (int i = 0; i < this._dtIvaFRA.Rows.Count; i++)
            {
                // A fresh value is drawn for each row, so rows of the same invoice do not share
                // ASI.
                lcRandomASI = FUNCTIONS._Random_Asi(14, '0');
                llResult2 = DB.SQLExec("Insert Into " + DB.SQLDatabase("GESTION", "IVAREPER") +
                                       "(EMPRESA,CUENTA,FECHA,NUMFRA,BIMPO,TIPO_IVA,PORCEN_IVA,IVA,PORCEN_REC,RECARGO,ASI,COMUNITARI,BIMPODIV,IVADIV,RECDIV,DIVISA,TIPO,FECHAOPER,CRITCAJA,FECMAX) " +
                                       "Values(" + DB.SQLString(_Empresa) +
                                       ", " + DB.SQLString(_Cabecera._Cliente) +
                                       ", " + DB.SQLString(_Cabecera._FechaFac) +
                                       ", " + DB.SQLString(this._Letra + this._Numero) +
                                       ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["baseiva"]) +
                                       "," + DB.SQLString(this._dtIvaFRA.Rows[i]["codigo"]) +
                                       ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["iva_tan"]) +
                                       ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["impiva"]) +
                                       ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["rec_tan"]) +
                                       ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["imprec"]) +
                                       ", " + DB.SQLString(lcRandomASI) +
                                       ", " + DB.SQLString(llCriterioCaja) +
                                       ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["baseiva"]) +
                                        ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["impiva"]) +
                                       ", " + DB.SQLString(this._dtIvaFRA.Rows[i]["imprec"]) +
                                       ", " + DB.SQLString(_Cabecera._Divisa) +
                                       ", " + DB.SQLString(liComunitari) +
                                       ", " + DB.SQLString(ldFechaOperacion) +
                                       ", " + DB.SQLString(llRecc) +
                                       ", " + DB.SQLString(ldFecMax) +
                                       ")");
                // The combined result uses &= so a failed row does not skip the remaining rows.
                llResult &= llResult2;
            }
            return llResult;
        }
        #endregion

        #region Giros_Factura
        /// <summary>
        /// The instalment split comes first from the alb_fpag rows of the first line's delivery
        /// note, numbered 1, 2, 3 in read order. Without such rows it comes from the customer's own
        /// split. If both give nothing, a single instalment 0 at 100 percent is used. The returned
        /// list therefore always has at least one entry.
        /// </summary>
        private List<brinoria.ewbase.Clases.LineaGiro> Giros_Factura()
        {
            List<brinoria.ewbase.Clases.LineaGiro> loGiros = new List<brinoria.ewbase.Clases.LineaGiro>() { };
            // ElementAt(0) needs at least one line, and only the first line's delivery note is
            // consulted even when the invoice groups several notes.
            string lcAlbaran = _Lineas.ToList().ElementAt(0)._Numero;
            //Carga y asignación de los datos relacionados con los giros
            DataTable ldtGiros = new DataTable();
            // The delivery-note letter is taken from the invoice's own _Letra, not from the line.
            if (DB.SQLExec("select * from " + DB.SQLDatabase("gestion", "alb_fpag") +
                    " where empresa=" + DB.SQLString(_Empresa) +
                    " and numero=" + DB.SQLString(lcAlbaran) +
                    " and letra=" + DB.SQLString(this._Letra), ref ldtGiros) && ldtGiros.Rows.Count > 0)
            {
                int lGiro = 0;
                foreach (DataRow rGiro in ldtGiros.Rows)
                {
                    lGiro++;
                    loGiros.Add(new brinoria.ewbase.Clases.LineaGiro() { _NumGiro = lGiro, _Giro = Convert.ToInt32(rGiro["giro"]), _Porcentaje = Convert.ToDecimal(rGiro["prcreparto"]) });
                }
            }
            else
            {
                // This list object is the one returned, so the default entry added below goes into
                // the list the customer object handed back.
                loGiros = _Cabecera._oCliente._GirosPrc();
            }

            if (loGiros.Count == 0)
            {
                loGiros.Add(new brinoria.ewbase.Clases.LineaGiro() { _NumGiro = 1, _Giro = 0, _Porcentaje = 100 });
            }

            FUNCTIONS._DisposeDatatable(ref ldtGiros);
            return loGiros;
        }
        #endregion

        #region Comprobaciones por borrado de factura
        /// <summary>
        /// Runs the delete checks in a fixed order and returns false at the first one that fails.
        /// tlMensaje controls whether most refusals are shown. tlContabilizar skips the DTS check,
        /// adds the down-payment check and skips the final yes/no question. The collected-forecasts
        /// refusal is shown whatever tlMensaje is.
        /// </summary>
        private bool Comprobaciones_Factura(bool tlMensaje = false, bool tlContabilizar = false)
        {
            string lcPrevision = string.Empty;
            DialogResult llResposta = DialogResult.No;
            string lcNumFra = this._Letra + this._Numero;
            // In this branch the message comes from _Mensaje_Error, and nothing is shown when it
            // is blank.
            if (SoloLecturaSinOpcionDeBorrado())
            {
                if (tlMensaje && !string.IsNullOrWhiteSpace(_Mensaje_Error))
                {
                    _MessageBox(_Mensaje_Error, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }
            if (this._EnUso)
            {
                if (tlMensaje)
                {
                    _MessageBox("El documento está en uso y no se puede borrar.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }
            if (string.IsNullOrWhiteSpace(lcNumFra))
            {
                if (tlMensaje)
                {
                    _MessageBox("No hay número de factura para anular.",
                                MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }
            // The DTS check runs only outside the accounting path. When it blocks and a message is
            // shown, _Mensaje_Error is cleared.
            if (!tlContabilizar)
            {
                if (EsFacturaDTS(2))
                {
                    if (tlMensaje)
                    {
                        _MessageBox(_Mensaje_Error,
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.OK);
                        _Mensaje_Error = "";
                    }
                    return false;
                }
            }

            // A true result for special option "0074" denies the deletion.
            if (this._oUsuario._Opcesp("0074"))
            {
                if (tlMensaje)
                {
                    _MessageBox("No tiene derechos para borrar una factura de venta." + Environment.NewLine + "Por favor consulte con su supervisor.", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
                return false;
            }
            // Down payments on the invoice block the deletion only on the accounting path.
            if (tlContabilizar)
            {
                if (Consultar_Entregas_A_Cuenta(lcNumFra))
                {
                    return false;
                }
            }

            // Forecasts of the invoice that are grouped, or held in promissory notes, block the
            // deletion. These checks return false without a message.
            if (Consultar_Previsiones_En_Agrupacion(lcNumFra)) { return false; }
            if (Consultar_Previsiones_En_Pagares(lcNumFra)) { return false; }

            //------------------------------------------------------------------------------
            //Solo si la variable esta encendida(desde _ewConfiguracionEmpresa) -> wlestadoped
            //------------------------------------------------------------------------------
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_estadoped")))
            {
                // Runs only when the wl_estadoped variable is true, and runs before the
                // collected-forecasts check and the question below.
                foreach (obveVanLinFRA loLi in this._Lineas)
                {
                    // Only lines with _Doc equal to 1 and a non-blank _Doc_Num are updated. The
                    // key splits into a 10-character number and a 2-character letter, so a shorter
                    // key makes Substring throw.
                    if (loLi._Doc == 1 && !string.IsNullOrWhiteSpace(loLi._Doc_Num))
                    {
                        DB.SQLExec("Update " + DB.SQLDatabase("gestion", "d_pedive") +
                                   " Set ESTADO='ALBARAN', MODIFIED = " + DB.SQLString(DateTime.Now) +
                                   " Where empresa=" + DB.SQLString(this._Empresa) +
                                   " and numero=" + DB.SQLString(loLi._Doc_Num.Substring(0, 10)) +
                                   " and letra=" + DB.SQLString(loLi._Doc_Num.Substring(10, 2)) +
                                   " and linia=" + DB.SQLString(loLi._Doc_Lin));
                    }
                }
            }
            //------------------------------------------------------------------------------
            if (this._Cabecera._oCliente._Previsiones_Cobradas(lcNumFra, 0))
            {
                // This refusal is shown even when tlMensaje is false, and its last argument is
                // DialogResult.Yes.
                lcPrevision = "Hay previsiones de la factura cobradas, remesadas, agrupadas o en pagarés." + Environment.NewLine + Environment.NewLine + "Para poder borrar esta factura antes debe deshacer el proceso que corresponda (remesa bancaria, agrupación de previsiones, pagaré).";
                _MessageBox(lcPrevision, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.Yes);
                return false;
            }
            // The reminder is kept only when the invoice has an accounting entry (_Asi).
            // EsFacturaEjercicioAnterior can then change the text through ref. A blank line is
            // added only when some text remains, and the question always ends the text.
            lcPrevision = "RECUERDE: Se borrará el asiento de venta y " + Environment.NewLine + "las previsiones creadas para esta factura. " + Environment.NewLine;
            lcPrevision = (string.IsNullOrWhiteSpace(_Asi) ? "" : lcPrevision);
            EsFacturaEjercicioAnterior(ref lcPrevision);
            lcPrevision += (string.IsNullOrWhiteSpace(lcPrevision) ? "" : Environment.NewLine + Environment.NewLine);
            lcPrevision = lcPrevision + "¿Desea borrar la factura " + lcNumFra.Trim() + "?";
            llResposta = DialogResult.Yes;
            // Without a prompt the answer stays Yes, so the checks that passed return true. With
            // the prompt, No is the default button.
            if (tlMensaje && !tlContabilizar)
            {
                llResposta = _MessageBox(lcPrevision, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.Yes);
            }
            if (llResposta == DialogResult.No)
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Contabilizar_Cobro
        /// <summary>
        /// A thin pass-through that adds the form link this instance holds, returning whatever that
        /// function decides for the company, number and letter.
        /// </summary>
        private bool Validar_Contabilizar_Cobro(string tcEmpresa, string tcNumero, string tcLetra)
        {
            return FUNCTIONS._Validar_Giros_Contabilizar_Cobro(tcEmpresa, tcNumero, tcLetra, this._LinkForm);
        }

        /// <summary>
        /// The collection screen works on a list built from the current _Vencimientos at call time.
        /// _Load runs before _Show, so the screen opens with that data already loaded.
        /// </summary>
        private void Contabilizar_Cobro()
        {
            brinoria.tpv.Clases.CobrosPrevision loPre = new tpv.Clases.CobrosPrevision() { _lisPrevis = this._Vencimientos.ToList() };
            loPre._Load();
            loPre._Show();
        }
        #endregion
    }
}
