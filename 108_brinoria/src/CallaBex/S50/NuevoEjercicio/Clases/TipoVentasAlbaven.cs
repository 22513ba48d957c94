/*
 * Lists the sales delivery notes of the origin ejercicio that are still pending and moves a chosen
 * one into the destination ejercicio, together with its related tables, its TPV rows and its
 * certification quantities. _ObtenerDatos builds one grouped SQL query whose joins and filters
 * change with _tipoDoc and with the transfer mode, and ConvertirLista turns each result row into a
 * DocDetalle; _AgruparFactura can collapse those rows to one per invoice. _TraspasarDato stores
 * the chosen document in _oDocDetalle and copies every table in _lstTablas, using the key that
 * ObtenerCondicion picks for each one. It then runs the TPV and certification steps, which read
 * _oDocDetalle and so must run after it. Finally it flags the origin header as transferred, which
 * removes the note from later listings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using brinoria.db;
using brinoria.listados.Clases;
using CallaBex.S50.NuevoEjercicio.Interficies;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoVentasAlbaven : TipoBaseVentas, IDatos
    {
        /// <summary>
        /// Selects the document variant (Albaran, Ticket or Factura). It changes the joins and
        /// filters in _ObtenerDatos, the key and date built in ConvertirLista, and the TPV tipo_doc
        /// value searched in TraspasarAlbaranesTpv. The field is public, so a caller can switch it
        /// after construction; the constructor leaves it at Albaran.
        /// </summary>
        public Config.eTipoDoc _tipoDoc = Config.eTipoDoc.Albaran;
        /// <summary>
        /// Document being transferred. _TraspasarDato sets it before the TPV and certification
        /// steps, which read its empresa, documento, serie and _certifica_num, so those private
        /// methods must only run from there.
        /// </summary>
        IDocDetalle _oDocDetalle;
        /// <summary>
        /// Key text empresa|documento|serie that goes into the error log messages of the
        /// certification step; TraspasarCertificaciones assigns it.
        /// </summary>
        string _DocumentoNum = string.Empty;

        /// <summary>
        /// Result of the last _ObtenerDatos call. It is reset to null at the start of that call and
        /// replaced only when the query returned a table.
        /// </summary>
        public List<IDocDetalle> _listDetalle;

        public TipoVentasAlbaven()
        {
            _pantalla = brinoria.listados.Clases.Listados.Pantalla.AlbaVen;
            _clave = Config.eTipoDato.AlbaranVenta;
            _TablaRegistro = "C_ALBVEN";
            // Tables copied, in this order, by _TraspasarDato for each document. Every name needs
            // a case in ObtenerCondicion; otherwise the copy gets an empty condition, or ' 1 = 0 '
            // under a debugger. Adding a table here means adding its key there too.
            _lstTablas = new List<string>()
            {
                "c_albven",
                "d_albven",
                "c_packli",
                "d_packli",
                "alb_fpag",
                "portes",
                "entregas",
                "albv_adi",
                "venser",
                "lotes",
                "cuo_alb",
                "contado",
                "multica2",
                "control",
                "refalbcli"
        };
            _tipoDoc = Config.eTipoDoc.Albaran;
            _FiltroFacturable = true;
        }

        /// <summary>
        /// Fills tdtDatos with one row per pending note (empresa, numero, letra) of the origin
        /// database and converts the rows into DocDetalle items. A note qualifies only with a
        /// non-empty empresa, numero and cliente, a non-null fecha and traspasado false, so notes
        /// already flagged by _TraspasarDato drop out of later calls.
        /// </summary>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // Vars
            tdtDatos = new DataTable();
            string lcColumnaAper = string.Empty, lcJoinApertura = string.Empty, lcJoinApertuta = string.Empty,
                lcJoinTickets = string.Empty, lcWhereTickets = string.Empty, lcTablaUso = string.Empty;
            // First date of the destination ejercicio; the Ticket and Factura variants list only
            // documents dated on or after it.
            DateTime ldFechaIniDestino = Config._oDatos._FechaIniDestino;

            // Cleared so that a failed query leaves no stale list in this field; in that case
            // tLstDetalle keeps whatever the caller passed in.
            _listDetalle = null;

            // De albaranes
            lcJoinTickets = " left join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tik " +
                            " ON c.EMPRESA = tik.empresa AND c.NUMERO = tik.Numero AND c.LETRA = tik.Letra " +
                            " and tik.ejercicio=" + DB.SQLString(Config._oDatos._EjerOrigen) + " ";
            // Default (Albaran) variant: the TPV header of the same origin ejercicio is
            // left-joined. A note qualifies only when it has no invoice and either has no TPV row
            // or its TPV row is not tipo_doc 1, so TPV tickets are left out here and are listed by
            // the Ticket variant instead.
            lcWhereTickets = " AND c.FACTURA = '' " +
                             " AND (" + DB._DBIsnull("tik.ejercicio") + " or tik.ejercicio=" + DB.SQLString(Config._oDatos._EjerOrigen) + ")" +
                             " and (tik.tipo_doc != 1 or " + DB._DBIsnull("tik.tipo_doc") + ")";
            // The EN_USO join finds a lock whose CLAVE equals the origin ejercicio followed by
            // empresa, numero and letra. The enuso column is 1 when such a lock exists and 0
            // otherwise.
            lcTablaUso = " left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso " +
                         " ON uso.TIPO = 'C_ALBVEN' AND '" + Config._oDatos._EjerOrigen + "' + c.EMPRESA + c.NUMERO + c.LETRA = uso.CLAVE ";
            // Tickets del tpv
            if (_tipoDoc == Config.eTipoDoc.Ticket)
            {
                // Ticket variant: the inner join keeps only notes that have a TPV header with
                // tipo_doc 1 in the origin ejercicio.
                lcJoinTickets = " inner join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " tik " +
                                " ON c.EMPRESA = tik.empresa AND c.NUMERO = tik.Numero AND c.LETRA = tik.Letra" +
                                " and  tik.ejercicio=" + DB.SQLString(Config._oDatos._EjerOrigen) + " and tik.tipo_doc = 1 ";
                // Replaces the default filter, so tickets are not excluded for having a FACTURA
                // value, but they must be dated from the destination start and have an empty asi.
                lcWhereTickets = " AND c.fecha >= " + DB.SQLString(ldFechaIniDestino) + " AND c.asi = '' ";

            }
            else if (_tipoDoc == Config.eTipoDoc.Factura)
            {
                // Factura variant: keeps only invoiced notes whose fecha_fac is on or after the
                // destination start, whose invoice number does not start with 'T' and whose asi is
                // empty.
                lcWhereTickets = " AND c.fecha_fac >= " + DB.SQLString(ldFechaIniDestino) + 
                                 " and c.FACTURA != '' AND left(c.factura,1) != 'T' and c.asi = '' ";
                // For invoices the lock is looked up under TIPO FACTUVEN, with a key made of
                // origin ejercicio, empresa and factura instead of the note key.
                lcTablaUso = " left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso " +
                             " ON uso.TIPO = 'FACTUVEN' AND '" + Config._oDatos._EjerOrigen + "' + c.EMPRESA + c.FACTURA = uso.CLAVE ";
            }
            // Controlar que no exista ya en BdDestino
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                // In Traspaso mode with a destination database, notes already present there with
                // the same empresa, numero and letra are dropped. The left join finds the copy,
                // and the IS NULL test held in lcJoinApertuta and appended to the WHERE rejects
                // that row.
                lcColumnaAper = " , max(dest.numero) as _dest_numero_aper ";
                lcJoinApertura = " left join " + Config.BaseDatos(Config._oDatos._BdDestino, "C_ALBVEN") +
                                 " dest ON c.empresa = dest.empresa and c.numero = dest.numero and c.letra = dest.letra ";
                lcJoinApertuta = " AND " + DB._DBIsnull("dest.numero") + " ";
            }

            // Grouping by empresa, numero and letra folds the D_ALBVEN join, which gives one row
            // per line, back to one row per note. The inner join to D_ALBVEN also drops notes
            // without lines. Header columns are taken with max because they repeat on every line.
            DB.SQLExec(" SELECT c.empresa, c.letra as serie, c.numero as documento, max(c.fecha) as fecha " +
                       "        , max(c.cliente) as cliente " +
                       "        , max(" + DB.SQLNvl("con.nombre", "cli.nombre") + ") AS nombre " +
                       "        , max(c.totaldoc) as importe " +
                       "        , max(m.abrev) as abdiv " +
                       "        , max(c.factura) as factura " +
                       "        , max(c.fecha_fac) as fecha_fac " +
                       "        , " + DB.SQLBit("c.facturable") + " as facturable " +
                       "        , " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " +
                       "        , max(c.certific) as certifica_num " +
                       lcColumnaAper +
                       "From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBVEN") + " c " +
                       "inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_ALBVEN") + " d ON c.empresa = d.empresa and c.numero = d.numero and c.letra = d.letra " +
                       "left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CLIENTES") + " cli ON c.cliente = cli.codigo " +
                       "left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + " m ON c.divisa = m.codigo " +
                       "left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "CONTADO") + " con ON c.EMPRESA = con.empresa AND c.NUMERO = con.Numero AND c.LETRA = con.Letra AND con.Tipo = 1 " +
                       lcJoinApertura +
                       lcJoinTickets +
                       lcTablaUso +
                       "WHERE c.empresa != '' and c.numero !='' and c.cliente != '' " +
                       "      and not " + DB._DBIsnull("c.fecha") + " and c.traspasado = " + DB.SQLFalse() + " " + lcJoinApertuta + lcWhereTickets +
                       "group by c.empresa, c.numero,  c.letra", ref tdtDatos);

            if (tdtDatos != null)
            {
                // ConvertirLista builds _listDetalle, which is then handed back to the caller
                // through tLstDetalle.
                ConvertirLista(tdtDatos, ref _listDetalle);
                tLstDetalle = _listDetalle;
            }
        }

        /// <summary>
        /// Hands back the column list held by the base class; the caller's list reference is
        /// replaced, not filled.
        /// </summary>
        public override void _ColumnasGrid(ref List<ColumnDetalle> lstColumnas)
        {
            lstColumnas = _lstColumnas;
        }

        public override void _NavegarDocumento(IDocDetalle toDetalle)
        {
            base._NavegarDocumento(toDetalle);
        }

        /// <summary>
        /// Traspasa el documento y el detalle del documento al ejercicio destino
        /// </summary>
        /// <param name="toDetalle">Documento a traspasar</param>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            // Guarda el detalle
            string lcCondicion = string.Empty;
            // Copies the document table by table and returns false at the first table whose copy
            // fails; nothing here undoes the tables copied before it. The TPV rows and
            // certifications are handled, and the origin header flagged, only after every table
            // succeeds.
            _oDocDetalle = toDetalle;
            // One parameter object is reused for every table; only the table, the condition and
            // the delete flag change on each pass. _BdOrigen receives the origin ejercicio value.
            _Params loPar = new _Params();
            loPar._BdOrigen = Config._oDatos._EjerOrigen;
            // Proceso de traspaso
            foreach (string lcTabla in _lstTablas)
            {
                lcCondicion = ObtenerCondicion(toDetalle, lcTabla);

                loPar._Tabla = lcTabla;
                loPar._Condicion = lcCondicion;
                // Only portes is copied with _Eliminar set.
                loPar._Eliminar = (lcTabla.ToLower() == "portes") ? true : false;
                if (!Functions._TraspasarDatosEjer(loPar)) return false;
            }

            // TraspasarAlbaranesTpv returns true on every path, so this check never stops the
            // transfer.
            if (!TraspasarAlbaranesTpv()) return false;

            // Certification quantities are adjusted without any effect on the return value; errors
            // in that step are only logged.
            TraspasarCertificaciones();

            // Actualiza cabecera origen
            lcCondicion = ObtenerCondicion(toDetalle, "C_ALBVEN");
            // Setting traspasado to true removes the note from later _ObtenerDatos listings, which
            // filter on traspasado false, and facturable is cleared at the same time. The result
            // of this update is the method's result.
            return Functions._SQLExec("UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBVEN") + " SET traspasado = " + DB.SQLTrue() +
                                                      ", facturable = " + DB.SQLFalse() + " WHERE " + lcCondicion);
        }

        /// <summary>
        /// Collapses note rows to one row per empresa and invoice: importe is summed and every
        /// other column takes its group maximum. Example: two notes of invoice F1 with importes 100
        /// and 50 become one row with importe 150, and documento becomes the larger of the two note
        /// numbers in string order. The typed Field reads and the Trim calls expect non-null values
        /// in the source columns.
        /// </summary>
        public void _AgruparFactura(DataTable tdtDatos, ref List<IDocDetalle> tlistDetalle)
        {
            DataTable filteredDt = tdtDatos.AsEnumerable().GroupBy(detalle => new
            {
                empresa = detalle.Field<string>("empresa"),
                factura = detalle.Field<string>("factura")
            }).Select(Agrup => new
            {
                empresa = Agrup.Key.empresa,
                serie = Agrup.Max(max => max.Field<string>("serie")).Trim(),
                documento = Agrup.Max(max => max.Field<string>("documento")),
                factura = Agrup.Max(max => max.Field<string>("factura")),
                fecha = Agrup.Max(max => max.Field<DateTime>("fecha")),
                cliente = Agrup.Max(max => max.Field<string>("cliente")).Trim(),
                nombre = Agrup.Max(max => max.Field<string>("nombre")).Trim(),
                importe = Agrup.Sum(max => max.Field<decimal>("importe")),
                abdiv = Agrup.Max(max => max.Field<string>("abdiv")).Trim(),
                factura_factura = Agrup.Key.factura,
                fecha_fac = Agrup.Max(max => max.Field<DateTime>("fecha_fac")),
                facturable = Agrup.Max(max => max.Field<bool>("facturable")),
                enuso = Agrup.Max(max => max.Field<bool>("enuso")),
                certifica_num = Agrup.Max(max => max.Field<int>("certifica_num"))
            }).__CopyToDataTable();
            // The grouped table keeps a documento column because ConvertirLista reads
            // row["documento"].
            ConvertirLista(filteredDt, ref tlistDetalle);
        }

        private void ConvertirLista(DataTable tdtDatos, ref List<IDocDetalle> tlistDetalle)
        {
            // For the empresa of each row, when Config._EmpresaSeriesFactura holds, the first two
            // characters of factura are taken as the invoice series. Example: 'A1  123' gives
            // _seriefac 'A1' and a _factura of '123' trimmed and then left-padded to eight
            // characters. Otherwise _factura is kept as read and _seriefac is two spaces. For the
            // Factura variant, _clavedoc is empresa|factura and _fecha comes from fecha_fac; for
            // the other variants they are empresa|documento|serie and fecha.
            tlistDetalle = new List<IDocDetalle>(tdtDatos.AsEnumerable().Select(row => new DocDetalle()
            {
                _clave = _clave,
                _clavedoc = Convert.ToString(row["empresa"]) + "|" + (_tipoDoc != Config.eTipoDoc.Factura ? Convert.ToString(row["documento"]) + "|" + Convert.ToString(row["serie"]) : Convert.ToString(row["factura"])),
                _sel = false,
                _empresa = Convert.ToString(row["empresa"]),
                _serie = Convert.ToString(row["serie"]),
                _documento = Convert.ToString(row["documento"]),
                _fecha = (_tipoDoc != Config.eTipoDoc.Factura ? Convert.ToDateTime(row["fecha"]) : Convert.ToDateTime(row["fecha_fac"])),
                _cliente = Convert.ToString(row["cliente"]),
                _nombre = Convert.ToString(row["nombre"]),
                _importe = Convert.ToDecimal(row["importe"]),
                _facturable = Convert.ToBoolean(row["facturable"]),
                _divisa = Convert.ToString(row["abdiv"]),
                _factura = (Config._EmpresaSeriesFactura(Convert.ToString(row["empresa"]))) 
                                ? Convert.ToString(row["factura"]).Substring(2).Trim().PadLeft(8) 
                                : Convert.ToString(row["factura"]),
                _seriefac = (Config._EmpresaSeriesFactura(Convert.ToString(row["empresa"]))) ? Convert.ToString(row["factura"]).Substring(0,2) : "  ",
                _enuso = Convert.ToBoolean(row["enuso"]),
                _certifica_num = Convert.ToInt32(row["certifica_num"])
            }));
        }

        /// <summary>
        /// Obtiene la condición a aplicar para el traspaso.
        /// </summary>
        /// <param name="toDetalle">Documento a traspasar</param>
        /// <param name="tcTabla">Tabla a traspasar</param>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            // Builds the WHERE text that selects this document's rows in a given table, matching
            // on empresa, letra and either numero or albaran depending on the table. For contado
            // it adds tipo = 1, the same filter the listing join uses, and for multica2 it adds
            // fichero = 1. The table name is lowered and trimmed first, so 'C_ALBVEN' and
            // 'c_albven' both match.
            string lcCondicion = string.Empty;

            switch (tcTabla.ToLower().Trim())
            {
                case "c_albven":
                case "d_albven":
                case "alb_fpag":
                case "albv_adi":
                case "lotes":
                case "control":
                case "refalbcli":
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero  = " + DB.SQLString(toDetalle._documento) + "" +
                                  " AND letra   = " + DB.SQLString(toDetalle._serie) + " ";
                    break;
                case "c_packli":
                case "d_packli":
                case "entregas":
                case "cuo_alb":
                case "portes":
                case "venser":
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND albaran  = " + DB.SQLString(toDetalle._documento) + "" +
                                  " AND letra   = " + DB.SQLString(toDetalle._serie) + " ";
                    break;
                case "contado":
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero  = " + DB.SQLString(toDetalle._documento) + "" +
                                  " AND letra   = " + DB.SQLString(toDetalle._serie) + " and tipo = 1 ";
                    break;
                case "multica2":
                    lcCondicion = " empresa = " + DB.SQLString(toDetalle._empresa) + " AND numero  = " + DB.SQLString(toDetalle._documento) + "" +
                                  " AND letra   = " + DB.SQLString(toDetalle._serie) + " and fichero = 1 ";
                    break;
            }

            // A table without a case yields an empty string. With a debugger attached, a warning
            // is shown and the condition becomes ' 1 = 0 ', which matches no rows; without a
            // debugger the empty string is returned as it is.
            if (Debugger.IsAttached && string.IsNullOrWhiteSpace(lcCondicion))
            {
                Functions._MessageBox("No existe condición para la tabla  " + tcTabla, "", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                lcCondicion = " 1 = 0 ";
            }

            return lcCondicion;
        }

        #region _______________ TRASPASO VENTAS TPV ________________

        /// <summary>
        /// Moves the note's TPV header and its D_ALBVEN, D_NOTA and OP_TARJETA rows from the origin
        /// ejercicio to the destination one inside the TPV database, rewriting EJERCICIO, and then
        /// runs the TIKETS step. The tipo_doc searched is 2 for the Albaran variant and 1 for the
        /// others.
        /// </summary>
        private bool TraspasarAlbaranesTpv()
        {
            // Definir tablas a traspasar
            Dictionary<string, string> lcTablasAlb = new Dictionary<string, string>();
            // Overrides for the header copy, rebuilt below once the arqueo value is known.
            // lcTablasAlb only rewrites EJERCICIO and is used for the detail tables.
            Dictionary<string, string> lcTablasAlbEditado = new Dictionary<string, string>();

            //// Si es albarán
            string lc_tipo_doc = (_tipoDoc == Config.eTipoDoc.Albaran) ? "2" : "1";
            // Traspaso los Albaranes de Tpv
            DataTable ldtCabecera = new DataTable();
            string lcTablaAlb = "C_ALBVEN";
            _Params loPar = new _Params();
            loPar._BdOrigen = "TPV";
            loPar._BdDestino = "TPV";
            lcTablasAlb.Add("EJERCICIO", Config._oDatos._EjerDestino);
            lcTablasAlbEditado.Add("EJERCICIO", Config._oDatos._EjerDestino);

            // lcCondicion uses the c alias; it serves the join query here and is also passed to
            // TraspasarAlbaranesTickets, whose query aliases TIKETS as c. lcCondTabla is the same
            // origin-ejercicio filter without an alias, for the copy and update statements.
            string lcCondicion = " c.ejercicio = " + DB.SQLString(Config._oDatos._EjerOrigen) +
                                 " and c.empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND c.numero = " + DB.SQLString(_oDocDetalle._documento) +
                                 " AND c.letra = " + DB.SQLString(_oDocDetalle._serie) + " ";
            string lcCondTabla = " ejercicio = " + DB.SQLString(Config._oDatos._EjerOrigen) +
                                 " and empresa = " + DB.SQLString(_oDocDetalle._empresa) + " AND numero = " + DB.SQLString(_oDocDetalle._documento) +
                                 " AND letra = " + DB.SQLString(_oDocDetalle._serie) + " ";

            // Saco si el albarán de tpv está apertura realizada o no
            DB.SQLExec("select * from " + DB.SQLDatabase("TPV", "C_ALBVEN") + " c " +
                       " left join " + DB.SQLDatabase("TPV", "C_ALBVEN") + " dest " +
                       "   on c.EMPRESA = dest.EMPRESA and c.NUMERO = dest.NUMERO and c.LETRA = dest.LETRA " +
                       "   and c.TIPO_DOC = dest.TIPO_DOC and dest.ejercicio = " + Config._oDatos._EjerDestino + " " +
                      "where " + lcCondicion + " and c.tipo_doc = " + lc_tipo_doc, ref ldtCabecera);
            // Only the arqueo value of the first row decides how the header is handled.
            if (ldtCabecera != null && ldtCabecera.Rows.Count > 0)
            {
                // Guardo el campo arqueo para no traspasarlo
                lcTablasAlbEditado = new Dictionary<string, string>();
                lcTablasAlbEditado.Add("EJERCICIO", Config._oDatos._EjerDestino);
                // If the origin header already has a non-zero arqueo, the destination copy gets
                // ARQUEO -1. If arqueo is zero, the copy keeps its value and the origin header is
                // set to -1 afterwards instead. Example: arqueo 0 gives a destination copy with 0
                // and an origin row with -1.
                bool lnArqueoActivo = (Convert.ToInt32(ldtCabecera.Rows[0]["arqueo"]) != 0) ? true : false;
                if (lnArqueoActivo)
                {
                    lcTablasAlbEditado.Add("ARQUEO", "-1");
                }
                loPar._Tabla = lcTablaAlb;
                loPar._Condicion = lcCondTabla;
                loPar._DicValores = lcTablasAlbEditado;
                Functions._TraspasarDatosEjer(loPar);
                if (!lnArqueoActivo)
                {
                    Functions._SQLExec("UPDATE " + DB.SQLDatabase("TPV", "C_ALBVEN") +
                                       "  SET arqueo = -1 " +
                                       " WHERE " + lcCondTabla + " and tipo_doc = " + lc_tipo_doc);
                }

                // Traspaso los Albaranes detalle
                loPar._Tabla = "D_ALBVEN";
                // The detail tables reuse loPar._Condicion, which still holds lcCondTabla, and
                // only rewrite EJERCICIO.
                loPar._DicValores = lcTablasAlb;
                Functions._TraspasarDatosEjer(loPar);

                // Traspaso el D_NOTA
                loPar._Tabla = "D_NOTA";
                Functions._TraspasarDatosEjer(loPar);

                // Traspaso el OP_TARJETA
                loPar._Tabla = "OP_TARJETA";
                Functions._TraspasarDatosEjer(loPar);
            }

            // Runs even when no TPV header was found; its result is ignored.
            TraspasarAlbaranesTickets(lcCondicion);
            return true;
        }

        /// <summary>
        /// Copies each TIKETS row of tipo 1 or 2 that matches the passed condition to the
        /// destination ejercicio, one row at a time. Each copy uses that row's full key (ejercicio,
        /// empresa, numero, forma_cob, tipo, linea, letra, caja), so every copy and update touches
        /// only that row. The same arqueo rule as for the TPV header applies to each row. It
        /// returns true on every path.
        /// </summary>
        private bool TraspasarAlbaranesTickets(string tcCondTabla)
        {
            //// Si es ticket se traspasa la nota de tpv
            Dictionary<string, string> lcTablasAlbEditado = new Dictionary<string, string>();
            DataTable ldtCabecera = new DataTable();
            string lcTablaAlb = "TIKETS";
            string lcCondTabla = tcCondTabla;
            _Params loPar = new _Params();
            loPar._BdOrigen = "TPV";
            loPar._BdDestino = "TPV";


            // tcCondTabla must use the c alias, because this query aliases TIKETS as c and also
            // joins it again as dest.
            DB.SQLExec("select * from " + DB.SQLDatabase("TPV", "TIKETS") + " c " +
                       " left join " + DB.SQLDatabase("TPV", "TIKETS") + " dest " +
                       "   on c.EMPRESA = dest.EMPRESA and c.NUMERO = dest.NUMERO and c.FORMA_COB = dest.FORMA_COB " +
                       "   and c.TIPO = dest.TIPO and c.LINEA = dest.LINEA and    c.LETRA = dest.LETRA and c.CAJA = dest.CAJA " +
                       "   and dest.ejercicio = " + Config._oDatos._EjerDestino + " " +
                      "where " + lcCondTabla + " and (c.tipo = 1 or c.tipo = 2)", ref ldtCabecera);

            if (ldtCabecera != null && ldtCabecera.Rows.Count > 0)
            {
                foreach (DataRow row in ldtCabecera.Rows)
                {
                    lcTablasAlbEditado = new Dictionary<string, string>();
                    lcTablasAlbEditado.Add("EJERCICIO", Config._oDatos._EjerDestino);
                    bool lnArqueoActivo = (Convert.ToInt32(row["arqueo"]) != 0) ? true : false;
                    if (lnArqueoActivo)
                    {
                        lcTablasAlbEditado.Add("ARQUEO", "-1");
                    }

                    // The key is rebuilt from the row's own values and stays pinned to the origin
                    // ejercicio, so the update that follows marks the origin row, not the copy.
                    lcCondTabla = " ejercicio = " + DB.SQLString(Config._oDatos._EjerOrigen) +
                                  " and empresa = " + DB.SQLString(row["empresa"]) + " and numero = " + DB.SQLString(row["numero"]) +
                                  " and forma_cob = " + DB.SQLString(row["forma_cob"]) + " and tipo = " + DB.SQLString(row["tipo"]) +
                                  " and linea = " + DB.SQLString(row["linea"]) + " and letra = " + DB.SQLString(row["letra"]) +
                                  " and caja = " + DB.SQLString(row["caja"]);
                    loPar._Tabla = lcTablaAlb;
                    loPar._Condicion = lcCondTabla;
                    loPar._DicValores = lcTablasAlbEditado;
                    Functions._TraspasarDatosEjer(loPar);
                    if (!lnArqueoActivo)
                    {
                        Functions._SQLExec("UPDATE " + DB.SQLDatabase("TPV", "TIKETS") +
                                           "  SET arqueo = -1 " +
                                           " WHERE " + lcCondTabla);
                    }
                }
            }

            return true;
        }

        #endregion _______________ TRASPASO VENTAS TPV ________________

        #region ______ TRASPASO DE CERTIFICACIONES ______

        /// <summary>
        /// Traspasa las certificaciones a albaranes en el ejercicio destino
        /// </summary>
        private void TraspasarCertificaciones()
        {
            // Only notes with a non-zero certification number take part. For each summed note
            // line, the matching certification line in the destination database is reduced by the
            // units delivered, and the result is never allowed below zero. Both lookups must
            // return rows; otherwise nothing is updated.
            if (_oDocDetalle._certifica_num == 0)
                return;

            DataTable lcFacturasAlb = new DataTable();
            DataTable lcDetallesCert = new DataTable();

            if (!ObtenerCertificacionesAlbaranes(ref lcFacturasAlb))
                return;

            if (!ObtenerCertificaciones(ref lcDetallesCert))
                return;

            // Key written into the update error log below.
            _DocumentoNum = _oDocDetalle._empresa + "|" + _oDocDetalle._documento + "|" + _oDocDetalle._serie;

            foreach (DataRow lcDatosAlb in lcFacturasAlb.Rows)
            {    
                string lcAsi = Convert.ToString(lcDatosAlb["asi"]);
                string lcArticulo = Convert.ToString(lcDatosAlb["articulo"]);
                decimal lnUnidades = Convert.ToDecimal(lcDatosAlb["unidades"]);
                decimal lnPrecio = Convert.ToDecimal(lcDatosAlb["precio"]);
                decimal lnDto1 = Convert.ToDecimal(lcDatosAlb["dto1"]);
                decimal lnDto2 = Convert.ToDecimal(lcDatosAlb["dto2"]);

                // Lines with zero units are skipped, since subtracting them would not change the
                // certification.
                if (lnUnidades != 0)
                {
                    // A line matches when its asi equals the certification's ide (both trimmed)
                    // and articulo, precio, dto1 and dto2 are also equal; only the first matching
                    // certification row is used.
                    DataRow lcRow = lcDetallesCert.AsEnumerable().Where(row => Convert.ToString(row["asi"]).Trim() == lcAsi.Trim() &&
                                                                               Convert.ToString(row["articulo"]).Trim() == lcArticulo.Trim() &&
                                                                               Convert.ToDecimal(row["precio"]) == lnPrecio &&
                                                                               Convert.ToDecimal(row["dto1"]) == lnDto1 &&
                                                                               Convert.ToDecimal(row["dto2"]) == lnDto2).FirstOrDefault();

                    if (lcRow != null)
                    {
                        decimal lnUnidadesCert = Convert.ToDecimal(lcRow["unidades"]);

                        if (lnUnidadesCert != 0)
                        {
                            // Example: 10 certified and 4 delivered leaves 6; 12 delivered would
                            // give -2, which is clamped to 0.
                            lnUnidadesCert -= lnUnidades;
                            if (lnUnidadesCert < 0) lnUnidadesCert = 0;

                            string lcEmpresa = Convert.ToString(lcRow["empresa"]);
                            string lcPresuven = Convert.ToString(lcRow["presuven"]);
                            string lcLetra = Convert.ToString(lcRow["letra"]);

                            List<DB.QueryParams> lcParametros = new List<DB.QueryParams>();
                            lcParametros.Add(new DB.QueryParams("@empresa", lcEmpresa, SqlDbType.Char));
                            lcParametros.Add(new DB.QueryParams("@presuven", lcPresuven, SqlDbType.Char));
                            lcParametros.Add(new DB.QueryParams("@letra", lcLetra, SqlDbType.Char));
                            lcParametros.Add(new DB.QueryParams("@ide", lcAsi, SqlDbType.Char));
                            lcParametros.Add(new DB.QueryParams("@articulo", lcArticulo, SqlDbType.Char));
                            lcParametros.Add(new DB.QueryParams("@dto1", Convert.ToString(lnDto1), SqlDbType.Decimal));
                            lcParametros.Add(new DB.QueryParams("@dto2", Convert.ToString(lnDto2), SqlDbType.Decimal));
                            lcParametros.Add(new DB.QueryParams("@unidades", Convert.ToString(lnUnidadesCert), SqlDbType.Decimal));

                            // Parameterised update of d_certif in the destination database on the
                            // full line key. A failure is logged and the loop goes on with the
                            // next line.
                            if (!DB.SQLExecParams("update " + Config.BaseDatos(Config._oDatos._BdDestino, "d_certif") + @"
                                  set unidades   = @unidades
                                  where empresa  = @empresa and 
                                        presuven = @presuven and 
                                        letra    = @letra and 
                                        ide      = @ide and 
                                        articulo = @articulo and 
                                        dto1     = @dto1 and 
                                        dto2     = @dto2", lcParametros))
                            {
                                Functions._SaveLog(Functions._logFile, "Error al guardar las certificaciones del documento: " + _DocumentoNum + Environment.NewLine +
                                                        "Error:" + DB.Error_Message, true, true);
                            }
                        }

                    }
                }
            }
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref lcFacturasAlb);
            brinoria.functions.FUNCTIONS._DisposeDatatable(ref lcDetallesCert);
        }

        /// <summary>
        /// Obtiene los detalles de las facturas certificadas del ejercicio origen
        /// </summary>
        /// <param name="ldDatosAlb">Tabla con los detalles obtenidos</param>
        private bool ObtenerCertificacionesAlbaranes(ref DataTable ldDatosAlb)
        {
            // Reads the note's lines from the origin database, grouped by the first ten characters
            // of asi, by articulo (or definicion when articulo is empty), precio, dto1 and dto2,
            // with units summed and nulls counted as zero. It returns true only when at least one
            // row came back; a failed query is logged and then treated like an empty result.
            List<DB.QueryParams> lcParametros = new List<DB.QueryParams>();
            lcParametros.Add(new DB.QueryParams("@empresa", _oDocDetalle._empresa, SqlDbType.Char));
            lcParametros.Add(new DB.QueryParams("@numero", _oDocDetalle._documento, SqlDbType.Char));
            lcParametros.Add(new DB.QueryParams("@letra", _oDocDetalle._serie, SqlDbType.Char));

            string lcCondicionFacturas = @" c.empresa = @empresa AND 
                                     c.numero = @numero AND 
                                     c.letra = @letra ";
        
            string lcSqlFacturasAlb = @"SELECT left(d.asi,10) as asi , (case when d.articulo <> '' then d.articulo else d.definicion end) as articulo, d.precio, d.dto1, d.dto2 ,
                         max(d.tipo_iva) as tipo_iva, 
                        sum(" + DB.SQLNvl("d.unidades", "0") + @") as unidades 
                     FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_albven") + @" C 
                     INNER JOIN " + Config.BaseDatos(Config._oDatos._BdOrigen, "d_albven") + @" D 
                            ON C.EMPRESA = D.EMPRESA And C.NUMERO = D.NUMERO And C.LETRA = D.LETRA 
                     WHERE " + lcCondicionFacturas + @"
                     GROUP BY left(d.asi,10), case when d.articulo <> '' then d.articulo else d.definicion end, d.precio, d.dto1, d.dto2";

            ldDatosAlb = new DataTable();
            if (!DB.SQLExecParams(lcSqlFacturasAlb, ref ldDatosAlb, lcParametros))
            {
                Functions._SaveLog(Functions._logFile, "Error al obtener certificaciones en albaranes del documento: " + _DocumentoNum + Environment.NewLine +
                                        "Error:" + DB.Error_Message, true, true);
            }

            // With no rows, the table is disposed and false tells TraspasarCertificaciones to skip
            // the whole step.
            if (ldDatosAlb == null || ldDatosAlb.Rows.Count == 0)
            {
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldDatosAlb);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Obtiene los detalles del presupuesto de certificaciones en el ejercicio origen
        /// </summary>
        /// <param name="ldDatosCert">Tabla con los detalles obtenidos</param>
        private bool ObtenerCertificaciones(ref DataTable ldDatosCert)
        {
            // Reads the destination certification lines that belong to this note. The note header
            // in the origin database links to c_certif through empresa, letra, presup = presuven
            // and obra. Lines are grouped per certification and per ide, articulo, precio, dto1
            // and dto2, with units summed, and ide is returned as asi so TraspasarCertificaciones
            // can match it against the note lines. Logging and the true/false result follow the
            // same rule as ObtenerCertificacionesAlbaranes.
            string lcSql = string.Empty;
            List<DB.QueryParams> lcParametros = new List<DB.QueryParams>();
            lcParametros.Add(new DB.QueryParams("@empresa", _oDocDetalle._empresa, SqlDbType.Char));
            lcParametros.Add(new DB.QueryParams("@numero", _oDocDetalle._documento, SqlDbType.Char));
            lcParametros.Add(new DB.QueryParams("@letra", _oDocDetalle._serie, SqlDbType.Char));

            string lcCondicion = " alb.empresa = @empresa and alb.numero = @numero and alb.letra = @letra ";
       
            lcSql = @"SELECT c.empresa, c.presuven, c.letra, d.ide as asi, d.articulo, d.precio, d.dto1, d.dto2, max(d.tipo_iva) as tipo_iva, 
                     sum(" + DB.SQLNvl("d.unidades", "0") + @") as unidades 
                     FROM " + Config.BaseDatos(Config._oDatos._BdDestino, "c_certif") + @" c  
                     INNER JOIN " + Config.BaseDatos(Config._oDatos._BdDestino, "d_certif") + @" d ON c.empresa = d.empresa and c.presuven = d.presuven and c.letra = d.letra
                     INNER JOIN " + Config.BaseDatos(Config._oDatos._BdOrigen, "c_albven") + @" alb ON c.empresa = alb.empresa and c.letra = alb.letra and c.presuven = alb.presup and c.obra = alb.obra
                     WHERE " + lcCondicion + @"
                     GROUP BY c.empresa, c.presuven, c.letra, ide, articulo, precio, dto1, dto2 ";

            ldDatosCert = new DataTable();
            if (!DB.SQLExecParams(lcSql, ref ldDatosCert, lcParametros))
            {
                Functions._SaveLog(Functions._logFile, "Error al obtener certificaciones anteriores del documento: " + _DocumentoNum + Environment.NewLine +
                                        "Error:" + DB.Error_Message, true, true);
            }

            if (ldDatosCert == null || ldDatosCert.Rows.Count == 0)
            {
                brinoria.functions.FUNCTIONS._DisposeDatatable(ref ldDatosCert);
                return false;
            }

            return true;
        }

        #endregion
    }
}
