using System;
using System.Data;
using System.Reflection;
using System.Text;

namespace GalneVio.Database
{
    /// <summary>Summary description for cyvoraConnection.</summary>
    public abstract class Connection
    {
        /// <summary>Useful for debugging purposes to see what command was just sent to the database</summary>
        public StringBuilder DatabaseCommand = null;

        /// <summary>A string identifying the database connection</summary>
        /// <example><![CDATA[myConnection.ConnectionString = @"DRIVER={Microsoft Access Driver (*.mdb)};DBQ=" + Server.MapPath("../databases/") + "example.mdb;Uid=Admin;Pwd=;";]]></example>
        protected string _connectionString;
        public abstract void Close();

        /// <summary>Execute a command</summary>
        /// <remarks>
        /// DDL commands (CREATE,DROP,ALTER) return 0 rows begins updated on success.
        /// ExceptionManager should be inline in this function (see cyvoraSQL)
        /// </remarks>
        public abstract bool CommandInvoke(out int rowsAffected);

        public abstract int CommandInvokeInt();

        /// <summary>Add the specified databaseSQL field name for use with the SELECT command</summary>
        protected abstract void FieldExpressionAdd(
            string tableNameAlias,
            string fieldNameAlias,
            PropertyInfo cyvoraClassPropertyInfo,
            FieldCollection fieldCollection);

        /// <summary>Get the a field's value from a SQL Database</summary>
        protected abstract object FieldValueGet(Class cyvoraClass, PropertyInfo cyvoraClassPropertyInfo, ref DataRow dr);

        /// <summary>Escape a field's value so that it is ready to use in a database command</summary>
        public abstract string FieldValueEscape(Class cyvoraClass, PropertyInfo cyvoraClassPropertyInfo, object fieldValue);

        public abstract bool Open();

        /// <summary>Get the last ID of the last inserted record</summary>
        /// <example>
        /// object lastID = myConnection.RunObject("SELECT MAX(ID) FROM test");
        /// myConnection.LastInsertID(out IDNumber);
        /// </example>
        protected abstract int LastInsertID();

        /// <summary>What state is the database connection in</summary>
        public abstract ConnectionState State { get; }

        /*========================================
        *
        * Row Manipulation
        * 
        *=======================================*/

        public abstract void TransactionBegin();

        public abstract void TransactionCommit();
        public abstract void TransactionRollback();

        public bool Update(Class cyvoraClass)
        {
            // mark changed fields as those to be updated
            FieldCollection myFields = cyvoraClass.Data.ModifiedFieldValuesGet(false);

            if (myFields.Count == 0)
            {
                //Nothing to update
                return true;
            }

            //=================================
            //Build an update command
            //=================================
            this.DatabaseCommand = new StringBuilder();
            this.DatabaseCommand.AppendLine("UPDATE " + cyvoraClass.Data.TableName + " SET");
            this.DatabaseCommand.Append(myFields.ExpressionValueListGet());

            string myCriteria = cyvoraClass.Data.Criteria.Get();
            if (myCriteria == "")
            {
                //DAL must always be specific
                throw (new ApplicationException("No criteria for DALUpdate specified"));
            }

            this.DatabaseCommand.AppendLine("WHERE " + myCriteria);

            int rowAffected;
            bool result = this.CommandInvoke(out rowAffected);
            cyvoraClass.Data.RowsAffected = rowAffected;

            if (result)
                cyvoraClass.Data.PropertyChangedFlagReset();

            return result;
        }

        public bool Read(Class cyvoraClass, bool lockData)
        {
            this.DataSetFill(cyvoraClass);
            if (cyvoraClass.Data.DataSet.Tables[0].Rows.Count == 0)
            {
                return false;
            }

            if (cyvoraClass.Data.DataSet.Tables[0].Rows.Count > 1)
            {
                throw (new ApplicationException("More than one record matches criteria for read()"));
            }

            DataRow dr = cyvoraClass.Data.DataSet.Tables[0].Rows[0];

            this.FieldsRead(cyvoraClass, ref dr, false);
            return true;
        }

