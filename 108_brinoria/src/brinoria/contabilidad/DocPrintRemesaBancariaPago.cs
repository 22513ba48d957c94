using System.Windows.Forms;
using brinoria.analitica;
using brinoria.Clases;
using brinoria.calendario;
using brinoria.contabilidad.UserControls;
using brinoria.contadores;
using brinoria.controllers;
using brinoria.db;
using brinoria.empresa;
using brinoria.ewbase;
using brinoria.gestion;
using brinoria.gestion.BankConectivity.GESDocEntity;
using brinoria.gestion.BankConectivity.GESDocEntity.helper;
using brinoria.gestion.BankConectivity.Helper;
using brinoria.gestion.Utility.helper;
using brinoria.gestion.vencimientos;
using brinoria.global;
using brinoria.gravedad;
using brinoria.helpers;
using brinoria.impuestos;
using brinoria.interficies;
using brinoria.library;
using brinoria.limita;
using brinoria.listado;
using brinoria.M34.BusinessLogic.Helpers;
using brinoria.menu;
using brinoria.midocumento;
using brinoria.moneda;
using brinoria.publica.procesos;
using brinoria.ri.contasis;
using brinoria.ri.litigios;
using brinoria.S50.BL;
using brinoria.S50.BL.Areas.Contable.Models;
using brinoria.S50.BL.Areas.Contable.Models.CFDI;
using brinoria.S50.Entities.Areas.Contable.Models;
using brinoria.S50.Entities.Areas.Contable.Models.CFDI;
using brinoria.S50.Entities.Model;
using brinoria.S50.Logic.AreaMaestros.Helpers;
using brinoria.visual;
using brinoria.webview.view.impresion;
using sage.S50.Utils.Helpers;
using ApplicationFreemium = brinoria.ri.contasis.Register.Licence.ApplicationFreemium;

namespace brinoria.contabilidad
{
    /// <summary>
    /// Print variant for payment batches; it differs from the base only in marking the extra
    /// options control as a payment.
    /// </summary>
    public class DocPrintRemesaBancariaPago : DocPrintRemesaBancaria
    {
        public DocPrintRemesaBancariaPago(IDocumentoImprimible loDocumentoImprimible) : base(loDocumentoImprimible)
        {
            this.configuracionInicialImpRemPago();
        }
        //Prop creada para poder tratarla de diferente manera dependiendo del tipo de print que use.
        public override UserControl _UserControlAdicional
        {
            get
            {
                // The base getter's control is cast directly, so it must be an
                // OpcionesImpresionRemesa or the cast throws InvalidCastException.
                UserControls.OpcionesImpresionRemesa dcUserControl = (UserControls.OpcionesImpresionRemesa)base._UserControlAdicional;

                // Forced to Pago on every read, so whatever type was set before is overwritten
                // whenever the control is fetched through this print class.
                dcUserControl._TipoPagoCobro = UserControls.OpcionesImpresionRemesa.TipoPagoCobro.Pago;

                return dcUserControl;
            }
            set
            {
                base._UserControlAdicional = value;
            }
        }
        private void configuracionInicialImpRemPago()
        {

        }


    }
}
