/*
 * Keeps three parts of a deposit of accounts in memory as binding lists and moves them between
 * those lists, the GESTION tables and disk: the cash-flow statement built from the annual
 * templates, the attached documents stored in DC_INSTD, and the profit-and-loss lines stored in
 * DC_PYG. Every query is keyed on _Codigo. Attachments share two pieces of state, the next line
 * number lnLinea and a queue of file paths to delete. Removals only add to that queue, and the
 * files are deleted when the attachments are saved. The attachment and profit-and-loss loaders
 * must run before import, removal or save, because they create the lists and the queue those
 * methods use.
 */
namespace brinoria.contabilidad
{
    using brinoria.db;
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.functions;
    using brinoria.listados.Clases;
    using CallaBex.S50.Addons;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using FUN = brinoria.functions.FUNCTIONS;
    using brinoria.global;

    /// <summary>
    /// Class that describes the object Deposito de Cuentas.
    /// </summary>
    public partial class DepositoCuentas : ewManteExtended
    {
        /// <summary>
        /// Builds _DepositoCuentasEFE and returns false only when the add-on refuses changes;
        /// otherwise it returns true, even when no data was found, and the list is then left as it
        /// was.
        /// </summary>
        public bool _GenerarEFE()
        {
            _PbColumna = "L"; // 10/09/2024 Nuevo Estado de flujo efectivo,se ha modificado la lectura del balance, ya solo se lee AND b.pb = '" + _PbColumna + "', siendo PbColumna este valor

            // Stops before any calculation or table is touched, so a refusal leaves all state as
            // it was.
            if (!SePuedeModificarEFE())
            {
                return false;
            }

            // The two year calculations and the template load must come first, since the formula
            // steps below read _dtAnuales and fill _dtDades.
            CalcularEjercicioActualEFE();
            CalcularEjercicioAnteriorEFE();
            CargarDatosAnualesEFE();

            if (_dtAnuales.Rows.Count > 0)
            {
                ReestablecerDades();

                // Resets the row index before NuevoHijo so the generated rows start from the first
                // template line.
                _nIndice = 0;

                NuevoHijo();

                //7 Resuelve Formulas con Columnas
                ResolverFormulasConColumnas();

                //8. Resolver formulas positiva y negativa cuando estan relacionadas con columna horizontal
                ResolverFormulasColumnasHorizontal();

                // The last column holds the final result: with 3 columns, COL3 feeds "actual" and
                // COLANT3 feeds "anterior", and a null cell becomes zero.
                var colex = _dtColumnas.Rows.Count;

                foreach (DataRow r in this._dtDades.Rows)
                {
                    r["actual"] = r["COL" + colex.ToString()] != DBNull.Value ? Convert.ToDecimal(r["COL" + colex.ToString()]) : Decimal.Zero;
                    r["anterior"] = r["COLANT" + colex.ToString()] != DBNull.Value ? Convert.ToDecimal(r["COLANT" + colex.ToString()]) : Decimal.Zero;
                }
            }

            if (_dtDades.Rows.Count > 0)
            {
                DataTable dt = new DataTable();

                // When stored previous-year figures exist and _lAnterior is false, the prior-year
                // value comes from DC_EFE instead of the computed "anterior" column.
                if (!_lAnterior && _dtDC_EFE.Rows.Count > 0)
                {
                    // 10/09/2024 Nuevo Estado de flujo efectivo
                    dt = (from dfinal in _dtDades.AsEnumerable()
                          join dbd in _dtDC_EFE.AsEnumerable()
                          on dfinal.Field<string>("CODIGODC") equals dbd.Field<string>("CODIGODC") into tmp
                          from row in tmp.DefaultIfEmpty()
                          select new
                          {
                              codigo = dfinal.Field<string>("EMPRESA"),
                              codigodis = dfinal.Field<string>("clau"),
                              definicion = dfinal.Field<string>("definicio"),
                              codigodc = dfinal.Field<string>("codigodc"),
                              codigois = dfinal.Field<string>("codigois"),
                              memoria = dfinal.Field<string>("notas"),
                              ejercicio = dfinal.Field<decimal>("actual"),
                              ejercicioa = row != null ? row.Field<decimal>("ejercicio") : Decimal.Zero,
                              fc = dfinal.Field<string>("fc"),
                              fet = dfinal.Field<bool>("fet"),
                              pare = dfinal.Field<string>("pare"),
                              ap = dfinal.Field<string>("ap"),
                              coloractual = dfinal.Field<bool>("coloractual"),
                              coloranterior = dfinal.Field<bool>("coloranterior")
                          })
                    .__CopyToDataTable();

                    // Collapses the rows repeated by the join back to one per design key, taking
                    // the largest value of each field, so two matches of 100 and 250 give
                    // ejercicioa 250.
                    dt = (from a in dt.AsEnumerable()
                          group a by new { codigodis = a.Field<string>("codigodis") } into g
                          select new
                          {
                              codigo = g.Max(y => y.Field<string>("codigo")),
                              codigodis = g.Key.codigodis,
                              definicion = g.Max(y => y.Field<string>("definicion")),
                              codigodc = g.Max(y => y.Field<string>("codigodc")),
                              codigois = g.Max(y => y.Field<string>("codigois")),
                              memoria = g.Max(y => y.Field<string>("memoria")),
                              ejercicio = g.Max(y => y.Field<decimal>("ejercicio")),
                              ejercicioa = g.Max(y => y.Field<decimal>("ejercicioa")),
                              fc = g.Max(y => y.Field<string>("fc")),
                              fet = g.Max(y => y.Field<bool>("fet")),
                              pare = g.Max(y => y.Field<string>("pare")),
                              ap = g.Max(y => y.Field<string>("ap")),
                              coloractual = g.Max(y => y.Field<bool>("coloractual")),
                              coloranterior = g.Max(y => y.Field<bool>("coloranterior")),
                          }).__CopyToDataTable();
                }
                else
                {
                    // Without stored prior-year data, both years come straight from the computed
                    // columns.
                    dt = _dtDades.AsEnumerable()
                        .Select(a => new
                        {
                            codigo = a.Field<string>("EMPRESA"),
                            codigodis = a.Field<string>("clau"),
                            definicion = a.Field<string>("definicio"),
                            codigodc = a.Field<string>("codigodc"),
                            codigois = a.Field<string>("codigois"),
                            memoria = a.Field<string>("notas"),
                            ejercicio = a.Field<decimal>("actual"),
                            ejercicioa = a.Field<decimal>("anterior"),
                            fc = a.Field<string>("fc"),
                            fet = a.Field<bool>("fet"),
                            pare = a.Field<string>("pare"),
                            ap = a.Field<string>("ap"),
                            coloractual = a.Field<bool>("coloractual"),
                            coloranterior = a.Field<bool>("coloranterior"),
                        }).__CopyToDataTable();
                }

                List<DepositoCuentas_EFE> lstDatos = new List<DepositoCuentas_EFE>();

                foreach (DataRow r in dt.Rows)
                {
                    DepositoCuentas_EFE cPYG = new DepositoCuentas_EFE(r);
                    lstDatos.Add(cPYG);
                }

                // Wraps the rows in a new BindingList, so bound views see the whole list replaced
                // rather than edited.
                _DepositoCuentasEFE = new BindingList<DepositoCuentas_EFE>(lstDatos.ToList());

                // Indentation runs last because it rewrites the definitions of the finished
                // objects.
                this.IndentDescriptionEFE();
            }

            return true;
        }

