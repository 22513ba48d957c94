/*
 * Extends the model 303 configuration for model 390. It inherits whatever groups ConfigModelo303
 * exposes and adds four more, kept in the base store under the keys "ENT390", "ODD390", "AIE390"
 * and "DCA390". As in the other configurations, each group has a list property plus an
 * Add_/Remove_ pair, and both reach the same entry only because they use the same key literal.
 */
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.Clases
{
    public class ConfigModelo390 : ConfigModelo303
    {
        public IEnumerable<string> _EntregasDeBienesDeInversion
        {
            get { return this.GetValoresPorTipo("ENT390"); }
            set { this.SetValoresPorTipo("ENT390", value); }
        }

        public IEnumerable<string> _OperacionesExentasSinDerechoDeduccion
        {
            get { return this.GetValoresPorTipo("ODD390"); }
            set { this.SetValoresPorTipo("ODD390", value); }
        }

        public IEnumerable<string> _AdquisicionesInterioresExentas
        {
            get { return this.GetValoresPorTipo("AIE390"); }
            set { this.SetValoresPorTipo("AIE390", value); }
        }

        /// <summary>
        /// Keyed "DCA390"; the matching Add_ and Remove_ methods below must keep using this same
        /// literal.
        /// </summary>
        public IEnumerable<string> _DevolucionesModificacionesPorDeclaracionConcursoAcreedores
        {
            get { return this.GetValoresPorTipo("DCA390"); }
            set { this.SetValoresPorTipo("DCA390", value); }
        }
        
        /// <summary>
        /// Hands ModeloFiscal.Modelo390 to ConfigModelo303's constructor; the inherited groups and
        /// the four 390 groups are read and written through the same object.
        /// </summary>
        public ConfigModelo390()
            : base(ModeloFiscal.Modelo390)
        { 
        }

        public void Add_EntregasDeBienesDeInversion(string codigoTipoIva)
        {
            this.AddValorPorTipo("ENT390", codigoTipoIva);
        }

        public void Remove_EntregasDeBienesDeInversion(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("ENT390", codigoTipoIva);
        }

        public void Add_OperacionesExentasSinDerechoDeduccion(string codigoTipoIva)
        {
            this.AddValorPorTipo("ODD390", codigoTipoIva);
        }

        public void Remove_OperacionesExentasSinDerechoDeduccion(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("ODD390", codigoTipoIva);
        }

        public void Add_AdquisicionesInterioresExentas(string codigoTipoIva)
        {
            this.AddValorPorTipo("AIE390", codigoTipoIva);
        }

        public void Remove_AdquisicionesInterioresExentas(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("AIE390", codigoTipoIva);
        }

		public void Add_DevolucionesModificacionesPorDeclaracionConcursoAcreedores(string codigoTipoIva)
        {
            this.AddValorPorTipo("DCA390", codigoTipoIva);
        }

        public void Remove_DevolucionesModificacionesPorDeclaracionConcursoAcreedores(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("DCA390", codigoTipoIva);
        }


    }
}
