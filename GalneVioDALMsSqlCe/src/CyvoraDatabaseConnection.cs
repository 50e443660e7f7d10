/*
 * Implements the Connection base for SQL Server Compact: it opens a SqlCeConnection, runs the SQL
 * text held in the inherited DatabaseCommand builder, and converts between row values and the
 * properties of Class objects. Reads and writes share one naming scheme: FieldExpressionAdd
 * aliases each selected column as table alias, underscore, property name, and FieldValueGet reads
 * the column by that same name. Missing values travel as sentinels: MinValue for Int32, Double,
 * Single and DateTime, and zero for UInt32. FieldValueGet yields these sentinels from DBNull, and
 * FieldValueEscape writes them back as NULL. Open must run first, and the single transaction field
 * set by TransactionBegin is passed to every command that CommandInvoke and CommandInvokeInt
 * create.
 */
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Data.SqlServerCe;

using GalneVio.Attribute;
using GalneVio.Database;

namespace GalneVio.DAL.MsSqlCe
{
    public class CyvoraDatabaseConnection : Connection
    {
        /// <summary>
        /// Stays null until Open runs; State relies on that to report Broken before the first Open.
        /// </summary>
        private SqlCeConnection DatabaseConnection;
        /// <summary>
        /// Holds the transaction from TransactionBegin, or null outside one; both CommandInvoke
        /// methods hand it to their commands.
        /// </summary>
        private SqlCeTransaction DatabaseTransaction;

        /// <summary>
        /// TransactionBegin must run first, or the null field makes Commit throw a
        /// NullReferenceException.
        /// </summary>
        public override void TransactionCommit()
        {
            DatabaseTransaction.Commit();
            // Later commands run outside the finished transaction.
            DatabaseTransaction = null;
        }

        #region FieldValueGet()

        protected override object FieldValueGet(Class cyvoraClass, System.Reflection.PropertyInfo cyvoraClassPropertyInfo, ref System.Data.DataRow dr)
        {
            // Builds the same column alias that FieldExpressionAdd writes, e.g. table alias "u"
            // and property Name give "u_Name"; the alias wins over TableName unless it is empty.
            string fieldName = "";
            if (cyvoraClass.Data.TableNameAlias == "")
            {
                fieldName = cyvoraClass.Data.TableName;
            }
            else
            {
                fieldName = cyvoraClass.Data.TableNameAlias;
            }
            fieldName += "_" + cyvoraClassPropertyInfo.Name;
            // Dispatch uses the CLR type's short name, so a Nullable or enum property falls to the
            // string branch.
            switch (cyvoraClassPropertyInfo.PropertyType.Name)
            {
                case "Boolean":
                    // DBNull becomes false here, which FieldValueEscape writes back as 0, not
                    // NULL.
                    bool blnValue = false;
                    if (dr[fieldName] != DBNull.Value)
                    {
                        blnValue = Convert.ToBoolean(dr[fieldName]);
                    }
                    return blnValue;
                case "DateTime":
                    DateTime dtValue = DateTime.MinValue;
                    if (dr[fieldName] != DBNull.Value)
                    {
                        dtValue = Convert.ToDateTime(dr[fieldName]);
                    }
                    return dtValue;
                case "Double":
                    // double.MinValue marks a DBNull column; FieldValueEscape turns it back into
                    // NULL.
                    double dblValue = double.MinValue;
                    if (dr[fieldName] != DBNull.Value)
                    {
                        dblValue = Convert.ToDouble(dr[fieldName]);
                    }
                    return dblValue;
                case "Int32":
                    int intValue = int.MinValue;
                    if (dr[fieldName] != DBNull.Value)
                    {
                        intValue = Convert.ToInt32(dr[fieldName]);
                    }
                    return intValue;
                case "Single":
                    float sngValue = float.MinValue;
                    if (dr[fieldName] != DBNull.Value)
                    {
                        sngValue = Convert.ToSingle(dr[fieldName]);
                    }
                    return sngValue;
                case "UInt32":
                    // new uint() is 0, the UInt32 sentinel that FieldValueEscape writes as NULL.
                    uint uintValue = new uint();
                    if (dr[fieldName] != DBNull.Value)
                    {
                        uintValue = Convert.ToUInt32(dr[fieldName]);
                    }
                    return uintValue;
                default:
                    // DBNull reads as an empty string; a written empty string stays '' rather than
                    // NULL.
                    string stringValue = "";
                    if (dr[fieldName] != DBNull.Value)
                    {
                        stringValue = dr[fieldName].ToString();
                    }
                    return stringValue;
            }
        }

