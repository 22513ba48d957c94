#pragma warning disable
using clCapas;
using CallaBex.S50.Application.Helpers;
using CallaBex.S50.CrossCuting.Helpers.Forms;
using CallaBex.S50.CrossCuting.Traducciones;
using CallaBex.S50.DbAccess.Factories;
using CallaBex.S50.Fabricacion.Visual.Helpers;
using CallaBex.S50.Fabricacion.Visual.Properties;
using CallaBex.S50.Fabricacion.Visual.Reports;
using CallaBex.S50.Fabricacion.Visual.Reports.Controls;
using CallaBex.S50.IntegracionConMapex.Application;
using CallaBex.S50.Visual.Common.Generico;
using brinoria.componentes;
using brinoria.consultas;
using brinoria.data;
using brinoria.extensiones;
using brinoria.extensiones.Icons;
using brinoria.formul;
using brinoria.funciones;
using brinoria.impresion;
using brinoria.objetos;
using brinoria.reports;
using brinoria.txtbox;
using CallaBex.Controls.Forms;
using CallaBex.Controls.Validacion;
using CallaBex.ERP.Contactos.Interfaces;
using CallaBex.ERP.LandedCost.Interfaces;
using CallaBex.ERP.PedidosOnline;
using CallaBex.ERP.S50GesIncLanded;
using CallaBex.ERP.S50GesProyFich;
using CallaBex.ERP.S50GesSeCu;
using CallaBex.ERP.S50GesSeCu.Interfaces;
using CallaBex.ERP.S50GesTto;
using CallaBex.ERP.S50GesTto.Interfaces;
using CallaBex.ERP.Seguimientos.Interfaces;
using CallaBex.Fabricacion.Interfaces;
using CallaBex.GesIncJurAdi.Interfaces;
using CallaBex.ImpresionDocumentos.Interfaces;
using CallaBex.ImpresionDocumentos.Visual;
using CallaBex.S50.Integration.MapexToFab.Interfaces;
using CallaBex.S50.Validaciones.Interfaces;
using CallaBex.S50.Visual.Controls.Buscadores.UserControls;
using CallaBex.S50.Visual.Forms.Editores;
using CallaBex.S50GesProd;
using CallaBex.S50GesProd.Interfaces;
using CallaBex.S50.Plantilla.Interfaces;
using CallaBex.S50FabFicAnt.Interfaces;
using System.Resources;
using System.Windows.Forms;
using CallaBex.ERP.Fabricacion.SeguimientoEF;
using CallaBex.GesIncJurAdi;
using CallaBex.S50.Contactos.Interfaces;
using CallaBex.S50GesInc;
using CallaBex.S50GesTeso;
using Regimenes = CallaBex.S50.DataBaseFactory.Helpers.Regimenes;
using Modulos = CallaBex.S50.CrossCuting.Entidades.Modulos;
using br = brinoria.db.DataBase;
using clCajaMagicaS50 = clCapas.clCapaNegocios;
using clModuleS50 = CallaBex.S50.BsnsUI.Modulo;
using CallaBex.S50.Recursos.Visual.Helpers;
using CallaBex.S50WF.Visual.Helpers;
using CallaBex.S50.Facturacion.Visual;
using CallaBex.S50GesProd.Helpers;
using CallaBex.S50.Almacen.Visual.FormsAl;
using CallaBex.S50.Contactos.Visual;
using CallaBex.S50.Produccion.Visual.Properties;
using CallaBex.S50.Fabricacion.Visual.Clases;
using AuxFab = CallaBex.S50GesProd.Helpers.Auxiliar;

namespace CallaBex.S50.Fabricacion.Visual.Forms {
    public partial class frmAlbaranProduccion : FormBaseDocumento {
        #region DataBinding

        protected override void _Binding() {
            // The designer has no document to bind to, so nothing is bound at design time.
            if (DesignMode)
                return;
            // With no document there is no data source, and every binding below would point at
            // null. The method leaves all bindings as they were.
            if (Documento == null)
                return;

            // Bindings from the base form are set up before this form's own fields.
            base._Binding();
            // Number, warehouse, units, weight, size and colour are cleared and rebound each time.
            // This points them at the current Documento even when the form has swapped to another
            // document object.
            ewtextboxNumero.DataBindings.Clear();
            // The last argument turns formatting on, so values are converted between the document
            // property type and the control property.
            ewtextboxNumero.DataBindings.Add("Text", Documento, "_Numero", true);

            // Where a binding to Value already exists it is refreshed from the document with
            // ReadValue instead of being added again. Windows Forms throws if two bindings in one
            // collection target the same control property, so _Binding can run more than once
            // without failing.
            if (txtFecha.DataBindings["Value"] != null)
                txtFecha.DataBindings[0].ReadValue();
            else
                txtFecha.DataBindings.Add("Value", Documento, "_Fecha", true);

            if (ewdatetimeF_Acabado.DataBindings["Value"] != null)
                ewdatetimeF_Acabado.DataBindings[0].ReadValue();
            else
                ewdatetimeF_Acabado.DataBindings.Add("Value", Documento, "_Fecha_Acabado", true);

            txtAlmacen.DataBindings.Clear();
            txtAlmacen.DataBindings.Add("_Codigo", Documento, "_Almacen", true);

            if (txtOperario.DataBindings["_Codigo"] != null)
                txtOperario.DataBindings[0].ReadValue();
            else
                txtOperario.DataBindings.Add("_Codigo", Documento, "_Operario", true);

            if (txtObra.DataBindings["_Codigo"] != null)
                txtObra.DataBindings[0].ReadValue();
            else
                txtObra.DataBindings.Add("_Codigo", Documento, "_Obra", true);

            // The item goes through BindearControlPropiedad rather than the clear or refresh
            // patterns used for the other fields.
            BindearControlPropiedad(txtArticulo, "_Codigo", "_Articulo");

            ewnumericupdownEntrada.DataBindings.Clear();
            ewnumericupdownEntrada.DataBindings.Add("Value", Documento, "_Unidades", true);
            ewnumericupdownPeso.DataBindings.Clear();
            ewnumericupdownPeso.DataBindings.Add("Value", Documento, "_Peso", true);

            txtTalla.DataBindings.Clear();
            txtTalla.DataBindings.Add("_Codigo", Documento, "_Talla", true);

            txtColor.DataBindings.Clear();
            txtColor.DataBindings.Add("_Codigo", Documento, "_Color", true);

            if (ewtextboxReferencia.DataBindings["Text"] != null)
                ewtextboxReferencia.DataBindings[0].ReadValue();
            else
                ewtextboxReferencia.DataBindings.Add("Text", Documento, "_Referencia", true);

            // The footer and yield sections are bound last, after every header field already
            // reflects the document.
            bindingPie(true);
            bindingRendimiento();
        }

        #endregion
    }
}
