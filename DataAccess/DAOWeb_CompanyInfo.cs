// Companies of the enterprise directory (table companyInfo) and their products (table productInfo), each with a logo in Web_Pubattach.
using System;
using System.Data;
using DataBase;
using DataCommon;

namespace DataAccess
{
	public partial class DAOWeb_CompanyInfo
	{
		private const string CompanyColumns = "account, pwd, property, companyName, EnglishName, regTime, regSheng, regAddress, regMoney, bossName, principal, " +
			"employeeNum, tecNum, address, postcode, tel, fax, companyUrl, iso, gaoxin, other, `desc`, linkMan, linkTel, email, sequence, isOK, isMarket, " +
			"product, project, brand, client, IsOEM, FRCode";

		private static object[] CompanyArgs(DTOWeb_CompanyInfo dto)
		{
			return new object[] { "@ID", dto.ID, "@account", dto.account, "@pwd", dto.pwd, "@property", dto.property, "@companyName", dto.CompanyName,
				"@EnglishName", dto.EnglishName, "@regTime", dto.regTime == DateTime.MinValue ? (object)null : dto.regTime,
				"@regSheng", dto.regSheng, "@regAddress", dto.regAddress, "@regMoney", dto.regMoney, "@bossName", dto.bossName,
				"@principal", dto.principal, "@employeeNum", dto.employeeNum, "@tecNum", dto.tecNum, "@address", dto.address,
				"@postcode", dto.postcode, "@tel", dto.tel, "@fax", dto.fax, "@companyUrl", dto.companyUrl, "@iso", dto.iso,
				"@gaoxin", dto.gaoxin, "@other", dto.other, "@desc", dto.desc, "@linkMan", dto.linkMan, "@linkTel", dto.linkTel,
				"@email", dto.email, "@sequence", dto.sequence, "@isOK", dto.isOK, "@isMarket", dto.isMarket, "@product", dto.Product,
				"@project", dto.Project, "@brand", dto.Brand, "@client", dto.Client, "@IsOEM", dto.IsOEM, "@FRCode", dto.FRCode };
		}

		private static string Params(string columns)
		{
			string[] cols = columns.Split(',');
			for (int i = 0; i < cols.Length; i++)
				cols[i] = "@" + cols[i].Trim().Trim('`');
			return String.Join(", ", cols);
		}

		private static string Sets(string columns, string except)
		{
			System.Collections.ArrayList sets = new System.Collections.ArrayList();
			foreach (string c in columns.Split(','))
				if (c.Trim() != except)
					sets.Add(c.Trim() + " = @" + c.Trim().Trim('`'));
			return String.Join(", ", (string[])sets.ToArray(typeof(string)));
		}

		/// <summary>Adds a company, waiting for review (isAudit 0); returns the new id.</summary>
		public int InsertCompany(DTOWeb_CompanyInfo dto)
		{
			return DBHelper.ExecuteInsert("insert into companyInfo (" + CompanyColumns + ", isAudit) values (" + Params(CompanyColumns) + ", '0')", CompanyArgs(dto));
		}

		/// <summary>Saves a company's profile except its password; returns the rows matched.</summary>
		public int UpdateCompanyNoPwd(DTOWeb_CompanyInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update companyInfo set " + Sets(CompanyColumns, "pwd") + " where id = @ID", CompanyArgs(dto));
		}

		public int UpdateCompanyPwd(string pwd, int id)
		{
			return DBHelper.ExecuteNonQuery("update companyInfo set pwd = @pwd where id = @id", "@pwd", pwd, "@id", id);
		}

		/// <summary>Sets the review state of a company ("1" approved, "2" rejected).</summary>
		public int UpdateCompanyInfoAudit(DTOWeb_CompanyInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update companyInfo set isAudit = @audit where id = @id", "@audit", dto.isAudit, "@id", dto.ID);
		}

		public int UpdateCompanyInfoSequence(DTOWeb_CompanyInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update companyInfo set sequence = @seq where id = @id", "@seq", dto.sequence, "@id", dto.ID);
		}

		/// <summary>Deletes a company with its products and their logos.</summary>
		public int DeleteCompanyInfoByID(string id)
		{
			int companyId = Convert.ToInt32(id);
			DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLENAME = 'productInfo' and TABLEID in (select id from productInfo where companyID = @id)", "@id", companyId);
			DBHelper.ExecuteNonQuery("delete from productInfo where companyID = @id", "@id", companyId);
			DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLENAME = 'companyInfo' and TABLEID = @id", "@id", companyId);
			return DBHelper.ExecuteNonQuery("delete from companyInfo where id = @id", "@id", companyId);
		}

