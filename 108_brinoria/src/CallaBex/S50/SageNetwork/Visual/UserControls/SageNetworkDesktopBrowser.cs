// Written from its callers: SageNetworkAddon._RefreshDesktop looks for this widget among the
// desktop's widgets and refreshes it (_OnRefresh). The network's desktop browser, the twin of
// SageExpensesDesktopBrowser: its start page depends on whether the open company is linked to
// the network (a SN_EMPRESA row).
using CallaBex.S50.SageNetwork.DataAccess;
using brinoria.@global;
using brinoria.objetos;
using System;
using System.Collections.Generic;
using System.Linq;

namespace CallaBex.S50.SageNetwork.Visual.UserControls
{
    public class SageNetworkDesktopBrowser : DesktopBrowser
    {
        /// <summary>
        /// Start page used when the current company is linked to the network.
        /// </summary>
        private const string URLCONECTADA = "https://www.product.example/en-gb/network/";
        /// <summary>
        /// Start page used when the company has no link row.
        /// </summary>
        private const string URLDEFECTO = "https://network.product.example/app";

        public SageNetworkDesktopBrowser()
            : base()
        {
            string Url = "";

            using (SageNetworkEmpresaDA da = new SageNetworkEmpresaDA())
            {
                string IdEmpresa = Convert.ToString(EW_GLOBAL._GetVariable("wc_empresa"));
                IEnumerable<SageNetworkEmpresaDTO> empresaConectada = da.Get(IdEmpresa);

                Url = (empresaConectada != null && empresaConectada.Any()) ? URLCONECTADA : URLDEFECTO;
            }

            _Destino = new Uri(Url);
        }
    }
}