        /// <summary>
        /// Delegates the decision to the add-on controller singleton; nothing in this class affects
        /// the answer.
        /// </summary>
        protected internal bool SePuedeModificarEFE()
        {
            return AddonsController.Instance.Methods.DepositoCuentasEFESePuedeModificar();
        }


        #region Object Deposito de Cuentas
        /// <summary>
        /// Class Deposito de Cuentas Datos. Objeto Deposito de Cuentas datos Instancia P
        /// </summary>
        public DepositoCuentas_InsP _DepositoCuentas_InsP
        {
            get
            {
                // Built from _Codigo and loaded on first read, then cached; later reads reuse it
                // whatever _Codigo holds by then.
                if (__DepositoCuentas_InsP == null)
                {
                    this.__DepositoCuentas_InsP = new DepositoCuentas_InsP(this._Codigo);
                    this.__DepositoCuentas_InsP._Load();
                }
                return this.__DepositoCuentas_InsP;
            }
        }

        private void _SaveDepositoCuentasDatosInsP()
        {
            // Saves only an instance that has already been read, so a save never triggers a
            // database load by itself.
            if (this.__DepositoCuentas_InsP != null)
            {
                this.__DepositoCuentas_InsP._Save();
            }
        }
        #endregion
        #region Object Deposito de Cuentas Datos Instancia D
        [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "no error")]
        [ExcludeFromCodeCoverage]
        public bool _SaveDepositoCuentasDatosInstD()
        {
            // PRESISPXP becomes 1 only when some attachment has _Tipo 10 and the report type is
            // Normal; any other non-empty list gives 2.
            if ((this._DepositoCuentas_InstD != null) && (this._DepositoCuentas_InstD.Count > 0))
            {
                var hasTipo10 = this._DepositoCuentas_InstD.Any(item => item._Tipo == 10);

                this._DepositoCuentas_InsP._PRESISPXP = hasTipo10 && this._TipoInforme == TipoInforme.Normal ? 1 : 2;
                // Reading _DepositoCuentas_InsP here loads it if it was not yet loaded, so the
                // flag is written over current data.
                this._DepositoCuentas_InsP._Save();
            }

            if (this._DepositoCuentas_InstD != null)
            {
                // Replaces all rows for the code: everything is deleted and each list item saved
                // again, so an empty list clears the table for this code.
                DB.SQLExec(" DELETE " +
                           " FROM " + DB.SQLDatabase("GESTION", "DC_INSTD") +
                           " WHERE codigo = " + DB.SQLString(this._Codigo, 0, ' ', false));

                foreach (DepositoCuentas_InstD r in this._DepositoCuentas_InstD)
                {
                    r._Save();
                }
            }

            // Physical files are removed only after the table rows have been rewritten; paths that
            // no longer exist are skipped, and the queue is emptied afterwards.
            if (_DepositoCuentas_Delete_InstD != null)
            {
                foreach (string fichero in _DepositoCuentas_Delete_InstD)
                {
                    if (System.IO.File.Exists(fichero))
                    {
                        System.IO.File.Delete(fichero);
                    }
                }

                _DepositoCuentas_Delete_InstD.Clear();
            }

            return true;
        }

