/*
 * Keeps one DbDataAdapter per classicmodels table, keyed by table name, and uses them to load
 * tables into DataSets and write changes back. The constructor reads the connection string and
 * provider from configuration. Each create method then reads that table's select, insert, update
 * and delete SQL from AppSettings, describes the parameters and hands everything to
 * AdapterFabriek. getDataSet and updateDataSet look an adapter up by name, while updateOrder
 * writes an order and its lines through the orders and orderdetails adapters inside one
 * transaction. The adapters are shared by all calls, so settings changed on them for one call are
 * put back afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ProductbeheerInterfaces;
using System.Data.Common;
using System.Configuration;

namespace ProductbeheerBo
{
    public class DataAdapterDataStorage : IDataStorage
    {
        /// <summary>
        /// Table name to adapter, filled once by initAdapters and read by every public method;
        /// lookups use the exact key strings registered there, such as "orders".
        /// </summary>
        private Dictionary<string, DbDataAdapter> adapters;
        /// <summary>
        /// Builds each adapter from the descriptions assembled in the create methods.
        /// </summary>
        private AdapterFabriek fabriek;
        /// <summary>
        /// Connection string and provider factory from the "classicmodels" entry, kept so the
        /// create methods and updateOrder all connect with the same settings.
        /// </summary>
        private string connectionString;
        private DbProviderFactory factory;

        /// <summary>
        /// Reads the settings and builds all seven adapters at once, so every table is ready before
        /// any public method runs.
        /// </summary>
        public DataAdapterDataStorage()
        {
            // ConnectionStrings returns null for an unknown name, so without this entry the next
            // line throws; GetFactory throws if the provider name is not registered.
            ConnectionStringSettings css = ConfigurationManager.ConnectionStrings["classicmodels"];
            this.connectionString = css.ConnectionString;
            // ProviderName decides which ADO.NET provider the factory creates connections,
            // commands and adapters for.
            this.factory = DbProviderFactories.GetFactory(css.ProviderName);
            fabriek = new AdapterFabriek();
            adapters = new Dictionary<string, DbDataAdapter>();

            // The factory, connection string and fabriek are set before this call because every
            // create method uses them.
            initAdapters(ref adapters);
        }

        /// <summary>
        /// Registers one adapter per table under its name; Dictionary.Add throws on a repeated key,
        /// so each name can appear only once.
        /// </summary>
        private void initAdapters(ref Dictionary<string, DbDataAdapter> adapters)
        {
            adapters.Add("customers", createCustomers());
            adapters.Add("employees", createEmployees());
            adapters.Add("offices", createOffices());
            adapters.Add("orderdetails", createOrderDetails());
            adapters.Add("orders", createOrders());
            adapters.Add("payments", createPayments());
            adapters.Add("products", createProducts());
        }

        /// <summary>
        /// Builds the employees adapter; update and insert get the same eight column descriptions
        /// in the same order, and the delete list holds only employeeNumber.
        /// </summary>
        private DbDataAdapter createEmployees()
        {
            CommandoGegevens select = new CommandoGegevens();
            CommandoGegevens insert = new CommandoGegevens();
            CommandoGegevens delete = new CommandoGegevens();
            CommandoGegevens update = new CommandoGegevens();

            // SQL text comes from AppSettings keys of the form verb_table; AppSettings returns
            // null for a missing key, and that null becomes the command text.
            select.Commando = ConfigurationManager.AppSettings["select_employees"];
            update.Commando = ConfigurationManager.AppSettings["update_employees"];
            delete.Commando = ConfigurationManager.AppSettings["delete_employees"];
            insert.Commando = ConfigurationManager.AppSettings["insert_employees"];

            List<ParameterGegevens> parametersUpdate = new List<ParameterGegevens>();
            // Each description links a placeholder in the configured SQL to the DataTable column
            // of the same name, the DbType used to send it and the row version read during Update;
            // Current is the edited value.
            ParameterGegevens employeeNumber = new ParameterGegevens();
            employeeNumber.Naam = "@employeeNumber";
            employeeNumber.Kolom = "employeeNumber";
            employeeNumber.Type = DbType.Int32;
            employeeNumber.Versie = DataRowVersion.Current;
            parametersUpdate.Add(employeeNumber);
            ParameterGegevens lastName = new ParameterGegevens();
            lastName.Naam = "@lastName";
            lastName.Kolom = "lastName";
            lastName.Type = DbType.String;
            lastName.Versie = DataRowVersion.Current;
            parametersUpdate.Add(lastName);
            ParameterGegevens firstName = new ParameterGegevens();
            firstName.Naam = "@firstName";
            firstName.Kolom = "firstName";
            firstName.Type = DbType.String;
            firstName.Versie = DataRowVersion.Current;
            parametersUpdate.Add(firstName);
            ParameterGegevens extension = new ParameterGegevens();
            extension.Naam = "@extension";
            extension.Kolom = "extension";
            extension.Type = DbType.String;
            extension.Versie = DataRowVersion.Current;
            parametersUpdate.Add(extension);
            ParameterGegevens email = new ParameterGegevens();
            email.Naam = "@email";
            email.Kolom = "email";
            email.Type = DbType.String;
            email.Versie = DataRowVersion.Current;
            parametersUpdate.Add(email);
            ParameterGegevens officeCode = new ParameterGegevens();
            officeCode.Naam = "@officeCode";
            officeCode.Kolom = "officeCode";
            officeCode.Type = DbType.String;
            officeCode.Versie = DataRowVersion.Current;
            parametersUpdate.Add(officeCode);
            ParameterGegevens reportsTo = new ParameterGegevens();
            reportsTo.Naam = "@reportsTo";
            reportsTo.Kolom = "reportsTo";
            reportsTo.Type = DbType.Int32;
            reportsTo.Versie = DataRowVersion.Current;
            parametersUpdate.Add(reportsTo);
            ParameterGegevens jobTitle = new ParameterGegevens();
            jobTitle.Naam = "@jobTitle";
            jobTitle.Kolom = "jobTitle";
            jobTitle.Type = DbType.String;
            jobTitle.Versie = DataRowVersion.Current;
            parametersUpdate.Add(jobTitle);

            // Insert reuses the update descriptions; Added rows have only a Current version, which
            // is what these entries name.
            List<ParameterGegevens> parametersInsert = new List<ParameterGegevens>();
            parametersInsert.Add(employeeNumber);
            parametersInsert.Add(lastName);
            parametersInsert.Add(firstName);
            parametersInsert.Add(extension);
            parametersInsert.Add(email);
            parametersInsert.Add(officeCode);
            parametersInsert.Add(reportsTo);
            parametersInsert.Add(jobTitle);

            List<ParameterGegevens> parametersDelete = new List<ParameterGegevens>();
            // Deleted rows keep only their Original values and reading Current from them throws,
            // so the key is switched to Original before it goes into the delete list.
            employeeNumber.Versie = DataRowVersion.Original;
            parametersDelete.Add(employeeNumber);

            update.Parameters = parametersUpdate;
            delete.Parameters = parametersDelete;
            insert.Parameters = parametersInsert;

            // Commands are built here, after every Versie change above, so each DbParameter takes
            // the values the descriptions hold at this moment.
            return fabriek.createAdapter(this.factory, this.connectionString, select, insert, update, delete);
        }

        /// <summary>
        /// Builds the customers adapter with thirteen column descriptions shared by update and
        /// insert, and customerNumber alone as the delete key.
        /// </summary>
        private DbDataAdapter createCustomers()
        {
            CommandoGegevens select = new CommandoGegevens();
            CommandoGegevens insert = new CommandoGegevens();
            CommandoGegevens delete = new CommandoGegevens();
            CommandoGegevens update = new CommandoGegevens();

            select.Commando =  ConfigurationManager.AppSettings["select_customers"];
            update.Commando = ConfigurationManager.AppSettings["update_customers"];
            delete.Commando = ConfigurationManager.AppSettings["delete_customers"];
            insert.Commando = ConfigurationManager.AppSettings["insert_customers"];

            List<ParameterGegevens> parametersUpdate = new List<ParameterGegevens>();
            ParameterGegevens customerNumber = new ParameterGegevens();
            customerNumber.Naam = "@customerNumber";
            customerNumber.Kolom = "customerNumber";
            customerNumber.Type = DbType.Int32;
            customerNumber.Versie = DataRowVersion.Current;
            parametersUpdate.Add(customerNumber);
            ParameterGegevens customerName = new ParameterGegevens();
            customerName.Naam = "@customerName";
            customerName.Kolom = "customerName";
            customerName.Type = DbType.String;
            customerName.Versie = DataRowVersion.Current;
            parametersUpdate.Add(customerName);
            ParameterGegevens contactLastName = new ParameterGegevens();
            contactLastName.Naam = "@contactLastName";
            contactLastName.Kolom = "contactLastName";
            contactLastName.Type = DbType.String;
            contactLastName.Versie = DataRowVersion.Current;
            parametersUpdate.Add(contactLastName);
            ParameterGegevens contactFirstName = new ParameterGegevens();
            contactFirstName.Naam = "@contactFirstName";
            contactFirstName.Kolom = "contactFirstName";
            contactFirstName.Type = DbType.String;
            contactFirstName.Versie = DataRowVersion.Current;
            parametersUpdate.Add(contactFirstName);
            ParameterGegevens phone = new ParameterGegevens();
            phone.Naam = "@phone";
            phone.Kolom = "phone";
            phone.Type = DbType.String;
            phone.Versie = DataRowVersion.Current;
            parametersUpdate.Add(phone);
            ParameterGegevens addressLine1 = new ParameterGegevens();
            addressLine1.Naam = "@addressLine1";
            addressLine1.Kolom = "addressLine1";
            addressLine1.Type = DbType.String;
            addressLine1.Versie = DataRowVersion.Current;
            parametersUpdate.Add(addressLine1);
            ParameterGegevens addressLine2 = new ParameterGegevens();
            addressLine2.Naam = "@addressLine2";
            addressLine2.Kolom = "addressLine2";
            addressLine2.Type = DbType.String;
            addressLine2.Versie = DataRowVersion.Current;
            parametersUpdate.Add(addressLine2);
            ParameterGegevens city = new ParameterGegevens();
            city.Naam = "@city";
            city.Kolom = "city";
            city.Type = DbType.String;
            city.Versie = DataRowVersion.Current;
            parametersUpdate.Add(city);
            ParameterGegevens state = new ParameterGegevens();
            state.Naam = "@state";
            state.Kolom = "state";
            state.Type = DbType.String;
            state.Versie = DataRowVersion.Current;
            parametersUpdate.Add(state);
            ParameterGegevens postalCode = new ParameterGegevens();
            postalCode.Naam = "@postalCode";
            postalCode.Kolom = "postalCode";
            postalCode.Type = DbType.String;
            postalCode.Versie = DataRowVersion.Current;
            parametersUpdate.Add(postalCode);
            ParameterGegevens country = new ParameterGegevens();
            country.Naam = "@country";
            country.Kolom = "country";
            country.Type = DbType.String;
            country.Versie = DataRowVersion.Current;
            parametersUpdate.Add(country);
            ParameterGegevens salesRepEmployeeNumber = new ParameterGegevens();
            salesRepEmployeeNumber.Naam = "@salesRepEmployeeNumber";
            salesRepEmployeeNumber.Kolom = "salesRepEmployeeNumber";
            salesRepEmployeeNumber.Type = DbType.Int32;
            salesRepEmployeeNumber.Versie = DataRowVersion.Current;
            parametersUpdate.Add(salesRepEmployeeNumber);
            ParameterGegevens creditLimit = new ParameterGegevens();
            creditLimit.Naam = "@creditLimit";
            creditLimit.Kolom = "creditLimit";
            // creditLimit is sent as Double, so its value passes through binary floating point on
            // the way to the database.
            creditLimit.Type = DbType.Double;
            creditLimit.Versie = DataRowVersion.Current;
            parametersUpdate.Add(creditLimit);

            List<ParameterGegevens> parametersInsert = new List<ParameterGegevens>();
            parametersInsert.Add(customerNumber);
            parametersInsert.Add(customerName);
            parametersInsert.Add(contactLastName);
            parametersInsert.Add(contactFirstName);
            parametersInsert.Add(phone);
            parametersInsert.Add(addressLine1);
            parametersInsert.Add(addressLine2);
            parametersInsert.Add(city);
            parametersInsert.Add(state);
            parametersInsert.Add(postalCode);
            parametersInsert.Add(country);
            parametersInsert.Add(salesRepEmployeeNumber);
            parametersInsert.Add(creditLimit);

            List<ParameterGegevens> parametersDelete = new List<ParameterGegevens>();
            // The delete command reads the key of a deleted row, which only has an Original
            // version.
            customerNumber.Versie = DataRowVersion.Original;
            parametersDelete.Add(customerNumber);

            update.Parameters = parametersUpdate;
            delete.Parameters = parametersDelete;
            insert.Parameters = parametersInsert;
            return fabriek.createAdapter(this.factory, this.connectionString, select, insert, update, delete);
        }

        /// <summary>
        /// Builds the offices adapter; officeCode is a string key, and update and insert share nine
        /// descriptions in the same order, ending with territory.
        /// </summary>
        private DbDataAdapter createOffices()
        {
            CommandoGegevens select = new CommandoGegevens();
            CommandoGegevens insert = new CommandoGegevens();
            CommandoGegevens delete = new CommandoGegevens();
            CommandoGegevens update = new CommandoGegevens();

            select.Commando = ConfigurationManager.AppSettings["select_offices"];
            update.Commando = ConfigurationManager.AppSettings["update_offices"];
            delete.Commando = ConfigurationManager.AppSettings["delete_offices"];
            insert.Commando = ConfigurationManager.AppSettings["insert_offices"];

            List<ParameterGegevens> parametersUpdate = new List<ParameterGegevens>();
            ParameterGegevens officeCode = new ParameterGegevens();
            officeCode.Naam = "@officeCode";
            officeCode.Kolom = "officeCode";
            officeCode.Type = DbType.String;
            officeCode.Versie = DataRowVersion.Current;
            parametersUpdate.Add(officeCode);
            ParameterGegevens city = new ParameterGegevens();
            city.Naam = "@city";
            city.Kolom = "city";
            city.Type = DbType.String;
            city.Versie = DataRowVersion.Current;
            parametersUpdate.Add(city);
            ParameterGegevens phone = new ParameterGegevens();
            phone.Naam = "@phone";
            phone.Kolom = "phone";
            phone.Type = DbType.String;
            phone.Versie = DataRowVersion.Current;
            parametersUpdate.Add(phone);
            ParameterGegevens addressLine1 = new ParameterGegevens();
            addressLine1.Naam = "@addressLine1";
            addressLine1.Kolom = "addressLine1";
            addressLine1.Type = DbType.String;
            addressLine1.Versie = DataRowVersion.Current;
            parametersUpdate.Add(addressLine1);
            ParameterGegevens addressLine2 = new ParameterGegevens();
            addressLine2.Naam = "@addressLine2";
            addressLine2.Kolom = "addressLine2";
            addressLine2.Type = DbType.String;
            addressLine2.Versie = DataRowVersion.Current;
            parametersUpdate.Add(addressLine2);
            ParameterGegevens state = new ParameterGegevens();
            state.Naam = "@state";
            state.Kolom = "state";
            state.Type = DbType.String;
            state.Versie = DataRowVersion.Current;
            parametersUpdate.Add(state);
            // Here country comes before postalCode, the reverse of the customers list; a provider
            // that binds parameters by position needs the configured SQL to follow this order.
            ParameterGegevens country = new ParameterGegevens();
            country.Naam = "@country";
            country.Kolom = "country";
            country.Type = DbType.String;
            country.Versie = DataRowVersion.Current;
            parametersUpdate.Add(country);
            ParameterGegevens postalCode = new ParameterGegevens();
            postalCode.Naam = "@postalCode";
            postalCode.Kolom = "postalCode";
            postalCode.Type = DbType.String;
            postalCode.Versie = DataRowVersion.Current;
            parametersUpdate.Add(postalCode);
            ParameterGegevens territory = new ParameterGegevens();
            territory.Naam = "@territory";
            territory.Kolom = "territory";
            territory.Type = DbType.String;
            territory.Versie = DataRowVersion.Current;
            parametersUpdate.Add(territory);

            List<ParameterGegevens> parametersInsert = new List<ParameterGegevens>();
            parametersInsert.Add(officeCode);
            parametersInsert.Add(city);
            parametersInsert.Add(phone);
            parametersInsert.Add(addressLine1);
            parametersInsert.Add(addressLine2);
            parametersInsert.Add(state);
            parametersInsert.Add(country);
            parametersInsert.Add(postalCode);
            parametersInsert.Add(territory);

            List<ParameterGegevens> parametersDelete = new List<ParameterGegevens>();
            // Switched to Original for the same reason as the other delete keys: deleted rows only
            // carry Original values.
            officeCode.Versie = DataRowVersion.Original;
            parametersDelete.Add(officeCode);

            update.Parameters = parametersUpdate;
            delete.Parameters = parametersDelete;
            insert.Parameters = parametersInsert;
            return fabriek.createAdapter(this.factory, this.connectionString, select, insert, update, delete);
        }

        /// <summary>
        /// Builds the orderdetails adapter, whose rows are identified by orderNumber and
        /// productCode together; both key descriptions change Versie between the lists, while the
        /// three value columns stay Current.
        /// </summary>
        private DbDataAdapter createOrderDetails()
        {
            CommandoGegevens select = new CommandoGegevens();
            CommandoGegevens insert = new CommandoGegevens();
            CommandoGegevens delete = new CommandoGegevens();
            CommandoGegevens update = new CommandoGegevens();

            select.Commando = ConfigurationManager.AppSettings["select_orderdetails"];
            update.Commando = ConfigurationManager.AppSettings["update_orderdetails"];
            delete.Commando = ConfigurationManager.AppSettings["delete_orderdetails"];
            insert.Commando = ConfigurationManager.AppSettings["insert_orderdetails"];

            List<ParameterGegevens> parametersUpdate = new List<ParameterGegevens>();
            ParameterGegevens orderNumber = new ParameterGegevens();
            orderNumber.Naam = "@orderNumber";
            orderNumber.Kolom = "orderNumber";
            orderNumber.Type = DbType.Int32;
            // The update keys start as Original, so the command receives the key values the row
            // was loaded with even if the key columns were edited in the DataTable.
            orderNumber.Versie = DataRowVersion.Original;
            parametersUpdate.Add(orderNumber);
            ParameterGegevens productCode = new ParameterGegevens();
            productCode.Naam = "@productCode";
            productCode.Kolom = "productCode";
            productCode.Type = DbType.String;
            productCode.Versie = DataRowVersion.Original;
            parametersUpdate.Add(productCode);
            ParameterGegevens quantityOrdered = new ParameterGegevens();
            quantityOrdered.Naam = "@quantityOrdered";
            quantityOrdered.Kolom = "quantityOrdered";
            quantityOrdered.Type = DbType.Int32;
            quantityOrdered.Versie = DataRowVersion.Current;
            parametersUpdate.Add(quantityOrdered);
            ParameterGegevens priceEach = new ParameterGegevens();
            priceEach.Naam = "@priceEach";
            priceEach.Kolom = "priceEach";
            priceEach.Type = DbType.Double;
            priceEach.Versie = DataRowVersion.Current;
            parametersUpdate.Add(priceEach);
            ParameterGegevens orderLineNumber = new ParameterGegevens();
            orderLineNumber.Naam = "@orderLineNumber";
            orderLineNumber.Kolom = "orderLineNumber";
            orderLineNumber.Type = DbType.Int32;
            orderLineNumber.Versie = DataRowVersion.Current;
            parametersUpdate.Add(orderLineNumber);

            List<ParameterGegevens> parametersInsert = new List<ParameterGegevens>();
            // Added rows have no Original version, so both keys are set to Current before they go
            // into the insert list.
            orderNumber.Versie = DataRowVersion.Current;
            parametersInsert.Add(orderNumber);
            productCode.Versie = DataRowVersion.Current;
            parametersInsert.Add(productCode);
            parametersInsert.Add(quantityOrdered);
            parametersInsert.Add(priceEach);
            parametersInsert.Add(orderLineNumber);

            List<ParameterGegevens> parametersDelete = new List<ParameterGegevens>();
            // Deleted rows have only Original values, so both keys are set back to Original for
            // the delete list.
            orderNumber.Versie = DataRowVersion.Original;
            parametersDelete.Add(orderNumber);
            productCode.Versie = DataRowVersion.Original;
            parametersDelete.Add(productCode);

            update.Parameters = parametersUpdate;
            delete.Parameters = parametersDelete;
            insert.Parameters = parametersInsert;
            return fabriek.createAdapter(this.factory, this.connectionString, select, insert, update, delete);
        }

        /// <summary>
        /// Builds the orders adapter; orderNumber is the key and goes through the same Original,
        /// Current, Original sequence as in createOrderDetails, while the date, status, comments
        /// and customerNumber columns stay Current.
        /// </summary>
        private DbDataAdapter createOrders()
        {
            CommandoGegevens select = new CommandoGegevens();
            CommandoGegevens insert = new CommandoGegevens();
            CommandoGegevens delete = new CommandoGegevens();
            CommandoGegevens update = new CommandoGegevens();

            select.Commando = ConfigurationManager.AppSettings["select_orders"];
            update.Commando = ConfigurationManager.AppSettings["update_orders"];
            delete.Commando = ConfigurationManager.AppSettings["delete_orders"];
            insert.Commando = ConfigurationManager.AppSettings["insert_orders"];

            List<ParameterGegevens> parametersUpdate = new List<ParameterGegevens>();
            ParameterGegevens orderNumber = new ParameterGegevens();
            orderNumber.Naam = "@orderNumber";
            orderNumber.Kolom = "orderNumber";
            orderNumber.Type = DbType.Int32;
            // Original for update, so the command gets the order number the row was loaded with.
            orderNumber.Versie = DataRowVersion.Original;
            parametersUpdate.Add(orderNumber);
            ParameterGegevens orderDate = new ParameterGegevens();
            orderDate.Naam = "@orderDate";
            orderDate.Kolom = "orderDate";
            orderDate.Type = DbType.DateTime;
            orderDate.Versie = DataRowVersion.Current;
            parametersUpdate.Add(orderDate);
            ParameterGegevens requiredDate = new ParameterGegevens();
            requiredDate.Naam = "@requiredDate";
            requiredDate.Kolom = "requiredDate";
            requiredDate.Type = DbType.DateTime;
            requiredDate.Versie = DataRowVersion.Current;
            parametersUpdate.Add(requiredDate);
            ParameterGegevens shippedDate = new ParameterGegevens();
            shippedDate.Naam = "@shippedDate";
            shippedDate.Kolom = "shippedDate";
            shippedDate.Type = DbType.DateTime;
            shippedDate.Versie = DataRowVersion.Current;
            parametersUpdate.Add(shippedDate);
            ParameterGegevens status = new ParameterGegevens();
            status.Naam = "@status";
            status.Kolom = "status";
            status.Type = DbType.String;
            status.Versie = DataRowVersion.Current;
            parametersUpdate.Add(status);
            ParameterGegevens comments = new ParameterGegevens();
            comments.Naam = "@comments";
            comments.Kolom = "comments";
            comments.Type = DbType.String;
            comments.Versie = DataRowVersion.Current;
            parametersUpdate.Add(comments);
            ParameterGegevens customerNumber = new ParameterGegevens();
            customerNumber.Naam = "@customerNumber";
            customerNumber.Kolom = "customerNumber";
            customerNumber.Type = DbType.Int32;
            customerNumber.Versie = DataRowVersion.Current;
            parametersUpdate.Add(customerNumber);

            List<ParameterGegevens> parametersInsert = new List<ParameterGegevens>();
            // Current for insert, because a newly added order row has no Original version to read.
            orderNumber.Versie = DataRowVersion.Current;
            parametersInsert.Add(orderNumber);
            parametersInsert.Add(orderDate);
            parametersInsert.Add(requiredDate);
            parametersInsert.Add(shippedDate);
            parametersInsert.Add(status);
            parametersInsert.Add(comments);
            parametersInsert.Add(customerNumber);

            List<ParameterGegevens> parametersDelete = new List<ParameterGegevens>();
            // Back to Original for delete, the only version a deleted row still has.
            orderNumber.Versie = DataRowVersion.Original;
            parametersDelete.Add(orderNumber);

            update.Parameters = parametersUpdate;
            delete.Parameters = parametersDelete;
            insert.Parameters = parametersInsert;
            return fabriek.createAdapter(this.factory, this.connectionString, select, insert, update, delete);
        }

        /// <summary>
        /// Builds the payments adapter; a payment is identified by customerNumber and checkNumber
        /// together, and checkNumber is sent as a string.
        /// </summary>
        private DbDataAdapter createPayments()
        {
            CommandoGegevens select = new CommandoGegevens();
            CommandoGegevens insert = new CommandoGegevens();
            CommandoGegevens delete = new CommandoGegevens();
            CommandoGegevens update = new CommandoGegevens();

            select.Commando = ConfigurationManager.AppSettings["select_payments"];
            update.Commando = ConfigurationManager.AppSettings["update_payments"];
            delete.Commando = ConfigurationManager.AppSettings["delete_payments"];
            insert.Commando = ConfigurationManager.AppSettings["insert_payments"];

            List<ParameterGegevens> parametersUpdate = new List<ParameterGegevens>();
            ParameterGegevens customerNumber = new ParameterGegevens();
            customerNumber.Naam = "@customerNumber";
            customerNumber.Kolom = "customerNumber";
            customerNumber.Type = DbType.Int32;
            customerNumber.Versie = DataRowVersion.Current;
            // Unlike orders and orderdetails, the update keys here use Current, the edited values
            // of the row.
            parametersUpdate.Add(customerNumber);
            ParameterGegevens checkNumber = new ParameterGegevens();
            checkNumber.Naam = "@checkNumber";
            checkNumber.Kolom = "checkNumber";
            checkNumber.Type = DbType.String;
            checkNumber.Versie = DataRowVersion.Current;
            parametersUpdate.Add(checkNumber);
            ParameterGegevens paymentDate = new ParameterGegevens();
            paymentDate.Naam = "@paymentDate";
            paymentDate.Kolom = "paymentDate";
            paymentDate.Type = DbType.DateTime;
            paymentDate.Versie = DataRowVersion.Current;
            parametersUpdate.Add(paymentDate);
            ParameterGegevens amount = new ParameterGegevens();
            amount.Naam = "@amount";
            amount.Kolom = "amount";
            // amount is sent as Double, like the other money columns in this class.
            amount.Type = DbType.Double;
            amount.Versie = DataRowVersion.Current;
            parametersUpdate.Add(amount);

            List<ParameterGegevens> parametersInsert = new List<ParameterGegevens>();
            parametersInsert.Add(customerNumber);
            parametersInsert.Add(checkNumber);
            parametersInsert.Add(paymentDate);
            parametersInsert.Add(amount);

            List<ParameterGegevens> parametersDelete = new List<ParameterGegevens>();
            // Both parts of the key are switched to Original for delete, since a deleted row only
            // has Original values.
            customerNumber.Versie = DataRowVersion.Original;
            parametersDelete.Add(customerNumber);
            checkNumber.Versie = DataRowVersion.Original;
            parametersDelete.Add(checkNumber);

            update.Parameters = parametersUpdate;
            delete.Parameters = parametersDelete;
            insert.Parameters = parametersInsert;
            return fabriek.createAdapter(this.factory, this.connectionString, select, insert, update, delete);
            
        }

        /// <summary>
        /// Builds the products adapter with nine descriptions shared by update and insert;
        /// productCode is a string key and buyPrice and MSRP are sent as Double.
        /// </summary>
        private DbDataAdapter createProducts()
        {
            CommandoGegevens select = new CommandoGegevens();
            CommandoGegevens insert = new CommandoGegevens();
            CommandoGegevens delete = new CommandoGegevens();
            CommandoGegevens update = new CommandoGegevens();

            select.Commando = ConfigurationManager.AppSettings["select_products"];
            update.Commando = ConfigurationManager.AppSettings["update_products"];
            delete.Commando = ConfigurationManager.AppSettings["delete_products"];
            insert.Commando = ConfigurationManager.AppSettings["insert_products"];

            List<ParameterGegevens> parametersUpdate = new List<ParameterGegevens>();
            ParameterGegevens productCode = new ParameterGegevens();
            productCode.Naam = "@productCode";
            productCode.Kolom = "productCode";
            productCode.Type = DbType.String;
            productCode.Versie = DataRowVersion.Current;
            parametersUpdate.Add(productCode);
            ParameterGegevens productName = new ParameterGegevens();
            productName.Naam = "@productName";
            productName.Kolom = "productName";
            productName.Type = DbType.String;
            productName.Versie = DataRowVersion.Current;
            parametersUpdate.Add(productName);
            ParameterGegevens productLine = new ParameterGegevens();
            productLine.Naam = "@productLine";
            productLine.Kolom = "productLine";
            productLine.Type = DbType.String;
            productLine.Versie = DataRowVersion.Current;
            parametersUpdate.Add(productLine);
            ParameterGegevens productScale = new ParameterGegevens();
            productScale.Naam = "@productScale";
            productScale.Kolom = "productScale";
            productScale.Type = DbType.String;
            productScale.Versie = DataRowVersion.Current;
            parametersUpdate.Add(productScale);
            ParameterGegevens productVendor = new ParameterGegevens();
            productVendor.Naam = "@productVendor";
            productVendor.Kolom = "productVendor";
            productVendor.Type = DbType.String;
            productVendor.Versie = DataRowVersion.Current;
            parametersUpdate.Add(productVendor);
            ParameterGegevens productDescription = new ParameterGegevens();
            productDescription.Naam = "@productDescription";
            productDescription.Kolom = "productDescription";
            productDescription.Type = DbType.String;
            productDescription.Versie = DataRowVersion.Current;
            parametersUpdate.Add(productDescription);
            ParameterGegevens quantityInStock = new ParameterGegevens();
            quantityInStock.Naam = "@quantityInStock";
            quantityInStock.Kolom = "quantityInStock";
            quantityInStock.Type = DbType.Int32;
            quantityInStock.Versie = DataRowVersion.Current;
            parametersUpdate.Add(quantityInStock);
            ParameterGegevens buyPrice = new ParameterGegevens();
            buyPrice.Naam = "@buyPrice";
            buyPrice.Kolom = "buyPrice";
            buyPrice.Type = DbType.Double;
            buyPrice.Versie = DataRowVersion.Current;
            parametersUpdate.Add(buyPrice);
            ParameterGegevens MSRP = new ParameterGegevens();
            MSRP.Naam = "@MSRP";
            MSRP.Kolom = "MSRP";
            MSRP.Type = DbType.Double;
            MSRP.Versie = DataRowVersion.Current;
            parametersUpdate.Add(MSRP);

            List<ParameterGegevens> parametersInsert = new List<ParameterGegevens>();
            parametersInsert.Add(productCode);
            parametersInsert.Add(productName);
            parametersInsert.Add(productLine);
            parametersInsert.Add(productScale);
            parametersInsert.Add(productVendor);
            parametersInsert.Add(productDescription);
            parametersInsert.Add(quantityInStock);
            parametersInsert.Add(buyPrice);
            parametersInsert.Add(MSRP);

            List<ParameterGegevens> parametersDelete = new List<ParameterGegevens>();
            // The delete key reads the Original value, the only one a deleted product row keeps.
            productCode.Versie = DataRowVersion.Original;
            parametersDelete.Add(productCode);

            update.Parameters = parametersUpdate;
            delete.Parameters = parametersDelete;
            insert.Parameters = parametersInsert;
            return fabriek.createAdapter(this.factory, this.connectionString, select, insert, update, delete);

        }

        /// <summary>
        /// Loads one table into a new DataSet on each call, so callers never share a DataSet, and
        /// the table inside is named after the key. An unknown key makes the Dictionary indexer
        /// throw KeyNotFoundException, which is not caught here.
        /// </summary>
        public DataSet getDataSet(string tabel)
        {
            DataSet ds = new DataSet();
            // Fill opens the adapter's connection if it is closed and closes it again afterwards,
            // so no connection handling is needed here.
            adapters[tabel].Fill(ds, tabel);
            return ds;
        }

        /// <summary>
        /// Writes the Added, Modified and Deleted rows of the named table through that table's
        /// adapter and reports success as a bool. Because the lookup sits inside the try, an
        /// unknown table name also returns false instead of throwing.
        /// </summary>
        public bool updateDataSet(DataSet d, string tabel)
        {
            try
            {
                // Rows are sent one by one and, with the default settings, each row is accepted as
                // soon as its command succeeds; if a later row fails, earlier rows are already
                // stored and marked Unchanged while the rest remain pending.
                adapters[tabel].Update(d, tabel);
                return true;
            }
            catch (Exception ex)
            {
                // The error only goes to the console; callers learn about it solely through the
                // false return.
                Console.Out.WriteLine(ex.Message + " " + ex.StackTrace);
                return false;
            }
        }

        /// <summary>
        /// Saves an order table and its line table as one unit: both adapters' insert commands run
        /// on a fresh connection inside one transaction, which is committed only if both Update
        /// calls succeed. Returns true after a commit and false after a rollback.
        /// </summary>
        public bool updateOrder(DataSet order, DataSet orderLines)
        {
            // Stays false unless every step up to and including both AcceptChanges calls
            // completes.
            bool result = false;
            // A separate connection is used because a transaction belongs to one open connection
            // and every command taking part in it has to use that same connection.
            DbConnection conn = factory.CreateConnection();
            conn.ConnectionString = this.connectionString;
            conn.Open();
            // BeginTransaction needs the connection opened on the line before.
            DbTransaction trans = conn.BeginTransaction();
            // Only the InsertCommand of each adapter is attached to this connection and
            // transaction; the update and delete commands keep the adapter's own connection.
            DbDataAdapter orderAdapter = adapters["orders"];
            orderAdapter.InsertCommand.Connection = conn;
            orderAdapter.InsertCommand.Transaction = trans;
            DbDataAdapter orderDetailsAdapter = adapters["orderdetails"];
            orderDetailsAdapter.InsertCommand.Connection = conn;
            orderDetailsAdapter.InsertCommand.Transaction = trans;
            /*
             * the rows are accepted only when the transaction commits
             */
            orderAdapter.AcceptChangesDuringUpdate = false;
            // Without this, Update would mark rows Unchanged as soon as they are sent, so after a
            // rollback the DataSets would no longer show them as pending and a second attempt
            // would skip them.
            orderDetailsAdapter.AcceptChangesDuringUpdate = false;
            try
            {
                // Orders are written before lines, so an order row is already in the database when
                // lines carrying its orderNumber are inserted.
                orderAdapter.Update(order, "orders");
                orderDetailsAdapter.Update(orderLines, "orderdetails");
                trans.Commit();
                // Accepting only after Commit turns Added rows into Unchanged, so a later save
                // does not insert them a second time.
                order.Tables["orders"].AcceptChanges();
                orderLines.Tables["orderdetails"].AcceptChanges();
                result = true;
            }
            catch (Exception ex)
            {
                Console.WriteLine("fout" + ex.Message);
                // Rollback undoes what either Update wrote; since nothing was accepted, both
                // DataSets keep their pending changes for another attempt.
                trans.Rollback();
            }
            finally
            {
                // The adapters are shared with getDataSet and updateDataSet, so even after an
                // exception the default of true is restored and the transaction reference is
                // cleared. Otherwise later updates through these adapters would not accept their
                // rows or would refer to a finished transaction.
                orderAdapter.AcceptChangesDuringUpdate = true;
                orderDetailsAdapter.AcceptChangesDuringUpdate = true;
                orderAdapter.InsertCommand.Transaction = null;
                orderDetailsAdapter.InsertCommand.Transaction = null;
                conn.Close();
            }

            return result;
        }
    }
}
