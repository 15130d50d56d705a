/*
 * Each test gets a fresh database: the constructor points Access at a new temp file, connects,
 * creates table T and inserts Ids 1 and 2, and Dispose closes it. Names runs a query and collects
 * the Name column, so the tests compare rows as lists. The tests cover closing and reconnecting,
 * update, delete, dropping tables, raw inserts and the id check, through the status codes these
 * calls return.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using DataBase;
using Xunit;

namespace DataBase.Tests
{
	/// <summary>
	/// Access 的状态是静态的：这些测试都在一个类里，xunit 不会让它们同时运行
	/// </summary>
	public class AccessTests : IDisposable
	{
		/// <summary>
		/// 在新建的空数据库文件上连接，建表 T 并插入两行
		/// </summary>
		public AccessTests()
		{
			// GetTempFileName creates an empty file, so the connect that follows succeeds.
			Access.Data_Set_String(Path.GetTempFileName());
			Assert.Equal(Access.RetValue_Success, Access.Data_Connect());
			Assert.Equal(Access.RetValue_Success, Access.Data_Table_CreateTab("T", "Id int, Name varchar(50)"));
			Assert.Equal(Access.RetValue_Success, Access.Data_Table_Insert("T", "Id,Name", "1,'张三'"));
			Assert.Equal(Access.RetValue_Success, Access.Data_Table_Insert("T", "Id,Name", "2,'李四'"));
		}

		public void Dispose()
		{
			Access.Data_Close();
		}

		private static List<string> Names(string sql)
		{
			OleDbDataReader dr = null;
			Assert.Equal(Access.RetValue_Success, Access.Data_Search_ACC(sql, ref dr));
			List<string> names = new List<string>();
			while (dr.Read())
			{
				// The cast assumes the query returns a Name column.
				names.Add((string)dr["Name"]);
			}
			dr.Close();
			return names;
		}

		[Fact]
		public void ConnectAndClose()
		{
			Assert.True(Access.Data_Connect_State);
			Assert.Equal(Access.RetValue_Success, Access.Data_Close());
			Assert.False(Access.Data_Connect_State);
			// Once the connection is closed, a table call returns DataIsClose_Error rather than
			// Failure.
			Assert.Equal(Access.RetValue_DataIsClose_Error, Access.Data_Table_Insert("T", "Id", "3"));
			Assert.Equal(Access.RetValue_Success, Access.Data_Connect());
			Assert.True(Access.Data_Connect_State);

			// This random path names no existing file, so the connect fails with DataSource_Error,
			// Check_return gives a non-empty message, and the state stays false.
			Access.Data_Set_String(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".mdb"));
			Assert.Equal(Access.RetValue_DataSource_Error, Access.Data_Connect());
			Assert.NotEqual("", Access.Check_return());
			Assert.False(Access.Data_Connect_State);
		}

		[Fact]
		public void InsertAndSearch()
		{
			// ORDER BY fixes the row order, which an unordered query does not promise.
			Assert.Equal(new[] { "张三", "李四" }, Names("SELECT * FROM T ORDER BY Id"));
		}

		[Fact]
		public void Update()
		{
			Assert.Equal(Access.RetValue_Success, Access.Data_Table_Update("UPDATE T SET Name='王五' WHERE Id=2"));
			Assert.Equal(new[] { "张三", "王五" }, Names("SELECT * FROM T ORDER BY Id"));
		}

		[Fact]
		public void DeleteAndDeleteAll()
		{
			Assert.Equal(Access.RetValue_Success, Access.Data_Table_Delete("T", "Name='张三'"));
			Assert.Equal(new[] { "李四" }, Names("SELECT * FROM T"));
			Assert.Equal(Access.RetValue_Success, Access.Data_Table_DeleteAll("T"));
			Assert.Empty(Names("SELECT * FROM T"));
		}

		[Fact]
		public void DeleteTab()
		{
			// Dropping T while it still holds rows returns Data_Error. After emptying it, the drop
			// succeeds and inserts then fail.
			Assert.Equal(Access.RetValue_Data_Error, Access.Data_Table_DeleteTab("T"));
			Access.Data_Table_DeleteAll("T");
			Assert.Equal(Access.RetValue_Success, Access.Data_Table_DeleteTab("T"));
			Assert.Equal(Access.RetValue_Failure, Access.Data_Table_Insert("T", "Id", "3"));
		}

		[Fact]
		public void InsertString()
		{
			Assert.Equal(Access.RetValue_Success, Access.DataInsertString("INSERT INTO T(Id,Name) VALUES(3,'赵六')"));
			Assert.Equal(new[] { "赵六" }, Names("SELECT * FROM T WHERE Id=3"));
			// Malformed SQL returns Failure.
			Assert.Equal(Access.RetValue_Failure, Access.DataInsertString("INSERT INTO"));
		}

		[Fact]
		public void IdCheck()
		{
			Access.Data_Table_CreateTab("HotelDatas", "HotelId varchar(50)");
			// An empty HotelDatas gives Failure. With one row 'H001', the result equals
			// "H001".GetHashCode(), computed in the same process.
			Assert.Equal(Access.RetValue_Failure, Access.Data_id_check("HotelId"));
			Access.Data_Table_Insert("HotelDatas", "HotelId", "'H001'");
			Assert.Equal("H001".GetHashCode(), Access.Data_id_check("HotelId"));
		}
	}
}
