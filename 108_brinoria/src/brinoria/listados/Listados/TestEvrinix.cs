/*
 * Builds a large synthetic table of people as the data for a listing. When the listing asks for
 * data, _DataTable first reads an optional virtual-mode flag from the inherited _Opciones into a
 * field that _UsarModoVirtual exposes. It then builds a DataSourcePersonas, which cross-joins a
 * fixed list of 26 people four ways into 456,976 Persona rows with random Cedula values. It turns
 * them into a DataTable with one column per Persona property. The report file and the five shown
 * column names are fixed by property overrides, and the constructor sets the inherited _Pantalla
 * name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;

namespace brinoria.listados.Listados
{
    public class TestEvrinix : Clases.Listados
    {
        /// <summary>
        /// Holds the virtual-mode flag. It starts false and changes only through the property
        /// setter, or in _DataTable when the lUsarVirtualMode option is present.
        /// </summary>
        private bool _lUsarModoVirtual = false;

        /// <summary>
        /// Exposes the flag to callers. A value set here is overwritten on the next _DataTable call
        /// whenever _Opciones contains lUsarVirtualMode.
        /// </summary>
        public bool _UsarModoVirtual { get => _lUsarModoVirtual; set => _lUsarModoVirtual = value; }
        /// <summary>
        /// Sets only the inherited _Pantalla name, so no data exists until _DataTable runs.
        /// </summary>
        public TestEvrinix() {

            _Pantalla = "TestVolumen";
        }
        

        /// <summary>
        /// Builds the data on every call: it reads the virtual-mode option, then generates a fresh
        /// table of 456,976 rows. Nothing is cached between calls.
        /// </summary>
        public override DataTable _DataTable()
        {


            // A missing key leaves a null here, so the flag keeps its previous value. A key stored
            // with a null value behaves the same way.
            object a = null; _Opciones.TryGetValue("lUsarVirtualMode", out a);
            if (a != null)
            {
                // Any value is turned into text, trimmed and lowercased before matching. A stored
                // bool true becomes "True" and then "true", which sets the flag; text such as
                // "yes" or "1" clears it.
                string x = Convert.ToString(a).ToLower().Trim();
                switch (x.Trim().ToLower())
                {
                    case "true":
                        _lUsarModoVirtual = true;
                        break;
                    case "false":
                        _lUsarModoVirtual = false;
                        break;
                    // An explicit false and any unrecognised text both clear the flag.
                    default:
                        _lUsarModoVirtual = false;
                        break;
                }
            }
            // The option changes only the flag. The returned table has the same columns and row
            // count whatever its value.
            return new DataSourcePersonas().ToDataTable();
            
            
        }

        public override string _ReportFile
        {
            get
            {
                // A fixed report file name that depends neither on the options nor on the data.
                return "xxx.report";
            }
        }

        /// <summary>
        /// Nombres de las columnas que se van a mostrar en el listado.
        /// </summary>
        public override List<string> _ReportColumns
        {
            // Each read returns a new list, so changing it does not affect later reads. The names
            // must match the DataTable column names, which come from the Persona property names.
            get
            {
                return new List<string>
                {
                    "Nombre", "Apellido", "Cedula", "Profesion", "Profesion2"
                };
            }
        }


        /// <summary>
        /// Row type for the generated data. ToDataTable turns each of its properties into a column,
        /// so adding or renaming a property changes the table's columns.
        /// </summary>
        internal class Persona
        {
            public string Nombre { get; set; }
            public string Apellido { get; set; }
            public int Cedula { get; set; }
            public string Profesion { get; set; }
            public string Profesion2 { get;  set; }
        }

        /// <summary>
        /// Generates the data in its constructor and converts it on request. ToDataTable reads
        /// ListaPersonas, so that list must not be null when it is called.
        /// </summary>
        internal class DataSourcePersonas
        {
            public List<Persona> ListaPersonas { get; set; }

            /// <summary>
            /// Crea una lista de personas cruzando los nombres, 
            /// apellidos y profesiones de una lista base
            /// </summary>
            public DataSourcePersonas()
            {
                {
                    // Seed list of 26 entries. Every text field of a generated row is copied from
                    // one of these, and the row count is the fourth power of this list's length.
                    var listaPivote = new System.Collections.ObjectModel.ObservableCollection<Persona>
                    {
                        new Persona
                        {
                            Profesion2 = "Economista",
                            Profesion = "Economista",
                            Apellido = "Smith",
                            Nombre = "Adam"
                        },                       
                        new Persona
                        {
                            Profesion2 = "Analista",
                            Profesion =  "Analista",
                            Apellido = "Gates",
                            Nombre = "Bill"
                        },
                        new Persona
                        {
                            Profesion2 = "Enfermero",
                            Profesion =  "Enfermero",
                            Apellido = "Jobs",
                            Nombre = "Steve"
                        },
                        new Persona
                        {
                            Profesion2 = "Conductor",
                            Profesion =  "Conductor",
                            Apellido = "Torvalds",
                            Nombre = "Linus"
                        },
                        new Persona
                        {
                            Profesion2 = "Piloto",
                            Profesion =  "Piloto",
                            Apellido = "Cruise",
                            Nombre = "Tom"
                        },
                        new Persona
                        {
                            Profesion2 =  "Capitán",
                            Profesion = "Capitán",
                            Apellido = "Cat",
                            Nombre = "Tom"
                        },
                        new Persona
                        {
                            Profesion2 =  "Biólogo",
                            Profesion =  "Biólogo",
                            Apellido = "Master",
                            Nombre = "Osho"
                        },
                        new Persona
                        {
                            Profesion2 =  "Físico",
                            Profesion =  "Físico",
                            Apellido = "Eye",
                            Nombre = "Golden"
                        },
                        new Persona
                        {
                            Profesion2 =  "Astrónomo",
                            Profesion =  "Astrónomo",
                            Apellido = "Telecom",
                            Nombre = "Telefonica"
                        },
                        new Persona
                        {
                            Profesion2 =  "Químico",
                            Profesion = "Químico",
                            Apellido = "Lavoisier",
                            Nombre = "Antoine"
                        },
                        new Persona
                        {
                            Profesion2 = "Político",
                            Profesion = "Político",
                            Apellido = "Washington",
                            Nombre = "George"
                        },
                        new Persona
                        {
                            Profesion2 =  "Militar",
                            Profesion = "Militar",
                            Apellido = "Khan",
                            Nombre = "Genghis"
                        },
                        new Persona
                        {
                            Profesion2 =  "Arquitecto",
                            Profesion =  "Arquitecto",
                            Apellido = "Buonarroti",
                            Nombre = "Miguel Ángel"
                        },
                        new Persona
                        {
                            Profesion2 =  "Físico",
                            Profesion = "Físico",
                            Apellido = "Planck",
                            Nombre = "Max"
                        },
                        new Persona
                        {
                            Profesion2 =  "Médico",
                            Profesion =  "Médico",
                            Apellido = "Freud",
                            Nombre = "Sigmund"
                        },
                        new Persona
                        {
                            Profesion2 = "Conquistador",
                            Profesion =  "Conquistador",
                            Apellido = "Cortés",
                            Nombre = "Hernán"
                        },
                        new Persona
                        {
                            Profesion2 =  "Monje",
                            Profesion = "Monje",
                            Apellido = "Mendel",
                            Nombre = "Gregor"
                        },
                        new Persona
                        {
                            Profesion =  "Político",
                            Apellido = "Stalin",
                            Nombre = "Iósif"
                        },
                        new Persona
                        {
                            Profesion2 =  "Filósofo",
                            Profesion = "Filósofo",
                            Apellido = "Descartes",
                            Nombre = "René"
                        },
                        new Persona
                        {
                            Profesion2 =  "Científico",
                            Profesion = "Científico",
                            Apellido = "Darwin",
                            Nombre = "Charles"
                        },
                        new Persona
                        {
                            Profesion2 =  "Científico",
                            Profesion = "Científico",
                            Apellido = "Newton",
                            Nombre = "Isaac"
                        },
                        new Persona
                        {
                            Profesion2 =  "Científico",
                            Profesion = "Científico",
                            Apellido = "Einstein",
                            Nombre = "Albert"
                        },
                        new Persona
                        {
                            Profesion2 = "Científico",
                            Profesion =  "Científico",
                            Apellido = "Galilei",
                            Nombre = "Galileo"
                        },
                        new Persona
                        {
                            Profesion2 =  "Científico",
                            Profesion = "Científico",
                            Apellido = "Watt",
                            Nombre = "James"
                        },
                        new Persona
                        {
                            Profesion2 =  "Científico",
                            Profesion =  "Científico",
                            Apellido = "Faraday",
                            Nombre = "Michael"
                        },
                        new Persona
                        {
                            Profesion2 =  "Conquistador",
                            Profesion = "Conquistador",
                            Apellido = "Pizarro",
                            Nombre = "Francisco"
                        }
                    };
                    // One Random instance serves every generated row, so all Cedula values come
                    // from a single sequence.
                    var genCedula = new Random();
                        
                   // Four nested from clauses cross-join the seed list with itself: 26 × 26 × 26 ×
                   // 26 = 456,976 combinations. Each row takes Nombre from the first item,
                   // Apellido from the second, Profesion from the third, and Profesion2 from the
                   // fourth item's Profesion.
                   var nombres = from persona in listaPivote
                        from persona2 in listaPivote
                        from persona3 in listaPivote
                        from persona4 in listaPivote
                        select new Persona
                        {
                            // NextDouble returns a value in [0, 1), so the product stays below
                            // 999,999,999 and the cast truncates it into 0..999,999,998. For
                            // example, 0.5 gives 499,999,999. Because the values are random, two
                            // rows can share a Cedula.
                            Cedula = (int)(genCedula.NextDouble() *999999999.0),
                            Nombre = persona.Nombre,
                            Apellido = persona2.Apellido,
                            Profesion = persona3.Profesion,
                            Profesion2 = persona4.Profesion
                        };
                    

                    // The query is deferred, so it runs here and all rows are materialised at
                    // once. This is also when the Cedula values are drawn.
                    ListaPersonas = new List<Persona>(nombres);
                }
                    // Writes the row count to the trace listeners only while a debugger is
                    // attached.
                    Trace.WriteLineIf(Debugger.IsAttached, "Lista de " + ListaPersonas.Count + " elementos");

            }

            /// <summary>
            /// Builds the columns from the Persona property descriptors, then adds one row per
            /// ListaPersonas entry. Each row's values are read through the same descriptor
            /// collection, so value i always belongs to column i.
            /// </summary>
            public DataTable ToDataTable()
            {
                var properties = System.ComponentModel.TypeDescriptor.GetProperties(typeof(Persona));
                var table = new DataTable();

                //Create the columns in the DataTable
                for (int i = 0; i < properties.Count; i++)
                {
                    PropertyDescriptor prop = properties[i];
                    // Each column takes its property's name and type, so Cedula becomes an int
                    // column and the others become string columns.
                    table.Columns.Add(prop.Name, prop.PropertyType);
                }

                //Populate the table
                var values = new object[properties.Count];
                // values is one buffer reused for every item. Each slot is overwritten before
                // Rows.Add, so nothing from the previous item remains.
                foreach (var item in ListaPersonas)
                {
                    for (var i = 0; i < values.Length; i++)
                    {
                        values[i] = properties[i].GetValue(item);
                    }
                    // Rows are added in list order, one table row per ListaPersonas element.
                    table.Rows.Add(values);
                }

                // If ListaPersonas is empty, the table still has its five columns and no rows.
                return table;
            }
        }
    }
}
