/*
 * Lists the payable remittances in REMESAPA that are not yet posted and moves a selected one, with
 * its payable notes, into the destination exercise. _ObtenerDatos reads each remittance with its
 * bank and the total of its PREVIS entries, and turns the rows into DocDetalle items keyed
 * "empresa|numero". _TraspasarDato copies the header, then moves the PAGARE_P notes reached
 * through PREVIS, and last deletes the header from the origin. Config._oDatos gives the databases
 * and origin exercise, and Config._Tipo decides whether remittances already in the destination are
 * hidden.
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
    public class TipoContaRemesaPago : TipoBaseConta, IDatos
    {
        /// <summary>
        /// REMESAPA is the header deleted last. "remesapa" is the only table _TraspasarDato copies
        /// and the only name ObtenerCondicion builds a filter for.
        /// </summary>
        public TipoContaRemesaPago() : base()
        {
            _pantalla = Listados.Pantalla.RemesaPago;
            _clave = eTipoDato.RemesaPago;
            _TablaRegistro = "REMESAPA";
            _lstTablas = new List<string> { "remesapa" };
            _NavegarPantalla = true;
            _NavegarPantallaEjerAnt = true;
        }

        public override void _ObtenerDatos(ref DataTable tdtDatos, ref List<IDocDetalle> tLstDetalle)
        {
            // The query below fills this table directly. A row needs an empresa, a number and a
            // date, and ASENTADA other than 'S'. importe is the PREVIS sum, or 0 when there is
            // none. enuso is true when EN_USO has a 'REMESAPA' key of origin exercise + empresa +
            // '|' + trimmed number.
            tdtDatos = new DataTable();
            var lcCampoAsientoDestino = string.Empty;
            var lcJoinDestino = string.Empty;
            var lcWhereDestino = string.Empty;

            // In a transfer run with a destination database, a left join on empresa and numero
            // plus a null test keeps only remittances missing from the destination REMESAPA. The
            // destination number is also appended to the GROUP BY because it is selected.
            if (Config._Tipo == eModo.Traspaso && !string.IsNullOrWhiteSpace(Config._oDatos._BdDestino))
            {
                lcCampoAsientoDestino = " , dest.numero ";
                lcJoinDestino = " left join " + BaseDatos(Config._oDatos._BdDestino, "REMESAPA") + " dest ON c.empresa = dest.empresa and c.numero = dest.numero ";
                //se cogen solo remesas que no estan en el destino
                lcWhereDestino = " AND " + DB._DBIsnull("dest.numero") + " ";
            }


            //siempre cogemos importe de previs
            DB.SQLExec(" SELECT c.empresa, c.numero, max(c.fecha) as fecha, max(c.tiporemesa) as tiporemesa,  max(c.banco) as banco, max(b.nombre) as nombrebanco, " +
              DB.SQLIif("sum(a.importe) is null", "0", "sum(a.importe)") + " as importe, " + DB.SQLBit(DB.SQLIif("uso.CLAVE is null", "0", "1")) + " as enuso " + lcCampoAsientoDestino +
              " From " + BaseDatos(Config._oDatos._BdOrigen, "REMESAPA") + " c " +
              " Left join " + BaseDatos(DB.DbComunes, "PREVIS") + " a On a.Empresa = c.Empresa And a.Remesa = c.Numero " +
              " Left join " + BaseDatos(Config._oDatos._BdOrigen, "BANCOS") + " b On b.codigo = c.banco " +
              " Left join " + DB.SQLDatabase("COMUNES", "EN_USO") + " uso ON uso.TIPO = 'REMESAPA' AND '" + Config._oDatos._EjerOrigen + "'+ c.EMPRESA + '|' + " + DB.SQLAlltrim("CONVERT(NVARCHAR(MAX), c.NUMERO)") + "" +
              " = uso.CLAVE " +
              lcJoinDestino +
              " WHERE c.empresa != '' and c.numero !='' and C.ASENTADA != 'S' and not " + DB._DBIsnull("c.fecha") + "  " + lcWhereDestino + " " +
              " group by c.empresa, c.numero, c.fecha " + lcCampoAsientoDestino, ref tdtDatos);

            // A null table leaves tLstDetalle untouched. A null bank becomes ""; otherwise the
            // value is the code, a space and the name, and a null name gives the code and a
            // trailing space.
            if (tdtDatos != null)
            {
                List<IDocDetalle> lstProv = new List<IDocDetalle>((from DataRow row in tdtDatos.AsEnumerable()
                                                                   select new DocDetalle
                                                                   {
                                                                       _clave = this._clave,
                                                                       _clavedoc = Convert.ToString(row["empresa"]) + "|" + Convert.ToString(row["numero"]),
                                                                       _sel = false,
                                                                       _empresa = Convert.ToString(row["empresa"]),
                                                                       _documento = Convert.ToString(row["numero"]),
                                                                       _fecha = Convert.ToDateTime(row["fecha"]),
                                                                       _tiposepa = ObtenerTipoSepa(Convert.ToInt32(row["tiporemesa"])),
                                                                       _banco = DBNull.Value.Equals(row["banco"]) ? "" : Convert.ToString(row["banco"]) + " " + Convert.ToString(row["nombrebanco"]),
                                                                       _importe = DBNull.Value.Equals(row["importe"]) ? 0m : Convert.ToDecimal(row["importe"]),
                                                                       _enuso = Convert.ToBoolean(row["enuso"])
                                                                   })).ToList();
                tLstDetalle = lstProv;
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
        /// Opens the payment remittance screen for this empresa and number, with an empty third
        /// argument. Nothing happens if either value is blank.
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
        /// Returns false on the first table copy failure, before any delete. After a successful
        /// copy the notes are moved and the origin header deleted, and true is returned regardless
        /// of those two steps.
        /// </summary>
        public override bool _TraspasarDato(IDocDetalle toDetalle)
        {
            var lcCondicion = string.Empty;
            var toParams = new _Params();
            // _Params carries the origin exercise. TraspasarPagares reuses this same object and
            // overwrites its table and condition for each note.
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

            //los pagares de pago de una remesas son segun la tabla PREVIS de pagos, los borramos también del origen
            TraspasarPagares(toDetalle, toParams);

            //cabecera la ultima 
            lcCondicion = ObtenerCondicion(toDetalle, _TablaRegistro);
            // Reached only after the header copy succeeded, so the origin header is never removed
            // without first being copied.
            Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, this._TablaRegistro) + " WHERE " + lcCondicion);

            return true;
        }

        /// <summary>
        /// Returns "empresa|documento" for a detail, the same shape as _clavedoc, and "" for null.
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
        /// Only "remesapa", compared after lower-casing and trimming, gets a filter on empresa and
        /// numero. Any other name yields an empty string.
        /// </summary>
        private string ObtenerCondicion(IDocDetalle toDetalle, string tcTabla)
        {
            string lcCondicion = string.Empty;

            if (tcTabla.ToLower().Trim() == "remesapa")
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
        /// Finds the PAGARE_P notes whose empresa, bank and number match a PREVIS entry of this
        /// remittance with a non-empty num_pag. Each one is copied to the destination by empresa,
        /// proveedor and pagare and then deleted from the origin. Always returns true.
        /// </summary>
        private bool TraspasarPagares(IDocDetalle toDetalle, _Params toParams)
        {
                DataTable dtPagares = new DataTable();
                string lcCondicion = string.Empty;

                //Pagare o PagareBanco en un campo papel por empresa
                DB.SQLExec(" SELECT c.empresa, c.proveedor, c.pagare  From " + BaseDatos(Config._oDatos._BdOrigen, "PAGARE_P") + " c  " +
                " Inner join " + BaseDatos(DB.DbComunes, "PREVIS") + " previs on c.EMPRESA = previs.EMPRESA and c.BANCO = previs.BANCO and c.PAGARE = previs.NUM_PAG " +
                " WHERE previs.empresa = " + DB.SQLString(toDetalle._empresa) +
                " and previs.remesa = " + DB.SQLString(toDetalle._documento) + " and previs.num_pag != ''", ref dtPagares);

                // No matching notes leaves nothing to move.
                if (dtPagares == null || dtPagares.Rows.Count == 0)
                { return true; };

                // Each note is handled on its own, so a failed copy skips only that note.
                foreach (DataRow row in dtPagares.Rows)
                {
                    lcCondicion = " empresa = " + DB.SQLString(Convert.ToString(row["empresa"])) +
                        " and proveedor = " + DB.SQLString(Convert.ToString(row["proveedor"])) +
                        " and pagare = " + DB.SQLString(Convert.ToString(row["pagare"])) + " ";

                    toParams._Tabla = "PAGARE_P";
                    toParams._Condicion = lcCondicion;
                    // The source note is deleted only when the copy succeeds.
                    if (!Functions._TraspasarDatosEjer(toParams))
                    {
                        continue;
                    }

                    //Borramos los pagare ya traspasados
                    Functions._SQLExec("DELETE " + Config.BaseDatos(Config._oDatos._BdOrigen, "PAGARE_P") + " WHERE " + lcCondicion);

                }
                return true;
        }


        /// <summary>
        /// 0 gives "Ninguno". Other values are looked up in TipoEsquemaRemesaSepaPagos and give
        /// null if no member has that value.
        /// </summary>
        private string ObtenerTipoSepa(int tnTipoSepa)
        {
            if (tnTipoSepa == 0)
            {
                return "Ninguno";
            }

            var nom = Enum.GetName(typeof(TipoEsquemaRemesaSepaPagos), tnTipoSepa);

            return nom;
        }

        /// <summary>
        /// Builds, from one row, the same DocDetalle as the projection in _ObtenerDatos, with the
        /// bank as code, space and name.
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
                _banco = DBNull.Value.Equals(row["banco"]) ? "" : Convert.ToString(row["banco"]) + " " + Convert.ToString(row["nombrebanco"]),
                _importe = DBNull.Value.Equals(row["importe"]) ? 0m : Convert.ToDecimal(row["importe"]),
                _enuso = Convert.ToBoolean(row["enuso"])
            };

        }

        #endregion
    }
}
