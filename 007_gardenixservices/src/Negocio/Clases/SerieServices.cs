/*
 * Manages the serial numbers linked to service documents. It builds SQL for the SERSER table, the
 * series history and the purchase records, and runs it through DB.SQLExec. Most public methods ask
 * a protected ObtenerQuery_* builder for the SQL, return false if it comes back blank, and
 * otherwise return the result of executing it. Several methods first store the line they receive
 * in the shared _oDocLin, so the later builders and TengoLineaySerie work on that line.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using brinoria.serie;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.db;
using brinoria.formul;
using brinoria.interficies;

namespace gardenix.services.Negocio.Clases
{
    public partial class SerieServices : Serie
    {
        public string cliente= "";
        public SerieServices()
        {
            _Init("", null);
        }

        public SerieServices(string tcSerie, IDocumentLinea toDocumentoLinea = null)
            : base(tcSerie, toDocumentoLinea)
        {
            _Init(tcSerie, toDocumentoLinea);
        }

        public virtual bool _Service_Serie(IDocumentLinea toLinea = null)
        {
            // A blank query means nothing applies, so the method returns false without touching
            // the database.
            string lcQuery = ObtenerQuery_Service_Serie(toLinea);
            if (string.IsNullOrWhiteSpace(lcQuery)) { return false; }
            return (DB.SQLExec(lcQuery));
        }

        protected virtual string ObtenerQuery_Service_Serie(IDocumentLinea toLinea = null)
        {
            string lcQuery = "";
            if (toLinea != null)
            {
                // A null argument keeps whatever line was stored before, so the query uses the
                // previous line.
                _oDocLin = toLinea;
            }

            // If this check fails, nothing is built, the query stays empty and _Service_Serie
            // returns false.
            if (TengoLineaySerie())
            {
                string mensaje = "Esta serie / montaje ya aparece en el documento como servicio y como abono.";
                DataTable dt_venser = new DataTable();
                // Reads the rows for this document, assembly flag and series across all lines. The
                // insert is built only if the read succeeds and finds fewer than two rows: 0 or 1
                // rows gives an insert, 2 rows gives the message. A toLinea that is null, or that
                // does not implement IDocumentoLineaExtensiones, becomes null after the cast, so
                // the read returns false and the message appears.
                if (_ConsultarVenser(toLinea as IDocumentoLineaExtensiones, ref dt_venser, false, _Serie) && dt_venser.Rows.Count < 2)
                {
                    lcQuery += ObtenerQueryVenser(eOperacionesVenser.Insertar);
                }
                else
                {
                    // After the message the query stays empty, so the caller returns false and
                    // nothing is written.
                    FormBase fb = new FormBase();
                    fb._MessageBox(mensaje, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, DialogResult.None);
                }
            }

            return lcQuery;
        }

        public virtual bool _ServiceCabecera_Serie()
        {
            string lcQuery = ObtenerQuery_ServiceCabecera_Serie();
            if (string.IsNullOrWhiteSpace(lcQuery)) { return false; }
            return (DB.SQLExec(lcQuery));
        }

        public bool _ServiceCabecera_Serie(string tcEmpresa, string tcNumero, string tcLetra)
        {
            string lcQuery = ObtenerQuery_ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
            if (string.IsNullOrWhiteSpace(lcQuery)) { return false; }
            return (DB.SQLExec(lcQuery));
        }

        protected string ObtenerQuery_ServiceCabecera_Serie(string tcEmpresa = "", string tcNumero = "", string tcLetra = "")
        {
            string lcQuery = "";

            // The history key joins the number and the letter, so "123" and "A" give "123A". With
            // the default arguments the key is empty. The amount is always zero.
            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.SERVICE_cabecera_Alta, tcEmpresa, tcNumero + tcLetra, Decimal.Zero);

            return lcQuery;
        }

        public bool _Cancelar_Service_Serie(IDocumentLinea toLinea = null)
        {
            string lcQuery = ObtenerQuery_Cancelar_Service_Serie(toLinea);
            if (string.IsNullOrWhiteSpace(lcQuery)) { return false; }
            return (DB.SQLExec(lcQuery));
        }

        protected virtual string ObtenerQuery_Cancelar_Service_Serie(IDocumentLinea toLinea = null)
        {

            string lcQuery = "";
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }
            if (TengoLineaySerie())
            {
                string lcSql = "";

                // The delete is built only when the same line-and-series check used for inserts
                // passes.
                lcSql += ObtenerQueryVenser(eOperacionesVenser.Borrar);

                lcQuery += lcSql;
            }

            return lcQuery;
        }

        public virtual bool _Cancelar_ServiceCabecera_Serie()
        {
            string lcQuery = ObtenerQuery_Cancelar_ServiceCabecera_Serie();
            if (string.IsNullOrWhiteSpace(lcQuery)) { return false; }
            return (DB.SQLExec(lcQuery));
        }

        public bool _Cancelar_ServiceCabecera_Serie(string tcEmpresa, string tcNumero, string tcLetra)
        {
            string lcQuery = ObtenerQuery_Cancelar_ServiceCabecera_Serie(tcEmpresa, tcNumero, tcLetra);
            if (string.IsNullOrWhiteSpace(lcQuery)) { return false; }
            return (DB.SQLExec(lcQuery));
        }

        protected virtual string ObtenerQuery_Cancelar_ServiceCabecera_Serie(string tcEmpresa = "", string tcNumero = "", string tcLetra = "")
        {
            string lcQuery = "";

            // Uses the same number-plus-letter key and zero amount as the matching alta, with the
            // baja operation instead.
            lcQuery += ObtenerQueryHisserie(eOperacionesHisserie.SERVICE_cabecera_Baja, tcEmpresa, tcNumero + tcLetra, Decimal.Zero);

            return lcQuery;
        }

        protected virtual bool _ActualizarPosicionTabla_Serser(string tcNumero, IDocumentLinea toLinea = null)
        {
            string lcQuery = String.Empty;
            bool lbReturn = true;
            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // A missing line or series only sets the result to false. Because of the && below,
            // SQLExec is then never called, even though the update query is still built.
            if (_oDocLin == null || string.IsNullOrWhiteSpace(_Serie))
            {
                lbReturn = false;
            }

            lcQuery += ObtenerQueryVenser(eOperacionesVenser.Actualizar, tcNumero);
            lbReturn = lbReturn && DB.SQLExec(lcQuery);

            return lbReturn;
        }

        public override bool _ConsultarVenser(string tcEmpresa, string tcNumero, string tcLetra, int tnLinea, ref System.Data.DataTable toVenser)
        {
            string lcQuery = string.Empty;
            // The LEFT JOIN keeps SERSER rows that have no purchase record, leaving COSTE null for
            // them. The join compares series case- and accent-sensitively. This overload filters
            // on tnLinea exactly as given.
            lcQuery = "SELECT "
                + "SERSER.EMPRESA, SERSER.ALBARAN, SERSER.ARTICULO, SERSER.LINEA, SERSER.SERIE, SERSER.NUMERO, SERSER.MODELO, SERSER.LETRA, SERSER.UBICA, SERSER.LOTE, SERSER.FECHALOG, COMPRAS.COSTE "
                + "FROM " + DB.SQLDatabase("SERVICES", "SERSER") + " "
                + "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON SERSER.SERIE = COMPRAS.SERIE COLLATE Modern_Spanish_CS_AS "
                + "WHERE SERSER.EMPRESA = " + DB.SQLString(tcEmpresa) + " "
                + "AND SERSER.ALBARAN  = " + DB.SQLString(tcNumero) + " "
                + "AND SERSER.LETRA   = " + DB.SQLString(tcLetra) + " "
                + "AND SERSER.LINEA   = " + DB.SQLString(tnLinea) + " ";

            return DB.SQLExec(lcQuery, ref toVenser);
        }

        public override bool _Actualizar_Numero_Linia(IDocumentLinea toDocVentaLin, int tnNewLinia)
        {
            // Finds the old row by the absolute value of _LineaReal, so a line of -3 matches LINEA
            // 3, then sets LINEA to tnNewLinia.
            return (DB.SQLExec(" Update " + DB.SQLDatabase("SERVICES", "SERSER") +
                " Set LINEA = " + DB.SQLString(tnNewLinia) +
                " WHERE EMPRESA = " + DB.SQLString(toDocVentaLin._Empresa) +
                " AND ALBARAN = " + DB.SQLString(toDocVentaLin._Numero) +
                " AND LETRA = " + DB.SQLString(toDocVentaLin._Letra) +
                " AND LINEA = " + DB.SQLString(Math.Abs(toDocVentaLin._LineaReal))));
        }

        public override bool _ConsultarVenser(IDocumentoLineaExtensiones toLinea, ref System.Data.DataTable toVenser, bool tlFiltrarLineas = true, string tcSerie = "")
        {

            string lcQuery = string.Empty;
            bool lbReturn = false;

            // A null line returns false without running a query, and toVenser is left untouched.
            if (toLinea == null)
            {
                return lbReturn;
            }

            // The article's assembly flag is used when an article with a non-blank code is
            // present; otherwise the object's own _Modelo decides.
            Boolean lbEsMontaje = toLinea._oArticulo != null && !string.IsNullOrWhiteSpace(toLinea._oArticulo._Codigo)
                ? toLinea._oArticulo._EsMontaje
                : _Modelo;

            lcQuery = "SELECT "
                + "SERSER.EMPRESA, SERSER.ALBARAN, SERSER.ARTICULO, SERSER.LINEA, SERSER.SERIE, SERSER.NUMERO, SERSER.MODELO, SERSER.LETRA, SERSER.UBICA, SERSER.LOTE, SERSER.FECHALOG, COMPRAS.COSTE "
                + "FROM " + DB.SQLDatabase("SERVICES", "SERSER") + " "
                + "LEFT JOIN " + DB.SQLDatabase("COMUNES", "COMPRAS") + " COMPRAS ON SERSER.SERIE = COMPRAS.SERIE COLLATE Modern_Spanish_CS_AS "
                + "WHERE SERSER.EMPRESA = " + DB.SQLString(toLinea._Empresa) + " "
                + "AND SERSER.ALBARAN  = " + DB.SQLString(toLinea._Numero) + " "
                + "AND SERSER.LETRA   = " + DB.SQLString(toLinea._Letra) + " "
                + "AND SERSER.MODELO = " + (lbEsMontaje ? DB.SQLTrue() : DB.SQLFalse()) + " ";
            // Passing false returns the rows of every line in the document, as the duplicate check
            // in ObtenerQuery_Service_Serie does.
            if (tlFiltrarLineas)
            {
                lcQuery += "AND SERSER.LINEA   = " + DB.SQLString(Math.Abs(toLinea._LineaReal)) + " ";
            }
            // A blank series adds no series filter, so all series that match the other conditions
            // are returned.
            if (!string.IsNullOrWhiteSpace(tcSerie))
            {
                lcQuery += "AND SERSER.SERIE   = " + DB.SQLString(tcSerie) + " ";
            }
            lbReturn = (DB.SQLExec(lcQuery, ref toVenser));
            return lbReturn;
        }

        public bool _Traspasar_Serie_AEmpresa(string toEmpresa, string toNumero, IDocumentoLineaExtensiones toLinea = null)
        {
            string lcQuery = string.Empty;

            if (toLinea != null)
            {
                _oDocLin = toLinea;
            }

            // Moves the purchase record for the current _Serie to the target company and number.
            // _Serie comes from the object's state, so an earlier call must have set it.
            lcQuery += ObtenerQueryCompras(eOperacionesCompras.Cambiar_Documento, _Serie, toEmpresa, toNumero);

            return DB.SQLExec(lcQuery);
        }
    }



}
