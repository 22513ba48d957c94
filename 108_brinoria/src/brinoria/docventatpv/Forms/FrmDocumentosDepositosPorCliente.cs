/*
 * Deposit list screen per customer, built on frmDocumentosPorCliente with a single Depositos
 * listing that serves both the header grid and the detail grid. The two option overrides tell the
 * views apart through lMostrarlineas, which is false for headers and true for lines. The header
 * view also turns the transfer radio group into listing options. The capture button opens the
 * deposit listing, prefilled with the chosen customer when there is one.
 */
using System;
using System.Windows.Forms;
using brinoria.botones.Clases;
using brinoria.docsven;
using brinoria.functions;
using brinoria.listados;
using brinoria.listados.Clases;

using brinoria.@global;

namespace brinoria.docventatpv.Forms
{
    public partial class frmDocumentosDepositosPorCliente : frmDocumentosPorCliente
    {

        private static Listados GetListadosInstance()
        {
            return new brinoria.listados.Listados.Depositos();
        }

        public frmDocumentosDepositosPorCliente()
            : base(GetListadosInstance())
        {
            this.InitializeComponent();

            this._Pantalla = "DEPCLI";
            this.Text = "Depósitos por cliente";

            this.btListar.Text = "        &Listado de depósitos";

            // Only the transfer filter group is shown on this screen.
            _ShowTraspasados(true);
            _ShowCancelados(false);
            _ShowTipoDoc(false);
            _ShowReservas(false);
        }

        protected override Listados _Refrescar_Datos_Cargar_Opciones_Listado(Listados toList = null)
        {
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);

            toList._Opciones.Add("lMostrarlineas", false);

            // The third transfer option asks for everything through nNoservidosServido; any other
            // choice goes through nTodosPendientesTr, so exactly one of the two keys is set.
            // Example: option 2 yields nTodosPendientesTr = PendientesTraspasar plus lTraspasados
            // = true below, while option 1 yields PendientesServir with lTraspasados = false.
            if (rbTrasp3.Checked)
            {
                toList._Opciones.Add("nNoservidosServido", (int)brinoria.listados.Listados.Depositos.DepositosTodosOpciones.Todos);
            }
            else
            {
                 int nTrasp = (int)brinoria.listados.Listados.Depositos.DepositosTodosOpciones.Todos;
                 if (rbTrasp1.Checked) nTrasp = (int)brinoria.listados.Listados.Depositos.DepositosTodosOpciones.PendientesServir;
                 if (rbTrasp2.Checked) nTrasp = (int)brinoria.listados.Listados.Depositos.DepositosTodosOpciones.PendientesTraspasar;

                 toList._Opciones.Add("nTodosPendientesTr", nTrasp);
            }            

            // Traspasados
            if (!rbTrasp3.Checked)
            {
                toList._Opciones.Add("lTraspasados", rbTrasp2.Checked);
            }

            return toList;
        }

        protected override Listados _Refrescar_Detalle_Cargar_Opciones_Listado(Listados toList)
        {
            // Built from the base data options, then switched to line mode with no served/unserved
            // restriction.
            toList = base._Refrescar_Datos_Cargar_Opciones_Listado(toList);

            toList._Opciones.Add("lMostrarlineas", true);
            toList._Opciones.Add("nNoservidosServido",  (int)brinoria.listados.Listados.Depositos.DepositosTodosOpciones.Todos);

            return toList;
        }

        protected override void btCapturar_Click(object sender, EventArgs e)
        {
            btListados toClick = new btListados();
            toClick._NombreListado = "DEPOSITO";

            if (!string.IsNullOrWhiteSpace(txtCliente._Codigo))
            {
                ConfiguradorFiltroVisual toFiltro = new ConfiguradorFiltroVisual();
                toFiltro._Unico = txtCliente._Codigo;

                toClick._DefaultValues.Add("txtClienteDesdeHasta", toFiltro);
            }

            toClick.PerformClick();            
        }
    }
}
