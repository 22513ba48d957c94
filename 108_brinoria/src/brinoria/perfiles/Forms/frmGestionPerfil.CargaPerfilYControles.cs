using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using System.Threading.Tasks;
using System.ComponentModel;

namespace brinoria.perfiles.Forms
{
    public partial class frmGestionPerfil : brinoria.formul.FormBase
    {
        private void RevisarExistenciaColumnas(DataTable tdtControlesPerfil)
        {
            if (!tdtControlesPerfil.Columns.Contains("TabIndexN"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("TabIndexN", System.Type.GetType("System.Int32")));
            }
            foreach (DataRow row in tdtControlesPerfil.Rows)
            {
                row["TabIndexN"] = Convert.ToInt32(row["TabIndex"]); ;
            }
            if (!tdtControlesPerfil.Columns.Contains("Tipo_Calculo"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("Tipo_Calculo", System.Type.GetType("System.String")));
            }
            if (!tdtControlesPerfil.Columns.Contains("TeclaRapida"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("TeclaRapida", System.Type.GetType("System.String")));
            }
            if (!tdtControlesPerfil.Columns.Contains("NombreListado"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("NombreListado", System.Type.GetType("System.String")));
            }

            if (!tdtControlesPerfil.Columns.Contains("NombreMante"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("NombreMante", System.Type.GetType("System.String")));
            }

            if (!tdtControlesPerfil.Columns.Contains("PosicionUnidades"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("PosicionUnidades", System.Type.GetType("System.String")));
            }

            if (!tdtControlesPerfil.Columns.Contains("BorderStyle"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("BorderStyle", System.Type.GetType("System.String")));
            }

            if (!tdtControlesPerfil.Columns.Contains("TipoScrollBars"))
            {
                using (DataColumn colTipoScrollbars = new DataColumn("TipoScrollBars", System.Type.GetType("System.String")))
                {
                    colTipoScrollbars.DefaultValue = "Normal";
                    tdtControlesPerfil.Columns.Add(colTipoScrollbars);
                }
            }

            if (!tdtControlesPerfil.Columns.Contains("Zoom"))
            {
                using (DataColumn colZoom = new DataColumn("Zoom", System.Type.GetType("System.Boolean")))
                {
                    colZoom.DefaultValue = true;
                    colZoom.Caption = "Zoom";
                    tdtControlesPerfil.Columns.Add(colZoom);
                }
            }

            if (!tdtControlesPerfil.Columns.Contains("Galeria"))
            {
                using (DataColumn colGaleria = new DataColumn("Galeria", System.Type.GetType("System.Boolean")))
                {
                    colGaleria.DefaultValue = true;
                    colGaleria.Caption = "Galeria";
                    tdtControlesPerfil.Columns.Add(colGaleria);
                }
            }

            if (!tdtControlesPerfil.Columns.Contains("Orientacion"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("Orientacion", System.Type.GetType("System.String")));
            }

            if (!tdtControlesPerfil.Columns.Contains("InformacionContextual"))
            {
                using (DataColumn colInfoContext = new DataColumn("InformacionContextual", System.Type.GetType("System.Boolean")))
                {
                    colInfoContext.DefaultValue = true;
                    colInfoContext.Caption = "InformacionContextual";
                    tdtControlesPerfil.Columns.Add(colInfoContext);
                }
            }
            
            if (!tdtControlesPerfil.Columns.Contains("AplicarEstilos"))
            {
                using (DataColumn colAplicarEstilos = new DataColumn("AplicarEstilos", System.Type.GetType("System.Boolean")))
                {
                    colAplicarEstilos.DefaultValue = true;
                    colAplicarEstilos.Caption = "AplicarEstilos";
                    tdtControlesPerfil.Columns.Add(colAplicarEstilos);
                }
            }

            if (!tdtControlesPerfil.Columns.Contains("Visibilidad"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("Visibilidad", System.Type.GetType("System.String")));
            }

            
            if (!tdtControlesPerfil.Columns.Contains("Contorno"))
            {
                using (DataColumn colContorno = new DataColumn("Contorno", System.Type.GetType("System.Boolean")))
                {
                    colContorno.DefaultValue = true;
                    colContorno.Caption = "Contorno";
                    tdtControlesPerfil.Columns.Add(colContorno);
                }
            }

            
            if (!tdtControlesPerfil.Columns.Contains("OrdenZ"))
            {
                tdtControlesPerfil.Columns.Add(new DataColumn("OrdenZ", System.Type.GetType("System.Int16")));
            }

        }

