namespace brinoria.docscompra.Forms {
    partial class frmFacturaCompraCalculoVencimientos {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;


        #region Código generado por el Diseñador de Windows Forms

        #endregion

        private brinoria.objetos.ewlabel ewlabelFechafactura;
        private brinoria.objetos.ewdate ewFechaFactura;
        private brinoria.objetos.ewlabel ewlabel10;
        private brinoria.docscompra.UserControls.txtNumFacCompra txtNumFacCompra;
        private brinoria.objetos.ewdate ewFechaAsiento;
        private brinoria.objetos.ewlabel ewlabelFechaAsiento;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelFacturacion;
        private brinoria.objetos.ewpanel ewpanelFactura;
        private brinoria.objetos.ewpanel ewpanelFechaAsiento;
        private brinoria.objetos.ewpanel ewpanelcotizacion;
        private brinoria.objetos.ewlabel ewlabelCotizacion;
        private brinoria.objetos.UserControls.DivisaDocumentos divisaDocumentos;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloProrrata;
        private brinoria.objetos.ewpanel ewpanelProrrata;
        private brinoria.objetos.ewcheckbox ewchPrtEspOperNoDeduc;
        private brinoria.objetos.ewcheckbox ewchPrtEspAplicar;
        private brinoria.objetos.ewcheckbox chContabilizarFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelContaFactu;
        private brinoria.objetos.ewpanel ewpanelContabilizar;
        private brinoria.objetos.ewpanel ewpanelAsiento;
        private System.Windows.Forms.Panel ewPaneOpcioneslVencimientos;
        private brinoria.objetos.ewradiobutton rbOperacion;
        private brinoria.objetos.ewradiobutton rbFactura;
        private brinoria.objetos.ewradiobutton rbAsiento;
        private brinoria.objetos.ewlabel ewlabel1;
        private brinoria.objetos.ewcheckbox ewchkContabAFechaFactura;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAutoFactura;
        private brinoria.objetos.ewpanel ewpanelAutoFactura;
        private brinoria.objetos.ewcheckbox ewchkCrearAutofactura;
        private brinoria.objetos.ewlabel ewlabel2;
        private brinoria.objetos.ewlabel ewlabel3;
        private brinoria.objetos.ewcombobox ewcmbSistemaCertificacionProveedor;
        private brinoria.txtbox.txtSerieAutoFacturaCompras txtSerieAutoFactura;
    }
}
