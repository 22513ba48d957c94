/*
 * Lists, opens and moves purchase invoices into the target year, reusing the delivery-note base
 * for loading and for moving lines. _ObtenerDatos loads the base rows and then groups them by
 * invoice. _TraspasarDato sends every loaded line that shares the invoice's company, supplier and
 * invoice number through the base. Only if all of those succeed does it copy the c_factucom header
 * rows, using the WHERE clause built by ObtenerCondicion. The inherited _listDetalle must already
 * hold the loaded lines, or the per-invoice search finds nothing.
 */
using Config = CallaBex.S50.NuevoEjercicio.Config;
using DE2A = CallaBex.S50.NuevoEjercicio.Clases;
using brinoria.listados.Clases;
using System.Collections.Generic;
using CallaBex.S50.NuevoEjercicio.Interficies;
using System.Data;
using Functions = CallaBex.S50.NuevoEjercicio.Clases.Functions;
using System.Linq;
using brinoria.db;

using DB = brinoria.db.DB;
using System;
using static brinoria.db.DB;
using static CallaBex.S50.NuevoEjercicio.Config;


//.............................................

//           Compras - Facturas

//.............................................

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoComprasFactura : TipoComprasAlbaran, IDatos
    {

        #region Variables

        /// <summary>
        /// Header tables copied after the invoice lines. Each name gets its WHERE clause from
        /// ObtenerCondicion, so a table added here needs a matching case there.
        /// </summary>
        List<string> _lstTablasTipos = new List<string>();

        #endregion

        #region Constructor

        /// <summary>
        /// Overrides the inherited settings so the shared delivery-note machinery targets purchase
        /// invoices, with the invoiceable filter switched off.
        /// </summary>
        public TipoComprasFactura()
        {
            _pantalla = Listados.Pantalla.FactuCom;
            _clave = eTipoDato.FacturaCompra;
            _tipoDoc = eTipoDoc.Factura;
            _TablaRegistro = "C_FACTUCOM";
            _FiltroFacturable = false;
            _lstTablasTipos = new List<string> { "c_factucom" };
        }

        #endregion

        #region Getters/Setters

        #endregion

        #region Métodos
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // Obtenemos los datos
            base._ObtenerDatos(ref tdtDatos, ref tLstDetalle);

            // Grouping runs only when the base returned a table; a null table leaves tLstDetalle
            // as the base set it.
            if (tdtDatos != null)
            {
                // Agrupar el dataTable
                _AgruparFactura(tdtDatos, ref tLstDetalle);
            }
        }

        public override void _ColumnasGrid(ref List<ColumnDetalle> tlstColumnas)
        {
            // Builds a new column list on each call and stores it in the shared _lstColumnas as
            // well as handing it back.
            _lstColumnas = new List<ColumnDetalle>();
            _lstColumnas.Add(new ColumnDetalle("empresa"));
            _lstColumnas.Add(new ColumnDetalle("factura"));
            _lstColumnas.Add(new ColumnDetalle("fecha"));
            _lstColumnas.Add(new ColumnDetalle("proveedor"));
            _lstColumnas.Add(new ColumnDetalle("nombre"));
            _lstColumnas.Add(new ColumnDetalle("divisa"));
            _lstColumnas.Add(new ColumnDetalle("importe"));
            _lstColumnas.Add(new ColumnDetalle("enuso"));

            tlstColumnas = _lstColumnas;
        }

        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            string empresa;
            string factura;
            string proveedor;

            empresa = toDetalle._empresa;
            factura = toDetalle._factura;
            proveedor = toDetalle._proveedor;

            // Navigation needs both company and invoice; the supplier is passed along even when
            // blank.
            if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(factura))
                Config._NavegarDocumentoEjer(_pantalla, new List<string> { empresa, factura, proveedor });
        }

        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            string toRegistro = "";
            if (toDetalle != null)
            {
                // Key order is company|supplier|invoice, for example "01|P7|F12"; a null detail
                // yields an empty string.
                toRegistro = toDetalle._empresa + "|" + toDetalle._proveedor + "|" + toDetalle._factura;
            }
            return toRegistro;
        }

        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            bool Valor = true;
            // Collects every loaded line with the same company, supplier and invoice number, so
            // selecting one row moves the whole invoice.
            List<IDocDetalle> lstFacturasTraspasar = _listDetalle.Where(doc => doc._empresa == toDetalle._empresa &&
                                                   doc._proveedor == toDetalle._proveedor && doc._factura == toDetalle._factura).ToList();

            foreach (IDocDetalle toFac in lstFacturasTraspasar)
            {
                // The base call comes first, so it runs for every line even after an earlier
                // failure. Valor ends true only if all of them succeeded. If no line matches,
                // Valor stays true and the header is still copied.
                Valor = base._TraspasarDato(toFac) && Valor;
            }

            if (Valor)
            {
                string lcCondicion = string.Empty;

                _Params tRegistro = new _Params();
                tRegistro._BdOrigen = _oDatos._EjerOrigen;

                foreach (string lcTabla in _lstTablasTipos)
                {
                    lcCondicion = ObtenerCondicion(toDetalle, lcTabla);

                    tRegistro._Tabla = lcTabla;
                    tRegistro._Condicion = lcCondicion;

                    // Stops at the first failed table; tables already copied are not undone here.
                    if (!Functions._TraspasarDatosEjer(tRegistro))
                        return false;
                }
            }

            return Valor;
        }

        public override bool _CargarDatosTraspaso()
        {
            DataTable tdtDatos = new DataTable();
            List<IDocDetalle> tLstDetalle = null;
            // Runs the base loading with a throwaway table and a null list and ignores both
            // results; the method always returns true.
            base._ObtenerDatos(ref tdtDatos, ref tLstDetalle);

            return true;
        }


        //---------------------------------------------------------------------

        #region métodos privados


        /// <summary>
        /// Condición del registro a traspasar , lo cual significa que condicicón se aplica en el select 
        /// y cual se aplica en el update de la tabla origen
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string lcCondicion = string.Empty;

            switch (tcTabla.ToLower().Trim())
            {
                case "c_factucom":
                    // The number is trimmed on the SQL side because stored numbers may carry
                    // padding; the value compared is _factura, not _documento.
                    lcCondicion = " empresa = " + SQLString(toDetalle._empresa) + " AND rtrim(ltrim(numero))  = " + SQLString(toDetalle._factura) + " and proveedor = " + SQLString(toDetalle._proveedor) + " ";
                    break;
            }


            // Only with a debugger attached is a missing condition reported and replaced by 1 = 0,
            // which matches no rows. Otherwise the empty condition is returned unchanged.
            if (System.Diagnostics.Debugger.IsAttached && (string.IsNullOrWhiteSpace(lcCondicion))) // Volver a comprobar el filtro
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
                lcCondicion = " 1 = 0 ";
            }

            return lcCondicion;
        }

        #endregion
        #endregion
    }
}