        public bool Insert(Class cyvoraClass)
        {
            FieldCollection myFields = cyvoraClass.Data.ModifiedFieldValuesGet(true);

            if (myFields.Count == 0)
            {
                //There is noting to insert
                return false;
            }


            this.DatabaseCommand = new StringBuilder("INSERT");
            this.DatabaseCommand.AppendLine(" INTO " + cyvoraClass.Data.TableName);
            this.DatabaseCommand.AppendLine("(" + myFields.ExpressionListGet() + ")");
            this.DatabaseCommand.AppendLine("VALUES(" + myFields.ValueListGet() + ")");

            int rowAffected;
            bool result = this.CommandInvoke(out rowAffected);
            cyvoraClass.Data.RowsAffected = rowAffected;

            if (result)
            {
                //We also need to incriment the AutoIncrement fields
                Type myClassType = cyvoraClass.GetType();
                PropertyInfo[] myProperties = myClassType.GetProperties();
                foreach (PropertyInfo myPropertyInfo in myProperties)
                {
                    object[] myPropertyAttributes =
                        myPropertyInfo.GetCustomAttributes(typeof (GalneVio.Attribute.PropertyAttribute), false);

                    foreach (GalneVio.Attribute.PropertyAttribute myPropertyAttribute in myPropertyAttributes)
                    {
                        // Is this full database table related, ie, not a subclass?
                        if (myPropertyAttribute.TableName != "" && myPropertyAttribute.AutoIncrement)
                        {
                            myPropertyInfo.SetValue(cyvoraClass, this.LastInsertID(), null);
                        }
                    }
                }
            }

            if (result)
            {
                cyvoraClass.Data.PropertyChangedFlagReset();
            }

            return result;
        }

        protected void SelectCommandGet(Class cyvoraClass, bool includeSortCriteria)
        {
            int subClassLevel = 0;
            cyvoraClass.Data.TableNameAliasSet(ref subClassLevel, null, "");

            this.DatabaseCommand = new StringBuilder();
            this.DatabaseCommand.AppendLine("SELECT");

            FieldCollection myFields = new FieldCollection();

            //The root table is the classname
            string propertyPath = cyvoraClass.GetType().Name;

            // Get the fields in the root class
            this.SelectCommandFieldsGet(cyvoraClass, cyvoraClass, ref myFields, propertyPath, false);
            this.DatabaseCommand.AppendLine(myFields.ExpressionListGet());

            StringBuilder tableAndJoinList = new StringBuilder();

            //Need to specify the left parenthises count
            tableAndJoinList.AppendLine("FROM " + new string('(', subClassLevel) + cyvoraClass.Data.TableName);

            this.SelectCommandTablesGet(cyvoraClass, ref tableAndJoinList, false);
            this.DatabaseCommand.Append(tableAndJoinList.ToString());

            string myCriteria = cyvoraClass.Data.Criteria.Get();

            if (myCriteria != "")
            {
                this.DatabaseCommand.AppendLine("WHERE " + myCriteria);
            }

            if (includeSortCriteria)
            {
                this.DatabaseCommand.Append(cyvoraClass.Data.SortOrder.Get());
            }
        }