        #endregion FieldValueGet()

        #region CommandInvoke()

        public override bool CommandInvoke(out int rowsAffected)
        {
            // Commands issued between TransactionBegin and Commit or Rollback join that
            // transaction through the third argument.
            SqlCeCommand cmd = new SqlCeCommand(DatabaseCommand.ToString(), DatabaseConnection, DatabaseTransaction);
            cmd.CommandType = CommandType.Text;
            try
            {
                rowsAffected = cmd.ExecuteNonQuery();
            }
            catch (Exception)
            {
                rowsAffected = 0;
                return false;
            }
            return true;
        }

        public override int CommandInvokeInt()
        {
            // Unlike CommandInvoke, nothing is caught here, so execution or conversion errors
            // reach the caller.
            SqlCeCommand cmd = new SqlCeCommand(DatabaseCommand.ToString(), DatabaseConnection, DatabaseTransaction);
            cmd.CommandType = CommandType.Text;
            return Convert.ToInt32(cmd.ExecuteScalar());
        }

        #endregion CommandInvoke()

        #region Constructor & Destructor

        public CyvoraDatabaseConnection()
        {

        }

        public CyvoraDatabaseConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        #endregion Constructor & Destructor

        #region State

        public override ConnectionState State
        {
            get
            {
                try
                {
                    // Before Open the field is null, so the NullReferenceException lands in the
                    // catch and reads as Broken.
                    return DatabaseConnection.State;
                }
                catch
                {
                    return ConnectionState.Broken;
                }
            }
        }

        #endregion State

        #region TransactionBegin()

        public override void TransactionBegin()
        {
            DatabaseTransaction = DatabaseConnection.BeginTransaction();
        }

        #endregion TransactionBegin()

        #region Close()

        public override void Close()
        {
            // The connection object is kept, so State then reports Closed rather than Broken.
            DatabaseConnection.Close();
        }

        #endregion Close()

        #region FieldValueEscape()

