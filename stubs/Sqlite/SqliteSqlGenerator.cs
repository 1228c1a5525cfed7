// Part of the stand-in EF6 provider for SQLite (see SqliteProviderServices): turns the command
// trees of this project's queries and saves into SQLite SQL. Every value reaches the SQL as a
// parameter of the command.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;

namespace Stubs.Sqlite
{
    internal sealed class SqliteSqlGenerator
    {
        private readonly DbCommand command;

        // In INSERT, UPDATE and DELETE the target table's columns are named without an alias.
        private string targetVariable;

        public SqliteSqlGenerator(DbCommand command)
        {
            this.command = command;
        }

        public void Generate(DbCommandTree tree)
        {
            foreach (KeyValuePair<string, TypeUsage> parameter in tree.Parameters)
            {
                DbParameter dbParameter = command.CreateParameter();
                dbParameter.ParameterName = parameter.Key;
                command.Parameters.Add(dbParameter);
            }

            if (tree is DbQueryCommandTree)
            {
                command.CommandText = Sql(((DbQueryCommandTree)tree).Query);
            }
            else if (tree is DbInsertCommandTree)
            {
                DbInsertCommandTree insert = (DbInsertCommandTree)tree;
                targetVariable = insert.Target.VariableName;
                List<DbSetClause> clauses = insert.SetClauses.Cast<DbSetClause>().ToList();
                command.CommandText = String.Format("INSERT INTO {0} ({1}) VALUES ({2})", Table(insert.Target),
                    String.Join(", ", clauses.Select(c => Sql(c.Property))), String.Join(", ", clauses.Select(c => Sql(c.Value))));
                if (insert.Returning != null)
                {
                    // The row just inserted, with the values the database made for it.
                    command.CommandText += String.Format("; SELECT {0} FROM {1} WHERE rowid = last_insert_rowid()",
                        Columns((DbNewInstanceExpression)insert.Returning), Table(insert.Target));
                }
            }
            else if (tree is DbUpdateCommandTree)
            {
                DbUpdateCommandTree update = (DbUpdateCommandTree)tree;
                targetVariable = update.Target.VariableName;
                command.CommandText = String.Format("UPDATE {0} SET {1} WHERE {2}", Table(update.Target),
                    String.Join(", ", update.SetClauses.Cast<DbSetClause>().Select(c => Sql(c.Property) + " = " + Sql(c.Value))),
                    Sql(update.Predicate));
            }
            else if (tree is DbDeleteCommandTree)
            {
                DbDeleteCommandTree delete = (DbDeleteCommandTree)tree;
                targetVariable = delete.Target.VariableName;
                command.CommandText = String.Format("DELETE FROM {0} WHERE {1}", Table(delete.Target), Sql(delete.Predicate));
            }
            else
            {
                throw new NotSupportedException("SQLite stand-in provider: " + tree.GetType().Name);
            }
        }

