using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using CallaBex.S50.Fabricacion.Negocio.Documentos;
using brinoria.db;
using brinoria.ewbase;
using static brinoria.docsven.Docsven;
using brinoria.formul;
using brinoria.formul.Forms;
using brinoria.@global;
using brinoria.lote.Clases;
using brinoria.objetos;
using static brinoria.objetos.UserControls.Mantegrid;
using brinoria.articulo;
using Diccionarios = brinoria.@global.Diccionarios;

namespace brinoria.lote.Forms
{
    public partial class frmAsignacionLotes : FormSatelite
    {
        #region Preparar Formulario entrada/salida lotes
        //----------------------
        //Preparar formulario
        //----------------------
        private void _PrepararFormulario()
        {
            if (_oLinVenDetLotes == null)
            {
                return;
            }

            //Peso
            Articulo loArticulo = new Articulo(_LinVenDetLotes._Lineas._Articulo);
            _lPeso = _lPeso && loArticulo._Con_Peso;
            _lColor = _lColor && loArticulo._Con_TallasyColores;
            ewMascara loMascaraUnidades;
            ewMascara loMascaraPrecio;
            ewMascara loMascaraPeso;
            ewDataGridViewTextBoxColumn loColDefinicion;
            ewDataGridViewTextBoxColumn loColCodigo;
            DataGridViewNumericUpDownColumn loColStock;
            ewDataGridViewCheckBoxColumn loColSel;

            if (_lPeso)
            {
                String lsPeso = string.IsNullOrWhiteSpace(loArticulo._Codigo) ? "" : Convert.ToString(loArticulo._Campo("peso")).Replace(".", ",");
                _nPeso = Convert.ToDecimal(lsPeso);
            }
            //Unidades, sellos y totales
            loMascaraUnidades = new ewMascara("999,999.99");
            loMascaraUnidades._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_unidades));
            loMascaraPrecio = new ewMascara(Diccionarios.KeyDiccionarioMascara.wc_precioven);
            //Cantidad reales calculadas
            ewTxtUnidades.ThousandsSeparator = true;
            ewTxtUnidades.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            ewTxtUnidades.Maximum = loMascaraUnidades._Rango_Max;
            ewTxtUnidades.Minimum = loMascaraUnidades._Rango_Min;
            ewTxtUnidades.ReadOnly = true;

            ewTxtUniAsig.ThousandsSeparator = true;
            ewTxtUniAsig.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            ewTxtUniAsig.Maximum = loMascaraUnidades._Rango_Max;
            ewTxtUniAsig.Minimum = loMascaraUnidades._Rango_Min;
            ewTxtUniAsig.ReadOnly = true;

            ewTxtUniTotal.ThousandsSeparator = true;
            ewTxtUniTotal.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            ewTxtUniTotal.Maximum = loMascaraUnidades._Rango_Max;
            ewTxtUniTotal.Minimum = loMascaraUnidades._Rango_Min;
            ewTxtUniTotal.ReadOnly = true;

            ewTxtUniDocumento.ThousandsSeparator = true;
            ewTxtUniDocumento.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            ewTxtUniDocumento.Maximum = loMascaraUnidades._Rango_Max;
            ewTxtUniDocumento.Minimum = loMascaraUnidades._Rango_Min;
            ewTxtUniDocumento.ReadOnly = true;

