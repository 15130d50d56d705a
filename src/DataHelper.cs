/*
 * Backs up a database on the local SQL Server through SQL-DMO into a given file, creating the
 * file's folder first if it is missing. It reports a true or false result and writes console
 * messages only when Prompt is set.
 */
using System;
using System.IO;
using SQLDMO;

namespace DataBase
{
	/// <summary>
	/// 数据库备份、还原处理类
	/// </summary>
	public class DataHelper
	{
		#region 备份SQL Server数据库
		/// <summary>
		/// 备份SQL Server数据库
		/// </summary>
		/// <param name="BackupFileFullName">备份文件的完整名称</param>
		/// <param name="BackupDataBaseName">数据库名称</param>
		/// <param name="Prompt">是否提示</param>
		/// <returns>操作是否成功</returns>
		public bool BackupSqlDataBase(string BackupFileFullName, string BackupDataBaseName, bool Prompt)
		{
			bool RetVal = false;
			
			try
			{
				string BackupDirectoryName = System.IO.Path.GetDirectoryName(BackupFileFullName);				
				
				//验证备份文件目录									
				DirectoryInfo objDir = new DirectoryInfo(BackupDirectoryName);
				if(!objDir.Exists)
				{
					//创建备份文件目录
					try
					{
						objDir.Create();
					}
					catch 
					{
						// Returning here bypasses the outer catch, so a failed folder creation
						// prints no message even when Prompt is true.
						return RetVal;
					}
				}
				
				//以信任连接连到本机服务器，备份数据库后断开
				SQLServer objServer = new SQLServer();
				objServer.Connect("(local)");
				Backup objBackup = new Backup();
				objBackup.Database = BackupDataBaseName;
				objBackup.Files = BackupFileFullName;
				objBackup.SQLBackup(objServer);
				objServer.DisConnect();
				// RetVal is set only after the backup and disconnect both finish, so an exception
				// from either leaves it false.
				RetVal = true;
				if(Prompt)
				{
					Console.WriteLine("数据库备份成功：" + BackupFileFullName);
				}
			}
			catch(Exception ex)
			{
				if(Prompt)
				{
					Console.WriteLine("数据库备份失败：" + ex.Message);
				}
			}
			return RetVal;
		}
		#endregion

	}
}
