using System;
using System.Data;
using System.Windows.Forms;
using brinoria;
using brinoria.botones.Clases;
using brinoria.docscompra.Clases;
using brinoria.@global;
using brinoria.ewbase;
using brinoria.formul.Forms;
using brinoria.listados;
using brinoria.listados.Clases;

namespace brinoria.docscompra.Forms
{  
    public partial class frmDocumentosPorProveedor: FormSalirProveedorArticulo
    {

        /// <summary>
        /// Refrescamiento de datos de listados: Cargar Opciones
        /// </summary>
        /// <param name="toList"></param>
        protected virtual Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            //entrada para heredados
            if (toList == null) toList = Listado_Refrescar_Datos;
            //
            if (fAssist.Datasets.existeDataRow(getRowChargedData()) == true)
            {
                // These options are only added when a data row is loaded; with no row the listado
                // is returned without supplier or status options.
                toList._Opciones.Add("cSector", getRowChargedData().Dat_Sect.Trim());
                // Both ends of the range use the loaded supplier, so the report covers exactly one
                // supplier.
                toList._Opciones.Add("cProveedDesde", getRowChargedData().Dat_Prov.Trim());
                toList._Opciones.Add("cProveedHasta", getRowChargedData().Dat_Prov.Trim());
                // Option 2 maps to true and option 1 to false; option 3 (any part) also maps to
                // true, so it reaches the report the same as option 2.
                toList._Opciones.Add("lTraspasados", rbTrasp2.Checked ? true : rbTrasp1.Checked ? false : true);    //rbTrasp3
                toList._Opciones.Add("lCancelados", rbCancel2.Checked ? true : rbCancel1.Checked ? false : true);  //rbCancel3
                toList._Opciones.Add("lFacturados", rbFactur2.Checked ? true : rbFactur1.Checked ? false : true);   //rbFactur3

            }
            return toList;
        }

