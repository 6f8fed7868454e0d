/*
 * Describes tables to export and builds SELECT statements for them. Each table has a name, a
 * comma-separated column list and an optional ORDER BY list. A COM-visible collection keeps the
 * tables in order and holds one WHERE clause. FormatExportStatement combines one table with that
 * shared clause and the table's own ORDER BY.
 */
using System;
using Galtarix.IObroVia;
using System.Runtime.InteropServices;

namespace Galtarix.ObroVia
{
    public class DorvolinExportTable : IDorvolinExportTable
    {
        public DorvolinExportTable(string strTableName, string strColumns)
            : this(strTableName, strColumns, "")
        {
        }

        private string m_strTableName = "";
        private string m_strColumns = "";
        private String[] m_strColumnsArray;
        private string m_strOrderByColumns = "";

        public DorvolinExportTable(string strTableName,
                              string strColumns,
                              string strOrderByColumns)
        {
            m_strTableName = strTableName;
            m_strColumns = strColumns;

            // Splits only on commas and does not trim, so "A, B" stores " B" at index 1;
            // GetFieldName returns entries exactly as split.
            m_strColumnsArray = strColumns.Split(new char[] { ',' });

            m_strOrderByColumns = strOrderByColumns;
        }

        /// <summary>
        /// The property that returns the Table Name.
        /// </summary>
        public string TableName { get { return m_strTableName; } }
        /// <summary>
        /// The properity that returns the Columns requested for a given table.
        /// </summary>
        public string Columns { get { return m_strColumns; } }
        /// <summary>
        /// The properity that returns the order by columns requested for a given table.
        /// </summary>
        public string OrderByColumns { get { return m_strOrderByColumns; } }
        /// <summary>
        /// This method quickly returns the indexed field name.
        /// </summary>
        /// <param name="nFieldIndex">Zero based index of the column.</param>
        /// <returns>The column name at the given index.</returns>
        public string GetFieldName(int nFieldIndex)
        {
            // An index outside 0 to column count minus one throws IndexOutOfRangeException.
            return m_strColumnsArray[nFieldIndex];
        }
    }


    /// <summary>
    /// Summary description for DorvolinExportTables.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), Guid("F9310064-FF9D-4cd5-A8CE-8374F4F7159E"), ProgId("ObroVia.DorvolinExportTables"), ComVisible(true)]
	public class DorvolinExportTables : IDorvolinExportTables
	{
		public void AddTable(string strTable, string strColumns)
		{
			this.m_oTables.Add( new DorvolinExportTable( strTable, strColumns ) );
		}

		public void AddTable(string strTable, string strColumns, string strOrderByColumns)
		{
			DorvolinExportTable oTable = new DorvolinExportTable( strTable, strColumns, strOrderByColumns );
			this.m_oTables.Add( oTable );
		}

		public void InsertTable(int nIndex, string strTable, string strColumns)
		{
			// Follows ArrayList.Insert rules: nIndex may range from 0 to Count, and anything else
			// throws ArgumentOutOfRangeException.
			this.m_oTables.Insert(nIndex,
									new DorvolinExportTable( strTable, strColumns ) );
		}
 
		public void InsertTable(int nIndex, string strTable, string strColumns, string strOrderByColumns)
		{
			DorvolinExportTable oTable = new DorvolinExportTable( strTable, strColumns, strOrderByColumns );
			this.m_oTables.Insert( nIndex, oTable );
		}

		public void AddWhereCondition(string strWhereCondition)
		{
			// The first condition gets the "WHERE " prefix and later ones are joined with " AND ".
			// For example, "A=1" then "B=2" gives "WHERE A=1 AND B=2". Conditions can't be
			// removed, and they apply to every table's statement.
			if ( m_strWhereClause.Length == 0 )
			{
				m_strWhereClause = "WHERE ";
			}
			else
			{
				m_strWhereClause += " AND ";
			}

			m_strWhereClause += strWhereCondition;
		}

		public string FormatExportStatement(IDorvolinExportTable oExportTable)
		{
			string strOrderByClause = FormatOrderByClause(oExportTable);

			// Empty WHERE or ORDER BY parts leave extra spaces, so "a,b" from T gives "SELECT a,b
			// FROM T   ".
			return String.Format("SELECT {0} FROM {1} {2} {3} ",
									oExportTable.Columns,
									oExportTable.TableName, 
									m_strWhereClause,
									strOrderByClause );
		}



		[ComVisible(false)]
		public System.Collections.ArrayList Tables { get { return m_oTables; } }

		private string m_strWhereClause = "";
		/// <summary>
		/// Keeps tables in add or insert order; the Tables property returns this same list.
		/// </summary>
		private System.Collections.ArrayList m_oTables = new System.Collections.ArrayList();

		#region Private Member Functions

		private string FormatOrderByClause(IDorvolinExportTable oExportTable)
		{
			string strOrderByClause = "";

			string strOrderByColumns = oExportTable.OrderByColumns;

			// An empty order-by string, the default from the two-argument constructor, produces no
			// ORDER BY clause.
			if ( strOrderByColumns.Length > 0 )
			{
				strOrderByClause = string.Format("ORDER BY {0}", strOrderByColumns);
			}

			return strOrderByClause;

		}
		#endregion
	}
}
