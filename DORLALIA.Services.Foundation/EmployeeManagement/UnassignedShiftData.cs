/*
 * Models unassigned-shift rows, each holding a store, a business date, an employee and a shift
 * string, and lets a list of them be streamed to SQL Server as table-valued parameter rows.
 * UnassignedShiftDataCollection is a List that also implements IEnumerable<SqlDataRecord>, the
 * form ADO.NET accepts for a structured parameter, and it yields one record per item in list
 * order. The record layout is StoreID int, BusinessDate datetime, EmployeeID int and Shift
 * varchar(2048). That layout must match the column order and types of the table type on the
 * server.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using Microsoft.SqlServer.Server;

namespace DORLALIA.Services.Foundation.EmployeeManagement
{
    public class UnassignedShiftData
    {
        #region Fields (4)
        private int storeID;
        /// <summary>
        /// Defaults to DateTime.MinValue, which lies below the smallest value SqlDateTime can hold.
        /// </summary>
        private DateTime businessDate;
        private int employeeID;
        private string shift;
        #endregion Fields

        #region Properties (4)

        public int StoreID
        {
            get { return this.storeID; }
            set { this.storeID = value; }
        }

        public DateTime BusinessDate
        {
            get { return this.businessDate; }
            set { this.businessDate = value; }
        }

        public int EmployeeID
        {
            get { return this.employeeID; }
            set { this.employeeID = value; }
        }

        public string Shift
        {
            get { return this.shift; }
            set { this.shift = value; }
        }

        #endregion Properties

        #region Constructors
        public UnassignedShiftData()
        {
            this.storeID = -1;
            this.businessDate = DateTime.MinValue;
            this.employeeID = -1;
            this.shift = null;
        }
        #endregion Constructors
    }

    public class UnassignedShiftDataCollection : List<UnassignedShiftData>, IEnumerable<SqlDataRecord>
    {
        #region IEnumerable<SqlDataRecord> Members

        /// <summary>
        /// An explicit interface implementation, so a plain foreach over the collection still
        /// yields UnassignedShiftData. Only code that treats the list as
        /// IEnumerable&lt;SqlDataRecord&gt; sees records.
        /// </summary>
        IEnumerator<SqlDataRecord> IEnumerable<SqlDataRecord>.GetEnumerator()
        {
            System.Data.SqlTypes.SqlInt32 sqlInt32Value;
            System.Data.SqlTypes.SqlDateTime sqlDateTimeValue;
            System.Data.SqlTypes.SqlString sqlStringValue;
            // One SqlDataRecord is reused and overwritten for every row. A consumer must read each
            // record before advancing; storing the yielded records would give N references showing
            // only the last row's values.
            SqlDataRecord sqlRow = new SqlDataRecord(new SqlMetaData("StoreID", SqlDbType.Int), new SqlMetaData("BusinessDate", SqlDbType.DateTime), new SqlMetaData("EmployeeID", SqlDbType.Int), new SqlMetaData("Shift", SqlDbType.VarChar, 2048));

            foreach (UnassignedShiftData row in this)
            {
                sqlInt32Value = row.StoreID;
                sqlRow.SetSqlInt32(0, sqlInt32Value);

                // Converting DateTime.MinValue, the constructor default, to SqlDateTime throws
                // SqlTypeException, so each row needs a real date before enumeration.
                sqlDateTimeValue = row.BusinessDate;
                sqlRow.SetSqlDateTime(1, sqlDateTimeValue);

                sqlInt32Value = row.EmployeeID;
                sqlRow.SetSqlInt32(2, sqlInt32Value);

                // A null Shift becomes SqlString.Null and is sent as a database NULL.
                sqlStringValue = row.Shift;
                sqlRow.SetSqlString(3, sqlStringValue);

                yield return sqlRow;
            }

            yield break;
        }

        #endregion

    }
}
