using System;
using System.Collections.Generic;
using System.Linq;
using brinoria.functions;
using brinoria.db;
using System.Data;
using brinoria.@global;
using brinoria.ewbase;
using System.ComponentModel;
using brinoria.interficies;
using static brinoria.articulo.Tarifa.Recalcular;
using System.Windows.Forms;
using velnetor;
using IO = System.IO;
using brinoria.lote.Clases;

namespace brinoria.articulo
{
    public partial class Articulo : ewMante, IArticulo
    {
        public void _RemoveBarrasTallaYColor(string tcTalla, string tcColor)
        {
            BindingList<Barras.Barra> lbBarras = new BindingList<Barras.Barra>();

            if (string.IsNullOrEmpty(tcTalla) && string.IsNullOrEmpty(tcColor))
            {
                foreach (Barras.Barra barra in _Barras._Items)
                {
                    if (string.IsNullOrWhiteSpace(barra._TallaErp) && string.IsNullOrWhiteSpace(barra._ColorErp))
                    {
                        //se añade a la lista
                        lbBarras.Add(barra);
                    }
                }
            }
            else if (!string.IsNullOrEmpty(tcTalla))
            {
                foreach (Barras.Barra barra in _Barras._Items)
                {
                    if (barra._TallaErp.Trim() != tcTalla.Trim())
                    {
                        lbBarras.Add(barra);
                    }
                }
            }
            else
            {
                foreach (Barras.Barra barra in _Barras._Items)
                {
                    if (barra._ColorErp.Trim() != tcColor.Trim())
                    {
                        lbBarras.Add(barra);
                    }
                }
            }

            _Barras._Items.Clear();
            foreach (Barras.Barra barra in lbBarras)
            {
                _Barras._Items.Add(barra);
            }
        }

        public override bool _Save()
        {
            //Añadimos el código del artículo en stocks si es que no está informado.
            if (_Stock._Articulo != _Codigo)
            {
                _Stock._Articulo = _Codigo;
            }

            //tratamos las imagenes de los artículos
            if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
            {
                trataImagenes();
            }

            _dicModifPvp.Clear();
            bool lModifCostes = CampoModificado("COST_ULT1") || CampoModificado("FAMILIA") || CampoModificado("SUBFAMILIA") || CampoModificado("MARCA") || CampoModificado("MARGEN") || CampoModificado("TCP");
            bool lGrabado = base._Save();
            if (lGrabado)
            {
                if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
                {
                    _ListCamposAdicionales._Save();

                    //eliminamos las modificaciones de precios en color pendientes
                    _ActualizarPreciosPendientes();

                    _Recalcular_Tarifas(lModifCostes);

                    _RefreshMargenTcp();

                    if (_lLotes && _oArtLot != null)
                    {
                        if (_Tipo == 2)//Si el artículo es un kit actualizamos el campo Lote a falso
                        {
                            _oArtLot._Lote = false;
                        }
                        _oArtLot._Save();
                    }
                }
                else
                {
                    _ListCamposAdicionales._AddNewValues();

                    if (_lLotes)
                    {
                        _oArtLot = new ArtLot(_Codigo);
                        _oArtLot._Lote = _Tipo == 2 ? false : ((LotesConfig)brinoria.@global.EW_GLOBAL._GetVariable("wo_lotesconfig"))._Tratamiento_Lotes;
                        _oArtLot._Save();
                    }
                }


                if (Convert.ToBoolean(EW_GLOBAL._GetVariable("WL_STALM")))
                {
                    actualizarStoalmmm();
                }

                if (!_ActualizarPreciosMediosEnUltimosCostes)
                {
                    _UltimosCostes._Load();
                }
            }

            //limpiamos la lista de los precios a actualizar.
            _dicModifPvp.Clear();
            return lGrabado;
        }        