            //Mascara para los pesos
            loMascaraPeso = new ewMascara("999,999.99");
            if (_lPeso)
            {
                loMascaraPeso._Mascara_VFP = Convert.ToString(EW_GLOBAL._GetMascara(Diccionarios.KeyDiccionarioMascara.wc_mascarapeso));
                //Mostramos los controles de pesos
                ewTxtPeso.Visible = true;
                lblPeso.Visible = true;
                ewTxtPesAsig.Visible = true;
                btPesadas.Visible = true;
                ewTxtPesTotal.Visible = true;
                ewTxtPesoDocumento.Visible = true;

                //Cantidad reales calculadas
                ewTxtPeso.ThousandsSeparator = true;
                ewTxtPeso.DecimalPlaces = loMascaraPeso._Num_Decimales;
                ewTxtPeso.Maximum = loMascaraPeso._Rango_Max;
                ewTxtPeso.Minimum = loMascaraPeso._Rango_Min;
                ewTxtPeso.ReadOnly = true;

                ewTxtPesAsig.ThousandsSeparator = true;
                ewTxtPesAsig.DecimalPlaces = loMascaraPeso._Num_Decimales;
                ewTxtPesAsig.Maximum = loMascaraPeso._Rango_Max;
                ewTxtPesAsig.Minimum = loMascaraPeso._Rango_Min;
                ewTxtPesAsig.ReadOnly = true;

                ewTxtPesTotal.ThousandsSeparator = true;
                ewTxtPesTotal.DecimalPlaces = loMascaraPeso._Num_Decimales;
                ewTxtPesTotal.Maximum = loMascaraPeso._Rango_Max;
                ewTxtPesTotal.Minimum = loMascaraPeso._Rango_Min;
                ewTxtPesTotal.ReadOnly = true;

                ewTxtPesoDocumento.ThousandsSeparator = true;
                ewTxtPesoDocumento.DecimalPlaces = loMascaraPeso._Num_Decimales;
                ewTxtPesoDocumento.Maximum = loMascaraPeso._Rango_Max;
                ewTxtPesoDocumento.Minimum = loMascaraPeso._Rango_Min;
                ewTxtPesoDocumento.ReadOnly = true;

                ewtxtboxDefinicion.Width = ewtxtboxArticulo.Width;

            }

            //Botones
            //Gestión controles de sólo lectura
            _lSoloLectura = _ReadOnly;
            btPesadas.Enabled = !_lSoloLectura;
            btDocAceptar1.Enabled = !_lSoloLectura;

            if (_LinVenDetLotes._TratarEntradaStock)
            {
                ewgridLotes._Anadir_Visible = !_lSoloLectura;
                ewgridLotes._Borrar_Visible = !_lSoloLectura;

                lblTotales.Visible = false;
                ewTxtUniTotal.Visible = false;
                ewTxtPesTotal.Visible = false;
                lblReales.Visible = false;
                ewTxtUnidades.Visible = false;
                ewTxtPeso.Visible = false;

                this.Text = "Asignar " + _oLotesConfig._Definicion.Trim().ToLower() + " de entrada ";
            }
            else
            {
                ewgridLotes._Anadir_Visible = false;
                ewgridLotes._Borrar_Visible = false;

                this.Text = "Asignar " + _oLotesConfig._Definicion.Trim().ToLower() + " de salida ";
            }
            if (LICENCIAS._BajaSuscripcion("LOTES"))
            {
                this.Text = this.Text + " (Baja suscripción)";
            }
            else if (_lSoloLectura)
            {
                this.Text = this.Text + " (Sólo lectura)";
            }

            //Cargamos las cajas de datos: articulo, talla y color.
            //Articulo
            ewtxtboxArticulo.DataBindings.Clear();
            ewtxtboxArticulo.DataBindings.Add("Text", _LinVenDetLotes._Lineas, "_Articulo", true);
            ewtxtboxArticulo.ReadOnly = true;

            ewtxtboxDefinicion.DataBindings.Clear();
            ewtxtboxDefinicion.DataBindings.Add("Text", _LinVenDetLotes, "_NombreArticulo",true);

            //Color y Talla
            if (_lColor)
            {
                ewtxtboxTalla.DataBindings.Clear();
                ewtxtboxTalla.DataBindings.Add("Text", _LinVenDetLotes._Lineas, "_Talla", true);

                ewtxtboxColor.DataBindings.Clear();
                ewtxtboxColor.DataBindings.Add("Text", _LinVenDetLotes._Lineas, "_Color", true);

                lblTalla.Visible = true;
                ewtxtboxTalla.Visible = true;
                ewtxtboxTalla.ReadOnly = true;

                lblColor.Visible = true;
                ewtxtboxColor.Visible = true;
                ewtxtboxColor.ReadOnly = true;
            }

