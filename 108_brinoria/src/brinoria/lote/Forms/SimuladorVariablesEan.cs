/*
 * Simulates the selection rules for building a barcode layout from a fixed catalogue of three
 * output formats and eleven coded variables, and renders the chosen set as text. The constructor
 * loads the catalogue. The caller then reports each variable change through EvaluarCambioVariable
 * and each format choice through EvaluarCambioFormato, which update the Seleccionado and
 * Habilitado flags on the shared objects in place. Only one variable per Tipo can be selected, and
 * choosing an ARTICULO entry enables the other groups except the one entry paired against it.
 * ObtenerLiteralFormato and ObtenerLiteralConstruccion read the current selection in Prioridad
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace brinoria.lote.Forms
{
    internal sealed class SimuladorVariablesEan
    {
        /// <summary>
        /// Both lists are replaced in InicializarDatos. The same objects are handed out by
        /// GetByPosition and GetFormatos, so flag changes made here are seen by callers directly.
        /// </summary>
        private List<FormatoEan> _Formatos = new List<FormatoEan>();

        private List<VariableEan> _Variables = new List<VariableEan>();

        public SimuladorVariablesEan()
        {
            InicializarDatos();
        }

        /// <summary>
        /// Matches on Codigo, not on list index; Codigo runs from 1 to 11, so position 0 or
        /// anything above 11 gives null.
        /// </summary>
        internal VariableEan GetByPosition(int position)
        {
            return _Variables.FirstOrDefault((VariableEan v) => v.Codigo.Equals(position));
        }

        /// <summary>
        /// For ARTICULO, checking selects the entry, disables the other article entry and enables
        /// every remaining variable except its incompatible partner; unchecking resets everything
        /// through InicializarVariables. For other types, checking disables same-Tipo siblings and
        /// unchecking re-enables them through Compatibles.
        /// </summary>
        internal void EvaluarCambioVariable(VariableEan variable, bool nuevoValor)
        {
            if (variable.EsArticulo())
            {
                if (nuevoValor)
                {
                    variable.Seleccionado = true;
                    // ToList is needed because ObtenerPorTipo returns a deferred Where, and
                    // ForEach exists only on List.
                    ObtenerOtrasPorTipo(variable).ToList().ForEach(delegate (VariableEan v)
                    {
                        v.Habilitado = false;
                    });
                    (from v in _Variables.Except(ObtenerPorTipo(variable)).Except(ObtenerIncompatibles(variable))
                     select v).ToList().ForEach(delegate (VariableEan v)
                     {
                         // Example: selecting (01) enables the LOTES, CADUCIDAD, UNIDADES and PESO
                         // entries except (37), while (02) stays disabled as the same Tipo.
                         v.Habilitado = true;
                     });
                }
                else
                {
                    InicializarVariables();
                }
            }
            else if (nuevoValor)
            {
                variable.Seleccionado = true;
                ObtenerOtrasPorTipo(variable).ToList().ForEach(delegate (VariableEan v)
                {
                    v.Habilitado = false;
                });
            }
            else
            {
                variable.Seleccionado = false;
                // Example: with (01) selected, unchecking (30) leaves (37) disabled, because
                // Compatibles filters it out.
                Compatibles(ObtenerOtrasPorTipo(variable)).ToList().ForEach(delegate (VariableEan v)
                {
                    v.Habilitado = true;
                });
            }
        }

        /// <summary>
        /// Codes outside the catalogue (0 to 2) are ignored, so the current format is never cleared
        /// without a replacement.
        /// </summary>
        internal void EvaluarCambioFormato(int index)
        {
            if (_Formatos.Any((FormatoEan f) => f.Codigo.Equals(index)))
            {
                SeleccionarFormato(index);
            }
        }

        internal IEnumerable<FormatoEan> GetFormatos()
        {
            return _Formatos;
        }

        /// <summary>
        /// Restores the starting state: nothing selected and only the two ARTICULO entries enabled.
        /// Formats are left as they are.
        /// </summary>
        internal void InicializarVariables()
        {
            _Variables.ForEach(delegate (VariableEan v)
            {
                v.Seleccionado = false;
            });
            (from v in _Variables
             where v.EsArticulo().Equals(true)
             select v).ToList().ForEach(delegate (VariableEan v)
             {
                 v.Habilitado = true;
             });
            (from v in _Variables
             where v.EsArticulo().Equals(false)
             select v).ToList().ForEach(delegate (VariableEan v)
             {
                 v.Habilitado = false;
             });
        }

        /// <summary>
        /// Concatenates Variable and Tipo for each selected entry. Example: (17) and (01) selected
        /// give "(01)ARTICULO(17)CADUCIDAD"; with nothing selected the result is an empty string.
        /// </summary>
        internal string ObtenerLiteralFormato()
        {
            string text = string.Empty;
            foreach (VariableEan item in from v in _Variables
                                         where v.Seleccionado.Equals(true)
                                         orderby v.Prioridad
                                         select v)
            {
                string variable = item.Variable;
                string tipo = item.Tipo;
                text = text + variable + tipo;
            }

            return text;
        }

        /// <summary>
        /// Joins one token per selected entry with "+", with no prefix on the first. Example with
        /// EANB selected plus (01) and (3102): "EANB01+EANB310".
        /// </summary>
        internal string ObtenerLiteralConstruccion()
        {
            string prefijo = string.Empty;
            string text = string.Empty;
            foreach (VariableEan item in from v in _Variables
                                         where v.Seleccionado.Equals(true)
                                         orderby v.Prioridad
                                         select v)
            {
                string str = LiteralConstruccion(item);
                text = text + prefijo + str;
                prefijo = "+";
            }

            return text;
        }

        /// <summary>
        /// Clears every format first so exactly one stays selected. The code must exist, since
        /// GetFormatoByCodigo returns null otherwise.
        /// </summary>
        private void SeleccionarFormato(int codigo)
        {
            _Formatos.ForEach(delegate (FormatoEan f)
            {
                f.Seleccionado = false;
            });
            GetFormatoByCodigo(codigo).Seleccionado = true;
        }

        private void InicializarDatos()
        {
            _Formatos = new List<FormatoEan>
        {
            new FormatoEan(0, "EANB", "Código barras"),
            new FormatoEan(1, "EANC", "Pie del código"),
            new FormatoEan(2, "EAND", "Texto escrito")
        };
            GetFormatoByVariable("EANB").Seleccionado = true;
            // Only the ARTICULO entries start enabled, which matches InicializarVariables. Codigo
            // values must stay unique because GetByPosition takes the first match.
            _Variables = new List<VariableEan>
        {
            new VariableEan(1, "(01)", "ARTICULO", "Código GTIN del item a codificar", "n2+14", enabled: true),
            new VariableEan(2, "(02)", "ARTICULO", "Código de artículo/agrupación contenido", "n2+14", enabled: true),
            new VariableEan(3, "(10)", "LOTES", "Número de lote", "n2+an..20"),
            new VariableEan(4, "(15)", "CADUCIDAD", "Fecha de consumo preferente (AAMMDD)", "n2+n6"),
            new VariableEan(5, "(17)", "CADUCIDAD", "Fecha de caducidad (AAMMDD)", "n2+n6"),
            new VariableEan(6, "(30)", "UNIDADES", "Cantidad variable", "n2+n8"),
            new VariableEan(7, "(37)", "UNIDADES", "Cantidad (acompaña al 02)", "n2+n8"),
            new VariableEan(8, "(3100)", "PESO", "Peso neto en kilos sin decimales", "n4+n6"),
            new VariableEan(9, "(3101)", "PESO", "Peso neto en kilos con 1 decimal", "n4+n6"),
            new VariableEan(10, "(3102)", "PESO", "Peso neto en kilos con 2 decimales", "n4+n6"),
            new VariableEan(11, "(3103)", "PESO", "Peso neto en kilos con 3 decimales", "n4+n6")
        };
        }

        private FormatoEan GetFormatoByVariable(string variable)
        {
            return _Formatos.FirstOrDefault((FormatoEan f) => f.Variable.Equals(variable));
        }

        private FormatoEan GetFormatoByCodigo(int codigo)
        {
            return _Formatos.FirstOrDefault((FormatoEan f) => f.Codigo.Equals(codigo));
        }

        /// <summary>
        /// Returns the Variable of the selected format, or an empty string when none is selected or
        /// the list is empty.
        /// </summary>
        private string GetVariableFormato()
        {
            if (_Formatos != null && _Formatos.Count > 0)
            {
                FormatoEan formatoEan = _Formatos.FirstOrDefault((FormatoEan f) => f.Seleccionado.Equals(true));
                if (formatoEan != null)
                {
                    return formatoEan.Variable;
                }

                return "";
            }

            return "";
        }

        private IEnumerable<VariableEan> ObtenerPorTipo(VariableEan variable)
        {
            return _Variables.Where((VariableEan v) => v.Tipo.Equals(variable.Tipo));
        }

        /// <summary>
        /// Except uses default equality, and VariableEan does not override Equals, so this removes
        /// exactly the instance passed in.
        /// </summary>
        private IEnumerable<VariableEan> ObtenerOtrasPorTipo(VariableEan variable)
        {
            return ObtenerPorTipo(variable).Except(new List<VariableEan> { variable });
        }

        /// <summary>
        /// Drops the partner blocked by a selected article: (37) while (01) is selected and (30)
        /// while (02) is selected. Every other candidate passes into a materialised list.
        /// </summary>
        private IEnumerable<VariableEan> Compatibles(IEnumerable<VariableEan> candidatas)
        {
            List<VariableEan> list = new List<VariableEan>();
            foreach (VariableEan candidata in candidatas)
            {
                if (candidata.Variable.Equals("(37)"))
                {
                    if (ObtenerPorVariable("(01)").Seleccionado.Equals(true))
                    {
                        continue;
                    }
                }
                else if (candidata.Variable.Equals("(30)") && ObtenerPorVariable("(02)").Seleccionado.Equals(true))
                {
                    continue;
                }

                list.Add(candidata);
            }

            return list;
        }

        private VariableEan ObtenerPorVariable(string variable)
        {
            return _Variables.Where((VariableEan v) => v.Variable.Equals(variable)).FirstOrDefault();
        }

        /// <summary>
        /// Pairs each article with the one UNIDADES entry it excludes: (01) with (37) and (02) with
        /// (30). Any other variable yields an empty list, and First throws if the catalogue loses
        /// either entry.
        /// </summary>
        private IEnumerable<VariableEan> ObtenerIncompatibles(VariableEan variable)
        {
            List<VariableEan> list = new List<VariableEan>();
            if (variable.Variable.Equals("(01)"))
            {
                list.Add(_Variables.Where((VariableEan v) => v.Variable.Equals("(37)")).First());
            }

            if (variable.Variable.Equals("(02)"))
            {
                list.Add(_Variables.Where((VariableEan v) => v.Variable.Equals("(30)")).First());
            }

            return list;
        }

        /// <summary>
        /// All four PESO codes become "310", so the decimals digit is dropped. Other codes only
        /// lose their parentheses, for example "(10)" becomes "10", and the selected format's
        /// Variable is put in front.
        /// </summary>
        private string LiteralConstruccion(VariableEan variable)
        {
            string str = string.Empty;
            if (variable.EsPeso())
            {
                str = "310";
            }
            else
            {
                str = variable.Variable.Replace("(", "").Replace(")", "");
            }

            return GetVariableFormato() + str;
        }

        public class FormatoEan
        {
            private FormatoEan()
            {
            }

            public FormatoEan(int codigo, string variable, string descripcion)
                : this()
            {
                Codigo = codigo;
                Variable = variable;
                Descripcion = descripcion;
            }

            public int Codigo { get; set; }

            public string Variable { get; set; }

            public string Descripcion { get; set; }

            public bool Seleccionado { get; set; }
        }

        public class VariableEan
        {
            private VariableEan()
            {
            }

            public VariableEan(int codigo, string variable, string tipo, string descripcion, string estructura, bool enabled = false)
                : this()
            {
                Codigo = codigo;
                Variable = variable;
                Tipo = tipo;
                Descripcion = descripcion;
                Habilitado = enabled;
                Estructura = estructura;
            }

            public int Codigo { get; set; }

            public string Variable { get; set; }

            public string Tipo { get; set; }

            public string Descripcion { get; set; }

            public bool Seleccionado { get; set; }

            public bool Habilitado { get; set; }

            /// <summary>
            /// Sort key for the literal builders, with lower values first. Tipo is matched exactly,
            /// so the catalogue's "LOTES" matches no case and gets 6, which puts (10) after
            /// CADUCIDAD.
            /// </summary>
            public int Prioridad
            {
                get
                {
                    int result = 0;
                    switch (Tipo)
                    {
                        case "ARTICULO":
                            result = 1;
                            break;
                        case "UNIDADES":
                            result = 2;
                            break;
                        case "PESO":
                            result = 3;
                            break;
                        case "CADUCIDAD":
                            result = 4;
                            break;
                        case "LOTE":
                            result = 5;
                            break;
                        default:
                            result = 6;
                            break;
                    }
                    return result;
                }
            }

            public string Estructura { get; set; }

            public bool EsArticulo()
            {
                return Tipo.Equals("ARTICULO");
            }

            internal bool EsPeso()
            {
                return Tipo.Equals("PESO");
            }
        }
    }
}