        private bool actualizarStoalmmm()
        {
            string lcSQL = "";
            if (string.IsNullOrWhiteSpace(_Codigo)) { return true; }

            //Inserto combinaciones de artículo, almacén, talla y color que falten en la tabla STOALMMM
            lcSQL = "INSERT into " + DB.SQLDatabase("GESTION", "STOALMMM") + " (ALMACEN, ARTICULO, COLOR, MAXIMO, MINIMO, TALLA) ";
            lcSQL = lcSQL + " SELECT FALTA.ALMACEN AS ALMACEN, FALTA.ARTICULO AS ARTICULO, COALESCE(FALTA.COLOR, '') AS COLOR, " +
                            " 0 AS MAXIMO, 0 AS MINIMO, COALESCE(FALTA.TALLA,'') AS TALLA " +
                            " FROM ( " +

                              //Inicio selección combinaciones de artículo, almacén, talla y color
                              " SELECT almacen.CODIGO AS ALMACEN, ARTICULO.CODIGO AS ARTICULO, COALESCE(ART_COLO.COLOR, '') AS COLOR, " +
                              " COALESCE(ART_TALL.TALLA,'') AS TALLA " +
                              " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO " +
                              " INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " ALMACEN on 1=1 " +
                              " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " ART_TALL ON ARTICULO.CODIGO = ART_TALL.ARTICULO " +
                              " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " ART_COLO ON ARTICULO.CODIGO = ART_COLO.ARTICULO " +
                              " WHERE ARTICULO.CODIGO = " + DB.SQLString(_Codigo) +
                              //Fin selección combinaciones de artículo, almacén, talla y color

                              " except " +

                              //Inicio selección de todas las combinaciones artículo, talla, color y almacén que ya estén en la tabla STOALMMM
                              " Select STOALMMM.ALMACEN, STOALMMM.ARTICULO, STOALMMM.COLOR, STOALMMM.TALLA " +
                              " FROM " + DB.SQLDatabase("GESTION", "STOALMMM") + " STOALMMM " +
                              " WHERE STOALMMM.ARTICULO = " + DB.SQLString(_Codigo) +
                              //Fin selección de todas las combinaciones artículo, talla, color y almacén que ya estén en la tabla STOALMMM
                            ") FALTA; ";

            lcSQL = lcSQL + " DELETE " + DB.SQLDatabase("GESTION", "STOALMMM") + " FROM " + DB.SQLDatabase("GESTION", "STOALMMM") + " EXISTE " +
                            " INNER JOIN ( " +

                            //Inicio Selección de combinaciones de artículo, almacén, talla y color que están en la tabla STOALMMM                          
                            " Select STOALMMM.ALMACEN AS ALMACEN, STOALMMM.ARTICULO AS ARTICULO, STOALMMM.COLOR AS COLOR, STOALMMM.TALLA AS TALLA " +
                            " FROM " + DB.SQLDatabase("GESTION", "STOALMMM") + " STOALMMM " +
                            " WHERE STOALMMM.ARTICULO = " + DB.SQLString(_Codigo) +
                            //Fin Selección de combinaciones de artículo, almacén, talla y color que están en la tabla STOALMMM


                            " except " + " SELECT almacen.CODIGO AS ALMACEN, ARTICULO.CODIGO AS ARTICULO, COALESCE(ART_COLO.COLOR, '') AS COLOR, " +
                            " COALESCE(ART_TALL.TALLA,'') AS TALLA " +
                            " FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " ARTICULO " +
                            " INNER JOIN " + DB.SQLDatabase("GESTION", "ALMACEN") + " ALMACEN on 1=1 " +
                            " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_TALL") + " ART_TALL ON ARTICULO.CODIGO = ART_TALL.ARTICULO " +
                            " LEFT JOIN " + DB.SQLDatabase("COMUNES", "ART_COLO") + " ART_COLO ON ARTICULO.CODIGO = ART_COLO.ARTICULO " +
                            " WHERE ARTICULO.CODIGO = " + DB.SQLString(_Codigo) +
                            ") SOBRA " +
                            " ON SOBRA.ALMACEN = EXISTE.ALMACEN AND SOBRA.ARTICULO = EXISTE.ARTICULO AND SOBRA.TALLA = EXISTE.TALLA AND SOBRA.COLOR = EXISTE.COLOR; ";

            return DB.SQLExec(lcSQL);
        }

        private bool _Delete_Stoalmmm()
        {
            string lcSQL = "";

            lcSQL = "DELETE FROM " + DB.SQLDatabase("GESTION", "STOALMMM") +
                    " WHERE ARTICULO = " + DB.SQLString(_Codigo);

            return DB.SQLExec(lcSQL);
        }

        /// <summary>
        /// Elimina de la tabla "Cambios Pvp Pendientes" los registros del artículo
        /// </summary>
        private void _ActualizarPreciosPendientes(bool tlDelete = false)
        {
            if (!tlDelete)
            {
                if (!_ActuaPreciosPendientes) { return; }
                if (!_lisCampos.ContainsKey("ACTUA_COLO") || Convert.ToInt32(_lisCampos["ACTUA_COLO"]._NewVal) == Convert.ToInt32(_lisCampos["ACTUA_COLO"]._OldVal))
                { return; }
            }
            else
            {
                DataTable ldt = new DataTable();
                if (!FUNCTIONS.existenModifPvpPendientes(ldt, _Codigo)) { FUNCTIONS._DisposeDatatable(ldt); return; }
                FUNCTIONS._DisposeDatatable(ldt);
            }

            CambiosPvpPendientes lCPP = new CambiosPvpPendientes();
            lCPP._DeleteArticulo(this._Codigo);

        }

