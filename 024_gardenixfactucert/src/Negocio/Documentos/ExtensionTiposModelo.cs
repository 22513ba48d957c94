/*
 * Rewrites the descriptions of tax-model operation types so they name the additional systems set
 * in the company's add-on configuration. _LoadTiposModelos runs only when the configuration is a
 * ConfigFactuCert with _Activar set. It then passes through a fixed sequence of blocks keyed on
 * _Territorio and _Sistema, and each block calls _ChangeTexts on the "303", "340" or "417"
 * entries. The blocks run in order, so a later call overwrites an earlier definition for the same
 * key. The list is changed in place, and items are only edited, never added or removed.
 */
#pragma warning disable CS1591

namespace gardenix.factucert.Negocio.Documentos
{
    using brinoria.ewbase;
    using brinoria.ewbase.Clases;
    using brinoria.interficies;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using FACTUCERT = gardenix.factucert.FACTUCERT;
    using gardenix.factucert.Negocio.Clases;

    public class ExtensionTiposModelo : ExtensionTiposModeloBase
    {
        /// <summary>
        /// Returns without touching the list when the document, its company, or a matching add-on
        /// entry is missing.
        /// </summary>
        public override void _LoadTiposModelos(List<ITipoOperacionModelo> toList)
        {
            if (_Documento != null && _Documento._Empresa != null)
            {
                var OAdd = _Documento._Empresa._Addons;
                // The type test guards the cast below. An entry under the add-on name that is not
                // a ConfigFactuCert leaves every text as loaded.
                if (OAdd.ContainsKey(FACTUCERT._NombreAddOn)
                        && OAdd[FACTUCERT._NombreAddOn] is ConfigFactuCert)
                {
                    var OConfigFactuCert = (ConfigFactuCert)OAdd[FACTUCERT._NombreAddOn];
                    // The territory 3 block does not depend on _Sistema, so it runs before
                    // whichever system block applies. It is the only block that also sets
                    // observation texts.
                    if (OConfigFactuCert._Activar && OConfigFactuCert._Territorio == 3)
                    {
                        // Each model's entries are edited only when the document's models include
                        // that code. A document without "303" keeps its 303 texts unchanged.
                        if (_Documento != null && _Documento._Modelos.Contains("303"))
                        {
                            // ** 303
                            _ChangeTexts(toList, "303", "DED_03", "IVA Deducible en adquisiciones intracomunitarias de bienes corrientes (Modelo 140, 240, 303/390 y SII)");
                            _ChangeTexts(toList, "303", "DED_S3", "IVA Deducible en adquisiciones intracomunitarias de servicios (Modelo 140, 240, 303/390 y SII)");
                            _ChangeTexts(toList, "303", "DED_B3", "IVA Deducible en adquisiciones intracomunitarias de bienes de inversión (Modelo 140, 240, 303/390 y SII)");
                            _ChangeTexts(toList, "303", "DEV_IS", "Operaciones con Inversión del Sujeto Pasivo en ventas (Modelo 140, 240, 303/390 y SII)");
                            _ChangeTexts(toList, "303", "DEV_EI", "Entregas intracomunitarias de bienes y servicios (Modelo 140, 240, 303/390 y SII)");
                            _ChangeTexts(toList, "303", "DEV_OP", "Operaciones asimiladas (Modelo 140, 240, 303/390 y SII)");
                            // This call changes both definition and observations. The later system
                            // blocks rewrite EXCLUI without an observation, so this observation
                            // survives them. Example: territory 3 with _Sistema 2 ends with EXCLUI
                            // defined as "Tipos de IVA excluidos (VF y Modelo 303/390)" but still
                            // carries this observation.
                            _ChangeTexts(toList, "303", "EXCLUI", "Tipos de IVA excluidos (Modelo 140, 240, 303/390)", "En este apartado se deben indicar el o los tipos de IVA que no deben acumular en modelos 140, 240, 303 y 390.");
                            _ChangeTexts(toList, "303", "ODD390", "Operaciones exentas sin derecho a deducción (Modelo 140, 240, 390 y SII)", "En este apartado se debe indicar el tipo de IVA (0%) que se utiliza para registrar las operaciones sujetas exentas con un motivo de exención." + Environment.NewLine +
                                                                                                                            "Esta configuración aplica para los modelos 140, 240, 390 y para el envío al SII.");
                            _ChangeTexts(toList, "303", "DEV_IN", "Operaciones por internet desde España a CEE (Modelo 140, 240 y SII)", "En este apartado se deben indicar el o los tipos de IVA (% de IVA no nacionales) que se utilizan para registrar ventas por internet desde España a otros estados miembros de la UE." + Environment.NewLine +
                                                                                                                        "En modelos 140, 240 y el envío al SII son tratadas como operaciones no sujetas.");
                            _ChangeTexts(toList, "303", "NSECDD", "Operaciones nacionales sujetas exentas con derecho a deducción (Modelo 140, 240 y SII)", "En este apartado se debe indicar el tipo de IVA (0%) que se utiliza para registrar las prestaciones de servicios relacionadas con importaciones." + Environment.NewLine +
                                                                                                                                "Esta configuración aplica para modelos 140, 240 y la gestión del SII.");
                            _ChangeTexts(toList, "303", "NODEDU", "Operaciones no deducibles (Modelo 140, 240, 303/390 y SII)", "En este apartado se deben indicar el o los tipos de IVA configurados como no deducibles (marca no activada de IVA deducible en el mantenimiento de tipos de IVA) para el envío correcto al SII." + Environment.NewLine +
                                                                                                                                     "Esta configuración únicamente aplica para la gestión del SII, modelo 140 y modelo 240." + Environment.NewLine +
                                                                                                                                     "Estos tipos de IVA no acumulan en modelos 303/390.");
                        }

                        // For model 340, territory 3 sets only the DOI entry here. The system
                        // blocks below may then retitle its EXCLUI entry.
                        if (_Documento != null && _Documento._Modelos.Contains("340"))
                        {
                            // ** 340
                            _ChangeTexts(toList, "340", "DOI", "Libro registro de determinadas operaciones intracomunitarias (Modelo 140/240 y SII)", "En este apartado se debe indicar el o los tipos de IVA que deben presentarse en el libro de determinadas operaciones intracomunitarias para modelos 140, 240 y el envío al SII." + Environment.NewLine +
                                                                                                                                       "Esta configuración únicamente aplica para modelos 140, 240 y la gestión del SII.");
                        }
                    }

                    // _Sistema holds a single value, so at most one of the three system blocks (2,
                    // 3 and 1) runs for a given configuration.
                    if (OConfigFactuCert._Activar && OConfigFactuCert._Sistema == 2)
                    {
                        if (_Documento != null && _Documento._Modelos.Contains("303"))
                        {
                            // These four calls replace any territory 3 definitions set above for
                            // the same keys, whatever the territory.
                            _ChangeTexts(toList, "303", "EXCLUI", "Tipos de IVA excluidos (VF y Modelo 303/390)");
                            _ChangeTexts(toList, "303", "ODD390", "Operaciones exentas sin derecho a deducción (VF, Modelo 390 y SII)");
                            _ChangeTexts(toList, "303", "NSECDD", "Operaciones nacionales sujetas exentas con derecho a deducción (VF y SII)");
                            _ChangeTexts(toList, "303", "DEV_OP", "Operaciones asimiladas (VF, Modelo 303/390 y SII)");
                        }

                        if (_Documento != null && _Documento._Modelos.Contains("340"))
                        {
                            // For model 340 only the EXCLUI entry changes under this system. DOI
                            // keeps whatever text it had.
                            _ChangeTexts(toList, "340", "EXCLUI", "Tipos de IVA excluidos (VF y SII)");
                        }

                        if (_Documento != null && _Documento._Modelos.Contains("417"))
                        {
                            // Model "417" is handled only in the blocks for _Sistema 2 and 3. With
                            // _Sistema 1 its texts stay as loaded.
                            _ChangeTexts(toList, "417", "EXCLUI", "Tipos de IGIC excluidos (VF, Modelo 417/420/425 y SII)");
                            _ChangeTexts(toList, "417", "ODD390", "Operaciones exentas sin derecho a deducción (VF, Modelo 417 y SII)");
                            _ChangeTexts(toList, "417", "NSECDD", "Otras operaciones exentas con derecho a deducción (VF, Modelo 417 y SII)");
                            _ChangeTexts(toList, "417", "DEV_OP", "Operaciones asimiladas (Modelo VF/ 417/420/425 y SII)");
                        }
                    }

                    // This mirrors the _Sistema 2 block key for key: the same models and entries,
                    // with different wording.
                    if (OConfigFactuCert._Activar && OConfigFactuCert._Sistema == 3)
                    {
                        if (_Documento != null && _Documento._Modelos.Contains("303"))
                        {
                            _ChangeTexts(toList, "303", "EXCLUI", "Tipos de IVA excluidos (NVF y Modelo 303/390)");
                            _ChangeTexts(toList, "303", "ODD390", "Operaciones exentas sin derecho a deducción (NVF, Modelo 390 y SII)");
                            _ChangeTexts(toList, "303", "NSECDD", "Operaciones nacionales sujetas exentas con derecho a deducción (NVF y SII)");
                            _ChangeTexts(toList, "303", "DEV_OP", "Operaciones asimiladas (NVF, Modelo 303/390 y SII)");
                        }

                        if (_Documento != null && _Documento._Modelos.Contains("340"))
                        {
                            _ChangeTexts(toList, "340", "EXCLUI", "Tipos de IVA excluidos (NVF y SII)");
                        }

                        if (_Documento != null && _Documento._Modelos.Contains("417"))
                        {
                            _ChangeTexts(toList, "417", "EXCLUI", "Tipos de IGIC excluidos (NVF, Modelo 417/420/425 y SII)");
                            _ChangeTexts(toList, "417", "ODD390", "Operaciones exentas sin derecho a deducción (NVF, Modelo 417 y SII)");
                            _ChangeTexts(toList, "417", "NSECDD", "Otras operaciones exentas con derecho a deducción (NVF, Modelo 417 y SII)");
                            _ChangeTexts(toList, "417", "DEV_OP", "Operaciones asimiladas (NVF, Modelo 417/420/425 y SII)");
                        }
                    }

                    // System 1 splits on territory. Territory 3 retitles only the 340 exclusion
                    // entry, because the territory block above has already set the 303 texts. Any
                    // other territory retitles 303 and 340 entries here.
                    if (OConfigFactuCert._Activar && OConfigFactuCert._Sistema == 1)
                    {
                        if (OConfigFactuCert._Territorio == 3)
                        {
                            if (_Documento != null && _Documento._Modelos.Contains("340"))
                            {
                                // With territory 3 this runs after the territory block, so for
                                // model 340 only EXCLUI is replaced and DOI keeps the territory
                                // text.
                                _ChangeTexts(toList, "340", "EXCLUI", "Tipos de IVA excluidos (Modelo 140 / 240 y SII)");
                            }
                        }
                        else
                        {
                            if (_Documento != null && _Documento._Modelos.Contains("303"))
                            {
                                // This branch runs only for territories other than 3, so nothing
                                // set earlier is overwritten here. These definitions replace the
                                // texts as originally loaded.
                                _ChangeTexts(toList, "303", "DEV_IS", "Operaciones con Inversión del Sujeto Pasivo en ventas (TB, 303/390 y SII)");
                                _ChangeTexts(toList, "303", "EXCLUI", "Tipos de IVA excluidos (TB y Modelo 303/390)");
                                _ChangeTexts(toList, "303", "ODD390", "Operaciones exentas sin derecho a deducción (TB, Modelo 390 y SII)");
                                _ChangeTexts(toList, "303", "NSECDD", "Operaciones nacionales sujetas exentas con derecho a deducción (TB, 303/390 y SII)");
                                // DEV_OP is changed only for territories 1 and 2. Any other
                                // territory outside 3 keeps its loaded DEV_OP text.
                                if (OConfigFactuCert._Territorio == 2 || OConfigFactuCert._Territorio == 1)
                                {
                                    _ChangeTexts(toList, "303", "DEV_OP", "Operaciones asimiladas (TB, Modelo 303/390 y SII)");
                                }
                            }

                            if (_Documento != null && _Documento._Modelos.Contains("340"))
                            {
                                _ChangeTexts(toList, "340", "EXCLUI", "Tipos de IVA excluidos (TB y SII)");
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Edits the first item whose key and model both match. With no match the call does
        /// nothing. A null or empty text or observation leaves that field as it was, which lets
        /// callers change only the definition.
        /// </summary>
        private void _ChangeTexts(List<ITipoOperacionModelo> toList, string lcModelo, string lcClave, string lcTexto = "", string lcObs = "")
        {
            // If the list holds the same key and model pair more than once, only the first in list
            // order is updated.
            var OItem = toList.Where(loItem => loItem._Clave == lcClave &&
                                               loItem._Modelo == lcModelo)
                              .FirstOrDefault();

            if (OItem != null)
            {
                // Callers that omit the definition, such as passing only a model and key, leave
                // _Definicion unchanged.
                if (!string.IsNullOrEmpty(lcTexto))
                {
                    OItem._Definicion = lcTexto;
                }
                // Observations are written only when given. Every system block omits them, so any
                // observation set earlier for the same item is kept.
                if (!string.IsNullOrEmpty(lcObs))
                {
                    OItem._Observaciones = lcObs;
                }
            }
        }

        /// <summary>
        /// The instance is passed straight to the base class. This class keeps no fields of its own
        /// and reads the document through the inherited _Documento member.
        /// </summary>
        public ExtensionTiposModelo(ITiposModelo tiposModelo) : base(tiposModelo) { }
    }
}