            //Almacén
            ewtxtboxAlmacen.Text=_LinVenDetLotes._AlmacenOperaciones + " - " + Convert.ToString(
                DB.SQLValor("ALMACEN", "CODIGO", _LinVenDetLotes._AlmacenOperaciones, "NOMBRE", "GESTION"));
            ewtxtboxAlmacen.ReadOnly = true;

            //Fecha
            ewdate.DataBindings.Clear();
            if (_LinVenDetLotes._Lineas is AlbaranProduccion)
            {
                //Si la operación es de acabado, asignaremos la fecha de acabado
                if (((AlbaranProduccion)_LinVenDetLotes._Lineas)._Acabado)
                {
                    ewdate.DataBindings.Add("Text", _LinVenDetLotes._Lineas, "_Fecha_Acabado", true);
                }
                else
                {
                    ewdate.DataBindings.Add("Text", _LinVenDetLotes._Lineas, "_Fecha", true);
                }
            }
            else
            {
                ewdate.DataBindings.Add("Text", _LinVenDetLotes._Lineas, "_Fecha", true);
            }
            ewdate.Enabled = false;

            ewtxtboxDefinicion.ReadOnly = true;

            //Grid del formulario: Creación de las columnas
            ewgridLotes._Grid.AutoGenerateColumns = false;

            //El tamaño de la columna lote se calcula como la suma de los tamaños del resto de columnas
            int siWidthComun = ewgridLotes.Width - 20; //20 del scroll
            DataGridViewNumericUpDownColumn loColUnidades;
            DataGridViewNumericUpDownColumn loColPeso;
            DataGridViewNumericUpDownColumn loColCoste;
            DataGridViewNumericUpDownColumn loStockPeso;
            ewDataGridViewCheckBoxColumn loColChkMerma;
            ewDataGridViewTextBoxColumn loColOrigen;

            loColDefinicion = new ewDataGridViewTextBoxColumn();
            loColDefinicion.Name = "_Posicion";
            loColDefinicion.HeaderText = "Número";
            loColDefinicion.ValueType = typeof(int);
            loColDefinicion.Visible = false;
            loColDefinicion._NoParar = true;
            loColDefinicion.ReadOnly = true;
            loColDefinicion.Width = 20;
            ewgridLotes._Grid.Columns.Add(loColDefinicion);
            siWidthComun -= (loColDefinicion.Visible ? loColDefinicion.Width : 0);

            loColCodigo = new ewDataGridViewTextBoxColumn();
            loColCodigo.Name = NomColsLotes._Codigo.ToString();
            loColCodigo.HeaderText = "Código";
            loColCodigo.ValueType = typeof(string);
            loColCodigo.Visible = true;
            loColCodigo._NoParar = false;
            loColCodigo.ReadOnly = true;
            loColCodigo.Width = 100;
            loColCodigo.MaxInputLength = _oLotesConfig._wn_Lote;
            loColCodigo.ToolTipText = "Partida";
            ewgridLotes._Grid.Columns.Add(loColCodigo);
            siWidthComun -= (loColCodigo.Visible ? loColCodigo.Width : 0);

            //Fecha caducidad
            if (!_oLotesConfig._Sin_Caducidad)
            {
                CalendarColumn loColCaducidad = new CalendarColumn();
                loColCaducidad.Name = NomColsLotes._Caducidad.ToString();
                loColCaducidad.HeaderText = "Caducidad";
                loColCaducidad.ValueType = typeof(DateTime);
                loColCaducidad.Visible = true;
                loColCaducidad._NoParar = false;
                loColCaducidad.ReadOnly = true;
                loColCaducidad.Width = 80;
                loColCaducidad.ToolTipText = "Fecha de caducidad";
                ewgridLotes._Grid.Columns.Add(loColCaducidad);
                siWidthComun -= (loColCaducidad.Visible ? loColCaducidad.Width : 0);
            }