        private void ObjetosToDiccionario()
        {
            if(_dictObjetos.Count>0)
                _dictObjetos.Clear();

            string lcClase;
            foreach (DataRow row in _dtObjetos.Rows)
            {
                lcClase = Convert.ToString(row["clase"]).TrimEnd();
                try
                {
                    _dictObjetos.Add(lcClase, row);
                }
                catch (Exception)
                {
                    //Solo continua el bucle, no es error.
                }
                
            }
        }

        private void BackGroundWorker()
        {
            if (!_lWorking)
            {
                _lWorking = true;
                _oBackgroundWorker = new BackgroundWorker();
                _oBackgroundWorker.WorkerSupportsCancellation = true;
                _oBackgroundWorker.WorkerReportsProgress = false;

                _oBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(_ExecuteRunWorker);

                _oBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(_RunWorkerCompleted);

                _oBackgroundWorker.RunWorkerAsync();
            }
        }

        private void CargarPerfilEnd(bool tlEnlazar = false)
        {
            this.Enlazar_Teclado_Tactil();

            if (_dtCargar_ControlesBackGroundWorker != null)
            {
                //Si le añadimos aqui el menu siempre ira asincrona la carga pero se ocultaran las cabeceras en caso de haber sido invisibles
                //En postCargar_perfil puede llegar a borrarlos ya que busca si estan en el perfil y los destruye si no estan. Por eso nunca hemos aceptado en el perfil este componente
                try
                {
                    ParallelOptions loParallelOptions = new ParallelOptions();

                    Cargar_Perfil_Nuevo_Elemento(_dtCargar_ControlesBackGroundWorker, "Menu <> '' ", "Tabindex ASC", false, loParallelOptions);
                }
                catch (Exception ex)
                {
                    if(!this.Disposing && !disposed)
                    {
                        string a = ex.Message;
                    }
                }
                if (_dtCargar_ControlesBackGroundWorker != null)
                {
                    _dtCargar_ControlesBackGroundWorker.Rows.Clear();
                    _dtCargar_ControlesBackGroundWorker.Dispose();
                }
            }

            if (tlEnlazar)
            {
                EnlazarControlesTeclas();
            }
        }

        private void EnlazarControlesTeclas()
        {
            Capturar_TeclesRapides(this, true);
            Enlazar_Propiedades_TxtNumero_GridArt_Controles();
        }