        protected void SelectCommandFieldsGet(Class cyvoraRootClass, Class cyvoraClass, ref FieldCollection fieldCollection, string propertyPath, bool subClassFlag)
        {
            Type myClassType = cyvoraClass.GetType();
            PropertyInfo[] myProperties = myClassType.GetProperties();

            foreach (PropertyInfo myPropertyInfo in myProperties)
            {
                object[] myPropertyAttributes = myPropertyInfo.GetCustomAttributes(typeof(GalneVio.Attribute.PropertyAttribute), false);

                foreach (GalneVio.Attribute.PropertyAttribute myPropertyAttribute in myPropertyAttributes)
                {
                    if (myPropertyAttribute.TableName != "")
                    {
                        //Have we not instantiated the cross table class yet?
                        Type myType = myPropertyInfo.PropertyType;

                        // Sub classes
                        if (myType.BaseType.FullName == "GalneVio.Class")
                        {
                            //Does this class exist yet (if not, no point running db queries on it)
                            object myCrossTableClass = myPropertyInfo.GetValue(cyvoraClass, null);

                            if (myCrossTableClass != null)
                            {
                                if ((!subClassFlag) || (cyvoraClass.Data.SubClassReadFlag))
                                {
                                    Type myCrossClassType = myCrossTableClass.GetType();
                                    foreach (PropertyInfo myCrossTablePropertyInfo in myCrossClassType.GetProperties())
                                    {
                                        //See if this is a primary key
                                        object[] myCrossTablePropertyAttributes = myCrossTablePropertyInfo.GetCustomAttributes(typeof(GalneVio.Attribute.PropertyAttribute), false);

                                        foreach (GalneVio.Attribute.PropertyAttribute myCrossTablePropertyAttribute in myCrossTablePropertyAttributes)
                                        {
                                            if (myCrossTablePropertyAttribute.PrimaryKey)
                                            {
                                                //There must be a primary key to join on
                                                string fieldName = myPropertyAttribute.DatabaseFieldName;
                                                if (fieldName == "") fieldName = myCrossTablePropertyInfo.Name;

                                                this.FieldExpressionAdd(cyvoraClass.Data.TableNameAlias, fieldName, myCrossTablePropertyInfo, fieldCollection);

                                            }
                                        }
                                    }
                                }

                                //Subclasses can have their own subclasses
                                this.SelectCommandFieldsGet(cyvoraRootClass, (Class)myCrossTableClass, ref fieldCollection, propertyPath + "_" + myPropertyInfo.Name, true);
                            }
                        }
                        else if ((!subClassFlag) || (cyvoraClass.Data.SubClassReadFlag))
                        {
                            string fieldName = myPropertyAttribute.DatabaseFieldName;
                            if (fieldName == "") fieldName = myPropertyInfo.Name;
                            this.FieldExpressionAdd(cyvoraClass.Data.TableNameAlias, fieldName, myPropertyInfo, fieldCollection);

                            cyvoraRootClass.Data.FieldNameAliasSet(propertyPath + "_" + myPropertyInfo.Name,
                                                              cyvoraClass.Data.TableNameAlias + "_" + myPropertyInfo.Name);
                        }
                    }
                }
            }
        }

        protected void SelectCommandTablesGet(Class cyvoraClass, ref StringBuilder tableAndJoinList, bool subClassFlag)
        {
            // Only add tables for subclasses that have a different tablename
            if (subClassFlag)
                if (cyvoraClass.Data.TableNameAlias != "")
                {
                    tableAndJoinList.AppendLine("LEFT JOIN " + cyvoraClass.Data.TableName + " AS " + cyvoraClass.Data.TableNameAlias);

                    //This must be a reference model (There must be primary and foreign keys)
                    // search for primary key
                    string parentFieldNameAlias = cyvoraClass.ParentClass.Data.TableNameAlias + "." + cyvoraClass.Data.ParentFieldNameAlias;
                    // search for forein key
                    string childFieldNameAlias = cyvoraClass.Data.TableNameAlias + "." + cyvoraClass.Data.ChildFieldNameAlias;

                    // ON applet.appletdata_id = cyvoraclassdata0.id
                    tableAndJoinList.AppendLine("ON " + parentFieldNameAlias + " = " + childFieldNameAlias + ")");
                }

            //Might need to add other tables
            Type myClassType = cyvoraClass.GetType();
            PropertyInfo[] myProperties = myClassType.GetProperties();

            foreach (PropertyInfo myPropertyInfo in myProperties)
            {
                object[] myPropertyAttributes =
                    myPropertyInfo.GetCustomAttributes(typeof (GalneVio.Attribute.PropertyAttribute), false);

                foreach (GalneVio.Attribute.PropertyAttribute myPropertyAttribute in myPropertyAttributes)
                {
                    // Is this full database table related, ie, not a subclass?
                    if (myPropertyAttribute.TableName != "")
                    {
                        //Have we not instantiated the cross table class yet?
                        object myCrossTableClass = myPropertyInfo.GetValue(cyvoraClass, null);

                        if (myCrossTableClass is Class)
                        {
                            this.SelectCommandTablesGet((Class)myCrossTableClass, ref tableAndJoinList, true);
                        }
                    }
                }
            }
        }

