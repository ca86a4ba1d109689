/*
 * Reads and writes customer records through ADO.NET, taking the provider and connection string
 * from the "classicmodels" entry of the application configuration and the SQL text from app
 * settings. Each public method gets a fresh connection from GetConnection, builds a command with
 * createCommand, binds typed parameters with the createParam overloads, runs the command and
 * closes the connection in a finally block. The read methods turn each row into a Customer through
 * createCustomer, which maps columns by name and skips the nullable ones when they hold DBNull.
 * Read failures are written to the console and rethrown, while a failed insert is written to the
 * console and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Configuration;
using System.Data;
using ProductbeheerInterfaces;

namespace ProductbeheerBo
{
    public class CustomerDataStorage
    {
        /*
         * variable declaration of objects to communicate with database
         */
        private ConnectionStringSettings connStringSet;
        /// <summary>
        /// Chosen from the configured provider name, so the same code can run on any ADO.NET
        /// provider registered under that name; every connection this instance makes comes from it.
        /// </summary>
        private DbProviderFactory factory;

        /*
         * Constructor for creating objects to connect with database 
         * by reading in app.config file
         */
        public CustomerDataStorage()
        {
            // The indexer yields null when no "classicmodels" entry exists, and reading
            // ProviderName on the next line would then throw, so construction fails without that
            // configuration.
            connStringSet = ConfigurationManager.ConnectionStrings["classicmodels"];
            factory = DbProviderFactories.GetFactory(connStringSet.ProviderName);
        }

        /*
         * give back a connection object to database
         */
        protected DbConnection GetConnection()
        {
            // Each call returns a new, unopened connection; the caller must open it and is
            // responsible for closing it.
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = connStringSet.ConnectionString;
            return conn;
        }

        /*
         * create a command object 
         */
        private DbCommand createCommand(DbConnection conn, String text)
        {
            DbCommand command = conn.CreateCommand();
            // The text is used as given; the callers pass SQL that they look up in app settings by
            // key.
            command.CommandText = text;

            return command;
        }

        /*
         * create a DbParameter object for parameter passing with string value
         */
        private DbParameter createParam(DbCommand command, 
                                        String parameter, 
                                        String value)
        {
            // The parameter is created but not added to the command; callers add it to
            // command.Parameters themselves, and its name must match a placeholder in the
            // configured SQL.
            DbParameter param = command.CreateParameter();
            param.ParameterName = parameter;
            param.DbType = DbType.String;
            param.Value = value;

            return param;
        }

        /*
         * create a DbParameter object for parameter passing with int value
         */
        private DbParameter createParam(DbCommand command, 
                                        String parameter, 
                                        int value)
        {
            DbParameter param = command.CreateParameter();
            param.ParameterName = parameter;
            param.DbType = DbType.Int32;
            param.Value = value;

            return param;
        }

        /*
         * create a DbParameter object for parameter passing with double 
         * value
         */
        private DbParameter createParam(DbCommand command, 
                                        String parameter, 
                                        double value)
        {
            DbParameter param = command.CreateParameter();
            param.ParameterName = parameter;
            param.DbType = DbType.Double;
            param.Value = value;

            return param;
        }

        /*
         * Create a customer object based on a DbDatReader record
         */
        private Customer createCustomer(DbDataReader reader)
        {
            Customer customer = new Customer();

            // Convert.ToInt32 accepts whatever numeric type the provider returns for this column,
            // whereas the string columns below are cast directly and would throw on DBNull.
            customer.CustomerNumber = Convert.ToInt32(reader["customerNumber"]);
            customer.CustomerName = (String)reader["customerName"];
            customer.ContactLastName = (String)reader["contactLastName"];
            customer.ContactFirstName = (String)reader["contactFirstName"];
            customer.Phone = (String)reader["phone"];
            customer.AddressLine1 = (String)reader["addressLine1"];
            //not null value
            if (!(reader["addressLine2"] is DBNull))
            {
                customer.AddressLine2 = (String)reader["addressLine2"];
            }
            customer.City = (String)reader["city"];
            //not null value
            if (!(reader["state"] is DBNull))
            {
                customer.State = (String)reader["state"];
            }
            //not null value
            if (!(reader["postalCode"] is DBNull))
            {
                customer.PostalCode = (String)reader["postalCode"];
            }
            customer.Country = (String)reader["country"];
            //not null value
            if (!(reader["salesRepEmployeeNumber"] is DBNull))
            {
                customer.SalesRepEmployeeNumber = 
                    Convert.ToInt32(reader["salesRepEmployeeNumber"]);
            }
            //not null value
            if (!(reader["creditLimit"] is DBNull))
            {
                customer.CreditLimit = Convert.ToDouble(reader["creditLimit"]);
            }

            return customer;
        }

        /*
         * give back a list of all customers
         */
        public List<Customer> getCustomers()
        {
            List<Customer> customers = new List<Customer>(); 
            DbConnection conn = GetConnection();

            // The SELECT_CUSTOMERS query must return every column that createCustomer reads by
            // name, or the lookup by column name fails.
            DbCommand command = createCommand(conn, 
                ConfigurationManager.AppSettings["SELECT_CUSTOMERS"]);

            /*
             * open connection, read the query data and close the connection
             */
            conn.Open();

            try
            {
                DbDataReader reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Rows are mapped in the order the reader yields them, so the list keeps the
                    // query's order; an empty result gives an empty list, not null.
                    customers.Add(createCustomer(reader));
                }
            }
            catch (Exception e)
            {
                // The stack trace goes to the console and the exception is rethrown unchanged, so
                // callers still see the failure; the finally block closes the connection either
                // way.
                Console.WriteLine(e.StackTrace);
                throw;
            }
            finally
            {
                conn.Close();
            }

            return customers;
        }

        /*
         * give back a customer by customernumber
         */
        public Customer getCustomer(int number)
        {
            // This empty Customer is returned when the query yields no row, so the result is never
            // null.
            Customer customer = new Customer(); 
            DbConnection conn = GetConnection();

            DbCommand command = createCommand(conn,
                ConfigurationManager.AppSettings["SELECT_CUSTOMER"]);

            // Create the parameter to the query
            DbParameter param = createParam(command, 
                                            "@customerNumber", 
                                            number);

            // Bind the parameter to the query
            command.Parameters.Add(param);

            /*
             * open connection, read the query data and close the connection
             */
            conn.Open();

            try
            {
                DbDataReader reader = command.ExecuteReader();
                // Each row overwrites customer, so if the query returns several rows, the last one
                // is the one returned.
                while (reader.Read())
                {
                    customer = createCustomer(reader);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.StackTrace);
                throw;
            }
            finally
            {
                conn.Close();
            }

            return customer;
        }

        /*
         * insert a customer in datastorage
         */
        public bool inserCustomer(Customer customer)
        {
            // Stays false unless the insert runs without an exception and reports exactly one
            // affected row.
            bool inserted = false;
            DbConnection conn = GetConnection();

            DbCommand command = createCommand(conn,
                ConfigurationManager.AppSettings["INSERT_CUSTOMER"]);

            // Create and bind the parameters to the query         
            command.Parameters.Add(createParam(command,
                                               "@customerNumber", 
                                               customer.CustomerNumber));
            command.Parameters.Add(createParam(command, 
                                               "@customerName", 
                                               customer.CustomerName));
            command.Parameters.Add(createParam(command, 
                                               "@contactLastName", 
                                               customer.ContactLastName));
            command.Parameters.Add(createParam(command, 
                                               "@contactFirstName", 
                                               customer.ContactFirstName));
            command.Parameters.Add(createParam(command, 
                                               "@phone", 
                                               customer.Phone));
            command.Parameters.Add(createParam(command, 
                                               "@addressLine1", 
                                               customer.AddressLine1));
            command.Parameters.Add(createParam(command, 
                                              "@addressLine2", 
                                              customer.AddressLine2));
            command.Parameters.Add(createParam(command, 
                                               "@city", 
                                                customer.City));
            command.Parameters.Add(createParam(command, 
                                               "@state", 
                                               customer.State));
            command.Parameters.Add(createParam(command,
                                               "@postalCode",
                                               customer.PostalCode));
            command.Parameters.Add(createParam(command, 
                                               "@country",
                                               customer.Country));
            //not null value
            if (customer.SalesRepEmployeeNumber != 0)
            {
                // Zero is taken to mean no sales rep; any other number binds as Int32.
                command.Parameters.Add(
                    createParam(command,
                                "@salesRepEmployeeNumber",
                                customer.SalesRepEmployeeNumber));
            }
            else
            {
                // Passing null picks the String overload, because null cannot convert to int or
                // double, so this binds a null value typed as DbType.String.
                command.Parameters.Add(
                    createParam(command,
                                "@salesRepEmployeeNumber",
                                null));
            }
            // The double overload binds CreditLimit as DbType.Double; it is bound in every case,
            // including zero.
            command.Parameters.Add(createParam(command, 
                                               "@creditLimit", 
                                               customer.CreditLimit));

            /*
             * open connection, execute the query and close the connection
             */
            conn.Open();

            try
            {
                // ExecuteNonQuery returns the affected row count, and only a count of exactly 1
                // counts as inserted.
                inserted = (command.ExecuteNonQuery() == 1);
            }
            catch (Exception e)
            {
                // Unlike the read methods, this does not rethrow: the exception is written to the
                // console and the method returns false.
                Console.WriteLine(e.StackTrace);
            }
            finally
            {
                // Closing here runs after both success and failure, so the connection opened above
                // is released before returning.
                conn.Close();
            }

            return inserted;
        }
    }
}
