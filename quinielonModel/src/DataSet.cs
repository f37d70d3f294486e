using System;
using System.Configuration;
using System.Data;
using System.Data.Common;

/// <summary>
/// DataSet con las dos funciones de la base de datos que leen la quiniela activa.
/// </summary>
public partial class DataSet : global::System.Data.DataSet
{
    public partial class GET_QUINIELA_ACTIVA_USUARIODataTable : TypedTableBase<GET_QUINIELA_ACTIVA_USUARIORow>
    {
        /// <summary>
        /// Fill matches result columns to these by name, so declaring them first fixes their types
        /// and order.
        /// </summary>
        public GET_QUINIELA_ACTIVA_USUARIODataTable()
        {
            this.TableName = "GET_QUINIELA_ACTIVA_USUARIO";
            this.Columns.Add("fecha", typeof(DateTime));
            this.Columns.Add("jornada", typeof(int));
            this.Columns.Add("n_partido", typeof(int));
            this.Columns.Add("e_local", typeof(string));
            this.Columns.Add("e_visitante", typeof(string));
            this.Columns.Add("resultado", typeof(string));
        }

        public int Count
        {
            get { return this.Rows.Count; }
        }

        /// <summary>
        /// Together with NewRowFromBuilder, this makes NewRow and Fill produce
        /// GET_QUINIELA_ACTIVA_USUARIORow objects, so callers can cast any row of this table to it.
        /// </summary>
        protected override Type GetRowType()
        {
            return typeof(GET_QUINIELA_ACTIVA_USUARIORow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new GET_QUINIELA_ACTIVA_USUARIORow(builder);
        }
    }

    public partial class GET_QUINIELA_ACTIVA_USUARIORow : DataRow
    {
        internal GET_QUINIELA_ACTIVA_USUARIORow(DataRowBuilder rb) : base(rb)
        {
        }

        /// <summary>
        /// The non-text columns are cast directly, so reading one that holds DBNull throws
        /// InvalidCastException.
        /// </summary>
        public DateTime fecha { get { return (DateTime)this["fecha"]; } }
        public int jornada { get { return (int)this["jornada"]; } }
        public int n_partido { get { return (int)this["n_partido"]; } }
        public string e_local { get { return Cadena("e_local"); } }
        public string e_visitante { get { return Cadena("e_visitante"); } }
        public string resultado { get { return Cadena("resultado"); } }

        // Las columnas de texto vacias en la base de datos se leen como null
        protected string Cadena(string columna)
        {
            return this.IsNull(columna) ? null : (string)this[columna];
        }
    }

    public partial class GET_QUINIELA_ACTIVA_TODOSDataTable : TypedTableBase<GET_QUINIELA_ACTIVA_TODOSRow>
    {
        public GET_QUINIELA_ACTIVA_TODOSDataTable()
        {
            this.TableName = "GET_QUINIELA_ACTIVA_TODOS";
            foreach (string columna in new string[] { "fecha", "jornada", "n_partido", "e_local", "e_visitante", "resultado",
                "JOSE", "LUIS", "FELIPE", "JESUS", "ANTONIO", "NIETO", "CHINO", "DAVID" })
            {
                // The same list gives each column's type: fecha is DateTime, jornada and n_partido
                // are int, and every other name, such as JOSE, is string.
                this.Columns.Add(columna, columna == "fecha" ? typeof(DateTime) : columna == "jornada" || columna == "n_partido" ? typeof(int) : typeof(string));
            }
        }

        public int Count
        {
            get { return this.Rows.Count; }
        }

        protected override Type GetRowType()
        {
            return typeof(GET_QUINIELA_ACTIVA_TODOSRow);
        }

        protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
        {
            return new GET_QUINIELA_ACTIVA_TODOSRow(builder);
        }
    }

    public partial class GET_QUINIELA_ACTIVA_TODOSRow : GET_QUINIELA_ACTIVA_USUARIORow
    {
        /// <summary>
        /// Inheriting the USUARIO row gives this row fecha, jornada, n_partido, e_local,
        /// e_visitante, resultado and Cadena without declaring them again.
        /// </summary>
        internal GET_QUINIELA_ACTIVA_TODOSRow(DataRowBuilder rb) : base(rb)
        {
        }

        /// <summary>
        /// Each of these reads through the inherited Cadena, so a NULL entry comes back as null.
        /// </summary>
        public string JOSE { get { return Cadena("JOSE"); } }
        public string LUIS { get { return Cadena("LUIS"); } }
        public string FELIPE { get { return Cadena("FELIPE"); } }
        public string JESUS { get { return Cadena("JESUS"); } }
        public string ANTONIO { get { return Cadena("ANTONIO"); } }
        public string NIETO { get { return Cadena("NIETO"); } }
        public string CHINO { get { return Cadena("CHINO"); } }
        public string DAVID { get { return Cadena("DAVID"); } }
    }
}

namespace DataSetTableAdapters
{
    /// <summary>
    /// Lee las filas de una funcion de la base de datos con la cadena de conexion de las TableAdapters.
    /// </summary>
    public abstract class TableAdapterBase : System.ComponentModel.Component
    {
        /// <summary>
        /// Builds a command from the configuration entry quinielonConnectionString and its
        /// provider, binds the values in order, and lets a data adapter fill the given table. That
        /// entry must exist in the configuration.
        /// </summary>
        protected void Rellenar(DataTable tabla, string sql, params object[] valores)
        {
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["quinielonConnectionString"];
            DbProviderFactory factory = DbProviderFactories.GetFactory(settings.ProviderName);
            using (DbConnection connection = factory.CreateConnection())
            using (DbCommand command = connection.CreateCommand())
            {
                connection.ConnectionString = settings.ConnectionString;
                command.CommandText = sql;
                // Values are named by position: Rellenar(t, sql, "42") adds one parameter p0 with
                // value "42", which the USUARIO query refers to as @p0.
                for (int i = 0; i < valores.Length; i++)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = "p" + i;
                    parameter.Value = valores[i];
                    command.Parameters.Add(parameter);
                }
                DbDataAdapter adapter = factory.CreateDataAdapter();
                adapter.SelectCommand = command;
                // Fill opens the closed connection itself and closes it afterwards; the using
                // blocks then dispose the command and the connection.
                adapter.Fill(tabla);
            }
        }
    }

    public partial class GET_QUINIELA_ACTIVA_USUARIOTableAdapter : TableAdapterBase
    {
        public virtual DataSet.GET_QUINIELA_ACTIVA_USUARIODataTable GetData(string id_fb)
        {
            DataSet.GET_QUINIELA_ACTIVA_USUARIODataTable dataTable = new DataSet.GET_QUINIELA_ACTIVA_USUARIODataTable();
            // The Facebook id is bound as parameter p0, not joined into the SQL text.
            Rellenar(dataTable, "SELECT * FROM \"GET_QUINIELA_ACTIVA_USUARIO\"(@p0)", id_fb);
            return dataTable;
        }
    }

    public partial class GET_QUINIELA_ACTIVA_TODOSTableAdapter : TableAdapterBase
    {
        public virtual DataSet.GET_QUINIELA_ACTIVA_TODOSDataTable GetData()
        {
            DataSet.GET_QUINIELA_ACTIVA_TODOSDataTable dataTable = new DataSet.GET_QUINIELA_ACTIVA_TODOSDataTable();
            // No values are passed, so Rellenar binds no parameters.
            Rellenar(dataTable, "SELECT * FROM \"GET_QUINIELA_ACTIVA_TODOS\"()");
            return dataTable;
        }
    }
}
