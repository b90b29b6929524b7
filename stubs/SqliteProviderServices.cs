// Stand-in for SQL Server and its EF6 provider, which can't be had here: an EF6 provider that hands
// this program's queries and saves to a SQLite database through Mono.Data.Sqlite.
namespace SqliteProvider
{
    using System;
    using System.Data.Common;
    using System.Data.Entity.Core.Common;
    using System.Data.Entity.Core.Common.CommandTrees;
    using System.Data.Entity.Core.Metadata.Edm;
    using System.IO;
    using System.Linq;
    using System.Xml;
    using Mono.Data.Sqlite;

    public class SqliteProviderServices : DbProviderServices
    {
        public static readonly SqliteProviderServices Instance = new SqliteProviderServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            var command = new SqliteCommand();
            command.CommandText = new SqlWriter(command).Write(commandTree);
            return CreateCommandDefinition(command);
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // The token is fixed whatever the connection, whereas SQL Server's EF provider derives
            // it from the connected server's version.
            return "3";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new SqliteProviderManifest();
        }
    }

    public class SqliteProviderManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// Declares only an int and a text store type, far fewer than SQL Server's provider
        /// manifest offers.
        /// </summary>
        private const string Manifest = "<ProviderManifest Namespace='Sqlite' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>"
            + "<Type Name='int' PrimitiveTypeKind='Int32' /><Type Name='text' PrimitiveTypeKind='String'><FacetDescriptions>"
            + "<MaxLength DefaultValue='2147483647' Constant='true' />"
            + "<Unicode DefaultValue='true' Constant='true' /><FixedLength DefaultValue='false' Constant='true' /></FacetDescriptions></Type></Types></ProviderManifest>";

        public SqliteProviderManifest() : base(XmlReader.Create(new StringReader(Manifest)))
        {
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(((PrimitiveType)storeType.EdmType).GetEdmPrimitiveType());
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            // Any primitive kind other than Int32 or String finds no store type, so First throws
            // InvalidOperationException, unlike SQL Server's manifest, which maps every EDM
            // primitive.
            return TypeUsage.CreateDefaultTypeUsage(GetStoreTypes().First(t => t.PrimitiveTypeKind == ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind));
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // Every information request throws here, whereas SQL Server's manifest returns its
            // store schema definition and mapping readers.
            throw new NotSupportedException(informationType);
        }
    }

    public class SqlWriter
    {
        private readonly SqliteCommand command;
        private string target;

        public SqlWriter(SqliteCommand command)
        {
            this.command = command;
        }

        public string Write(DbCommandTree tree)
        {
            foreach (var parameter in tree.Parameters)
            {
                command.Parameters.Add(new SqliteParameter(parameter.Key));
            }
            var query = tree as DbQueryCommandTree;
            if (query != null)
            {
                return Sql(query.Query);
            }
            var modification = (DbModificationCommandTree)tree;
            target = modification.Target.VariableName;
            var table = Quote(((DbScanExpression)modification.Target.Expression).Target.Name);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                return "INSERT INTO " + table + " (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property)))
                    + ") VALUES (" + string.Join(", ", insert.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Value)))
                    + "); SELECT " + Sql(insert.Returning) + " FROM " + table + " WHERE changes() > 0 AND rowid = last_insert_rowid()";
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                return "UPDATE " + table + " SET " + string.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property) + " = " + Sql(c.Value)))
                    + " WHERE " + Sql(update.Predicate);
            }
            return "DELETE FROM " + table + " WHERE " + Sql(((DbDeleteCommandTree)tree).Predicate);
        }

        private static string Quote(string name)
        {
            return "\"" + name + "\"";
        }

        private string From(DbExpressionBinding input)
        {
            return " FROM (" + Sql(input.Expression) + ") AS " + Quote(input.VariableName);
        }

        /// <summary>
        /// Only the expression kinds tested below become SQL and any other throws
        /// NotSupportedException, a small part of what SQL Server's provider translates.
        /// </summary>
        private string Sql(DbExpression e)
        {
            var binary = e as DbBinaryExpression;
            if (binary != null)
            {
                var op = e.ExpressionKind == DbExpressionKind.Equals ? "=" : e.ExpressionKind.ToString().ToUpperInvariant();
                return "(" + Sql(binary.Left) + " " + op + " " + Sql(binary.Right) + ")";
            }
            var property = e as DbPropertyExpression;
            if (property != null)
            {
                var variable = ((DbVariableReferenceExpression)property.Instance).VariableName;
                return (variable == target ? "" : Quote(variable) + ".") + Quote(property.Property.Name);
            }
            var constant = e as DbConstantExpression;
            if (constant != null)
            {
                var name = "c" + command.Parameters.Count;
                command.Parameters.Add(new SqliteParameter(name, constant.Value));
                return "@" + name;
            }
            var row = e as DbNewInstanceExpression;
            if (row != null)
            {
                var columns = ((RowType)row.ResultType.EdmType).Properties;
                return string.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + Quote(columns[i].Name)));
            }
            var scan = e as DbScanExpression;
            if (scan != null)
            {
                return "SELECT * FROM " + Quote(scan.Target.Name);
            }
            var filter = e as DbFilterExpression;
            if (filter != null)
            {
                return "SELECT *" + From(filter.Input) + " WHERE " + Sql(filter.Predicate);
            }
            var limit = e as DbLimitExpression;
            if (limit != null)
            {
                return "SELECT * FROM (" + Sql(limit.Argument) + ") LIMIT " + Sql(limit.Limit);
            }
            var project = e as DbProjectExpression;
            if (project != null)
            {
                return "SELECT " + Sql(project.Projection) + From(project.Input);
            }
            var parameter = e as DbParameterReferenceExpression;
            if (parameter != null)
            {
                return "@" + parameter.ParameterName;
            }
            if (e is DbIsNullExpression)
            {
                return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
            }
            if (e is DbNullExpression)
            {
                return "NULL";
            }
            throw new NotSupportedException(e.ExpressionKind.ToString());
        }
    }
}
