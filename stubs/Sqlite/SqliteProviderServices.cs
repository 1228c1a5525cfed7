// Stand-in for an Entity Framework 6 provider for SQLite, which no package registry here serves in
// a form that loads on these machines. It reaches the database through Mono's own Mono.Data.Sqlite
// (by its invariant name, registered in Mono's machine.config) and handles only the commands this
// project's LINQ queries and SaveChanges produce.
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;

namespace Stubs.Sqlite
{
    public sealed class SqliteProviderServices : DbProviderServices
    {
        public const string ProviderInvariantName = "Mono.Data.Sqlite";

        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            return SqliteProviderManifest.Token;
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            DbCommand command = DbProviderFactories.GetFactory(ProviderInvariantName).CreateCommand();
            new SqliteSqlGenerator(command).Generate(commandTree);
            return CreateCommandDefinition(command);
        }
    }
}
