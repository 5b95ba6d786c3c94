// The DataBase namespace of DataAccess: commands, transactions and a helper over MySqlConnector (MariaDB).
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using MySqlConnector;

namespace DataBase
{
	/// <summary>
	/// SQLCommandExecutive's constructor maps StoredProcedure to CommandType.StoredProcedure and
	/// any other value to CommandType.Text.
	/// </summary>
	public enum SQLCommandType
	{
		Text,
		StoredProcedure
	}

	/// <summary>One SQL command that may run alone or inside a transaction.</summary>
	public interface ISQLCommandExecutive
	{
		/// <summary>
		/// Returns the same command so calls can be chained. SQLCommandExecutive binds a null value
		/// as DBNull.Value.
		/// </summary>
		ISQLCommandExecutive AddParameter(string name, object value);
		bool Execute();
		/// <summary>
		/// Exposes the underlying command so SQLTransactionExecutive can attach its shared
		/// connection and transaction before running it.
		/// </summary>
		MySqlCommand Command { get; }
	}

	/// <summary>Commands collected and run in one transaction.</summary>
	public interface ISQLTransactionExecutive
	{
		void AddCommand(ISQLCommandExecutive command);
		bool Execute();
	}

	public class DataBaseFactory
	{
		/// <summary>
		/// A single shared factory; DBHelper.Command creates its commands through it.
		/// </summary>
		public static readonly DataBaseFactory Instance = new DataBaseFactory();

		public ISQLCommandExecutive GetSQLExecutiveInstance(string sql, SQLCommandType type)
		{
			return new SQLCommandExecutive(sql, type);
		}

		public ISQLTransactionExecutive GetSQLTransactionExecutive()
		{
			return new SQLTransactionExecutive();
		}
	}

	internal class SQLCommandExecutive : ISQLCommandExecutive
	{
		/// <summary>
		/// Built without a connection; one is attached only while Execute or a transaction runs it.
		/// </summary>
		private MySqlCommand _command;

		public SQLCommandExecutive(string sql, SQLCommandType type)
		{
			_command = new MySqlCommand(sql);
			_command.CommandType = type == SQLCommandType.StoredProcedure ? CommandType.StoredProcedure : CommandType.Text;
		}

		public MySqlCommand Command
		{
			get { return _command; }
		}

		public ISQLCommandExecutive AddParameter(string name, object value)
		{
			_command.Parameters.AddWithValue(name, value ?? DBNull.Value);
			return this;
		}

		/// <summary>
		/// Opens a new connection for this one call, then clears Connection afterwards so the
		/// command no longer points at the disposed connection. It returns true on success; a
		/// database error propagates as an exception instead of a false result.
		/// </summary>
		public bool Execute()
		{
			using (MySqlConnection conn = DBHelper.OpenConnection())
			{
				_command.Connection = conn;
				_command.ExecuteNonQuery();
				_command.Connection = null;
			}
			return true;
		}
	}

	internal class SQLTransactionExecutive : ISQLTransactionExecutive
	{
		private ArrayList _commands = new ArrayList();

		public void AddCommand(ISQLCommandExecutive command)
		{
			_commands.Add(command);
		}

		/// <summary>
		/// Every collected command runs in list order on one connection under one transaction. Any
		/// exception rolls back all of them and returns false, so callers must check the result
		/// rather than catch.
		/// </summary>
		public bool Execute()
		{
			using (MySqlConnection conn = DBHelper.OpenConnection())
			{
				MySqlTransaction tran = conn.BeginTransaction();
				try
				{
					foreach (ISQLCommandExecutive item in _commands)
					{
						item.Command.Connection = conn;
						item.Command.Transaction = tran;
						item.Command.ExecuteNonQuery();
					}
					tran.Commit();
					return true;
				}
				catch (Exception)
				{
					tran.Rollback();
					return false;
				}
			}
		}
	}

	/// <summary>Runs SQL against the database named by appSettings["ConnectionString"].</summary>
	public class DBHelper
	{
		/// <summary>
		/// Loaded lazily from appSettings on first read. If the setting is missing it stays null,
		/// and the next read tries the configuration again.
		/// </summary>
		private static string _connectionString;

		public static string ConnectionString
		{
			get
			{
				if (_connectionString == null)
					_connectionString = ConfigurationManager.AppSettings["ConnectionString"];
				return _connectionString;
			}
			set { _connectionString = value; }
		}

		public static MySqlConnection OpenConnection()
		{
			MySqlConnection conn = new MySqlConnection(ConnectionString);
			conn.Open();
			return conn;
		}

		private static MySqlCommand Prepare(MySqlConnection conn, string sql, object[] nameValues)
		{
			MySqlCommand cmd = new MySqlCommand(sql, conn);
			// Parameters come in name/value pairs, and an odd trailing element is skipped. For
			// example, ["@a", 1, "@b"] binds only @a. A null value is bound as DBNull.Value.
			for (int i = 0; nameValues != null && i + 1 < nameValues.Length; i += 2)
				cmd.Parameters.AddWithValue((string)nameValues[i], nameValues[i + 1] ?? DBNull.Value);
			return cmd;
		}

		/// <summary>Runs a query; parameters are given as name, value, name, value ...</summary>
		public static DataSet ExecuteDataSet(string sql, params object[] nameValues)
		{
			DataSet ds = new DataSet();
			using (MySqlConnection conn = OpenConnection())
			{
				// The adapter fills the DataSet while the connection is still open inside the
				// using block, and the connection is closed when the block ends.
				MySqlDataAdapter adapter = new MySqlDataAdapter(Prepare(conn, sql, nameValues));
				adapter.Fill(ds);
			}
			return ds;
		}

		public static DataTable ExecuteDataTable(string sql, params object[] nameValues)
		{
			DataSet ds = ExecuteDataSet(sql, nameValues);
			// Returns the first result table, or an empty DataTable when the query produced none,
			// so callers never get null.
			return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
		}

		public static int ExecuteNonQuery(string sql, params object[] nameValues)
		{
			using (MySqlConnection conn = OpenConnection())
			{
				return Prepare(conn, sql, nameValues).ExecuteNonQuery();
			}
		}

		/// <summary>Runs an insert and returns the new auto-increment id.</summary>
		public static int ExecuteInsert(string sql, params object[] nameValues)
		{
			using (MySqlConnection conn = OpenConnection())
			{
				MySqlCommand cmd = Prepare(conn, sql, nameValues);
				cmd.ExecuteNonQuery();
				// LastInsertedId is a long; the cast to int holds only while ids stay within int
				// range.
				return (int)cmd.LastInsertedId;
			}
		}

		public static object ExecuteScalar(string sql, params object[] nameValues)
		{
			using (MySqlConnection conn = OpenConnection())
			{
				object o = Prepare(conn, sql, nameValues).ExecuteScalar();
				// Maps DBNull to null, so a SQL NULL and a query with no rows both reach the
				// caller as null.
				return o == DBNull.Value ? null : o;
			}
		}

		/// <summary>
		/// Builds a command that has not been executed. The caller either runs it alone through
		/// Execute or passes it to a transaction's AddCommand.
		/// </summary>
		public static ISQLCommandExecutive Command(string sql, params object[] nameValues)
		{
			ISQLCommandExecutive cmd = DataBaseFactory.Instance.GetSQLExecutiveInstance(sql, SQLCommandType.Text);
			for (int i = 0; nameValues != null && i + 1 < nameValues.Length; i += 2)
				cmd.AddParameter((string)nameValues[i], nameValues[i + 1]);
			return cmd;
		}
	}
}
