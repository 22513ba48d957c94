/*
 * Grid checks for duplicate analytic plan entries, plus plan import by code.
 */
namespace brinoria.interficies
{
    public interface IGridPlanesAnaliticos
    {
        bool _Existen_Duplicados_Secundarias();
        bool _Existen_Duplicados_Nivel1_Nivel2_Vacio(string tcNivel1, string tcPlan);
        bool ImportarPlanAnalitico(string tcPlan);
    }
}
