using System;
using System.Data;
using ProductbeheerBo;
using ProductbeheerInterfaces;
using Xunit;

namespace ProductbeheerTests
{
    public class DataAdapterDataStorageTests
    {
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
                return new DateTime(2009, 10, n);
            }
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
            DataRow oud = t.Rows.Find(sleutel(rij));
            if (oud != null)
            {
                oud.Delete();
                storage.updateDataSet(ds, tabel);
            }
            t.Rows.Add(rij);
            return rij;
        }

        private static object[] sleutel(DataRow rij)
        {
            return Array.ConvertAll(rij.Table.PrimaryKey, kolom => rij[kolom.ColumnName]);
        }

        /*
         * read the table anew and find the row with the key of rij
         */
        private DataRow lees(string tabel, DataRow rij)
        {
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

            rij[kolom] = waarde(rij.Table.Columns[kolom], 2);
            Assert.True(storage.updateDataSet(ds, tabel));
            Assert.Equal(rij[kolom], lees(tabel, rij)[kolom]);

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
            DataSet tweede = storage.getDataSet("offices");
            Assert.True(storage.updateDataSet(eerste, "offices"));

            voegRijToe(tweede, "offices");
            Assert.False(storage.updateDataSet(tweede, "offices"));

            rij.Delete();
            Assert.True(storage.updateDataSet(eerste, "offices"));
        }
    }
}
