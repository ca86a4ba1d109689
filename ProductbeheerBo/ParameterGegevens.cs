/*
 * Describes one command parameter by its name, DbType, source column and the DataRowVersion to
 * read, all kept as plain get and set properties with no validation, in the shape of the mapping
 * fields an ADO.NET parameter carries.
 */
using System;
using System.Data;

namespace ProductbeheerBo
{
    class ParameterGegevens
    {
        private String naam;
        public String Naam
        {
            get { return naam; }
            set { naam = value; }
        }

        private DbType type;
        public DbType Type
        {
            get { return type; }
            set { type = value; }
        }

        private String kolom;
        public String Kolom
        {
            get { return kolom; }
            set { kolom = value; }
        }

        private DataRowVersion versie;
        public DataRowVersion Versie
        {
            get { return versie; }
            set { versie = value; }
        }
    }
}
