/*
 * Records sales and reads them back for the two reports. Sell runs its insert and stock update on
 * basMain.MyConnection inside one transaction. Both report queries go through GetSales, which
 * joins each sale to its product and limits it to whole days.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;

namespace ProjA.Service
{
    internal class SellProductService
    {
        // Records a sale at the product's SellPrice and lowers its stock, both in one transaction
        public int Sell(string strProductId, decimal quantity)
        {
            MySqlConnection con = basMain.MyConnection;
            con.Open();
            MySqlTransaction tran = con.BeginTransaction();
            // The price is copied from the product row by INSERT ... SELECT, so an unknown id
            // inserts no row. The stock update runs only when this returned 0.
            int intRet = basMain.Database.ExecuteQueryManyData("INSERT INTO sellproduct (ProductId, Quantity, Price, SellDate) " +
                "SELECT ProductId, @quantity, SellPrice, NOW() FROM product WHERE ProductId = @id", con,
                new MySqlParameter("@id", strProductId), new MySqlParameter("@quantity", quantity));
            if (intRet == 0)
            {
                intRet = basMain.Database.ExecuteQueryManyData("UPDATE product SET Quantity = Quantity - @quantity WHERE ProductId = @id", con,
                    new MySqlParameter("@id", strProductId), new MySqlParameter("@quantity", quantity));
            }
            // A failure of either statement rolls both back; the tests show a stock overflow
            // undoing the sale row too.
            if (intRet == 0)
            {
                tran.Commit();
            }
            else
            {
                tran.Rollback();
            }
            con.Close();
            return intRet;
        }

        // Every sale from the start of dtFrom's day to the end of dtTo's day
        public DataTable GetReport(DateTime dtFrom, DateTime dtTo)
        {
            return GetSales("s.SellDate, s.ProductId, p.ProductName, s.Quantity, s.Price, s.Quantity * s.Price AS Amount", "ORDER BY s.SellDate", dtFrom, dtTo);
        }

        // One row per product sold in the same period
        public DataTable GetReportByProduct(DateTime dtFrom, DateTime dtTo)
        {
            return GetSales("s.ProductId, p.ProductName, SUM(s.Quantity) AS Quantity, SUM(s.Quantity * s.Price) AS Amount",
                "GROUP BY s.ProductId, p.ProductName ORDER BY s.ProductId", dtFrom, dtTo);
        }

        DataTable GetSales(string strColumns, string strEnd, DateTime dtFrom, DateTime dtTo)
        {
            // The upper bound is the next midnight and is exclusive. From 15:00 on one day to
            // 08:00 on the next gives midnight of the first day <= SellDate < midnight two days
            // later.
            return basMain.Database.GetTable("SELECT " + strColumns + " FROM sellproduct s JOIN product p ON p.ProductId = s.ProductId " +
                "WHERE s.SellDate >= @from AND s.SellDate < @to " + strEnd,
                new MySqlParameter("@from", dtFrom.Date), new MySqlParameter("@to", dtTo.Date.AddDays(1)));
        }
    }
}