        public override string FieldValueEscape(Class cyvoraClass, PropertyInfo cyvoraClassPropertyInfo, object objFieldValue)
        {
            string fieldValue = "";
            // A null value becomes NULL without checking the property's attributes.
            if (objFieldValue == null)
            {
                fieldValue = "NULL";
            }
            else
            {
                object[] attributes = cyvoraClassPropertyInfo.GetCustomAttributes(typeof(PropertyAttribute), false);
                // Formatting runs once per PropertyAttribute and the last pass wins; a non-null
                // value on a property without one returns the initial empty string.
                foreach (PropertyAttribute attribute in attributes)
                {
                    switch (cyvoraClassPropertyInfo.PropertyType.Name)
                    {
                        case "Boolean":
                            if ((bool)objFieldValue)
                            {
                                fieldValue = "1";
                            }
                            else
                            {
                                fieldValue = "0";
                            }
                            break;
                        case "DateTime":
                            DateTime dt = (DateTime)objFieldValue;
                            if (dt == DateTime.MinValue)
                            {
                                fieldValue = "NULL";
                            }
                            else
                            {
                                // The "u" pattern gives "yyyy-MM-dd HH:mm:ssZ" without converting
                                // to UTC; the first 19 characters drop the trailing Z.
                                fieldValue = "'" + dt.ToString("u").Substring(0, 19) + "'";
                            }
                            break;
                        case "Double":
                            if (Convert.ToDouble(objFieldValue) == double.MinValue)
                            {
                                fieldValue = "NULL";
                            }
                            else
                            {
                                // Written with a "." whatever the current culture's decimal separator.
                                fieldValue = Convert.ToString(objFieldValue, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            break;
                        case "Int32":
                            if (Convert.ToInt32(objFieldValue) == int.MinValue)
                            {
                                fieldValue = "NULL";
                            }
                            else
                            {
                                fieldValue = objFieldValue.ToString();
                            }
                            break;
                        case "Single":
                            if (Convert.ToSingle(objFieldValue) == float.MinValue)
                            {
                                fieldValue = "NULL";
                            }
                            else
                            {
                                fieldValue = Convert.ToString(objFieldValue, System.Globalization.CultureInfo.InvariantCulture);
                            }
                            break;
                        case "UInt32":
                            // Zero is the UInt32 sentinel, so a real value of 0 can't be stored
                            // and is written as NULL.
                            if (Convert.ToUInt32(objFieldValue) == 0)
                            {
                                fieldValue = "NULL";
                            }
                            else
                            {
                                fieldValue = objFieldValue.ToString();
                            }
                            break;
                        default:
                            fieldValue = objFieldValue.ToString();
                            // Only the quote is escaped: this engine takes backslashes and double
                            // quotes in a string literal as they are.
                            fieldValue = fieldValue.Replace("'", "''");
                            fieldValue = "'" + fieldValue + "'";
                            if (attribute.Password)
                            {
                                // This engine has no PASSWORD() function, so the same hash ("*" and
                                // the hex SHA-1 of the SHA-1) is made here.
                                using (System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create())
                                {
                                    // The raw UTF-8 bytes of the value are hashed, not the escaped
                                    // literal, which is replaced; BitConverter's uppercase pairs
                                    // lose their dashes, leaving 40 hex characters after the "*".
                                    fieldValue = "'*" + BitConverter.ToString(sha1.ComputeHash(sha1.ComputeHash(Encoding.UTF8.GetBytes(objFieldValue.ToString())))).Replace("-", "") + "'";
                                }
                            }
                            break;
                    }
                }
            }
            return fieldValue;
        }

        #endregion FieldValueEscape()

        #region FieldExpressionAdd()

        protected override void FieldExpressionAdd(string tableNameAlias, string fieldNameAlias, PropertyInfo cyvoraClassPropertyInfo, FieldCollection fieldCollection)
        {
            string fieldExpression = tableNameAlias + "." + fieldNameAlias;
            // E.g. alias "u", column "user_name", property Name give "u.user_name AS u_Name", the
            // name FieldValueGet later reads.
            fieldCollection.Add(fieldExpression + " AS " + tableNameAlias + "_" + cyvoraClassPropertyInfo.Name, "");
        }

        #endregion FieldExpressionAdd()

        #region Open()

        public override bool Open()
        {
            bool onOff = false;
            try
            {
                // Each call makes a new SqlCeConnection. If the constructor succeeds but Open
                // throws, the field keeps the unopened object and the method returns false.
                DatabaseConnection = new SqlCeConnection(this._connectionString);
                DatabaseConnection.Open();
                onOff = true;
            }
            catch (Exception)
            {
            }
            return onOff;
        }

        #endregion

        #region DataSetFill()

        public override void DataSetFill(Class cyvoraClass)
        {
            // The base call is expected to leave the SELECT text in DatabaseCommand, which the
            // lines below amend and run.
            base.DataSetFill(cyvoraClass);
            if (cyvoraClass.Data.Limit > 0) {
                // Index 6 sits just past a leading six-letter keyword, so "SELECT * FROM t" with
                // Limit 5 becomes "SELECT TOP 5 * FROM t"; a Limit of zero or less adds no cap.
                DatabaseCommand.Insert(6, " TOP " + cyvoraClass.Data.Limit.ToString());
            }
            // A fresh DataSet replaces any earlier results on the class.
            cyvoraClass.Data.DataSet = new DataSet();
            // The adapter is given only the connection, not DatabaseTransaction.
            SqlCeDataAdapter sda = new SqlCeDataAdapter(DatabaseCommand.ToString(), DatabaseConnection);
            sda.Fill(cyvoraClass.Data.DataSet);
            sda.Dispose();
            sda = null;
        }

        #endregion DataSetFill()

        #region Transaction

        public override void TransactionRollback()
        {
            // Needs an open transaction, as for TransactionCommit; clearing the field lets later
            // commands run without it.
            DatabaseTransaction.Rollback();
            DatabaseTransaction = null;
        }

        #endregion Transaction

        #region LastInsertID()

        protected override int LastInsertID()
        {
            // Overwrites any pending command text. @@IDENTITY gives the last identity generated on
            // this connection, so this must follow the insert on the same open connection.
            DatabaseCommand = new StringBuilder("Select @@IDENTITY");
            return CommandInvokeInt();
        }

        #endregion
    }
}
