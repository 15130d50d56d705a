/*
 * Checks that a backup into a folder that does not yet exist succeeds and names the database.
 */
using System;
using System.IO;
using DataBase;
using Xunit;

namespace DataBase.Tests
{
	public class DataHelperTests
	{
		[Fact]
		public void BackupSqlDataBase()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
			string file = Path.Combine(dir, "db.bak");
			Assert.True(new DataHelper().BackupSqlDataBase(file, "HotelDB", false));
			Assert.Contains("HotelDB", File.ReadAllText(file));

			// This path runs under the backup file itself, so the backup returns false.
			string underFile = Path.Combine(file, "sub", "db.bak");
			Assert.False(new DataHelper().BackupSqlDataBase(underFile, "HotelDB", false));
		}
	}
}
