/*
 * Adds kit (escandallo) rules to sales quotes for an addon. A component line's key is its
 * principal line's key plus "LIN", and keys that start or end with "AMP" count as neither
 * principal nor component. While the user edits units, a component's units are forced back to the
 * principal's units times the units per kit. Transferring a quote to an order runs _To_Documento
 * twice: the Before phase raises a flag that limits which lines get extensions, and the After
 * phase prices the new order lines, writes reserved quantities back to the quote, saves both
 * documents and clears the flag.
 */
using CallaBex.S50.Addons;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using brinoria.db;
using brinoria.ewbase;
using brinoria.functions;
using brinoria.interficies;


using brinoria.docsven.Clases;
using brinoria.docsven;

using Newtonsoft.Json;
using static brinoria.docsven.Docsven;
using static brinoria.articulo.Articulo.Escandallos;

#region gardenix.gaped.Negocio.Clases
namespace gardenix.gaped.Negocio.Clases
{
    #region ExtPresuven_GAPed
    public class ExtPresuven_GAPed : brinoria.ewbase._ExtensionDocVentaDocumento
    {
        #region Variables
        /// <summary>
        /// Set in the Before phase of _To_Documento and cleared at the end of its After phase when
        /// the target is an order; while true, _Get_Linea_Ext hands out extensions only for
        /// principal kit lines that have components.
        /// </summary>
        private bool _bTraspasandoDocumento = false;
        #endregion

        #region Acceso
        #endregion

        #region Eventos

        public override void _Camps_Lin_Change(CampsDocVentaLin teCampo, object toLinia, ewCampo toewCampo)
        {
            // Only unit changes on quote lines are checked; every other field passes through
            // unchanged.
            if (teCampo == CampsDocVentaLin.Unidades && toLinia is obveVanLinPRESUP)
            {
                obveVanLinPRESUP loLinia = (obveVanLinPRESUP)toLinia;

                //Controlar el cambio de unidades en un componente de escandallo
                if (EsComponenteEscandallo(loLinia))
                {
                    obveVanLinPRESUP lineaprincipal = GetPrincipalEscandallo(loLinia);

                    // The component is looked up among the principal article's kit items by this
                    // line's article; with no principal line, or no matching item, the change is
                    // accepted as typed.
                    Escandallo componente = lineaprincipal == null ? null : lineaprincipal._oArticulo._Escandallos._GetItem("_Componente", loLinia._Articulo, true);

                    if (componente != null)
                    {
                        //Si al multiplicar las unidades de la linea principal por las unidades del componente sobre el que estan modificando no da el 
                        //   mismo valor que las unidades que tiene el componente es xq estan modificando manualmente las unidades del componente, y 
                        //   en ese caso mostramos excepcion, y cancelamos el cambio
                        if (lineaprincipal._Unidades * componente._Unidades != Convert.ToDecimal(toewCampo._NewVal))
                        {
                            // The expected value replaces the typed one, so the edit is undone
                            // before the warning shows. For example, principal units 3 and 2 per
                            // kit set the value back to 6.
                            toewCampo._NewVal = lineaprincipal._Unidades * componente._Unidades;

                            // Used only to put the addon's display name in the warning text.
                            IModulo loModulo = AddonsController.Instance.AddonsManager.GetAddon(GAPED._NombreAddOn) as IModulo;

                            brinoria.functions.FUNCTIONS._MessageBox("No se pueden modificar las unidades de los componentes de un escandallo con el addon " + loModulo._Nombre2 + ".\r\n\r\nAñada nuevas líneas con las unidades adicionales.",
                                                                    MessageBoxButtons.OK,
                                                                    MessageBoxIcon.Warning,
                                                                    MessageBoxDefaultButton.Button1,
                                                                    DialogResult.OK,
                                                                    true);
                        }
                    }
                }
            }
        }

        public override IExtensionDocsDocumentoLinea _Get_Linea_Ext(IDocumentLinea toLiniaDoc)
        {
            if (toLiniaDoc is obveVanLinPRESUP)
            {
                obveVanLinPRESUP loLinea = (obveVanLinPRESUP)toLiniaDoc;

                // During a transfer, null is returned for component lines, "AMP" lines and plain
                // lines, and also for a principal line when no line in the quote carries its key
                // plus "LIN". Outside a transfer, every quote line gets an extension.
                if (_bTraspasandoDocumento && (!EsPrincipalEscandallo(loLinea) || ((obveVanPRESUP)_Documento)._Lineas.Where(e => e._Escandal.Trim() == loLinea._Escandal.Trim() + "LIN").Count() <= 0))
                {
                    return null;
                }

                return new ExtensionPresupuestVentaLin(loLinea) { _Parent = this };
            }

            return null;
        }

