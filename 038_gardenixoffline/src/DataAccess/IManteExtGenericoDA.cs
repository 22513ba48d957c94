/*
 * Declares read-only and deletion-control checks. These take IdTabrel lists, a control table name,
 * key-to-value pairs and a central flag. It also declares delete and existence operations by
 * codigo on SucurArt, SucurAlm, SucurLet and SucurCaja; SucurArt has a delete but no existence
 * check.
 */
using brinoria.interficies;
using System.Collections.Generic;

namespace gardenix.offline.DataAccess
{
    public interface IManteExtGenericoDA : IBaseDA
    {
        bool IsSoloLectura(List<string> toIdTabrel, string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves, bool bEsCentral);

        bool IsControlBorrado(List<string> toIdTabrel, string tcTablaCtrl, Dictionary<string, string> toDiccionarioClaves, bool bEsCentral);

        bool DeleteFromSucurArt(string codigo);

        bool DeleteFromSucurAlm(string codigo);

        bool DeleteFromSucurLet(string codigo);

        bool DeleteFromSucurCaja(string codigo);

        bool ExisteEnSucurAlm(string codigo);

        bool ExisteEnSucurLet(string codigo);

        bool ExisteEnSucurCaja(string codigo);
    }
}