        /// <summary>
        /// Fuerza el borrado del fichero de notas
        /// Se usa para la opción Eliminar notas
        /// 2021-10-26 parche
        /// </summary>
        public void ForzarBorradoInstD()
        {
            // Removes every attachment with _Tipo 10 at once; an empty or null list does nothing.
            BindingList<DepositoCuentas_InstD> list = this._DepositoCuentas_InstD;
            if ((list == null) || (list.Count <= 0))
            {
                return;
            }

            // Taking a snapshot with ToList is required, because removing items from the list
            // while enumerating the lazy query over it would throw.
            var data = list.Where(item => item._Tipo == 10).ToList(); // Memoria

            var files = _DepositoCuentas_Delete_InstD;

            foreach (var item in data)
            {
                item._Delete();
                list.Remove(item);

                // The file is only queued, so it stays on disk until the next attachment save;
                // when the queue is null the item is still removed but its file is not queued.
                var file = item._Ruta + "\\" + item._Fichero;

                if (files != null && !files.Contains(file))
                {
                    files.Add(file);
                }
            }
        }

        /// <summary>
        /// For each attachment, deletes its file only if no DC_INSTD row for any code still names
        /// it, then reloads the list from the table, discarding unsaved edits.
        /// </summary>
        public bool _CancelDepositoCuentasDatosInstD()
        {
            foreach (DepositoCuentas_InstD r in this._DepositoCuentas_InstD)
            {
                base._Cancel();

                DataTable _dt = new DataTable();

                // Searches by file name alone, so a file shared with another deposit's saved rows
                // is kept.
                DB.SQLExec(" SELECT a.codigo, a.linea, a.fichero, a.descripc, a.tipo, a.ruta " +
                           " FROM " + DB.SQLDatabase("GESTION", "DC_INSTD") + " a " +
                           " WHERE a.fichero = " + DB.SQLString(r._Fichero, 0, ' ', false) +
                           " ORDER BY a.codigo, a.linea ", ref _dt); // 2021-10-26 se quita la condiciòn a.codigo = ' '

                // Elimina el fichero sólo si esta "huerfano", no esta en la tabla DC_INSTD para ningún código
                if (_dt == null || _dt.Rows.Count == 0)
                {
                    if (System.IO.File.Exists(lcRuta + @"\" + r._Fichero))
                    {
                        System.IO.File.Delete(lcRuta + @"\" + r._Fichero);
                    }
                }
            }

            // Reloading also replaces the delete queue with an empty one, so pending deletions are
            // dropped.
            this._LoadDepositoCuentasInstanciaD();

            return true;
        }

        /// <summary>
        /// Rebuilds the attachment list from DC_INSTD for this code and sets lnLinea to the next
        /// free line number.
        /// </summary>
        public bool _LoadDepositoCuentasInstanciaD()
        {
            // Solo se añaden las de este código
            // Estas son las que se añaden cuando se importa algún fichero y no tiene valor la clave
            // Posteriormente se actualizan cuando se guarda
            this._DepositoCuentas_Delete_InstD = new List<String>();

            this.lnLinea = 0;

            DataTable d = new DataTable();

            DB.SQLExec(" SELECT a.codigo, a.linea, a.fichero, a.descripc, a.tipo, a.ruta " +
                       " FROM " + DB.SQLDatabase("GESTION", "DC_INSTD") + " a " +
                       " WHERE a.codigo = " + DB.SQLString(this._Codigo, 0, ' ', false) +
                       " ORDER BY a.codigo, a.linea ", ref d);

            List<DepositoCuentas_InstD> l = new List<DepositoCuentas_InstD>();

            if (d.Rows.Count > 0)
            {
                foreach (DataRow r in d.Rows)
                {
                    DepositoCuentas_InstD tmp = new DepositoCuentas_InstD(r);

                    l.Add(tmp);
                    this.lnLinea = tmp._Linea;
                }
            }

            this.lnLinea += 1;

            this._DepositoCuentas_InstD = new BindingList<DepositoCuentas_InstD>(l.ToList());

            return true;
        }

        /// <summary>
        /// Lets the user pick one file, records it as a new attachment and copies it into the
        /// company and year folder; it returns true whether or not a file was chosen.
        /// </summary>
        public bool _ImportarFichero()
        {
            string lcNombreFichero;
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = this.FiltroFicheros();
            ofd.FilterIndex = 1;
            ofd.RestoreDirectory = true;
            ofd.Multiselect = false;
            ofd.Multiselect = false;

            // The target folder is the server root from the wc_IniServidor variable, then a fixed
            // subfolder, then the group, company and year, each in turn.
            string Path_ = Path.Combine(EW_GLOBAL._GetVariable("wc_IniServidor").ToString().Trim(), @"DOCS_SAGE\TELEMATICA");
            Path_ = Path.Combine(Path_, GrupoEmpresa._CodigoGrupoActual().ToString().Trim());
            Path_ = Path.Combine(Path_, this._lcEmpresa);
            Path_ = Path.Combine(Path_, this._lcAny);

            // Crea la estructura de carpetas, sólo si no existe antes
            if (!System.IO.Directory.Exists(Path_))
            {
                System.IO.Directory.CreateDirectory(Path_);
            }

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                int currentFileIdx = ofd.FilterIndex;
                lcNombreFichero = ofd.SafeFileName;

                // A file counts as already imported when an item with the same company and name
                // exists; SingleOrDefault throws if two such items exist.
                if (this._DepositoCuentas_InstD.SingleOrDefault(x => x._Empresa == this._lcEmpresa
                                                            && x._Fichero == lcNombreFichero) == null)
                {
                    // The 1-based index of the filter the user picked is stored with the item, so
                    // reordering the filters in FiltroFicheros changes what new items record.
                    DepositoCuentas_InstD dc_instd = new DepositoCuentas_InstD(this.lnLinea, currentFileIdx, lcNombreFichero, Path_);

                    this._DepositoCuentas_InstD.Add(dc_instd);

                    this.lnLinea += 1;

                    // An existing file of that name in the target folder is kept as it is and not
                    // overwritten.
                    if (!File.Exists(Path_ + @"\" + lcNombreFichero))
                    {
                        System.IO.File.Copy(ofd.FileName, Path_ + @"\" + lcNombreFichero, true);
                    }

                    // Unqueues the path when the same file was removed and then imported again, so
                    // the next save does not delete the file just added.
                    if (this._DepositoCuentas_Delete_InstD.Contains(Path_ + @"\" + lcNombreFichero))
                    {
                        this._DepositoCuentas_Delete_InstD.Remove(Path_ + @"\" + lcNombreFichero);
                    }

                }
                else
                {
                    string Message = String.Format("El fichero {0} seleecionado ya está importado.", ofd.FileName);

                    FUN._MessageBox(Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);
                }
            }

            return true;
        }

        /// <summary>
        /// Asks for confirmation, with No as the default, and removes the attachment that matches
        /// all six values.
        /// </summary>
        public bool _EliminarFichero(string lcEmpresa, string lcLinea, string lcFichero, string lcDescripc, string lcTipo, string lcRuta)
        {
            bool lRetorno = false;

            string lcMessage = "¿Desea eliminar el registro?";

            if (DialogResult.Yes == FUN._MessageBox(lcMessage, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2, DialogResult.No, true, "Depósito de cuentas"))
            {
                // The line and type arrive as text and are converted with Convert.ToInt16, which
                // throws on non-numeric text.
                DepositoCuentas_InstD annex = this._DepositoCuentas_InstD.SingleOrDefault(x => x._Empresa == lcEmpresa
                                                                                              && x._Linea == Convert.ToInt16(lcLinea)
                                                                                              && x._Fichero == lcFichero
                                                                                              && x._Descripc == lcDescripc
                                                                                              && x._Tipo == Convert.ToInt16(lcTipo)
                                                                                              && x._Ruta == lcRuta);
                if (annex != null)
                {
                    this._DepositoCuentas_InstD.Remove(annex);

                    // Only the path is queued; the file itself is deleted on the next attachment
                    // save.
                    this._DepositoCuentas_Delete_InstD.Add(lcRuta + @"\" + lcFichero);
                }
            }

            return lRetorno;
        }

        /// <summary>
        /// Copies a stored attachment to a place the user chooses, starting on the desktop with the
        /// original name; it returns true only after a confirmed copy, and copy errors are not
        /// caught.
        /// </summary>
        public bool _ExportarFichero(string lcFichero, string lcRuta)
        {
            bool retorno = false;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Todos los archivos (*.*)|*.*";
            sfd.FilterIndex = 1;
            sfd.RestoreDirectory = true;
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            sfd.FileName = lcFichero;

            if (sfd.ShowDialog() == DialogResult.OK)
            {
                // Overwrites any file already at the chosen path.
                System.IO.File.Copy(@lcRuta + @"\" + lcFichero, sfd.FileName, true);

                string Message = String.Format("La exportación del fichero {0} se ha realizado correctamente.", sfd.FileName);

                FUN._MessageBox(Message, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, DialogResult.OK);

                retorno = true;
            }

            return retorno;
        }
        #pragma warning disable CA1720
        [ExcludeFromCodeCoverage]
        private string FiltroFicheros()
        {
            // Builds the dialog filter by joining description and pattern pairs with "|".
            string filtro = "";

            List<string> l = new List<string>();

            // Se añade una nueva opción en Gestión de depósitos de cuentas para poder subir las notas en pdf
            // M: Memoria
            // A: Acciones
            // G: Informe de gestión
            // I: Informe de Auditoria
            // S: Estado separado no financiero
            // E: SICAV
            // C: Acta de convocatoria
            // O: Otros adjuntos
            // D: Certificado del acta de la junta, se añade en 2022-06-2

            l.Add("Memoria (*.txt, *.tif y *.pdf)" + "|" + "*.txt;*.tif;*.pdf");
            l.Add("Acciones (*.tif y *.pdf)" + "|" + "*.tif;*.pdf");
            l.Add("Gestión (*.txt, *.tif y *.pdf)" + "|" + "*.txt;*.tif;*.pdf");
            l.Add("Auditoría (*.tif y *.pdf)" + "|" + "*.tif;*.pdf");
            l.Add("Est. separado no financiero (*.tif y *.pdf)" + "|" + "*.tif;*.pdf");
            l.Add("SICAV (*.tif y *.pdf)" + "|" + "*.tif;*.pdf");
            l.Add("Convocatoria (*.tif y *.pdf)" + "|" + "*.tif;*.pdf");
            l.Add("Otros (*.txt, *.tif y *.pdf)" + "|" + "*.txt;*.tif;*.pdf");
            l.Add("Certificación acuerdo (*.pdf)" + "|" + "*.pdf");
            // Appended last, so it only adds a final index and does not shift the indexes of the
            // other options.
            if (this._TipoInforme == DepositoCuentas.TipoInforme.Normal) // si es abreviado no se muestra el url de Country by Country
            {
                l.Add("IS información por países (*.xhtml)" + "|" + "*.xhtml");
            }

            foreach (string item in l)
            {
                filtro += item;
                filtro += "|";
            }

            // Drops the trailing separator: "A|*.a|" followed by "B|*.b|" gives "A|*.a|B|*.b|",
            // which is trimmed to "A|*.a|B|*.b".
            filtro = filtro.Remove(filtro.Length - 1);

            return filtro.ToString();
        }
        #pragma warning restore CA1720
        #endregion

        #region Object PerdidasGanancias
        /// <summary>
        /// Replaces all DC_PYG rows for the code with the current list; a null list leaves the
        /// table untouched.
        /// </summary>
        public bool _SaveDepositoCuentasPerdidasGanancias()
        {
            if (this._DepositoCuentasPerdidasGanancias != null)
            {
                DB.SQLExec(" DELETE " +
                           " FROM " + DB.SQLDatabase("GESTION", "DC_PYG") +
                           " WHERE codigo = " + DB.SQLString(this._Codigo, 0, ' ', false));

                foreach (DepositoCuentas_PYG r in this._DepositoCuentasPerdidasGanancias)
                {
                    // Both color flags are cleared before saving, in line with the queries, which
                    // always load them as 0.
                    r._ColorActual = false;
                    r._ColorAnterior = false;
                    r._Save();
                }
            }

            return true;
        }

        /// <summary>
        /// Loads the saved profit-and-loss lines for the current template and report type, or
        /// builds them from the template when none are saved.
        /// </summary>
        public bool _LoadDepositoCuentasPerdidasGanancias()
        {
            // 04/04/2024 Nuevo balance de pérdidas y ganancias
            _PbColumna = "";
            bool lnNuevaPlantillaPYG = false;

            DataTable d = new DataTable();

            // Only lines still present in ANUALES with pb 'P' for _Fitxer_PYG and the report type
            // are returned, ordered by template position.
            DB.SQLExec(" SELECT a.codigo, a.codigodis, b.definicio AS definicion, a.codigodc, a.codigois, a.memoria, " +
                                       " a.ejercicio, a.ejercicioa, b.fc, b.fet, b.pare, b.ap, b.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                       " FROM " + DB.SQLDatabase("GESTION", "DC_PYG") + " a " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "ANUALES") + " b ON a.codigodis = b.clau " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "PERANUAL") + " c ON b.fitxer = c.codigo AND b.pb = 'P' " +
                       " AND c.t_informe = " + DB.SQLString(this._Tipo_Informe, 0, ' ', false) +
                                   " AND b.fitxer = " + DB.SQLString(this._Fitxer_PYG, 0, ' ', false) +
                       " WHERE a.codigo = " + DB.SQLString(this._Codigo, 0, ' ', false) +
                       " ORDER BY b.posicion ", ref d);

            // With no saved rows, the template lines are read with zero amounts and the deposit's
            // own code, so they can be saved at once.
            if ((d.Rows.Count == 0))
            {
                lnNuevaPlantillaPYG = true; // para grabar en DC_PYG
                DB.SQLExec(" SELECT " + DB.SQLString(this._Codigo, 0, ' ', false) +
                                   " AS codigo, a.clau AS codigodis, a.definicio AS definicion, a.codigodc, a.codigois, a.notas AS memoria, " +
                                   " 0.00 AS ejercicio, 0.00 AS ejercicioa, a.fc, a.fet, a.pare, a.ap, a.descripcion, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                           " FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " a " +
                           " INNER JOIN " + DB.SQLDatabase("GESTION", "PERANUAL") + " b ON a.fitxer = b.codigo AND a.pb = 'P' " +
                           " WHERE b.t_informe = " + DB.SQLString(this._Tipo_Informe, 0, ' ', false) +
                                       " AND a.fitxer = " + DB.SQLString(this._Fitxer_PYG, 0, ' ', false) +
                           " ORDER BY a.posicion ", ref d);
            }

            List<DepositoCuentas_PYG> l = new List<DepositoCuentas_PYG>();

            foreach (DataRow r in d.Rows)
            {
                DepositoCuentas_PYG cPYG = new DepositoCuentas_PYG(r);
                l.Add(cPYG);
            }

            this._DepositoCuentasPerdidasGanancias = new BindingList<DepositoCuentas_PYG>(l.ToList());
            // Saves before indenting, so these first rows are written before their definitions are
            // padded.
            if (lnNuevaPlantillaPYG == true)
            {
                _SaveDepositoCuentasPerdidasGanancias();
            }
            

            this.IndentDescriptionPerdidasGanancias();

            // Refreshes _dtAnuales from the same template, and this must follow the list build.
            this.CargarDatosAnualesPerdidasGanancias();


            return true;
        }

        /// <summary>
        /// Solamente se borran los registros con el código del depósito de cuentas.
        /// NOTA: No se puede borrar la definición de PerdidasGanancias para poder volver a grabar el Depósito
        /// </summary>
        public void ForzarBorradoBalancePerdidasGanancias()
        {
            // Deletes only this code's rows; the ANUALES template stays so the deposit can be
            // saved again.
            DB.SQLExec(" DELETE " +
                       " FROM " + DB.SQLDatabase("GESTION", "DC_PYG") +
                       " WHERE codigo = " + DB.SQLString(this._Codigo, 0, ' ', false));

            // refrescar el fichero a cargar de anuales
            // 04/04/2024 Nuevo balance de perdidas y ganacias
            _Fitxer_PYG = ComprobarTipoInforme();

        }

        /// <summary>
        /// Fills _dtAnuales with every template column plus two color flags set to 0.
        /// </summary>
        private void CargarDatosAnualesPerdidasGanancias()
        {
            // Clears the column filter set by the cash-flow build, so later template reads are not
            // limited to its rows.
            _PbColumna = "";
            DB.SQLExec(" SELECT b.*, cast(0 as bit) as coloractual, cast(0 as bit) as coloranterior " +
                       " FROM " + DB.SQLDatabase("GESTION", "ANUALES") + " b " +
                       " INNER JOIN " + DB.SQLDatabase("GESTION", "PERANUAL") + " c ON b.fitxer = c.codigo AND b.pb = 'P' " +
                       " AND c.t_informe = " + DB.SQLString(this._Tipo_Informe, 0, ' ', false) +
                                   " AND b.fitxer = " + DB.SQLString(this._Fitxer_PYG, 0, ' ', false) +
                       " ORDER BY b.posicion ", ref this._dtAnuales);
        }

        /// <summary>
        /// Pads each definition with 5 spaces per level below its root, giving 0 spaces for a root,
        /// 5 for its child and 10 for a grandchild.
        /// </summary>
        private void IndentDescriptionPerdidasGanancias()
        {
            // Dictionary<tipo, numero de blancos>
            Dictionary<String, int> lcIndica = new Dictionary<string, int>();

            foreach (DepositoCuentas_PYG r in this._DepositoCuentasPerdidasGanancias)
            {
                // A parent not seen yet, because it is empty or appears later, counts as a root;
                // the list order must therefore place parents first.
                if (!lcIndica.ContainsKey(r._Padre))
                {
                    // Each design code must be unique, because Dictionary.Add throws on a repeated
                    // key.
                    lcIndica.Add(r._CodigoDiseno, 0);
                }
                else
                {
                    lcIndica.Add(r._CodigoDiseno, lcIndica[r._Padre] + 1);
                }

                r._Definicion = new String(' ', lcIndica[r._CodigoDiseno] * 5) + r._Definicion;
            }
        }

        /// <summary>
        /// Returns true at the first line with a non-zero current or previous balance; an empty
        /// list gives false.
        /// </summary>
        protected internal bool ExistenDatosPerdidasGanancias()
        {
            foreach (DepositoCuentas_PYG r in this._DepositoCuentasPerdidasGanancias)
            {
                if (r._SaldoActual != Decimal.Zero || r._SaldoAnterior != Decimal.Zero)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
