using System;
using System.Data;
using System.Data.OleDb;

namespace DataBase
{
	public class Access
	{

		/// <summary>
		/// Only Data_Connect writes this message; the other methods return a code without storing
		/// any exception text here.
		/// </summary>
		public static string return_str = "";
		public static bool Data_Connect_State = false;
		public static string DataString = "";
		public static OleDbConnection sqlconn = default(OleDbConnection);

		/// <summary>
		/// Success is the only positive code and every failure is negative, so callers can test
		/// "result &lt; RetValue_Success" as Data_id_check does.
		/// </summary>
		public const int RetValue_Success = 1;
		public const int RetValue_Failure = -1000;
		public const int RetValue_DataSource_Error = -1001;
		public const int RetValue_DataIsOpen_Error = -1002;
		public const int RetValue_DataIsClose_Error = -1003;
		public const int RetValue_Data_Error = -1004;

		/// <summary>
		/// 返回数据库错误信息反馈.
		/// </summary>
		/// <returns></returns>
		public static string Check_return()
		{
			return return_str;
		}
		/// <summary>
		/// 返回数据层重版本信息
		/// </summary>
		/// <returns></returns>
		public static string Access_Version()
		{
			return "Name=DataBaseAccess;Version=1.0.4.0;Date=200706142055";
        }

		/// <summary>
		/// 设置access数据库连接字符串
		/// </summary>
		/// <param name="str"></param>
		public static void Data_Set_String(string str)
		{
			// Each call rebuilds the whole string, so an earlier path is discarded. This must run
			// before Data_Connect, which reads DataString when it is called.
			DataString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";
			DataString += str;
			DataString += ";Jet OLEDB:Database Password=YOUR_DB_PASSWORD;";
		}

        /// <summary>
		/// 连接access数据库.
		/// </summary>
		/// <returns></returns>
		public static long Data_Connect()
		{
			//连接数据库
			OleDbConnection tmpadoConn = default(OleDbConnection);
			try
			{
				tmpadoConn = new OleDbConnection(DataString);
				if (tmpadoConn.State == ConnectionState.Closed)
				{
					tmpadoConn.Open();
				}
				// The shared connection is replaced only after Open has succeeded.
				sqlconn = tmpadoConn;
				Data_Connect_State = true;
				return RetValue_Success;
            }
			catch (Exception tmpe)
			{
				// After a failed connect sqlconn is null. The later methods then fail inside their
				// try blocks and return RetValue_Failure, not RetValue_DataIsClose_Error.
				sqlconn = null;
				Data_Connect_State = false;
				return_str = tmpe.Message;
				return RetValue_DataSource_Error;
            }
        }

		/// <summary>
		/// 断开access数据库
		/// </summary>
		/// <returns></returns>
		public static long Data_Close()
		{
			//断开连接
			try
			{
				// sqlconn is kept after closing, so later calls see the Closed state and return
				// RetValue_DataIsClose_Error.
				sqlconn.Close();
				Data_Connect_State = false;
				return RetValue_Success;
            }
			catch
			{
				return RetValue_Failure;
            }
        }

		/// <summary>
		/// 建立数据表.
		/// CREATE TABLE 数据表名称
		/// (列名称1 数据类型1,
		/// 列名称2 数据类型2,
		/// 列名称3 数据类型3,
		/// …　…）
		/// CREATE TABLE Persons
		/// (Id_P varchar(50),
		/// LastName varchar(255),
		/// FirstName varchar(255),
		/// Address varchar(255),
		/// City varchar(255))
		/// </summary>
		public static long Data_Table_CreateTab(string tabName, string tabValue)
		{
			try
			{
				// Every command below needs an open shared connection and returns -1003 otherwise.
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				string sql = "CREATE TABLE ";
				sql += tabName;
				sql += "(";
				sql += tabValue;
				sql += ")";
				OleDbCommand cmd = new OleDbCommand(sql, sqlconn);
				cmd.ExecuteNonQuery();
				return RetValue_Success;

			}
			catch
			{
				return RetValue_Failure;
            }
        }

		/// <summary>
		/// 删除数据表,先判断有无记录，有则返回错误，无则直接删表.
		/// </summary>
		/// <param name="tabName"></param>
		/// <returns></returns>
		public static long Data_Table_DeleteTab(string tabName)
		{
			try
			{
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				//判断有无记录，有则返回错误，无则直接删表
				string sql = "SELECT * FROM ";
				sql += tabName;
				OleDbCommand cmd1 = new OleDbCommand(sql, sqlconn);
				OleDbDataReader data = cmd1.ExecuteReader();
				// The loop never runs past its first row. Any row at all leaves the table in place
				// and returns RetValue_Data_Error.
				while (data.Read())
				{
					data.Close();
					return RetValue_Data_Error;
				}
				// The reader is closed on both paths before the DROP runs on the same connection.
				data.Close();
				//删除
				string sql2 = "DROP TABLE ";
				sql2 += tabName;
				OleDbCommand cmd2 = new OleDbCommand(sql2, sqlconn);
				cmd2.ExecuteNonQuery();
				return RetValue_Success;
            }
			catch
			{
				return RetValue_Failure;
            }
        }
        /// <summary>
		/// 删除Access数据库内部的某张表的所有行数据,表结构保留并且不清楚自动产生的id内容
		/// 删除 net_tongxunlu 的所有数据
		/// DELETE
		/// FROM net_tongxunlu
		/// </summary>
		/// <returns></returns>
		public static long Data_Table_DeleteAll(string tabName)
		{
			try
			{
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				// "DELETE * FROM" is Jet SQL. The table and its definition stay in place.
				string sql = "DELETE * FROM ";
				sql += tabName;
				OleDbCommand cmd = new OleDbCommand(sql, sqlconn);
				cmd.ExecuteNonQuery();
				return RetValue_Success;
			}
			catch
			{
				return RetValue_Failure;
            }
        }

