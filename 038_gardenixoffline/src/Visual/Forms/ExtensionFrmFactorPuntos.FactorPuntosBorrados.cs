/*
 * Works out which point-factor entries the user removed while editing, by comparing the rows now
 * held by the auxiliary form with the list of entries recorded at the start. Each row becomes a
 * nine-field filter record. Each starting record that no longer appears is looked up in the
 * extended control table. Only records found there are added to the deleted list, along with the
 * related id the lookup returns. A form-closed handler disposes this instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace gardenix.offline.Visual.Forms
{
    public partial class ExtensionFrmFactorPuntos : IDisposable
    {

        private void GestionarFactorPuntosBorrados()
        {
            // Holds the rows currently on the auxiliary form, keyed by the same nine field names
            // used for the starting entries, so the two lists can be compared record by record.
            var listaFactorPuntos = new List<Negocio.Clases.OfflineConfig.CamposFiltroExtendido>();
            // If the factor-points object or its line collection is null, no comparison runs and
            // nothing is added to the deleted list.
            if (_oFormFactorPuntosAuxiliar._FactorPuntos != null && _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea != null)
            {
                foreach (var row in _oFormFactorPuntosAuxiliar._FactorPuntos._FactorPuntosLinea)
                {
                    listaFactorPuntos.Add(new Negocio.Clases.OfflineConfig.CamposFiltroExtendido()
                    {
                        campo1 = "cliente",
                        valor1 = row._Cliente,
                        campo2 = "articulo",
                        valor2 = row._Articulo,
                        campo3 = "familia",
                        valor3 = row._Familia,
                        campo4 = "subfamilia",
                        valor4 = row._Subfamilia,
                        campo5 = "marca",
                        valor5 = row._Marca,
                        campo6 = "actividad",
                        valor6 = row._Actividad,
                        campo7 = "tarifa",
                        valor7 = row._Tarifa,
                        campo8 = "catalogo",
                        valor8 = row._Catalogo,
                        campo9 = "linea",
                        valor9 = row._Linea
                    });
                }
                var diccionario = new Dictionary<string, string>();
                // A starting record counts as removed when the current list does not contain it,
                // which depends on the equality that CamposFiltroExtendido defines.
                foreach (var item in listaFactorPuntosIniciales)
                {
                    if (!listaFactorPuntos.Contains(item))
                    {
                        // Reset for each removed record so an id left from an earlier lookup
                        // cannot be carried into this one.
                        var idtabrel = 0;
                        diccionario.Clear();
                        // Keys match the field names given to the records, and each value is
                        // converted to a string before the control-table lookup.
                        diccionario = new Dictionary<string, string>()
                        {
                            {"cliente", Convert.ToString(item.valor1)},
                            {"articulo", Convert.ToString(item.valor2)},
                            {"familia", Convert.ToString(item.valor3)},
                            {"subfamilia", Convert.ToString(item.valor4)},
                            {"marca", Convert.ToString(item.valor5)},
                            {"actividad", Convert.ToString(item.valor6)},
                            {"tarifa", Convert.ToString(item.valor7)},
                            {"catalogo", Convert.ToString(item.valor8)},
                            {"linea", Convert.ToString(item.valor9)},
                        };
                        // Removed records are kept only when this check returns true. It also sets
                        // idtabrel through the ref argument.
                        if (factorPuntos._RevisarTablaControl(factorPuntos.tablaExtendida, diccionario, ref idtabrel))
                        {
                            // Appended without clearing first, so calling this method again adds
                            // to entries collected earlier. The related id from the lookup is
                            // stored as the tenth field.
                            listaFactorPuntosBorrados.Add(new Negocio.Clases.OfflineConfig.CamposFiltroExtendido()
                            {
                                campo1 = "cliente",
                                valor1 = item.valor1,
                                campo2 = "articulo",
                                valor2 = item.valor2,
                                campo3 = "familia",
                                valor3 = item.valor3,
                                campo4 = "subfamilia",
                                valor4 = item.valor4,
                                campo5 = "marca",
                                valor5 = item.valor5,
                                campo6 = "actividad",
                                valor6 = item.valor6,
                                campo7 = "tarifa",
                                valor7 = item.valor7,
                                campo8 = "catalogo",
                                valor8 = item.valor8,
                                campo9 = "linea",
                                valor9 = item.valor9,
                                campo10 = "idtabrel",
                                valor10 = idtabrel,
                            });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Disposes this extension once the form it handles has closed.
        /// </summary>
        private void _oFormFactorPuntos_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
        }

    }
}
