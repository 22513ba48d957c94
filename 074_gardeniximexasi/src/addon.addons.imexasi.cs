/*
 * Builds the export history listing from the imexasi hist_isv table, keeping only rows with tipo 2
 * for the consolidated companies, and narrows them by the date and fiscal-year values held in
 * _Filtros. _DataTable joins the WHERE pieces from WhereFechas and WhereEjercicio into one query.
 * Detalle then adds display columns to the result, parsed from each row's multi-line detalle text.
 * _Valid rejects blank fiscal-year filters before the base checks run. The "Detalle" navigation
 * button shows a row's raw detalle text in an information dialog.
 */
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.interficies;
using System;
using System.Collections.Generic;
using System.Data;
using brinoria.listados;
using brinoria.formul;
using brinoria.db;
using brinoria.listados.Clases;
using gardenix.imexasi.Negocio.Mantes;
using gardenix.imexasi.Negocio.Clases;
using gardenix.imexasi.Visual.UserControls;
using gardenix.imexasi.Visual;
using brinoria.contabilidad;
using brinoria.@global;

namespace gardenix.imexasi
{
    public class Hist_ISV : Listados
    {
        #region Variables

        private bool _lNormal;
        /// <summary>
        /// Separator between label and value on each detalle line; ParseDetalleString keeps only
        /// what follows its first occurrence.
        /// </summary>
        private char _chPuntos = Convert.ToChar(":");

        #endregion

        #region Constructor

        public Hist_ISV()
        {
            // Read once, when the listing is built, from the global variable wl_normal.
            _lNormal = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_normal"));
        }

        #endregion

        #region Métodos públicos override

        public override DataTable _DataTable()
        {
            var ltdHist = new DataTable();

            // WhereFechas and WhereEjercicio each return either an empty string or text that
            // starts with " AND", so they can be appended straight after the tipo condition.
            DB.SQLExec("SELECT empresa, fecha, ejercicio, destino, detalle " +
                            "FROM " + DB.SQLDatabase("imexasi", "hist_isv") +
                                " WHERE " + EW_GLOBAL._Consolida("Empresa", false, false) + "  " +
                                "AND tipo = 2 " +
                                WhereFechas() + WhereEjercicio() +
                            " ORDER by fecha", ref ltdHist, 0, false);

            // Has to run after the query has filled the table, because it adds the derived columns
            // and then writes into every loaded row.
            Detalle(ref ltdHist);

            return ltdHist;
        }

        /// <summary>
        /// A filter key that is present with a null value passes; only a key that is present with a
        /// blank string fails. The checks go single year, then from, then to, and the first failure
        /// sets _Error_Message and stops the validation.
        /// </summary>
        public override bool _Valid()
        {
            //En este listado obligatoriamente hay que seleccionar el ejercicio. Reescribimos la validación base para controlarlo
            object loObjErr = null;

            if (_Filtros.ContainsKey("EjercicioUnico"))
            {
                _Filtros.TryGetValue("EjercicioUnico", out loObjErr);
                if (loObjErr != null && string.IsNullOrWhiteSpace(loObjErr.ToString()))
                {
                    this._Error_Message = "Debe seleccionar el filtro de ejercicio.";
                    return false;
                }
            }

            if (_Filtros.ContainsKey("EjercicioDesde"))
            {
                _Filtros.TryGetValue("EjercicioDesde", out loObjErr);
                if (loObjErr != null && string.IsNullOrWhiteSpace(loObjErr.ToString()))
                {
                    this._Error_Message = "Debe seleccionar el filtro de ejercicio desde.";
                    return false;
                }
            }

            if (_Filtros.ContainsKey("EjercicioHasta"))
            {
                _Filtros.TryGetValue("EjercicioHasta", out loObjErr);
                if (loObjErr != null && string.IsNullOrWhiteSpace(loObjErr.ToString()))
                {
                    this._Error_Message = "Debe seleccionar el filtro de ejercicio hasta.";
                    return false;
                }
            }

            return base._Valid();
        }

        #endregion

        #region Métodos privados

        /// <summary>
        /// Keeps the calendar day and sets the time to 23:59:59, so a "fecha &lt;=" bound takes in
        /// the whole day down to the second.
        /// </summary>
        private DateTime HoraFinalDia(DateTime tdFecha)
        {
            var ldFecha = tdFecha.Date;
            ldFecha = ldFecha.AddHours(23);
            ldFecha = ldFecha.AddMinutes(59);
            return ldFecha.AddSeconds(59);
        }