        /// <summary>
        /// Returns true without changing either line.
        /// </summary>
        public override bool _LineaToDocumento(IExtensionDocsDocumento toExtensionDestino
                                             , object toLineaOrigen
                                             , object toLineaDestino
                                             , bool tlVisualLayer = true)
        {
            bool lbSuccess = true;

            return lbSuccess;
        }

        public override bool _To_Documento(Dictionary<string, object> toParams
                                         , object toDocumentoDestino
                                         , bool tbEsNou)
        {
            bool lbSuccess = true;

            // The same call comes before and after the transfer; the Before phase only raises the
            // flag, and all work happens After, and only when the target is an order.
            if (_eBeforeAfter == TipoExecute.Before)
            {
                _bTraspasandoDocumento = true;
            }
            else if(toDocumentoDestino is obveVanPED)
            {
                obveVanPED ldocPed = (obveVanPED)toDocumentoDestino;

                //Este es el caso de la ampliacion de definicion, se generan lineas y reservas, pero los campos servidas no se rellenan

                foreach (obveVanLinPRESUP linea in ((obveVanPRESUP)_Documento)._Lineas)
                {
                    // Keeps each line's served quantity in _Doc_Unid so it can be written back to
                    // _Servidas once the order lines are priced.
                    linea._Doc_Unid = linea._Servidas;
                }

                // The database cache time drops to 0 for the bulk update and is set to 2 once both
                // documents are saved.
                DB._SetTimeCacheTo(0);

                // Whether the stock snapshot is used depends on the number of quote lines; with
                // it, stocks are read as of the calculator's date, or the current time when no
                // date is set.
                if (GAPED.PuedeUsarOptimizacion(((obveVanPRESUP)_Documento)._Lineas.Count))
                {
                    GAPED.CalculadorStocks.UsarSnapshot = true;
                    velnetor.StockSnapshot.SetFechaStocks(GAPED.CalculadorStocks.FechaParaStock.HasValue ? GAPED.CalculadorStocks.FechaParaStock.Value : DateTime.Now);
                }
                else
                {
                    GAPED.CalculadorStocks.UsarSnapshot = false;
                }

                foreach (obveVanLinPRESUP liniapresuven in ((obveVanPRESUP)_Documento)._Lineas)
                {
                    if (liniapresuven._TraspasarLinea)
                    {
                        //Esto es para recalcular los los precios de venta de los escandallos. Cuando se hace el traspaso, a partir de la linea padre se crean las lineas hijo,
                        //   por lo que luego hay que recalcular los precios tal y como se hacia en el addon
                        obveVanLinPED loLinea = ldocPed._Lineas.Where(linped => linped._Doc == 3 &&
                                                                         linped._Doc_Num == liniapresuven._Numero + liniapresuven._Letra &&
                                                                         linped._Doc_Lin == liniapresuven._Linea).FirstOrDefault();
                        
                        // An order line is matched on document type 3, the quote number joined
                        // with its letter, and the quote line number. Its extension comes from the
                        // order's own addon extension, which may return null and skip the line.
                        _Extension_Lin_PV loLineaAddon = (_Extension_Lin_PV)((ExtPediven_GAPed)ldocPed._Addons[GAPED._NombreAddOn])._Get_Linea_Ext(loLinea);

                        if (loLineaAddon != null)
                        {
                            loLineaAddon._LetPreciosLinea();

                            //Para que no machaque los datos que se han rellenado con el servidas del pedido
                            _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = true;

                            // A state is computed only when the line has none, with unit locking
                            // turned off for just that call.
                            if (String.IsNullOrWhiteSpace(loLineaAddon._Estado_d_pedivees))
                            {
                                loLineaAddon._NoBloquearUnidades = true;
                                loLineaAddon._Estado_d_pedivees = loLineaAddon._Estado._Calcular_Estado().Codigo;
                                loLineaAddon._NoBloquearUnidades = false;
                            }

                            // The reserved quantity is written back only when the order line's
                            // principal kit line exists.
                            if (!loLineaAddon._NoExistePrincipalEscandallo())
                            {
                                //Aqui rellenamos las cantidades a reservar. Esto luego el triggers saltara y actualizara los stocks
                                liniapresuven._Servidas = liniapresuven._Doc_Unid;
                            }

                            _Extension_Lin_PV.PRECIOSLINEA._PreciosLinea._MantenerPrecios = false;
                        }
                    }
                }

                // The order is saved before the quote, and the snapshot and cache are reset only
                // after both saves.
                ldocPed._Save();
                _Documento._Save();

                GAPED.CalculadorStocks.UsarSnapshot = false;
                velnetor.StockSnapshot.Reset();                

                DB._SetTimeCacheTo(2);

                _bTraspasandoDocumento = false;
            }

            return lbSuccess;
        }