        /// <summary>Escape a field's value so that it is ready to use in a database command</summary>
        /// <example>ContentData myContentData = Interface.ContentDataListGet("upper(title) = " + myConnection.FieldValueEscape(myContentClass, myPropertyInfo));</example>
        public string FieldValueEscape(Class cyvoraClass, PropertyInfo cyvoraClassPropertyInfo)
        {
            object fieldValue = cyvoraClassPropertyInfo.GetValue(cyvoraClass, null);
            return this.FieldValueEscape(cyvoraClass, cyvoraClassPropertyInfo, fieldValue);
        }

        public virtual void DataSetFill(Class cyvoraClass)
        {
            this.SelectCommandGet(cyvoraClass, true);
            cyvoraClass.Data.SelectIndex = 0;
        }

        public bool Save(Class cyvoraClass)
        {
            //Run an update or an insert command based on whether or not the primary key is set

            bool updateFlag = true;

            Type myClassType = cyvoraClass.GetType();
            MemberInfo[] myTypeMemberInfo = myClassType.GetMembers();

            foreach (MemberInfo myMemberInfo in myTypeMemberInfo)
            {
                object[] myVarAttributes =
                    myMemberInfo.GetCustomAttributes(typeof (GalneVio.Attribute.PropertyAttribute), false);

                foreach (GalneVio.Attribute.PropertyAttribute myVarAttribute in myVarAttributes)
                {
                    if (myVarAttribute.PrimaryKey)
                    {
                        string myValue = "";
                        // The key may be a property, as in every class here, or a field.
                        object myKey = myMemberInfo is PropertyInfo ? ((PropertyInfo)myMemberInfo).GetValue(cyvoraClass, null) : ((FieldInfo)myMemberInfo).GetValue(cyvoraClass);
                        if (myKey != null)
                        {
                            myValue = myKey.ToString();
                        }

                        if ((myValue == "") || (myValue == "0"))
                        {
                            updateFlag = false;
                            continue;
                        }

                        cyvoraClass.Data.Criteria.Add(myMemberInfo.Name, myValue);
                    }
                }
            }

            bool result;
            if (updateFlag)
            {
                result = cyvoraClass.DALUpdate();
            }
            else
            {
                result = cyvoraClass.DALInsert();
            }

            return result;
        }

        /// <summary>Delete some records</summary>
        public bool Delete(Class cyvoraClass)
        {
            this.DatabaseCommand = new StringBuilder();
            this.DatabaseCommand.AppendLine("DELETE FROM " + cyvoraClass.Data.TableName);

            string myCriteria = cyvoraClass.Data.Criteria.Get();
            if (myCriteria != "")
            {
                this.DatabaseCommand.AppendLine("WHERE " + myCriteria);
            }

            int rowAffected;
            bool result = this.CommandInvoke(out rowAffected);
            cyvoraClass.Data.RowsAffected = rowAffected;
            return result;
        }

        /// <summary>Read the next matching record into the class, filling the data set on the first call</summary>
        public bool Select(Class cyvoraClass)
        {
            if (cyvoraClass.Data.SelectIndex == -1)
            {
                this.DataSetFill(cyvoraClass);
            }
            else
            {
                cyvoraClass.Data.SelectIndex++;
            }

            if (cyvoraClass.Data.SelectIndex > cyvoraClass.Data.DataSet.Tables[0].Rows.Count - 1)
            {
                cyvoraClass.Data.SelectIndex = -1;
                cyvoraClass.Data.DataSet.Clear();
                return false;
            }

            DataRow dr = cyvoraClass.Data.DataSet.Tables[0].Rows[cyvoraClass.Data.SelectIndex];
            this.FieldsRead(cyvoraClass, ref dr, false);

            return true;
        }

