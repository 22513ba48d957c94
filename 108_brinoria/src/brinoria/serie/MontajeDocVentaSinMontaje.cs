/*
 * Manages the list of montaje codes chosen for a sales document line. _ComprobarValor checks a
 * code against the line's article, the document's warehouse and the code's availability. The
 * _Save_ methods then add, swap or remove the code in a List<string> kept in the line's
 * _Traspasar_Extensiones, which only obveVanLinPED and obveVanLinPRESUP lines carry; for any other
 * line the list is built, edited and dropped. Each _Save_ method writes the whole edited list back
 * through Actualizar_Lista_Extensiones, while _Delete removes the code in place from the list the
 * line returns. _ConsultarDatos lists the codes as numbered rows, and _Show opens the selection
 * form, pre-filling it from the line's detail table for obveVanLinPRESUP lines.
 */
namespace brinoria.serie
{
    using brinoria.db;
    using brinoria.ewbase;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Windows.Forms;

    public class MontajeDocVentaSinMontaje : Montaje, ILinVenDetOperable
    {
        // Methods
        public MontajeDocVentaSinMontaje()
        {
        }

        public MontajeDocVentaSinMontaje(string tcMontaje, brinoria.interficies.IDocumentLinea toDocumentoLin = null) : base(tcMontaje, toDocumentoLin)
        {
        }

        public bool _ObtenerSeriesPermitidas(ref List<string> tlisValidas)
        {
            return false;
        }

        /// <summary>
        /// Checks run in the order article, warehouse, availability, and the first one that fails
        /// sets tcMensaje and returns false; on success tcMensaje is left untouched. A null
        /// _Disponible is reported as a code that does not exist.
        /// </summary>
        public bool _ComprobarValor(LinVenDetSeries toLineaSerie, string tcValor, bool tlAbono, brinoria.interficies.IDocumentLinea toLinea, ref string tcMensaje)
        {
            bool? nullable;
            MontajeInfo info = new MontajeInfo(tcValor);
            if (info._ValidarArticulo(toLinea) == false)
            {
                object[] objArray1 = new object[2];
                objArray1[0] = Environment.NewLine;
                objArray1[1] = tcValor;
                // The newline is joined straight into the format text and {1} is filled with
                // tcValor, so the message ends with a second line reading "Montaje: " plus the
                // code; element 0 of the array is never used as a placeholder.
                tcMensaje = string.Format("El montaje introducido no pertenece al artículo de la línea." + objArray1[0] + "Montaje: {1}", objArray1);
                return false;
            }
            if (info._ValidarAlmacen(toLinea) == false)
            {
                object[] objArray2 = new object[2];
                objArray2[0] = Environment.NewLine;
                objArray2[1] = tcValor;
                tcMensaje = string.Format("El almacén del modelo no corresponde al almacén del documento. Si desea asignar este modelo a este albarán antes debe realizar un albarán de traspaso." + objArray2[0] + "Montaje: {1}", objArray2);
                return false;
            }
            nullable = info._Disponible;
            if (nullable != null)
            {
                // For a normal sale the montaje passes only when _Disponible is true.
                if (!tlAbono)
                {
                    if (nullable.Value)
                    {
                        return true;
                    }
                    tcMensaje = "El montaje introducido está dado de baja.";
                    return false;
                }
                // For an abono the rule is reversed: _Disponible is known to be non-null here, so
                // the test fails only when it is true, and only a montaje that is not available
                // passes.
                bool flag = false;
                if (!((nullable.GetValueOrDefault() == flag) && (nullable != null)))
                {
                    tcMensaje = "El montaje introducido no está dado de baja.";
                    return false;
                }
                return true;
            }
            tcMensaje = "El montaje introducido no existe.";
            return false;
        }

        /// <summary>
        /// The code is removed from the list instance the line returns, and unlike
        /// _Save_ValueToNull the list is not assigned back. Returns false for line types other than
        /// obveVanLinPED and obveVanLinPRESUP, for a missing list, or for a code not in the list.
        /// </summary>
        public bool _Delete(string tcMontaje, brinoria.interficies.IDocumentLinea toLinea, bool tlAbono, object sender = null)
        {
            List<string> list = null;
            var loReturn = false;
            if (toLinea is brinoria.docsven.obveVanLinPED)
            {
                brinoria.docsven.obveVanLinPED e = (brinoria.docsven.obveVanLinPED)toLinea;
                list = e._Traspasar_Extensiones as List<string>;
            }
            else if (toLinea is brinoria.docsven.obveVanLinPRESUP)
            {
                brinoria.docsven.obveVanLinPRESUP e2 = (brinoria.docsven.obveVanLinPRESUP)toLinea;
                list = e2._Traspasar_Extensiones as List<string>;
            }

            if (list != null)
            {
                loReturn = list.Remove(tcMontaje);
            }
            return loReturn;
        }

