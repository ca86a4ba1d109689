using System;
using System.Configuration;
using System.Data.Common;
using Xunit;

/*
 * the tests share one database, so they run one at a time
 */
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ProductbeheerTests
{
    static class Database
    {
        /*
         * run a statement on classicmodels and give back the first value it reads
         */
        public static object Sql(String sql)
        {
            // each call opens its own connection and closes it even when the statement throws
            ConnectionStringSettings css = ConfigurationManager.ConnectionStrings["classicmodels"];
            DbConnection conn = DbProviderFactories.GetFactory(css.ProviderName).CreateConnection();
            conn.ConnectionString = css.ConnectionString;
            conn.Open();
            try
            {
                DbCommand command = conn.CreateCommand();
                command.CommandText = sql;
                // null for a statement that reads nothing, such as DELETE; COUNT(*) comes back as
                // a long
                return command.ExecuteScalar();
            }
            finally
            {
                conn.Close();
            }
        }
    }
}
