/*
 * Exercises DataAdapterDataStorage through IDataStorage on a live classicmodels database. Each
 * test reads a table into a DataSet, adds a row of generated values, saves it with updateDataSet
 * or updateOrder, and reads the table again to find the row by its primary key. Generated key
 * values are the same on every run, 4241 or 'test1', so a row that a failed run left is found and
 * removed first, and each test deletes what it inserted.
 */
using System;
using System.Data;
using ProductbeheerBo;
using ProductbeheerInterfaces;
using Xunit;

namespace ProductbeheerTests
{
    public class DataAdapterDataStorageTests
    {
        /// <summary>
        /// xUnit creates a new instance of the class for every test, so each test gets its own
        /// storage object.
        /// </summary>
        private IDataStorage storage = new DataAdapterDataStorage();

        /*
         * a test value of the column's type; the same n gives the same value
         */
        private static object waarde(DataColumn kolom, int n)
        {
            if (kolom.DataType == typeof(String))
            {
                return "test" + n;
            }
            if (kolom.DataType == typeof(DateTime))
            {
                // n becomes the day of the month, so it must stay within the month; the tests use
                // only 1 and 2.
                return new DateTime(2009, 10, n);
            }
            // Other types get 4240 + n converted to the column type, e.g. 4241 as an int or a
            // decimal for n = 1, so every numeric key column gets 4241.
            return Convert.ChangeType(4240 + n, kolom.DataType);
        }

        /*
         * add a row of test values to the table, after removing the one that a failed run left
         */
        private DataRow voegRijToe(DataSet ds, string tabel)
        {
            DataTable t = ds.Tables[tabel];
            DataRow rij = t.NewRow();
            foreach (DataColumn kolom in t.Columns)
            {
                rij[kolom] = waarde(kolom, 1);
            }
            // Rows.Find throws unless the DataTable has a PrimaryKey, so this relies on getDataSet
            // setting it; rij is not in the table yet, only its key values are used.
            DataRow oud = t.Rows.Find(sleutel(rij));
            if (oud != null)
            {
                // Saving right after the delete removes the old row from the database before the
                // new row with the same key is inserted.
                oud.Delete();
                storage.updateDataSet(ds, tabel);
            }
            t.Rows.Add(rij);
            return rij;
        }

        private static object[] sleutel(DataRow rij)
        {
            // Key values in the order of PrimaryKey, which is the form Rows.Find expects, also for
            // a key of several columns.
            return Array.ConvertAll(rij.Table.PrimaryKey, kolom => rij[kolom.ColumnName]);
        }

        /*
         * read the table anew and find the row with the key of rij
         */
        private DataRow lees(string tabel, DataRow rij)
        {
            // A fresh DataSet, so the check sees what the database holds and not the row kept in
            // the caller's DataSet.
            return storage.getDataSet(tabel).Tables[tabel].Rows.Find(sleutel(rij));
        }

        [Theory]
        [InlineData("customers", "city")]
        [InlineData("employees", "lastName")]
        [InlineData("offices", "city")]
        [InlineData("orderdetails", "quantityOrdered")]
        [InlineData("orders", "shippedDate")]
        [InlineData("payments", "amount")]
        [InlineData("products", "productName")]
        public void RijToevoegenWijzigenVerwijderen(string tabel, string kolom)
        {
            DataSet ds = storage.getDataSet(tabel);
            DataRow rij = voegRijToe(ds, tabel);
            Assert.True(storage.updateDataSet(ds, tabel));
            Assert.Equal(rij[kolom], lees(tabel, rij)[kolom]);

            // Setting the value for n = 2 turns the row into a modified row, so this save runs an
            // update, e.g. city 'test1' becomes 'test2' or quantityOrdered 4241 becomes 4242.
            rij[kolom] = waarde(rij.Table.Columns[kolom], 2);
            Assert.True(storage.updateDataSet(ds, tabel));
            Assert.Equal(rij[kolom], lees(tabel, rij)[kolom]);

            // The key is taken before Delete, since the current values of a deleted row can no
            // longer be read.
            object[] gewist = sleutel(rij);
            rij.Delete();
            Assert.True(storage.updateDataSet(ds, tabel));
            Assert.Null(storage.getDataSet(tabel).Tables[tabel].Rows.Find(gewist));
        }