        private void _Recalcular_Tarifas(bool tlCalculoAuto)
        {
            bool lActualizar = false;
            DataTable ldtTarifas = _GetTarifas();
            DataRow ldrTCP = null;
            bool lActualizarTarifaManual = ObtenerTcpArticulo(ref ldrTCP) && (Convert.ToBoolean(ldrTCP["ap_iva"]) || Convert.ToBoolean(ldrTCP["ap_marart"]));
            bool lActualizarAutomaticas = tlCalculoAuto || _ModifReferpro;
            Tarifa lBaseTar = new Tarifa();
            List<IArticuloPrecio> llAPForTarifa = new List<IArticuloPrecio>();
            foreach (DataRow ldrTarifa in ldtTarifas.Rows)
            {
                llAPForTarifa = new List<IArticuloPrecio>();
                string lcTarifa = Convert.ToString(ldrTarifa["codigo"]);

                //traspasamos los precios de las tarifas del Articulo a formato IArticuloPrecio para poder tenerlos todos en un mismo formato.
                //para saber si dicha tarifa es de recálculo manual o automático                
                int lnTipoCalculoTarifa = Convert.ToInt16(ldrTarifa["tipocalc"]);

                switch (lnTipoCalculoTarifa)
                {
                    //Si la tarifa es manual, sólo actualizamos las tarifas cuyos precios se han modificado
                    case 0:
                        llAPForTarifa = _ObtenerTarifasManuales(lcTarifa);
                        break;
                    //Si la tarifa es automática, actualizamos todas las tarifas 
                    case 2:
                        // Caso 1: Se han modificado campos referenciados en las referencias de las tarifas
                        if (lActualizarAutomaticas)
                        {
                            llAPForTarifa = _ObtenerTarifasAuto(lcTarifa);
                        }
                        // Caso 2: Se ha modificado el TCP del Artículo (esto tiene que recalcular también las tarifas de cálculo manual del Artículo que tienen activado en el TCP la opc. "Calcula Pvp Incrementados..."
                        else if (lActualizarTarifaManual)
                        {
                            llAPForTarifa = _ObtenerTarifasManuales(lcTarifa);
                        }
                        break;
                    //Si la tarifa no es de ambos tipos, pasamos a recalcular la siguiente.
                    default:
                        break;
                }

                //para saltar a la siguiente tarifa cuando no haya registros que actualizar.
                if (llAPForTarifa.Count() > 0)
                {
                    FUNCTIONS._RecalcularPreciosTarifas(llAPForTarifa, lcTarifa, true);
                    lActualizar = true;
                }
            }

            if (lActualizar) { _LoadPrecios(); }

            llAPForTarifa.Clear();
            llAPForTarifa = null;
        }




        private List<IArticuloPrecio> _ObtenerTarifasManuales(string tcTarifa)
        {
            List<IArticuloPrecio> llRes = new List<IArticuloPrecio>();
            IArticuloPrecio lArtPrice = new ArticuloPrecio();
            //tratamiento tipo de cálculo MANUAL            
            foreach (KeyValuePair<string, ModifPvp> ldrPrecioManual in _dicModifPvp)
            {
                if (ldrPrecioManual.Value.tarifa == tcTarifa)
                {
                    lArtPrice = new ArticuloPrecio();
                    lArtPrice._Articulo = this._Codigo;
                    lArtPrice._Talla = ldrPrecioManual.Value.talla;
                    lArtPrice._Color = ldrPrecioManual.Value.color;
                    lArtPrice._PrecioIN = ldrPrecioManual.Value.pvp;
                    llRes.Add(lArtPrice);
                }
            }
            return llRes;
        }

