/*
 * xUnit tests that call the services against a live MySQL database configured the same way as the
 * program. The constructor runs before each test: it loads Config.ini and deletes earlier test
 * rows, sales before products. Parallel runs are turned off because every test shares basMain's
 * connection and the same rows.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.IO;
using System.Linq;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProjA.Tests
{
    // Runs against the database of sql/proja.sql, read from Config.ini as Main does; test rows start with T
    public class ProjATests
    {
        public ProjATests()
        {
            basMain.ServerModel.IniFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config", "Config.ini");
            basMain.ServerModel.GetFileConfig();
            basMain.Database.ExecuteNonQuery("DELETE FROM sellproduct WHERE ProductId LIKE 'T%'");
            basMain.Database.ExecuteNonQuery("DELETE FROM product WHERE ProductId LIKE 'T%'");
            // Test departments are recognised by the prefix 'T ' with a space, as in 'T Kho'.
            basMain.Database.ExecuteNonQuery("DELETE FROM department WHERE DepartmentName LIKE 'T %'");
        }

        static int AddProduct(string strId, object departmentId = null)
        {
            // Each added product has sell price 12 and quantity 10, which the sale test relies on.
            return basMain.ProductService.Save(true, strId, "Test", "", 10, 5, 12, 10, DateTime.Today, DateTime.Today, departmentId, null);
        }

        static DataRow Product(string strId)
        {
            // Returns null when no row matches, which the delete test asserts.
            return basMain.ProductService.GetAll().Select("ProductId = '" + strId + "'").SingleOrDefault();
        }

        [Fact]
        public void StartReadsConfigAndQueries()
        {
            // The expected values come from the test Config.ini and its database.
            Assert.Equal("30", clsApi.pstrTimeOut);
            Assert.Equal("proja", basMain.Database.GetTable("SELECT DATABASE()").Rows[0][0]);
            // Queries give their connection back, so repeating one opens no new one
            Func<object> threads = () => basMain.Database.GetTable("SHOW STATUS LIKE 'Threads_connected'").Rows[0][1];
            object before = threads();
            for (int i = 0; i < 20; i++) threads();
            Assert.Equal(before, threads());
        }

        [Fact]
        public void ProductAddUpdateDelete()
        {
            Assert.Equal(0, AddProduct("T1"));
            // Adding the same id again must fail with -1, so ProductId is unique.
            Assert.Equal(-1, AddProduct("T1"));
            Assert.Equal(0, basMain.ProductService.Save(false, "T1", "Gạo", "", 1, 2, 3, 4, DateTime.Today, DateTime.Today, null, null));
            Assert.Equal("Gạo", Product("T1")["ProductName"]);
            Assert.Equal(3m, Product("T1")["SellPrice"]);
            Assert.Equal(0, basMain.ProductService.Delete("T1"));
            Assert.Null(Product("T1"));
        }

        [Fact]
        public void ProductPriceUpdate()
        {
            AddProduct("T1");
            Assert.Equal(0, basMain.ProductService.UpdatePrice("T1", 20m, 22m, 25m, 25m));
            DataRow row = Product("T1");
            Assert.Equal(new object[] { 20m, 22m, 25m, 25m }, new[] { row["UnitPrice"], row["WholesalePrice"], row["SellPrice"], row["Profit"] });
            // 1e20 does not fit the column, so the update fails with -1 and the row keeps
            // UnitPrice 20.
            Assert.Equal(-1, basMain.ProductService.UpdatePrice("T1", 1e20m, 22m, 25m, 25m));
            Assert.Equal(20m, Product("T1")["UnitPrice"]);
        }

        [Fact]
        public void DepartmentAddRenameDelete()
        {
            Assert.Equal(0, basMain.DepartmentService.Insert("T Kho"));
            int intId = basMain.DepartmentService.GetAll().Select("DepartmentName = 'T Kho'").Select(r => (int)r["DepartmentId"]).Single();
            Assert.Equal(0, basMain.DepartmentService.Update(intId, "T Kho phụ"));
            AddProduct("T1", intId);
            Assert.Equal("T Kho phụ", Product("T1")["DepartmentName"]);
            // Deleting a department still used by a product fails, and it succeeds once the
            // product is gone.
            Assert.Equal(-1, basMain.DepartmentService.Delete(intId));
            basMain.ProductService.Delete("T1");
            Assert.Equal(0, basMain.DepartmentService.Delete(intId));
            Assert.Empty(basMain.DepartmentService.GetAll().Select("DepartmentId = " + intId));
        }

        [Fact]
        public void SellRecordsSaleAndLowersStock()
        {
            AddProduct("T1");
            Assert.Equal(0, basMain.SellService.Sell("T1", 3));
            // 10 in stock minus 3 sold leaves 7, and the sale row stores the sell price 12.
            Assert.Equal(7, Product("T1")["Quantity"]);
            DataTable dtSale = basMain.Database.GetTable("SELECT Quantity, Price FROM sellproduct WHERE ProductId = 'T1'");
            Assert.Equal(new object[] { 3, 12m }, dtSale.Rows[0].ItemArray);
            // The sale row goes in, the stock update overflows INT: both are rolled back
            Assert.Equal(-1, basMain.SellService.Sell("T1", int.MinValue));
            Assert.Equal(7, Product("T1")["Quantity"]);
            Assert.Single(basMain.Database.GetTable("SELECT * FROM sellproduct WHERE ProductId = 'T1'").Rows);
        }

        [Fact]
        public void ReportsTakeWholeDays()
        {
            AddProduct("T1");
            foreach (string strDate in new[] { "2001-01-01 23:59:59", "2001-01-02 00:00:00", "2001-01-03 23:59:59", "2001-01-04 00:00:00" })
            {
                basMain.Database.ExecuteNonQuery("INSERT INTO sellproduct (ProductId, Quantity, Price, SellDate) VALUES ('T1', 2, 10, @date)", new MySqlParameter("@date", strDate));
            }
            // The times of day are ignored. The sales at midnight of the first day and one second
            // before the end of the second are counted; those one second before and at the
            // midnight after are not.
            DateTime dtFrom = new DateTime(2001, 1, 2, 15, 0, 0), dtTo = new DateTime(2001, 1, 3, 8, 0, 0);
            DataTable dt = basMain.SellService.GetReport(dtFrom, dtTo);
            Assert.Equal(new[] { new DateTime(2001, 1, 2), new DateTime(2001, 1, 3, 23, 59, 59) }, dt.Rows.Cast<DataRow>().Select(r => (DateTime)r["SellDate"]));
            // Each inserted sale is 2 at price 10, so one row has Amount 20 and the product total
            // is 4 and 40.
            Assert.Equal(20m, dt.Rows[0]["Amount"]);
            dt = basMain.SellService.GetReportByProduct(dtFrom, dtTo);
            Assert.Equal(new object[] { "T1", "Test", 4m, 40m }, dt.Rows.Cast<DataRow>().Single(r => (string)r["ProductId"] == "T1").ItemArray);
            // A period two to three days after dtTo holds none of the test sales.
            Assert.Empty(basMain.SellService.GetReportByProduct(dtTo.AddDays(2), dtTo.AddDays(3)).Select("ProductId = 'T1'"));
        }
    }
}
