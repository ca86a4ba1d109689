/*
 * Builds one order and its two detail lines as in-memory ADO.NET tables, then hands both to an
 * IDataStorage implementation's updateOrder call. It then waits for console input before exiting.
 */
using System;
using System.Data;
using ProductbeheerInterfaces; 

namespace AdoApplicatie
{
    class Program
    {
        static void Main(string[] args)
        {
            

            // Only updateOrder is called, so nothing here depends on the concrete class beyond its
            // constructor.
            IDataStorage handler = new ProductbeheerBo.DataAdapterDataStorage();

            // The order and its details sit in two separate DataSets with no DataRelation, so the
            // only link between them is the shared orderNumber value 68888.
            DataSet orders = new DataSet();
            DataTable ordersTable = orders.Tables.Add("orders");
            ordersTable.Columns.Add("orderNumber", typeof(int));
            ordersTable.Columns.Add("orderDate", typeof(DateTime));
            ordersTable.Columns.Add("requiredDate", typeof(DateTime));
            ordersTable.Columns.Add("shippedDate", typeof(DateTime));
            ordersTable.Columns.Add("status", typeof(string));
            ordersTable.Columns.Add("comments", typeof(string));
            ordersTable.Columns.Add("customerNumber", typeof(int));

            DataRow row = ordersTable.NewRow();
            row["orderNumber"] = 68888;
            row["orderDate"] = new DateTime(2009, 10, 2);
            row["requiredDate"] = new DateTime(2009, 11, 2);
            row["shippedDate"] = new DateTime(2009, 12, 2);
            row["status"] = "shipping";
            row["comments"] = "te laat sorry";
            row["customerNumber"] = 997;
            ordersTable.Rows.Add(row);

            DataSet details = new DataSet();
            DataTable detailsTable = details.Tables.Add("orderdetails");
            detailsTable.Columns.Add("orderNumber", typeof(int));
            detailsTable.Columns.Add("productCode", typeof(string));
            detailsTable.Columns.Add("quantityOrdered", typeof(int));
            detailsTable.Columns.Add("priceEach", typeof(double));
            detailsTable.Columns.Add("orderLineNumber", typeof(short));

            // Both detail rows share order 68888 and differ by orderLineNumber (1 and 2) and
            // productCode.
            DataRow drow = detailsTable.NewRow();
            drow["orderNumber"] = 68888;
            drow["productCode"] = 7;
            drow["quantityOrdered"] = 500;
            drow["priceEach"] = 15.65;
            drow["orderLineNumber"] = 1;
            detailsTable.Rows.Add(drow);

            DataRow drow1 = detailsTable.NewRow();
            drow1["orderNumber"] = 68888;
            drow1["productCode"] = 99;
            drow1["quantityOrdered"] = 500;
            drow1["priceEach"] = 15.65;
            drow1["orderLineNumber"] = 2;
            detailsTable.Rows.Add(drow1);
            
            handler.updateOrder(orders, details);

            // Blocks until input arrives, keeping the console open after updateOrder returns.
            Console.Read();
        }
    }
}