        /// <summary>
        /// NUMERO and SERIE columns are added to tdtDatos, so the table must not already have
        /// columns with those names or DataColumnCollection throws a DuplicateNameException. Rows
        /// are numbered from 1 in list order: codes [A, B] give (1, A) and (2, B). An empty list
        /// leaves the columns with no rows, and the result is always true.
        /// </summary>
        public bool _ConsultarDatos(brinoria.interficies.IDocumentLinea toLinea, ref DataTable tdtDatos)
        {
            List<string> list = null;
            bool flag = true;
            DataColumn column = new DataColumn("NUMERO", typeof(int));
            DataColumn column2 = new DataColumn("SERIE", typeof(string));
            tdtDatos.Columns.AddRange(new DataColumn[] { column, column2 });
            list = Obtener_Lista_Extensiones(toLinea, true);
            if (list != null)
            {
                int num = 1;
                foreach (string str in list)
                {
                    DataRow row = tdtDatos.NewRow();
                    row["NUMERO"] = num;
                    row["SERIE"] = str;
                    tdtDatos.Rows.Add(row);
                    num++;
                }
            }
            return flag;
        }

        /// <summary>
        /// The code is appended only if it is absent, so no duplicate enters the list here, and the
        /// list is then written back; returns true in every case.
        /// </summary>
        public bool _Save_NullToValue(string tcMontaje, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            bool flag = true;
            List<string> list = Obtener_Lista_Extensiones(toLinea, true);
            if (!list.Contains(tcMontaje))
            {
                list.Add(tcMontaje);
            }
            Actualizar_Lista_Extensiones(toLinea, list);
            return flag;
        }

        /// <summary>
        /// _OldVal is swapped for _NewVal, both compared as strings. The result only reports
        /// whether the old value was found: with [A, B], A to C gives [B, C] and true, while X to C
        /// gives [A, B, C] and false even though C was added.
        /// </summary>
        public bool _Save_ValueToValue(ewCampo toMontajes, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            List<string> list = Obtener_Lista_Extensiones(toLinea, true);
            bool flag = list.Remove(toMontajes._OldVal.ToString());
            if (!list.Contains(toMontajes._NewVal.ToString()))
            {
                list.Add(toMontajes._NewVal.ToString());
            }
            Actualizar_Lista_Extensiones(toLinea, list);
            return flag;
        }

        /// <summary>
        /// The code is removed and the list is written back; the result tells whether the code was
        /// present.
        /// </summary>
        public bool _Save_ValueToNull(string tcMontaje, brinoria.interficies.IDocumentLinea toLinea, object sender = null)
        {
            List<string> list = Obtener_Lista_Extensiones(toLinea, true);
            if (list == null)
            {
                list = new List<string>();
            }
            bool flag = list.Remove(tcMontaje);
            Actualizar_Lista_Extensiones(toLinea, list);
            return flag;
        }

        /// <summary>
        /// toPadre is cast before any type test, so it must be a
        /// LinVenDet&lt;LinVenDetSeriesMontajes&gt; or an InvalidCastException is thrown. The
        /// dialog is modal, and true is returned once it closes.
        /// </summary>
        public bool _Show(object toPadre, brinoria.interficies.IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmVentaSeriesMontajes forms = new brinoria.serie.Forms.frmVentaSeriesMontajes();
            forms._LinVenDetSeries = (brinoria.docventatpv.LinVenDet<LinVenDetSeriesMontajes>)toPadre;
            // For obveVanLin lines, the header warehouse of the line's document is set to the
            // operations warehouse of toPadre; the assignment goes through dynamic, so its member
            // names are resolved only at run time.
            if ((toLinea is brinoria.docsven.Docsven.obveVanLin) && (toPadre is brinoria.docventatpv.LinVenDet<LinVenDetSeriesMontajes>))
            {
                ((dynamic)((brinoria.docsven.Docsven.obveVanLin)toLinea).DocVenta)._Cabecera._Almacen = ((brinoria.docventatpv.LinVenDet<LinVenDetSeriesMontajes>)toPadre)._AlmacenOperaciones;
            }
            if (toLinea is brinoria.docsven.obveVanLinPRESUP)
            {
                int num = 0;
                int num2 = 0;
                brinoria.docsven.obveVanLinPRESUP presup = (brinoria.docsven.obveVanLinPRESUP)toLinea;
                DataTable ldtAux = new DataTable();
                // When no transfer quantity is set, the number of units to fill falls back to
                // _UnidadesConSerie.
                decimal _Traspasar_Unidades = presup._Traspasar_Unidades;
                if (_Traspasar_Unidades == decimal.Zero)
                {
                    _Traspasar_Unidades = presup._UnidadesConSerie;
                }
                brinoria.docsven.ExtensionesVentasExt.__Obtener_Detalle(presup, ref ldtAux);
                if (ldtAux.Rows.Count > 0)
                {
                    // num walks the detail rows and advances on every pass; num2 walks the form
                    // slots and advances only when it copies a row whose VENTA and DEPOSITO are
                    // empty. Rows are examined only as far as the number of slots. Example: 2
                    // units, 3 slots, rows r0 (VENTA set), r1 = X, r2 = Y: r0 is skipped, slot 0
                    // gets X, slot 1 gets Y.
                    foreach (LinVenDetSeriesMontajes montajes in forms._LinVenDetSeries._lisCodigos)
                    {
                        if (((_Traspasar_Unidades > num2) && (ldtAux.Rows.Count > num)) && string.IsNullOrWhiteSpace(ldtAux.Rows[num]["VENTA"].ToString()) && string.IsNullOrWhiteSpace(ldtAux.Rows[num]["DEPOSITO"].ToString()))
                        {
                            forms._LinVenDetSeries._lisCodigos[num2]._Codigo = ldtAux.Rows[num]["SERIE"].ToString();
                            num2++;
                        }
                        num++;
                    }
                }
            }
            forms._ShowDialog();
            return true;
        }