        [Fact]
        public void GeweigerdeWijzigingGeeftFalse()
        {
            DataSet eerste = storage.getDataSet("offices");
            DataRow rij = voegRijToe(eerste, "offices");
            // tweede is read before eerste saves, so it does not hold the new row and its own row
            // with the same key only clashes in the database, where updateDataSet must return
            // false instead of throwing.
            DataSet tweede = storage.getDataSet("offices");
            Assert.True(storage.updateDataSet(eerste, "offices"));

            voegRijToe(tweede, "offices");
            Assert.False(storage.updateDataSet(tweede, "offices"));

            // Only the row of eerste is removed; the row of tweede never reached the database.
            rij.Delete();
            Assert.True(storage.updateDataSet(eerste, "offices"));
        }

        [Fact]
        public void BetalingVerwijderenLaatAndereBetalingStaan()
        {
            DataSet ds = storage.getDataSet("payments");
            DataRow rij = voegRijToe(ds, "payments");
            // A second payment of customer 4241 with another checkNumber, written past the
            // DataSet; the count of 1 afterwards shows that deleting rij matched more than
            // customerNumber.
            Database.Sql("REPLACE INTO payments VALUES (4241, 'test2', '2009-10-01', 1)");
            Assert.True(storage.updateDataSet(ds, "payments"));

            rij.Delete();
            Assert.True(storage.updateDataSet(ds, "payments"));
            Assert.Equal(1L, Database.Sql("SELECT COUNT(*) FROM payments WHERE customerNumber = 4241"));
            Database.Sql("DELETE FROM payments WHERE customerNumber = 4241");
        }

        [Fact]
        public void GeweigerdeOrderWordtOpnieuwBewaard()
        {
            // Removes an order and lines a failed run may have left, before the DataSets are read.
            Database.Sql("DELETE FROM orders WHERE orderNumber = 4241; DELETE FROM orderdetails WHERE orderNumber = 4241");
            DataSet order = storage.getDataSet("orders");
            DataRow orderRij = voegRijToe(order, "orders");
            DataSet regels = storage.getDataSet("orderdetails");
            DataRow geweigerd = regels.Tables["orderdetails"].NewRow();
            // geweigerd copies the generated order line and changes only productCode, so the order
            // gets two lines.
            geweigerd.ItemArray = voegRijToe(regels, "orderdetails").ItemArray;
            geweigerd["productCode"] = "test2";
            regels.Tables["orderdetails"].Rows.Add(geweigerd);
            // A line with key (4241, 'test2') already exists, so saving geweigerd fails and
            // updateOrder must return false.
            Database.Sql("INSERT INTO orderdetails VALUES (4241, 'test2', 1, 1, 1)");
            Assert.False(storage.updateOrder(order, regels));

            Database.Sql("DELETE FROM orderdetails WHERE productCode = 'test2'");
            // Once the blocking row is gone, the same DataSets are saved again without new
            // changes, so the rows the failed call could not store must still be pending;
            // afterwards the order has one row and two lines.
            Assert.True(storage.updateOrder(order, regels));
            Assert.Equal(1L, Database.Sql("SELECT COUNT(*) FROM orders WHERE orderNumber = 4241"));
            Assert.Equal(2L, Database.Sql("SELECT COUNT(*) FROM orderdetails WHERE orderNumber = 4241"));

            /*
             * after updateOrder, a new order through updateDataSet
             */
            DataRow nog = order.Tables["orders"].NewRow();
            // nog copies the order row under number 4242, to check that updateDataSet still saves
            // orders from a DataSet that updateOrder already used.
            nog.ItemArray = orderRij.ItemArray;
            nog["orderNumber"] = 4242;
            order.Tables["orders"].Rows.Add(nog);
            Assert.True(storage.updateDataSet(order, "orders"));
            Database.Sql("DELETE FROM orders WHERE orderNumber IN (4241, 4242); DELETE FROM orderdetails WHERE orderNumber = 4241");
        }
    }
}