        /// <summary>
        /// True only for a non-blank key that has no "AMP" prefix or suffix and contains no "LIN".
        /// For example, "K12" is principal, "K12LIN" is not, and "AMP7" is not.
        /// </summary>
        private bool EsPrincipalEscandallo(obveVanLinPRESUP liniapresuven)
        {
            bool lbEsPrincipalEscandallo = false;

            if (liniapresuven != null && !String.IsNullOrWhiteSpace(liniapresuven._Escandal))
            {
                if (EsEscandalloDeDefinicionAmpliada(liniapresuven._Escandal))
                {
                    lbEsPrincipalEscandallo = false;
                }
                else
                {
                    lbEsPrincipalEscandallo = !liniapresuven._Escandal.Contains("LIN");
                }
            }

            return lbEsPrincipalEscandallo;
        }

        private bool EsEscandalloDeDefinicionAmpliada(string tcEscandal)
        {
            // The check ignores case, so "amp" and "Amp" also match.
            return tcEscandal.ToUpper().EndsWith("AMP") || tcEscandal.ToUpper().StartsWith("AMP");
        }

        private bool EsComponenteEscandallo(obveVanLinPRESUP liniapresuven)
        {
            bool lbEsComponenteEscandallo= false;

            if (liniapresuven != null)
            {
                if (liniapresuven != null)
                {
                    if (EsEscandalloDeDefinicionAmpliada(liniapresuven._Escandal))
                    {
                        lbEsComponenteEscandallo = false;
                    }
                    else
                    {
                        // Any key containing "LIN" counts as a component unless it is an "AMP"
                        // key; unlike the "AMP" test, this match is case-sensitive.
                        lbEsComponenteEscandallo = liniapresuven._Escandal.Contains("LIN");
                    }
                }
            }

            return lbEsComponenteEscandallo;
        }

        private bool UnidadesEscandalloCorrectas(obveVanLinPRESUP liniaprincipal)
        {
            bool lbEscandalloValido = true;

            decimal lnUndsPadreEscandallo = liniaprincipal._Unidades;

            string lcAsignoEscandallo = liniaprincipal._Escandal.Trim();
            string lcClaveHijo = lcAsignoEscandallo + "LIN";

            foreach (obveVanLinPRESUP loLinea in ((obveVanPRESUP)_Documento)._Lineas.Where(e => e._Escandal.Trim() == lcClaveHijo))
            {
                Escandallo LoEscandalloHj = liniaprincipal._oArticulo._Escandallos._GetItem("_Componente", loLinea._Articulo, true);

                // Child lines whose article is not a kit item of the principal are skipped; the
                // first line that differs from units per kit times parent units makes the result
                // false.
                if (LoEscandalloHj != null && LoEscandalloHj._Unidades * lnUndsPadreEscandallo != loLinea._Unidades)
                {
                    lbEscandalloValido = false;
                    break;
                }
            }

            return lbEscandalloValido;
        }

        private obveVanLinPRESUP GetPrincipalEscandallo(obveVanLinPRESUP liniaescandallo)
        {
            obveVanLinPRESUP lineaescand = null;

            // The principal key is the trimmed key without its last three characters, so "K12LIN"
            // gives "K12". The first line with that trimmed key is returned, or null when none
            // matches or the key is blank.
            if (!String.IsNullOrWhiteSpace(liniaescandallo._Escandal))
            {
                //Coger clave principal
                string lcAsilin = liniaescandallo._Escandal.Trim().Substring(0, liniaescandallo._Escandal.Trim().Length - 3);
                lineaescand = ((obveVanPRESUP)_Documento)._Lineas.Where(e => e._Escandal.Trim() == lcAsilin).FirstOrDefault();
            }

            return lineaescand;
        }

        #endregion

        #region Funciones
        #endregion

        #region Propiedades
        #endregion

        #region Overrides

        /// <summary>
        /// Allows quotes to be transferred to other documents, which is what starts the two-phase
        /// _To_Documento.
        /// </summary>
        public override bool _IsTraspasable()
        {
            return true;
        }

        #endregion
    }
    #endregion
}
#endregion