        public int Count(Class cyvoraClass)
        {
            this.SelectCommandGet(cyvoraClass, false);
            this.DatabaseCommand = new StringBuilder("SELECT COUNT(*) FROM (" + this.DatabaseCommand + ") AS cyvoraQueryToCount;");
            return this.CommandInvokeInt();
        }

        /// <summary>Set the fields into a cyvora Class using a database record. Used by both Select and Read functions</summary>
        /// <param name="cyvoraClass">Class object to populate</param>
        /// <param name="dr">OleDB data record</param>
        private void FieldsRead(Class cyvoraClass, ref DataRow dr, bool subClassFlag)
        {
            //If there is no records return
            if (dr == null)
            {
                return;
            }

            //===============================
            //Set each property
            //===============================
            Type myClassType = cyvoraClass.GetType();

            //Load each property
            PropertyInfo[] myProperties = myClassType.GetProperties();

            foreach (PropertyInfo myPropertyInfo in myProperties)
            {
                //===============================
                //Get the attributes
                //===============================
                object[] myPropertyAttributes =
                    myPropertyInfo.GetCustomAttributes(typeof (GalneVio.Attribute.PropertyAttribute), false);

                foreach (GalneVio.Attribute.PropertyAttribute myPropertyAttribute in myPropertyAttributes)
                {
                    //Could there be data to populate this field?
                    if (myPropertyAttribute.TableName == "")
                    {
                        continue;
                    }

                    Type myType = myPropertyInfo.PropertyType;

                    //Read in the sub objects
                    if (myType.BaseType.FullName == "GalneVio.Class")
                    {
                        //Does this class exist yet?
                        object myCrossTableClass = myPropertyInfo.GetValue(cyvoraClass, null);

                        if (myCrossTableClass != null)
                        {
                            if (((Class)myCrossTableClass).Data.SubClassReadFlag)
                            {
                                this.FieldsRead((Class)myCrossTableClass, ref dr, true);
                            }
                        }
                    }
                    else
                    {
                        //==================================
                        //Read data - must always read data
                        //with a primary key for updates
                        //==================================
                        bool readDataFlag = false;
                        if (cyvoraClass.Data.SubClassReadFlag)
                        {
                            readDataFlag = true;
                        }
                        if (myPropertyAttribute.PrimaryKey)
                        {
                            readDataFlag = true;
                        }
                        if (!subClassFlag)
                        {
                            readDataFlag = true;
                        }

                        if (readDataFlag)
                        {
                            //What is the value
                            object myValue = this.FieldValueGet(cyvoraClass, myPropertyInfo, ref dr);
                            if (myValue != null)
                            {
                                if (myType.FullName.Contains("System.Guid"))
                                {
                                    myValue = new Guid(myValue.ToString());
                                }
                            }
                            myPropertyInfo.SetValue(cyvoraClass,myValue,null);
                        }
                    }
                }
            }

            //Save the state of the object for checksums
            cyvoraClass.Data.Snapshot();

            //Nothing has changed yet
            cyvoraClass.Data.PropertyChangedFlagReset();
        }

        /// <summary>See and set the connection string</summary>
        /// <example>
        /// cyvoraSQLConnection myConnection = new cyvoraSQLConnection();
        /// myConnection.ConnectionString = myConnectionString;
        /// int IDNumber;
        /// if(myConnection.Insert(cyvoraClass))
        /// {
        /// 	myConnection.LastInsertID(out IDNumber);
        /// </example>
        public string ConnectionString
        {
            set { this._connectionString = value; }
        }

        /// <summary>Run a SQL command</summary>
        /// <remarks>returns true / false on whether it worked</remarks>
        public bool Run(string sqlCommand)
        {
            this.DatabaseCommand = new StringBuilder(sqlCommand);
            int rowAffected;
            return this.CommandInvoke(out rowAffected);
        }
    }
}
