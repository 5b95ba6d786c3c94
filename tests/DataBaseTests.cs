// Tests of the DataBase helpers that every DAO runs through.
using System;
using DataBase;
using NUnit.Framework;

namespace Tests
{
	[TestFixture]
	public class DataBaseTests
	{
		[Test]
		public void TransactionRollsBackWhenOneCommandFails()
		{
			// Creating the table only when it is absent and then emptying it means the count below
			// starts from zero, whatever an earlier run left behind.
			DBHelper.ExecuteNonQuery("create table if not exists t_tran_probe (id int primary key)");
			DBHelper.ExecuteNonQuery("delete from t_tran_probe");
			ISQLTransactionExecutive tran = DataBaseFactory.Instance.GetSQLTransactionExecutive();
			// Both commands insert id 1, so the second one breaks the primary key. Execute answers
			// false, and the count of 0 shows the first insert was rolled back as well.
			tran.AddCommand(DBHelper.Command("insert into t_tran_probe values (@id)", "@id", 1));
			tran.AddCommand(DBHelper.Command("insert into t_tran_probe values (@id)", "@id", 1));
			Assert.IsFalse(tran.Execute());
			Assert.AreEqual(0L, Convert.ToInt64(DBHelper.ExecuteScalar("select count(*) from t_tran_probe")));
			DBHelper.ExecuteNonQuery("drop table t_tran_probe");
		}
	}
}
