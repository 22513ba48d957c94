/*
 * Lists point-of-sale tickets that are not yet invoiced and lets the user turn the selected ones
 * into delivery notes and, optionally, invoices. _DataTable picks billable, unparked tickets of
 * document type 1 with a nonzero total, filtered by date, client, till, series and cash count.
 * _Process shows them in a form, and the transfer runs in _Traspasar either when the form raises
 * _ProcesoTraspaso or when it closes with OK. _Traspasar first checks for later invoices, then
 * converts each selected ticket, writes the new numbers back into its row and, after invoicing,
 * updates the SII data of the accounting entry. The form's date and invoice choice are copied back
 * to the option controls.
 */
using brinoria.db;
using brinoria.docsven;
using brinoria.docventatpv;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.interficies;
using brinoria.listados.Clases;
using brinoria.reports;
using brinoria.tools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using CallaBex.ERP.SEPA;
using CallaBex.S50.ValidationsAttribute;

namespace brinoria.listados.Procesos
{
    public class TraspasoTickets2Facturas : brinoria.listados.Clases.Procesos
    {
        /// <summary>
        /// Company code, read once per instance, that limits the query and is used to load each
        /// ticket.
        /// </summary>
        protected string _Empresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
        /// <summary>
        /// The option to generate invoices starts checked.
        /// </summary>
        public override void _SetDefaultValues(Dictionary<string, object> toControlsFiltros = null, Dictionary<string, object> toControlsOpciones = null)
        {
            if (toControlsOpciones.ContainsKey("chGenerarfacturadeve"))
                ((objetos.ewcheckbox)toControlsOpciones["chGenerarfacturadeve"]).Checked = true;
        }
        #region Override
        public override bool _Process()
        {
            DataTable ldtClientes = this._DataTable();
            bool llOk = true;
            // A null or empty result sets _Error_Message and returns false without opening the
            // form.
            if (ldtClientes != null && ldtClientes.Rows.Count > 0)
            {
                using (frmTraspasoTickets2Facturas oFrm = new frmTraspasoTickets2Facturas())
                {
                    // The form can run the transfer itself through this handler while it is still
                    // open.
                    oFrm._ProcesoTraspaso += oFrm_ProcesoTraspaso;
                    oFrm._FechaFacturacion.Value = Convert.ToDateTime(_Opciones["dewdate"]);
                    oFrm._GenerarFactura.Checked = Convert.ToBoolean(_Opciones["lGenerarfacturadeve"]);
                    oFrm._Resultados = ldtClientes;
                    oFrm._ProcesoOrigen = this;
                    oFrm._ShowDialog();

                    var loResult = oFrm.DialogResult;
                    var ltFecha = oFrm._FechaFacturacion.Value;
                    var loGenerarFactura = oFrm._GenerarFactura.Checked;

                    ((objetos.ewdate)this._VisualOpciones["ewdate"]).Value = ltFecha;
                    ((objetos.ewcheckbox)this._VisualOpciones["chGenerarfacturadeve"]).Checked = loGenerarFactura;

                    // OK runs the transfer on the form's current table and returns its result; any
                    // other dialog result returns false.
                    switch (loResult)
                    {
                        case DialogResult.OK:
                            var ldatosSeleccion = oFrm._Resultados;
                            var ltTraspasado = this._Traspasar(ref ldatosSeleccion, loGenerarFactura, ltFecha, ref llOk);
                            oFrm._Resultados = ldatosSeleccion;
                            return ltTraspasado;
                        case DialogResult.Cancel:
                            return false;
                    }
                }
                return false;
            }

            // No se han encontrado resultados que presnetar
            _Error_Message = "No se han encontrado resultados";
            return false;
        }

        /// <summary>
        /// Forwards the form's event to _Traspasar and passes its result back through tlOk.
        /// </summary>
        void oFrm_ProcesoTraspaso(ref bool tlOk, ref DataTable tdTraspasar, Boolean tlGenerarFacturas, DateTime tcFechaFacturacion, ref bool tlPresentarMsg)
        {
            tlOk = this._Traspasar(ref tdTraspasar, tlGenerarFacturas, tcFechaFacturacion, ref tlPresentarMsg);
        }

