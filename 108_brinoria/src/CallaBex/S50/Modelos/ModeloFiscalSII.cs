/*
 * Models the SII fiscal books: it registers eight book types, opens the books form on itself,
 * limits the date filter to the working period and the company's SII start date, and builds one
 * SII XML generator on demand. Of the three constructors, only the parameterless one copies the
 * company's send flags.
 */
using CallaBex.S50.Modelos.Forms;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.ModelosFiscalLibros;
using CallaBex.S50.Modelos.ModelosFiscalLibros.SII;
using System;

namespace CallaBex.S50.Modelos
{
    public class ModeloFiscalSII: ModeloFiscalLibrosBase
    {
        #region Constructores
        /// <summary>
        /// Reads both send flags from the global company settings; the other two constructors leave
        /// them to the base class or to a subclass.
        /// </summary>
        public ModeloFiscalSII() : base()
        {
            _EnviarDatos = _EnviarDatos = brinoria.global.EW_GLOBAL._Empresa._SIIEnvio;
            _EnviarDatosTerritorio2 = _EnviarDatosTerritorio2 = brinoria.global.EW_GLOBAL._Empresa._SIIEnvioTerritorio2;
        }

        public ModeloFiscalSII(bool tlAnual): base(tlAnual)
        {
        }

        public ModeloFiscalSII(ConfiguracionFiltros toConfiguracion) : base(toConfiguracion)
        {
        }
        #endregion
        #region Métodos privados
        /// <summary>
        /// Sets the model code, screen key and display name, then registers the books in this
        /// order, each receiving this model as its owner.
        /// </summary>
        protected override void _InicializarModelos()
        {
            _Modelo = "SII";
            _Pantalla = "SII";
            _Nombre = "Suministro Inmediato de Información (SII)";

            _AddLibro(new LibroEmitidas(this));
            _AddLibro(new LibroRecibidas(this));
            _AddLibro(new LibroDetOperIntracomunitarias(this));
            _AddLibro(new LibroBienesInversion(this));
            _AddLibro(new LibroCobrosRECC(this));
            _AddLibro(new LibroPagosRECC(this));
            _AddLibro(new LibroOperacionesSeguros(this));
            _AddLibro(new LibroCobrosEnMetalico(this));
        }
        #endregion
        #region Métodos públicos
        /// <summary>
        /// Opens the form without waiting and without disposing it; the result is always true.
        /// </summary>
        public bool _Show()
        {
            FormModeloLibros loF = new FormModeloLibros(this);
            loF._Show();
            return true;
        }

        /// <summary>
        /// Shows the form modally and disposes it when it closes; the result is always true,
        /// whatever the user did.
        /// </summary>
        public bool _ShowDialog()
        {
            using (FormModeloLibros loF = new FormModeloLibros(this))
            {
                loF._ShowDialog();
            }
            return true;
        }

        /// <summary>
        /// Turns on the date range and record display filters.
        /// </summary>
        public override void _InicializarConfiguracionFiltros()
        {
            _ConfiguracionFiltros._Fechas = true;
            _ConfiguracionFiltros._MostrarRegistros = true;
        }

        public override void _ConfigurarFiltros()
        {
            // The upper bound starts as today and is capped by the period end below.
            DateTime ldFechaSuperior = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodofin"));
            DateTime ldFechaMax = DateTime.Now.Date;

            DateTime ldFechaInferior = Convert.ToDateTime(brinoria.global.EW_GLOBAL._GetVariable("wd_periodoini"));
            DateTime ldFechaMin = Convert.ToDateTime(brinoria.global.EW_GLOBAL._Empresa._SIIFechaIniEnvio);
            // Raises the lower bound to the company's SII start date when one is set, so earlier
            // dates cannot be chosen.
            if (brinoria.global.EW_GLOBAL._Empresa._SIIFechaIniEnvio != null && ldFechaInferior < ldFechaMin)
            {
                ldFechaInferior = ldFechaMin;
            }



            // With a split fiscal year the cap is skipped and today stays the maximum. Example:
            // for a period from 1 Jan to 31 Dec, a run on 15 Mar gives 15 Mar, and a run on 10 Feb
            // of the next year gives 31 Dec.
            if (!_lEjercicioPartido)
            {
                if ((ldFechaMax > ldFechaSuperior))
                {
                    ldFechaMax = ldFechaSuperior;
                }
            }

            _ConfiguracionFiltros._FechaMin = ldFechaInferior;
            _ConfiguracionFiltros._FechaMax = ldFechaMax;

        }
        #endregion

        #region Métodos protegidos
        protected override void _InstanciarGeneradorXML()
        {
            // Builds the generator on the first call only, so later calls reuse the same instance.
            if (_generadorXml == null)
            {
                _generadorXml = new GenerarXMLSII(this);
            }
        }
        #endregion
    }
}