        /// <summary>
        /// Refrescamiento de datos de listados: Cargar Opciones
        /// </summary>
        /// <param name="toList"></param>
        /// <returns></returns>
        protected virtual Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList = null)
        {
            //entrada para heredados
            if (toList == null) toList = DetalleDoc1.ListadoSacarPantalla();
            //
            if (!(fAssist.Datasets.existeDataRow(getRowChargedData()) == true)) return null;
            toList._Opciones.Add("cSector", getRowChargedData().Dat_Sect.Trim());
            toList._Opciones.Add("lMostrarlineas", true);
            return toList;
        }
        /// <summary>
        /// Obtener las cabeceras del listado para el valor recibido del parámetro "PartePantalla",  como Cabecera, detalle o totales.
        /// </summary>
        /// <param name="PartePantalla">La parte de pantalla ("C"-Cabecera, "D"-Detalle, "T"-Totales)</param>
        /// <returns>Cadena con valor de la cabecera</returns>
        protected override string _Get_CabeceraPantalla(eCabeceraListadosPartesPantalla PartePantalla)
        {
            switch (PartePantalla)
            {
                case eCabeceraListadosPartesPantalla.Cabecera:
                    return string.Format("Listado de Documentos Proveedor {0}", txtProveedor.txt_Texto());
                case eCabeceraListadosPartesPantalla.Pie:
                    return "Los importes son en la divisa del documento";
                default:
                    return null;
            }
        }

        /// <summary>
        /// Refrescamiento de datos de listados: Cargar consulta de cabecera
        /// </summary>
        /// <param name="toList"></param>
        protected override Listados _Refrescar_Datos_Cargar_Consulta_Cabecera(Listados toList = null)
        {
            //entrada para heredados
            if (toList == null) toList = Listado_Refrescar_Datos;
            toList._Consulta = omSage.SageFrameConta.Clases.Entidades.srMA_EMPRESAS.SelectEmpresaActiva(omSage);
            return toList;
        }

        /// <summary>
        /// Carga de los datos en pantalla
        /// </summary>
        protected override void CargarDatos()
        {
            // Grouping stays off while the query runs and is turned back on only when nothing is
            // loaded.
            ugDatos.ActivarGrupos(false);

            this.DetalleDoc1.refrescarConsulta();

            rbFactur1_1.Enabled = false;

            //Si no se ha abierto el form mediante hotlink se habilitan los criterios de entrada.
            if (FormularioConexionDesdeKey == false)
            {
                txtProveedor.txt_Texto("");
                ugDatos.ActivarGrupos(true);
                _TraspasooAlbaran = false;
                return;
            }

            //Con una pantalla abierta mediante hotlink comprobamos que el alta de venta se realiza por pantalla ya que habría que cambiar el datarow de un tipo de datarrow a otro para cargar la clase srPRE_COM_BO o srALB_COM_BO
            if (omVariablesGlobales.txtPantallaParaEventoHotLink.Trim().Equals("ALBCOM") && Query_A_sln == false)
            {
                _TraspasooAlbaran = true;
            }
            else if (omVariablesGlobales.txtPantallaParaEventoHotLink.Trim().Equals("PREPRO") && Query_A_sln == false)
            {
                _TraspasooAlbaran = false;
            }

            frmDocumentos.Clase_srXX_CO_BO rg;
            if (_TraspasooAlbaran == false)
            {
                rg = new frmDocumentos.srPRE_COM_BO(fEntidadDatos.DMT_PRE_COM_BO.ColeccionNormal);
            }
            else
            {
                rg = new frmDocumentos.srALB_COM_BO(fEntidadDatos.DMT_ALB_COM_BO.ColeccionNormal);
            }

            // Each flag comes from the Tag of its radio button, so every status button must carry
            // an option object in its Tag or the cast fails.
            rg.Pendiente = ((frmDocumentos.clsOpcionRadioButtons)(rbTrasp1.Tag)).Seleccionado;
            rg.Traspasado = ((frmDocumentos.clsOpcionRadioButtons)(rbTrasp2.Tag)).Seleccionado;
            rg.TraspasadoAlgunaParte = ((frmDocumentos.clsOpcionRadioButtons)(rbTrasp3.Tag)).Seleccionado;

            rg.SinCancelar = ((frmDocumentos.clsOpcionRadioButtons)(rbCancel1.Tag)).Seleccionado;
            rg.Cancelado = ((frmDocumentos.clsOpcionRadioButtons)(rbCancel2.Tag)).Seleccionado;
            rg.CanceladoAlgunaParte = ((frmDocumentos.clsOpcionRadioButtons)(rbCancel3.Tag)).Seleccionado;

            rg.SinFacturar = ((frmDocumentos.clsOpcionRadioButtons)(rbFactur1.Tag)).Seleccionado;
            rg.Facturado = ((frmDocumentos.clsOpcionRadioButtons)(rbFactur2.Tag)).Seleccionado;
            rg.FacturadoAlgunaParte = ((frmDocumentos.clsOpcionRadioButtons)(rbFactur3.Tag)).Seleccionado;


            rg.Proveedor = txtProveedor.txt_Texto();
            // An empty sector and a currency of -1 are passed so the query is not limited by
            // sector or currency.
            rg.Sector = "";
            rg.Val_Divisa = -1;
            rg.EjeControlActivo = lblFechaEjercInforme.Contenido;
            rg.FechaInicialPeriodo = txtFechaPeriodoInicial.Valor;
            rg.FechaFinalPeriodo = txtFechaPeriodoFinal.Valor;

            fEntidadDatos.ConsultaDataTable(rg);

            // An empty table and a first row that is not positioned give the same message and both
            // re-enable the groups before returning.
            if (omVariablesGlobales.fDataTableEstaVacio(rg.DataTable) == true)
            {
                msg.InformacionAlUsuario(omVariablesGlobales.txtMensaje_NO_HAY.Replace("<1>", "datos").Trim());
                ugDatos.ActivarGrupos(true);
                return;
            }

            if (omVariablesGlobales.fDataRowPosicionadoOK(rg.DataTable.Rows[0]) == false)
            {
                msg.InformacionAlUsuario(omVariablesGlobales.txtMensaje_NO_HAY.Replace("<1>", "datos").Trim());
                ugDatos.ActivarGrupos(true);
                return;
            }

            // Only the first returned row is loaded into the screen.
            this.Cargar_Datos(rg.DataTable.Rows[0]);
        }
    }
}
