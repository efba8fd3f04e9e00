// Stands in for the framework: Dot.StreamObject (database context over SQLite, entity base,
// column mapping and the logistic exception), written from what the page and its model call.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using Mono.Data.Sqlite;
using Ixlelin.Entity;
using Ixlelin.Framework.Util;

namespace Dot.StreamObject
{
    /// <summary>
    /// The database that the name stands for in the connection strings. Writeable begins a
    /// transaction on a connection kept until Close; without one, each statement opens its own.
    /// </summary>
    public class StreamContext
    {
        // Read once: under Mono, configuration can't be read after an HttpContext is made
        // outside a host.
        private static readonly ConnectionStringSettingsCollection _ConnectionStrings = ConfigurationManager.ConnectionStrings;
        private readonly string _ConnectionString;
        private SqliteConnection _Connection;
        private SqliteTransaction _Transaction;

        public StreamContext(string cDbName)
        {
            _ConnectionString = _ConnectionStrings[cDbName].ConnectionString;
        }

        public bool Writeable
        {
            get { return _Transaction != null; }
            set
            {
                if (!value || _Transaction != null) return;
                _Connection = _Connection ?? Open();
                _Transaction = _Connection.BeginTransaction();
            }
        }

        public void Commit()
        {
            _Transaction.Commit();
            _Transaction = null;
        }

        public void RollBack()
        {
            if (_Transaction != null) _Transaction.Rollback();
            _Transaction = null;
        }

        // Closing with an open transaction discards its writes.
        public void Close()
        {
            if (_Connection != null) _Connection.Close();
            _Connection = null;
            _Transaction = null;
        }

        /// <summary>Runs a query with its values bound to the ? marks; each row as text.</summary>
        public List<VContexts> Query(string cSql, params object[] aValues)
        {
            return Run(cSql, aValues, oCommand =>
            {
                List<VContexts> oRows = new List<VContexts>();
                using (SqliteDataReader oReader = oCommand.ExecuteReader())
                {
                    while (oReader.Read())
                    {
                        VContexts oRow = new VContexts();
                        for (int i = 0; i < oReader.FieldCount; i++)
                        {
                            oRow.setValue(oReader.GetName(i), Convert.ToString(oReader.GetValue(i), CultureInfo.InvariantCulture));
                        }
                        oRows.Add(oRow);
                    }
                }
                return oRows;
            });
        }

        public int Execute(string cSql, params object[] aValues)
        {
            return Run(cSql, aValues, oCommand => oCommand.ExecuteNonQuery());
        }

        private SqliteConnection Open()
        {
            SqliteConnection oConnection = new SqliteConnection(_ConnectionString);
            oConnection.Open();
            return oConnection;
        }

        private T Run<T>(string cSql, object[] aValues, Func<SqliteCommand, T> fRun)
        {
            SqliteConnection oConnection = _Connection ?? Open();
            try
            {
                using (SqliteCommand oCommand = oConnection.CreateCommand())
                {
                    oCommand.CommandText = cSql;
                    oCommand.Transaction = _Transaction;
                    foreach (object oValue in aValues)
                    {
                        oCommand.Parameters.Add(new SqliteParameter { Value = oValue });
                    }
                    return fRun(oCommand);
                }
            }
            finally
            {
                if (oConnection != _Connection) oConnection.Close();
            }
        }
    }

    public class LogisticException : Exception
    {
        public LogisticException(string cName, string cLogistic, string cRefx) : base(cLogistic)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }

        public string Name { get; set; }
        public string Logistic { get; set; }
        public string Refx { get; set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
    }

    /// <summary>
    /// Moves the properties that carry an AttributeMapping to and from column values, as the
    /// value text of XConvert.
    /// </summary>
    public class EntityObject
    {
        private static readonly XConvert _Convert = new XConvert();

        /// <summary>Sets each mapped property whose column the row holds.</summary>
        public void Load(VContexts oRow)
        {
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> oMapped in Mappings())
            {
                PropertyInfo oProperty = oMapped.Key;
                AttributeMapping oMapping = oMapped.Value;
                if (!oRow.Contains(oMapping.ColumnName)) continue;
                string cValue = oRow.getValue(oMapping.ColumnName);
                Type oType = oProperty.PropertyType;
                if (oType == typeof(bool)) oProperty.SetValue(this, _Convert.ToBoolean(cValue));
                else if (oType == typeof(DateTime)) oProperty.SetValue(this, _Convert.ToDateTime(cValue));
                else if (oType == typeof(decimal)) oProperty.SetValue(this, _Convert.ToDecimal(cValue));
                else oProperty.SetValue(this, cValue);
            }
        }

        /// <summary>The columns mapped to the table, with their values as text, in property order.</summary>
        public Dictionary<string, string> Columns(string cTableName)
        {
            Dictionary<string, string> oColumns = new Dictionary<string, string>();
            foreach (KeyValuePair<PropertyInfo, AttributeMapping> oMapped in Mappings())
            {
                AttributeMapping oMapping = oMapped.Value;
                if (oMapping.TableName != cTableName) continue;
                object oValue = oMapped.Key.GetValue(this);
                if (oValue is bool) oColumns[oMapping.ColumnName] = _Convert.ToString((bool)oValue);
                else if (oValue is DateTime) oColumns[oMapping.ColumnName] = _Convert.ToString((DateTime)oValue);
                else if (oValue is decimal) oColumns[oMapping.ColumnName] = _Convert.ToString((decimal)oValue);
                else oColumns[oMapping.ColumnName] = _Convert.ToString((string)oValue);
            }
            return oColumns;
        }

        // The properties that carry an AttributeMapping, in property order.
        private IEnumerable<KeyValuePair<PropertyInfo, AttributeMapping>> Mappings()
        {
            foreach (PropertyInfo oProperty in GetType().GetProperties())
            {
                AttributeMapping oMapping = (AttributeMapping)Attribute.GetCustomAttribute(oProperty, typeof(AttributeMapping));
                if (oMapping != null) yield return new KeyValuePair<PropertyInfo, AttributeMapping>(oProperty, oMapping);
            }
        }
    }
}
