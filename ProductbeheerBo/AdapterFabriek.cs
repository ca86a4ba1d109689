/*
 * Builds a provider-neutral DbDataAdapter from up to four command descriptions, each holding SQL
 * text and a list of parameter descriptions. createAdapter makes one connection from the factory
 * and turns every non-null description into a command on that connection through createCommand.
 * zetParameterCommando fills in each command's parameters before the command is assigned to its
 * adapter slot. The connection is only configured here, never opened.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ProductbeheerBo
{
    class AdapterFabriek
    {
        /// <summary>
        /// Sets the four mapping fields of a parameter in one call: placeholder name, database
        /// type, the DataTable column it reads and which row version supplies the value.
        /// </summary>
        private void setColumnEnVersion(DbParameter parm, string parameter, DbType type, string column, DataRowVersion version)
        {
            parm.ParameterName = parameter;
            parm.DbType = type;
            parm.SourceColumn = column;
            parm.SourceVersion = version;
        }
        
        private DbCommand createCommand(DbConnection conn, string text)
        {
            DbCommand comm = conn.CreateCommand();
            comm.CommandText = text;
            return comm;
        }

        /// <summary>
        /// Adds one DbParameter per description, in list order; a null list leaves the command
        /// without parameters. During DbDataAdapter.Update each parameter takes its value from
        /// SourceColumn of the row being written, using the row version named in SourceVersion.
        /// </summary>
        private void zetParameterCommando(ref DbCommand commando, List<ParameterGegevens> parameters)
        {
            if (parameters != null)
            {
                foreach(ParameterGegevens parmGegev in parameters)
                {
                    DbParameter parameter = commando.CreateParameter();
                    parameter.ParameterName = parmGegev.Naam;
                    parameter.SourceColumn = parmGegev.Kolom;
                    parameter.DbType = parmGegev.Type;
                    parameter.SourceVersion = parmGegev.Versie;
                    commando.Parameters.Add(parameter);
                }
            }
        }

        public DbDataAdapter createAdapter(DbProviderFactory factory, string connectionString, CommandoGegevens select, CommandoGegevens insert, CommandoGegevens update, CommandoGegevens delete)
        {
            DbDataAdapter adapter = factory.CreateDataAdapter();
            DbConnection conn = factory.CreateConnection();
            // AddWithKey makes Fill also copy primary key information into the DataTable, so
            // loaded rows carry their key constraint.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            conn.ConnectionString = connectionString;

            // A null description leaves that command unset on the adapter.
            if (select != null)
            {
                DbCommand cSelect = createCommand(conn, select.Commando);
                this.zetParameterCommando(ref cSelect, select.Parameters);
                adapter.SelectCommand = cSelect;
            }

            if (insert != null)
            {
                DbCommand cInsert = createCommand(conn, insert.Commando);
                this.zetParameterCommando(ref cInsert, insert.Parameters);
                adapter.InsertCommand = cInsert;
            }

            if(delete != null)
            {
                DbCommand cDelete = createCommand(conn, delete.Commando);
                this.zetParameterCommando(ref cDelete, delete.Parameters);
                adapter.DeleteCommand = cDelete;
            }

            if (update != null)
            {
                DbCommand cUpdate = createCommand(conn, update.Commando);
                this.zetParameterCommando(ref cUpdate, update.Parameters);
                adapter.UpdateCommand = cUpdate;
            }

            return adapter;
        }
    }
}
