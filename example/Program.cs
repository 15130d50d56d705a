/*
 * Runs the data layer end to end and prints each status it returns. Main creates an empty database
 * file, connects, creates and fills a Persons table, lists it, updates and deletes a row, lists it
 * again and closes, then backs up HotelDB. Data_Set_String must run before Data_Connect, and the
 * table calls need the open connection. List runs a search that fills a shared reader.
 */
using System;
using System.Data.OleDb;
using System.IO;
using DataBase;

namespace DataBase.Example
{
	/// <summary>
	/// 数据层的用法示例
	/// </summary>
	public class Program
	{
		/// <summary>
		/// 列出 Persons 表的所有行
		/// </summary>
		private static void List()
		{
			// The search fills this reader through the ref argument.
			OleDbDataReader dr = null;
			Console.WriteLine("Data_Search_ACC: " + Access.Data_Search_ACC("SELECT * FROM Persons", ref dr));
			while (dr.Read())
			{
				Console.WriteLine("  " + dr["Id_P"] + " " + dr["LastName"] + " " + dr["City"]);
			}
			dr.Close();
		}

		public static void Main()
		{
			//在临时文件夹里建一个空的数据库文件
			string file = Path.Combine(Path.GetTempPath(), "example.mdb");
			// The file must exist before connecting, because opening it does not create it.
			File.WriteAllBytes(file, new byte[0]);
			Access.Data_Set_String(file);
			Console.WriteLine("Data_Connect: " + Access.Data_Connect());
			Console.WriteLine("Data_Table_CreateTab: " + Access.Data_Table_CreateTab("Persons", "Id_P int, LastName varchar(255), City varchar(255)"));
			// The values text is SQL, so each string carries its own quotes.
			Console.WriteLine("Data_Table_Insert: " + Access.Data_Table_Insert("Persons", "Id_P,LastName,City", "1,'张三','北京'"));
			Console.WriteLine("Data_Table_Insert: " + Access.Data_Table_Insert("Persons", "Id_P,LastName,City", "2,'李四','上海'"));
			List();
			Console.WriteLine("Data_Table_Update: " + Access.Data_Table_Update("UPDATE Persons SET City='广州' WHERE Id_P=1"));
			Console.WriteLine("Data_Table_Delete: " + Access.Data_Table_Delete("Persons", "LastName='李四'"));
			// Only row 1 should remain, with its city now updated.
			List();
			Console.WriteLine("Data_Close: " + Access.Data_Close());

			//备份 SQL Server 数据库到临时文件夹
			string backup = Path.Combine(Path.GetTempPath(), "HotelDB.bak");
			Console.WriteLine("BackupSqlDataBase: " + new DataHelper().BackupSqlDataBase(backup, "HotelDB", true));
		}
	}
}
