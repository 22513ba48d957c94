/*
 * Lists the receivable remittances in the origin database that are not yet posted, for a grid of
 * candidates, and moves a selected one into the destination exercise. _ObtenerDatos builds the
 * candidate rows and turns them into DocDetalle items keyed as "empresa|numero". Each row's amount
 * comes either from the remittance's PREVI_CL entries or from its receivable notes. _TraspasarDato
 * copies the REMESA header, then moves the notes whose remesa column points at it, and finally
 * deletes the header from the origin. Config._oDatos supplies the origin and destination databases
 * and the origin exercise, and Config._Tipo decides whether rows already in the destination are
 * left out.
 */
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using brinoria.listados.Clases;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using brinoria.contabilidad;
using static CallaBex.S50.NuevoEjercicio.Config;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoContaRemesaCobro : TipoBaseConta, IDatos
    {
        /// <summary>
        /// Sets the base-class fields. REMESA is the header that _TraspasarDato deletes last, and
        /// _lstTablas holds only "remesa", the one name ObtenerCondicion builds a filter for. Both
        /// navigation flags are on.
        /// </summary>
        public TipoContaRemesaCobro() : base()
        {
            _pantalla = Listados.Pantalla.RemesaCobro;
            _TablaRegistro = "REMESA";
            _clave = eTipoDato.RemesaCobro;
            _lstTablas = new List<string> { "remesa" };
            _NavegarPantalla = true;
            _NavegarPantallaEjerAnt = true;
        }

        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            tdtDatos = new DataTable();
            var lcCampoAsientoDestino = string.Empty;
            var lcJoinDestino = string.Empty;
            var lcWhereDestino = string.Empty;
            var lcWhereDestinoPagare = string.Empty;

            // Only a transfer run with a destination database adds the destination fragments.
            // Otherwise all four stay empty, and every unposted remittance and note in the origin
            // is listed.
            if (Config._Tipo == eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                // The destination number is appended to both the select list and the GROUP BY,
                // because a selected column that is not aggregated must be grouped.
                lcCampoAsientoDestino = " , dest.numero ";
                // A left join on empresa and numero, followed by the null test below, keeps only
                // remittances that have no row with the same key in the destination REMESA.
                lcJoinDestino = " left join " + BaseDatos(Config._oDatos._BdDestino, "REMESA") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero ";
                //se cogen solo remesas que no estan en el destino
                lcWhereDestino = " AND " + DB._DBIsnull("dest.numero") + " ";
                // Drops notes whose concatenated empresa, cliente and pagare already exist in the
                // destination PAGARE_C. The fragment sits inside the PREVI_CL branch of the note
                // filter, so it does not apply to notes picked up through their remesa column.
                lcWhereDestinoPagare = " And c.Empresa + c.Cliente + c.Pagare Not In (Select Empresa + Cliente + Pagare from " + BaseDatos(Config._oDatos._BdDestino, "PAGARE_C") + ")  ";
            }

            DataTable dtRemesas = new DataTable();
            // Gives one row per remittance that has an empresa, a number and a date and is not
            // marked ASENTADA = 'S'. importe is the PREVI_CL sum, or 0 when nothing matches. enuso
            // is true when EN_USO holds a 'REMESA' key of origin exercise + empresa + '|' +
            // trimmed number; for example, exercise E, empresa 01 and number 7 give "E01|7".
            DB.SQLExec(" SELECT c.empresa, c.numero, max(c.fecha) as fecha, max(c.tiporemesa) as tiporemesa,  max(c.banco) as banco, max(b.nombre) as nombrebanco, " +
            DB.SQLIif("sum(a.importe) is null", "0", "sum(a.importe)") + " as importe, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " + lcCampoAsientoDestino +
            " From " + BaseDatos(Config._oDatos._BdOrigen, "REMESA") + " c " +
            " Left join " + BaseDatos(DB.DbComunes, "PREVI_CL") + " a On a.Empresa = c.Empresa And a.Remesa = c.Numero " +
            " Left join " + BaseDatos(Config._oDatos._BdOrigen, "BANCOS") + " b On b.codigo = c.banco " +
            " Left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'REMESA' AND '" + Config._oDatos._EjerOrigen + "'+ c.EMPRESA + '|' +" + DB.SQLAlltrim("CONVERT(NVARCHAR(MAX), c.NUMERO)") + "" +
            " = uso.CLAVE " +
            lcJoinDestino +
            " WHERE c.empresa != '' and c.numero !='' and C.ASENTADA != 'S' and not " + DB._DBIsnull("c.fecha") + " " + lcWhereDestino + " " +
            " group by c.empresa, c.numero, c.fecha " + lcCampoAsientoDestino, ref dtRemesas);

            // Reads notes that have an empty asiento and either have a PREVI_CL entry with a
            // nonzero remesa or point at an existing REMESA row. Each note's importe is its own
            // PREVI_CL sum, or 0 when it has none.
            DataTable dtPagarescobro = new DataTable();

            //en cualquiera caso siempre dejamos a parte los pagars de cobro, que tienen remesa en pagares de cobro o por estar asignados en previ_cl, cogemos toda la cabecera
            DB.SQLExec(" SELECT c.empresa, c.cliente, c.pagare, c.remesa, " +
             DB.SQLIif("sum(a.importe) is null", "0", "sum(a.importe)") + " as importe " +
            " From " + BaseDatos(Config._oDatos._BdOrigen, "PAGARE_C") + " c " +
             " Left join " + BaseDatos(DB.DbComunes, "PREVI_CL") + " a On a.Empresa = c.Empresa And a.Cliente = c.Cliente And a.Pagare = c.Pagare " +
            " WHERE c.empresa != '' and c.pagare != '' and C.ASiento = '' and ((a.remesa != 0 " + lcWhereDestinoPagare + "" +
            " )       or (c.Empresa + c.Remesa In (Select Empresa + Numero from " + BaseDatos(Config._oDatos._BdOrigen, "REMESA") + ")))" +
            " group by c.empresa, c.cliente, c.pagare, c.remesa", ref dtPagarescobro);

            // With no such notes, the remittance rows are used as they are, so the bank column
            // holds only the code. Otherwise the rows are left-joined to the notes on empresa,
            // with number matching the note's remesa.
            if (dtPagarescobro != null && dtPagarescobro.Rows.Count > 0)
            {
                //los importes de las remesas son o de los pagares o de previ_cl, por eso cogemos los importes de previ_cl o pagares_c como importe de la remesa en caso de venir de estos 2 ficheros
                var lstRemesas = dtRemesas.AsEnumerable().GroupJoin(dtPagarescobro.AsEnumerable(),
                                          a => new { empresa = a.Field<string>("empresa"), numero = a.Field<int>("numero") },
                                          b => new { empresa = b.Field<string>("empresa"), numero = b.Field<int>("remesa") },
                                          (a, leftJoin) => new { a, leftJoin })
                                   .SelectMany(a => a.leftJoin.DefaultIfEmpty(),
                                               (a, c) => new
                                               {
                                                   empresa = a.a.Field<string>("empresa"),
                                                   numero = a.a.Field<int>("numero"),
                                                   fecha = a.a.Field<DateTime>("fecha"),
                                                   tiporemesa = a.a.Field<int>("tiporemesa"), 
                                                   banco = a.a.Field<string>("banco") + " " + a.a.Field<string>("nombrebanco"),
                                                   importe = c != null ? c.Field<decimal>("importe") : a.a.Field<decimal>("importe"),
                                                   enuso = a.a.Field<bool>("enuso")
                                               });



                // A remittance yields one row per matching note, each carrying that note's
                // importe, or a single row with its own PREVI_CL total when no note matches. The
                // bank here is the code, a space and the name.
                tdtDatos = lstRemesas.__CopyToDataTable();
            }
            else
            {
                tdtDatos = dtRemesas;
            }


            // A null table leaves tLstDetalle as the caller passed it.
            if (tdtDatos != null)
            {
                // Each row becomes an unselected DocDetalle whose _clavedoc is "empresa|numero",
                // the same shape _ObtenerClaveRegistro returns. A null bank becomes "", a null
                // amount becomes 0, and tiporemesa is turned into a name by ObtenerTipoSepa.
                List<IDocDetalle> lstClientes = new List<IDocDetalle>((from DataRow row in tdtDatos.AsEnumerable()
                                                                       select new DocDetalle
                                                                       {
                                                                           _clave = this._clave,
                                                                           _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["numero"]),
                                                                           _sel = false,
                                                                           _empresa = Convert.ToString(row["empresa"]),
                                                                           _documento = Convert.ToString(row["numero"]),
                                                                           _fecha = Convert.ToDateTime(row["fecha"]),
                                                                           _tiposepa = ObtenerTipoSepa(Convert.ToInt32(row["tiporemesa"])),
                                                                           _banco = DBNull.Value.Equals(row["banco"]) ? "" : Convert.ToString(row["banco"]),
                                                                           _importe = DBNull.Value.Equals(row["importe"]) ? 0m : Convert.ToDecimal(row["importe"]),
                                                                           _enuso = Convert.ToBoolean(row["enuso"])
                                                                       })).ToList();
                tLstDetalle = lstClientes;
            }
        }

        /// <summary>
        /// Names the seven DocDetalle properties shown as grid columns, in display order.
        /// </summary>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = new List<ColumnDetalle>();
            lstColumnas.Add(new ColumnDetalle("empresa"));
            lstColumnas.Add(new ColumnDetalle("documento"));
            lstColumnas.Add(new ColumnDetalle("fecha"));
            lstColumnas.Add(new ColumnDetalle("tiposepa"));
            lstColumnas.Add(new ColumnDetalle("banco"));
            lstColumnas.Add(new ColumnDetalle("importe"));
            lstColumnas.Add(new ColumnDetalle("enuso"));
        }

        /// <summary>
        /// Opens the remittance screen for this empresa and number, with an empty string as the
        /// third argument. Nothing happens if either value is blank.
        /// </summary>
        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            var empresa = toDetalle._empresa;
            var numero = toDetalle._documento;

            if (!string.IsNullOrWhiteSpace(empresa) && !string.IsNullOrWhiteSpace(numero))
            {
                Config._NavegarDocumentoEjer(_pantalla, new List<string> { empresa, numero, "" });
            }
        }

    
        /// <summary>
        /// Copies each table in _lstTablas in turn, and a copy failure returns false before
        /// anything is deleted. After a successful copy the notes are moved and the origin header
        /// deleted; neither step affects the true that is returned.
        /// </summary>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            var lcCondicion = string.Empty;
            var toParams = new _Params();
            // The origin field of the parameters is filled from the origin exercise. The same
            // _Params object is then passed to TraspasarPagares, which overwrites its table and
            // condition for each note.
            toParams._BdOrigen = Config._oDatos._EjerOrigen;
            foreach (var tcTabla in _lstTablas)
            {
                lcCondicion = this.ObtenerCondicion(toDetalle, tcTabla);
                toParams._Tabla = tcTabla;
                toParams._Condicion = lcCondicion;
                if (!Functions._TraspasarDatosEjer(toParams))
                {
                    return false;
                }
            }

            //pagares
            TraspasarPagares(toDetalle, toParams);

            //borramos la cabecera
            lcCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            // Runs only after the header copy succeeded, so a remittance is never removed from the
            // origin without first being copied.
            Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, this._TablaRegistro) + " WHERE " + lcCondicion);

            return true;
        }
       
        /// <summary>
        /// Returns "empresa|documento", matching the _clavedoc built in _ObtenerDatos, or "" for a
        /// null detail.
        /// </summary>
        public override string _ObtenerClaveRegistro(IDocDetalle toDetalle)
        {
            if (toDetalle != null)
            {
                return toDetalle._empresa + "|" + toDetalle._documento;
            }
            else
            {
                return "";
            }
        }
        #region privados

        /// <summary>
        /// Only the table name "remesa", compared after lower-casing and trimming, gets a filter on
        /// empresa and numero. Any other name yields an empty string.
        /// </summary>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string lcCondicion = string.Empty;

            if (tcTabla.ToLower().Trim() == "remesa")
            {
                lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero  = " + DB.SQLString(toDetalle._documento) + " ";
            }

            // With a debugger attached, a missing filter is reported and replaced by " 1 = 0 ",
            // which matches no row. Without a debugger the empty string is returned.
            if (Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lcCondicion = " 1 = 0 ";
            }

            return lcCondicion;
        }



        /// <summary>
        /// Moves every note whose remesa column equals this remittance number, deleting each from
        /// the source right after its copy only when the copy succeeded; always returns true.
        /// </summary>
        private bool TraspasarPagares(IDocDetalle toDetalle, _Params toParams)
        {
            DataTable dtPagares = new DataTable();
            string lcCondicion = string.Empty;

            //Pagar o PagareBanco en un campo papel por empresa
            DB.SQLExec(" SELECT empresa, cliente, pagare  From " + BaseDatos(Config._oDatos._BdOrigen, "PAGARE_C") + "  WHERE empresa = " + DB.SQLString(toDetalle._empresa) +
            " and remesa = " + DB.SQLString(toDetalle._documento), ref dtPagares);

            // No notes carrying this remittance number means there is nothing to move.
            if (dtPagares == null || dtPagares.Rows.Count == 0)
            { return true; };

            // Each note is handled separately by its empresa, cliente and pagare key, so one
            // failed copy does not stop the remaining notes.
            foreach (DataRow row in dtPagares.Rows)
            {
                lcCondicion = " empresa = " + DB.SQLString(Convert.ToString(row["empresa"])) +
                    " and cliente = " + DB.SQLString(Convert.ToString(row["cliente"])) +
                    " and pagare = " + DB.SQLString(Convert.ToString(row["pagare"])) + " ";

                toParams._Tabla = "PAGARE_C";
                toParams._Condicion = lcCondicion;
                if (Functions._TraspasarDatosEjer(toParams))
                {
                    //Borramos los pagare ya traspasados
                    Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, "PAGARE_C") + " WHERE " + lcCondicion);
                }

            }
            return true;
        }



        /// <summary>
        /// 0 maps to "Ninguno". Any other value returns the name of the TipoEsquemaRemesaSepa
        /// member with that value, or null when the enum defines none.
        /// </summary>
        private string ObtenerTipoSepa(int tnTipoSepa)
        {
            if (tnTipoSepa == 0) 
            {
                return "Ninguno";
            }

            var nom = Enum.GetName(typeof(TipoEsquemaRemesaSepa), tnTipoSepa);

            return nom;
        }
        /// <summary>
        /// Builds, from one row, the same DocDetalle as the projection in _ObtenerDatos. The row
        /// needs empresa, numero, fecha, tiporemesa, banco, importe and enuso columns.
        /// </summary>
        private DocDetalle CrearDetalle(DataRow row)
        {
            return new DocDetalle
            {
                _clave = this._clave,
                _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["numero"]),
                _sel = false,
                _empresa = Convert.ToString(row["empresa"]),
                _documento = Convert.ToString(row["numero"]),
                _fecha = Convert.ToDateTime(row["fecha"]),
                _tiposepa = ObtenerTipoSepa(Convert.ToInt32(row["tiporemesa"])),
                _banco = DBNull.Value.Equals(row["banco"]) ? "" : Convert.ToString(row["banco"]),
                _importe = DBNull.Value.Equals(row["importe"]) ? 0m : Convert.ToDecimal(row["importe"]),
                _enuso = Convert.ToBoolean(row["enuso"])
            };

        }


        #endregion
    }
}
