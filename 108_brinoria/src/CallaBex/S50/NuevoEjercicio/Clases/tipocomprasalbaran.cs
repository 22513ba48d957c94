/*
 * Lists purchase delivery notes (C_ALBCOM headers with at least one D_ALBCOM line) still pending a
 * year-end transfer, and copies the chosen ones with their related tables into the destination
 * year. _tipoDoc selects between notes not yet invoiced and invoiced notes whose asi is empty;
 * both the listing query and ConvertirLista read it, so it must be set before _ObtenerDatos runs.
 * _AgruparFactura can regroup listed rows into one entry per invoice. _TraspasarDato walks
 * _lstTablas with a per-table condition from ObtenerCondicion and, once every copy succeeds, flags
 * the origin header so it drops out of later listings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Diagnostics;
using CallaBex.S50.NuevoEjercicio.Interficies;
using brinoria.db;
using brinoria.listados.Clases;

namespace CallaBex.S50.NuevoEjercicio.Clases
{
    public class TipoComprasAlbaran : TipoBaseCompras, Interficies.IDatos
    {
        /// <summary>
        /// Holds the last list built by _ObtenerDatos; it is the same instance handed back through
        /// tLstDetalle.
        /// </summary>
        public List<Interficies.IDocDetalle> _listDetalle;

        public Config.eTipoDoc _tipoDoc = Config.eTipoDoc.Albaran; // Por defecto a Albaranes.

        // -- Inicializador --
        public TipoComprasAlbaran()
        {

            //------ Siempre se deben de rellenar estos valores en 'todos' los tipos ------
            _pantalla = Listados.Pantalla.AlbaCom; //  Pantalla de Albarán: No se solicita por defecto en navegación

            _clave = Config.eTipoDato.AlbaranCompra;  //  Se añade como Invariable                  
            _TablaRegistro = "C_ALBCOM";            // Tabla de Cabecera de Documento.

            // Copy order used by _TraspasarDato; each name needs a case in ObtenerCondicion,
            // otherwise its condition is empty.
            _lstTablas = new List<string>() {"c_albcom", "d_albcom", "portesc", "alb_fpa2", "multica3", "comser", "gas_alb", "rep_gas"};

            _FiltroFacturable = true;  //Se establece que se puedan filtrar los facturables/no facturables.
        }


        /// <summary>
        /// Función que devuelve el dataTable para el detalle y la lista para el detalle.
        /// </summary>
        /// <param name="tdtDatos">Datatable de datos que será asignado al datagrid de detalle de documentos.</param>
        /// <param name="tLstDetalle">Lista que será repasada para el tratamiento de procesar los traspasos.</param>
        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<Interficies.IDocDetalle> tLstDetalle)
        {

            string leSQLFac = string.Empty;
            string leJoinFac = string.Empty;

            tdtDatos = new DataTable();
            // Cleared first so a call whose query returns no table leaves no list from a previous
            // call.
            _listDetalle = null;

            // Default filter lists notes with an empty factura; their EN_USO key is origin year +
            // empresa + numero + proveedor under type ALBCOM.
            leSQLFac = " AND c.factura = '' ";
            leJoinFac = " left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'ALBCOM' AND '" + Config._oDatos._EjerOrigen + "' + c.EMPRESA + c.NUMERO + c.PROVEEDOR = uso.CLAVE ";
            if (_tipoDoc == Config.eTipoDoc.Factura)
            {
                // Invoice mode instead lists notes that have an invoice but an empty asi, and
                // checks an in-use key built from the invoice number, trimmed and padded to 10
                // characters with spaces, under type FACTUCOM.
                leSQLFac = " AND c.FACTURA != '' and c.asi = '' " ;
                leJoinFac = " left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'FACTUCOM' AND '" + Config._oDatos._EjerOrigen + "' + c.EMPRESA + " + DB.SQLPadl(DB.SQLAlltrim("c.FACTURA"), 10, ' ') + "+ c.PROVEEDOR = uso.CLAVE ";
            }

            string leFiltroClausulaDestino = string.Empty;
            if (Config._Tipo == Config.eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {

                // In transfer mode a note whose empresa + proveedor + numero concatenation already
                // exists in the destination C_ALBCOM is left out.
                leFiltroClausulaDestino = @" AND c.empresa + c.proveedor + c.numero NOT IN (SELECT empresa + proveedor + numero FROM " + Config.BaseDatos(Config._oDatos._BdDestino, "C_ALBCOM") + @") ";

            }
            // The D_ALBCOM join yields one row per detail line; grouping by empresa, numero and
            // proveedor folds them back to one row per note, with max() picking the header values.
            // traspejer must be false, and traspasado must be false unless the note's key appears
            // among C_ALBCOM rows with an empty ALBVEN.
            DB.SQLExec(@" SELECT c.empresa, c.numero as documento, max(c.fecha) as fecha , c.proveedor, max(pro.nombre) as nombre, max(c.totaldoc) as importe, max(m.abrev) as abdiv, " +
                        @" max(c.factura) as factura, max(c.fecha_fac) as fecha_fac, " +  DB.SQLBit(@" c.facturable ") + @" as facturable, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " +
                        @" From " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBCOM") + @" c "  + 
                        @" inner join " + Config.BaseDatos(Config._oDatos._BdOrigen, "D_ALBCOM") + @" d ON c.empresa = d.empresa and c.proveedor = d.proveedor and c.numero = d.numero " +
                        @" left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "PROVEED") + @" pro ON c.proveedor = pro.codigo " + 
                        @" left join " + Config.BaseDatos(Config._oDatos._BdOrigen, "MONEDA") + @" m ON c.divisa = m.codigo " + leJoinFac +
                        @" WHERE c.empresa != '' and c.numero !='' and c.proveedor != '' and not " + DB._DBIsnull("c.fecha") + " and c.traspejer = " + DB.SQLFalse() + leSQLFac +
                        @" AND  (c.traspasado = " + DB.SQLFalse() +
                        @" or   c.empresa + c.proveedor + c.numero in (SELECT empresa + proveedor + numero FROM " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBCOM") + " where ALBVEN = '')) " + leFiltroClausulaDestino +
                        @" group by c.empresa, c.numero,  c.proveedor", ref tdtDatos);

            if (tdtDatos != null)
            {
                // ConvertirLista replaces _listDetalle, which is then passed back to the caller;
                // with no table, tLstDetalle is left as it was.
                ConvertirLista(tdtDatos, ref _listDetalle);

                tLstDetalle = _listDetalle;
            }
        }

        /// <summary>
        /// Función que traspasa el albarán de compra y sus tablas relacionadas al ejercicio destino.
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            string leCondicion= string.Empty;
            _Params _P = new _Params();
            _P._BdOrigen = Config._oDatos._EjerOrigen;

                 // Tables are copied in _lstTablas order; the first failing copy ends the method
                 // with false and the header is not flagged.
                 foreach (string lctabla in _lstTablas)
                 {
                    leCondicion = ObtenerCondicion(toDetalle, lctabla );
                    _P._Tabla = lctabla;
                    _P._Condicion = leCondicion;
                    if (!Functions._TraspasarDatosEjer(_P)) return false;
                 }
            // The header condition is rebuilt by name; the uppercase 'C_ALBCOM' still matches
            // because ObtenerCondicion lower-cases it.
            leCondicion = ObtenerCondicion(toDetalle, "C_ALBCOM");
            // Setting traspejer to true excludes the note from the next listing, which requires it
            // to be false; the method returns the result of this update.
            return Functions._SQLExec(@" UPDATE " + Config.BaseDatos(Config._oDatos._BdOrigen, "C_ALBCOM") + @" SET traspasado = " + DB.SQLTrue()+", traspejer = "+DB.SQLTrue()+" WHERE " + leCondicion);
               
        }
        #region HU Traspaso ALBARANES Factura

        /// <summary>
        /// Función que devuelve la clave a insertar en la lista en uso.
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <returns></returns>
        public override string _ObtenerClaveRegistro(Interficies.IDocDetalle toDetalle)
        {
            // Same 'empresa|proveedor|documento' shape as _clavedoc; a null entry yields an empty
            // string.
            if (toDetalle != null)
                return toDetalle._empresa + "|" + toDetalle._proveedor + "|" + toDetalle._documento;
            else
                return "";
       }

    #endregion
        /// <summary>
        /// Rows sharing empresa, proveedor and factura become one entry: documento is the trimmed
        /// invoice number, importe is the sum, dates and text take the maximum, and enuso and
        /// facturable are true if any grouped row is true. Example: two notes for invoice 'F10'
        /// with importe 100 and 50 become one entry 'F10' with importe 150. The input must carry
        /// the columns produced by _ObtenerDatos.
        /// </summary>
        public void _AgruparFactura(DataTable tdtDatos, ref List<Interficies.IDocDetalle> tlistDetalle)
        {

            var tdtGrupo = tdtDatos.AsEnumerable()
                       .GroupBy(detalle => new { empresa = detalle.Field<string>("empresa"), proveedor = detalle.Field<string>("proveedor"), factura = detalle.Field<string>("factura") })
                       .Select(Agrup => new
                                {
                                 empresa = Agrup.Key.empresa,
                                 documento = (Agrup.Max(max => max.Field<string>("factura"))).Trim(),
                                 fecha = Agrup.Max(max => max.Field<DateTime>("fecha")),
                                 proveedor = Agrup.Key.proveedor,
                                 nombre = (Agrup.Max(max => max.Field<string>("nombre"))).Trim(),
                                 importe = Agrup.Sum(max => max.Field<decimal>("importe")),
                                 abdiv = (Agrup.Max(max => max.Field<string>("abdiv"))).Trim(),
                                 factura = Agrup.Key.factura,
                                 fecha_fac = (Agrup.Max(max => max.Field<DateTime>("fecha_fac"))),
                                 facturable = (Agrup.Max(max => max.Field<bool>("facturable"))),
                                 enuso = (Agrup.Max(max => max.Field<bool>("enuso"))),
                                });

            // The grouped rows go back through ConvertirLista, so grouped and ungrouped entries
            // carry the same fields.
            ConvertirLista(tdtGrupo.__CopyToDataTable(), ref tlistDetalle);

        }
        private void ConvertirLista(DataTable tdtDatos, ref List<Interficies.IDocDetalle> tlistDetalle)
        {
            // Builds one DocDetalle per row and replaces tlistDetalle; _fecha is the invoice date
            // in invoice mode and the note date otherwise.
            tlistDetalle = tdtDatos.AsEnumerable().Select(row => new DocDetalle
            {
                _clave = _clave,
                _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["proveedor"]) + "|" + Convert.ToString(row["documento"]),
                _sel = false,
                _empresa = Convert.ToString(row["empresa"]),
                _documento = Convert.ToString(row["documento"]),
                _fecha = _tipoDoc == Config.eTipoDoc.Factura ? Convert.ToDateTime(row["fecha_fac"]) : Convert.ToDateTime(row["fecha"]),
                _proveedor = Convert.ToString(row["proveedor"]),
                _nombre = Convert.ToString(row["nombre"]),
                _importe = Convert.ToDecimal(row["importe"]),
                _facturable = Convert.ToBoolean(row["facturable"]),
                _divisa = Convert.ToString(row["abdiv"]),
                _factura = Convert.ToString(row["factura"]).Trim(),
                
                _enuso = Convert.ToBoolean(row["enuso"]),

            }).ToList<Interficies.IDocDetalle>();
        }


        /// <summary>
        /// Se obtiene la condición. Lo normal sería devolver la condición. Aunque en ocasiones como en el caso de
        /// la tabla de numeración se hace un procedimiento de obtención de fecha.
        /// </summary>
        /// <param name="toDetalle"></param>
        /// <param name="tcTabla"></param>
        /// <returns></returns>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
             
            string leCondicion = string.Empty;

            // Comparison is lower-cased and trimmed, so names from _lstTablas and 'C_ALBCOM' both
            // match.
            switch (tcTabla.ToLower().Trim())
            {
                // Header, lines and alb_fpa2 all key the note by empresa, proveedor and numero.
                case "c_albcom":
                case "d_albcom":
                case "alb_fpa2":
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) + " AND proveedor =" + DB.SQLString(toDetalle._proveedor, 0, ' ', false) +
                                                                                                        " AND numero  = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " ";
                    break;
                // multica3 also holds deposit rows under fichero = 4 in TipoComprasDeposito; here
                // fichero = 1 selects the rows copied with a note.
                case "multica3":
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) + " AND proveedor =" + DB.SQLString(toDetalle._proveedor, 0, ' ', false) +
                                                                                                        " AND numero  = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " and fichero = 1 ";
                    break;
                // portesc and comser store the note number in an albaran column.
                case "portesc":
                case "comser":
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) + " AND proveedor =" + DB.SQLString(toDetalle._proveedor, 0, ' ', false) +
                                                                                                        " AND albaran  = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " ";
                    break;
                // gas_alb and rep_gas match _documento against their factura column.
                case "gas_alb":
                case "rep_gas":
                    leCondicion = " empresa = " + DB.SQLString(toDetalle._empresa, 0, ' ', false) + " AND proveedor =" + DB.SQLString(toDetalle._proveedor, 0, ' ', false) +
                                                                                                        " AND factura  = " + DB.SQLString(toDetalle._documento, 0, ' ', false) + " ";
                    break;
            }
            
            // An unknown table gets '1 = 0' (no rows) after a message only under a debugger;
            // otherwise the empty condition is returned.
            if ( Debugger.IsAttached && string.IsNullOrWhiteSpace(leCondicion) )
            {
                    Functions._MessageBox("No existe condición para la tabla  " + tcTabla);
                    leCondicion = " 1 = 0 ";
            }
            return leCondicion;
         }

    }
}
