// Part of the SQL Server stand-in: splits a T-SQL batch and rewrites the forms LegalNetLib sends
// into SQLite's.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
    public static class TSql
    {
        /// <summary>
        /// The statements of a batch: split at semicolons outside string literals and comments.
        /// </summary>
        public static IEnumerable<string> Split(string batch)
        {
            var statement = new StringBuilder();
            bool inString = false;
            for (int i = 0; i < batch.Length; i++)
            {
                char c = batch[i];
                if (!inString && c == '-' && i + 1 < batch.Length && batch[i + 1] == '-')
                {
                    while (i < batch.Length && batch[i] != '\n')
                        i++;
                    continue;
                }
                if (c == '\'')
                    inString = !inString;
                if (c == ';' && !inString)
                {
                    if (statement.ToString().Trim().Length > 0)
                        yield return statement.ToString().Trim();
                    statement.Clear();
                    continue;
                }
                statement.Append(c);
            }
            if (statement.ToString().Trim().Length > 0)
                yield return statement.ToString().Trim();
        }

        /// <summary>
        /// N'..' loses its N, + next to a string literal becomes ||, SCOPE_IDENTITY() becomes
        /// last_insert_rowid(), SELECT TOP n becomes LIMIT n, and an INT IDENTITY primary key an
        /// INTEGER one that counts up.
        /// </summary>
        public static string Rewrite(string statement)
        {
            var sql = new StringBuilder();
            bool inString = false;
            for (int i = 0; i < statement.Length; i++)
            {
                char c = statement[i];
                if (inString)
                {
                    inString = c != '\'';
                    sql.Append(c);
                    continue;
                }
                if ((c == 'N' || c == 'n') && i + 1 < statement.Length && statement[i + 1] == '\'' && (i == 0 || !IsWordChar(statement[i - 1])))
                    continue;
                if (c == '+' && (sql.ToString().TrimEnd().EndsWith("'") || Regex.IsMatch(statement.Substring(i + 1), @"^\s*N?'")))
                {
                    sql.Append("||");
                    continue;
                }
                inString = c == '\'';
                sql.Append(c);
            }

            string result = Regex.Replace(sql.ToString(), @"SCOPE_IDENTITY\(\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
            result = Regex.Replace(result, @"\bINT\s+IDENTITY\s*\(\s*\d+\s*,\s*\d+\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
            Match top = Regex.Match(result, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                result = "SELECT " + result.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            return result;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_';
        }
    }
}
