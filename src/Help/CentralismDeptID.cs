namespace Admin.Help
{
	/// <summary>
	/// CentralismDeptID 的摘要说明。
	/// </summary>
	public class CentralismDeptID
	{
        /// <summary>
        /// 区分民事科的Key
        /// </summary>
        public const string QFMSK = "180";

	}
}
