/*
 * Shared helpers: lenient value conversion with fixed fallbacks, Chinese numerals for section
 * headings, an IP allow-list check, and SQLite access. SqlHelper opens a new connection for each
 * call and binds the values in order to the ? placeholders. GetModel runs a query through
 * ExecuteTable and copies the first row onto a model's public fields by column name.
 */
using System;
using System.Configuration;
using System.Data;
using System.Web;
using Mono.Data.Sqlite;

namespace EvreTix.Common
{
    public static class DataConverter
    {
        public static int CLng(object value)
        {
            int i;
            // Anything null or not a whole number gives 0: "12.5", "x" and DBNull, whose text is
            // empty, all become 0.
            return value != null && int.TryParse(value.ToString(), out i) ? i : 0;
        }
        public static double CDouble(object value)
        {
            double d;
            return value != null && double.TryParse(value.ToString(), out d) ? d : 0;
        }
        // 无法识别的日期取当前时间
        public static DateTime CDate(object value)
        {
            DateTime d;
            return value != null && DateTime.TryParse(value.ToString(), out d) ? d : DateTime.Now;
        }
    }

    /// <summary>
    /// 把数字写成中文数字，格式"1"：1为一，10为十，12为十二，20为二十
    /// </summary>
    public class GetChineseNum
    {
        private string num, format;
        public GetChineseNum(string num, string format)
        {
            this.num = num;
            this.format = format;
        }
        public string GetChinNum()
        {
            int n = DataConverter.CLng(num);
            // Only 1 to 99 in format "1" are rewritten; "100", "0", "abc" or any other format come
            // back exactly as passed.
            if (format != "1" || n <= 0 || n >= 100)
                return num;
            string digits = "零一二三四五六七八九";
            // The tens digit is written only from 20 up, 十 from 10 up, and the units only when
            // non-zero: 35 gives 三十五, 12 gives 十二, 10 gives 十.
            return (n >= 20 ? digits[n / 10].ToString() : "") + (n >= 10 ? "十" : "") + (n % 10 > 0 ? digits[n % 10].ToString() : "");
        }
    }

    public static class function
    {
        /// <summary>
        /// 访问规则：设置AllowIP(逗号分隔)不为空时，只允许其中的地址访问
        /// </summary>
        public static void AccessRulo()
        {
            string allow = ConfigurationManager.AppSettings["AllowIP"];
            HttpContext context = HttpContext.Current;
            // Each entry is compared with the client address exactly, so a space after a comma
            // stops that entry matching; a missing or empty setting lets every address through.
            if (!string.IsNullOrEmpty(allow) && Array.IndexOf(allow.Split(','), context.Request.UserHostAddress) < 0)
            {
                context.Response.StatusCode = 403;
                context.Response.End();
            }
        }
    }

    /// <summary>
    /// SQLite数据库访问，参数用?按顺序传入
    /// </summary>
    public static class SqlHelper
    {
        // 环境变量EXAM_DB优先，否则取Web.config的DbPath
        static string ConnectionString()
        {
            // The tests set EXAM_DB so the site and the test code share one file; otherwise DbPath
            // is appended to the application folder.
            string path = Environment.GetEnvironmentVariable("EXAM_DB") ?? HttpRuntime.AppDomainAppPath + ConfigurationManager.AppSettings["DbPath"];
            return "Data Source=" + path;
        }
        static SqliteCommand Command(SqliteConnection conn, string sql, object[] args)
        {
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            foreach (object arg in args)
                cmd.Parameters.Add(new SqliteParameter { Value = arg });
            return cmd;
        }
        public static DataTable ExecuteTable(string sql, params object[] args)
        {
            using (SqliteConnection conn = new SqliteConnection(ConnectionString()))
            {
                DataTable dt = new DataTable();
                // The adapter opens and closes the connection itself, which is why there is no
                // Open call here.
                new SqliteDataAdapter(Command(conn, sql, args)).Fill(dt);
                return dt;
            }
        }
        public static int ExecuteSql(string sql, params object[] args)
        {
            using (SqliteConnection conn = new SqliteConnection(ConnectionString()))
            {
                conn.Open();
                return Command(conn, sql, args).ExecuteNonQuery();
            }
        }
        /// <summary>
        /// 第一行按列名填入模型的同名字段；没有记录时返回空模型
        /// </summary>
        public static T GetModel<T>(string sql, params object[] args) where T : new()
        {
            T model = new T();
            DataTable dt = ExecuteTable(sql, args);
            if (dt.Rows.Count > 0)
            {
                foreach (DataColumn col in dt.Columns)
                {
                    // Columns are matched to public instance fields ignoring case; a column with
                    // no such field is skipped.
                    var field = typeof(T).GetField(col.ColumnName, System.Reflection.BindingFlags.IgnoreCase | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    // NULL leaves the field at its default. ChangeType turns SQLite's 64-bit
                    // integers into int fields, and a value outside the int range throws.
                    if (field != null && dt.Rows[0][col] != DBNull.Value)
                        field.SetValue(model, Convert.ChangeType(dt.Rows[0][col], field.FieldType));
                }
            }
            return model;
        }
    }
}
