using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using brinoria.cliente;
using brinoria.contabilidad.Forms;
using brinoria.contabilidad.UserControls;
using brinoria.empresa;
using brinoria.formul;
using brinoria.functions;
using brinoria.images;
using brinoria.interficies;
using brinoria.objetos;
using brinoria.txtbox;
using brinoria.txtbox.UserControls;
namespace brinoria.contabilidad.UserControls
{
    public partial class DatosFacturaContabilizacion : UserControl
    {
        #region Private + Protected Functions
        /// <summary>
        /// Obtiene el tipo de Cliente a partir del Control o del Cliente asociado al control de documento
        /// </summary>
        /// <returns></returns>
        private Cliente.TipoCliente ObtenerTipoCliente(ref bool tlNifN)
        {
            Cliente.TipoCliente loTipo = Cliente.TipoCliente.Nacional;
            tlNifN = false;

            if (_oDocumento != null)
            {
                loTipo = ((dynamic)_oDocumento)._Cabecera._oCliente._TipoCliente;
                tlNifN = (((dynamic)_oDocumento)._Cabecera._oCliente._NIF.StartsWith("N") || (((dynamic)_oDocumento)._Cabecera._oCliente._NIF.StartsWith("W")));
            }
            else
            {
                Cliente _oCliente = new Cliente((_DatosAdicionalesFactura)._Cuenta);
                loTipo = _oCliente._TipoCliente;
                tlNifN = _oCliente._NIF.StartsWith("N") || _oCliente._NIF.StartsWith("W");
            }

            return loTipo;
        }


        private bool EsTerritorioCanarias()
        {
            if (loEmp._SIITerri == 5 ||
                             (loEmp._SIIGestionTerritorios && loEmp._SIITerriTerritorio2 == 5))

            {
                return true;
            }
            return false;
        }


      
        public virtual bool _Validar(ref string tcError)
        {
            bool tlNifN = false;

            eOperacionesAsientos loOperacion = OperacionAsiento();

            eTipoOperacionEmitidasSII loTipoOperacionEmitidasSII = _oTipoOperacionEmitidasSII._TipoOperacionEmitidasSII();
            Cliente.TipoCliente loTipoCliente = ObtenerTipoCliente(ref tlNifN);

            bool tlIGIC = _lIGIC;
            bool tlExisteFacturaRegistrada = _oTipoOperacionEmitidasSII._FacturaConIVA303("NSECDD");


            bool tlRetorno = true;
            if (datosOperacionSugetaIEEGestionadoCAC._Visible)
            {
                tlRetorno = datosOperacionSugetaIEEGestionadoCAC._Valid();
            }
            if (tlRetorno)
            {
                EstablecerDatosDefecto();
                if (_lControlCreado)
                {
                    if (ewtcAsiento.TabPages.Contains(tpExenta) &&
                        !datosFacturaContabilizacionExenta._Valid(loOperacion, loTipoOperacionEmitidasSII,
                            loTipoCliente, tlIGIC, tlExisteFacturaRegistrada))
                    {
                        FUNCTIONS._MessageBox(datosFacturaContabilizacionExenta._Mensaje_Error, "Datos contabilización", MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1); 
                        return false;
                    }

                    if (ewtcAsiento.TabPages.Contains(tpReferencias) &&
                        !datosFacturaContabilizacionReferCat._Valid(-1))
                    {
                        return false;
                    }



                    if (ewtcAsiento.TabPages.Contains(tpTickets) && !datosFacturaContabilizacionResumenTickets._Valid())
                    {
                        return false;
                    }
                    if (ewtcAsiento.TabPages.Contains(tpSimplificada) && !datosFacturaContabilizacionSimplificada._Valid())
                    {
                        return false;
                    }

                    int ln_oDatosAdicionalesFactura = _oDatosAdicionalesFactura._DatosGenerales._Operacion;
                    if (ewtcAsiento.TabPages.Contains(tpSustitucionSimplificada) &&
                        !datosFacturaContabilizacionSustitucionSimplificada._Valid(ln_oDatosAdicionalesFactura))
                    {
                        return false;
                    }

                    if (ewtcAsiento.TabPages.Contains(tpDevengo) &&
                        !datosFacturaContabilizacionPendienteDevengo._Valid(ln_oDatosAdicionalesFactura))
                    {
                        return false;
                    }
                    if (ewtcAsiento.TabPages.Contains(tpViajeros) &&
                        !datosFacturaContabilizacionRegimenViajeros._Valid())
                    {
                        return false;
                    }
                    if (ewtcAsiento.TabPages.Contains(tpCAC) &&
                        !datosOperacionSugetaIEEGestionadoCAC._Valid())
                    {
                        return false;
                    }

                    // Validaciones generales sobre tipo de operación de las páginas de contabilización de facturas
                    if (!ValidarOperaciones())
                    {
                        return false;
                    }

                    VaciarDatosNoVisibles();
                }
            }


            return tlRetorno;
        }