            loColStock = new DataGridViewNumericUpDownColumn();
            loColStock.Name = NomColsLotes._Stock.ToString();
            loColStock.HeaderText = "Stock";
            loColStock.ValueType = typeof(decimal);
            loColStock.Visible = !_LinVenDetLotes._TratarEntradaStock;
            loColStock._NoParar = false;
            loColStock.ReadOnly = true;
            loColStock.Width = 85;
            loColStock.ValueType = typeof(decimal);
            loColStock.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColStock.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
            loColStock.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            loColStock.Maximum = loMascaraUnidades._Rango_Max;
            loColStock.Minimum = loMascaraUnidades._Rango_Min;
            loColStock.Increment = 1;
            loColStock.ThousandsSeparator = false;
            loColStock.ToolTipText = "Stock disponible";
            ewgridLotes._Grid.Columns.Add(loColStock);
            siWidthComun -= (loColStock.Visible ? loColStock.Width : 0);


            //El peso a veces no interesa mostrarlo
            if (_lPeso)
            {
                loStockPeso = new DataGridViewNumericUpDownColumn();
                loStockPeso.Name = NomColsLotes._StockPeso.ToString();
                loStockPeso.HeaderText = "Stock peso";
                loStockPeso.ValueType = typeof(decimal);
                loStockPeso.Visible = !_LinVenDetLotes._TratarEntradaStock;
                loStockPeso._NoParar = false;
                loStockPeso.ReadOnly = true;
                loStockPeso.Width = 85;
                loStockPeso.ValueType = typeof(decimal);
                loStockPeso.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loStockPeso.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
                loStockPeso.DecimalPlaces = loMascaraPeso._Num_Decimales;
                loStockPeso.Maximum = loMascaraPeso._Rango_Max;
                loStockPeso.Minimum = loMascaraPeso._Rango_Min;
                loStockPeso.Increment = 1;
                loStockPeso.ThousandsSeparator = false;
                loStockPeso.ToolTipText = "Stock peso disponible";
                ewgridLotes._Grid.Columns.Add(loStockPeso);
                siWidthComun -= (loStockPeso.Visible ? loStockPeso.Width : 0);;
            }

            loColUnidades = new DataGridViewNumericUpDownColumn();
            loColUnidades.Name = NomColsLotes._Unidades.ToString();
            loColUnidades.HeaderText = _cDesUnidades;
            loColUnidades.ValueType = typeof(decimal);
            loColUnidades.Visible = true;
            loColUnidades._NoParar = false;
            loColUnidades.ReadOnly = _lSoloLectura;
            loColUnidades.Width = 85;
            loColUnidades.ValueType = typeof(decimal);
            loColUnidades.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColUnidades.DefaultCellStyle.Format = loMascaraUnidades._Mascara_Net;
            loColUnidades.DecimalPlaces = loMascaraUnidades._Num_Decimales;
            loColUnidades.Maximum = loMascaraUnidades._Rango_Max;
            loColUnidades.Minimum = loMascaraUnidades._Rango_Min;
            loColUnidades.Increment = 1;
            loColUnidades.ThousandsSeparator = false;
            loColUnidades.ToolTipText = _cDesUnidades;
            ewgridLotes._Grid.Columns.Add(loColUnidades);
            siWidthComun -= (loColUnidades.Visible ? loColUnidades.Width : 0);

