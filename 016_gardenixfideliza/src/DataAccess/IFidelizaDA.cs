/*
 * Contract for the loyalty setup data access that FidelizaDA implements: option-code lookup and
 * activation, hiding old entries, and cleanup.
 */
namespace gardenix.fideliza.DataAccess
{
    public interface IFidelizaDA
    {
        int GetPointsCode();
        string GetValue(string lcEmpresa, int lnCodigo);
        bool Insert(string lcEmpresa, int lnCodigo);
        bool Update(string lcEmpresa, int lnCodigo);
        bool HideOpcFlagOld(int lnCodigo);
        bool HideOpcOldGestionPuntos(int lnCodigo);
        bool DeleteLinesWithoutGift();
        bool UpdateFactorsNonRevisedPoint();
    }
}
