/*
 * Example host of ObroVia (029), standing in for the data layer that is not in the repo: it shows
 * the SQL formatter's literals, makes two tables on PostgreSQL, builds the export SELECT of each
 * with DorvolinExportTables (tables, columns, order, WHERE conditions from the formatter) and runs
 * it, printing the rows. The connection string is OBROVIA_PG, else the one in README.
 */
using System;
using System.Collections.Generic;
using Galtarix.IObroVia;
using Galtarix.ObroVia;
using Npgsql;

/// <summary>
/// Execute binds its values in order as parameters p0, p1 and so on. MakeTable drops and recreates
/// its table before inserting, so every run starts from the same rows. Row turns the date and batch
/// strings into DateTime and Guid values first, so each column gets a value of its own type. Main
/// prints the formatter's literals, then formats each export table's statement, runs it, and prints
/// a header of the table's trimmed field names followed by each row, with dates as yyyy-MM-dd.
/// </summary>
static class Program
{
    const string BatchA = "5F1C2B7E-0A4D-4C8B-9E21-7D3A6B0C4E55";
    const string BatchB = "0B9D8C7A-6E5F-4A3B-8C2D-1E0F9A8B7C6D";

    static void Execute(NpgsqlConnection conn, string sql, params object[] values)
    {
        using (var cmd = new NpgsqlCommand(sql, conn))
        {
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("p" + i, values[i]);
            cmd.ExecuteNonQuery();
        }
    }

    static void MakeTable(NpgsqlConnection conn, string table, IEnumerable<object[]> rows)
    {
        Execute(conn, "DROP TABLE IF EXISTS " + table);
        Execute(conn, "CREATE TABLE " + table + " (id integer PRIMARY KEY, title varchar(80), owner varchar(80), " +
                      "scanned date, archived smallint, batch uuid, pages integer)");
        foreach (object[] row in rows)
            Execute(conn, "INSERT INTO " + table + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", row);
    }

    static object[] Row(int id, string title, string owner, string scanned, short archived, string batch, int pages)
    {
        return new object[] { id, title, owner, DateTime.Parse(scanned), archived, Guid.Parse(batch), pages };
    }

    static int Main()
    {
        IDorvolinSQLFormatterHelper fmt = new DorvolinSqlFormatterHelper();
        Console.WriteLine("SQL literals:");
        Console.WriteLine("  DateFormat(\"2023-06-01\")      " + fmt.DateFormat("2023-06-01"));
        Console.WriteLine("  DateFormat(null)              " + fmt.DateFormat(null));
        Console.WriteLine("  BooleanFormat(true / false)   " + fmt.BooleanFormat(true) + " / " + fmt.BooleanFormat(false));
        Console.WriteLine("  StringFormat(\"O'Brien's\")     " + fmt.StringFormat("O'Brien's"));
        Console.WriteLine("  GuidFormat(\"" + BatchA + "\") " + fmt.GuidFormat(BatchA));
        Console.WriteLine("  FormatColumnName(\"title\")     " + fmt.FormatColumnName("title"));

        string connString = Environment.GetEnvironmentVariable("OBROVIA_PG");
        if (string.IsNullOrEmpty(connString))
            connString = "Host=localhost;Username=obrovia;Password=obrovia;Database=obrovia";
        using (var conn = new NpgsqlConnection(connString))
        {
            conn.Open();
            MakeTable(conn, "obrovia_documents", new[] {
                Row(1, "Invoice 17", "O'Brien", "2023-05-10", 0, BatchA, 2),
                Row(2, "Invoice 18", "O'Brien", "2023-07-02", 0, BatchA, 3),
                Row(3, "Delivery note", "O'Brien", "2023-08-15", 1, BatchA, 1),
                Row(4, "Contract", "Smith", "2023-09-01", 0, BatchA, 12),
                Row(5, "Letter", "O'Brien", "2023-06-20", 0, BatchB, 1),
                Row(6, "Reminder", "O'Brien", "2023-06-01", 0, BatchA, 1) });
            MakeTable(conn, "obrovia_documents_old", new[] {
                Row(10, "Order 2", "O'Brien", "2023-06-11", 0, BatchA, 4),
                Row(11, "Order 1", "O'Brien", "2023-06-03", 0, BatchA, 2),
                Row(12, "Order 0", "O'Brien", "2023-04-30", 0, BatchA, 2) });

            DorvolinExportTables export = new DorvolinExportTables();
            IDorvolinExportTables tables = export;
            tables.AddTable("obrovia_documents", "id, title, owner, scanned, pages", "scanned, id");
            tables.InsertTable(0, "obrovia_documents_old", "title, scanned");
            tables.AddWhereCondition("archived = " + fmt.BooleanFormat(false));
            tables.AddWhereCondition("scanned >= " + fmt.DateFormat("2023-06-01"));
            tables.AddWhereCondition("owner = " + fmt.StringFormat("O'Brien"));
            tables.AddWhereCondition("batch = " + fmt.GuidFormat(BatchA));

            foreach (IDorvolinExportTable table in export.Tables)
            {
                string sql = tables.FormatExportStatement(table);
                Console.WriteLine();
                Console.WriteLine(table.TableName + ": " + sql);
                using (var cmd = new NpgsqlCommand(sql, conn))
                using (var reader = cmd.ExecuteReader())
                {
                    var header = new List<string>();
                    for (int i = 0; i < reader.FieldCount; i++)
                        header.Add(table.GetFieldName(i).Trim());
                    Console.WriteLine("  " + string.Join(" | ", header));
                    while (reader.Read())
                    {
                        var values = new List<string>();
                        for (int i = 0; i < reader.FieldCount; i++)
                            values.Add(reader.GetValue(i) is DateTime d ? d.ToString("yyyy-MM-dd") : reader.GetValue(i).ToString());
                        Console.WriteLine("  " + string.Join(" | ", values));
                    }
                }
            }
        }
        return 0;
    }
}
