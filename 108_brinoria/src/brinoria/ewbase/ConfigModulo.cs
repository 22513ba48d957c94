/*
 * Adds the document counters that belong to a module configuration to a maintenance screen. In its
 * After phase, _Load reads the Contador view of the current database, then narrows it to the keys
 * derived from each counter's expression. _Init lays out a four-column grid over that view's
 * table, but only when Contadores is already set. _Save and _Delete write or remove the view's
 * rows after the base step succeeds, and each override returns the base result when the base step
 * fails.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using brinoria.@global;
using brinoria.db;
using brinoria.functions;
using brinoria.interficies;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.netvfp;

namespace brinoria.ewbase
{
    public class ConfigModulo : _ExtensionMante
    {
        #region Variables Públicas

        /// <summary>
        /// Tab control searched by name for the counters grid; it must be set whenever _Init runs
        /// with Contadores set.
        /// </summary>
        public UserControlConfig usercontrolTabManteBase;

        /// <summary>
        /// Counter view, created on the first _Load that reaches the After phase, then reused and
        /// re-queried on each later load.
        /// </summary>
        public _Vista Contadores;

        #endregion

        #region Métodos protegidos

        public override bool _Init()
        {
            bool tlRetVal = base._Init();

            if (tlRetVal && Contadores != null)
            {
                // Crear el grid de los contadores
                System.Windows.Forms.Control lcControl = usercontrolTabManteBase.__FindControlRecursive("ewgridContadores");
                // A missing control, or one that is not a DataGridView, leaves the grid untouched
                // without error.
                if (lcControl != null)
                {
                    if (lcControl is System.Windows.Forms.DataGridView)
                    {
                        System.Windows.Forms.DataGridView gridContadores = (System.Windows.Forms.DataGridView)lcControl;
                        // The columns are declared by hand and any earlier ones are cleared, so
                        // repeated _Init calls do not duplicate them and no table column appears
                        // unless it is listed here.
                        gridContadores.AutoGenerateColumns = false;
                        gridContadores.Columns.Clear();

                        // Documento
                        ewDataGridViewTextBoxColumn lcColumn = new ewDataGridViewTextBoxColumn();
                        lcColumn.DataPropertyName = "Documento";
                        lcColumn.HeaderText = "Documento";
                        lcColumn.Name = "Documento";
                        lcColumn.ValueType = typeof(string);
                        lcColumn.Width = 120;
                        lcColumn.ReadOnly = true;
                        gridContadores.Columns.Add(lcColumn);

                        // Expresion
                        lcColumn = new ewDataGridViewTextBoxColumn();
                        lcColumn.DataPropertyName = "Expresion";
                        lcColumn.HeaderText = "Expresión";
                        lcColumn.Name = "Expresion";
                        lcColumn.ValueType = typeof(string);
                        lcColumn.Width = 160;
                        lcColumn.ReadOnly = true;
                        gridContadores.Columns.Add(lcColumn);

                        // Valor
                        lcColumn = new ewDataGridViewTextBoxColumn();
                        // Shows the Clave field, the key that _Load matches against each counter's
                        // transformed expression.
                        lcColumn.DataPropertyName = "Clave";
                        lcColumn.HeaderText = "Valor";
                        lcColumn.Name = "Clave";
                        lcColumn.ValueType = typeof(string);
                        lcColumn.Width = 160;
                        lcColumn.ReadOnly = true;
                        gridContadores.Columns.Add(lcColumn);

                        // Contador
                        DataGridViewNumericUpDownColumn lcColumnNumeric = new DataGridViewNumericUpDownColumn();
                        // Bound to Numero. It is the only column that is not read-only, so the
                        // counter value is the one field the user can edit, in whole steps from 0
                        // to 9999999999 with no thousands separator.
                        lcColumnNumeric.DataPropertyName = "Numero";
                        lcColumnNumeric.HeaderText = "Contador";
                        lcColumnNumeric.Name = "Contador";
                        // The value type is long, so it holds every value up to Maximum (9999999999).
                        lcColumnNumeric.ValueType = typeof(long);
                        lcColumnNumeric.Width = 80;
                        lcColumnNumeric.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
                        lcColumnNumeric.DecimalPlaces = 0;
                        lcColumnNumeric.Maximum = 9999999999;
                        lcColumnNumeric.Minimum = 0;
                        lcColumnNumeric.Increment = 1;
                        lcColumnNumeric.ThousandsSeparator = false;
                        gridContadores.Columns.Add(lcColumnNumeric);

                        gridContadores.DataSource = Contadores._DataTable;
                    }
                }
            }

            return tlRetVal;
        }

        public override bool _Load()
        {
            bool tlRetVal = base._Load();

            // Cargar contadores
            if (tlRetVal)
            {
                // Only the After phase acts; in any other phase _Load returns the base result
                // untouched.
                switch (_eBeforeAfter)
                {
                    case TipoExecute.After:
                        // Counters are not loaded when the database is GESTION.
                        if (_DataBase != @"GESTION")
                        {
                            #region Cargar los contadores de este modulo
                            if (Contadores == null)
                            {
                                Contadores = new _Vista(_DataBase, "Contador");
                            }

                            // The first pass reads every counter so that their expressions are
                            // available to build the real filter.
                            Contadores._WherePersonalizado = " Where 1=1";
                            Contadores._Requery();

                            // When the first pass returns no table or no rows, the view keeps the
                            // unfiltered condition.
                            if (Contadores._DataTable != null)    // Si hay datos
                            {
                                if (Contadores._DataTable.Rows.Count > 0)
                                {
                                    string sWherePersonalizado = " (";
                                    string sOr = "";

                                    foreach (DataRow lFilaExpresion in Contadores._DataTable.Rows)
                                    {
                                        // Turns an expression into the key stored in clave. With
                                        // wc_any "2024" and wc_empresa "01", "ejercicio, empresa,
                                        // numero" becomes "EJERCICIO, EMPRESA, NUMERO", then
                                        // "EJERCICIO, EMPRESA, ", then "2024, 01, ", and after
                                        // commas and spaces are removed, "202401". Only the
                                        // expression is upper-cased; the substituted values are
                                        // used as read, but they also lose any commas or spaces.
                                        string scampo = lFilaExpresion["expresion"].ToString().Trim().ToUpper();

                                        scampo = scampo.Replace("NUMERO", "");
                                        scampo = scampo.Replace("EJERCICIO", EW_GLOBAL._GetVariable("wc_any").ToString().Trim());
                                        scampo = scampo.Replace("EMPRESA", EW_GLOBAL._GetVariable("wc_empresa").ToString().Trim());
                                        scampo = scampo.Replace(",", "");
                                        scampo = scampo.Replace(" ", "");
                                        // Quotes are doubled last so the key can sit inside the
                                        // single-quoted SQL literal built below.
                                        scampo = scampo.Replace("'", "''");

                                        // Two counters give " (clave = 'A' Or clave = 'B')"; sOr
                                        // is empty only for the first term.
                                        sWherePersonalizado = sWherePersonalizado + sOr + @"clave = " + "'" + scampo + "'";
                                        sOr = " Or ";
                                    }


                                    sWherePersonalizado = sWherePersonalizado + ")";
                                    Contadores._WherePersonalizado = sWherePersonalizado;
                                    // The second query replaces the view's rows with the counters
                                    // whose key matches; a duplicated key only repeats a term.
                                    Contadores._Requery();
                                }
                            }            
                            #endregion
                        }
                        break;
                }
            }            

            return tlRetVal;
        }

        public override bool _Save()
        {
            // Counters are saved only after the base save succeeds and only in the After phase;
            // their update result then becomes the method's result.
            bool tlRetVal = base._Save();
            if (tlRetVal)
            {
                switch (_eBeforeAfter)
                {
                    case TipoExecute.After:
                        if (Contadores!=null)
                        {
                            tlRetVal = Contadores._TableUpdate();
                        }                                                           
                        break;
                }
            }

            return tlRetVal;
        }

        public override bool _Delete()
        {
            bool tlRetVal = base._Delete();
            if (tlRetVal)
            {
                switch (_eBeforeAfter)
                {
                    case TipoExecute.After:
                        if (Contadores != null)
                        {
                            // Removes every row the view currently holds, which after _Load are
                            // the counters matching this module's keys.
                            tlRetVal = Contadores._DeleteAll();
                        }
                        break;
                }
            }

            return tlRetVal;
        }

        #endregion
    }
}
