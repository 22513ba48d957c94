/*
 * Runs eight configuration checks recommended for users coming from ContaPlus and returns one
 * result per check, in a fixed order. Each check reads either a global variable through
 * EW_GLOBAL._GetVariable or a setting of the current company. It reports Correcto when the setting
 * is on and Warning otherwise. Every result gets the same category and name as those passed to the
 * base constructor; only the description and outcome differ, and nothing else on the result is
 * set.
 */
using brinoria.DiagnosticoAutomatico;
using brinoria.DiagnosticoAutomatico.Diagnosticos;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace brinoria.ewbase.Diagnostico
{
    public class RecomenContaPlus : PruebaDiagnostica
    {
        /// <summary>
        /// Each check runs while the list is built, so all eight are evaluated top to bottom on
        /// every call.
        /// </summary>
        public override IEnumerable<IResultadoPruebaDiagnostica> Ejecutar()
        {
            return new List<IResultadoPruebaDiagnostica>
            { 
                ListasPreviasActivadasMantenimientos(),
                ListasPreviasActivadasDocumentos(),
                UtilizarFechaAsientoAnterior(),
                PropuestaAutomaticaImpuesosEnAsientos(),
                CodigoAnaliticoCompleto(),
                PermitirAnaliticaEnTodasCuentas(),
                CopiarNumeroAsientoEnReferencia(),
                MarcadoAutomáticoAsientos()
            };
        }

        public RecomenContaPlus() : base(TipoCategoriaPruebaDiagnostica.Configuracion, "Recomendación para usuarios origen ContaPlus ", "Se realizan comprobaciones para verificar las recomendaciones de configuración ContaPlus.")
        {
        }

        private IResultadoPruebaDiagnostica ListasPreviasActivadasMantenimientos()
        {
            // Convert.ToBoolean accepts a bool or the text "true"/"false" in any letter case. A
            // null value gives false, and any other text throws FormatException.
            bool lbListasPrevM = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("WL_LISTASPREVM", false));
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que trabaje con listas previas en mantenimientos."
            };

            // A false setting is not an error; it only lowers the result to Warning.
            if (lbListasPrevM == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
        private IResultadoPruebaDiagnostica ListasPreviasActivadasDocumentos()
        {
            // Same pattern as the maintenance check, applied to the variable for document lists.
            bool lbListasPrevD = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("WL_LISTASPREVD", false));
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que trabaje con listas previas en documentos."
            };

            if (lbListasPrevD == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
        private IResultadoPruebaDiagnostica UtilizarFechaAsientoAnterior()
        {
            // Uses the same conversion rules, for the variable that controls reusing the previous
            // entry's date.
            bool lbFechaAsi = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("WL_F_ASI", false));
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que se utilice fecha de asiento anterior."
            };

            if (lbFechaAsi == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
        private IResultadoPruebaDiagnostica PropuestaAutomaticaImpuesosEnAsientos()
        {
            // Read from the current company object rather than a global variable, so no conversion
            // is involved.
            bool lbCuadreIvaRetencionAutomatico = brinoria.@global.EW_GLOBAL._Empresa._CuadreIvaRetencionAutomatico;
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que está marcada la propuesta automática de impuestos en asientos."
            };

            if (lbCuadreIvaRetencionAutomatico == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
        private IResultadoPruebaDiagnostica CodigoAnaliticoCompleto()
        {
            // Only the value 0 counts as full-code imputation; any other value gives Warning.
            bool lbCodigoCompleto = brinoria.@global.EW_GLOBAL._Empresa._ImputarPor == 0;
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que la imputación analítica es por código completo."
            };

            if (lbCodigoCompleto == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
        private IResultadoPruebaDiagnostica PermitirAnaliticaEnTodasCuentas()
        {
            // Unlike the other variable reads, this call passes only the variable name to
            // _GetVariable, with no second argument.
            bool lbPermitirAnalitica = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_todacuen"));
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que permita analítica en todas las cuentas."
            };

            if (lbPermitirAnalitica == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
        private IResultadoPruebaDiagnostica CopiarNumeroAsientoEnReferencia()
        {
            // Same conversion rules, for the variable that copies the entry number into the
            // reference field.
            bool lbIncluir = Convert.ToBoolean(brinoria.@global.EW_GLOBAL._GetVariable("wl_numasiref", false));
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que se copie número de asiento en el campo referencia."
            };

            if (lbIncluir == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
        private IResultadoPruebaDiagnostica MarcadoAutomáticoAsientos()
        {
            // Another company-level flag: automatic entry-type assignment for exchange-rate
            // differences.
            bool lbMarcadoAutomDife = brinoria.@global.EW_GLOBAL._Empresa._AutoMarcadoDiferenciasCambio;
            IResultadoPruebaDiagnostica loValResult = new DiagnosticoAutomatico.ResultadoPruebaDiagnostica()
            {
                Categoria = TipoCategoriaPruebaDiagnostica.Configuracion,
                Nombre = "Recomendación para usuarios origen ContaPlus ",
                Descripcion = "Comprueba que tenga la asignación automática de tipo de asientos para las diferencias de cambio."
            };

            if (lbMarcadoAutomDife == true)
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Correcto;
            }
            else
            {
                loValResult.Resultado = TipoResultadoPruebaDiagnostica.Warning;
            }

            return loValResult;
        }
    }
}
