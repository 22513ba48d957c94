 /*
  * Supplies the printing side of a till payment. It picks the print handler and the document name
  * from the payment type. It also gives the report engine two results built from the same movement
  * lines. _Obtener_Filtros_SageReports starts from the company's filter dictionary and adds header
  * values, plus newline-joined texts of payment methods, amounts and currencies for till tickets
  * and printed delivery tickets. _Obtener_Datos_SageReports returns a table with one row per line
  * whose delivered amount is not zero, and both methods pass each such line through
  * _DatosOperacionTarjeta to add card-operation text to the payment-method name.
  */
 using System;
using System.Data;
using brinoria.db;
using brinoria.functions;
using System.Windows.Forms;
using System.Data.SqlClient;
using brinoria.@global;
using System.Collections.Generic;
using System.Linq;
using brinoria.interficies;
using brinoria.docsven;
using brinoria.empresa;

namespace brinoria.tpv.Clases
{
    /// <summary>
    /// Clase de Cobro de la caja
    /// </summary>
    public partial class CobrosCaja : MovCaja, IDocumentoImprimible, ISageReportsFilterProvider, ISageReportsDataProvider
    {
        #region Metodos

        /// <summary>
        /// Valida si se puede borrar un albarán, comprobando que los cobros precobrados no tengan entregadas las cantidades
        /// </summary>
        /// <returns></returns>
        private DialogResult Validar_CobrosPrevision_EntregaCuentaCliente()
        {
            // Defaults to Yes, so any payment type other than CobrosPrevision passes without
            // checks; only that type is cast and validated, and on failure the error is shown and
            // No is returned.
            DialogResult res = DialogResult.Yes;
            if (_Tipo == TipoCobro.CobrosPrevision)
            {
                CobrosPrevision tot = (CobrosPrevision)this;

                if (!tot._Validar_EntregaCuentaCliente())
                {
                    FUNCTIONS._MessageBox(tot._Error_Message, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2, DialogResult.No, true, "");
                    res = DialogResult.No;
                }
            }

            return res;
        }
        #endregion

        #region Propiedades
        /// <summary>
        /// Propiedad de la interficie
        /// </summary>
        public virtual IDocPrint _DocPrint
        {
            set
            {
                // Values that are not DocPrintTPV are ignored, leaving the current handler
                // unchanged.
                if (value is DocPrintTPV)
                {
                    this._oDocPrintTPV = (DocPrintTPV)value;
                }
            }
            get
            {
                // Created lazily on first read as a delivery print handler, with the copy count
                // taken from the TPV configuration for on-account deliveries; a handler assigned
                // earlier through the setter is returned as is.
                if (this._oDocPrintTPV == null)
                {
                    this._oDocPrintTPV = new DocPrintTPVEntrega(this);
                    this._oDocPrintTPV._Numero_Copias = EW_GLOBAL._Empresa._ConfigTPV._NumImpresionEntregasCta;
                }
                return this._oDocPrintTPV;
            }
        }
        #endregion



        #region Interface IDocumentoImprimible

        /// <summary>
        /// Propiedad para la interficie de IDocumentoImprimible
        /// </summary>
        string IDocumentoImprimible._Fecha
        {
            get
            {
                return this._Fecha.ToString(EW_GLOBAL._CustomFormatDate);
            }
        }

        /// <summary>
        /// Propiedad para la interficie de IDocumentoImprimible
        /// </summary>
        string IDocumentoImprimible._Nombre
        {
            get
            {
                string sDocName = "";
                // Payment types without a case, such as CobrosPrevision, give an empty name.
                switch (this._Tipo)
                {
                    case TipoCobro.CobrosCaja: sDocName = "TICKET"; break;
                    case TipoCobro.EntregasAlbaranes: sDocName = "ENTREGA"; break;
                    case TipoCobro.EntregasPedidos: sDocName = "ENTREGA"; break;
                }
                return sDocName;
            }
        }

        /// <summary>
        /// Nombre base del informe según el tipo de cobro
        /// </summary>
        public string _ReportBase
        {
            get
            {
                string sDocName = "";
                switch (this._Tipo)
                {
                    case TipoCobro.CobrosCaja: sDocName = "TICKET"; break;
                    case TipoCobro.EntregasAlbaranes: sDocName = "ENTREGA"; break;
                    case TipoCobro.EntregasPedidos: sDocName = "ENTREGA"; break;
                }
                return sDocName;
            }
            // The setter does nothing, so the base name always follows _Tipo.
            set { }
        }