        private List<IArticuloPrecio> _ObtenerTarifasAuto(string tcTarifa)
        {
            List<IArticuloPrecio> llRes = new List<IArticuloPrecio>();
            IArticuloPrecio lArtPrice = new ArticuloPrecio();
            //tratamiento tipo de cálculo AUTOMATICO
            //nos quedamos con el tamaño de la lista.
            //si el tipo de cálculo es automático, los precios se recalculan siempre, independientemente de si se han modificado o no.
            //El artículo tiene colores, hay un precio distinto para TyC, sólo he modificado los datos de una talla o color, y el recálculo 'automático' (por si la tarifa se basa en ref. del Art.)
            if (__lColor && _Con_TallasyColores && _PreciosDistintos == 2)
            {
                // si en el momento de ahora hay algun subcodigo del articulo con valores tanto en _Color como en _Talla  
                // recalcular el precio sobre esta combinación
                if (!string.IsNullOrWhiteSpace(_Color) && !string.IsNullOrWhiteSpace(_Talla))
                {
                    llRes = (from linia in _PreciosTyC._Items
                             where linia._Tarifa == tcTarifa && linia._Color == _Color && linia._Talla == _Talla
                             select new ArticuloPrecio()
                             {
                                 _Articulo = linia._Articulo,
                                 _Talla = linia._Talla,
                                 _Color = linia._Color,
                             }).ToList<IArticuloPrecio>();
                }
                else  //el precio se quiere aplicar a todas las dimensiones
                {
                    llRes = (from linia in _PreciosTyC._Items
                             where linia._Tarifa == tcTarifa
                             select new ArticuloPrecio()
                             {
                                 _Articulo = linia._Articulo,
                                 _Talla = linia._Talla,
                                 _Color = linia._Color,
                             }).ToList<IArticuloPrecio>();
                }
            }
            //El artículo no tiene colores, entonces está informado el campo a Prtice
            else
            {
                //calcular la artículo_tarifa si es de tipo automático
                lArtPrice = new ArticuloPrecio();
                lArtPrice._Articulo = this._Codigo;
                llRes.Add(lArtPrice);
            }

            return llRes;
        }




        private bool CampoModificado(string tcCampo)
        {
            return (_lisCampos.ContainsKey(tcCampo) && _lisCampos[tcCampo]._Changed());
        }

        private void _RefreshMargenTcp()
        {
            string lcTCP = _Tcp;
            if (string.IsNullOrWhiteSpace(lcTCP))
            {
                lcTCP = _TcpOrigen;
            }

            if (string.IsNullOrWhiteSpace(lcTCP)) { return; }
            DataTable ldtMarart = new DataTable();
            
            DataRow[] ldrMarart = _GetTcps().Select("codigo='" + lcTCP.Replace("'", "''") + "'");
            if (ldrMarart.Count() > 0 && Convert.ToBoolean(ldrMarart[0]["ap_marart"]))
            {
                DataTable ldtRecalcular = new DataTable();
                DB.SQLExec("SELECT margen FROM " + DB.SQLDatabase("GESTION", "ARTICULO") + " WHERE codigo = " + DB.SQLString(_Codigo), ref ldtRecalcular);
                if (ldtRecalcular != null && ldtRecalcular.Rows.Count > 0)
                {
                    decimal lnMargenDB = Convert.ToDecimal(ldtRecalcular.Rows[0]["margen"]);
                    if (lnMargenDB != _Margen)
                    {
                        _Margen = lnMargenDB;
                    }
                }

                FUNCTIONS._DisposeDatatable(ldtRecalcular);
            }
        }
        
        /// <summary>
        /// Ejecuta las validaciones antes de guardar, si devuelve false si detiene el código para no grabar el registro.
        /// </summary>
        /// <returns>Si se puede grabar el registro</returns>
        public override bool _Save_Before()
        {
            bool lbResult;

            lbResult = base._Save_Before();
            if (_Estado != _EstadosMantenimiento.EntrandoNuevo)
            {

                if (_Tipo != 2 && string.IsNullOrEmpty(_Familia.Trim()))
                {
                    _Error_Message = "No se puede dejar en blanco el campo 'Família'";
                    if (_FormMante != null)
                    {
                        _FormMante._SetError_OnControl("_Familia", _Error_Message);
                    }

                    lbResult = false;
                }

                if (lbResult && string.IsNullOrEmpty(_Tipo_Iva.Trim()))
                {
                    //Poner tipo de iva obligatorio
                    string lcTipoIva = Convert.ToString(brinoria.@global.EW_GLOBAL._GetVariable("wc_iva"));
                    lcTipoIva = lcTipoIva.Trim();
                    _Error_Message = "No se puede dejar en blanco el campo 'Tipo de " + lcTipoIva + "'";
                    if (_FormMante != null)
                    {
                        _FormMante._SetError_OnControl("_Tipo_Iva", _Error_Message);
                    }
                    lbResult = false;
                }

                if (lbResult && _Con_TallasyColores)
                {
                    if (_ArticuloTallas._Items.Count < 1 || _ArticuloColores._Items.Count < 1)
                    {
                        _Error_Message = "Se deben informar las tallas y colores del artículo.";
                        if (_FormMante != null)
                        {
                            _FormMante._SetErrorOnTabTyC();
                        }
                        lbResult = false;
                    }
                }

                lbResult = lbResult && _ValidaOpcionesSuplidos(_Suplidos, _PVerde, _Con_TallasyColores, _Venlote, _UsaSeries, _Con_Cajas, _Con_Peso, true);
            }
            return lbResult;
        }


