// Written from its caller (DatosFacturaContabilizacionRegimenViajeros, whose designer configures
// the browse over the output VAT register IVAREPER and which hands it the entry shown; the
// frmSIIAdicionales dialog, whose entry it takes when none was handed): no file held it. It is the
// travellers' refund (DER) counterpart of btBrowDUASII: the list is filled on each click with the
// issued invoices that carry a DER number (IVAREPER.SIINUMDER) of the entry's customer, over the
// years, as the DUA browse fills its list with the DUA invoices of the entry's supplier.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.contabilidad;
using brinoria.db;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;

namespace brinoria.botones
{
    /// <summary>
    /// Botón de búsqueda de las facturas con documento electrónico de reembolso (DER).
    /// </summary>
    public class btBrowDERSII : btBrowser
    {
        /// <summary>
        /// Asiento para el que se busca la factura DER.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IAsientos _Asiento { get; set; }

        protected internal override void _PopulateBrowser()
        {
            if (!this.DesignMode)
            {
                this._Campo_Predet = "FACTURA";
                this._Campos = "ejercicio,factura,der,fecha,bimpo,iva";
                this._Clave = "ejercicio,factura,der,fecha,bimpo,iva";
                this._Condicion = "";
                this._DataBase = "GESTION";
                this._Tabla = "IVAREPER";
                this._Titulo = "Listado de facturas DER";
                string lcIva = Convert.ToString(EW_GLOBAL._GetVariable("wc_iva"));
                this._Titulos_Campos = "Ejercicio,Factura,DER,Fecha,Base " + lcIva + "," + lcIva;
                this._Codigo = "";
                this._DatatablePersonalizado = new DataTable();
                // The list is rebuilt on every click, from the entry as it stands then.
                this._Click_Before += new btBrowser._Click_Before_Handler(btBrowDERSII__Click_Before);
            }
        }

        private void btBrowDERSII__Click_Before(ref bool tlOk)
        {
            tlOk = this.DatatablePersonalizado();
        }

        private bool DatatablePersonalizado()
        {
            // The SII dialog of an entry hands no entry to its buttons: its own is taken.
            IAsientos loAsiento = this._Asiento ?? (this.FindForm() as frmAsientosBaseTipo)?._Asiento;
            // The customer is the account of the entry's first output VAT line with a VAT type.
            IAsientosLinea loLineaIva = loAsiento?._Lineas.FirstOrDefault(iva => iva._DatosIva != null && iva._TipoLinea == eTipoCuenta.IVARepercutido && !string.IsNullOrWhiteSpace(iva._DatosIva._TipoIva));

            // The years from four before the session's, newest first, as the DUA browse takes them.
            DataTable ldtEjercicios = new DataTable();
            DB.SQLExec(@"SELECT * FROM " + DB.SQLDatabase("COMUNES", "EJERCICI") + " WHERE [any] >= " + Convert.ToString(Convert.ToInt32(EW_GLOBAL._GetVariable("wc_any")) - 4) + " ORDER BY [any] DESC", ref ldtEjercicios, 0, false);
            string[] laEjercicios = ldtEjercicios.AsEnumerable().Select(r => Convert.ToString(r["any"]).Trim()).ToArray();

            DataTable ldtFacturas = new DataTable();
            if (loLineaIva != null)
            {
                // One row per invoice and year; the entry's own invoice is not offered.
                DB.SQLExecEjerParams(@"SELECT ivareper.numfra AS factura, MAX(ivareper.siinumder) AS der, MAX(ivareper.fecha) AS fecha," +
                    " SUM(ivareper.bimpo) AS bimpo, SUM(ivareper.iva) AS iva," +
                    " Day(MAX(ivareper.fecha)) As ___DAY_fecha, Month(MAX(ivareper.fecha)) As ___MONTH_fecha, Year(MAX(ivareper.fecha)) As ___YEAR_fecha" +
                    " FROM [multiples_ejercicios].dbo.ivareper" +
                    " WHERE ivareper.empresa = @empresa AND ivareper.cuenta = @cuenta AND ivareper.divisa = @divisa AND ivareper.siinumder <> '' AND ivareper.numfra <> @factura" +
                    " GROUP BY ivareper.numfra",
                    ref ldtFacturas, laEjercicios, new List<DB.QueryParams>
                    {
                        new DB.QueryParams("@empresa", loAsiento._Empresa, SqlDbType.VarChar),
                        new DB.QueryParams("@cuenta", loLineaIva._DatosIva._Cuenta, SqlDbType.VarChar),
                        new DB.QueryParams("@divisa", loAsiento._Divisa, SqlDbType.VarChar),
                        new DB.QueryParams("@factura", loAsiento._Factura, SqlDbType.VarChar)
                    });
            }

            if (ldtFacturas.Rows.Count == 0)
            {
                FUNCTIONS._MessageBox("No se han encontrado facturas disponibles.", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1, DialogResult.No, true);
                return false;
            }
            this._DatatablePersonalizado = ldtFacturas;
            return true;
        }
    }
}
