/*
 * Moves PAGARE_C records from the source year's database to the destination one. _ObtenerDatos
 * lists records that have a company and client set, no entry and no remittance, filtered by the
 * state of f_ingreso. When the transfer has a named destination, it also skips records already
 * present there. _TraspasarDato copies the chosen record and then deletes it from the source.
 * Records are identified throughout by company, client and note number.
 */
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.cliente;
using brinoria.db;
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
    public class TipoContaPagareCobro : TipoBaseConta, IDatos
    {
        public TipoContaPagareCobro()
        {
            // Also the table deleted from after the copy; ObtenerCondicion matches it against
            // "pagare_c" after lowercasing it.
            _TablaRegistro = "PAGARE_C";
            _clave = Config.eTipoDato.PagareCobro;
            _lstTablas = new List<string> { "pagare_c" };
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

            if (Config._Tipo == Config.eModo.Traspaso && (!string.IsNullOrWhiteSpace(Config._oDatos._BdDestino)))
            {
                lcCondicion = "AND c.empresa + c.cliente + c.pagare NOT IN (SELECT empresa + cliente + pagare " +
                        "FROM " + Config.BaseDatos(Config._oDatos._BdDestino, "PAGARE_C") + ") ";
            }

            // In a transfer to a named destination, the left join on company, client and note plus
            // a DB._DBIsnull test on dest.cliente keeps only notes with no matching destination
            // record.
            if (Config._Tipo == Config.eModo.Traspaso && (!string.IsNullOrWhiteSpace(Config._oDatos._BdDestino)))
            {
                lcEstado = " , dest.cliente as destclie ";
                lcJoin = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "PAGARE_C") + " dest " +
                        "ON c.empresa = dest.empresa and c.cliente = dest.cliente and c.pagare = dest.pagare ";
                lcEstado2 = " AND " + DB._DBIsnull("dest.cliente") + " ";
            }


            // fecha comes from f_recep. The WHERE clause keeps rows with company and client set,
            // an empty asiento and remesa 0, and an f_ingreso that is null or empty, or that is
            // set with either Asiefedesc filled or asiento empty.
            DB.SQLExec(@" SELECT c.empresa, c.cliente, c.pagare, c.f_recep as fecha , cli.nombre, c.importe " + lcEstado + @" From " + Config.BaseDatos(Config._oDatos._BdOrigen, "PAGARE_C") + " c " +
                                @" left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CLIENTES") + @" cli ON c.cliente = cli.codigo " + lcJoin +
                                @" WHERE  c.empresa != '' and c.cliente != '' and c.asiento = '' and c.remesa = 0 and " +
                                @"        (" + DB._DBIsnull("c.f_ingreso") + " or c.f_ingreso = ''  or ( c.f_ingreso != '' and c.Asiefedesc != '') or " +
                                @"        (c.f_ingreso != '' and c.asiento = ''))" + lcEstado2, ref tdtDatos);

            // A null table leaves tLstDetalle as passed; a null fecha goes through FUNCTIONS._NVL
            // before Convert.ToDateTime.
            if (tdtDatos != null)
            {
                // _clavedoc is company|client|note, the same key that _ObtenerClaveRegistro
                // returns.
                List<IDocDetalle> lstDetalle = new List<IDocDetalle>(tdtDatos.AsEnumerable().Select(row => new DocDetalle
                {
                    _clave = _clave,
                    _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["cliente"]) + "|" + Convert.ToString(row["pagare"]),
                    _sel = false,
                    _empresa = Convert.ToString(row["empresa"]),
                    _pagare = Convert.ToString(row["pagare"]),
                    _fecha = Convert.ToDateTime(FUNCTIONS._NVL(row["fecha"])),
                    _cliente = Convert.ToString(row["cliente"]),
                    _nombre = Convert.ToString(row["nombre"]),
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
            lstColumnas.Add(new ColumnDetalle("cliente"));
            lstColumnas.Add(new ColumnDetalle("nombre"));
            lstColumnas.Add(new ColumnDetalle("importe"));
        }
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            // Opens the note's own form, keyed by its company, note and client.
            new brinoria.contabilidad.PagareCobro { _Empresa = toDetalle._empresa, _Pagare = toDetalle._pagare, _Cliente = toDetalle._cliente }._Show();
        }
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string lcCondicion = string.Empty;
            string lcTabla = string.Empty;

            _Params loParams = new _Params();
            // The copy source is _EjerOrigen, while the listing query and the delete use
            // _BdOrigen.
            loParams._BdOrigen = Config._oDatos._EjerOrigen;

            foreach (var item in _lstTablas)
            {
                lcCondicion = ObtenerCondicion(toDetalle, item);
                loParams._Tabla = item;
                loParams._Condicion = lcCondicion;

                // Any failed copy returns false before the source delete, so the source record
                // stays.
                if (!Functions._TraspasarDatosEjer(loParams))
                    return false;
            }

            // _TablaRegistro "PAGARE_C" lowercases to "pagare_c", so the delete uses the same
            // three-key condition as the copy.
            lcCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, _TablaRegistro) + " WHERE " + lcCondicion);
            return true;
        }
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            // A null detail gives an empty key.
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._cliente + "|" + toDetalle._pagare;
            return "";
        }
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string lcCondicion = string.Empty;

            // Only pagare_c has a condition. Any other name yields an empty string, or " 1 = 0 "
            // after a message when a debugger is attached.
            if (tcTabla.ToLower().Trim() == "pagare_c")
            {
                lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) +
                    " AND cliente  = " + DB.SQLString(toDetalle._cliente) +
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
