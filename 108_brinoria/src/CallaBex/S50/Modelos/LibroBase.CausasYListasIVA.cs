/*
 * Fills the VAT book of a fiscal model and works out the legal cause codes on its rows. Rows held
 * as DataTables on the fiscal model are wrapped one by one into IDatosIVA lists, one list per kind
 * of information, through the overridable factory _AddDatosIVABase. For issued rows that are
 * exempt or not subject, a cause code is derived from the operation type, the operation key, the
 * VAT type and the operation number, and a cause already stored on the row is mostly kept;
 * received rows keep their stored cause. Grid column definitions for selection, territory, status,
 * send type and administration status are built and handed to _AddColumna. The _Add... loaders
 * read _oModeloFiscalLibros through a cast to ModeloFiscalLibrosBase, so that field must be set
 * and hold that type when they run.
 */
using Newtonsoft.Json;
using brinoria.contabilidad;
using brinoria.functions;
using brinoria.@global;
using brinoria.interficies;
using CallaBex.S50.Modelos.Clases;
using CallaBex.S50.Modelos.Interficies;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace CallaBex.S50.Modelos
{
    public partial class LibroBase : ILibro, IDisposable
    {
        #region Methods
        /// <summary>
        /// Returns the exempt cause for an issued row without writing it back to the row. It starts
        /// from the row's stored cause, and most rules fire only while that cause is still 0, so a
        /// nonzero stored cause is kept except where noted below. Example: a domestic exempt row
        /// with cause 0, key "W" and a VAT type outside the "DEV_OP" set ends as
        /// ExencionesOperacionesAsimiladasExportaciones.
        /// </summary>
        [ExcludeFromCodeCoverage]
        protected virtual CausaOperacionSujetaExentaModelos _AsignarCausaOperacionSujetaExentaEmitidas(DatosIVABase toFila)
        {
            // The stored cause is the starting point; 0 means no cause has been assigned yet.
            CausaOperacionSujetaExentaModelos causa = (CausaOperacionSujetaExentaModelos)toFila._CausaOperacionSujeta;
            string tipoOperacion = toFila._TipoOperacion;
            // Rows with a nonzero _IVATipo are looked up in the 417 type set and the rest in the
            // 303 set; _AsignarConfiguracionModelosTipoIva makes the same split.
            ITiposModelo _TiposModelo = (toFila._IVATipo != 0) ? EW_GLOBAL._Empresa._TiposModelo417 : EW_GLOBAL._Empresa._TiposModelo303;
            // tipos is null when _oModeloFiscalLibros is null; the "?.Contains(...) == true" tests
            // below then count as false rather than throwing.
            List<string> tipos = _oModeloFiscalLibros?._GetTiposIvaOperacion(_TiposModelo, new List<string>() { "DEV_OP" });
            // With cause 0 and a VAT type in the "DEV_OP" set for the chosen model, the row gets
            // ExencionesOperacionesAsimiladasExportaciones before any operation-type rule looks at
            // it.
            if (causa == 0 && tipos?.Contains(toFila._TipoIVA) == true)
            {
                causa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesAsimiladasExportaciones;
            }
            // When this matches, none of the operation-type rules in the else branch run, so this
            // zero-rate "DEV_OP" case takes priority over all of them.
            if (causa == 0 && tipos?.Contains(toFila._TipoIVA) == true && toFila._PorcenIVA == 0.00M)
            {
                causa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesAsimiladasExportaciones;
            }
            else
            {
                // Within one call the order of these checks decides the result: key "W" must be
                // tested before the general domestic rule, because that rule takes every domestic
                // exempt row whose cause is still 0, except community-customer rows with an
                // "NSECDD" type.
                if (tipoOperacion == eTipoOperacionEmitidasSII.NacionalSujetaExenta._GetEnumDescription()
                    && causa == 0
                    && toFila._ClaveOperacion == "W")
                {
                    causa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesAsimiladasExportaciones;
                }
                if (tipoOperacion == eTipoOperacionEmitidasSII.NacionalSujetaExenta._GetEnumDescription()
                   && causa == 0
                   && !(toFila._ComunitarioCliente == 1 && _oModeloFiscalLibros?._GetTiposIvaOperacion(_TiposModelo, new List<string>() { "NSECDD" })?.Contains(toFila._TipoIVA) == true))
                {
                    causa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesInteriores;
                }
                // The "NSECDD" list is fetched again here and replaces the "DEV_OP" list held in
                // tipos; a null result makes the next check false.
                tipos = _oModeloFiscalLibros?._GetTiposIvaOperacion(_TiposModelo, new List<string>() { "NSECDD" });
                // This only ever fires when neither the "W" rule nor the general domestic rule has
                // set a cause. The general domestic rule leaves community-customer rows with an
                // "NSECDD" type for this check.
                if (tipoOperacion == eTipoOperacionEmitidasSII.NacionalSujetaExenta._GetEnumDescription()
                    && toFila._ComunitarioCliente == 1
                    && tipos != null
                    && tipos.Contains(toFila._TipoIVA)
                    && causa == 0)
                {
                    causa = CausaOperacionSujetaExentaModelos.ExencionesOtros;
                }
                if (tipoOperacion == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta._GetEnumDescription()
                    && causa == 0)
                {
                    // Among community exempt rows with no cause, leases (Arrendamientos) count as
                    // domestic operations and every other operation as a delivery of goods.
                    if (this.EsTipoOperacion(toFila._Operacion, eOperacionesAsientos.Arrendamientos)) { causa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesInteriores; }
                    else causa = CausaOperacionSujetaExentaModelos.ExencionesEntregasBienes;
                }
                // Runs even when the cause came stored on the row, so a stored
                // ExencionesEntregasBienes on a lease is changed to
                // ExencionesOperacionesInteriores.
                if (tipoOperacion == eTipoOperacionEmitidasSII.ComunitariaSujetaExenta._GetEnumDescription()
                    && causa == CausaOperacionSujetaExentaModelos.ExencionesEntregasBienes
                    && this.EsTipoOperacion(toFila._Operacion, eOperacionesAsientos.Arrendamientos)) { causa = CausaOperacionSujetaExentaModelos.ExencionesOperacionesInteriores; }


                // Extra-community exempt rows with no cause default to
                // ExencionesExportacionesBienes.
                if (tipoOperacion == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta._GetEnumDescription()
                   && causa == 0)
                {
                    causa = CausaOperacionSujetaExentaModelos.ExencionesExportacionesBienes;
                }
                // Unlike the rules above, this check and the next one ignore the current cause and
                // overwrite it, a stored one included, whenever the row has no non-subject cause
                // and the operation number matches (12 here, 17 below).
                if (tipoOperacion == eTipoOperacionEmitidasSII.ExtracomunitariaSujetaExenta._GetEnumDescription()
                    && toFila._CausaOperacionNoSujeta == 0
                    && toFila._Operacion == 12)
                {
                    causa = CausaOperacionSujetaExentaModelos.ExencionesExportacionesBienes;
                }
                if (tipoOperacion == eTipoOperacionEmitidasSII.NacionalSujetaExenta._GetEnumDescription()
                    && toFila._CausaOperacionNoSujeta == 0
                    && toFila._Operacion == 17)
                {
                    causa = CausaOperacionSujetaExentaModelos.ExencionesRelativasZonasFrancas;
                }
            }
            // When no rule applies, the stored cause is returned unchanged.
            return causa;
        }

        /// <summary>
        /// Reports whether the integer operation code equals the numeric value of the given enum
        /// member; false is the starting value and is also what is returned if the comparison
        /// throws.
        /// </summary>
        private bool EsTipoOperacion(int operacion, eOperacionesAsientos tipoDeseado)
        {
            bool resultado = false;
            try
            {
                resultado = operacion == (int)tipoDeseado;
            }
            catch (Exception)
            {
            }
            return resultado;
        }
        /// <summary>
        /// Received rows keep whatever exempt cause is stored on them; being virtual, a subclass
        /// can replace this with its own rules.
        /// </summary>
        protected virtual CausaOperacionSujetaExentaModelos _AsignarCausaOperacionSujetaExentaRecibidas(DatosIVABase toFila)
        {
            CausaOperacionSujetaExentaModelos causa = (CausaOperacionSujetaExentaModelos)toFila._CausaOperacionSujeta;
            return causa;
        }
        /// <summary>
        /// Unlike the exempt-cause methods, this one writes its result back into the row. It picks
        /// the issued or received rule set from the row's origin, and for exempt rows from _Tipo;
        /// for any other origin or _Tipo value the stored cause is written back unchanged.
        /// </summary>
        protected virtual void _AsignarCausaOperacionNoSujeta(DatosIVABase toFila)
        {
            CausaOperacionNoSujetaModelos causa = (CausaOperacionNoSujetaModelos)toFila._CausaOperacionNoSujeta;
            switch (toFila._Origen)
            {
                case InformacionModelos.IVARepercutido:
                    causa = _AsignarCausaOperacionNoSujetaEmitidas(toFila);
                    break;
                case InformacionModelos.IVASoportado:
                    causa = _AsignarCausaOperacionNoSujetaRecibidas(toFila);
                    break;
                case InformacionModelos.IvaExento:
                    // Segun DatosIVABase._Tipo
                    if (toFila._Tipo == 2) //Emitidas
                    {
                        causa = _AsignarCausaOperacionNoSujetaEmitidas(toFila);
                    }
                    else if (toFila._Tipo == 1) //Recibidas
                    {
                        causa = _AsignarCausaOperacionNoSujetaRecibidas(toFila);
                    }
                    break;
            }
            // The enum is stored as its int value, so a cause left at 0 stays 0 and a later call
            // treats the row as still needing a cause.
            toFila._CausaOperacionNoSujeta = (int)causa;
        }
        /// <summary>
        /// The stored cause wins; a cause is chosen only when it is 0. Domestic non-subject rows
        /// split on key "W": for example, key "W" gives NoSujetasTAI and any other key gives
        /// NoSujecionArticulo. Community and extra-community non-subject rows with no cause get
        /// NoSujetasTAI.
        /// </summary>
        protected virtual CausaOperacionNoSujetaModelos _AsignarCausaOperacionNoSujetaEmitidas(DatosIVABase toFila)
        {
            CausaOperacionNoSujetaModelos causa = (CausaOperacionNoSujetaModelos)toFila._CausaOperacionNoSujeta;
            string tipoOperacion = toFila._TipoOperacion;
            if (tipoOperacion == eTipoOperacionEmitidasSII.NacionalNoSujeta._GetEnumDescription()
                && causa == 0
                && toFila._ClaveOperacion != "W")
            {
                causa = CausaOperacionNoSujetaModelos.NoSujecionArticulo;
            }
            // The key tests here and in the check above are complementary, so at most one of the
            // two can apply to a row.
            if (tipoOperacion == eTipoOperacionEmitidasSII.NacionalNoSujeta._GetEnumDescription()
                && causa == 0
                && toFila._ClaveOperacion == "W")
            {
                causa = CausaOperacionNoSujetaModelos.NoSujetasTAI;
            }
            if (tipoOperacion == eTipoOperacionEmitidasSII.ComunitariaNoSujeta._GetEnumDescription()
                && causa == 0)
            {
                causa = CausaOperacionNoSujetaModelos.NoSujetasTAI;
            }

            if (tipoOperacion == eTipoOperacionEmitidasSII.ExtracomunitariaNoSujeta._GetEnumDescription()
                && causa == 0)
            {
                causa = CausaOperacionNoSujetaModelos.NoSujetasTAI;
            }
            return causa;
        }

        protected virtual CausaOperacionNoSujetaModelos _AsignarCausaOperacionNoSujetaRecibidas(DatosIVABase toFila)
        {
            CausaOperacionNoSujetaModelos causa = (CausaOperacionNoSujetaModelos)toFila._CausaOperacionNoSujeta;
            return causa;
        }

        /// <summary>
        /// Stores on the row the configuration that TipoConfIvaConfiguradoModelos returns for its
        /// VAT type, looked up under model "303" when _IVATipo is 0 and under "417" otherwise.
        /// </summary>
        protected virtual void _AsignarConfiguracionModelosTipoIva(DatosIVABase toFila)
        {
            if (toFila._IVATipo == 0)
                toFila._SII_IVA303_417 = TipoConfIvaConfiguradoModelos(toFila._TipoIVA, "303");
            else toFila._SII_IVA303_417 = TipoConfIvaConfiguradoModelos(toFila._TipoIVA, "417");
        }


        /// <summary>
        /// Each _Add... loader checks that its table on the fiscal model exists and has rows before
        /// handing it to _AddLista; with an absent or empty table the existing list is left as it
        /// was, not cleared.
        /// </summary>
        protected virtual void _AddIVARepercutido()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.IVARepercutido, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVARepercutido);
            }
        }
        protected virtual void _AddIVASoportado()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.IVASoportado, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVASopor);
            }
        }
        protected virtual void _AddIVAExento()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.IvaExento, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosIVAExento);
            }
        }
        protected virtual void _AddEOS()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.EOS, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosEOS);
            }
        }
        protected virtual void _AddCobrosRECC()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosRECC != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosRECC.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.CobrosRECC, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosRECC);
            }
        }
        protected virtual void _AddPagosRECC()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosPagosRECC != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosPagosRECC.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.PagosRECC, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosPagosRECC);
            }
        }
        protected virtual void _AddCobrosEnMetalico()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosEnMetalico != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosEnMetalico.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.CobrosEnMetalico, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosCobrosEnMetalico);
            }
        }
        protected virtual void _AddBajasIVARepercutido()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVAReper != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVAReper.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.BajasIvaRepercutido, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVAReper);
            }
        }
        protected virtual void _AddBajasIVASoportado()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVASopor != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVASopor.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.BajasIvaSoportado, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVASopor);
            }
        }
        protected virtual void _AddBajasIVAExento()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVAExen != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVAExen.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.BajasIvaExento, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasIVAExen);
            }
        }
        protected virtual void _AddBajasEOS()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasEOS != null && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasEOS.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.BajasEOS, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBajasEOS);
            }
        }
        /// <summary>
        /// Factory used by _AddLista for every row; each DatosIVABase gets this book, the list kind
        /// and its DataRow, and overriding it lets a subclass supply its own row type.
        /// </summary>
        public virtual IDatosIVA _AddDatosIVABase(InformacionModelos teTipoLista, DataRow tdrIVA)
        {
            return new DatosIVABase(this, teTipoLista, tdrIVA);
        }
        protected virtual void _AddBienesInversion()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBienesInversion != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBienesInversion.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.BienesInversion, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBienesInversion);
            }
        }

        protected virtual void _AddDetOperIntracomunitarias()
        {
            if (((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBienesInversion != null
                && ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBienesInversion.Rows.Count > 0)
            {
                _AddLista(InformacionModelos.BienesInversion, ((ModeloFiscalLibrosBase)_oModeloFiscalLibros)._DatosBienesInversion);
            }
        }

        /// <summary>
        /// Añade la lista de objetos iva que se le pase.
        /// </summary>
        /// <param name="teTipoLista"></param>
        /// <param name="tdtIVA"></param>
        protected void _AddLista(InformacionModelos teTipoLista, DataTable tdtIVA)
        {
            // A null or empty table does nothing, so the target list keeps its previous state.
            if (tdtIVA != null && tdtIVA.Rows.Count > 0)
            {
                switch (teTipoLista)
                {
                    case InformacionModelos.IVASoportado:
                        // Every list except investment goods is replaced by a new one on each
                        // call, so loading the same kind twice keeps only the second table's rows.
                        // ToList() copies the rows into a list before ForEach runs the factory on
                        // each one in table order.
                        _lstIVASoportado = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstIVASoportado.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.IVARepercutido:
                        _lstIVARepercutido = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstIVARepercutido.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.IvaExento:
                        _lstIVAExento = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstIVAExento.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.EOS:
                        _lstEOS = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstEOS.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.BajasEOS:
                        _lstBajasEOS = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstBajasEOS.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.CobrosRECC:
                        _lstCobrosRECC = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstCobrosRECC.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.PagosRECC:
                        _lstPagosRECC = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstPagosRECC.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.CobrosEnMetalico:
                        _lstCobrosMetalico = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstCobrosMetalico.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.BajasIvaRepercutido:
                        _lstBajasIvaRepercutido = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstBajasIvaRepercutido.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.BajasIvaSoportado:
                        _lstBajasIvaSoportado = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstBajasIvaSoportado.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    case InformacionModelos.BajasIvaExento:
                        _lstBajasIvaExento = new List<IDatosIVA>();
                        tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstBajasIvaExento.Add(_AddDatosIVABase(teTipoLista, iva)));
                        break;
                    // The two RECC refund kinds are accepted but load nothing, and kinds with no
                    // case at all are ignored silently.
                    case InformacionModelos.AbonosCobrosRECC:
                        break;
                    case InformacionModelos.AbonosPagosRECC:
                        break;
                    case InformacionModelos.BienesInversion:
                        {
                            // Investment goods are appended instead of replaced: the list is
                            // created only when null, so a later call adds its rows after the
                            // earlier ones. Example: tables of 3 and then 2 rows leave 5 entries.
                            if (_lstBienesInversion == null)
                            {
                                _lstBienesInversion = new List<IDatosIVA>();
                            }
                            tdtIVA.AsEnumerable().ToList().ForEach(iva => _lstBienesInversion.Add(_AddDatosIVABase(teTipoLista, iva)));
                            break;
                        }

                }
            }
        }
        /// <summary>
        /// Adds an editable boolean selection column that is left out of printing.
        /// </summary>
        protected void _ColumnaSeleccion()
        {
            ILibroColumnaDef toCampo = new LibroColumnaDefBase()
            {
                _Titulo = "Sel.",
                _Tipo = TipoColumnaModelos.Booleano,
                _Propiedad = CamposModelos.Seleccion,
                _Readonly = false,
                _ColumnaImprimible = false
            };
            _AddColumna(toCampo);
        }
        protected void _ColumnaTerritorio()
        {
            // The territory column is added only for dual-territory models whose code is "SII";
            // Convert.ToBoolean of a null gives false, so a null fiscal model or flag also skips
            // it.
            if (!Convert.ToBoolean(_oModeloFiscalLibros?._DobleTerritorio))
                return;
            if (_oModeloFiscalLibros?._Modelo != "SII")
                return;
            ILibroColumnaDef toCampo = new LibroColumnaDefBase()
            {
                _Titulo = "Territorio",
                _Tipo = TipoColumnaModelos.Text,
                _Propiedad = CamposModelos.Territorio,
                _Readonly = true,
                _Width = 40
            };
            _AddColumna(toCampo);
        }
        protected void _ColumnaEstado()
        {
            // The combo's choices come from the EstadoModelos enum through _Load; the column is
            // read-only, so the status is shown here but not edited.
            ILibroColumnaComboValor _EstadosItems = new LibroColumnaComboValor();
            _EstadosItems._Load<EstadoModelos>();
            ILibroColumnaDef toCampo = new LibroColumnaDefBase()
            {
                _Titulo = "Estado",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.Estado,
                _PosiblesValores = _EstadosItems,
                _Readonly = true
            };
            _AddColumna(toCampo);
        }
        protected void _ColumnaTipoEnvio()
        {
            ILibroColumnaComboValor _EstadosItems = new LibroColumnaComboValor();
            _EstadosItems._Load<TipoEnvioModelos>();
            // _TituloImpresion gives a separate, shorter heading alongside _Titulo; the choices
            // come from the TipoEnvioModelos enum.
            ILibroColumnaDef toCampo = new LibroColumnaDefBase()
            {
                _Titulo = "Tipo envío",
                _TituloImpresion = "Tipo env.",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.TipoEnvio,
                _PosiblesValores = _EstadosItems,
                _Readonly = true
            };
            _AddColumna(toCampo);
        }
        protected void _ColumnaEstadoAEAT()
        {
            // Built like the status column, with choices from EstadoAEATModelos and a shorter
            // _TituloImpresion heading.
            ILibroColumnaComboValor _EstadosItems = new LibroColumnaComboValor();
            _EstadosItems._Load<EstadoAEATModelos>();
            ILibroColumnaDef toCampo = new LibroColumnaDefBase()
            {
                _Titulo = "Estado Admin.",
                _TituloImpresion = "Est. Admin.",
                _Tipo = TipoColumnaModelos.Combo,
                _Propiedad = CamposModelos.EstadoAEAT,
                _PosiblesValores = _EstadosItems,
                _Readonly = true
            };
            _AddColumna(toCampo);
        }
        #endregion
    }
}