            //El peso a veces no interesa mostrarlo
            if (_lPeso)
            {
                loColPeso = new DataGridViewNumericUpDownColumn();
                loColPeso.Name = NomColsLotes._Peso.ToString();
                loColPeso.HeaderText = "Peso";
                loColPeso.ValueType = typeof(decimal);
                loColPeso.Visible = true;
                loColPeso._NoParar = false;
                loColPeso.ReadOnly = _lSoloLectura;
                loColPeso.Width = 85;
                loColPeso.ValueType = typeof(decimal);
                loColPeso.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                loColPeso.DefaultCellStyle.Format = loMascaraPeso._Mascara_Net;
                loColPeso.DecimalPlaces = loMascaraPeso._Num_Decimales;
                loColPeso.Maximum = loMascaraPeso._Rango_Max;
                loColPeso.Minimum = loMascaraPeso._Rango_Min;
                loColPeso.Increment = 1;
                loColPeso.ThousandsSeparator = false;
                loColPeso.ToolTipText = "Peso";
                ewgridLotes._Grid.Columns.Add(loColPeso);
                siWidthComun -= (loColPeso.Visible ? loColPeso.Width : 0);;
            }

            loColSel = new ewDataGridViewCheckBoxColumn();
            loColSel.Name = NomColsLotes._Sel.ToString();
            loColSel.HeaderText = "Sel.";
            loColSel.ValueType = typeof(Boolean);
            loColSel.Visible = !_LinVenDetLotes._TratarEntradaStock;
            loColSel._NoParar = false;
            loColSel.ReadOnly = _lSoloLectura;
            loColSel.Width = 25;
            loColSel.ValueType = typeof(Boolean);
            loColSel.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            loColSel.ToolTipText = "Seleccionar";
            ewgridLotes._Grid.Columns.Add(loColSel);
            siWidthComun -= (loColSel.Visible ? loColSel.Width : 0);

            //Según el tipo de línea se mostrarán las columnas de mermas, origen y coste
            if (_oLinVenDetLotes._Lineas is obveVanLin || _oLinVenDetLotes._Lineas is AlbaranProduccion.AlbaranProduccionDetalle.Linia || _oLinVenDetLotes._Lineas is AlbaranTransformacion || _oLinVenDetLotes._Lineas is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari || _oLinVenDetLotes._Lineas is velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso || _oLinVenDetLotes._Lineas is velnetor.StockINI.ArticuloStockINI || _oLinVenDetLotes._Lineas is velnetor.StockInventario.ArticuloStockInventario)
            {
                bool lsShow = true;
                //Si es una línea de regularización de stock y la cantidad es menor que cero, no mostraremos la columna de mermas
                if (_oLinVenDetLotes._Lineas is velnetor.StockAlbRegulari.ArticuloStockAlbRegulari)
                {
                    if (_oLinVenDetLotes._Lineas._Unidades < 0)
                    {
                        lsShow = false;
                    }
                }
                //Si es una línea de traspaso, de stock inicial o de inventario no mostraremos la columna de mermas
                if (_oLinVenDetLotes._Lineas is velnetor.StockAlbTraspaso.ArticuloStockAlbTraspaso || _oLinVenDetLotes._Lineas is velnetor.StockINI.ArticuloStockINI || _oLinVenDetLotes._Lineas is velnetor.StockInventario.ArticuloStockInventario)
                {
                    lsShow = false;
                }

                if (lsShow && _oLotesConfig._Mermas)
                {
                    loColChkMerma = new ewDataGridViewCheckBoxColumn();
                    loColChkMerma.Name = NomColsLotes._Mermas.ToString();
                    loColChkMerma.HeaderText = "R.";
                    loColChkMerma.ValueType = typeof(Boolean);
                    loColChkMerma.Visible = true;
                    loColChkMerma._NoParar = false;
                    loColChkMerma.ReadOnly = _lSoloLectura;
                    loColChkMerma.Width = 25;
                    loColChkMerma.ValueType = typeof(Boolean);
                    loColChkMerma.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    loColChkMerma.ToolTipText = "Al seleccionar una línea, se realizará un albarán de regularización para dejar el stock a 0. Siempre que no existan movimientos en fechas posteriores.";
                    ewgridLotes._Grid.Columns.Add(loColChkMerma);
                    siWidthComun -= (loColChkMerma.Visible ? loColChkMerma.Width : 0);
                }
                if (lsShow && _oLotesConfig._Origen)
                {
                    loColOrigen = new ewDataGridViewTextBoxColumn();
                    loColOrigen.Name = NomColsLotes._Origen.ToString();
                    loColOrigen.HeaderText = "Origen";
                    loColOrigen.ValueType = typeof(string);
                    loColOrigen.Visible = true;
                    loColOrigen._NoParar = false;
                    loColOrigen.ReadOnly = true;
                    loColOrigen.Width = 130;
                    loColOrigen.ToolTipText = "Origen del lote";
                    ewgridLotes._Grid.Columns.Add(loColOrigen);
                    siWidthComun -= (loColOrigen.Visible ? loColOrigen.Width : 0);
                }
                if (_oLotesConfig._Coste)
                {
                    loColCoste = new DataGridViewNumericUpDownColumn();
                    loColCoste.Name = NomColsLotes._Coste.ToString();
                    loColCoste.HeaderText = "Coste";
                    loColCoste.ValueType = typeof(decimal);
                    loColCoste.Visible = true;
                    loColCoste._NoParar = false;
                    loColCoste.ReadOnly = false;
                    loColCoste.Width = 80;
                    loColCoste.ValueType = typeof(decimal);
                    loColCoste.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    loColCoste.DefaultCellStyle.Format = loMascaraPrecio._Mascara_Net;
                    loColCoste.DecimalPlaces = loMascaraPrecio._Num_Decimales;
                    loColCoste.Maximum = loMascaraPrecio._Rango_Max;
                    loColCoste.Minimum = loMascaraPrecio._Rango_Min;
                    loColCoste.Increment = 1;
                    loColCoste.ThousandsSeparator = false;
                    loColCoste.ToolTipText = "Coste específico";
                    ewgridLotes._Grid.Columns.Add(loColCoste);
                    siWidthComun -= (loColCoste.Visible ? loColCoste.Width : 0);
                }
            }

