/*
 * Collects the tables and columns a query reads, keyed by table name, where each SourceTable holds
 * an ordered list of distinct column names. Append and MergeTarget add one column at a time. Merge
 * copies tables from another Source, taking either the tables whose raw name starts with LY or the
 * others, and keys them by the name with that prefix removed.
 */
using System.Collections.Generic;

namespace DORLALIA.Services.Foundation.Reporting
{
    public class Source
    {
        private Dictionary<string, SourceTable> tables;

        public Dictionary<string, SourceTable> Tables
        {
            get { return tables; }
            set { tables = value; }
        }

        public Source()
            : base()
        {
            tables = new Dictionary<string, SourceTable>();
        }

        public void Append(string name)
        {
            // The name must contain a dot: 'Sales.Amount' gives table Sales and column Amount,
            // 'a.b.c' uses only a and b, and a name with no dot throws IndexOutOfRangeException.
            string[] s = name.Split('.');
            string tableName = s[0];
            string columnName = s[1];

            // Keys here are raw names, so 'LYSales' keeps its prefix, unlike keys added by Merge.
            if (!tables.ContainsKey(tableName))
                tables.Add(tableName, new SourceTable(tableName));
            if (!tables[tableName].Columns.Contains(columnName))
                tables[tableName].Columns.Add(columnName);
        }

        public void Merge(Source anotherSource, bool LY = false)
        {
            foreach (SourceTable sourceTable in anotherSource.Tables.Values)
            {
                // With LY true only tables whose raw name starts with LY are taken, with LY false
                // only the rest; 'LYSales' merged with LY true lands under key 'Sales'.
                if (LY && sourceTable.IsLY)
                {
                    if (!tables.ContainsKey(sourceTable.Name))
                        tables.Add(sourceTable.Name, sourceTable);
                    foreach (string c in sourceTable.Columns)
                        if (!tables[sourceTable.Name].Columns.Contains(c))
                            tables[sourceTable.Name].Columns.Add(c);
                }

                if (!LY && !sourceTable.IsLY)
                {
                    if (!tables.ContainsKey(sourceTable.Name))
                        tables.Add(sourceTable.Name, sourceTable);
                    foreach (string c in sourceTable.Columns)
                        if (!tables[sourceTable.Name].Columns.Contains(c))
                            tables[sourceTable.Name].Columns.Add(c);
                }
            }
        }

        public void MergeTarget(string tableName, string targetSource)
        {
            if (!tables.ContainsKey(tableName))
                tables.Add(tableName, new SourceTable(tableName));
            if (!tables[tableName].Columns.Contains(targetSource))
                tables[tableName].Columns.Add(targetSource);
        }
    }

    public class SourceTable
    {
        private string name;
        private List<string> columns;

        public string Name
        {
            // Strips a leading 'LY': 'LYSales' reads as 'Sales', while the stored name and IsLY
            // keep the prefix.
            get { if (name.StartsWith("LY")) return name.Substring(2); return name; }
            set { name = value; }
        }

        public bool IsLY
        {
            get { return name.StartsWith("LY"); }
        }

        public List<string> Columns
        {
            get { return columns; }
            set { columns = value; }
        }

        /// <summary>
        /// Leaves name and columns null, so Name, IsLY and column adds fail until both are set.
        /// </summary>
        public SourceTable()
        {
            name = null;
            columns = null;
        }

        public SourceTable(string name)
        {
            this.name = name;
            columns = new List<string>(); 
        }
    }
}
