using System;
using System.Data;

namespace ProductbeheerInterfaces
{
    /*
     * reading and saving the tables of classicmodels as DataSets
     */
    public interface IDataStorage
    {
        DataSet getDataSet(string tabel);

        bool updateDataSet(DataSet d, string tabel);

        /// <summary>
        /// false when a row is refused; the same DataSets can be saved again afterwards
        /// </summary>
        bool updateOrder(DataSet order, DataSet orderLines);
    }
}
