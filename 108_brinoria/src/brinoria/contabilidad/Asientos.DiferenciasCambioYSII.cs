/*
 * Adds to the Asientos partial class the checks for marking an entry as exchange differences, the
 * allocation of entry numbers and the classification of entries for SII books and rectifying
 * invoices. sePuedeMarcarComoDiferenciaCambio compares the entry currency with the company base
 * currency. For multi-line entries it also matches line accounts against three-character prefixes
 * that ListaCuentasDiferenciasCambio gathers from two global variables and from the MONEDA table.
 * _TipoLibroSII decides the book, and _ShowAdicionalesSII uses it to choose which additional-data
 * dialog to open. _EsFacturaRectificativa reads the original invoice date through
 * _FechaFacturaRectificacionSII when none is stored, and the checks report rejections through
 * _Mensaje_Error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using brinoria.interficies;
using brinoria.functions;
using brinoria.db;
using brinoria.@global;
using System.Windows.Forms;
using System.Web.Script.Serialization;
using brinoria.reports;
using System.Drawing.Printing;
using brinoria.contabilidad;
using System.Collections.Concurrent;

namespace brinoria.contabilidad
{
    public partial class Asientos : IAsientos, IDivisaOperable, IGestionDocumental, IAddons, IDisposable
    {
        /// <summary>
        /// Returns false and sets _Mensaje_Error on the first failed rule; an entry in base
        /// currency with zero or one line passes without any account check.
        /// </summary>
        private bool sePuedeMarcarComoDiferenciaCambio()
        {
            bool flag = true;
            // The base currency code is trimmed but _Divisa is compared as stored.
            if (brinoria.@global.EW_GLOBAL._Moneda._Codigo.Trim() != this._Divisa)
            {
                this._Mensaje_Error = "No se puede marcar el asiento como diferencias de cambio." + Environment.NewLine + Environment.NewLine + "La divisa del asiento no es la divisa base de la empresa (" + brinoria.@global.EW_GLOBAL._Moneda._Nombre.Trim() + ").";
                flag = false;
            }
            else if(this._Lineas.Count > 1)
            {
                List<string> lstCuentasDifCamb = ListaCuentasDiferenciasCambio();
                // Only the first three characters of each account are compared, so account
                // "7680001" matches prefix "768"; blank accounts or ones shorter than three
                // characters never match.
                if (!this._Lineas.Any(l => !string.IsNullOrWhiteSpace(l._Cuenta) && l._Cuenta.Length >= 3 && lstCuentasDifCamb.Contains(l._Cuenta.Substring(0, 3))))
                {
                    this._Mensaje_Error = "No se puede marcar el asiento como diferencias de cambio." + Environment.NewLine + Environment.NewLine + "El asiento no incluye cuentas contables definidas como cuentas de diferencias de cambio positivas o negativas, en cuentas contables estándar o en el mantenimiento de divisas.";
                    flag = false;
                }
            }
            return flag;
        }

        /// <summary>
        /// Builds a list of distinct three-character prefixes, first from the positive and negative
        /// global settings, then from every non-base currency row.
        /// </summary>
        private List<string> ListaCuentasDiferenciasCambio()
        {
            List<string> listaCuentasDifCamb = new List<string>();

            CuentaDifCambio(Convert.ToString(EW_GLOBAL._GetVariable("wc_difposcam")).Trim(), ref listaCuentasDifCamb);
            CuentaDifCambio(Convert.ToString(EW_GLOBAL._GetVariable("wc_difnegcam")).Trim(), ref listaCuentasDifCamb);

            DataTable resultCesta = new DataTable();
            // The base currency row and rows with both accounts empty are excluded; if the query
            // fails or returns nothing, only the global prefixes remain.
            if (DB.SQLExec("SELECT dif_pos, dif_neg FROM " + DB.SQLDatabase("MONEDA") + " WHERE codigo <> " + 
                DB.SQLString(EW_GLOBAL._Moneda._Codigo.Trim()) + " and (dif_pos<>'' or dif_neg<>'')" , ref resultCesta, 0, false) && resultCesta.Rows.Count > 0)
            {
                foreach (DataRow rw in resultCesta.Rows)
                {
                    CuentaDifCambio(Convert.ToString(rw["dif_pos"]).Trim(), ref listaCuentasDifCamb);
                    CuentaDifCambio(Convert.ToString(rw["dif_neg"]).Trim(), ref listaCuentasDifCamb);
                }
            }
            FUNCTIONS._DisposeDatatable(ref resultCesta);
            return listaCuentasDifCamb;
        }

        /// <summary>
        /// Adds the prefix only when the account has at least three characters and the prefix is
        /// not already listed, keeping the list free of duplicates.
        /// </summary>
        private void CuentaDifCambio(string tcCuenta, ref List<string> lstCuentasDifCamb)
        {
            if (!string.IsNullOrWhiteSpace(tcCuenta) && tcCuenta.Length >= 3 && !lstCuentasDifCamb.Contains(tcCuenta.Substring(0, 3)))
            {
                lstCuentasDifCamb.Add(tcCuenta.Substring(0, 3));
            }
        }

        /// <summary>
        /// Returns the fecha of the first row matching company, invoice and account in the given
        /// table of the multi-year database for ejercicio tcAny, or null when nothing matches or
        /// the query fails.
        /// </summary>
        public DateTime? _FechaFacturaRectificacionSII(string tcTabla, string tcEmpresa, string tcAny, string tcFactura, string tcCuenta)
        {
            DateTime? ldFechaFactura = null;
            DataTable resultCesta = new DataTable();
            // The exempt-VAT table names its invoice column factura; any other table uses numfra.
            string lcColumnaFactura = tcTabla.ToLower() == "iva_exen" ? "factura" : "numfra";
            if (DB.SQLExecEjer("SELECT fecha " +
                                " FROM [multiples_ejercicios].dbo." + tcTabla +
                                " WHERE empresa = " + DB.SQLString(tcEmpresa) +
                                " AND " + lcColumnaFactura + " = " + DB.SQLString(tcFactura) +
                                " AND cuenta = " + DB.SQLString(tcCuenta) + " ",
                               ref resultCesta, new string[] { tcAny })
                               && resultCesta != null)
            {
                if (resultCesta.Rows.Count > 0)
                {
                    ldFechaFactura = Convert.ToDateTime(resultCesta.Rows[0]["fecha"]);
                    resultCesta.Clear();
                }
                FUNCTIONS._DisposeDatatable(ref resultCesta);
            }
            return ldFechaFactura;
        }

        /// <summary>
        /// Precedence is: operation codes, then movement types, then intra-community VAT types,
        /// then entry type; anything unmatched stays Indefinido.
        /// </summary>
        public eTipoLibroSII _TipoLibroSII()
        {

            eTipoLibroSII loTipoLibro = eTipoLibroSII.Indefinido;
            bool llIntracomunitaria = false;
            string lcTipoIvaIntracomunitario = "";

            DataTable resultCesta = new DataTable();
            // Operation codes 5 and 14 return Seguros before any query is run.
            if (_nOperacion == 5 || _nOperacion == 14)
                return eTipoLibroSII.Seguros;
            if (_Tipo_mov == 18 || _Tipo_mov == 19)
                return eTipoLibroSII.Bienes;

            // The VAT types configured as DOI for model 340 mark an entry as intra-community; a
            // failed or empty query leaves that flag false.
            DB.SQLExec("SELECT tipo_iva FROM " + DB.SQLDatabase("MODTIPO") +
            " WHERE empresa = " + DB.SQLString(_Empresa) + " AND modelo = '340' AND tipo = 'DOI' ", ref resultCesta, 0, false);

            if (resultCesta != null && resultCesta.Rows.Count > 0)
            {
                // Keying the table on tipo_iva lets Rows.Find test a VAT type directly.
                resultCesta.PrimaryKey = new DataColumn[] { resultCesta.Columns[0] };
               
                IEnumerable<IAsientosLinea> linExIva = (from IAsientosLinea lin
                                            in _Lineas
                                                        where lin._EsIvaExento && lin._DatosIvaExento != null && !String.IsNullOrWhiteSpace(lin._DatosIvaExento._Cuenta)
                                                        select lin);
                // Only the first exempt line carrying an account is checked.
                if (linExIva != null && linExIva.Count() > 0 && !string.IsNullOrWhiteSpace(linExIva.First()._DatosIvaExento._Cuenta))
                {
                    lcTipoIvaIntracomunitario = linExIva.First()._DatosIvaExento._TipoIva;
                    llIntracomunitaria = (resultCesta.Rows.Find(lcTipoIvaIntracomunitario) != null);
                }
                // Falls back to scanning the VAT lines, stopping at the first type found in the
                // list.
                if (!llIntracomunitaria)
                {
                    foreach (IAsientosDatosIva lineaIva in _LineasIVA)
                    {
                        lcTipoIvaIntracomunitario = lineaIva._TipoIva;
                        llIntracomunitaria = resultCesta.Rows.Find(lcTipoIvaIntracomunitario) != null;

                        if (llIntracomunitaria)
                            break;
                    }
                }
            }

            FUNCTIONS._DisposeDatatable(ref resultCesta);

            if (llIntracomunitaria)             
                loTipoLibro = eTipoLibroSII.Intracomunitarias;
            else
            {
                // Entry types other than sale and purchase invoices keep Indefinido.
                switch (_eTipoAsiento)
                {
                    case eTipoAsiento.AsientoFacturaVenta:
                        loTipoLibro = eTipoLibroSII.Emitidas;
                        break;
                    case eTipoAsiento.AsientoFacturaCompra:
                        loTipoLibro = eTipoLibroSII.Recibidas;
                        break;
                }
            }

            return loTipoLibro;
        }

        /// <summary>
        /// Each attempt increments the company counter and reads it back inside one transaction,
        /// retrying while that number already exists in GESTION; lnIndice runs 0 to 50, so there
        /// are at most 51 attempts.
        /// </summary>
        public int _ObtenerNumeroAsiento()
        {
            bool llOk = false;
            bool llOk1 = false;
            bool llOk2 = false;
            int lnIndice = 0;
            int lnAsiento = 0;
            DataTable resultCesta = new DataTable();
            do
            {
                DB.SQLBegin();
                llOk1 = DB.SQLExec("UPDATE " + DB.SQLDatabase(_DataBase, "EMPRESA") + " SET ASIENTO = ASIENTO + 1, modified = " + DB.SQLString(DateTime.Now) + " WHERE CODIGO = " + DB.SQLString(_Empresa));
                llOk2 = DB.SQLExec("SELECT ASIENTO FROM " + DB.SQLDatabase(_DataBase, "EMPRESA") + " WHERE codigo=" + DB.SQLString(_Empresa) + " ", ref resultCesta, 0, false);
                DB.SQLCommit();

                // A failed statement or a missing company row ends the loop at once and returns 0
                // without setting _Mensaje_Error.
                if ((!llOk1) || (!llOk2) || (resultCesta.Rows.Count == 0))
                {
                    lnAsiento = 0;
                    llOk = true;
                }
                else
                {
                    lnAsiento = Convert.ToInt32(resultCesta.Rows[0]["ASIENTO"]);
                    llOk = !this._Existe(_Empresa, lnAsiento, "GESTION");
                }
                // A fresh table for each attempt keeps an earlier read from being reused.
                resultCesta = new DataTable();
                lnIndice++;
            } while (!llOk && lnIndice <= 50);

            FUNCTIONS._DisposeDatatable(ref resultCesta);

            if (!llOk && lnIndice > 50)
            {
                lnAsiento = 0;
                _Mensaje_Error = "No se ha podido dar un número de asiento.";
            }
            else if (_llNumasiref)
            {
                if (string.IsNullOrWhiteSpace(_Referencia) || _Referencia.Trim() == "0")
                    _Referencia = lnAsiento.ToString(); ;
            }

            return lnAsiento;
        }

        /// <summary>
        /// Convenience overload that always verifies the stored SII data.
        /// </summary>
        public bool _EsFacturaRectificativa(ref DateTime? tdFecha)
        {
            tdFecha = default;
            return _EsFacturaRectificativa(ref tdFecha, true);
        }

        public bool _EsFacturaRectificativa(ref DateTime? tdFecha, bool tlVerificarDatosExistentes)
        {
            // tdFecha is cleared first, and only sale and purchase invoices can be rectifying.
            tdFecha = null;
            if (this._eTipoAsiento != eTipoAsiento.AsientoFacturaVenta && this._eTipoAsiento != eTipoAsiento.AsientoFacturaCompra)
                return false;
            
            bool llIva_Exen = false;
            // TipoAsiento sets llIva_Exen by reference, which later selects the exempt or VAT
            // table.
            TipoAsiento(ref llIva_Exen);
            bool llEsRectificativa = FacturaCompraVentaRectificacion(llIva_Exen);

            if (tlVerificarDatosExistentes)
            {
                // When verifying, a rectifying invoice still returns false unless _SIIRectificar
                // is nonzero and an SII type is set.
                if (!(llEsRectificativa && _DatosSII._SIIRectificar != 0 && !string.IsNullOrWhiteSpace(_DatosSII._SIITipo)))
                    return false;

                tdFecha = _DatosSII._SIIFechaRecti;
                // A stored rectification date wins; the lookup runs only when it is missing and an
                // ejercicio is given, and the date may still end up null.
                if (tdFecha == null && !string.IsNullOrWhiteSpace(_DatosSII._SIIEjercicio))
                {
                    if (llIva_Exen)
                        tdFecha = _FechaFacturaRectificacionSII("iva_exen", _DatosIvaExento._Empresa, _DatosSII._SIIEjercicio, _DatosSII._SIIFactura, _DatosIvaExento._Cuenta);
                    else
                    {
                        string lcTablaIva;
                        // Purchases search input VAT (ivasopor) and sales output VAT (ivareper),
                        // using company and account from the line returned by IvaRectificacion.
                        lcTablaIva = (this._eTipoAsiento == eTipoAsiento.AsientoFacturaCompra) ? "ivasopor" : "ivareper";
                        IAsientosLinea loLinea = IvaRectificacion(false);
                        tdFecha = _FechaFacturaRectificacionSII(lcTablaIva, loLinea._DatosIva._Empresa, _DatosSII._SIIEjercicio, _DatosSII._SIIFactura, loLinea._DatosIva._Cuenta);
                    }
                }
            }

            return llEsRectificativa;
        }

        /// <summary>
        /// Always reports that no proration applies.
        /// </summary>
        public bool _EsAsientoConProrrata()
        {

            return false;
        }

        public bool _ShowRectificativas(bool tlSoloLectura)
        {
            return this._DatosAdicionalesFactura._DatosRectificativa._ShowRectificativas(tlSoloLectura);
        }

        public bool _ShowAdicionalesSII(bool tlSoloLectura)
        {
            bool llIva_Exen = false;
            bool llSeleccionado = false;

            eTipoLibroSII lnTipo = this._TipoLibroSII();
            // Indefinido, or any book not listed here, is rejected with a message.
            if (lnTipo != eTipoLibroSII.Emitidas && lnTipo != eTipoLibroSII.Recibidas && lnTipo != eTipoLibroSII.Seguros && lnTipo != eTipoLibroSII.Intracomunitarias && lnTipo != eTipoLibroSII.Bienes)
            {
                this._Mensaje_Error = "Campos adicionales de Facturas/SII sólo disponibles para facturas emitidas, recibidas, operaciones de seguros y operaciones intracomunitarias.";
                return false;
            }

            // Additional SII data is allowed only when the entry holds at most one invoice.
            if (this._Facturas.Count > 1)
            {
                this._Mensaje_Error = "No es posible introducir campos adicionales de Facturas/SII cuando en un mismo asiento se ha contabilizado más de una factura.";
                return false;
            }

            // Issued invoices load their additional data before showing it; other books choose the
            // exempt or the ordinary VAT dialog.
            if (lnTipo == eTipoLibroSII.Emitidas)
            {
                _DatosAdicionalesFactura._Load(this);
                llSeleccionado = this._DatosAdicionalesFactura._ShowAdicionales(tlSoloLectura, true, this.lbIncidBloqAdvert);
            }

            else
            {
                this.TipoAsiento(ref llIva_Exen);

                if (llIva_Exen)
                    llSeleccionado = this.ShowAdicionalesSIIIvaExento(tlSoloLectura);
                else
                    llSeleccionado = this.ShowAdicionalesSIIIva(tlSoloLectura);
            }
            return llSeleccionado;
        }
        /// <summary>
        /// Calls the overload with an out message type and discards that value.
        /// </summary>
        public int _EstadoSII(bool tlDejarPendiente = false)
        {
            int lnTipoMensaje = 0;
            return _EstadoSII(out lnTipoMensaje, tlDejarPendiente);
        }
    }
}
