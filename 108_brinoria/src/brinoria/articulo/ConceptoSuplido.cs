/*
 * Maintains supply concepts in table SUPLIDOS of COMUNES through a data-access object that can be
 * injected, exposing the CUENTA column as _Cuenta. Deleting is refused while the concept is
 * assigned to articles. A static helper builds a list of three-character account prefixes from
 * global account variables.
 */
using System;
using System.Collections.Generic;

using ewglobal = brinoria.@global.EW_GLOBAL;
using brinoria.articulo.DataAccess.Interfaz;
using brinoria.articulo.DataAccess.Clases;
using brinoria.articulo.Forms;
using brinoria.ewbase;

namespace brinoria.articulo
{
    public class ConceptoSuplido : ewMante
    {
        private IConceptoSuplidoDA _conceptoSuplidoDA;

        public string _Cuenta { get { return Convert.ToString(_Campo("CUENTA")); } set { _Campo("CUENTA", value); } }

        public ConceptoSuplido()
            : this(null, new ConceptoSuplidoDA())
        { }

        public ConceptoSuplido(string tcCodigo)
            : this(tcCodigo, new ConceptoSuplidoDA())
        { }

        public ConceptoSuplido(IConceptoSuplidoDA conceptoSuplidoDA)
            : this(null, conceptoSuplidoDA)
        { }

        /// <summary>
        /// Every constructor ends here. A null data-access object is replaced by a new
        /// ConceptoSuplidoDA for this class's own checks, while the base receives the argument as
        /// passed. Properties are set before the code, so the code is assigned against a configured
        /// table and key; a null or empty code is not assigned.
        /// </summary>
        public ConceptoSuplido(string tcCodigo, IConceptoSuplidoDA conceptoSuplidoDA) : base(false, conceptoSuplidoDA)
        {
            _conceptoSuplidoDA = conceptoSuplidoDA ?? new ConceptoSuplidoDA();

            _CargaPropiedades();
            
            if (!string.IsNullOrEmpty(tcCodigo))
                _Codigo = tcCodigo;
        }


        /// <summary>
        /// Returns nine prefixes, each the first three characters of a global account variable,
        /// with the shown values such as 430 given as defaults. A configured value shorter than
        /// three characters makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static List<string> _GetCuentasNoPermitidas()
        {
            List<string> oListaCtasNoPermitidas = new List<string>();

            String cCuentaCliente = Convert.ToString(ewglobal._GetVariable("wc_cliente", "430"));
            oListaCtasNoPermitidas.Add(cCuentaCliente.Substring(0, 3));
            String cCuentaDeudor = Convert.ToString(ewglobal._GetVariable("wc_deudor", "440"));
            oListaCtasNoPermitidas.Add(cCuentaDeudor.Substring(0, 3));
            String cCuentaProveed = Convert.ToString(ewglobal._GetVariable("wc_proveed", "400"));
            oListaCtasNoPermitidas.Add(cCuentaProveed.Substring(0, 3));
            String cCuentaAcreed = Convert.ToString(ewglobal._GetVariable("wc_acreed", "410"));
            oListaCtasNoPermitidas.Add(cCuentaAcreed.Substring(0, 3));

            String cCuentASop = Convert.ToString(ewglobal._GetVariable("wc_ivasop", "472"));
            oListaCtasNoPermitidas.Add(cCuentASop.Substring(0, 3));
            String cCuentARep = Convert.ToString(ewglobal._GetVariable("wc_ivarep", "477"));
            oListaCtasNoPermitidas.Add(cCuentARep.Substring(0, 3));

            String cCuentARetSop = Convert.ToString(ewglobal._GetVariable("wc_retsopor", "473"));
            oListaCtasNoPermitidas.Add(cCuentARetSop.Substring(0, 3));
            String cCuentARetRep = Convert.ToString(ewglobal._GetVariable("wc_retreper", "475"));
            oListaCtasNoPermitidas.Add(cCuentARetRep.Substring(0, 3));

            String cCuentAEfRePag = Convert.ToString(ewglobal._GetVariable("wc_remupenpag", "465"));
            oListaCtasNoPermitidas.Add(cCuentAEfRePag.Substring(0, 3));

            return oListaCtasNoPermitidas;
        }

        public override bool _Delete()
        {
            // The assignment check runs before the base delete, so a concept used by any article
            // is not removed, and _Error_Message says why.
            if (_conceptoSuplidoDA.EstaAsignadoAArticulos(_Codigo))
            {
                _Error_Message = "Este concepto de suplido está asignado a artículos. No se puede borrar el concepto.";
                return false;
            }
            else
                return base._Delete();
        }

        /// <summary>
        /// Ties the maintenance to table SUPLIDOS in COMUNES, keyed by CODIGO, and to the form type
        /// frmConceptosSuplidos.
        /// </summary>
        private void _CargaPropiedades()
        {
            _lTodos = true;
            _Clave = "CODIGO";
            _DataBase = "COMUNES";
            _Tabla = "SUPLIDOS";
            _TituloMantenimiento = "Mantenimiento de conceptos de suplidos";
            _TituloCabecera = "Conceptos de suplidos";
            _TituloMenu = "Conceptos de suplidos";
            _FormManteBaseType = typeof(frmConceptosSuplidos);
            _Pantalla = "SUPLIDOS";
        }
    }
}