        /// <summary>
        /// Propiedad para titulo de preview de impresión
        /// </summary>
        public string _ReportTitlePreview
        {
            get
            {
                return this._Nombre;
            }
            set { }
        }

        /// <summary>
        /// Returns true whatever value tnAbrirEn has.
        /// </summary>
        public bool _Show_Print(int tnAbrirEn = 1)
        {
            return true;
        }

        #endregion

        #region Métodos Miembro de ISageReportsFilterProvider
        /// <summary>
        /// Returns the company filter dictionary extended with this payment's keys; Dictionary.Add
        /// throws if the company set already holds any of these keys, so new keys must not clash
        /// with company filter names. The amount mask is wrapped as {0:mask} so string.Format
        /// applies it to each amount below.
        /// </summary>
        public Dictionary<string, object> _Obtener_Filtros_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            //Mascara de impoirte para dar formato adecuado
            string lcMascaraImporte = "{0:" + loMascaraImport._Mascara_Net + "}";
            string lcNombreCaja = "";
            string lcNombreOperario = "";
            string lcFormaCobros = "";
            string lcDevolucion = "";
            Dictionary<string, object> dicFiltros;

            //Query para obtener los datos de Cajas (Cajas.TPV) y Operario (Operario.COMUNES)
            lcNombreCaja = DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV").ToString();
            lcNombreOperario = DB.SQLValor("OPERARIO", "CODIGO", _Operario.Trim(), "NOMBRE", "COMUNES").ToString();

            //Interficie de datos de empresa (tabla configuración)
            dicFiltros = Empresa._NewEmpresa(_Empresa)?._Obtener_Filtros_SageReports(tdicParametros);

            //Datos de la clase CobrosCaja
            dicFiltros.Add("wn_Tipo", Convert.ToString(Convert.ToInt32(_Tipo)));
            // wn_Tipo above carries the enum's integer value as text; the paylink flag is read
            // from a global variable.
            dicFiltros.Add("wl_Paylink", Convert.ToString(EW_GLOBAL._GetVariable("wl_paylink")));
            dicFiltros.Add("wc_Hora", _Hora.ToShortTimeString());
            dicFiltros.Add("wc_Caja", _Caja);
            dicFiltros.Add("wc_Operario", _Operario);
            dicFiltros.Add("wc_NombreCaja", lcNombreCaja);
            dicFiltros.Add("wc_NombreOperario", lcNombreOperario);

