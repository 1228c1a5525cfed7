// Part of the stand-in EF6 provider for SQLite (see SqliteProviderServices): the store types the
// entity classes use.
using System;
using System.Data.Entity.Core;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;

namespace Stubs.Sqlite
{
    public sealed class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        public const string Token = "SQLite";

        /// <summary>
        /// Declares only int, bit, datetime and text, far fewer store types than the
        /// System.Data.SQLite provider declares.
        /// </summary>
        private const string Types =
            "<ProviderManifest Namespace='SQLite' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>" +
            "<Type Name='int' PrimitiveTypeKind='Int32' />" +
            "<Type Name='bit' PrimitiveTypeKind='Boolean' />" +
            "<Type Name='datetime' PrimitiveTypeKind='DateTime'><FacetDescriptions><Precision DefaultValue='3' Constant='true' /></FacetDescriptions></Type>" +
            "<Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions>" +
            "<MaxLength Minimum='1' Maximum='2147483647' DefaultValue='2147483647' Constant='false' />" +
            "<Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' />" +
            "</FacetDescriptions></Type>" +
            "</Types></ProviderManifest>";

        public SqliteProviderManifest()
            : base(XmlReader.Create(new StringReader(Types)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)storeType.EdmType).PrimitiveTypeKind;
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(kind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            PrimitiveTypeKind kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            PrimitiveType storeType = GetStoreTypes().FirstOrDefault(t => t.PrimitiveTypeKind == kind);
            if (storeType == null)
            {
                throw new ProviderIncompatibleException("SQLite stand-in provider: no store type for " + kind);
            }
            return TypeUsage.CreateDefaultTypeUsage(storeType);
        }

        /// <summary>
        /// Throws for every request, where System.Data.SQLite answers the schema-definition and
        /// schema-mapping requests.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType)
        {
            throw new NotSupportedException("SQLite stand-in provider: no store schema information");
        }
    }
}
