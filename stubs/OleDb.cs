// 替身：代替 Windows 的 OLE DB 与 Jet 提供程序(Microsoft.Jet.OLEDB.4.0)，这里无法运行它们。
// 只有 Access.cs 调用的成员，SQL 交给 Microsoft.Data.Sqlite 在同一个数据库文件上执行。
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
	/// <summary>
	/// 数据库连接：Data Source 是数据库文件，以读写方式打开，和 Jet 一样不存在时不创建；Provider、密码等键略过
	/// </summary>
	public class OleDbConnection
	{
		internal SqliteConnection conn;

		public OleDbConnection(string connectionString)
		{
			DbConnectionStringBuilder keys = new DbConnectionStringBuilder();
			keys.ConnectionString = connectionString;
			SqliteConnectionStringBuilder file = new SqliteConnectionStringBuilder();
			file.DataSource = Convert.ToString(keys["Data Source"]);
			file.Mode = SqliteOpenMode.ReadWrite;
			conn = new SqliteConnection(file.ToString());
		}

		public ConnectionState State
		{
			get { return conn.State; }
		}

		public void Open()
		{
			conn.Open();
		}

		public void Close()
		{
			conn.Close();
		}
	}

	/// <summary>
	/// 数据库命令
	/// </summary>
	public class OleDbCommand
	{
		private SqliteCommand cmd;

		public OleDbCommand(string cmdText, OleDbConnection connection)
		{
			//Jet 的 DELETE * FROM 在 SQLite 里写作 DELETE FROM
			cmdText = Regex.Replace(cmdText, @"^\s*DELETE\s+\*\s+FROM\b", "DELETE FROM", RegexOptions.IgnoreCase);
			cmd = new SqliteCommand(cmdText, connection.conn);
		}

		public int ExecuteNonQuery()
		{
			return cmd.ExecuteNonQuery();
		}

		public OleDbDataReader ExecuteReader()
		{
			return new OleDbDataReader(cmd.ExecuteReader());
		}
	}

	/// <summary>
	/// 查询结果，逐行读取
	/// </summary>
	public class OleDbDataReader
	{
		private SqliteDataReader reader;

		internal OleDbDataReader(SqliteDataReader reader)
		{
			this.reader = reader;
		}

		public bool Read()
		{
			return reader.Read();
		}

		public void Close()
		{
			reader.Close();
		}

		public object this[string name]
		{
			get { return reader[name]; }
		}
	}
}
