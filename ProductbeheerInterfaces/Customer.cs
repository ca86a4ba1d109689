/*
 * Holds one customer row as plain properties, each reading and writing its own private field with
 * no check or conversion. Nothing is computed or validated here. A new Customer has null in every
 * string and 0 in CustomerNumber, SalesRepEmployeeNumber and CreditLimit, and the storage tests
 * treat these defaults as the values a customer leaves out.
 */
using System;

namespace ProductbeheerInterfaces
{
    /*
     * a customer of classicmodels, as CustomerDataStorage reads and writes it
     */
    public class Customer
    {
        /// <summary>
        /// The key of the customer; the tests expect getCustomer to return a Customer with 0 here
        /// when no row has the asked number.
        /// </summary>
        private int customerNumber;
        public int CustomerNumber
        {
            get { return customerNumber; }
            set { customerNumber = value; }
        }

        private String customerName;
        public String CustomerName
        {
            get { return customerName; }
            set { customerName = value; }
        }

        private String contactLastName;
        public String ContactLastName
        {
            get { return contactLastName; }
            set { contactLastName = value; }
        }

        private String contactFirstName;
        public String ContactFirstName
        {
            get { return contactFirstName; }
            set { contactFirstName = value; }
        }

        private String phone;
        public String Phone
        {
            get { return phone; }
            set { phone = value; }
        }

        private String addressLine1;
        public String AddressLine1
        {
            get { return addressLine1; }
            set { addressLine1 = value; }
        }

        /// <summary>
        /// Optional, like State and PostalCode; the tests expect a null here to be stored as NULL
        /// and read back as null.
        /// </summary>
        private String addressLine2;
        public String AddressLine2
        {
            get { return addressLine2; }
            set { addressLine2 = value; }
        }

        private String city;
        public String City
        {
            get { return city; }
            set { city = value; }
        }

        private String state;
        public String State
        {
            get { return state; }
            set { state = value; }
        }

        private String postalCode;
        public String PostalCode
        {
            get { return postalCode; }
            set { postalCode = value; }
        }

        private String country;
        public String Country
        {
            get { return country; }
            set { country = value; }
        }

        /// <summary>
        /// An int cannot hold null, so a customer without a sales representative keeps 0; the tests
        /// expect that 0 to be written as NULL and read back as 0.
        /// </summary>
        private int salesRepEmployeeNumber;
        public int SalesRepEmployeeNumber
        {
            get { return salesRepEmployeeNumber; }
            set { salesRepEmployeeNumber = value; }
        }

        /// <summary>
        /// A double, so a limit such as 21000.5 keeps its fraction on the way to the table and back
        /// in the tests; an unset limit is 0.
        /// </summary>
        private double creditLimit;
        public double CreditLimit
        {
            get { return creditLimit; }
            set { creditLimit = value; }
        }
    }
}
