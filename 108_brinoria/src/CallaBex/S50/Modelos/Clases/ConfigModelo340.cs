/*
 * Exposes the model 340 configuration as five named groups of VAT type codes, each kept in the
 * inherited ConfigModelo store under its own string key ("I", "SERVI", "IGIC", "EXCLUI", "DOI").
 * Each group has a property that reads or replaces the whole list, plus an Add_/Remove_ pair that
 * changes a single code. All of them go through the base GetValoresPorTipo, SetValoresPorTipo,
 * AddValorPorTipo and RemoveValorPorTipo helpers. The key string is the only link between a
 * property and its Add_/Remove_ methods, so both must use the same literal.
 */
using System.Collections;
using System.Collections.Generic;

namespace CallaBex.S50.Modelos.Clases
{
    public class ConfigModelo340 : ConfigModelo
    {
        /// <summary>
        /// Replacing this list through the setter and calling
        /// Add_/Remove_LibroRegistroBienesInversion both act on the same "I" entry, so changes made
        /// either way show up in the getter.
        /// </summary>
        public IEnumerable<string> _LibroRegistroBienesInversion
        {
            get { return this.GetValoresPorTipo("I"); }
            set { this.SetValoresPorTipo("I", value); }
        }

        public IEnumerable<string> _IvaDevengadoAdquisicionesIntracomunitariasyImportacionesDeServicios
        {
            get { return this.GetValoresPorTipo("SERVI"); }
            set { this.SetValoresPorTipo("SERVI", value); }
        }

        public IEnumerable<string> _TiposDeIgic
        {
            get { return this.GetValoresPorTipo("IGIC"); }
            set { this.SetValoresPorTipo("IGIC", value); }
        }

        public IEnumerable<string> _TiposDeIvaExcluidos
        {
            get { return this.GetValoresPorTipo("EXCLUI"); }
            set { this.SetValoresPorTipo("EXCLUI", value); }
        }

        public IEnumerable<string> _LibroRegistroDeDeterminadasOperacionesIntracomunitarias
        {
            get { return this.GetValoresPorTipo("DOI"); }
            set { this.SetValoresPorTipo("DOI", value); }
        }

        /// <summary>
        /// Passing ModeloFiscal.Modelo340 to the base ties this configuration to that model; the
        /// class declares no fields, so every group lives only in the base store.
        /// </summary>
        public ConfigModelo340() :base(ModeloFiscal.Modelo340) 
        { 
        }

        public void Add_LibroRegistroBienesInversion(string codigoTipoIva)
        {
            this.AddValorPorTipo("I", codigoTipoIva);
        }

        public void Remove_LibroRegistroBienesInversion(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("I", codigoTipoIva);
        }

        public void Add_IvaDevengadoAdquisicionesIntracomunitariasyImportacionesDeServicios(string codigoTipoIva)
        {
            this.AddValorPorTipo("SERVI", codigoTipoIva);
        }

        public void Remove_IvaDevengadoAdquisicionesIntracomunitariasyImportacionesDeServicios(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("SERVI", codigoTipoIva);
        }

        public void Add_TiposDeIgic(string codigoTipoIva)
        {
            this.AddValorPorTipo("IGIC", codigoTipoIva);
        }

        public void Remove_TiposDeIgic(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("IGIC", codigoTipoIva);
        }

        /// <summary>
        /// Despite the singular name, this edits the same "EXCLUI" group that _TiposDeIvaExcluidos
        /// returns.
        /// </summary>
        public void Add_TipoDeIvaExcluido(string codigoTipoIva)
        {
            this.AddValorPorTipo("EXCLUI", codigoTipoIva);
        }

        public void Remove_TipoDeIvaExcluido(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("EXCLUI", codigoTipoIva);
        }

        public void Add_LibroRegistroDeDeterminadasOperacionesIntracomunitarias(string codigoTipoIva)
        {
            this.AddValorPorTipo("DOI", codigoTipoIva);
        }

        public void Remove_LibroRegistroDeDeterminadasOperacionesIntracomunitarias(string codigoTipoIva)
        {
            this.RemoveValorPorTipo("DOI", codigoTipoIva);
        }
    }
}