        /// <summary>
        /// Works like the two-argument _Show, with the same cast of toPadre and the same warehouse
        /// copy, but sets a read-only flag and does not pre-fill codes.
        /// </summary>
        public bool _Show(object toPadre, bool tlReadOnly, brinoria.interficies.IDocumentLinea toLinea)
        {
            brinoria.serie.Forms.frmVentaSeriesMontajes forms = new brinoria.serie.Forms.frmVentaSeriesMontajes();
            forms._ReadOnly = tlReadOnly;
            forms._LinVenDetSeries = (brinoria.docventatpv.LinVenDet<LinVenDetSeriesMontajes>)toPadre;
            if ((toLinea is brinoria.docsven.Docsven.obveVanLin) && (toPadre is brinoria.docventatpv.LinVenDet<LinVenDetSeriesMontajes>))
            {
                ((dynamic)((brinoria.docsven.Docsven.obveVanLin)toLinea).DocVenta)._Cabecera._Almacen = ((brinoria.docventatpv.LinVenDet<LinVenDetSeriesMontajes>)toPadre)._AlmacenOperaciones;
            }
            forms._ShowDialog();
            return true;
        }

        public bool _ActualizarPosicionTabla(string tcMontaje, string tcNumero, brinoria.interficies.IDocumentLinea toLinea)
        {
            return true;
        }

        /// <summary>
        /// The list is stored on obveVanLinPED and obveVanLinPRESUP lines; for any other line type
        /// the call does nothing.
        /// </summary>
        private static void Actualizar_Lista_Extensiones(brinoria.interficies.IDocumentLinea toLinea, List<string> tlisSeleccionadas)
        {
            if (toLinea is brinoria.docsven.obveVanLinPED)
            {
                brinoria.docsven.obveVanLinPED e = (brinoria.docsven.obveVanLinPED)toLinea;
                e._Traspasar_Extensiones = tlisSeleccionadas;
            }
            else if (toLinea is brinoria.docsven.obveVanLinPRESUP)
            {
                brinoria.docsven.obveVanLinPRESUP e2 = (brinoria.docsven.obveVanLinPRESUP)toLinea;
                e2._Traspasar_Extensiones = tlisSeleccionadas;
            }
        }

        /// <summary>
        /// _Traspasar_Extensiones is read as a List&lt;string&gt;, so a value of any other type
        /// reads as null, just like a missing one. With tlCrearSiEsNull, which every caller here
        /// passes as true, a new empty list is returned instead of null, but it is not stored on
        /// the line until Actualizar_Lista_Extensiones is called.
        /// </summary>
        private static List<string> Obtener_Lista_Extensiones(brinoria.interficies.IDocumentLinea toLinea, bool tlCrearSiEsNull = true)
        {
            List<string> list = null;
            if (toLinea is brinoria.docsven.obveVanLinPED)
            {
                brinoria.docsven.obveVanLinPED e = (brinoria.docsven.obveVanLinPED)toLinea;
                list = e._Traspasar_Extensiones as List<string>;
            }
            else if (toLinea is brinoria.docsven.obveVanLinPRESUP)
            {
                brinoria.docsven.obveVanLinPRESUP e2 = (brinoria.docsven.obveVanLinPRESUP)toLinea;
                list = e2._Traspasar_Extensiones as List<string>;
            }
            if ((list == null) && tlCrearSiEsNull)
            {
                list = new List<string>();
            }
            return list;
        }
    }
}