		/// <summary>
		/// DELETE
		/// FROM 表名
		/// WHERE 列名 = 值
		/// 从表中删除符合条件的记录
		/// 从 net_tongxunlu 表中删除 Lname='李四' 的行
		/// DELETE 
		/// FROM net_tongxunlu
		/// WHERE Lname='李四'
		/// 从 net_tongxunlu 表中删除 Id 大于 '10' 的行
		/// DELETE 
		/// FROM net_tongxunlu
		/// WHERE Id >"10"
		/// </summary>
		/// <returns></returns>
		public static long Data_Table_Delete(string tabName, string termString)
		{
			try
			{
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				string sql = "DELETE * FROM ";
				sql += tabName;
				// termString is placed verbatim after WHERE. An empty condition gives invalid SQL,
				// which returns RetValue_Failure.
				sql += " WHERE ";
				sql += termString;
				OleDbCommand cmd = new OleDbCommand(sql, sqlconn);
				cmd.ExecuteNonQuery();
				return RetValue_Success;
			}
			catch
			{
				return RetValue_Failure;
            }
        }

		/// <summary>
		/// 字段是 varchar 类型
		/// insert into 登录(帐号,密码) values('test','test')
		/// 字段是 timestamp 类型
		/// insert into 记录(时间) values('2002-9-3 10:14:50')
		/// 精确到秒
		/// insert into 记录(时间) values('2002-9-3 10:14:55')
		/// 字段是 int 类型
		/// insert into 年龄(年龄数) values(23)
		/// </summary>
		/// <returns></returns>
		public static long Data_Table_Insert(string tabName, string nameString, string valueString)
		{
			try
			{
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				string sql = "INSERT INTO ";
				sql += tabName;
				sql += "(";
				sql += nameString;
				sql += ")";
				// No space is needed before VALUES. For example ("登录", "帐号,密码", "'test','test'")
				// gives "INSERT INTO 登录(帐号,密码)VALUES('test','test')".
				sql += "VALUES(";
				sql += valueString;
				sql += ")";
				OleDbCommand cmd = new OleDbCommand(sql, sqlconn);
				cmd.ExecuteNonQuery();
				return RetValue_Success;
			}
			catch
			{
				return RetValue_Failure;
            }
        }

		/// <summary>
		/// 更新表中的数据
		/// </summary>
		/// <returns></returns>
		public static long Data_Table_Update(string sql)
		{
			try
			{
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				// Any statement text is executed as given, not only UPDATE.
				OleDbCommand cmd = new OleDbCommand(sql, sqlconn);
				cmd.ExecuteNonQuery();
				return RetValue_Success;
			}
			catch
			{
				return RetValue_Failure;
            }
        }

		/// <summary>
		/// 读取HotelDatas表中指定字段第一条记录的值的哈希码.
		/// </summary>
		/// <param name="field"></param>
		/// <returns></returns>
		public static long Data_id_check(string field)
		{
			OleDbDataReader dr = default(OleDbDataReader);
			long num = Data_Search_ACC("select " + field + " from HotelDatas", ref dr);
			// Codes below 1 from the query are passed back unchanged.
			if (num < RetValue_Success)
			{
				return num;
			}
			else
			{
				if (dr.Read())
				{
					// The int hash code of the first row's value is returned widened to long, not
					// the value itself.
					num = dr[field].GetHashCode();
					dr.Close();
					return num;
				}
				//无数据
				dr.Close();
				return RetValue_Failure;
			}
		}

		/// <summary>
		/// 查询access数据
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="res"></param>
		/// <returns></returns>
		public static long Data_Search_ACC(string sql, ref OleDbDataReader res)
		{
			try
			{
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				OleDbCommand cmd = new OleDbCommand(sql, sqlconn);
				// The reader stays open and the caller must close it. On failure res is left
				// unchanged.
				res = cmd.ExecuteReader();
				return RetValue_Success;
            }
			catch
			{
				return RetValue_Failure;
            }
        }

		/// <summary>
		/// 执行传进来的字符串
		/// </summary>
		/// <param name="sqlstr"></param>
		/// <returns></returns>
		public static long DataInsertString(string sqlstr)
		{
			try
			{
				if (sqlconn.State != ConnectionState.Open)
				{
					return RetValue_DataIsClose_Error;
				}
				OleDbCommand cmd = new OleDbCommand(sqlstr, sqlconn);
				cmd.ExecuteNonQuery();
				return RetValue_Success;
			}
			catch
			{
				return RetValue_Failure;
            }
        }

    }
}