        public bool _Traspasar(ref DataTable tdTraspasar, bool tlGenerarFacturas, DateTime tcFechaFacturacion, ref bool tlPresentarMsg)
        {
            // Stays true unless the later-invoice check fails, the one path that sets it to false.
            tlPresentarMsg = true;

            if (tdTraspasar.Rows.Count > 0)
            {
                // Conversion type 2 is passed when only delivery notes are made and 3 when
                // invoices follow.
                int lnTipoDocConvertir = 2;
                if (tlGenerarFacturas)
                    lnTipoDocConvertir = 3;

                // Runs before any ticket is touched, so a failed check converts nothing.
                if (!this.Validar_Facturas_Posteriores(ref tdTraspasar, tlGenerarFacturas, tcFechaFacturacion))
                {
                    tlPresentarMsg = false;
                    return false;
                }

                foreach (DataRow oLin in tdTraspasar.Rows)
                {
                    // Recorre las lineas en pantalla
                    if ((bool)oLin["SEL"] && oLin["vale"].ToString() == "0")
                    {
                        // A row that already has both numbers is skipped, so running again after a
                        // partial failure resumes where it stopped.
                        if (string.IsNullOrEmpty(oLin["ALBARAN"].ToString().Trim()) || (string.IsNullOrEmpty(oLin["FACTURA"].ToString().Trim())))
                        {
                            using (obveVanTPV ldoc = new obveVanTPV())
                            {
                                // Loads the ticket by company, number and letter from the GESTION
                                // data.
                                ldoc._Load(_Empresa, oLin["NUMERO"].ToString(), oLin["LETRA"].ToString(), "GESTION");
                                if (string.IsNullOrEmpty(oLin["ALBARAN"].ToString().Trim()))
                                {
                                    string lcCliente = string.Empty;
                                    // A blank client is passed as an empty string.
                                    if (!string.IsNullOrWhiteSpace(oLin["CLIENTE"].ToString().Trim()))
                                        lcCliente = oLin["CLIENTE"].ToString().Trim();
                                    // The first conversion failure stops the loop; rows handled
                                    // before it keep the numbers already written into the table.
                                    if (!ldoc._Tiquet_to_albaran(lnTipoDocConvertir, true, true, true, lcCliente))
                                    {
                                        if (!string.IsNullOrWhiteSpace(ldoc._Mensaje_Error))
                                            _Error_Message = ldoc._Mensaje_Error;
                                        else
                                            _Error_Message = "Se ha producido un error convirtiendo a albarán.";

                                        return false;
                                    }
                                    // The delivery note is shown as letter followed by number.
                                    oLin["ALBARAN"] = ldoc._Letra + ldoc._Numero;
                                }
                                if (tlGenerarFacturas && string.IsNullOrEmpty(oLin["FACTURA"].ToString().Trim()))
                                {
                                    // Invoicing needs an existing delivery note, which the
                                    // previous block ensures for this row.
                                    oLin["FACTURA"] = ldoc._Facturar(tcFechaFacturacion, false, false,false,false);
                                    this.InformarDatosTicketBAI(ldoc, oLin);
                                }
                            }
                        }
                    }
                }
                return true;
            }
            _Error_Message = "No ha seleccionado ningún registro para su traspaso.";
            return false;
        }

