/*
 * Builds a Sage Network CompanySync export record for a company. It resolves ISageNetworkSincroDA
 * from the shared DependencyInjector, loads the company's sync data by its code with automatic
 * sync set to disabled, and copies each field one-to-one into a new CompanySync.
 */
using brinoria.@global.DependencyInjection;
using brinoria.empresa;
using CallaBex.S50.SageNetwork.DataAccess;
using WelreVo.NetStandard20.Models;
using Sage.DorneNo.Connector.OnPremise.SyncEntities.Implementations.Export;
using CallaBex.S50.SageNetwork.Negocio;

namespace sage._50.Core.CallaBex.S50.SageNetwork.Negocio.Clases
{
    public class SageNetworEmpresaSincroBU
    {
        public SageNetworEmpresaSincroBU()
        {
        }

        public void SincronizarEmpresa(Empresa oEmpresa)
        {
            // The data-access object is resolved on every call, so ISageNetworkSincroDA must
            // already be registered before this runs.
            var sincroCompany = DependencyInjector.Instance.Retrieve<ISageNetworkSincroDA>().GetEmpresa(oEmpresa._Codigo, SincroAutomatica.Desactivada);

            // OnMatchAction is cast to MatchAction, which relies on the stored numbers matching
            // that enum's values; all other fields copy straight across.
            var exportCompany = new CompanySync
            {
                OnMatchAction = (MatchAction)sincroCompany.OnMatchAction,
                ErpKey = sincroCompany.ErpKey,
                CompanyName = sincroCompany.CompanyName,
                CompanyType = sincroCompany.CompanyType,
                IsActive = sincroCompany.IsActive,
                NetworkId = sincroCompany.NetworkId,
                ParentCompanyErpKey = sincroCompany.ParentCompanyErpKey,
                ParentCompanyNetworkId = sincroCompany.ParentCompanyNetworkId,
                DefaultCurrencyCode = sincroCompany.DefaultCurrencyCode,
                PrimaryContactErpKey = sincroCompany.PrimaryContactErpKey,
                PrimaryContactNetworkId = sincroCompany.PrimaryContactNetworkId,
                Address1 = sincroCompany.Address1,
                City = sincroCompany.City,
                StateRegion = sincroCompany.StateRegion,
                PostalCode = sincroCompany.PostalCode,
                Country = sincroCompany.Country,
                PhoneNumber = sincroCompany.PhoneNumber,
                FaxNumber = sincroCompany.FaxNumber,
                Created = sincroCompany.Created,
                Modified = sincroCompany.Modified,
                TaxId = sincroCompany.TaxId,
                EmailAddress = sincroCompany.EmailAddress,
                ExternalReference = sincroCompany.ExternalReference
            };
        }
    }
}
