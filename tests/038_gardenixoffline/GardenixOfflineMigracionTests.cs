using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Data.SqlClient;
using gardenix.offline.DataAccess.Model;
using gardenix.offline.DataAccess.Repository;
using Xunit;

namespace Tests.GardenixOffline
{
    /// <summary>
    /// The head-office migration's MULTCONF row (AsistenteOffMigracionBU.EjecutarMigracionDeCentral:
    /// a configuration with VARIABLES rows and no MULTCONF row gets one by Insert, filled, then
    /// Update) through the offline MULTCONF repository over an Entity Framework context of that
    /// entity alone (the model's mapping files are not in the tree; SQL Server is absent, so
    /// nothing is saved).
    /// </summary>
    public class GardenixOfflineMigracionTests
    {
        private class Contexto : DbContext
        {
            static Contexto() { Database.SetInitializer<Contexto>(null); }
            public Contexto(DbCompiledModel toModelo) : base(new SqlConnection(), toModelo, true) { }
        }

        [Fact]
        public void LaConfiguracionCreadaEnLaMigracion_SeInserta()
        {
            var loModelo = new DbModelBuilder();
            loModelo.Entity<multconf>().HasKey(m => m.IDCONF);
            using (var loContexto = new Contexto(loModelo.Build(new DbProviderInfo("System.Data.SqlClient", "2008")).Compile()))
            {
                var loRepositorio = (IMultconfRepository)System.Activator.CreateInstance(typeof(gardenix.offline.offline).Assembly
                    .GetType("gardenix.offline.DataAccess.Repository.MultconfRepository", true), loContexto);
                var loMultconf = new multconf { IDCONF = 3 };

                loRepositorio.Insert(loMultconf);
                loMultconf.CODIGO = "03";
                loMultconf.HORA_ENV = "09:00";
                loRepositorio.Update(loMultconf);

                Assert.Equal(EntityState.Added, loContexto.Entry(loMultconf).State);
            }
        }
    }
}
