/*
 * Moves PAGARE_P records from the source year's database to the destination one. _ObtenerDatos
 * lists records that have a company and supplier set and an empty Asiento. In a transfer to a
 * named destination, it skips those already present there by company, supplier and note.
 * _TraspasarDato copies the chosen record and then deletes it from the source. The registry key is
 * company|supplier|note, while the form opened by _NavegarDocumento is keyed by company|bank|note.
 */
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using brinoria.docscompra;
using brinoria.functions;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoContaPagarePago : TipoBaseConta, IDatos
    {
        public TipoContaPagarePago()
        {
            _clave = Config.eTipoDato.PagarePago;
            // Also the table deleted from after the copy; its lowercase form is the one case that
            // ObtenerCondicion handles.
            _TablaRegistro = "PAGARE_P";
            _lstTablas = new List<string> { "pagare_p" };
            _NavegarPantalla = false;
        }

        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            tdtDatos = new DataTable();
            string lcSql = string.Empty;
            string lcEstado = string.Empty;
            string lcEstado2 = string.Empty;
            string lcJoin = string.Empty;
            string lcCondicion = string.Empty;

            // The left join on company, supplier and note, plus a DB._DBIsnull test on
            // dest.proveedor, keeps only records with no destination match. Outside such a
            // transfer, every source record passing the WHERE clause is listed.
            if (Config._Tipo == Config.eModo.Traspaso && (!string.IsNullOrWhiteSpace(Config._oDatos._BdDestino)))
            {
                lcEstado = " , dest.proveedor as destprov ";
                lcJoin = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "PAGARE_P") + " dest " +
                        "ON c.empresa = dest.empresa and c.PROVEEDOR= dest.PROVEEDOR and c.pagare = dest.PAGARE ";
                lcEstado2 = " AND " + DB._DBIsnull("dest.proveedor") + " ";
            }



            // fecha comes from fecha_expe; banco is carried into each detail so that
            // _NavegarDocumento can open the form.
            DB.SQLExec(@" SELECT c.empresa, c.proveedor, c.pagare, c.fecha_expe as fecha , pro.nombre, c.banco, c.importe " + lcEstado + @" From " + Config.BaseDatos(Config._oDatos._BdOrigen, "PAGARE_P") + " c " +
                                @" left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "PROVEED") + @" pro ON c.proveedor = pro.codigo " + lcJoin +
                                @" WHERE c.empresa != '' and c.proveedor != '' and c.Asiento = '' " + lcEstado2, ref tdtDatos);

            // A null table leaves tLstDetalle as passed.
            if (tdtDatos != null)
            {
                // _clavedoc is company|supplier|note, the same key that _ObtenerClaveRegistro
                // returns; a null fecha goes through FUNCTIONS._NVL before conversion.
                List<IDocDetalle> lstDetalle = new List<IDocDetalle>(tdtDatos.AsEnumerable().Select(row => new DocDetalle
                {
                    _clave = _clave,
                    _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["proveedor"]) + "|" + Convert.ToString(row["pagare"]),
                    _sel = false,
                    _empresa = Convert.ToString(row["empresa"]),
                    _pagare = Convert.ToString(row["pagare"]),
                    _fecha = Convert.ToDateTime(FUNCTIONS._NVL(row["fecha"])),
                    _proveedor = Convert.ToString(row["proveedor"]),
                    _nombre = Convert.ToString(row["nombre"]),
                    _banco = Convert.ToString(row["banco"]),
                    _importe = Convert.ToDecimal(row["importe"]),
                }));
                tLstDetalle = lstDetalle;
            }
        }
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = new List<ColumnDetalle>();
            lstColumnas.Add(new ColumnDetalle("empresa"));
            lstColumnas.Add(new ColumnDetalle("pagare"));
            lstColumnas.Add(new ColumnDetalle("fecha"));
            lstColumnas.Add(new ColumnDetalle("proveedor"));
            lstColumnas.Add(new ColumnDetalle("nombre"));
            lstColumnas.Add(new ColumnDetalle("importe"));
        }
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            // The form is keyed by company, trimmed bank and note; for example, company "01", bank
            // "B1 " and note "77" give _Codigo "01|B1|77". The form is forced to show as a dialog.
            PagarePago loPagare = new PagarePago();
            loPagare._Empresa = toDetalle._empresa;
            loPagare._Banco = toDetalle._banco.Trim();
            loPagare._Pagare = toDetalle._pagare;
            loPagare._Codigo = toDetalle._empresa + "|" + toDetalle._banco.Trim() + "|" + toDetalle._pagare;
            loPagare._ForzarShowDialog = true;
            loPagare._Show();
        }
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string lcCondicion = string.Empty;
            string lcTabla = string.Empty;

            _Params loParams = new _Params();
            // The copy source is _EjerOrigen; the delete below uses _BdOrigen.
            loParams._BdOrigen = Config._oDatos._EjerOrigen;

            foreach (var item in _lstTablas)
            {
                lcCondicion = ObtenerCondicion(toDetalle, item);                

                loParams._Tabla = item;
                loParams._Condicion = lcCondicion;

                // A failed copy returns false, and the source record stays.
                if (!Functions._TraspasarDatosEjer(loParams))
                    return false;
            }
            // The same three-key condition removes the copied record from the source.
            lcCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + " WHERE " + lcCondicion);
            return true;
        }
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // A null detail gives an empty key.
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._proveedor + "|" + toDetalle._pagare;
            return "";
        }
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string lcCondicion = string.Empty;

            // Only pagare_p has a condition. Other names give an empty string, or " 1 = 0 " after
            // a message when a debugger is attached.
            if (tcTabla.ToLower().Trim() == "pagare_p")
            {
                lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) +
                    " AND proveedor  = " + DB.SQLString(toDetalle._proveedor) +
                    " AND pagare  = " + DB.SQLString(toDetalle._pagare) + " ";
            }
            if (Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
                lcCondicion = " 1 = 0 ";
            }
            return lcCondicion;
        }
    }
}
