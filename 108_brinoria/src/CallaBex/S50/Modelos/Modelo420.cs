/*
 * Defines the 420 model on top of ModeloFiscalCanarias by overriding hooks the base class calls.
 * Its box types come from a TiposModelo420 object that is built on first use for _cEmpresa. Before
 * general classification, some VAT accrual records are classed as REBU. Validation adds a warning
 * for REAGyP compensation records whose percentage is not 1, and the editable-object map marks the
 * prorrata boxes. All overrides work on state held by the base class, such as
 * _lstDetalleRegistrosFiscales and _Modelo.
 */
using System.Collections.Generic;
using System.Linq;
using brinoria.contabilidad;
using brinoria.enumerations;
using CallaBex.S50.Modelos.Interficies;
using CallaBex.S50.Modelos.enumerados;
using CallaBex.S50.Modelos.Clases;

namespace CallaBex.S50.Modelos
{
    public class Modelo420 : ModeloFiscalCanarias
    {
        #region Variables

        // Variable plenamente privada ya que únicamente se usarás para crear el objeto
        // de dependencia que está expuesto en forma de propiedad (_TiposModelo420)
        brinoria.interficies.ITiposModelo _oTiposModelo420 = null;

        #endregion

        #region Propiedades
        /// <summary>
        /// Helper que nos permite obtener y configurar los tipos del modelo de forma general
        /// Cada modelo debería tener la construcción en el getter del objeto de su clase de
        /// tipos modelo, pero manteniendo el patrón de objeto.
        /// </summary>
        private brinoria.interficies.ITiposModelo _TiposModelo420
        {
            get
            {
                // The object is built on first read and cached in _oTiposModelo420, and _Load runs
                // once right after construction, so later reads reuse the loaded types.
                if (_oTiposModelo420 == null)
                {
                    _oTiposModelo420 = new Clases.TiposModelo420(_cEmpresa);
                    _oTiposModelo420._Load();
                }
                return _oTiposModelo420;
            }
        }

        #endregion

        #region Constructores

        public Modelo420()
        {
            _ConstructorPrivadoModelo("420", "VAT");
        }

        #endregion

        #region Metodos Protected Override

        protected override List<brinoria.interficies.ITipoModelo> _ConfiguracionModelo()
        {
            return _TiposModelo420._TiposModelo;
        }

        protected override eOperacionFiscal _DescripcionOperacionBefore(IRegistroFiscal toRegistroFiscal)
        {
            // Returns REBU only for IVA_DEV records whose entry operation is 15 or 38. Every other
            // record gets NoDefinida, which leaves its classification open.
            var eOperacion = eOperacionFiscal.NoDefinida;
            if (toRegistroFiscal._TipoRegistro == "IVA_DEV")
            {
                if (toRegistroFiscal._OperacionAsiento == 15 || toRegistroFiscal._OperacionAsiento == 38)
                {
                    return eOperacionFiscal.REBU;
                }
            }
            return eOperacion;
        }

        protected override string _ValidateDataBefore()
        {
            var lcRetorno = base._ValidateDataBefore();
            // Finds REAGyP compensation records whose _PorcenIVA is not exactly 1 and reports them
            // as warnings (Aviso) through _AddIncidencias, not through the returned text.
            var lstRegistrosCompensacinREAGyPsNoPorcentaje100 =
                _lstDetalleRegistrosFiscales.AsEnumerable()
                                            .Where(reg => reg._OperacionFiscal == eOperacionFiscal.CompensacionREAGyP &&
                                                          reg._PorcenIVA != 1)
                                            .ToList();
            _AddIncidencias(lstRegistrosCompensacinREAGyPsNoPorcentaje100, TipoValidacion.Aviso, TipoIncidenciaModelo.CompensacionREAGyPPorcentaje1);

            // The IGIC type count runs only when _Modelo is neither 417 nor 420. Its message is
            // appended to the returned text and its result is stored in MuchosTiposIGIC.
            if (_Modelo != "417" && _Modelo != "420")
            {
                var lcMensaje = string.Empty;
                MuchosTiposIGIC = HayMasSeisTiposIGIC(_lstDetalleRegistrosFiscales, out lcMensaje);
                lcRetorno += lcMensaje;
            }

            return lcRetorno;
        }

        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        protected override Dictionary<string, string> _EditableObjectsModelo()
        {
            var loRetorno = base._EditableObjectsModelo();

            // Marks box100 through box124, 25 boxes, as Prorrata. Dictionary.Add throws if the
            // base map already holds any of these keys, reg_aplicable or clave.
            for (int nCasilla = 100; nCasilla < 125; nCasilla++)
            {
                loRetorno.Add("box" + nCasilla.ToString(), "Prorrata");
            }
            loRetorno.Add("reg_aplicable", "Dropdown_NoEditable");
            loRetorno.Add("clave", "Dropdown_NoEditable");

            VisibilidadCasillasExcesoIGIC(ref loRetorno);
            return loRetorno;
        }
        #endregion
    }
}