        /// <summary>
        /// Copies cash-customer identity, or the ticket reference, into the SII data of the
        /// invoice's accounting entry and saves it.
        /// </summary>
        private void InformarDatosTicketBAI(obveVanTPV toDoc, DataRow toLin)
        {
            string lcCif = "";
            string lcNom = "";
            string lcNumero = toLin["FACTURA"].ToString();
            string lcNum = toLin["NUMERO"].ToString();
            string lcLetra = toLin["LETRA"].ToString();
            // Tax id and name are read only when the header holds cash-customer data; otherwise
            // they stay empty.
            if (toDoc != null && toDoc._Cabecera._DatosContado != null)
            {
                lcCif = toDoc._Cabecera._DatosContado._Cif;
                lcNom = toDoc._Cabecera._DatosContado._Nombre;
            }
            // Runs only when the ticket has an accounting entry and an invoice number.
            if (!string.IsNullOrWhiteSpace(toDoc._Asi) && !string.IsNullOrWhiteSpace(lcNumero))
            {
                brinoria.contabilidad.Asientos loAssiento = new Asientos(toDoc._Asi, eTipoOrigenAsiento.Defecto);
                if (loAssiento != null)
                {
                    // For a cash client with both tax id and name, the SII range is number+letter
                    // right-aligned in 60 characters and every VAT line gets that id and name;
                    // otherwise operation 28 is set with the ticket as the accrual reference.
                    if (toDoc._Cabecera._oCliente._ClienteContado)
                    {
                        if (!string.IsNullOrWhiteSpace(lcCif) && !string.IsNullOrWhiteSpace(lcNom))
                        {
                            loAssiento._DatosSII._SIINumIni = loAssiento._DatosSII._SIINumFin = (lcNum + lcLetra).Trim().PadLeft(60, ' ');
                            loAssiento._LineasIVA.ToList<IAsientosDatosIva>().ForEach((brinoria.interficies.IAsientosDatosIva iva) => iva._Cif = lcCif);
                            loAssiento._LineasIVA.ToList<IAsientosDatosIva>().ForEach((brinoria.interficies.IAsientosDatosIva iva) => iva._Nombre = lcNom);
                        }
                        else
                        {
                            loAssiento._Operacion = 28;
                            // With letter "A" and number "15" this gives "A" followed by "15"
                            // right-aligned in 8 characters; with no letter it is the number
                            // alone.
                            loAssiento._DatosSII._SIIDevengoFraIni = (string.IsNullOrWhiteSpace(lcLetra) ? lcNum : lcLetra + lcNum.Trim().PadLeft(8, ' '));
                            loAssiento._DatosSII._SIIDevengoFechaIni = Convert.ToDateTime(toLin["FECHA"]);
                        }
                    }
                    else
                        loAssiento._DatosSII._SIINumIni = loAssiento._DatosSII._SIINumFin = (lcNum + lcLetra).Trim().PadLeft(60, ' ');
                    loAssiento._Save();
                }
            }
        }

