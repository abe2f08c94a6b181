/*
 * Loads a list of language items, from a file, a memory stream or a ready list, and writes each
 * item's translated text into database tables through the connection given at construction.
 * RunUpdate walks the items in order, prints each to the console and dispatches on ItemType to one
 * of four private writers for header, table, field and static entries. Header and static entries
 * are replaced by a delete followed by an insert, while table and field entries are counted first
 * and then updated or inserted. Table, field and static tokens are dot-separated, and their first
 * part must name the item kind or the item is skipped. Each statement is built as a string with
 * values passed through SqlFunc.Escape and runs as its own call on the shared connection.
 */
using System;

namespace VelvoVex.Tools.Language
{
    public class LangLoader
    {
        /// <summary>
        /// The target tables are built from these prefixes: "ctb" alone for headers, "ctbcfd"
        /// (tablePrefix + fieldPrefix) for table entries, "cfd" alone for field entries and
        /// "ctbcsl" (tablePrefix + staticPrefix) for static entries.
        /// </summary>
        public const string tablePrefix = "ctb";

        public const string fieldPrefix = "cfd";

        public const string staticPrefix = "csl";

        /// <summary>
        /// The loader never opens or closes this connection, so the caller must keep it connected
        /// for every RunUpdate call.
        /// </summary>
        private VelvoVex.SQL.SqlConnection SqlCon; //the read/write database connection
        public LangLoader(VelvoVex.SQL.SqlConnection csql)
        {
            SqlCon = csql;
        }

        /// <summary>
        /// Reads the list from the named file and returns the count from the list overload.
        /// </summary>
        public int RunUpdate(String filename)
        {
            LangItemList items = LangItemList.Load(filename);
            return RunUpdate(items);
        }


        /// <summary>
        /// Same as the file overload, but reads from an in-memory stream; how the stream is
        /// positioned or consumed is left to LangItemList.Load.
        /// </summary>
        public int RunUpdate(System.IO.MemoryStream ms)
        {
            LangItemList items = LangItemList.Load(ms);
            return RunUpdate(items);
        }

        /// <summary>
        /// Returns the number of items visited, not the number written. An item whose ItemType
        /// matches no case, or whose writer returns early on a bad token prefix, still adds one. An
        /// empty list returns 0. An exception from a writer stops the loop, and rows written for
        /// earlier items stay, because no transaction is opened here.
        /// </summary>
        public int RunUpdate(LangItemList langList)
        {
            int NumberOfWords = 0;

            foreach (LangItem currentItem in langList.ItemList)
            {
                // Printed before the write, so if a write throws, the last console line names the
                // item being processed.
                Console.WriteLine(currentItem.ItemType.ToString() + " : " + currentItem.Lang + " : " + currentItem.Token);

                switch (currentItem.ItemType)
                {
                    case LangItem.HeaderType:
                        {
                            UpdateHeader(currentItem);
                            break;
                        }
                    case LangItem.TableType:
                        {
                            UpdateTable(currentItem);
                            break;
                        }
                    case LangItem.FieldType:
                        {
                            UpdateField(currentItem);
                            break;
                        }
                    case LangItem.StaticType:
                        {
                            UpdateStatic(currentItem);
                            break;
                        }
                }

                NumberOfWords++;

            }

            return NumberOfWords;
          
        }


        /// <summary>
        /// Deleting first leaves a single header row for this token and language when the same
        /// header is loaded twice. The delete and insert are separate calls, so if the insert
        /// throws, the old row is already gone.
        /// </summary>
        private void UpdateHeader(LangItem curItem)
        {

            String sql = "DELETE FROM " + tablePrefix;
            sql += " WHERE ctb2_tablename='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Token) + "'";
            sql += " AND ctb2_language='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";
            SqlCon.ExecuteNoReturn(sql);


            sql = "INSERT INTO " + tablePrefix;
            sql += "   (ctb2_language, ctb2_tablename, ctb2_description, ctb2_update) ";
            sql += "VALUES ";
            sql += "('" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";
            sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Token) + "'";
            sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Text) + "'";
            // The update time is formatted by CommonFunctions.DateTimeToString and then quoted
            // into the statement.
            sql += ",'" + CommonFunctions.DateTimeToString(curItem.Updated) + "')";

