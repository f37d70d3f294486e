// Stand-in: a small Entity Framework 4 provider (System.Data.Entity) over Npgsql for PostgreSQL; no such provider
// is served. It writes only the query shapes that this site's LINQ queries and SaveChanges produce.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.Common.CommandTrees;
using System.Data.Metadata.Edm;
using System.IO;
using System.Linq;
using System.Xml;
using Npgsql;

namespace Quinielon.Stubs
{
    // Registered in <system.data><DbProviderFactories> under the invariant name "Npgsql.EF4" (the SSDL's Provider).
    public sealed class NpgsqlEFFactory : DbProviderFactory, IServiceProvider
    {
        public static readonly NpgsqlEFFactory Instance = new NpgsqlEFFactory();

        static NpgsqlEFFactory()
        {
            // Mono's System.Data.Entity lacks its embedded schemas and strings; stubs.dll carries them under the
            // same names. EntityConnection resolves this factory before it loads any metadata.
            var stubs = typeof(NpgsqlEFFactory).Assembly;
            AppDomain.CurrentDomain.ResourceResolve += (sender, args) =>
                args.Name.StartsWith("System.Data.", StringComparison.Ordinal) && stubs.GetManifestResourceInfo(args.Name) != null ? stubs : null;
        }

        public override DbConnection CreateConnection() { return NpgsqlFactory.Instance.CreateConnection(); }
        public override DbCommand CreateCommand() { return NpgsqlFactory.Instance.CreateCommand(); }
        public override DbParameter CreateParameter() { return NpgsqlFactory.Instance.CreateParameter(); }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(DbProviderServices) ? NpgsqlEFServices.Instance : null;
        }
    }

    public sealed class NpgsqlEFServices : DbProviderServices
    {
        public static readonly NpgsqlEFServices Instance = new NpgsqlEFServices();
        static readonly NpgsqlEFManifest Manifest = new NpgsqlEFManifest();

        /// <summary>
        /// The token is always "15", whatever server the connection reaches; SqlClient's provider,
        /// by contrast, reads the server version, and here the one manifest serves every token.
        /// </summary>
        protected override string GetDbProviderManifestToken(DbConnection connection) { return "15"; }
        protected override DbProviderManifest GetDbProviderManifest(string manifestToken) { return Manifest; }

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest manifest, DbCommandTree tree)
        {
            var command = new NpgsqlCommand();
            command.CommandText = new SqlGen(manifest, command).Generate(tree);
            return CreateCommandDefinition(command);
        }
    }

    // The store types that the SSDL uses.
    public sealed class NpgsqlEFManifest : DbXmlEnabledProviderManifest
    {
        /// <summary>
        /// Only five store types are declared, with no functions; GetStoreType throws for any other
        /// EDM kind, such as Decimal, Double or Guid, and GetEdmType fails on any other store type
        /// name.
        /// </summary>
        const string Xml = @"<ProviderManifest Namespace='Npgsql' xmlns='http://schemas.microsoft.com/ado/2006/04/edm/providermanifest'><Types>
  <Type Name='int4' PrimitiveTypeKind='Int32'/>
  <Type Name='int8' PrimitiveTypeKind='Int64'/>
  <Type Name='bool' PrimitiveTypeKind='Boolean'/>
  <Type Name='varchar' PrimitiveTypeKind='String'><FacetDescriptions>
    <MaxLength Minimum='1' Maximum='10485760' DefaultValue='10485760' Constant='false'/>
    <Unicode DefaultValue='true' Constant='true'/><FixedLength DefaultValue='false' Constant='true'/></FacetDescriptions></Type>
  <Type Name='timestamp' PrimitiveTypeKind='DateTime'><FacetDescriptions>
    <Precision Minimum='0' Maximum='6' DefaultValue='6' Constant='false'/></FacetDescriptions></Type>
</Types></ProviderManifest>";

        public NpgsqlEFManifest() : base(XmlReader.Create(new StringReader(Xml))) { }

        /// <summary>
        /// GetInformation yields null for every information type, including the store schema
        /// definition and mapping that full providers supply.
        /// </summary>
        protected override XmlReader GetDbInformation(string informationType) { return null; }

        // string.Contains becomes LIKE '%...%' with this escape; SqlGen writes the ESCAPE clause.
        public override bool SupportsEscapingLikeArgument(out char escapeCharacter) { escapeCharacter = '\\'; return true; }
        public override string EscapeLikeArgument(string argument)
        {
            return argument.Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            var edm = StoreTypeNameToEdmPrimitiveType[storeType.EdmType.Name];
            Facet maxLength;
            if (edm.PrimitiveTypeKind != PrimitiveTypeKind.String) return TypeUsage.CreateDefaultTypeUsage(edm);
            return storeType.Facets.TryGetValue("MaxLength", false, out maxLength) && maxLength.Value is int
                ? TypeUsage.CreateStringTypeUsage(edm, true, false, (int)maxLength.Value) : TypeUsage.CreateStringTypeUsage(edm, true, false);
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var kind = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            var name = kind == PrimitiveTypeKind.Int32 ? "int4" : kind == PrimitiveTypeKind.Int64 ? "int8" : kind == PrimitiveTypeKind.Boolean ? "bool"
                : kind == PrimitiveTypeKind.DateTime ? "timestamp" : kind == PrimitiveTypeKind.String ? "varchar" : null;
            if (name == null) throw new NotSupportedException("NpgsqlEF: no store type for " + kind);
            return TypeUsage.CreateDefaultTypeUsage(StoreTypeNameToStorePrimitiveType[name]);
        }
    }

    // Writes PostgreSQL for EF command trees. Every relational node becomes a sub-SELECT aliased by its binding
    // variable whose columns are the flattened paths of its element type ("id", or "c.id" for a join's row
    // {c: columna, q: quiniela}), so a property chain var.a.b is simply "var"."a.b". Values become parameters.
    sealed class SqlGen
    {
        readonly DbProviderManifest manifest;
        readonly NpgsqlCommand command;
        readonly Dictionary<string, string> renamed = new Dictionary<string, string>();
        int aliases;

        public SqlGen(DbProviderManifest manifest, NpgsqlCommand command) { this.manifest = manifest; this.command = command; }

        public string Generate(DbCommandTree tree)
        {
            foreach (var p in tree.Parameters) command.Parameters.Add(new NpgsqlParameter(p.Key, DBNull.Value));
            var query = tree as DbQueryCommandTree;
            if (query != null) return Rel(query.Query);

            var target = ((DbModificationCommandTree)tree).Target;
            var table = Table(((DbScanExpression)target.Expression).Target) + " AS " + Q(target.VariableName);
            var insert = tree as DbInsertCommandTree;
            if (insert != null)
            {
                var sets = insert.SetClauses.Cast<DbSetClause>().ToList();
                return "INSERT INTO " + table + (sets.Count == 0 ? " DEFAULT VALUES" :
                    " (" + string.Join(", ", sets.Select(s => SetColumn(s.Property))) + ") VALUES (" + string.Join(", ", sets.Select(s => Scalar(s.Value))) + ")")
                    + Returning(insert.Returning);
            }
            var update = tree as DbUpdateCommandTree;
            if (update != null)
            {
                var sets = update.SetClauses.Cast<DbSetClause>().ToList();
                if (sets.Count == 0) // nothing to change: just read back the server-generated values
                    return "SELECT " + (update.Returning == null ? "1" : Flatten(update.Returning)) + " FROM " + table + " WHERE " + Scalar(update.Predicate);
                return "UPDATE " + table + " SET " + string.Join(", ", sets.Select(s => SetColumn(s.Property) + " = " + Scalar(s.Value)))
                    + " WHERE " + Scalar(update.Predicate) + Returning(update.Returning);
            }
            return "DELETE FROM " + table + " WHERE " + Scalar(((DbDeleteCommandTree)tree).Predicate);
        }

        string Returning(DbExpression returning) { return returning == null ? "" : " RETURNING " + Flatten(returning); }
        static string SetColumn(DbExpression property) { return Q(((DbPropertyExpression)property).Property.Name); }

        static string Q(string identifier) { return "\"" + identifier.Replace("\"", "\"\"") + "\""; }

        static string Table(EntitySetBase set)
        {
            MetadataProperty p;
            var table = set.MetadataProperties.TryGetValue("Table", false, out p) && p.Value != null ? (string)p.Value : set.Name;
            return set.MetadataProperties.TryGetValue("Schema", false, out p) && p.Value != null ? Q((string)p.Value) + "." + Q(table) : Q(table);
        }

        // Paths of a type's scalar leaves, depth first (null for a scalar type itself).
        static IEnumerable<string> Paths(EdmType type, string prefix = null)
        {
            if (!(type is RowType || type is EntityType)) return new[] { prefix };
            return ((StructuralType)type).Members.OfType<EdmProperty>().SelectMany(p => Paths(p.TypeUsage.EdmType, Name(prefix, p.Name)));
        }

        // Column name of a path under a prefix: names joined by '.'; a bare scalar is the column "value".
        static string Name(string prefix, string path)
        {
            return prefix == null ? path ?? "value" : path == null ? prefix : prefix + "." + path;
        }

        static EdmType ElementType(DbExpression relation) { return ((CollectionType)relation.ResultType.EdmType).TypeUsage.EdmType; }

        // input AS "alias": a table directly, anything else as a sub-SELECT.
        string From(DbExpression input, string alias)
        {
            var scan = input as DbScanExpression;
            return (scan != null ? Table(scan.Target) : "(" + Rel(input) + ")") + " AS " + Q(alias);
        }

        // Every column of a bound input, optionally nested under a prefix (for join rows).
        static string Columns(EdmType type, string alias, string prefix = null)
        {
            return string.Join(", ", Paths(type).Select(c => Q(alias) + "." + Q(Name(null, c)) + " AS " + Q(Name(prefix, c))));
        }

        string SelectAll(DbExpressionBinding b)
        {
            return "SELECT " + Columns(b.VariableType.EdmType, b.VariableName) + " FROM " + From(b.Expression, b.VariableName);
        }

        string OrderBy(IList<DbSortClause> keys)
        {
            return " ORDER BY " + string.Join(", ", keys.Select(k => Scalar(k.Expression) + (k.Ascending ? " ASC" : " DESC")));
        }

        // A sub-SELECT's ORDER BY does not order the query around it: repeat the keys of a sorted input
        // against the outer alias (the input keeps every column, so the same paths are there).
        string KeepOrder(DbExpressionBinding outer)
        {
            var e = outer.Expression;
            while (e is DbLimitExpression) e = ((DbLimitExpression)e).Argument;
            var sort = e as DbSortExpression;
            if (sort == null) return "";
            renamed[sort.Input.VariableName] = outer.VariableName;
            var sql = OrderBy(sort.SortOrder);
            renamed.Remove(sort.Input.VariableName);
            return sql;
        }

        string Rel(DbExpression e)
        {
            string alias;
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Scan:
                    alias = "t" + (++aliases);
                    return "SELECT " + Columns(ElementType(e), alias) + " FROM " + From(e, alias);
                case DbExpressionKind.Filter:
                    var filter = (DbFilterExpression)e;
                    return SelectAll(filter.Input) + " WHERE " + Scalar(filter.Predicate) + KeepOrder(filter.Input);
                case DbExpressionKind.Project:
                    var project = (DbProjectExpression)e;
                    return "SELECT " + Flatten(project.Projection) + " FROM " + From(project.Input.Expression, project.Input.VariableName) + KeepOrder(project.Input);
                case DbExpressionKind.Sort:
                    var sort = (DbSortExpression)e;
                    return SelectAll(sort.Input) + OrderBy(sort.SortOrder);
                case DbExpressionKind.Limit:
                    var limit = (DbLimitExpression)e;
                    if (limit.Argument.ExpressionKind != DbExpressionKind.Limit) return Rel(limit.Argument) + " LIMIT " + Scalar(limit.Limit);
                    alias = "t" + (++aliases);
                    return "SELECT " + Columns(ElementType(e), alias) + " FROM " + From(limit.Argument, alias) + " LIMIT " + Scalar(limit.Limit);
                case DbExpressionKind.InnerJoin:
                case DbExpressionKind.LeftOuterJoin:
                    var join = (DbJoinExpression)e;
                    return "SELECT " + Columns(join.Left.VariableType.EdmType, join.Left.VariableName, join.Left.VariableName) + ", "
                        + Columns(join.Right.VariableType.EdmType, join.Right.VariableName, join.Right.VariableName)
                        + " FROM " + From(join.Left.Expression, join.Left.VariableName)
                        + (e.ExpressionKind == DbExpressionKind.InnerJoin ? " INNER JOIN " : " LEFT JOIN ") + From(join.Right.Expression, join.Right.VariableName)
                        + " ON " + Scalar(join.JoinCondition);
                case DbExpressionKind.NewInstance: // rows given in place (e.g. the single row EF compares entities against)
                    return string.Join(" UNION ALL ", ((DbNewInstanceExpression)e).Arguments.Select(x => "SELECT " + Flatten(x)));
            }
            throw new NotSupportedException("NpgsqlEF: relational expression " + e.ExpressionKind);
        }

        // A projection as a select list, in the order EF reads it back (by ordinal).
        string Flatten(DbExpression e, string name = null)
        {
            var row = e as DbNewInstanceExpression;
            if (row != null && (row.ResultType.EdmType is RowType || row.ResultType.EdmType is EntityType))
            {
                var props = ((StructuralType)row.ResultType.EdmType).Members.OfType<EdmProperty>().ToList();
                return string.Join(", ", props.Select((p, i) => Flatten(row.Arguments[i], Name(name, p.Name))));
            }
            if (e.ResultType.EdmType is RowType || e.ResultType.EdmType is EntityType)
            {
                // a whole (nested) row of an input: copy its columns
                string alias;
                var path = Reference(e, out alias);
                return string.Join(", ", Paths(e.ResultType.EdmType).Select(c => Q(alias) + "." + Q(Name(path, c)) + " AS " + Q(Name(name, c))));
            }
            return Scalar(e) + " AS " + Q(Name(name, null));
        }

        // var.a.b -> alias "var" (after renames) and path "a.b" (null for the variable itself).
        string Reference(DbExpression e, out string alias)
        {
            var variable = e as DbVariableReferenceExpression;
            if (variable != null)
            {
                alias = renamed.TryGetValue(variable.VariableName, out alias) ? alias : variable.VariableName;
                return null;
            }
            var property = e as DbPropertyExpression;
            if (property == null) throw new NotSupportedException("NpgsqlEF: property of " + e.ExpressionKind);
            var path = Reference(property.Instance, out alias);
            return path == null ? property.Property.Name : path + "." + property.Property.Name;
        }

        static readonly Dictionary<DbExpressionKind, string> Operators = new Dictionary<DbExpressionKind, string> {
            { DbExpressionKind.Equals, " = " }, { DbExpressionKind.NotEquals, " <> " }, { DbExpressionKind.LessThan, " < " },
            { DbExpressionKind.LessThanOrEquals, " <= " }, { DbExpressionKind.GreaterThan, " > " }, { DbExpressionKind.GreaterThanOrEquals, " >= " },
            { DbExpressionKind.And, " AND " }, { DbExpressionKind.Or, " OR " }, { DbExpressionKind.Plus, " + " }, { DbExpressionKind.Minus, " - " } };

        string Scalar(DbExpression e)
        {
            switch (e.ExpressionKind)
            {
                case DbExpressionKind.Constant:
                    var name = "c" + command.Parameters.Count;
                    command.Parameters.Add(new NpgsqlParameter(name, ((DbConstantExpression)e).Value));
                    return "@" + name;
                case DbExpressionKind.ParameterReference: return "@" + ((DbParameterReferenceExpression)e).ParameterName;
                case DbExpressionKind.Null: return "CAST(NULL AS " + StoreTypeName(e.ResultType) + ")";
                case DbExpressionKind.Property:
                case DbExpressionKind.VariableReference:
                    string alias;
                    var path = Reference(e, out alias);
                    return Q(alias) + "." + Q(Name(null, path));
                case DbExpressionKind.Not: return "(NOT " + Scalar(((DbNotExpression)e).Argument) + ")";
                case DbExpressionKind.IsNull: return "(" + Scalar(((DbIsNullExpression)e).Argument) + " IS NULL)";
                case DbExpressionKind.Like:
                    var like = (DbLikeExpression)e;
                    return "(" + Scalar(like.Argument) + " LIKE " + Scalar(like.Pattern) + " ESCAPE " + (like.Escape is DbNullExpression ? "''" : Scalar(like.Escape)) + ")";
                case DbExpressionKind.Case:
                    var c = (DbCaseExpression)e;
                    return "CASE" + string.Concat(c.When.Select((w, i) => " WHEN " + Scalar(w) + " THEN " + Scalar(c.Then[i]))) + " ELSE " + Scalar(c.Else) + " END";
                case DbExpressionKind.Cast: return "CAST(" + Scalar(((DbCastExpression)e).Argument) + " AS " + StoreTypeName(e.ResultType) + ")";
                case DbExpressionKind.Element: return "(" + Rel(((DbElementExpression)e).Argument) + ")";
                case DbExpressionKind.IsEmpty: return "(NOT EXISTS (" + Rel(((DbIsEmptyExpression)e).Argument) + "))";
            }
            string op;
            var binary = e as DbBinaryExpression;
            if (binary != null && Operators.TryGetValue(e.ExpressionKind, out op)) return "(" + Scalar(binary.Left) + op + Scalar(binary.Right) + ")";
            var arithmetic = e as DbArithmeticExpression;
            // Only Plus and Minus are in Operators, so Multiply, Divide, Modulo and UnaryMinus
            // reach the throw below.
            if (arithmetic != null && Operators.TryGetValue(e.ExpressionKind, out op)) return "(" + string.Join(op, arithmetic.Arguments.Select(Scalar)) + ")";
            throw new NotSupportedException("NpgsqlEF: expression " + e.ExpressionKind);
        }

        string StoreTypeName(TypeUsage type) { return manifest.GetStoreType(type).EdmType.Name; }
    }
}
