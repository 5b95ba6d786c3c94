/*
 * Runs SQL text against a MySQL database whose connection string comes from the ConnectionString
 * app setting, opening a new connection for each call and closing it before returning. Database
 * errors come back as plain exceptions that carry only the message.
 */
using System;
using System.Data;
using SqlConnection = MySqlConnector.MySqlConnection;
using SqlCommand = MySqlConnector.MySqlCommand;
using SqlDataAdapter = MySqlConnector.MySqlDataAdapter;
using SqlException = MySqlConnector.MySqlException;

namespace Admin.CounterInfo
{
	public class SQLConn
	{
		private static string GetSqlConnString()
		{ 
			string sqlconnection=System.Configuration.ConfigurationSettings.AppSettings["ConnectionString"];
			return sqlconnection;
		}

		//返回0说明成功，失败时抛出异常。
		public static int ExecuteSql(string strSQL) 
		{ 

			SqlConnection cn;
			SqlCommand command;

			cn = new SqlConnection(GetSqlConnString());
			command = new SqlCommand(strSQL,cn);
			// Only MySqlException is rewrapped. Other exceptions pass through unchanged, and the
			// finally block disposes the command and closes the connection either way.
			try 
			{ 
				cn.Open(); 
				command.ExecuteNonQuery(); 
				return 0; 
			} 
			catch(SqlException ex) 
			{ 
				throw new Exception(ex.Message);
			} 
			finally 
			{ 
				command.Dispose(); 
				cn.Close(); 
			} 
		} 


		//返回DataSet
		public static DataSet ExecuteSqlForDataSet(string strSQL) 
		{ 
			SqlConnection cn;

			cn = new SqlConnection(GetSqlConnString());
			try 
			{ 
				cn.Open(); 
				SqlDataAdapter comm=new SqlDataAdapter(strSQL,cn);
				DataSet ds=new DataSet();
				comm.Fill(ds);
				return ds;
			} 
			catch(SqlException ex) 
			{ 
				throw new Exception(ex.Message);
			} 
			finally 
			{ 
				cn.Close(); 
			} 
		} 

		//返回DataSet,供分页使用
		public static DataSet ExecuteSqlForDataSetPageing(string strSQL,int startindex,int pagesize,string tablename) 
		{ 
			SqlConnection cn;

			cn = new SqlConnection(GetSqlConnString());
			try 
			{ 
				cn.Open(); 
				SqlDataAdapter comm=new SqlDataAdapter(strSQL,cn);
				DataSet ds=new DataSet();
				// Fill skips startindex records and keeps at most pagesize of them, in a table
				// named tablename. For example, startindex 20 and pagesize 10 keep records 20
				// through 29, counting from zero.
				comm.Fill(ds,startindex,pagesize,tablename);
				return ds;
			} 
			catch(SqlException ex) 
			{ 
				throw new Exception(ex.Message);
			} 
			finally 
			{ 
				cn.Close(); 
			} 
		} 
	}


}
