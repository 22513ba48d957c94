/*
 * Internal contract that inherits ISXPLoginDA and adds admin and login checks, day-count criteria
 * and variable management.
 */
using brinoria.interficies;
using System;

namespace CallaBex.S50.TalteTix.DataAccess
{
    internal interface ISXPOnboardingNcaDA : ISXPLoginDA
    {
        bool AlgunaEmpresaConectadaSXP();

        bool TieneDefinidoAdministradorSXP();

        int ValorDiasAdminSXP();

        bool CumpleCriterioVariableDiasAdminSXP();

        bool CumpleCriterioVariableDiasLoginSXP();

        string ObtenerUsuarioLoginSXP();

        void DeleteLoginSxpVariable();

        void ResetearSxpAdmin();

        /// <summary>
        /// Reports success as a bool and returns codigo, nombre and email through out parameters.
        /// </summary>
        bool GetAdmin(out string codigo, out string nombre, out string email);

        void UpdateLoginSxpVariable();

        void CreateLoginSxpVariable();

        Boolean EsGrupoDemo();
    }
}
