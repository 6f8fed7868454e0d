using System.Runtime.InteropServices;

namespace Galtarix.IObroVia
{
	/// <summary>
	/// Formats values as SQL literals for the database engine in use.
	/// </summary>
	public interface IDorvolinSQLFormatterHelper
	{
		string DateFormat(string strDate);
		string BooleanFormat(bool bValue);
		string StringFormat(string strValue);
		string FormatColumnName(string strColumnName);
		string ReplaceSingleQuotes(string strValue);
		string GuidFormat(string strValue);
	}

	/// <summary>
	/// One table of an export: its name, columns and order by columns.
	/// </summary>
	[ComVisible(true)]
	public interface IDorvolinExportTable
	{
		string TableName { get; }
		string Columns { get; }
		string OrderByColumns { get; }
		string GetFieldName(int nFieldIndex);
	}

	/// <summary>
	/// The tables of an export and the where clause they share.
	/// </summary>
	[ComVisible(true)]
	public interface IDorvolinExportTables
	{
		void AddTable(string strTable, string strColumns);
		void AddTable(string strTable, string strColumns, string strOrderByColumns);
		void InsertTable(int nIndex, string strTable, string strColumns);
		void InsertTable(int nIndex, string strTable, string strColumns, string strOrderByColumns);
		void AddWhereCondition(string strWhereCondition);
		string FormatExportStatement(IDorvolinExportTable oExportTable);
	}
}