            //Datos de los detalles de formas cobros
            if (this._Tipo == TipoCobro.CobrosCaja || (this._Tipo == TipoCobro.EntregasAlbaranes && this._ImprimirTicketEntrega))
            {
                // Runs for till tickets, and for album deliveries only when a delivery ticket is
                // printed; both inner branches add the same seven keys, with empty strings where
                // there is no line data.
                List<MovCajaLinea> lisDetallesFormasCobros = null;
                string lcFormaCobros_Codigo, lcDivisas, lcEntregasCobros_Importes;
                string lcEntregasCobros = lcFormaCobros_Codigo = lcDivisas = lcEntregasCobros_Importes = "";
                string lcCambioCobros;

                // With no movement lines both amounts print as a masked zero, and the method and
                // currency lists stay empty.
                if (this._lisDetalleMov.Count == 0)
                {
                    lcEntregasCobros = string.Format(lcMascaraImporte, 0);
                    lcCambioCobros = string.Format(lcMascaraImporte, 0);
                }
                else
                {
                    lcEntregasCobros = string.Format(lcMascaraImporte, this._Entrega);

                    // Lines with a zero delivered amount are left out of every list below.
                    lisDetallesFormasCobros = (from loMov in this._lisDetalleMov where loMov._Entrega != 0 select loMov).ToList();

                    // Change is zero for delivery tickets or when no line has a delivery;
                    // otherwise it is delivered minus due, e.g. 50.00 handed over for 42.30 gives
                    // 7.70.
                    lcCambioCobros = string.Format(lcMascaraImporte, (this._Tipo == TipoCobro.EntregasAlbaranes && this._ImprimirTicketEntrega) || lisDetallesFormasCobros.Count == 0 ? 0 : this._Entrega - this._Importe);

                    foreach (MovCajaLinea loMov in lisDetallesFormasCobros)
                    {
                        // Each list adds the newline separator only once it is non-empty, so
                        // wc_FormasCobro and wc_ImporteCobro hold one entry per line in the same
                        // order.
                        lcFormaCobros += string.Format("{0}{1}", (string.IsNullOrEmpty(lcFormaCobros) ? String.Empty : Environment.NewLine), loMov._Forma_Cob_Nombre);
                        lcFormaCobros_Codigo += string.Format("{0}{1}", (string.IsNullOrEmpty(lcFormaCobros_Codigo) ? String.Empty : Environment.NewLine), string.Format(lcMascaraImporte, loMov._Entrega));

                        // Passed by ref so card-operation details can be appended to both lists
                        // and the refund text can be set.
                        _DatosOperacionTarjeta(loMov, ref lcFormaCobros, ref lcFormaCobros_Codigo, ref lcDevolucion);
                    }

                    // Groups the lines by currency and sums _Importe rather than _Entrega; e.g.
                    // two lines in one currency of 20 and 15 give a single entry of 35.
                    foreach (var grouped in from loDiv in lisDetallesFormasCobros
                                                                      group loDiv by loDiv._Divisa into g
                                                                      select new { Divisa = g.Key, Importe = g.Sum(m => m._Importe) })
                    {
                        // A currency object is built for each group only to read its name.
                        var oDiv = new ewbase.Divisa(grouped.Divisa);
                        lcDivisas += string.Format("{0}{1}", (string.IsNullOrEmpty(lcDivisas) ? String.Empty : Environment.NewLine), oDiv._Nombre);
                        lcEntregasCobros_Importes += string.Format("{0}{1}", (string.IsNullOrEmpty(lcEntregasCobros_Importes) ? String.Empty : Environment.NewLine), string.Format(lcMascaraImporte, grouped.Importe));
                    }
                }

                dicFiltros.Add("wc_EntregaCobro", lcEntregasCobros);
                dicFiltros.Add("wc_CambioCobro", lcCambioCobros);
                dicFiltros.Add("wc_FormasCobro", lcFormaCobros);
                dicFiltros.Add("wc_ImporteCobro", lcFormaCobros_Codigo);
                dicFiltros.Add("wc_Divisas", lcDivisas);
                dicFiltros.Add("wc_ImporteDivisas", lcEntregasCobros_Importes);
                dicFiltros.Add("wc_Devolucion", lcDevolucion);
            }
            else if (this._Tipo == TipoCobro.EntregasPedidos || this._Tipo == TipoCobro.EntregasAlbaranes)
            {
                Dictionary<string, object> dicFiltrosDocumento = _Documento._Cabecera._oCliente._Obtener_Filtros_SageReports(tdicParametros);
            }

            // Payment types outside both branches, such as CobrosPrevision, get only the company
            // and header keys.
            return dicFiltros;
        }
        #endregion

        #region Métodos Miembro de ISageReportsDataProvider

