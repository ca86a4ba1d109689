/*
 * Checks CustomerDataStorage against the classicmodels database. Customers are inserted, read back
 * through getCustomers and getCustomer, and compared property by property. A failing query must
 * reach the caller as a DbException.
 */
using System;
using System.Data.Common;
using System.Reflection;
using ProductbeheerBo;
using ProductbeheerInterfaces;
using Xunit;

namespace ProductbeheerTests
{
    public class CustomerDataStorageTests
    {
        private static Customer klant(int nummer)
        {
            Customer customer = new Customer();
            customer.CustomerNumber = nummer;
            customer.CustomerName = "Fietsen Peeters";
            customer.ContactLastName = "Peeters";
            customer.ContactFirstName = "An";
            customer.Phone = "016 12 34 56";
            customer.AddressLine1 = "Naamsestraat 1";
            customer.City = "Leuven";
            customer.Country = "Belgium";
            return customer;
        }

        /// <summary>
        /// Compares every public property of Customer by reflection, so a property added to
        /// Customer is checked too; Assert.Equal compares the boxed values with Equals, e.g.
        /// 21000.5 with 21000.5.
        /// </summary>
        private static void zelfdeVelden(Customer verwacht, Customer gelezen)
        {
            foreach (PropertyInfo veld in typeof(Customer).GetProperties())
            {
                Assert.Equal(veld.GetValue(verwacht), veld.GetValue(gelezen));
            }
        }

        [Fact]
        public void KlantenToevoegenOpvragenEnLijsten()
        {
            // Removes customers a failed earlier run left behind, so the inserts below do not hit
            // an existing key.
            Database.Sql("DELETE FROM customers WHERE customerNumber IN (9801, 9802)");
            CustomerDataStorage storage = new CustomerDataStorage();
            Customer volledig = klant(9801);
            volledig.AddressLine2 = "bus 2";
            volledig.State = "Vlaams-Brabant";
            volledig.PostalCode = "3000";
            volledig.SalesRepEmployeeNumber = 1165;
            volledig.CreditLimit = 21000.5;
            // kaal leaves AddressLine2, State, PostalCode, SalesRepEmployeeNumber and CreditLimit
            // at their defaults, to check how absent values are written and read.
            Customer kaal = klant(9802);

            Assert.True(storage.inserCustomer(volledig));
            Assert.True(storage.inserCustomer(kaal));
            // MySQL returns COUNT(*) as a long, hence 1L; the 0 in SalesRepEmployeeNumber must
            // have been stored as NULL.
            Assert.Equal(1L, Database.Sql("SELECT COUNT(*) FROM customers WHERE customerNumber = 9802 AND addressLine2 IS NULL AND state IS NULL AND postalCode IS NULL AND salesRepEmployeeNumber IS NULL"));

            zelfdeVelden(volledig, storage.getCustomers().Find(c => c.CustomerNumber == 9801));
            zelfdeVelden(kaal, storage.getCustomers().Find(c => c.CustomerNumber == 9802));
            zelfdeVelden(volledig, storage.getCustomer(9801));
            zelfdeVelden(kaal, storage.getCustomer(9802));
            // A number with no row gives an empty Customer rather than null, so its CustomerNumber
            // is 0.
            Assert.Equal(0, storage.getCustomer(9899).CustomerNumber);

            // Inserting 9801 a second time hits the existing key, and inserCustomer must report
            // that as false instead of throwing.
            Assert.False(storage.inserCustomer(volledig));
        }

        [Fact]
        public void DatabankfoutWordtDoorgegeven()
        {
            CustomerDataStorage storage = new CustomerDataStorage();
            // Renaming the table makes every query on customers fail without losing rows; the
            // finally block restores the name even when an assertion fails, so later tests still
            // find the table.
            Database.Sql("RENAME TABLE customers TO customers_weg");
            try
            {
                Assert.ThrowsAny<DbException>(() => storage.getCustomers());
                Assert.ThrowsAny<DbException>(() => storage.getCustomer(9801));
            }
            finally
            {
                Database.Sql("RENAME TABLE customers_weg TO customers");
            }
        }
    }
}