            SqlCon.ExecuteNoReturn(sql);
        }



        /// <summary>
        /// Expects a token shaped "table.&lt;name&gt;": "table.orders" gives tname "orders". A
        /// token that starts with "table" but has no dot makes Split return one element, so reading
        /// index 1 throws IndexOutOfRangeException.
        /// </summary>
        private void UpdateTable(LangItem curItem)
        {
            bool update = false;

            // StartsWith is case-sensitive, so a token such as "Table.orders" is skipped without
            // any message.
            if (!curItem.Token.StartsWith("table")) return; // table stored wrong!

            string tname = curItem.Token.Split(new char[] { '.' })[1];

            string sql = "SELECT COUNT(*) FROM ";
            sql += tablePrefix + fieldPrefix;
            sql += " WHERE ctb2_tablename='" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
            sql += " AND ctb2_language='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";


            // A count above zero means a row for this table and language exists, so its
            // description is updated. Otherwise a new row is inserted, which keeps one row per
            // table and language.
            int c = SqlCon.QueryInt32(sql);
            if (c > 0)
                update = true;


            if (update)
            {
                sql = "UPDATE " + tablePrefix + fieldPrefix;
                sql += " SET ctb2_description='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Text) + "' ";
                sql += " WHERE ctb2_tablename='" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
                sql += " AND ctb2_language='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";

            }
            else
            {
                sql = "INSERT INTO " + tablePrefix + fieldPrefix;
                sql += "   (ctb2_tablename, ctb2_language, ctb2_description) ";
                sql += "VALUES ";
                sql += "('" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
                sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";
                sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Text) + "')";

            }

            SqlCon.ExecuteNoReturn(sql);
        }


        /// <summary>
        /// Expects "field.&lt;table&gt;.&lt;field&gt;": "field.orders.total" gives tname "orders"
        /// and fname "total". Fewer than three parts throws IndexOutOfRangeException, and parts
        /// after the third are ignored.
        /// </summary>
        private void UpdateField(LangItem curItem)
        {
            bool update = false;

            if (!curItem.Token.StartsWith("field")) return; // field stored wrong!

            string[] sArr = curItem.Token.Split(new char[] { '.' });

            string tname = sArr[1];
            string fname = sArr[2];
           
            string sql = "SELECT COUNT(*) FROM ";
            sql += fieldPrefix + " ";
            sql += " WHERE ctb2_tablename='" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
            sql += " AND ctb2_name='" + VelvoVex.SQL.SqlFunc.Escape(fname) + "'";

            // This first count ignores language. If the table and field have no row in any
            // language, the item is dropped, so a field must already be known before a translation
            // can be added for it.
            if (SqlCon.QueryInt32(sql) == 0) return;

            sql = "SELECT COUNT(*) FROM ";
            sql += fieldPrefix + " ";
            sql += " WHERE ctb2_tablename='" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
            sql += " AND ctb2_name='" + VelvoVex.SQL.SqlFunc.Escape(fname) + "'";
            sql += " AND ctb2_language='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";
            

            // The second count adds the language and chooses between updating that translation and
            // inserting a new one.
            int c = SqlCon.QueryInt32(sql);
            if (c > 0)
                update = true;


            if (update)
            {
                sql = "UPDATE " + fieldPrefix + " ";
                sql += " SET ctb2_description='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Text) + "' ";
                sql += " WHERE ctb2_tablename='" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
                sql += " AND ctb2_name='" + VelvoVex.SQL.SqlFunc.Escape(fname) + "'";
                sql += " AND ctb2_language='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";

            }
            else
            {
                sql = "INSERT INTO " + fieldPrefix;
                sql += "   (ctb2_tablename, ctb2_name, ctb2_language, ctb2_description) ";
                sql += "VALUES ";
                sql += "('" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
                sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(fname) + "'";
                sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";
                sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Text) + "')";

            }

            SqlCon.ExecuteNoReturn(sql);
        }


        /// <summary>
        /// Expects "static.&lt;table&gt;.&lt;name&gt;": "static.orders.title" gives tname "orders"
        /// and sname "title", and like the field writer it needs at least three parts. There is no
        /// existence check; delete-then-insert turns a repeated item into one row rather than
        /// duplicates.
        /// </summary>
        private void UpdateStatic(LangItem curItem)
        {
            if (!curItem.Token.StartsWith("static")) return; // static stored wrong!

            string[] sArr = curItem.Token.Split(new char[] { '.' });

            string tname = sArr[1];
            string sname = sArr[2];

            string sql = "DELETE FROM " + tablePrefix + staticPrefix;
            sql += " WHERE ctb2_tablename='" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
            sql += " AND ctb2_staticname='" + VelvoVex.SQL.SqlFunc.Escape(sname) + "'";
            sql += " AND ctb2_language='" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";

            SqlCon.ExecuteNoReturn(sql);

            sql = "INSERT INTO " + tablePrefix + staticPrefix;
            sql += "   (ctb2_tablename, ctb2_staticname, ctb2_language, ctb2_description) ";
            sql += "VALUES ";
            sql += "('" + VelvoVex.SQL.SqlFunc.Escape(tname) + "'";
            sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(sname) + "'";
            sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Lang) + "'";
            sql += ",'" + VelvoVex.SQL.SqlFunc.Escape(curItem.Text) + "')";

            SqlCon.ExecuteNoReturn( sql);
        }

    }


    
}