        /// <summary>
        /// Returns an untyped table whose columns default to string, with one row per line whose
        /// delivered amount is non-zero; with no such lines the table has columns but no rows.
        /// </summary>
        public DataTable _Obtener_Datos_SageReports(Dictionary<string, object> tdicParametros = null)
        {
            decimal lnAcuEntregas = 0;
            DataTable dtbMovCajaDet = new DataTable();
            // This grand-total mask is attached below as the Mascara extended property of every
            // money column.
            ewbase.ewMascara loMascaraImport = new ewbase.ewMascara(Convert.ToString(EW_GLOBAL._GetMascara(brinoria.@global.Diccionarios.KeyDiccionarioMascara.wc_grantotal)));
            #region Añadimos campos a la tabla
            dtbMovCajaDet.Columns.Add("FECHA");
            dtbMovCajaDet.Columns.Add("OPERARIO");
            dtbMovCajaDet.Columns.Add("NOMBRE_OPERARIO");
            dtbMovCajaDet.Columns.Add("CAJA");
            dtbMovCajaDet.Columns.Add("NOMBRE_CAJA");
            dtbMovCajaDet.Columns.Add("FORMACOBRO");
            dtbMovCajaDet.Columns.Add("NOMBRE_FORMACOBRO");
            dtbMovCajaDet.Columns.Add("TOTAL");
            dtbMovCajaDet.Columns.Add("DEVOLUCION");
            dtbMovCajaDet.Columns.Add("NOMBRE_DIVISA");
            dtbMovCajaDet.Columns.Add("ENTREGA_CAMBIO");
            dtbMovCajaDet.Columns.Add("SUMA_ENTREGAS");
            dtbMovCajaDet.Columns.Add("PENDIENTE");
            dtbMovCajaDet.Columns.Add("TICKETSENTREGA");
            dtbMovCajaDet.Columns.Add("NUMERO");
            dtbMovCajaDet.Columns.Add("TOTAL_ENTREGAS");
            #endregion
            // Looked up once before the loop because it is the same for every row.
            string lcNombreCaja = DB.SQLValor("CAJAS", "CODIGO", _Caja.Trim(), "NOMBRE", "TPV").ToString();
            #region Masacara
            dtbMovCajaDet.Columns["TOTAL"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            dtbMovCajaDet.Columns["TOTAL_ENTREGAS"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            dtbMovCajaDet.Columns["ENTREGA_CAMBIO"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            dtbMovCajaDet.Columns["SUMA_ENTREGAS"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            dtbMovCajaDet.Columns["PENDIENTE"].ExtendedProperties.Add("Mascara", loMascaraImport._Mascara_Net);
            #endregion

            List<MovCajaLinea> lisMovCaja = (from loMov in this._lisDetalleMov where loMov._Entrega != 0 select loMov).ToList();
            //Calculamos la suma de todas las entregas
            lnAcuEntregas = lisMovCaja.Select(loMov => loMov._Entrega).Sum();

            foreach (MovCajaLinea lomov in lisMovCaja)
            {
                DataRow oNewRow = dtbMovCajaDet.NewRow();
                #region Añadimos filas a la tabla
                oNewRow["FECHA"] = _Fecha.ToString(EW_GLOBAL._CustomFormatDate);
                oNewRow["OPERARIO"] = _Operario;
                // The operator is loaded on the first row and cached in _oOperario for later rows
                // and later calls.
                if (_oOperario == null)
                {
                    _oOperario = new ewbase.Operario(_Operario);
                }
                oNewRow["NOMBRE_OPERARIO"] = _oOperario._Nombre;

                oNewRow["CAJA"] = _Caja;
                oNewRow["NOMBRE_CAJA"] = lcNombreCaja;
                // DEVOLUCION is always false in this table.
                oNewRow["DEVOLUCION"] = false;
                var oDiv = new ewbase.Divisa(lomov._Divisa);
                oNewRow["TOTAL"] = _Documento._Pie._TotalDocumento;
                oNewRow["NOMBRE_DIVISA"] = oDiv._Nombre;
                oNewRow["ENTREGA_CAMBIO"] = lomov._Entrega;
                oNewRow["SUMA_ENTREGAS"] = lnAcuEntregas;
                // Taken from the document footer, not the line; e.g. a total of 100 with 30
                // pending gives 70.
                oNewRow["TOTAL_ENTREGAS"] = _Documento._Pie._TotalDocumento - _Pendiente;
                oNewRow["PENDIENTE"] = _Pendiente;
                oNewRow["FORMACOBRO"] = lomov._Forma_Cob;

                string lcFormaCobros, lcFormaCobros_Codigo, lcDevolucion;
                lcFormaCobros_Codigo = lcDevolucion = "";
                lcFormaCobros = lomov._Forma_Cob_Nombre;
                // Only the method name is kept from this call; the code and refund texts are local
                // to each row.
                _DatosOperacionTarjeta(lomov, ref lcFormaCobros, ref lcFormaCobros_Codigo, ref lcDevolucion);

                oNewRow["NOMBRE_FORMACOBRO"] = lcFormaCobros;
                oNewRow["TICKETSENTREGA"] = "";

                // Letter and number are trimmed and joined with a dash, e.g. A and 15 give A-15; a
                // blank letter gives just 15.
                oNewRow["NUMERO"] = string.IsNullOrEmpty(_Letra.Trim()) ? _Numero.Trim() : string.Format("{0}-{1}", _Letra.Trim(), _Numero.Trim());
                #endregion

                //Añadimos una fila por cada forma de cobro donde tengamos entrega.
                dtbMovCajaDet.Rows.Add(oNewRow);

            }
            return dtbMovCajaDet;

        }

        #endregion
    }
}