        private string Sql(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Filter:
                    DbFilterExpression filter = (DbFilterExpression)e;
                    return String.Format("SELECT * FROM {0} WHERE {1}", From(filter.Input.Expression, filter.Input.VariableName), Sql(filter.Predicate));
                case DbExpressionKind.Project:
                    DbProjectExpression project = (DbProjectExpression)e;
                    return String.Format("SELECT {0} FROM {1}", Columns((DbNewInstanceExpression)project.Projection),
                        From(project.Input.Expression, project.Input.VariableName));
                case DbExpressionKind.Limit:
                    DbLimitExpression limit = (DbLimitExpression)e;
                    return String.Format("SELECT * FROM ({0}) LIMIT {1}", Sql(limit.Argument), Sql(limit.Limit));
                case DbExpressionKind.GroupBy:
                    return GroupBy((DbGroupByExpression)e);
                case DbExpressionKind.NewInstance:
                    // The one-row table that a scalar query (Any) is selected from.
                    return "SELECT " + Sql(((DbNewInstanceExpression)e).Arguments.Single()) + " AS \"X\"";
                case DbExpressionKind.Property:
                    DbPropertyExpression property = (DbPropertyExpression)e;
                    string variable = ((DbVariableReferenceExpression)property.Instance).VariableName;
                    return (variable == targetVariable ? "" : Quote(variable) + ".") + Quote(property.Property.Name);
                case DbExpressionKind.Constant:
                    return Parameter(((DbConstantExpression)e).Value);
                case DbExpressionKind.ParameterReference:
                    return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null:
                    return "NULL";
                case DbExpressionKind.Equals:
                case DbExpressionKind.NotEquals:
                case DbExpressionKind.LessThan:
                case DbExpressionKind.LessThanOrEquals:
                case DbExpressionKind.GreaterThan:
                case DbExpressionKind.GreaterThanOrEquals:
                    return Binary((DbBinaryExpression)e, Operators[e.ExpressionKind]);
                case DbExpressionKind.And:
                    return Binary((DbBinaryExpression)e, "AND");
                case DbExpressionKind.Or:
                    return Binary((DbBinaryExpression)e, "OR");
                case DbExpressionKind.Not:
                    return "(NOT " + Sql(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull:
                    return "(" + Sql(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.IsEmpty:
                    return "(NOT EXISTS (" + Sql(((DbIsEmptyExpression)e).Argument) + "))";
                case DbExpressionKind.Cast:
                    return String.Format("CAST({0} AS {1})", Sql(((DbCastExpression)e).Argument), Affinity(e.ResultType));
                case DbExpressionKind.Case:
                    DbCaseExpression caseExpression = (DbCaseExpression)e;
                    return "CASE" + String.Concat(caseExpression.When.Select((w, i) => " WHEN " + Sql(w) + " THEN " + Sql(caseExpression.Then[i])))
                        + " ELSE " + Sql(caseExpression.Else) + " END";
                default:
                    // Any kind outside this switch throws, joins, sorts and LIKE among them, all
                    // of which the System.Data.SQLite provider turns into SQL.
                    throw new NotSupportedException("SQLite stand-in provider: " + e.ExpressionKind);
            }
        }

        private static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string>
        {
            { DbExpressionKind.Equals, "=" },
            { DbExpressionKind.NotEquals, "<>" },
            { DbExpressionKind.LessThan, "<" },
            { DbExpressionKind.LessThanOrEquals, "<=" },
            { DbExpressionKind.GreaterThan, ">" },
            { DbExpressionKind.GreaterThanOrEquals, ">=" },
        };

        private string Binary(DbBinaryExpression e, string op)
        {
            return String.Format("({0} {1} {2})", Sql(e.Left), op, Sql(e.Right));
        }

        /// <summary>Aggregates over the whole input (Max), with no grouping keys.</summary>
        private string GroupBy(DbGroupByExpression e)
        {
            if (e.Keys.Count > 0)
            {
                // Grouping keys throw here, where the System.Data.SQLite provider writes a GROUP
                // BY clause.
                throw new NotSupportedException("SQLite stand-in provider: grouping keys");
            }
            RowType row = (RowType)((CollectionType)e.ResultType.EdmType).TypeUsage.EdmType;
            IEnumerable<string> aggregates = e.Aggregates.Select((a, i) => String.Format("{0}({1}) AS {2}",
                ((DbFunctionAggregate)a).Function.Name.ToUpperInvariant(), Sql(a.Arguments.Single()), Quote(row.Properties[i].Name)));
            return String.Format("SELECT {0} FROM {1}", String.Join(", ", aggregates), From(e.Input.Expression, e.Input.GroupVariableName));
        }

        private string Columns(DbNewInstanceExpression row)
        {
            RowType type = (RowType)row.ResultType.EdmType;
            return String.Join(", ", row.Arguments.Select((a, i) => Sql(a) + " AS " + Quote(type.Properties[i].Name)));
        }

        private string From(DbExpression input, string variable)
        {
            string source = input is DbScanExpression ? Table((DbScanExpression)input) : "(" + Sql(input) + ")";
            return source + " AS " + Quote(variable);
        }

        private static string Table(DbExpressionBinding target)
        {
            return Table((DbScanExpression)target.Expression);
        }

        private static string Table(DbScanExpression scan)
        {
            return Quote(scan.Target.Table ?? scan.Target.Name);
        }

        private static string Affinity(TypeUsage type)
        {
            switch (((PrimitiveType)type.EdmType).PrimitiveTypeKind)
            {
                case PrimitiveTypeKind.String:
                    return "TEXT";
                case PrimitiveTypeKind.Int32:
                case PrimitiveTypeKind.Boolean:
                    return "INTEGER";
                default:
                    // Casts to any other type, such as a date or a double, throw here; the
                    // System.Data.SQLite provider writes those casts too.
                    throw new NotSupportedException("SQLite stand-in provider: cast to " + type.EdmType.Name);
            }
        }

        private string Parameter(object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = "@v" + command.Parameters.Count;
            parameter.Value = value;
            command.Parameters.Add(parameter);
            return parameter.ParameterName;
        }

        private static string Quote(string name)
        {
            return "\"" + name.Replace("\"", "\"\"") + "\"";
        }
    }
}
