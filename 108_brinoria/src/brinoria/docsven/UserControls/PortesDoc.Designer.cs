namespace brinoria.docsven.UserControls
{
    partial class PortesDoc
    {
        /// <summary> 
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Código generado por el Diseñador de componentes

        #endregion

        private brinoria.objetos.ewFlowLayoutPanel ewFlowLayoutPanel1;
        private brinoria.objetos.ewpanel ewPanelCabecera;
        private brinoria.objetos.ewpanel ewPanelDetalle;
        private brinoria.objetos.ewpanel ewPanelGrid;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloDatosDocumento;
        private brinoria.objetos.ewlabel ewLblAlbaran;
        private brinoria.objetos.ewlabel ewLblFactura;
        private brinoria.objetos.ewtextbox ewtxtLetra;
        private brinoria.objetos.ewtextbox ewTxtFactura;
        private brinoria.objetos.ewtextbox ewTxtAlbaran;
        private brinoria.objetos.ewlabel ewLblCliente;
        private brinoria.objetos.ewtextbox ewTxtNombreCliente;
        private brinoria.objetos.ewpanel ewpanelProntoPago;
        private brinoria.objetos.ewradiobutton ewRdbAntesPronto;
        private brinoria.objetos.ewradiobutton ewRdbDespuesPronto;
        private brinoria.objetos.ewpanel ewpanelTipoPortes;
        private brinoria.objetos.ewradiobutton ewRdbPortesPagados;
        private brinoria.objetos.ewradiobutton ewRdbPortesDebidos;
        private brinoria.objetos.ewlabel ewlblPronto;
        private brinoria.objetos.ewlabel ewLblTipoPortes;
        private brinoria.txtbox.UserControls.txtAgencia txtAgencia;
        private brinoria.txtbox.UserControls.txtTipoIva txtIva;
        private brinoria.objetos.ewnumericupdown ewTxtDivisa;
        private brinoria.objetos.ewnumericupdown ewTxtImporte;
        private brinoria.objetos.ewlabel ewLblImporteDiv;
        private brinoria.objetos.ewlabel ewLblImporte;
        private brinoria.objetos.ewtextbox ewTxtCondEntrega;
        private brinoria.objetos.ewlabel ewLblCondiEntrega;
        private brinoria.objetos.ewcheckbox ewChkIvaInc;
        private brinoria.objetos.ewcheckbox ewChkInc_Fra;
        private brinoria.objetos.ewlabel ewLblIvaAsignado;
        private brinoria.objetos.ewcheckbox ewChkManual;
        private brinoria.objetos.ewlabel ewLabelAgencia;
        private brinoria.objetos.ewgrid ewgridAlbaranes;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelTituloAlbaranesFactura;
        private brinoria.objetos.ewpanel ewpanelImportes;
        private brinoria.objetos.ewtablelayoutpanel ewtablelayoutpanelImportes;
        private brinoria.objetos.AbortableBackgroundWorker abortableBackgroundWorker1;
        private brinoria.objetos.ewpanel ewpanelImporte;
        private brinoria.objetos.ewpanel ewpanelImporteDivisa;
        private brinoria.objetos.ewnumericupdown ewTxtGastosNF;
        private brinoria.objetos.ewlabel ewLblGastosNF;
        private brinoria.objetos.ewnumericupdown ewTxtKmFrontera;
        private brinoria.objetos.ewnumericupdown ewTxtKmDestino;
        private brinoria.objetos.ewlabel ewLblKmFrontera;
        private brinoria.objetos.ewlabel ewLblKmDestino;
        private brinoria.objetos.ewpanel ewPanelIntrastat;
        private brinoria.objetos.UserControls.ewPanelTitulo ewPanelIntrastat1;
        private brinoria.objetos.ewcheckbox ewchTriangular;
    }
}
