/*
 * Builds the printable and report data for a purchase document, and starts its printing.
 * _AgruparPorArticulo takes a table of line rows, gives the "AMP" rows and their partner rows a
 * shared key, and then merges rows that have identical item, price, tax, discount and location
 * data into summed rows in a copy of the table's schema. _ValidaLineaSageReports decides whether a
 * line is loaded into the report; only the last line of _Lineas can be left out.
 * _Obtener_Datos_SageReports_Adicional reads the stored header and detail rows for _Empresa and
 * _Numero and copies their columns into the given report table. _PrintVFP and _Show_Print start
 * printing, either through VFP forms and functions or through the frmImprimirDocCompra dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using brinoria.db;
using brinoria.netvfp;
using brinoria.ewbase;
using System.ComponentModel;
using System.Web.Script.Serialization;
using brinoria.cliente;
using Newtonsoft.Json;
using brinoria.interficies;

namespace brinoria.docscompra
{
    public partial class DocsCompra
    {        
        public partial class ewDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie> 
            : IDocCompra<_TipoDocCompraCab, _TipoDocCompraLin, _TipoDocCompraPie>, IDocumentoTipado, IDocumentoImprimible,
              ISageReportsFilterProvider, ISageReportsDataProvider, ISageReportsEditDataProvider, IDocumentoImprimibleVFP,
              IDisposable, IDivisaOperableTipoCambio, IDivisaOperable, IProgresoObservable<ProgresoProceso>,
              INotifyPropertyChanged, IGestionDocumental, IMarcaImpreso, IAddons, IGetPropiedades
            where _TipoDocCompraCab : IDocCompraCab
            where _TipoDocCompraLin : IDocCompraLin
            where _TipoDocCompraPie : IDocCompraPie
        {

            #region Funciones protegidas

            /// <summary>
            /// Merges line rows into one row per distinct combination of item data and returns them
            /// in a new table with the same columns; the input table is only changed in its
            /// escandal values.
            /// </summary>
            protected virtual DataTable _AgruparPorArticulo(DataTable tdtLineas)
            {
                // ToList fixes the set of "AMP" rows before the loop, so the escandal values
                // rewritten inside the loop do not change which rows are visited.
                foreach (var lin in (from loRow in tdtLineas.AsEnumerable() where Convert.ToString(loRow["escandal"]).StartsWith("AMP") select loRow).ToList())
                {
                    // The partner key is made by removing every "AMP", trimming, and then
                    // appending "AMP" at the end. For example, "AMP 45" becomes "45AMP", and the
                    // search then looks for rows whose trimmed escandal equals "45AMP".
                    string lcEscandall = $"{Convert.ToString(lin["escandal"]).Replace("AMP", "").Trim()}AMP";
                    var llstMatch = (from loRowEscandall in tdtLineas.AsEnumerable() where Convert.ToString(loRowEscandall["escandal"]).Trim() == lcEscandall select loRowEscandall).ToList();
                    if (llstMatch.Count > 0)
                    {
                        // The shared key starts with "@AMP@", followed by this row's code,
                        // description, size, colour, price, VAT, surcharge, dto1, dto2 and ubica,
                        // each separated by "@". The partners' trimmed descriptions, joined by
                        // "@", are then appended directly after ubica.
                        lcEscandall = $"@AMP@{lin["codigo"]}@{lin["descripcion"]}@{lin["talla"]}@{lin["color"]}@{lin["precio"]}@{lin["percen_iva"]}@{lin["percen_recarg_iva"]}@{lin["dto1"]}@{lin["dto2"]}@{lin["ubica"]}";
                        lcEscandall += string.Join("@", llstMatch.Select(a => Convert.ToString(a["descripcion"]).Trim()));
                        lin["escandal"] = lcEscandall;
                        // The source row and every partner get the same key. Only escandal values
                        // that start with "@AMP@" are kept in the grouping below, so these rows
                        // stay apart from ordinary lines that have the same other fields.
                        llstMatch.ForEach(a => { a["escandal"] = lcEscandall; });
                    }
                }

                // A null discount column groups as 0. precio, preciomon, the VAT percentages,
                // peso, unidades, cajas, importe, importemon and escandal are read with no null
                // guard, so those columns must hold values. Any escandal that does not start with
                // "@AMP@" becomes empty, so it does not split groups.
                var lloLineasAgrupLote = from linea in tdtLineas.AsEnumerable()
                                         group linea by new
                                         {
                                             codigo = linea.Field<string>("codigo"),
                                             definicion = linea.Field<string>("descripcion"),
                                             talla = linea.Field<string>("talla"),
                                             color = linea.Field<string>("color"),
                                             precio = linea.Field<decimal>("precio"),
                                             preciomon = linea.Field<decimal>("preciomon"),
                                             percen_iva = linea.Field<decimal>("percen_iva"),
                                             percen_recarg_iva = linea.Field<decimal>("percen_recarg_iva"),
                                             dto1 = linea.IsNull("dto1") ? 0M : linea.Field<decimal>("dto1"),
                                             dto2 = linea.IsNull("dto2") ? 0M : linea.Field<decimal>("dto2"),
                                             dto3 = linea.IsNull("dto3") ? 0M : linea.Field<decimal>("dto3"),
                                             dto4 = linea.IsNull("dto4") ? 0M : linea.Field<decimal>("dto4"),
                                             dto5 = linea.IsNull("dto5") ? 0M : linea.Field<decimal>("dto5"),
                                             dto6 = linea.IsNull("dto6") ? 0M : linea.Field<decimal>("dto6"),
                                             ubica = linea.Field<string>("ubica"),
                                             escandal = linea.Field<string>("escandal").StartsWith("@AMP@") ? linea.Field<string>("escandal").Trim() : string.Empty
                                         } into grup
                                         select new
                                         {
                                             // Amounts are summed over each group, and series
                                             // keeps only the non-blank series strings. For
                                             // example, two rows with 5 units each and servidas of
                                             // 2 and null give unidades 10 and pendientes 3 + 5 =
                                             // 8. When the servidas column is missing, pendientes
                                             // equals unidades.
                                             grup.Key.codigo,
                                             grup.Key.definicion,
                                             grup.Key.talla,
                                             grup.Key.color,
                                             grup.Key.precio,
                                             grup.Key.preciomon,
                                             grup.Key.dto1,
                                             grup.Key.dto2,
                                             grup.Key.dto3,
                                             grup.Key.dto4,
                                             grup.Key.dto5,
                                             grup.Key.dto6,
                                             grup.Key.ubica,
                                             grup.Key.percen_iva,
                                             grup.Key.percen_recarg_iva,
                                             peso = grup.Sum(camp => camp.Field<decimal>("peso")),
                                             series = grup.Select(linea => linea.Field<string>("series")).Where(serie => !serie.Trim().Equals(string.Empty)),
                                             unidades = grup.Sum(camp => camp.Field<decimal>("unidades")),
                                             pendientes = grup.Sum(camp => camp.Field<decimal>("unidades") - (camp.Table.Columns.Contains("servidas") && !camp.IsNull("servidas") ? camp.Field<decimal>("servidas") : 0M)),
                                             cajas = grup.Sum(camp => camp.Field<decimal>("cajas")),
                                             importe = grup.Sum(camp => camp.Field<decimal>("importe")),
                                             importemon = grup.Sum(camp => camp.Field<decimal>("importemon"))
                                         };

                // Clone copies only the schema, so any column not assigned below (escandal,
                // series, servidas and others) stays null in the grouped rows.
                var dtResuelto = tdtLineas.Clone();

                foreach (var row in lloLineasAgrupLote)
                {
                    var llrw = dtResuelto.NewRow();
                    llrw["codigo"] = row.codigo;
                    llrw["descripcion"] = Convert.ToString(row.definicion).Trim();
                    // The series are joined with ", " and added on a new line after the
                    // description. For example, "TORNILLO" with series S1 and S2 becomes
                    // "TORNILLO", a line break, then "SERIES: S1, S2".
                    if (row.series.Count() > 0)
                    {
                        string lcseries = string.Join(", ", row.series);
                        if (!string.IsNullOrEmpty(lcseries))
                        {
                            llrw["descripcion"] = $"{llrw["descripcion"]}{Environment.NewLine}SERIES: {lcseries}";
                        }
                    }
                    llrw["peso"] = row.peso;
                    llrw["color"] = row.color;
                    llrw["talla"] = row.talla;
                    llrw["unidades"] = row.unidades;
                    llrw["cajas"] = row.cajas;
                    llrw["precio"] = row.precio;
                    llrw["dto1"] = row.dto1;
                    llrw["dto2"] = row.dto2;
                    llrw["dto3"] = row.dto3;
                    llrw["dto4"] = row.dto4;
                    llrw["dto5"] = row.dto5;
                    llrw["dto6"] = row.dto6;
                    llrw["importe"] = row.importe;
                    llrw["preciomon"] = row.preciomon;
                    llrw["importemon"] = row.importemon;
                    llrw["ubica"] = row.ubica;
                    // Every grouped row gets linia -1 in place of the line numbers of the rows it
                    // merged.
                    llrw["linia"] = -1;
                    llrw["percen_iva"] = row.percen_iva;
                    llrw["percen_recarg_iva"] = row.percen_recarg_iva;

                    // pendientes is written only when the input table has that column.
                    if (llrw.Table.Columns.Contains("pendientes"))
                    {
                        llrw["pendientes"] = row.pendientes;
                    }
                    dtResuelto.Rows.Add(llrw);
                }

                return dtResuelto;
            }

            /// <summary>
            /// Esta función valida que se carguen dentro del etio las líneas introducidas validadas
            /// </summary>
            /// <param name="toLin"></param>
            /// <returns></returns>
            protected virtual bool _ValidaLineaSageReports(IDocCompraLin toLin)
            {
                // Every line except the last one of _Lineas is always loaded. The last one is
                // loaded only if it has a description, an article or a VAT type.
                bool llCargaLinea = true;
                string lcDescripcion = Convert.ToString(toLin._Definicion).Trim();
                string lcArticulo = Convert.ToString(toLin._Articulo).Trim();
                string lcTipoIva = Convert.ToString(toLin._TipoIva).Trim();
                // This compares object references, and _Lineas must not be empty, because Last
                // throws on an empty sequence.
                if (toLin == (object)_Lineas.Last())
                {
                    llCargaLinea = !string.IsNullOrEmpty(lcDescripcion) || !string.IsNullOrEmpty(lcArticulo) || !string.IsNullOrEmpty(lcTipoIva);
                }
                return llCargaLinea;
            }

            #endregion

            #region Funciones Públicas

            /// <summary>
            /// Adds to tdtDatos every header and detail column that it lacks, using lower-case
            /// names and the default string type. It then fills those columns in each row, from the
            /// first header row and from the detail row with the same linia. Columns that already
            /// exist in tdtDatos are never written.
            /// </summary>
            public virtual void _Obtener_Datos_SageReports_Adicional(DataTable tdtDatos)
            {                                
                DataTable ldtMaestroAux = new DataTable();
                DataTable ldtDetalles = new DataTable();
                List<string> llstColumnasParticulares = new List<string>();
                List<string> llstColumnasGenerales = new List<string>();
                string lcJoinClientes = "";
                
                if (_llLineasCliente)
                {
                    // The clients table is left-joined on d.cliente only when _llLineasCliente is
                    // set.
                    lcJoinClientes = " Left Join " + DB.SQLDatabase("GESTION", "CLIENTES") + " cli On d.cliente = cli.codigo ";
                }
                string llcMaestro;
                string lcDetalles;
                // A blank header supplier means the document is found by company and number only.
                // Otherwise the supplier must also match, both in the header filter and in the
                // header-detail join.
                if (string.IsNullOrWhiteSpace(_Cabecera._Proveedor))
                {
                    llcMaestro = string.Format("SELECT c.* FROM {0} c Where c.empresa = {1} and c.numero = {2}  Order by c.empresa,c.numero ", DB.SQLDatabase("GESTION", _cTablaCab), DB.SQLString(_Empresa), DB.SQLString(_Numero));
                    lcDetalles = string.Format("SELECT d.* FROM {0} c  Inner Join {1} d On d.empresa = c.empresa and d.numero = c.numero  " + lcJoinClientes + " Where c.empresa = {2} and  c.numero = {3}  Order by c.empresa,c.numero,d.linia ", DB.SQLDatabase("GESTION", _cTablaCab), DB.SQLDatabase("GESTION", _cTablaDatos), DB.SQLString(_Empresa), DB.SQLString(_Numero));
                }
                else
                {
                    llcMaestro = string.Format("SELECT  c.* FROM {0} c Where c.empresa = {1} and  c.numero = {2} and c.proveedor = {3}  Order by c.empresa,c.numero ", DB.SQLDatabase("GESTION", _cTablaCab), DB.SQLString(_Empresa), DB.SQLString(_Numero), DB.SQLString(_Cabecera._Proveedor));
                    lcDetalles = string.Format("SELECT d.* FROM {0} c  Inner Join {1} d  On d.empresa = c.empresa and d.numero = c.numero and d.proveedor = c.proveedor " + lcJoinClientes + " Where c.empresa = {2} and  c.numero = {3} and c.proveedor = {4}  Order by c.empresa,c.numero,d.linia ", DB.SQLDatabase("GESTION", _cTablaCab), DB.SQLDatabase("GESTION", _cTablaDatos), DB.SQLString(_Empresa), DB.SQLString(_Numero), DB.SQLString(_Cabecera._Proveedor));
                }

                // Both queries must succeed. If the header query fails, the detail query is not
                // run and tdtDatos is left unchanged.
                if (DB.SQLExec(llcMaestro, ref ldtMaestroAux) && DB.SQLExec(lcDetalles, ref ldtDetalles))
                {                    
                    foreach (DataColumn ldrColumn in ldtMaestroAux.Columns)
                    {
                        string lcNombreColumna = ldrColumn.ColumnName.ToLower();
                        if (!tdtDatos.Columns.Contains(lcNombreColumna))
                        {
                            tdtDatos.Columns.Add(lcNombreColumna);
                            // The header columns are added first, so a column name present in both
                            // tables is listed only as general and is filled from the header,
                            // never from the detail row.
                            llstColumnasGenerales.Add(lcNombreColumna);
                        }
                    }
                    foreach (DataColumn ldrColumn in ldtDetalles.Columns)
                    {
                        string lcNombreColumna = ldrColumn.ColumnName.ToLower();
                        if (!tdtDatos.Columns.Contains(lcNombreColumna))
                        {
                            tdtDatos.Columns.Add(lcNombreColumna);
                            llstColumnasParticulares.Add(lcNombreColumna);
                        }
                    }
                    // Values are copied only when a header row and at least one detail row were
                    // found. Otherwise the new columns stay empty.
                    if (ldtMaestroAux.Rows.Count > 0 && ldtDetalles.Rows.Count > 0)
                    {
                        foreach (DataRow ldrRow in tdtDatos.Rows)
                        {
                            foreach (string lcReferencia in llstColumnasGenerales)
                            {
                                ldrRow[lcReferencia] = ldtMaestroAux.Rows[0][lcReferencia];
                            }
                            // Each row is matched by its own linia value. For example, linia 3
                            // gives the filter "linia = 3", and the first matching detail row is
                            // copied. Rows whose linia matches no detail row keep null detail
                            // columns.
                            DataRow[] ladrRows = ldtDetalles.Select(string.Format("linia = {0}", ldrRow["linia"]));
                            if (ladrRows.Length != 0)
                            {
                                foreach (string lcReferencia in llstColumnasParticulares)
                                {
                                    ldrRow[lcReferencia] = ladrRows[0][lcReferencia];
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns false only when the VFP call throws. _DocPrint must be a DocPrintCompra,
            /// because a failed cast leaves lopDoc null and the first property read fails before
            /// the try.
            /// </summary>
            public virtual bool _PrintVFP()
            {
                DocPrintCompra lopDoc = this._DocPrint as DocPrintCompra;

                bool llcParejaCC = true;

                string lcCodIdioma = lopDoc._Idioma;
                // The language code is kept only if an Idiomas record with that code loads with a
                // non-blank name. Otherwise VFP receives an empty code.
                if (!string.IsNullOrWhiteSpace(lcCodIdioma))
                {
                    var lofIdioma = new Idiomas { _Codigo = lcCodIdioma };
                    lofIdioma._Load();
                    if (string.IsNullOrWhiteSpace(lofIdioma._Nombre)) lcCodIdioma = "";
                }

                try
                {
                    if (lopDoc._Imprimir)
                    {
                        // The VFP form reads these values by position, so their order must not
                        // change. The entry near the end is 2 when only pending receipts are
                        // printed and 1 otherwise.
                        object[] laPars = new object[] { 2, _ReportBase, _Numero, _Cabecera._Divisa,
                        _Cabecera._Proveedor, lopDoc._IVA_Desglosado, lopDoc._Valorado, lopDoc._Imprimir,
                        "", "", false, lcCodIdioma, lopDoc._Destinatario_Email, lopDoc._Ruta_Fichero,
                        lopDoc._SoloPenReci ? 2 : 1, lopDoc._Vista_Preliminar };
                        NETVFP._Abrir_Formulario_VFP("FRMFUNSNET", laPars);
                    }
                    // Series printing is controlled by its own flag and does not depend on
                    // _Imprimir. It is skipped if the main print above throws.
                    if (lopDoc._Imprimir_Series)
                    {
                        object[] laPars = new object[] { _Empresa, _Numero, _Cabecera._Proveedor, _Cabecera._Fecha, _Cabecera._Divisa };
                        NETVFP._Ejecutar_Funcion_VFP("IMPRIMIR_SERIES_ALBARAN_COMPRA", laPars, false);
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged and not rethrown, so callers only see the false
                    // result.
                    DB.Registrar_Error(e);
                    llcParejaCC = false;
                }

                return llcParejaCC;
            }

            #endregion

            #region Implementación de Interfaces

            /// <summary>
            /// Opens the print options dialog for this document and returns true only when it is
            /// closed with OK.
            /// </summary>
            bool IDocumentoImprimible._Show_Print(Int32 tnAbrirEn)
            {
                frmImprimirDocCompra lofrmImprimirDoc = new frmImprimirDocCompra(this);
                lofrmImprimirDoc._ShowDialog();
                return lofrmImprimirDoc.DialogResult == DialogResult.OK;
            }
            #endregion
        }
    }
}