		/// <summary>One company (table 0) and its logo (table 1, from Web_Pubattach).</summary>
		public DataSet GetCompanyByID(string id)
		{
			DataSet ds = DBHelper.ExecuteDataSet("select * from companyInfo where id = @id", "@id", Convert.ToInt32(id));
			DataTable logo = DBHelper.ExecuteDataTable("select pubattachID, FILENAME, FILEPATH from Web_Pubattach where TABLENAME = 'companyInfo' and TABLEID = @id order by pubattachID desc", "@id", Convert.ToInt32(id));
			DataTable copy = logo.Copy();
			copy.TableName = "Table1";
			ds.Tables.Add(copy);
			return ds;
		}

		/// <summary>Page pageIndex (from 1) of the companies in a review state ("0" waiting, "1" approved, "2" rejected), by sort number; the total comes back by ref.</summary>
		public DataSet GetCompanyByID(string isAudit, int pageSize, int pageIndex, ref int count)
		{
			return DalPage.Query("select *", "from companyInfo where ifnull(isAudit, '0') = @audit", "order by sequence, id desc", new object[] { "@audit", isAudit }, pageSize, pageIndex, ref count);
		}

		private const string ProductColumns = "companyID, productName, model, type, typecode, `desc`, Brand, Price, Address";

		private static object[] ProductArgs(DTOWeb_ProductInfo dto)
		{
			return new object[] { "@ID", dto.ID, "@companyID", dto.companyID, "@productName", dto.productName, "@model", dto.model, "@type", dto.type,
				"@typecode", dto.typeCode, "@desc", dto.desc, "@Brand", dto.Brand, "@Price", dto.Price, "@Address", dto.Address };
		}

		/// <summary>Adds a product, waiting for review (isAudit 0); returns the new id.</summary>
		public int InsertProduct(DTOWeb_ProductInfo dto)
		{
			return DBHelper.ExecuteInsert("insert into productInfo (" + ProductColumns + ", isAudit, isCheck) values (" + Params(ProductColumns) + ", '0', '0')", ProductArgs(dto));
		}

		/// <summary>Saves a product (its company stays); returns the rows matched.</summary>
		public int UpdateProduct(DTOWeb_ProductInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update productInfo set " + Sets(ProductColumns, "companyID") + " where id = @ID", ProductArgs(dto));
		}

		/// <summary>Sets the review state of a product ("1" approved, "2" rejected).</summary>
		public int UpdateProductInfoAudit(DTOWeb_ProductInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update productInfo set isAudit = @audit where id = @id", "@audit", dto.isAudit, "@id", dto.ID);
		}

		/// <summary>Marks a product recommended ("1") or not ("0").</summary>
		public int UpdateProductInfoCheck(DTOWeb_ProductInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update productInfo set isCheck = @check where id = @id", "@check", dto.isCheck, "@id", dto.ID);
		}

		public int UpdateProductInfoSequence(DTOWeb_ProductInfo dto)
		{
			return DBHelper.ExecuteNonQuery("update productInfo set Seq = @seq where id = @id", "@seq", dto.Seq, "@id", dto.ID);
		}

		/// <summary>Deletes a product and its logo.</summary>
		public int DeleteProductInfoByID(string id)
		{
			int productId = Convert.ToInt32(id);
			DBHelper.ExecuteNonQuery("delete from Web_Pubattach where TABLENAME = 'productInfo' and TABLEID = @id", "@id", productId);
			return DBHelper.ExecuteNonQuery("delete from productInfo where id = @id", "@id", productId);
		}

		/// <summary>One product (table 0) and its logo (table 1, from Web_Pubattach).</summary>
		public DataSet GetProductByID(string id)
		{
			DataSet ds = DBHelper.ExecuteDataSet("select * from productInfo where id = @id", "@id", Convert.ToInt32(id));
			DataTable logo = DBHelper.ExecuteDataTable("select pubattachID, FILENAME, FILEPATH from Web_Pubattach where TABLENAME = 'productInfo' and TABLEID = @id order by pubattachID desc", "@id", Convert.ToInt32(id));
			DataTable copy = logo.Copy();
			copy.TableName = "Table1";
			ds.Tables.Add(copy);
			return ds;
		}

		/// <summary>The products of a company, by sort number.</summary>
		public DataSet GetProductByCompanyID(string companyId)
		{
			return DBHelper.ExecuteDataSet("select * from productInfo where companyID = @id order by Seq, id desc", "@id", Convert.ToInt32(companyId));
		}

		/// <summary>Page pageIndex (from 1) of all products in a review state, with their company's name; the total comes back by out.</summary>
		public DataSet GetAllProduct(string isAudit, int pageSize, int pageIndex, out int count)
		{
			count = 0;
			return DalPage.Query("select p.*, c.companyName", "from productInfo p left join companyInfo c on c.id = p.companyID where ifnull(p.isAudit, '0') = @audit",
				"order by p.Seq, p.id desc", new object[] { "@audit", isAudit }, pageSize, pageIndex, ref count);
		}

		/// <summary>The product types (code, name): tb_Code rows of type CP.</summary>
		public DataSet GetProductType()
		{
			return DBHelper.ExecuteDataSet("select code, name from tb_Code where type = 'CP' order by sequence, id");
		}
	}
}