        private bool ValidarOperaciones()
        {
            eOperacionesAsientos loOperacion = OperacionAsiento();

            _oAsientosValidacionesOperaciones._Operacion = loOperacion;
            AsientosValidacionesOperaciones loAsientosValidacionesOperaciones = (AsientosValidacionesOperaciones)_oAsientosValidacionesOperaciones;

            bool tlRetorno = loAsientosValidacionesOperaciones._Valid(DatosDocumento());
            if (!tlRetorno)
            {
                string lcMensajeValidacion = "Revise el tipo de operación de la factura." + Environment.NewLine;
                foreach (string tcIncidencia in _oAsientosValidacionesOperaciones._Incidencias)
                {
                    lcMensajeValidacion += Environment.NewLine + " - " + tcIncidencia.Trim() + Environment.NewLine;
                }

                FUNCTIONS._MessageBox(lcMensajeValidacion, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button2);
            }

            return tlRetorno;
        }
        private Dictionary<string, object> DatosDocumento()
        {
            var loDatosDocumento = new Dictionary<string, object>();

            Control loControl;

            loControl = ((FormBase)FindForm())._FindControl("txtSerie");
            if (loControl != null) loDatosDocumento.Add("serie", ((txtSerie)loControl)._Codigo);

            loControl = ((FormBase)FindForm())._FindControl("dtFecha");
            if (loControl != null) loDatosDocumento.Add("fechaEmision", ((ewdate)loControl).Value);

            loControl = ((FormBase)FindForm())._FindControl("ewdateFechaOperacion");
            if (loControl != null) loDatosDocumento.Add("fechaOperacion", ((ewdate)loControl).Value);
  
            loControl = null;
            return loDatosDocumento;
        }

        public virtual void _Load()
        {
            // Implementar eventos que vayan despues de cargar los datos de la factura
        }

        public virtual void _Save()
        {
            // Implementar llamadas a metodos que deban ejecutarse despues de guardar la factura
            // en base de datos (_Binding no debe incluirse aqui)
        }
        #endregion


        protected override void OnCreateControl()
        {
            if (!IsDisposed && !Disposing && !Visible) return;

            // Código de diseño de Visual Studio .NET
            if (DesignMode) return;

            base.OnCreateControl();

            _lControlCreado = true;

            //Establecemos el último modo de contabilización guardado en la Empresa
            ConfigurarModoAsientos();

            CancelarSubscripcionEventos();

            ConfigurarControles();

            EstadoControles();

            SubscripcionEventos();
        }



        #region Public Functions

        public virtual void _Binding()
        {
            _lBindingFinalizado = false;

            Binding_Pagina_General();

            eTipoOperacionEmitidasSII loOperacion = PaginasOperativasOperacion();

            CancelarSubscripcionEventos();

            Binding_Pagina_Exenta(loOperacion);
            Binding_Pagina_NoSujeta(loOperacion);
            Binding_Pagina_Referencias();
            Binding_Pagina_Articulo25();
            Binding_Pagina_DatosSustitucionSimplificada();
            Binding_Pagina_DatosPendienteDevengoModificacionFacturaInicial();
            Binding_Pagina_DatosRegimenViajeros();
            Binding_Pagina_FacturaResumenTickets();

            SubscripcionEventos();

            _lBindingFinalizado = true;
        }



        public void _Borrar(bool tlDelete = false)
        {
            _DatosAdicionalesFactura._DatosGenerales._DescargarDatos();
            _DatosAdicionalesFactura._DatosDevengo._DescargarDatos();
            _DatosAdicionalesFactura._DatosArt25._DescargarDatos();
            _DatosAdicionalesFactura._DatosExenta._DescargarDatos();
            _DatosAdicionalesFactura._DatosReferenciasCatastrales._DescargarDatos();
            _DatosAdicionalesFactura._SIICausaNoSujeta = 0;
            _DatosAdicionalesFactura._SIINumDER = "";
            _DatosAdicionalesFactura._SIINumIni = "";
            _DatosAdicionalesFactura._SIINumFin = "";
            _DatosAdicionalesFactura._SIICuotaAIEM = 0;
            _DatosAdicionalesFactura._SIICAC = "";
            _DatosAdicionalesFactura._SIICuotaCAC = 0;
            _DatosAdicionalesFactura._SIIExenCAC = false;
            _DatosAdicionalesFactura._SIIRegSusCAC = false;
            _DatosAdicionalesFactura._DeletePending = true;
            _Binding();
        }

        #endregion

        #region Public Objects
        #endregion
    }
}
