// 替身：代替 SQL Server 的 COM 库 SQLDMO，这里既没有 SQL Server 也没有 COM。
// 只有 DataHelper 调用的成员：连接时记下服务器名，备份时把备份的内容(数据库、服务器、时间)写进备份文件。
using System;
using System.IO;

namespace SQLDMO
{
	/// <summary>
	/// SQL Server 服务器
	/// </summary>
	public class SQLServer
	{
		internal string Name = null;

		/// <summary>
		/// 以信任连接连到指定名称的服务器
		/// </summary>
		public void Connect(string ServerName)
		{
			Name = ServerName;
		}

		/// <summary>
		/// 断开服务器
		/// </summary>
		public void DisConnect()
		{
			Name = null;
		}
	}

	/// <summary>
	/// 数据库备份
	/// </summary>
	public class Backup
	{
		public string Database = "";
		public string Files = "";

		/// <summary>
		/// 在已连接的服务器上把 Database 备份到 Files
		/// </summary>
		public void SQLBackup(SQLServer ServerObject)
		{
			if (ServerObject.Name == null)
			{
				throw new InvalidOperationException("服务器未连接");
			}
			File.WriteAllText(Files, "Database=" + Database + ";Server=" + ServerObject.Name + ";Time=" + DateTime.Now.ToString("s") + "\n");
		}
	}
}
