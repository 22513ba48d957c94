namespace brinoria.ewbase
{
    using brinoria.enumerations;
    using brinoria.formul.Forms;
    using brinoria.interficies;
    using System;
    using System.Windows.Forms;

    public partial class ewMante : ewEntidad, IMante, IDisposable, IGestionDocumental
    {
        /// <summary>
        /// Raised with the maintenance form once it exists, so handlers can adjust that form before
        /// it is used.
        /// </summary>
        public delegate void _FormMante_Created_Handler(FormMante formMante);

        /// <summary>
        /// States a record-maintenance screen moves through; handlers of the state-change delegate
        /// receive one of these values.
        /// </summary>
        public enum _EstadosMantenimiento
        {
            EsperandoCodigo,
            MostrandoRegistro,
            EntrandoNuevo,
            EditandoRegistro,
            SinRegistro,
            // Written from their callers: the states the currency (synchronisation), the log
            // controller and the employee screen test for.
            Sincronizando,
            NoRestore,
            EditorCancelada,
            // Written from their callers in the accounting, company, user and communications
            // screens, which test for these states.
            Inicio,
            Navegando,
            NoDefinido,
            NoSeSabe,
            Ninguno,
            Nada,
            Bloqueado,
            Borrado,
            Cancelado,
            Modificado,
            Consultando,
            ConsultandoDesdeVentanaAuxiliar,
            MostrandoRegistroSoloLectura,
            MANTE_ACTUAL,
            MANTE_VISUALIZANDO,
            MANTE_NUEVO,
            MANTE_EDITANDO,
            insert,
            update,
            selected,
            // Written from their callers in 062 (the RGPD screens).
            sinInicializar,
            PendienteDeCancelar,
            Todo,
            // Written from their callers in 024 (Negocio/Mantes/ManteExtEmpresaDesarrolladora.cs, Visual/Forms/frmModifDocuCertifVerifactu.ActualizarFichasClienteEmpresa.cs)
            Load,
            opValorVacio
        }

        /// <summary>
        /// Where the chart icon is drawn; Nocalculada means the position has not been worked out
        /// yet.
        /// </summary>
        public enum _PosicionesIconoGrafica
        {
            Nocalculada,
            Deshabilitado,
            PanelLateralIzquierdo,
            ToolbarSuperior,
        }

        public delegate void _Mantenimiento_Estado_Change_Handler(ewMante._EstadosMantenimiento teEstado);

        public delegate void _OnFormClose(object sender, FormClosingEventArgs e);
        public delegate bool OnMessageTraspasoPenultimoEjercicioHandler(AccionTraspasoUltimoEjercicio toAccion, bool tbIsNew, string tcNextEjer, string tcMessage);
    }
}