            //La columna Lote recibe el resto de ancho
            loColCodigo.Width = loColCodigo.Width + siWidthComun - 10; //10 del margen derecho

            //Ordenamos los códigos por posición
            if (_LinVenDetLotes != null && _LinVenDetLotes._lisCodigos != null && _LinVenDetLotes._lisCodigos.Count > 0)
            {
                List<LinVenDetLotes> loOrdenados = _LinVenDetLotes._lisCodigos.OrderBy(a => a._Posicion).ToList();
                _LinVenDetLotes._lisCodigos.Clear();
                foreach (LinVenDetLotes item in loOrdenados)
                {
                    _LinVenDetLotes._lisCodigos.Add(item);
                }
            }

            ewgridLotes._Grid.DataSource = _LinVenDetLotes._lisCodigos.OrderBy(loEle => loEle._Posicion).ToList();

            foreach (DataGridViewColumn loCol in ewgridLotes._Grid.Columns)
            {
                loCol.DataPropertyName = loCol.Name;
                if (_lSoloLectura)
                {
                    loCol.ReadOnly = _lSoloLectura;
                }
            }

            ewgridLotes._ReadOnly = _lSoloLectura;
            ewgridLotes._Tactil = _TipoFormulario == _TiposFormulario.Tactil;
            ewgridLotes.Refresh();
            _Cargar_Sellos();
            //Establecemos el control activo sin forzar el foco, ya que si lo forzamos vuelve a disparar el evento gridview_CurrentCellChanged y no es
            //lo que queremos, queremos que cuando el usuario esté tecleando un valor no le cambie el foco
            this.ActiveControl = ewgridLotes;
            _Refrescar_Capçalera();

            //Mostrar/ocultar campos adicionales
            btCamposAdicionales.Visible = Convert.ToBoolean(EW_GLOBAL._GetVariable("wl_inf_adi"));
        }
        #endregion
    }
}