        /// <summary>
        /// Only one branch is used, in this order: FechaUnico, then the FechaDesde/FechaHasta pair,
        /// then FechaLista. In the pair branch both keys must exist, but each bound is added only
        /// when its value is not blank, so a range can be open at either end.
        /// </summary>
        string WhereFechas()
        {
            var lcWhere = String.Empty;
            object loObjErr = null;

            if (_Filtros.ContainsKey("FechaUnico"))
            {
                _Filtros.TryGetValue("FechaUnico", out loObjErr);
                if (loObjErr != null && !string.IsNullOrWhiteSpace(loObjErr.ToString()))
                {
                    var ldDesde = Convert.ToDateTime(loObjErr);
                    var ldHasta = HoraFinalDia(Convert.ToDateTime(loObjErr));
                    lcWhere += " AND fecha >= " + DB.SQLString(ldDesde) + " AND fecha <= " + DB.SQLString(ldHasta);
                }
            }
            else if (_Filtros.ContainsKey("FechaDesde") && _Filtros.ContainsKey("FechaHasta"))
            {
                _Filtros.TryGetValue("FechaDesde", out loObjErr);
                if (loObjErr != null && !string.IsNullOrWhiteSpace(loObjErr.ToString()))
                {
                    var ldDesde = Convert.ToDateTime(loObjErr);
                    lcWhere += " AND fecha >= " + DB.SQLString(ldDesde);
                }

                _Filtros.TryGetValue("FechaHasta", out loObjErr);
                if (loObjErr != null && !string.IsNullOrWhiteSpace(loObjErr.ToString()))
                {
                    var ldHasta = HoraFinalDia(Convert.ToDateTime(loObjErr));
                    lcWhere += " AND fecha <= " + DB.SQLString(ldHasta);
                }
            }
            else if (_Filtros.ContainsKey("FechaLista"))
            {
                // Each listed date becomes a whole-day range, and the ranges are ORed inside one
                // parenthesised AND group.
                string[] laFechas = ((List<String>)_Filtros["FechaLista"]).ToArray();
                string lcOr = String.Empty;

                foreach (string item in laFechas)
                {
                    var ldDesde = Convert.ToDateTime(item);
                    var ldHasta = HoraFinalDia(Convert.ToDateTime(item));

                    if (!String.IsNullOrWhiteSpace(lcOr))
                        lcOr += " OR ";

                    lcOr += " (fecha >= " + DB.SQLString(ldDesde) + " AND fecha <= " + DB.SQLString(ldHasta) + ") ";
                }

                lcWhere = " AND (" + lcOr + ") ";
            }

            return lcWhere;
        }

        /// <summary>
        /// A single year takes precedence over a range. The range is inclusive at both ends, and
        /// both keys must be present for it to apply.
        /// </summary>
        string WhereEjercicio()
        {
            var lcWhere = String.Empty;

            if (_Filtros.ContainsKey("EjercicioUnico"))
            {
                var lnEjercicio = Convert.ToInt32(_Filtros["EjercicioUnico"]);
                lcWhere = " AND ejercicio = " + DB.SQLString(lnEjercicio);
            }
            else if (_Filtros.ContainsKey("EjercicioDesde") && _Filtros.ContainsKey("EjercicioHasta"))
            {
                var lnDesde = Convert.ToInt32(_Filtros["EjercicioDesde"]);
                var lnHasta = Convert.ToInt32(_Filtros["EjercicioHasta"]);
                lcWhere = " AND ejercicio >= " + DB.SQLString(lnDesde) + " AND ejercicio <= " + DB.SQLString(lnHasta);
            }

            return lcWhere;
        }

        #endregion

        #region Métodos públicos override

        /// <summary>
        /// The keys are result column names and the values their captions; this dictionary is
        /// passed to the base in place of the parameter it receives.
        /// </summary>
        public override void _SetColumnCaptions(Dictionary<string, string> tldTranslate = null)
        {
            //Pasarle el traductor
            var ldTranslate = new Dictionary<string, string>
            {
                {"fechas", "@Filtro fechas"},
                {"asientos", "@Filtro asientos"},
                {"exportados", "@Solo no exportados"}
            };

            //Ejecutamos el método base
            base._SetColumnCaptions(ldTranslate);
        }

        public override void _SetColumnMasks()
        {
            // The mask keeps the time down to seconds for fecha; the base masks are applied after
            // it.
            _Resultados.Columns["fecha"].ExtendedProperties.Add("Mascara", "dd/MM/yyyy HH:mm:ss");
            base._SetColumnMasks();
        }