        private void _ExecuteRunWorker(object sender, DoWorkEventArgs e)
        {
            //Este metodo lo ejecutaran en paralelo los menus
            CargarPerfilEnd();
            _lBackGroundWorker = false;
        }
        private void _RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled && e.Error == null && !this.IsDisposed && !this.Disposing && _lWorking)  // Se seguro no me ha cerrado el programa antes de tiempo
            {
                //Carcagremos el codigo de Addons justo al terminar de cargar todos los objetos plugin para que se creen en ese momento para que no falten componentes que le pregunten sus plugins a los addons.
                if (_lstControlesObjetoAddon.Count>0)
                {
                    bool lLanzarPostEvento = false;
                    Control loPadre = this; 
                    while (_lstControlesObjetoAddon.Count > 0)
                    {
                        Control loControl = _lstControlesObjetoAddon[0];
                        AddonInsertarObjetoPerfiles(loControl, ref loPadre,ref lLanzarPostEvento);
                        _lstControlesObjetoAddon.Remove(loControl);
                    }
                    AddonsRefresh();
                }
                EnlazarControlesTeclas();
                _lWorking = false;
                AddControlsListToForm();
            }
            
        }



        private void InstanciarControles(DataTable tdtControlesPerfil)
        {
            {
                DataColumn column = new DataColumn();
                column.ColumnName = "Paralel";
                column.DefaultValue = true;
                column.DataType = typeof(bool);
                tdtControlesPerfil.Columns.Add(column);
            }

            string lcMenu;
            if(_lGestion || !_lBackGroundWorker) { lcMenu = String.Empty;  } else { lcMenu = "AND Menu = ''"; }


            (from myRow in tdtControlesPerfil.AsEnumerable()
             where myRow.Field<string>("clase") == "ewTabControl"
             select myRow).ToList().ForEach(myrow => myrow["clase"] = "ewtabcontrol");
            (from myRow in tdtControlesPerfil.AsEnumerable()
             where myRow.Field<string>("clase") == "TabPage"
             select myRow).ToList().ForEach(myrow => myrow["clase"] = "ewTabPage");//ewTabPage
            ObjetosParalel(tdtControlesPerfil);
            
            string lcFiltrosParalelos = " (clase<>'txtFacturaDoc' and clase<>'ctStocks' and clase<>'ctStocksLinea' and clase<>'txtNumDocVen' and clase<>'txtSelTipoDoc' and (tiposcrollbars='Normal' or tiposcrollbars='Ninguna') and tipo_visual='Estandar' and paralel=true ) ";
            string lcFiltrosNoParalelos = " (clase='txtFacturaDoc' or clase='ctStocks' or clase='ctStocksLinea' or clase='txtNumDocVen' or clase='txtSelTipoDoc' or (tiposcrollbars<>'Normal' and tiposcrollbars<>'Ninguna') or  tipo_visual<>'Estandar' or paralel=false ) ";
            if (_oListControl == null)
            {
                _oListControl = new List<Control>();
            }
            ParallelOptions oParallelOptions = new ParallelOptions();

            Cargar_Perfil_Nuevo_Elemento(tdtControlesPerfil, "Padre = '' AND Menu = '' and clase='ewtabcontrol' ", "TabIndexN ASC",false, oParallelOptions);
            Cargar_Perfil_Nuevo_Elemento(tdtControlesPerfil, "Clase = 'TabPage' OR Clase = 'ewTabPage' ", "Orden_Menu ASC, Nombre_Objeto ASC", false, oParallelOptions);
            _lCargando_PerfilParalelo = true;
            Cargar_Perfil_Nuevo_Elemento(tdtControlesPerfil, "Clase <> 'TabPage' AND Clase <> 'ewTabPage' AND Clase <> 'ewtabcontrol' " + lcMenu + " AND " + lcFiltrosParalelos, "TabIndexN ASC", true, oParallelOptions);
            _lCargando_PerfilParalelo = false;
            Cargar_Perfil_Nuevo_Elemento(tdtControlesPerfil, "Clase <> 'TabPage' AND Clase <> 'ewTabPage' AND Clase <> 'ewtabcontrol' " + lcMenu + " AND " + lcFiltrosNoParalelos, "TabIndexN ASC", false, oParallelOptions);
            if (_lParalelismo)
            {
                AddControlsListToForm();
            }
            
            oParallelOptions = null;

        }

        /// <summary>
        /// Este metodo solo es para los objetos parelos, enlaza todos los controles de la lista del form
        /// </summary>
        private void AddControlsListToForm()
        {
            if (_oListControl.Count > 0)
            {
                this.Controls.AddRange(_oListControl.ToArray());
                _oListControl.Clear();
            }
        }

        private void Ocultar_Etiquetas()
        {
            string lcNombreLabel = string.Empty;
            Control loControl = null;

            foreach (string _Valor in _Lista_Controles_Invisibles)
            {
                lcNombreLabel = "lbl_" + _Valor;

                loControl = Devolver_Control_Del_Perfil(lcNombreLabel);
                if (loControl != null)
                {
                    loControl.Visible = false;
                }
            }
            if (!_lOperari && !_lPerfilS50 && _Pantalla == "albatpv")
            {
                Control loControl1 = Devolver_Control_Del_Perfil("lblOperario");
                if (loControl1 != null)
                {
                    if (!loControl1.Visible)
                    {
                        loControl1.Visible = true;
                    }
                }
            }
        }

        private bool Consultar_Perfil(string tcTipo, ref DataTable tdtConsulta_Perfil)
        {
            string lcNombre = string.Empty;
            return brinoria.db.DB.SQLExec("select pantalla as perfil,nombre from " + brinoria.db.DB.SQLDatabase("comunes", "perfiles") + " where codigo = " + Convert.ToString(_Codigo)+ " and tipodoc = " +brinoria.db.DB.SQLString(_Tipodoc,0,' ',false), ref tdtConsulta_Perfil);
        }

        private bool Cargar_Perfil_Nuevo_Elemento(DataTable tdtCargar_Perfil, string tcFiltro, string tcOrden = "", bool tlParalelo = false, ParallelOptions toParallelOptions = null)
        {
            bool llFiltrar = true;
            bool llColumnas = true;
            bool llBorde = true;
            bool llEstilo_Paginas = true;
            bool llAlineacion = true;
            bool llAlineacion_Texto = true;
            bool llAlto_Filas = true;
            bool llImagen_y_Texto = true;
            bool llArticulo = true;
            bool llId_Perfil = true;
            bool llTooltip = true;
            bool llTipodoc_Perfil = true;
            bool llSeparacion = true;
            bool llTipoScrollBars = true;
            bool llZoom = true;
            bool llGaleria = true;

            bool llOrientacion = true;
            bool llAplicarEstilos = true;
            bool llVisibilidad = true;
            bool llContorno = true;
            bool llOrdenZ = true;

            llOrdenZ = tdtCargar_Perfil.Columns.Contains("OrdenZ");
            if (!llOrdenZ)
            {
                llFiltrar = tdtCargar_Perfil.Columns.Contains("Filtrar");
                llColumnas = tdtCargar_Perfil.Columns.Contains("Columnas");
                llBorde = tdtCargar_Perfil.Columns.Contains("Borde");
                llEstilo_Paginas = tdtCargar_Perfil.Columns.Contains("Estilo_Paginas");
                llAlineacion = tdtCargar_Perfil.Columns.Contains("Alineacion");
                llAlineacion_Texto = tdtCargar_Perfil.Columns.Contains("Alineacion_Texto");
                llAlto_Filas = tdtCargar_Perfil.Columns.Contains("Alto_Filas");
                llImagen_y_Texto = tdtCargar_Perfil.Columns.Contains("Imagen_y_Texto");
                llArticulo = tdtCargar_Perfil.Columns.Contains("Articulo");
                llId_Perfil = tdtCargar_Perfil.Columns.Contains("Id_Perfil");
                llTipodoc_Perfil = tdtCargar_Perfil.Columns.Contains("Tipodoc_Perfil");
                llTooltip = tdtCargar_Perfil.Columns.Contains("Tooltip");
                llTipoScrollBars = tdtCargar_Perfil.Columns.Contains("TipoScrollBars");
                llZoom = tdtCargar_Perfil.Columns.Contains("Zoom");
                llGaleria = tdtCargar_Perfil.Columns.Contains("Galeria");
                llOrientacion = tdtCargar_Perfil.Columns.Contains("Orientacion");
                llAplicarEstilos = tdtCargar_Perfil.Columns.Contains("AplicarEstilos");
                llVisibilidad = tdtCargar_Perfil.Columns.Contains("Visibilidad");
                llContorno = tdtCargar_Perfil.Columns.Contains("Contorno");
            }

            llSeparacion = tdtCargar_Perfil.Columns.Contains("Separacion");

            DataRow[] odrCargar_Perfil = tdtCargar_Perfil.Select(tcFiltro, tcOrden);
            Action<DataRow> loAnadirControl = new Action<DataRow>(drCargar_Perfil => 
            {
                string lcTexto = string.Empty;
                string lcEstilo = string.Empty;
                string lcTeclaRapida = string.Empty;
                string lcPosicionUnidades = string.Empty;
                string lcParalelismo = string.Empty;
                string lcTipoScrollBars = string.Empty;
                string lcOrientacion = string.Empty;

                clsElementos loNuevo_Elemento = new clsElementos();

                string lcClase = Convert.ToString(drCargar_Perfil["Clase"]).TrimEnd();
                loNuevo_Elemento._Clase = lcClase;
                loNuevo_Elemento._Nombre_Objeto = Convert.ToString(drCargar_Perfil["Nombre_Objeto"]);
                loNuevo_Elemento._Menu = Convert.ToString(drCargar_Perfil["Menu"]).Trim();
                loNuevo_Elemento._Orden_Menu = drCargar_Perfil.IsNull("Orden_Menu") ? 0 : Convert.ToInt32(drCargar_Perfil["Orden_Menu"]);
                loNuevo_Elemento._Imagen = Convert.ToString(drCargar_Perfil["Imagen"]);
                loNuevo_Elemento._Paginas = Convert.ToInt32(drCargar_Perfil["Paginas"]);
                loNuevo_Elemento._Padre = Convert.ToString(drCargar_Perfil["Padre"]);
                loNuevo_Elemento._Grid_Columnas = Convert.ToInt32(drCargar_Perfil["Grid_Columnas"]);

                string lcTipoVisual = Convert.ToString(drCargar_Perfil["Tipo_Visual"]);
                if(!string.IsNullOrWhiteSpace(lcTipoVisual))
                    loNuevo_Elemento._Tipo_Visual = Devolver_Tipo_Visual_txtCodLabel("Cargar_Perfil_Nuevo_Elemento", null, lcTipoVisual, loNuevo_Elemento._Clase );

                loNuevo_Elemento._Defecto = Convert.ToString(drCargar_Perfil["Defecto"]);
                loNuevo_Elemento._Tabulacion = Convert.ToBoolean(drCargar_Perfil["Tabulacion"]);
                loNuevo_Elemento._Tabulable = Es_Clase_Tabulable(loNuevo_Elemento._Clase);

                if (llFiltrar && Convert.ToString(drCargar_Perfil["Filtrar"]) == "Si")
                {
                    loNuevo_Elemento._Filtrar = _Tipos_Si_No.Si;
                }
                else
                {
                    loNuevo_Elemento._Filtrar = _Tipos_Si_No.No;
                }

                if(llColumnas)
                {
                    loNuevo_Elemento._Columnas = drCargar_Perfil["Columnas"].ToString(); 
                }

                if (llBorde)
                {
                    loNuevo_Elemento._Borde = drCargar_Perfil["Borde"].ToString();
                }

                if (llAlineacion)
                {
                    loNuevo_Elemento._Alineacion = drCargar_Perfil["Alineacion"].ToString();
                }

                if (llAlineacion_Texto)
                {
                    loNuevo_Elemento._Alineacion_Texto = drCargar_Perfil["Alineacion_Texto"].ToString();                     
                }

                if (llEstilo_Paginas)
                {
                    loNuevo_Elemento._Estilo_Paginas = drCargar_Perfil["Estilo_Paginas"].ToString();                     
                }

                loNuevo_Elemento._Alto_Filas =  llAlto_Filas?Convert.ToInt32(drCargar_Perfil["Alto_Filas"]):80;

                loNuevo_Elemento._Imagen_y_Texto = llImagen_y_Texto? Convert.ToBoolean(drCargar_Perfil["Imagen_y_Texto"]):false;

                if (llArticulo)
                {
                    loNuevo_Elemento._Articulo = drCargar_Perfil["Articulo"].ToString();
                }

                loNuevo_Elemento._Id_Perfil = (llId_Perfil && drCargar_Perfil["Id_Perfil"] != DBNull.Value) ? Convert.ToInt32(drCargar_Perfil["Id_Perfil"]) : 0;
                loNuevo_Elemento._Tipodoc_Perfil = (llTipodoc_Perfil && drCargar_Perfil["Tipodoc_Perfil"] != DBNull.Value) ? Convert.ToInt32(drCargar_Perfil["Tipodoc_Perfil"]) : 0;

                if (llTooltip)
                {
                    loNuevo_Elemento._Tooltip = drCargar_Perfil["Tooltip"].ToString();
                }

                if (loNuevo_Elemento._Clase == "ewTotalArticulos")
                {
                    lcTexto = Convert.ToString(drCargar_Perfil["Tipo_Calculo"]);
                    if (string.IsNullOrWhiteSpace(lcTexto))
                    {
                        lcTexto = "Artículos";
                    }
                    switch (lcTexto)
                    {
                        case "Artículos":
                            loNuevo_Elemento._Tipo_Calculo = _Tipos_Calculo.Artículos;
                            break;
                        case "Líneas":
                            loNuevo_Elemento._Tipo_Calculo = _Tipos_Calculo.Líneas;
                            break;
                        case "Unidades":
                            loNuevo_Elemento._Tipo_Calculo = _Tipos_Calculo.Unidades;
                            break;
                    }
                }

                if (llSeparacion)
                {
                    lcParalelismo = Convert.ToString(drCargar_Perfil["Separacion"]);
                }

                loNuevo_Elemento._Separacion = (!string.IsNullOrWhiteSpace(lcParalelismo))?Convert.ToInt32(drCargar_Perfil["Separacion"]):0;

                lcTeclaRapida = Convert.ToString(drCargar_Perfil["TeclaRapida"]);
                if (!string.IsNullOrWhiteSpace(lcTeclaRapida) && lcTeclaRapida.Substring(0, 1).ToUpper() != "F")
                {
                    loNuevo_Elemento._TeclaRapida = (brinoria.formul.TeclasRapidas)Enum.Parse(typeof(brinoria.formul.TeclasRapidas), lcTeclaRapida);
                }
                else
                {
                    loNuevo_Elemento._TeclaRapida = brinoria.formul.TeclasRapidas.ninguna;
                }

                loNuevo_Elemento._NombreListado = Convert.ToString(drCargar_Perfil["NombreListado"]);

                loNuevo_Elemento._InformacionContextual = Convert.ToBoolean(drCargar_Perfil["InformacionContextual"]);
                lcPosicionUnidades = Convert.ToString(drCargar_Perfil["PosicionUnidades"]);

                loNuevo_Elemento._PosicionUnidades = !string.IsNullOrWhiteSpace(lcPosicionUnidades) ? (brinoria.formul.UserControls.Ubicacion)Enum.Parse(typeof(brinoria.formul.UserControls.Ubicacion), lcPosicionUnidades) : brinoria.formul.UserControls.Ubicacion.Derecha;

                loNuevo_Elemento._NombreMante = Convert.ToString(drCargar_Perfil["NombreMante"]);

                loNuevo_Elemento._TipoScrollBars = brinoria.objetos.ewgrid.ewGridScrollBars.Normal;
                if (llTipoScrollBars)
                {
                    lcTipoScrollBars = Convert.ToString(drCargar_Perfil["TipoScrollBars"]);
                    if (!string.IsNullOrWhiteSpace(lcTipoScrollBars))
                    {
                        loNuevo_Elemento._TipoScrollBars = (objetos.ewgrid.ewGridScrollBars)Enum.Parse(typeof(objetos.ewgrid.ewGridScrollBars), lcTipoScrollBars);
                    }
                }
                loNuevo_Elemento._Orientacion = Orientation.Horizontal;
                if (llOrientacion)
                {
                    lcOrientacion = Convert.ToString(drCargar_Perfil["Orientacion"]);
                    if (!string.IsNullOrWhiteSpace(lcOrientacion))
                    {
                        loNuevo_Elemento._Orientacion = (Orientation)Enum.Parse(typeof(Orientation), lcOrientacion);
                    }
                }

                if (llZoom)
                {
                    loNuevo_Elemento._Zoom = Convert.ToBoolean(drCargar_Perfil["Zoom"]);
                }

                if (llGaleria)
                {
                    loNuevo_Elemento._Galeria = Convert.ToBoolean(drCargar_Perfil["Galeria"]);
                }

                if (llAplicarEstilos)
                {
                    if (!Convert.ToBoolean(drCargar_Perfil["AplicarEstilos"]))
                    {
                        loNuevo_Elemento._AplicarEstilos = _Tipos_Si_No.No;
                    }
                }

                if (llVisibilidad)
                {
                    if (!string.IsNullOrWhiteSpace(Convert.ToString(drCargar_Perfil["Visibilidad"])))
                    {
                        loNuevo_Elemento._Visibilidad = Convert.ToString(drCargar_Perfil["Visibilidad"]);
                    }
                }

                if (llContorno)
                {
                    if (!Convert.ToBoolean(drCargar_Perfil["Contorno"]))
                    {
                        loNuevo_Elemento._Contorno = _Tipos_Si_No.No;
                    }
                }

                if (llOrdenZ)
                {
                    loNuevo_Elemento._OrdenZ = (drCargar_Perfil["OrdenZ"] != DBNull.Value) ? Convert.ToInt32(drCargar_Perfil["OrdenZ"]) : 0;
                }

                if (loNuevo_Elemento._Clase == "ewSeparadorPerfil")
                {
                    Nuevo_Elemento_Separador("Cargar_Perfil", null, "", loNuevo_Elemento);
                }
                else
                {
                    loNuevo_Elemento._TabIndex = Convert.ToInt32(drCargar_Perfil["TabIndex"]);
                    loNuevo_Elemento._Left = Convert.ToInt32(drCargar_Perfil["X"]);
                    loNuevo_Elemento._Top = Convert.ToInt32(drCargar_Perfil["Y"]);
                    loNuevo_Elemento._Ancho = Convert.ToInt32(drCargar_Perfil["Ancho"]);
                    loNuevo_Elemento._Alto = Convert.ToInt32(drCargar_Perfil["Alto"]);

                    loNuevo_Elemento._Texto = Convert.ToString(drCargar_Perfil["Texto"]).TrimEnd();
                    loNuevo_Elemento._BackColor = Convert.ToString(drCargar_Perfil["BackColor"]).TrimEnd();
                    loNuevo_Elemento._ForeColor = Convert.ToString(drCargar_Perfil["ForeColor"]).TrimEnd();
                    loNuevo_Elemento._Fuente = Convert.ToString(drCargar_Perfil["Fuente"]).TrimEnd();

                    DataRow drObjetos = null;

                    if (_lCargando_PerfilParalelo)
                    {
                        
                        lock (_dictObjetos)
                        {
                            if (_dictObjetos.ContainsKey(lcClase))
                            {
                                drObjetos = _dictObjetos[lcClase];
                            }
                        }
                    }
                    else
                    {
                        if (_dictObjetos.ContainsKey(lcClase))
                        {
                            drObjetos = _dictObjetos[lcClase];
                        }
                    }

                    if (drObjetos != null)
                    {
                        loNuevo_Elemento._Nombre = Convert.ToString(drObjetos["Nombre"]).TrimEnd();
                        loNuevo_Elemento._Libreria = Convert.ToString(drObjetos["Libreria"]).TrimEnd();
                        loNuevo_Elemento._Carpeta = Convert.ToString(drObjetos["Carpeta"]).TrimEnd();
                        loNuevo_Elemento._Obligatorio = Convert.ToInt32(drObjetos["Obligar"]) > 0;
                        loNuevo_Elemento._Opcaviso = Convert.ToString(drObjetos["Opcaviso"]).TrimEnd();

                        loNuevo_Elemento._Actualizar_Libreria();

                        Nuevo_Control("Cargar_Perfil", "", "", loNuevo_Elemento);
                    }
                    drObjetos = null;
                }
            });

            if (tlParalelo)
            {
                if (odrCargar_Perfil.Count() > 0)
                {
                    brinoria.global.EW_GLOBAL._lParalelismo_Activo = true;
                    toParallelOptions.MaxDegreeOfParallelism = -1;

                    ParallelEnumerable.ForAll(ParallelEnumerable.WithMergeOptions(ParallelEnumerable.WithExecutionMode(ParallelEnumerable.AsParallel(odrCargar_Perfil), ParallelExecutionMode.ForceParallelism), ParallelMergeOptions.AutoBuffered), p => 
                    {
                        loAnadirControl(p);
                    } );

                    brinoria.global.EW_GLOBAL._lParalelismo_Activo = false;
                }
            }
            else
            {
                brinoria.global.EW_GLOBAL._lParalelismo_Activo = false;

                foreach (DataRow drCargar_Perfil in odrCargar_Perfil)
                {
                    loAnadirControl(drCargar_Perfil);
                }
            }
            return true;
        }

        private void cmbPerfil_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool llContinuar = true;
            if (this.Visible && _Codigo > 0 && _cEstado != "Perfil_Incorrecto" && _cEstado != "Nuevo_Perfil" && _cEstado != "cmdGuardar_Click" && cmbPerfil._Ultimo_Indice > 0)
            {
                if (_cEstado == "Restaurar_Codigo_Actual")
                {
                    llContinuar = false;
                }
                else
                {
                    llContinuar = Guardar_Perfil("cmbPerfil_SelectedIndexChanged", "", "",true);
                }
            }
            if (llContinuar)
            {
                cmbPerfil._Ultimo_Indice = cmbPerfil.SelectedIndex;
                _Codigo = cmbPerfil._Codigo;
                _cNombre = cmbPerfil._Nombre;
                if (_cEstado != "Nuevo_Perfil" && _cEstado != "cmdGuardar_Click" && _cEstado != "Restaurar_Codigo_Actual")
                {
                    if (_Codigo == 0)
                    {
                        Limpiar_Perfil("cmbPerfil_SelectedIndexChanged");
                    }
                    else
                    {
                        Cargar_Perfil("cmbPerfil_SelectedIndexChanged");
                    }
                }
            }
            else if(this.Visible && cmbPerfil.SelectedIndex >0 && cmbPerfil._Ultimo_Indice > 0)
            {
                _cEstado = "Restaurar_Codigo_Actual";
                cmbPerfil._Restaurar_Codigo_Actual();
                Cambiar_Estado_Perfil(_nEstado, false);
                _cEstado = "";
            }
            if (_lGestion && _Codigo == 0)
            {
                Nuevo_Perfil("Nuevo");
                TimerRefrescoPerfil();
            }
        }

        private void cmbDocumento_SelectedIndexChanged(object sender, EventArgs e)
        {
            int lnTipodoc = 0;

            if (_Codigo > 0 && cmbDocumento._ControlarCambios)
            {
                Guardar_Perfil("cmbDocumento_SelectedIndexChanged", "", "",true);
                if (_lCambios_Pendientes)
                {
                    cmbDocumento.SelectedIndex = _ClsPerfiles._Devolver_Indice_Documento(_Pantalla);
                    return;
                }
                else
                {
                    _Codigo = 0;
                    Limpiar_Perfil("cmbDocumento_SelectedIndexChanged");
                }
            }

            lnTipodoc = cmbDocumento._Devolver_Tipodoc();
            _Modulo = cmbDocumento._Devolver_Modulo();
            Asignar_Tipodoc_Y_Pantalla(lnTipodoc);

            Consultar_Nodos_Y_Objetos(true);

            Cambiar_Estado_Perfil(1, true);
        }

    }
}