        public override DataTable _DataTable()
        {
            // Variables SQL query 
            DataTable ldtDatos = new DataTable();
            string lcSql, lcWhere;
            lcSql = lcWhere = string.Empty;

            // Montar Filtros SQL
            string lcEjer = DB.SQLString(EW_GLOBAL._GetVariable("wc_any"));
            lcWhere += this._Filtro_Fecha(this._Filtros, _Tipo_Filtro_Fecha.Fecha, "a", "FECHA", _Operador_Condicional.And);
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Cliente, "a", "cliente", _Operador_Condicional.And, false);
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Caja, "c", "CAJA", _Operador_Condicional.And, false);
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Letra, "a", "LETRA", _Operador_Condicional.And, false);
            lcWhere += this._Filtro_String(this._Filtros, _Tipo_Filtro_String.Arqueo, "c", "ARQUEO", _Operador_Condicional.And, false);
            lcWhere += this._Filtro_Cliente_Delegacion("d");
            // Leaves out tickets whose FACTURA field holds 'ALBARAN'.
            lcWhere += " AND LTRIM(a.FACTURA) != 'ALBARAN' ";

            // One row per ticket, totals summed from its lines; SEL starts false, ALBARAN and
            // FACTURA are blank placeholders for _Traspasar to fill, and vale is '0' when no
            // voucher row matches. Only tickets with an empty ASI, FACTURABLE 1, TIPO_DOC 1, not
            // parked, an empty TFACTURA and a nonzero total are listed.
            lcSql = @"SELECT " + DB.SQLFalse() + @" AS SEL,"
                            + "a.FECHA,"
                            + "max(c.CAJA) AS CAJA, a.LETRA, a.NUMERO, a.DIVISA, SPACE(3) AS SIMBOLO, SUM(b.IMPORTEIVA) AS TOTAL, "
                            + "SUM(b.IMPDIVIVA) AS TOTALDIV, "
                                              + (" max(" + _Codigo_Cliente("a", "CLIENTE") + ") as CLIENTE,")
                            + "max(d.NOMBRE) AS NOM_CLI, "
                            + "SPACE(12) AS ALBARAN, "
                            + "SPACE(10) AS FACTURA, "
                            + "max(c.TIPO_DOC) as TIPO_DOC,"
                            + "max(c.ARQUEO) AS ARQUEO, "
                            + "max(" + _Codigo_Cliente("a", "CLIENTE") + ") AS CLI_ANT,"
                            + "max(a.FACTURA) AS numfra,"
                            + "coalesce(max(v.ticket), '0') AS vale, "
                            + "max(a.keycopy) as keycopy, "
                            + "max(a.exportar) as exportar, "
                            + "max(a.FPAG) as FPAG "
                            + " FROM (((" + DB.SQLDatabase("GESTION", "C_ALBVEN") + " AS a "
                            + " INNER JOIN " + DB.SQLDatabase("GESTION", "D_ALBVEN") + " b ON a.EMPRESA=b.EMPRESA AND a.NUMERO=b.NUMERO AND a.LETRA=b.LETRA) "
                            + " INNER JOIN " + DB.SQLDatabase("TPV", "C_ALBVEN") + " c ON a.EMPRESA=c.EMPRESA AND a.NUMERO=c.NUMERO AND a.LETRA=c.LETRA AND c.EJERCICIO=" + lcEjer + " ) "
                            + " INNER JOIN " + DB.SQLDatabase("GESTION", "CLIENTES") + " d ON " + _Codigo_Cliente("a", "CLIENTE") + "=" + _Codigo_Cliente("d", "CODIGO") + ") "
                            + " LEFT JOIN " + DB.SQLDatabase("TPV", "VALES") + @" as v ON v.EMPRESA=a.EMPRESA AND v.TICKET=a.NUMERO AND v.LETRA=a.LETRA AND v.EJERCICIO=" + lcEjer
                            + @" WHERE a.EMPRESA=" + DB.SQLString(this._Empresa) + @" AND c.TIPO_DOC=1 AND a.ASI=SPACE(20) AND a.FACTURABLE = 1 AND c.APARCADO=0 AND RTRIM(c.TFACTURA) = '' " + lcWhere
                            + @" GROUP BY a.DIVISA, a.LETRA, a.NUMERO, a.FECHA 
                                HAVING SUM(b.IMPORTEIVA)!=0.00 "
                            + @" ORDER BY a.FECHA, a.DIVISA, a.LETRA, a.NUMERO ";
            DB.SQLExec(lcSql, ref ldtDatos);

            return ldtDatos;
        }



        /// <summary>
        /// Only checks when invoices are to be generated; otherwise it passes at once.
        /// </summary>
        private bool Validar_Facturas_Posteriores(ref DataTable tdTraspasar, Boolean tlGenerarFacturas, DateTime tcFechaFacturacion)
        {
            if (!tlGenerarFacturas)
                return true;

            string lcFiltroTorbetroSerie = "";
            // With both flags on, the check is limited to the series of the selected rows: letters
            // A and B give "( numfra like 'A%' OR  numfra like 'B%')".
            if (Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Factser")) && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_Serfact")))
            {
                var toTableSel = tdTraspasar.Select("sel");
                if (toTableSel.Length > 0)
                {
                    var loSeries = toTableSel.CopyToDataTable<DataRow>().DefaultView.ToTable(true, new string[] { "letra" });
                    foreach (DataRow loSerie in loSeries.Rows)
                    {
                        lcFiltroTorbetroSerie += string.IsNullOrEmpty(lcFiltroTorbetroSerie) ? "(" : " OR ";
                        lcFiltroTorbetroSerie += " numfra like " + DB.SQLString(loSerie["LETRA"].ToString() + "%");
                    }
                    lcFiltroTorbetroSerie += ")";
                }

            }

            // Checks against the chosen invoicing date with the series filter, empty when not
            // built; false stops the transfer.
            if (!FUNCTIONS._Validar_Facturas_Posteriores(Convert.ToDateTime(tcFechaFacturacion), "", true, lcFiltroTorbetroSerie, true))
                return false;

            return true;
        }
        #endregion
    }
}
