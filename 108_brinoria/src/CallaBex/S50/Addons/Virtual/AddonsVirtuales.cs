using CallaBex.S50.Addons.DataAccess;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;

namespace CallaBex.S50.Addons.Virtual
{
    /// <summary>
    /// Clase para carga los Addons Virtuales, estos Addons no tiene el codigo
    /// de implementación en el la DLL externa y cargada en tiempo de ejecución, siono que se
    /// cargan directamente en el proyecto y dependen directamente de él.
    /// Normalmente son Addons para mantenimenitos que requieren de proyectos directamente
    /// cargados en tiempo de ejecución como el caso del WindMaker o PanelControl
    /// </summary>
    class AddonsVirtuales
    {
        private IAddonsDA _addonsDA;

        public List<IAddonVirtual> Addons {get => _addonsVirtuales;}

        private List<IAddonVirtual> _addonsVirtuales = new List<IAddonVirtual>();

        internal AddonsVirtuales()
        {
            _addonsDA = new AddonsDA();
        }

        internal AddonsVirtuales(IAddonsDA addonsDA)
        {
            _addonsDA = addonsDA;
        }

        /// <summary>
        /// The list is rebuilt on every call, and then each virtual add-on adds its own row to the
        /// table it is given.
        /// </summary>
        internal void CargaAddonsVirtuales(string tcPath, ref DataTable dataTable)
        {
            CargaLista(tcPath);

            foreach (var _addonsVirtual in _addonsVirtuales)
            {
                _addonsVirtual.AddRow(ref dataTable);
            }
        }

        private void CargaLista(string tcPath)
        {

            _addonsVirtuales.Clear();

            string lcFileSage = Path.Combine(tcPath, "Sage.50.exe");
            
            Assembly assembly = Assembly.GetExecutingAssembly();
            try
            {
                // GetTypes can throw as a whole; that error is logged and leaves whatever was
                // found so far.
                foreach (Type type in assembly.GetTypes())
                {
                    try
                    {
                        // Every concrete type that implements IAddonVirtual needs a parameterless
                        // constructor; a failure is logged and skips only that type.
                        if ((type.GetInterfaces().Contains(typeof(IAddonVirtual))) && (!type.IsAbstract))
                        {
                            IAddonVirtual _addonVirtual = (IAddonVirtual)Activator.CreateInstance(type);
                            _addonsVirtuales.Add(_addonVirtual);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept; the original stack trace is not logged.
                        _addonsDA.Registrar_Error(new Exception(ex.Message));
                    }

                }
            }
            catch (Exception ex)
            {
                _addonsDA.Registrar_Error(new Exception(ex.Message));
            }

        }
    }
}