        public void recalculoTarifas()
        {
            _Recalcular_Tarifas(true);
        }

        #region Validaciones Opciones Suplidos

        public bool _ValidaOpcionesSuplidos(bool tlSuplido)
        {
            return _ValidaOpcionesSuplidos(tlSuplido, _PVerde, _Con_TallasyColores, _Venlote, _UsaSeries, _Con_Cajas, _Con_Peso, false);
        }

        public bool _ValidaOpcionesSuplidosEscandallos(bool tlSuplido)
        {
            if (tlSuplido && _Escandallos.Count() > 0)
            {
                _Error_Message = "No es posible configurar el artículo para que trabaje con suplidos y escandallos simultáneamente.";
                return false;
            }

            return true;
        }

        public bool _ValidaOpcionesSuplidosPVerde(bool tlPVerde)
        {
            return _ValidaOpcionesSuplidosPVerde(_Suplidos, tlPVerde, true);
        }

        public bool _ValidaOpcionesSuplidosPVerde(bool tlSuplido, bool tlPVerde, bool tlDesdePVerde = false)
        {
            if (tlSuplido && Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_pverde")) && tlPVerde)
            {
                _Error_Message = string.Format("No es posible activar el artículo para que trabaje con {0} ya que trabaja con {1}.",
                                                tlDesdePVerde ? Convert.ToString(EW_GLOBAL._GetVariable("wc_desimpart")).Trim() : "suplidos",
                                                tlDesdePVerde ? "suplidos" : Convert.ToString(EW_GLOBAL._GetVariable("wc_desimpart")).Trim());
                return false;
            }

            return true;
        }

        public bool _ValidaOpcionesSuplidosTallasColores(bool tlTallasColor)
        {
            return _ValidaOpcionesSuplidosTallasColores(_Suplidos, tlTallasColor, true);
        }


        public bool _ValidaOpcionesSuplidosTallasColores(bool tlSuplido, bool tlTallasColor, bool tlDesdeTalla = false)
        {
            if (tlSuplido && this._lColor && tlTallasColor)
            {
                _Error_Message = string.Format("No es posible activar el artículo para que trabaje con {0} ya que trabaja con {1}.",
                                                tlDesdeTalla ? "tallas y colores" : "suplidos",
                                                tlDesdeTalla ? "suplidos" : "tallas y colores");
                return false;
            }

            return true;
        }

        public bool _ValidaOpcionesSuplidosLotes(bool tlLotes)
        {
            return _ValidaOpcionesSuplidosLotes(_Suplidos, tlLotes, true);
        }

        public bool _ValidaOpcionesSuplidosLotes(bool tlSuplido, bool tlLotes, bool tlDesdeLotes = false)
        {
            if (tlSuplido && tlLotes)
            {
                _Error_Message = string.Format("No es posible activar el artículo para que trabaje con {0} ya que trabaja con {1}.",
                                                 tlDesdeLotes ? "lotes" : "suplidos",
                                                 tlDesdeLotes ? "suplidos" : "lotes");
                return false;
            }

            return true;
        }

        public bool _ValidaOpcionesSuplidosSeries(bool tlSeries)
        {
            return _ValidaOpcionesSuplidosSeries(_Suplidos, tlSeries, true);
        }

        public bool _ValidaOpcionesSuplidosSeries(bool tlSuplido, bool tlSeries, bool tlDesdeSeries = false)
        {
            if (tlSuplido && this._lSeries && tlSeries)
            {
                _Error_Message = string.Format("No es posible activar el artículo para que trabaje con {0} ya que trabaja con {1}.",
                                                tlDesdeSeries ? "series" : "suplidos",
                                                tlDesdeSeries ? "suplidos" : "series");
                return false;
            }

            return true;
        }

        #endregion


    }
}