        /// <summary>
        /// Fixed widths for the report columns. Columns that are not listed are left to the base
        /// method.
        /// </summary>
        public override void _SetColumnWidth(Dictionary<string, int> tldTranslate = null)
        {
            var ldTranslate = new Dictionary<string, int>
            {
                {"fecha", 100},
                {"ejercicio", 30},
                {"fechas", 150},
                {"asientos", 150},
                {"exportados", 80}
            };

            base._SetColumnWidth(ldTranslate);
        }

        #endregion

        #region Métodos públicos override propiedad (REQUERIDOS)

        public override List<string> _ReportColumns
        {
            get
            {
                // fecha and ejercicio come from the query; the other three are only filled by
                // Detalle.
                return new List<string> { "fecha", "ejercicio", "fechas", "asientos", "exportados" };
            }
        }

        public override string _ReportFile
        {
            get
            {
                return "list_Hist_ISV.report";
            }
        }

        #endregion

        #region Métodos públicos override propiedad (OPCIONALES para Navegación si es necesario)

        public override Dictionary<string, string> _NavigateButtons
        {
            get
            {
                // Builds a new dictionary on every read; the "Detalle" key is the value _Navigate
                // matches.
                return new Dictionary<string, string>
                {
                    { "Detalle", "Ver detalle" }
                };
            }

            set
            {
                base._NavigateButtons = value;
            }

        }

        public override void _Navigate(string tcKeyNavigate, DataRow trRow)
        {
            // A call with no selected row does nothing, and so does any key other than "Detalle".
            if (trRow == null)
                return;

            if (tcKeyNavigate == "Detalle")
            {
                ShowDetalle(trRow);
            }
        }

        #endregion

        #region Métodos privados

        private string[] ParseDetalle(string tcCadena)
        {
            // Handles CRLF, CR or LF line breaks. Listing "\r\n" first makes a CRLF count as one
            // break, and StringSplitOptions.None keeps empty lines so every value stays at its
            // fixed position.
            return tcCadena.Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
        }

        private string ParseDetalleString(string tcCadena)
        {
            var lcReturn = string.Empty;

            // Returns an empty string when there is no colon or the colon is the first character.
            // For example, "Label: value" gives "value".
            int lnPos = tcCadena.IndexOf(_chPuntos);
            if (lnPos > 0)
            {
                lcReturn = tcCadena.Substring(lnPos + 1).Trim();
            }

            return lcReturn;
        }

        private bool ParseBoolean(string tcCadena)
        {
            var lcTemp = ParseDetalleString(tcCadena);
            // Case-sensitive exact match; any other value after the colon, including an empty one,
            // gives false.
            if (lcTemp == "SI")
                return true;

            return false;
        }

        private void AddColumns(ref DataTable tdtDatos)
        {
            //Declaramos las nuevas columnas y las añadimos
            var ltdColumna = new DataColumn("destinoc", typeof(string)) { DefaultValue = "Contaplus" };

            tdtDatos.Columns.Add(ltdColumna);
            tdtDatos.Columns.Add(new DataColumn("fechas", typeof(string)));
            tdtDatos.Columns.Add(new DataColumn("asientos", typeof(string)));
            tdtDatos.Columns.Add(new DataColumn("exportados", typeof(bool)));
        }

        void Detalle(ref DataTable tdtDatos)
        {
            //Añadimos a la tabla las columnas que nos hacen falta
            AddColumns(ref tdtDatos);

            foreach (DataRow ldrRow in tdtDatos.Rows)
            {
                //Parseamos el detalle y lo dividimos en posiciones de un array
                var laDetalle = ParseDetalle(Convert.ToString(ldrRow["detalle"]));

                //Informamos los datos del detalle antes de usarlos para mostrarlos
                ldrRow["fechas"] = ParseDetalleString(laDetalle[0]);
                ldrRow["asientos"] = ParseDetalleString(laDetalle[1]);
                ldrRow["exportados"] = ParseBoolean(laDetalle[2]);
                // Any other destino value keeps the column default.
                if (Convert.ToInt16(ldrRow["destino"]) == 2)
                {
                    ldrRow["destinoc"] = "Despachos for Life";
                }
            }
        }

        private void ShowDetalle(DataRow tdrDetalle)
        {
            var lcCadena = Convert.ToString(tdrDetalle["detalle"]);
            // A blank detalle opens no dialog.
            if (string.IsNullOrWhiteSpace(lcCadena))
                return;

            var loForm = new frmInformacion();
            loForm.Text = "Detalle del histórico";
            loForm.Informacion = lcCadena;
            // Opened as a dialog with the unparsed detalle text.
            loForm._ShowDialog();
        }

        #endregion
    }
}
