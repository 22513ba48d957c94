namespace gardenix.factucert.Visual.Forms
{
    using global::gardenix.factucert.Visual.UserControls;
    using global::brinoria.formul.Forms;
    using global::brinoria.objetos;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class frmFacturaCertifica : FormSatelite
    {
        private IContainer components;
        private _oDatosFacturaCertifica _datosFacturaCertifica;
        private DatosRegistroCertificacionEnvio datosRegistroCertificacionEnvio;
        private DatosRegistroEncadenamiento datosRegistroEncadenamiento;
        private ewbutton ewbtRegistrosFacturacion;
        private ewpanel ewRecuadro1;
        private ewTabControlAddOnsManager ewtcVales;
        private LinkLabel lkAccesoPlataforma;
        private TabPage tabPageDatosFacturaVeriFactu;
        private TabPage tabPageEncadenamiento;
        private TabPage tabPageRegistroCertificacion;
        private TabPage tpVale;
        private _oDatosFacturaCertificaVeriFactu _datosFacturaCertificaVeriFactu;
    }
}
