/*
 * Finds diagnostic test types through reflection, then either runs them at once or returns them as
 * a sorted list. Ejecutar clears the shared Diagnostico instance and scans the loaded assemblies
 * whose full name starts with a fixed prefix. It creates an instance of every type that
 * ValidarTypeDeDiagnostico accepts and then lets the Diagnostico instance run them.
 * DescubrirPruebas does the same scan, adds types from prefixed DLL files in a library directory
 * that are not already present, sorts by category and name, and reports progress through the two
 * static events.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using brinoria.functions;

namespace brinoria.DiagnosticoAutomatico
{
    public static class DIAGNOSTICO
    {
        /// <summary>
        /// Backing field for Diagnostico; it stays null until the first read or an explicit
        /// assignment.
        /// </summary>
        static private IDiagnostico _diagnostico;

        /// <summary>
        /// Creates a Diagnostico on first read. Assigning another IDiagnostico replaces the
        /// instance that Ejecutar fills and runs, and assigning null makes the next read create a
        /// fresh one.
        /// </summary>
        static public IDiagnostico Diagnostico
        {
            get
            {
                if (_diagnostico == null)
                    _diagnostico = new Diagnostico() as IDiagnostico;
                return _diagnostico;
            }
            set
            {
                _diagnostico = value;
            }
        }

        public delegate void OnProcessChange(int tnCont, string tcText);
        public delegate void OnProcessInitilize(int tnMaxCont, string tcText);


        /// <summary>
        /// Raised once by DescubrirPruebas with the number of assemblies to scan, so a listener can
        /// size its progress bar before the per-assembly _OnProcessChange calls arrive.
        /// </summary>
        public static event OnProcessInitilize _OnProcessInitilize;
        public static event OnProcessChange _OnProcessChange;

        static public void Ejecutar()
        {
            // Clearing first matters because AddPrueba rejects only an instance already in the
            // list, and new instances are created below, so tests from a previous run would
            // otherwise run twice.
            Diagnostico.Clear();
            List<Type> types = new List<Type>();
            var interfazIPruebaDiagnostico = typeof(IPruebaDiagnostica);
            // Scans only assemblies already loaded into the current AppDomain, matched by a
            // lower-cased prefix on the full name; nothing is loaded here.
            foreach (Assembly loAssembly in (AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName.ToLower().StartsWith("sage"))))
            {
                try
                {
                    // GetTypes can throw when some types of an assembly cannot be loaded. The
                    // catch passes the exception to Registrar_Error and moves on, so that assembly
                    // adds no tests while the others still do.
                    types.AddRange(loAssembly.GetTypes().Where(p => ValidarTypeDeDiagnostico(interfazIPruebaDiagnostico, p)).ToList());
                }
                catch (Exception ex)
                {
                    db.DB.Registrar_Error(ex);
                }
            }

            types.ForEach((t) =>
            {
                // The cast cannot yield null here: ValidarTypeDeDiagnostico accepts only concrete
                // classes assignable to IPruebaDiagnostica that have a public parameterless
                // constructor.
                Diagnostico.AddPrueba(Activator.CreateInstance(t) as IPruebaDiagnostica);
            });

            // Runs every registered test; how the results are reported depends on the Notificador
            // of that instance.
            Diagnostico.Ejecutar();
        }

        public static List<IPruebaDiagnostica> DescubrirPruebas()
        {
            List<Type> types = new List<Type>();
            List<IPruebaDiagnostica> toListPruebas = new List<IPruebaDiagnostica>();

            var interfazIPruebaDiagnostico = typeof(IPruebaDiagnostica);
            List<Assembly> assemblyList = (AppDomain.CurrentDomain.GetAssemblies().Where(a => a.FullName.ToLower().StartsWith("sage"))).ToList();
            // The progress maximum is the assembly count. The per-assembly steps go from 0 to n-1
            // and the final call reports n, so with 3 assemblies a listener sees 0, 1, 2 and then
            // 3.
            _OnProcessInitilize?.Invoke(assemblyList.Count(), "Buscando pruebas");
            int lnCont = 0;
            foreach (Assembly loAssembly in assemblyList)
            {
                try
                {
                    types.AddRange(loAssembly.GetTypes().Where(p => ValidarTypeDeDiagnostico(interfazIPruebaDiagnostico, p)).ToList());
                }
                catch (Exception ex)
                {
                    db.DB.Registrar_Error(ex);
                }
                // Reported after each assembly, whether or not its GetTypes call failed.
                _OnProcessChange?.Invoke(lnCont++, "Buscando pruebas en " + loAssembly.ManifestModule.ScopeName);
            }

            if (types != null && types.Any())
            {
                types.ForEach((t) =>
                {
                    toListPruebas.Add(Activator.CreateInstance(t) as IPruebaDiagnostica);
                });
            }

            // File-based tests are added after the in-memory ones, so a class already found in a
            // loaded assembly is not created a second time.
            DescubrirPruebasAutomatizadas(ref toListPruebas);

            if (toListPruebas.Any())
            {
                // Sorts by the category's enum name as text, then by test name.
                toListPruebas = toListPruebas.OrderBy(p => p.GetCategoria()).ThenBy(p => p.GetNombre()).ToList();
            }

            _OnProcessChange?.Invoke(assemblyList.Count(), String.Format("Se han encontrado {0} pruebas", toListPruebas.Count));

            return toListPruebas;
        }

        /// <summary>
        /// Loads each DLL in the library directory whose file name starts with lcPatron, ignoring
        /// case. It adds instances of the qualifying types unless a test with the same full type
        /// name, ignoring case, is already in the list. Nothing happens if the directory does not
        /// exist.
        /// </summary>
        private static void DescubrirPruebasAutomatizadas(ref List<IPruebaDiagnostica> toListPruebas)
        {
            // Buscar archivos de pruebas
            string lcDirectorioDLL = "";
            string lcPatron = "sage.pruebasauto.";

            lcDirectorioDLL = FUNCTIONS.GetSage50PathLibrerias();

            if (Directory.Exists(lcDirectorioDLL))
            {
                DirectoryInfo dir = new DirectoryInfo(lcDirectorioDLL);

                var archivosPruebas = dir.GetFiles("*.dll").Where(loFile => loFile.Name.ToLower().StartsWith(lcPatron.ToLower())).ToList();

                foreach (FileInfo file in archivosPruebas)
                {
                    List<Type> loListTypes = null;

                    if (_ValidarTypeDeDiagnosticoFromFile(file.FullName, ref loListTypes))
                    {
                        foreach (Type loType in loListTypes)
                        {
                            //Comprobamos si ya tenemos añadida la pruebaauto
                            if (loType != null)
                            {
                                // Compares by full type name rather than by instance, so the same
                                // class reached both through a loaded assembly and through a file
                                // ends up in the list once.
                                var liCont = toListPruebas.Where(row => row.GetType().FullName.ToLower() == loType.FullName.ToLower()).Count();

                                if (liCont == 0)
                                    toListPruebas.Add(Activator.CreateInstance(loType) as IPruebaDiagnostica);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Loads one assembly file with Assembly.LoadFrom and fills listaType with its qualifying
        /// types; listaType is replaced by a new list even when loading fails. The result is false
        /// with an empty list if the load or GetTypes fails, and true otherwise, even when no type
        /// qualifies.
        /// </summary>
        public static bool _ValidarTypeDeDiagnosticoFromFile(String tcFile, ref List<Type> listaType)
        {
            var interfazIPruebaDiagnostico = typeof(IPruebaDiagnostica);
            bool lbSucess = false;
            Assembly loAssembly = null;
            listaType = new List<Type>();

            try
            {
                loAssembly = Assembly.LoadFrom(tcFile);
                lbSucess = true;
            }
            catch (Exception ex)
            {
                db.DB.Registrar_Error(ex);
            }

            if (lbSucess && loAssembly != null)
            {
                List<Type> loLisType = new List<Type>();

                try
                {
                    loLisType = loAssembly.GetTypes().ToList();
                }
                catch (Exception ex)
                {
                    lbSucess = false;
                    db.DB.Registrar_Error(ex);
                }

                if (loLisType != null && loLisType.Any())
                {
                    foreach (Type p in loLisType)
                    {
                        if (ValidarTypeDeDiagnostico(interfazIPruebaDiagnostico, p))
                        {
                            listaType.Add(p);
                            lbSucess = true;
                        }
                    }
                }
            }

            return lbSucess;
        }

        /// <summary>
        /// Accepts a candidate only when it is assignable to typeDeseado, is a non-abstract class
        /// and has a public parameterless constructor, which Activator.CreateInstance(Type) needs.
        /// An interface deriving from IPruebaDiagnostica fails IsClass, and the abstract
        /// PruebaDiagnostica fails the abstract check. Any exception during the checks is passed to
        /// Registrar_Error and the type is rejected.
        /// </summary>
        private static bool ValidarTypeDeDiagnostico(Type typeDeseado, Type typeCandidato)
        {
            bool lbRestul = false;

            try
            {
                if (typeDeseado.IsAssignableFrom(typeCandidato))
                {
                    // Holds the negation, so it is true for concrete types.
                    bool lbAbstract = !typeCandidato.IsAbstract;
                    bool lbisClass = typeCandidato.IsClass;
                    bool lbExisteConstructor = typeCandidato.GetConstructor(Type.EmptyTypes) != null;

                    return lbExisteConstructor && lbAbstract && lbisClass;
                }
            }
            catch (Exception ex)
            {
                db.DB.Registrar_Error(ex);

            }

            return lbRestul;
        }
    }
}
