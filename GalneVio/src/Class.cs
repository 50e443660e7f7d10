/*
 * Maps an object's attributed properties to database rows and to XML. A subclass marks its
 * properties with PropertyAttribute, and reflection over those marks drives equality, cloning,
 * hashing, change tracking, SQL fragment building and XML output. Each instance owns a
 * ClassMemberData and a ClassMemberXML. ClassMemberData holds the connection, paging, criteria and
 * sort order, and is passed to Database.Connection by the DAL calls; ClassMemberXML handles
 * serialization. Reads work as a cursor: DALSelect refills this same instance row by row, and the
 * list builders clone it after each row. Properties that hold another Class are treated as joined
 * children and are walked recursively when aliases, criteria, modified fields and XML are built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Xml;

using GalneVio.Attribute;
using GalneVio.Database;

namespace GalneVio
{
    /// <summary>
    /// Concrete types need a public parameterless constructor, because Clone builds its copies
    /// through Activator.CreateInstance.
    /// </summary>
    [Serializable()]
    public abstract class Class : ICloneable
    {
        public Application Application;
        public ClassMemberData Data;
        public ClassMemberXML XML;

        public string ClassName;
        /// <summary>
        /// Set by ClassMemberData.TableNameAliasSet to the instance whose property holds this one;
        /// it is null on the root of that walk.
        /// </summary>
        public Class ParentClass;
        /// <summary>
        /// Any non-empty value makes GroupBegin and GroupEnd throw, which marks this instance as a
        /// sub-class for criteria grouping.
        /// </summary>
        public string ParentFieldName = "";
        public string ParentDatabaseFieldName = "";
        public Hashtable JoinRightFieldName = new Hashtable();

        /// <summary>
        /// Passes true as the second argument to the connection's Read, where DALRead passes false;
        /// both hand over this instance so the connection can fill it.
        /// </summary>
        public virtual bool DALReadLock()
        {
            return (Data.DatabaseConnection.Read(this, true));
        }

        /// <summary>
        /// Two objects are equal when they have the same run-time type and object.Equals holds for
        /// the values of every public property carrying PropertyAttribute; properties without the
        /// attribute are ignored. Nested Class values go through this same override, so children
        /// are compared by their own attributed properties.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Check for null values and compare run-time types.
            if (obj == null)
                return false;

            Type type = GetType();
            if (obj.GetType() != type)
                return false;

            // Get a list of all properties
            PropertyInfo[] propertyInfo = type.GetProperties();

            // Loop through all properties
            foreach (PropertyInfo info in propertyInfo)
            {
                object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                foreach (object objectAttribute in attributes)
                {
                    if (!object.Equals(info.GetValue(obj, null), info.GetValue(this, null)))
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Casting to object before the null test compares references, so this operator does not
        /// call itself. Two nulls are equal, and null against a non-null is not.
        /// </summary>
        public static bool operator == (Class obj1, Class obj2)
        {
            if ((object)obj1 == null)
                return (object)obj2 == null;
            return obj1.Equals(obj2);
        }

        public static bool operator != (Class obj1, Class obj2)
        {
            if ((object)obj1 == null)
                return (object)obj2 != null;
            return !obj1.Equals(obj2);
        }

        public virtual bool DALRead()
        {
            return (Data.DatabaseConnection.Read(this, false));
        }

        public ArrayList DALArrayList()
        {
            return (this.DALArrayList(false));
        }

        /// <summary>
        /// Runs DALSelect until it returns false. Each successful call leaves the current row in
        /// this instance, which is then cloned so the list holds independent copies. With paging,
        /// PageNumber 3 and PageSize 10 give pageEnd 3*10-1 = 29 and pageStart 29-9 = 20, so only
        /// rows numbered 20 to 29 from zero are kept; a PageSize of 0 or less keeps every row.
        /// </summary>
        public ArrayList DALArrayList(bool includeBlankObject)
        {
            ArrayList arrayList = new ArrayList();

            if (includeBlankObject)
            {
                // MemberwiseClone is taken before any row is read and is a shallow copy, so this
                // leading entry shares Data, XML and any child objects with this instance.
                arrayList.Add(this.MemberwiseClone());
            }

            int pageStart = 0;
            int pageEnd = 0;
            if ((this.Data.Pagination != null) &&
                (this.Data.Pagination.PageSize > 0))
            {
                pageEnd = (this.Data.Pagination.PageNumber * this.Data.Pagination.PageSize) - 1;
                pageStart = pageEnd - (this.Data.Pagination.PageSize - 1);
            }

            // Starts at -1 so that the increment before the range test numbers the first row 0.
            // Rows after pageEnd are still read and skipped; the loop only ends when DALSelect
            // returns false.
            int pageIndex = -1;
            while (this.DALSelect())
            {
                if (this.Data.Pagination != null)
                {
                    pageIndex++;
                    if ((this.Data.Pagination.PageSize > 0) &&
                        ((pageIndex < pageStart) || (pageIndex > pageEnd)))
                    {
                        continue;
                    }
                }

                arrayList.Add(this.Clone());
            }
            return (arrayList);
        }

        public virtual bool DALDelete()
        {
            return (Data.DatabaseConnection.Delete(this));
        }

        public ClassCollection<TCyvoraClass> DALCollection<TCyvoraClass>() where TCyvoraClass : Class
        {
            return (this.DALCollection<TCyvoraClass>(false));
        }

        /// <summary>
        /// Uses the same cursor and paging rules as DALArrayList, but each copy is cast to
        /// TCyvoraClass, so the cast throws InvalidCastException when this instance is not of that
        /// type.
        /// </summary>
        public ClassCollection<TCyvoraClass> DALCollection<TCyvoraClass>(bool includeBlankObject) where TCyvoraClass : Class
        {
            ClassCollection<TCyvoraClass> classCollection = new ClassCollection<TCyvoraClass>();

            if (includeBlankObject)
            {
                classCollection.Add((TCyvoraClass)this.MemberwiseClone());
            }

            int pageStart = 0;
            int pageEnd = 0;
            if ((this.Data.Pagination != null) &&
                (this.Data.Pagination.PageSize > 0))
            {
                pageEnd = (this.Data.Pagination.PageNumber * this.Data.Pagination.PageSize) - 1;
                pageStart = pageEnd - (this.Data.Pagination.PageSize - 1);
            }

            int pageIndex = -1;
            while (this.DALSelect())
            {
                if (this.Data.Pagination != null)
                {
                    pageIndex++;
                    if ((this.Data.Pagination.PageSize > 0) &&
                        ((pageIndex < pageStart) || (pageIndex > pageEnd)))
                    {
                        continue;
                    }
                }

                classCollection.Add((TCyvoraClass)this.Clone());
            }

            // Every row is counted, including skipped ones, so RowCount becomes the total number
            // of rows the select produced: 57 rows with PageSize 10 still give 57. Only this
            // method sets it; DALArrayList leaves it untouched.
            if (this.Data.Pagination != null)
            {
                this.Data.Pagination.RowCount = (pageIndex + 1);
            }

            return (classCollection);
        }

        /// <summary>
        /// Moves this instance to the next result row through the connection. The list builders
        /// stop when it returns false.
        /// </summary>
        public virtual bool DALSelect()
        {
            return (Data.DatabaseConnection.Select(this));
        }

        protected void CanWriteProperty(bool flag)
        {
        }

        /// <summary>
        /// Looks up the public members named fieldName and returns the first PropertyAttribute
        /// found on them. A name with no such attribute, or with no member at all, raises
        /// ApplicationException naming ClassName.fieldName.
        /// </summary>
        public PropertyAttribute AttributeFieldGet(string fieldName)
        {
            Type type = this.GetType();
            MemberInfo[] memberInfo = type.GetMember(fieldName);
            foreach (MemberInfo info in memberInfo)
            {
                Object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                foreach (Object objectAttribute in attributes)
                {
                    return ((PropertyAttribute)objectAttribute);
                }
            }
            throw new ApplicationException("Field Attribute for " + this.ClassName + "." + fieldName + " not found");
        }

        protected void CanReadProperty(bool flag)
        {
        }

        /// <summary>
        /// Unlike the other DAL methods, this one returns false instead of dereferencing when Data
        /// or its connection is null.
        /// </summary>
        public virtual bool DALUpdate()
        {
            if (Data == null)
            {
                return (false);
            }
            if (Data.DatabaseConnection == null)
            {
                return (false);
            }
            return (Data.DatabaseConnection.Update(this));
        }

        #region Initialize

        /// <summary>
        /// Data is built before the property scan because the scan writes Data.TableName. The table
        /// name comes from a property marked PrimaryKey with a non-empty TableName, and the alias
        /// starts equal to that name; if several properties qualify, the last one in GetProperties
        /// order wins.
        /// </summary>
        public Class()
        {
            this.Data = new ClassMemberData(this);
            this.XML = new ClassMemberXML(this);
            this.ClassName = this.GetType().UnderlyingSystemType.Name;

            Type type = this.GetType();
            PropertyInfo[] propertyInfo = type.GetProperties();
            foreach (PropertyInfo info in propertyInfo)
            {
                object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                foreach (PropertyAttribute attribute in attributes)
                {
                    if ((attribute.TableName != "") && (attribute.PrimaryKey))
                    {
                        this.Data.TableName = attribute.TableName;
                        this.Data.TableNameAlias = attribute.TableName;
                    }
                }
            }

            // Snapshot records the starting values, and the flag reset leaves no property marked
            // as changed, so only setter calls made after construction count as changes.
            this.Data.Snapshot();
            this.Data.PropertyChangedFlagReset();
        }

        #endregion

        /// <summary>
        /// Returns the value of the first public member whose PropertyAttribute has Default set.
        /// Concatenating with an empty string turns a null value into an empty string. When no such
        /// member exists, it falls back to object.ToString, which gives the full type name.
        /// </summary>
        public override string ToString()
        {
            Type type = this.GetType();
            MemberInfo[] memberInfo = type.GetMembers();
            foreach (MemberInfo info in memberInfo)
            {
                object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                foreach (PropertyAttribute attribute in attributes)
                {
                    if (attribute.Default)
                    {
                        return (((PropertyInfo)info).GetValue(this, null) + "");
                    }
                }
            }
            return (base.ToString());
        }

        public virtual bool DALInsert()
        {
            return (Data.DatabaseConnection.Insert(this));
        }

        /// <summary>
        /// Makes a new instance through its parameterless constructor, so the copy gets its own
        /// fresh Data, XML, criteria, sort order and snapshot; it then copies only the attributed
        /// properties. Class values are cloned recursively, which gives a deep copy of the object
        /// tree, while any other value, such as a list or array, is assigned by reference.
        /// Pagination, criteria and sort order are not carried over; only the database connection
        /// is shared.
        /// </summary>
        public Object Clone()
        {
            Type type = this.GetType();
            Object objectTo = Activator.CreateInstance(type);

            // Get a list of all properties
            PropertyInfo[] propertyInfo = type.GetProperties();

            // Loop through all properties
            foreach (PropertyInfo info in propertyInfo)
            {
                // Look for those properties that have a cyvoraProperty attribute assigned
                object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                foreach (object objectAttribute in attributes)
                {

                    // Found a match, get the original value
                    object objectValue = info.GetValue(this, null);

                    if (objectValue is Class)
                    {
                        info.SetValue(objectTo, ((Class)objectValue).Clone(), null);
                    }
                    else
                    {
                        info.SetValue(objectTo, objectValue, null);
                    }
                }
            }
            ((Class)objectTo).Data.DatabaseConnection = this.Data.DatabaseConnection;
            return (objectTo);
        }

        protected void PropertyHasChanged()
        {
            // Meant to be called directly inside a property setter: stack frame 1 is the caller,
            // and dropping the first four characters of its method name turns set_Price into
            // Price. A caller whose name is shorter than four characters makes Substring throw
            // ArgumentOutOfRangeException.
            string propertyName = new StackTrace().GetFrame(1).GetMethod().Name.Substring(4);
            PropertyHasChanged(propertyName);
        }

        /// <summary>
        /// Appends without checking for duplicates, so a property set twice appears twice.
        /// ModifiedFieldValuesGet only tests membership, so duplicates do not produce duplicate
        /// fields.
        /// </summary>
        protected virtual void PropertyHasChanged(string propertyName)
        {
            Data.PropertyChangedFlag.Add(propertyName);
        }

        public virtual int DALCount()
        {
            return (Data.DatabaseConnection.Count(this));
        }

        /// <summary>
        /// Hashes the value of the property marked PrimaryKey, taking the last one if several are
        /// marked, so a key spread over several properties is hashed on one of them only.
        /// </summary>
        public override int GetHashCode()
        {
            object primaryKeyValue = null;
            Type type = this.GetType();

            // Get a list of all properties
            PropertyInfo[] propertyInfo = type.GetProperties();

            // Loop through all properties
            foreach (PropertyInfo info in propertyInfo)
            {
                // Look for those properties that have a cyvoraProperty attribute assigned
                object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                foreach (object objectAttribute in attributes)
                {
                    // Found a match, get the original value
                    PropertyAttribute attribute = (PropertyAttribute)objectAttribute;
                    if (attribute.PrimaryKey)
                    {
                        primaryKeyValue = info.GetValue(this, null);
                    }
                }
            }
            return primaryKeyValue.GetHashCode();
        }

        #region Objects: ClassMemberData and ClassMemberXML

        /// <summary>
        /// Holds the per-instance query and persistence state: the connection, table name and
        /// alias, criteria, sort order, paging, change flags and snapshot. It keeps a
        /// back-reference to its owner and reads the owner's properties through reflection.
        /// </summary>
        public class ClassMemberData
        {
            private Class CyvoraClass;
            /// <summary>
            /// This map is allocated only by TableNameAliasSet on a root instance, so
            /// FieldNameAliasSet and FieldNameAliasGet need that call first.
            /// </summary>
            private Hashtable FieldNameAlias;

            public string TableName;
            /// <summary>
            /// Equals TableName on a root. For a joined child it is empty or a generated
            /// JoinedTableN name set by TableNameAliasSet, and it prefixes column names in criteria
            /// and sort order.
            /// </summary>
            public string TableNameAlias;

            /// <summary>
            /// When true, TableNameAliasSet always gives this child a join alias, whatever its
            /// criteria.
            /// </summary>
            public bool SubClassReadFlag;
            /// <summary>
            /// Join columns found by TableNameAliasSet. The parent-side column is the one given by
            /// the parent's property, or else this instance's primary key name; the child side is
            /// always its own primary key column.
            /// </summary>
            public string ParentFieldNameAlias;
            public string ChildFieldNameAlias;

            private Pagination _pagination;
            public int Limit = 0;

            private int _rowsAffected;

            public System.Data.DataSet DataSet;

            public ClassMemberCriteria Criteria;
            public ClassMemberSortOrder SortOrder;

            public Database.Connection DatabaseConnection;
            public int SelectIndex = -1;

            /// <summary>
            /// Holds the values taken by Snapshot, keyed by property name.
            /// </summary>
            public Hashtable PropertySnapshot = new Hashtable();
            /// <summary>
            /// Holds the names recorded by PropertyHasChanged. ModifiedFieldValuesGet emits only
            /// these fields unless it is told to include all of them.
            /// </summary>
            public List<string> PropertyChangedFlag = new List<string>();

            public void FieldNameAliasSet(string propertyPath, string fieldNameAlias)
            {
                this.FieldNameAlias[propertyPath] = fieldNameAlias;
            }

            public ClassMemberData(Class cyvoraClass)
            {
                this.CyvoraClass = cyvoraClass;

                this.Criteria = new ClassMemberCriteria(cyvoraClass);
                this.SortOrder = new ClassMemberSortOrder(cyvoraClass);
            }

            public Pagination Pagination
            {
                get
                {
                    return (_pagination);
                }
                set
                {
                    _pagination = value;
                }
            }

            public int RowsAffected
            {
                get
                {
                    return _rowsAffected;
                }
                // Only code in this assembly can set RowsAffected.
                internal set
                {
                    _rowsAffected = value;
                }
            }

            /// <summary>
            /// Stores every writable public property, attributed or not, by name, nulls included.
            /// Values that are Class are skipped so child objects are not held. The stored values
            /// are references, so later changes inside a mutable value also show up in the
            /// snapshot.
            /// </summary>
            public void Snapshot()
            {
                Type type = this.CyvoraClass.GetType();

                PropertyInfo[] propertyInfo = type.GetProperties();
                foreach (PropertyInfo info in propertyInfo)
                {
                    if (info.CanWrite)
                    {
                        object value = info.GetValue(this.CyvoraClass, null);
                        if (!(value is Class))
                        {
                            PropertySnapshot[info.Name] = value;
                        }
                    }
                }
            }

            /// <summary>
            /// Walks the object tree depth first and decides which joined children need their own
            /// table alias. The root keeps its table name as its alias, gets a fresh FieldNameAlias
            /// map and returns false. A child returns true when it needs a join: SubClassReadFlag
            /// is set, a descendant needs one, or it has criteria. Descendants are numbered before
            /// their parent, so Order &gt; Customer &gt; Address with criteria on Address.City
            /// gives Address JoinedTable1 and Customer JoinedTable2, and joinCount ends at 2.
            /// </summary>
            public bool TableNameAliasSet(ref int joinCount, Class parentCyvoraClass, string parentFieldNameAlias)
            {
                this.CyvoraClass.ParentClass = parentCyvoraClass;
                this.ParentFieldNameAlias = parentFieldNameAlias;

                if (parentCyvoraClass == null)
                {
                    this.TableNameAlias = this.TableName;
                    this.FieldNameAlias = new Hashtable();
                }
                else
                {
                    // A child starts with no alias and gets one below only if it needs a join.
                    this.TableNameAlias = "";
                }

                bool joinFlag = false;
                Type type = this.CyvoraClass.GetType();
                PropertyInfo[] propertyInfo = type.GetProperties();
                foreach (PropertyInfo info in propertyInfo)
                {
                    Object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                    foreach (Object objectAttribute in attributes)
                    {
                        PropertyAttribute attribute = (PropertyAttribute)objectAttribute;

                        if (attribute.PrimaryKey && (parentCyvoraClass != null))
                        {
                            // Keeps a parent-side column passed in by the parent. Otherwise it
                            // uses this primary key's database field name, or the property name
                            // when that is empty.
                            if (this.ParentFieldNameAlias == "")
                            {
                                this.ParentFieldNameAlias = attribute.DatabaseFieldName;
                                if (this.ParentFieldNameAlias == "")
                                {
                                    this.ParentFieldNameAlias = info.Name;
                                }
                            }

                            this.ChildFieldNameAlias = attribute.DatabaseFieldName;
                            if (this.ChildFieldNameAlias == "")
                            {
                                this.ChildFieldNameAlias = info.Name;
                            }
                        }

                        object objectValue = info.GetValue(this.CyvoraClass, null);
                        if (objectValue is Class)
                        {
                            Class cyvoraClass = (Class)objectValue;
                            string parentFieldNameAliasSub = attribute.DatabaseFieldName;
                            // Recurses with this instance as the parent and with the database
                            // field name of the property holding the child as the parent-side
                            // column. A join that one child needs stays set when the next
                            // child needs none.
                            joinFlag |= cyvoraClass.Data.TableNameAliasSet(ref joinCount, this.CyvoraClass, parentFieldNameAliasSub);
                        }
                    }
                }

                if (parentCyvoraClass == null)
                {
                    return (false);
                }

                if (this.SubClassReadFlag)
                {
                    joinFlag = true;
                }
                else
                {
                    // Consulted only when no descendant needs a join. Any attributed criterion
                    // makes a join needed. If every such criterion is on a primary key, the method
                    // returns true at once, leaving TableNameAlias empty and joinCount unchanged,
                    // because CriteriaLevelGet writes primary-key tests against the parent's alias
                    // and column instead of this table.
                    bool primaryKeyCriteriaOnly = true;
                    if (joinFlag == false)
                    {
                        foreach (Class.ClassMemberData.CriteriaComponent criteriaComponent in this.Criteria.CriteriaComponents)
                        {
                            object[] attributes = criteriaComponent.PropertyInfo.GetCustomAttributes(typeof(PropertyAttribute), false);
                            foreach (Object objectAttribute in attributes)
                            {
                                PropertyAttribute attribute = (PropertyAttribute)objectAttribute;
                                joinFlag = true;
                                if (attribute.PrimaryKey == false)
                                {
                                    primaryKeyCriteriaOnly = false;
                                }
                            }
                        }
                        if (joinFlag)
                        {
                            if (primaryKeyCriteriaOnly)
                            {
                                return (true);
                            }
                        }
                    }
                }

                // With joinCount 0 on entry, the count becomes 1 and the alias becomes
                // JoinedTable1. The ref parameter keeps the numbers unique across the whole walk.
                if (joinFlag)
                {
                    joinCount++;
                    this.TableNameAlias = ("JoinedTable" + joinCount);
                }

                return (joinFlag);
            }

            public System.Data.DataSet DataSetGet()
            {
                return (this.DataSet);
            }

            /// <summary>
            /// Starts the walk at the top level with no inherited column name and returns the
            /// collected column and value pairs.
            /// </summary>
            public GalneVio.Database.FieldCollection ModifiedFieldValuesGet(bool includeDefaultValues)
            {
                GalneVio.Database.FieldCollection fieldCollection = new GalneVio.Database.FieldCollection();
                ModifiedFieldValuesGet(includeDefaultValues, "", ref fieldCollection, false);
                return (fieldCollection);
            }

            /// <summary>
            /// At the top level, this considers attributed properties that have a TableName and are
            /// not AutoIncrement, under their DatabaseFieldName or else their property name. A
            /// Class-valued property contributes only its child's primary key, written under the
            /// parent property's DatabaseFieldName. For example, Order.Customer with
            /// DatabaseFieldName CustomerId and Customer.Id 7 adds CustomerId with the escaped
            /// value of 7. In that child pass, a primary key with no inherited name keeps its
            /// property name.
            /// </summary>
            private void ModifiedFieldValuesGet(bool includeDefaultValues, string primaryKeyDatabaseFieldName, ref GalneVio.Database.FieldCollection fieldCollection, bool processingSubClass)
            {
                Type type = this.CyvoraClass.GetType();
                PropertyInfo[] propertyInfo = type.GetProperties();
                foreach (PropertyInfo info in propertyInfo)
                {
                    Object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                    foreach (Object objectAttribute in attributes)
                    {
                        PropertyAttribute attribute = (PropertyAttribute)objectAttribute;
                        string fieldName = info.Name;

                        if (processingSubClass)
                        {
                            if (!attribute.PrimaryKey)
                            {
                                continue;
                            }
                            if (primaryKeyDatabaseFieldName != "")
                            {
                                fieldName = primaryKeyDatabaseFieldName;
                            }
                        }
                        else
                        {
                            if ((attribute.TableName == "") || (attribute.AutoIncrement))
                            {
                                continue;
                            }
                            if (attribute.DatabaseFieldName != "")
                            {
                                fieldName = attribute.DatabaseFieldName;
                            }
                        }

                        object fieldValue = info.GetValue(this.CyvoraClass, null);
                        if (fieldValue is Class)
                        {
                            Class cyvoraClass = (Class)fieldValue;
                            // A child without its own connection borrows this one, because the
                            // child pass escapes its values through DatabaseConnection.
                            if (cyvoraClass.Data.DatabaseConnection == null)
                            {
                                cyvoraClass.Data.DatabaseConnection = DatabaseConnection;
                            }
                            cyvoraClass.Data.ModifiedFieldValuesGet(includeDefaultValues, attribute.DatabaseFieldName, ref fieldCollection, true);
                        }
                        else
                        {
                            // With includeDefaultValues, a null Guid? primary key on the top-level
                            // object is filled with a new Guid on the object itself before the
                            // value is read, so the caller's instance keeps the generated key.
                            if (includeDefaultValues)
                            {
                                if ((info.PropertyType.Equals(typeof(System.Nullable<Guid>))) &&
                                    (fieldValue == null) &&
                                    (attribute.PrimaryKey) &&
                                    (!processingSubClass))
                                {
                                    info.SetValue(this.CyvoraClass, System.Guid.NewGuid(), null);
                                }
                            }

                            bool flagFieldChanged = false;
                            if (this.PropertyChangedFlag.Contains(info.Name))
                            {
                                flagFieldChanged = true;
                            }

                            // Child primary keys are always emitted, and so is every considered
                            // field when includeDefaultValues is true; otherwise only the
                            // properties recorded in PropertyChangedFlag are emitted. The flag
                            // list is not cleared here.
                            if (flagFieldChanged || processingSubClass || includeDefaultValues)
                            {
                                string fieldValueFormatted = DatabaseConnection.FieldValueEscape(this.CyvoraClass, info);
                                fieldCollection.Add(fieldName, fieldValueFormatted);
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Returns an empty string rather than null for an unknown path.
            /// </summary>
            public string FieldNameAliasGet(string propertyPath)
            {
                if (this.FieldNameAlias.ContainsKey(propertyPath))
                {
                    return (this.FieldNameAlias[propertyPath].ToString());
                }
                return ("");
            }

            /// <summary>
            /// Assigns a new list instead of clearing the old one, so any reference held to the old
            /// list keeps its names.
            /// </summary>
            public void PropertyChangedFlagReset()
            {
                this.PropertyChangedFlag = new List<string>();
            }

            /// <summary>
            /// Collects WHERE conditions for the owner and renders them, together with the criteria
            /// stored on its child objects, into one SQL condition string. Add records a condition
            /// at the current level, and GroupBegin opens a numbered group that later Add calls
            /// fall into.
            /// </summary>
            public class ClassMemberCriteria
            {
                private Class CyvoraClass;

                public List<CriteriaComponent> CriteriaComponents = new List<CriteriaComponent>();
                private int CriteriaLevel;
                private int CriteriaNextLevel;

                /// <summary>
                /// Renders from level 0, joined by AND and starting at the owner's alias, and then
                /// clears the owner's components. Each set of criteria is therefore used once: a
                /// second call without new Add calls yields only the criteria still held by child
                /// objects.
                /// </summary>
                public string Get()
                {
                    StringBuilder whereCriteria = new StringBuilder();
                    CriteriaLevelGet(0, "AND", this.CyvoraClass.Data.TableNameAlias, null, ref whereCriteria);
                    Clear();

                    return (whereCriteria.ToString());
                }

                public ClassMemberCriteria(Class cyvoraClass)
                {
                    CyvoraClass = cyvoraClass;
                    Clear();
                }

                public void GroupEnd()
                {
                    if (this.CyvoraClass.ParentFieldName != "")
                    {
                        throw new System.ApplicationException("Can't end criteria group on a sub-class");
                    }
                }

                /// <summary>
                /// Increments the level counter and adds a marker component whose NewCriteriaLevel
                /// is that number and whose CriteriaLevel stays 0, then makes the new level
                /// current. Each later Add lands in this group, and a further GroupBegin starts a
                /// new sibling group marked at level 0 rather than a nested one.
                /// </summary>
                public void GroupBegin(string logic)
                {
                    if (this.CyvoraClass.ParentFieldName != "")
                    {
                        throw new System.ApplicationException("Can't begin criteria group on a sub-class");
                    }
                    CriteriaNextLevel++;

                    CriteriaComponent crt = new CriteriaComponent();
                    crt.NewCriteriaLevel = CriteriaNextLevel;
                    crt.NewCriteriaLogic = logic;
                    this.CriteriaComponents.Add(crt);
                    CriteriaLevelSet(CriteriaNextLevel);
                }

                public void Add(string fieldName, object fieldValue)
                {
                    Add(fieldName, fieldValue, "=");
                }

                /// <summary>
                /// The field name must be a public property of the owner, or ApplicationException
                /// is thrown. A null value later turns the operator into IS, or into IS NOT for !=.
                /// </summary>
                public void Add(string fieldName, object fieldValue, string fieldOperator)
                {
                    CriteriaComponent crt = new CriteriaComponent();
                    crt.PropertyInfo = this.CyvoraClass.GetType().GetProperty(fieldName);
                    if (crt.PropertyInfo == null)
                    {
                        throw new System.ApplicationException("Invalid criteria field name: " + fieldName);
                    }
                    crt.Operator = fieldOperator;
                    crt.CriteriaLevel = CriteriaLevel;
                    crt.FieldValue = fieldValue;
                    this.CriteriaComponents.Add(crt);
                }

                /// <summary>
                /// Empties the component list only; the current and next level counters keep their
                /// values.
                /// </summary>
                public void Clear()
                {
                    this.CriteriaComponents.Clear();
                }

                /// <summary>
                /// Appends every component of the given level, separated by criteriaGroupLogic,
                /// with no separator at the start or straight after an opening parenthesis. For
                /// example, Add(A,1), GroupBegin(OR), Add(B,2), Add(C,3) renders as T.A = 1 AND
                /// (T.B = 2 OR T.C = 3), with the values as escaped by the connection. The method
                /// then repeats the level for every attributed child object with a TableName, so
                /// child criteria join the same list.
                /// </summary>
                public void CriteriaLevelGet(int criteriaLevel, string criteriaGroupLogic, string primaryKeyTableNameAlias, PropertyAttribute primaryKeyAttribute, ref StringBuilder whereCriteria)
                {
                    Type type = this.CyvoraClass.GetType();

                    foreach (CriteriaComponent criteriaComponent in this.CriteriaComponents)
                    {
                        if (criteriaComponent.CriteriaLevel == criteriaLevel)
                        {
                            if ((whereCriteria.Length > 0) && (whereCriteria.ToString().EndsWith("(") == false))
                            {
                                whereCriteria.Append(" " + criteriaGroupLogic + " ");
                            }

                            if (criteriaComponent.NewCriteriaLevel == 0)
                            {
                                string fieldOperator = criteriaComponent.Operator;
                                if (criteriaComponent.FieldValue == null)
                                {
                                    if (fieldOperator == "!=")
                                    {
                                        fieldOperator = "IS NOT";
                                    }
                                    else
                                    {
                                        fieldOperator = "IS";
                                    }
                                }

                                object[] attributes = criteriaComponent.PropertyInfo.GetCustomAttributes(typeof(PropertyAttribute), false);
                                foreach (Object objectAttribute in attributes)
                                {
                                    PropertyAttribute attribute = (PropertyAttribute)objectAttribute;
                                    string tableNameAlias;
                                    string fieldName;
                                    // A primary-key criterion is written against
                                    // primaryKeyTableNameAlias. On a child, that is the parent's
                                    // alias and the parent property's column, so Customer.Id = 7
                                    // on Order.Customer becomes a test on Order's CustomerId
                                    // column and needs no join. At the top level it is the owner's
                                    // own alias and column.
                                    if (attribute.PrimaryKey)
                                    {
                                        tableNameAlias = primaryKeyTableNameAlias;
                                        if (primaryKeyAttribute == null)
                                        {
                                            fieldName = attribute.DatabaseFieldName;
                                        }
                                        else
                                        {
                                            fieldName = primaryKeyAttribute.DatabaseFieldName;
                                        }
                                    }
                                    else
                                    {
                                        // Other criteria use this object's own alias, which
                                        // TableNameAliasSet must already have set for a joined
                                        // child.
                                        tableNameAlias = this.CyvoraClass.Data.TableNameAlias;
                                        fieldName = attribute.DatabaseFieldName;
                                    }
                                    // An empty column name, including an empty DatabaseFieldName
                                    // on the parent's attribute, falls back to the criterion's own
                                    // property name.
                                    if (fieldName == "")
                                    {
                                        fieldName = criteriaComponent.PropertyInfo.Name;
                                    }
                                    string fieldValueFormatted = this.CyvoraClass.Data.DatabaseConnection.FieldValueEscape(this.CyvoraClass, criteriaComponent.PropertyInfo, criteriaComponent.FieldValue);
                                    whereCriteria.Append(tableNameAlias + "." + fieldName + " " + fieldOperator + " " + fieldValueFormatted);
                                }
                            }
                            else
                            {
                                whereCriteria.Append("(");
                                // A group marker recurses into its level with the group's own
                                // logic and no inherited primary-key attribute, wrapped in
                                // parentheses.
                                CriteriaLevelGet(criteriaComponent.NewCriteriaLevel, criteriaComponent.NewCriteriaLogic, primaryKeyTableNameAlias, null, ref whereCriteria);
                                whereCriteria.Append(")");
                            }
                        }
                    }

                    PropertyInfo[] propertyInfo = type.GetProperties();
                    foreach (PropertyInfo info in propertyInfo)
                    {
                        object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                        foreach (Object objectAttribute in attributes)
                        {
                            PropertyAttribute attribute = (PropertyAttribute)objectAttribute;

                            if (attribute.TableName != "")
                            {
                                object objectValue = info.GetValue(this.CyvoraClass, null);
                                if (objectValue is Class)
                                {
                                    Class cyvoraClass = (Class)objectValue;
                                    // Children without a connection borrow the owner's, because
                                    // value escaping goes through it.
                                    if (cyvoraClass.Data.DatabaseConnection == null)
                                    {
                                        cyvoraClass.Data.DatabaseConnection = this.CyvoraClass.Data.DatabaseConnection;
                                    }
                                    string tableNameAlias = this.CyvoraClass.Data.TableNameAlias;
                                    cyvoraClass.Data.Criteria.CriteriaLevelGet(criteriaLevel, criteriaGroupLogic, tableNameAlias, attribute, ref whereCriteria);
                                }
                            }
                        }
                    }
                }

                public void CriteriaLevelSet(int criteriaLevel)
                {
                    CriteriaLevel = criteriaLevel;
                }
            }

            /// <summary>
            /// Builds an ORDER BY clause from properties added in order. Unlike the criteria list,
            /// this list survives Get and is emptied only by Clear.
            /// </summary>
            public class ClassMemberSortOrder
            {
                private Class CyvoraClass;
                private List<SortOrderComponent> sortOrderList;

                public ClassMemberSortOrder(Class cyvoraClass)
                {
                    CyvoraClass = cyvoraClass;
                    Clear();
                }

                /// <summary>
                /// Add(Name) followed by Add(Date, D) gives ORDER BY T.Name, T.Date DESC and a
                /// newline, where T is the owner's alias and columns come from DatabaseFieldName
                /// when it is set. An empty list returns an empty string, and any direction other
                /// than D sorts ascending.
                /// </summary>
                public string Get()
                {
                    StringBuilder sortOrder = new StringBuilder();

                    foreach (SortOrderComponent sortOrderComponent in this.sortOrderList)
                    {
                        if (sortOrder.Length == 0)
                        {
                            sortOrder.Append("ORDER BY");
                        }
                        else
                        {
                            sortOrder.Append(",");
                        }

                        object[] attributes = sortOrderComponent.PropertyInfo.GetCustomAttributes(typeof(PropertyAttribute), false);
                        foreach (Object objectAttribute in attributes)
                        {
                            PropertyAttribute attribute = (PropertyAttribute)objectAttribute;
                            string tableNameAlias = this.CyvoraClass.Data.TableNameAlias;
                            string fieldName = attribute.DatabaseFieldName;
                            if (fieldName == "")
                            {
                                fieldName = sortOrderComponent.PropertyInfo.Name;
                            }
                            sortOrder.Append(" " + tableNameAlias + "." + fieldName);
                            if (sortOrderComponent.SortDirection == "D")
                            {
                                sortOrder.Append(" DESC");
                            }
                        }
                    }

                    if (sortOrder.Length > 0)
                    {
                        sortOrder.Append("\n");
                    }

                    return (sortOrder.ToString());
                }

                public void Add(string fieldName)
                {
                    Add(fieldName, "A");
                }

                /// <summary>
                /// The name must be a public property of the owner, or ApplicationException is
                /// thrown.
                /// </summary>
                public void Add(string fieldName, string sortDirection)
                {
                    SortOrderComponent sortOrderComponent = new SortOrderComponent();
                    sortOrderComponent.PropertyInfo = this.CyvoraClass.GetType().GetProperty(fieldName);
                    if (sortOrderComponent.PropertyInfo == null)
                    {
                        throw new System.ApplicationException("Invalid sort order field name: " + fieldName);
                    }

                    sortOrderComponent.SortDirection = sortDirection;
                    Add(sortOrderComponent);
                }

                private void Add(SortOrderComponent sortOrderComponent)
                {
                    this.sortOrderList.Add(sortOrderComponent);
                }

                public void Clear()
                {
                    this.sortOrderList = new List<SortOrderComponent>();
                }
            }

            /// <summary>
            /// Holds one condition or, when NewCriteriaLevel is non-zero, a marker standing for a
            /// parenthesised group that is rendered from that level with NewCriteriaLogic.
            /// </summary>
            public struct CriteriaComponent
            {
                public System.Reflection.PropertyInfo PropertyInfo;
                public object FieldValue;
                public string Operator;
                public int CriteriaLevel;
                public int NewCriteriaLevel;
                public string NewCriteriaLogic;
            }
        }

        /// <summary>
        /// Serializes the owner into XML elements: primary keys become attributes, other public
        /// properties become child elements, and child objects become nested elements.
        /// </summary>
        public class ClassMemberXML
        {
            private Class CyvoraClass;
            /// <summary>
            /// Holds format strings keyed by property name; they are applied only to DateTime
            /// properties.
            /// </summary>
            private Hashtable FieldFormat;

            public ClassMemberXML(Class cyvoraClass)
            {
                CyvoraClass = cyvoraClass;
                FieldFormat = new Hashtable();
            }

            /// <summary>
            /// Chooses the text by the short name of the property type. Boolean gives 1 or 0,
            /// DateTime uses the format from FieldFormat when one is set, Int32.MinValue and UInt32
            /// 0 give an empty string, and null gives an empty string. Nullable types are named
            /// Nullable`1 and take the default branch, so a null DateTime? gives an empty string.
            /// </summary>
            private string NodePropertyValueGet(PropertyInfo cyvoraClassPropertyInfo)
            {
                string fieldName = cyvoraClassPropertyInfo.Name;

                string propertyValue = "";
                switch (cyvoraClassPropertyInfo.PropertyType.Name)
                {
                    case "Boolean":
                        if (Convert.ToBoolean(cyvoraClassPropertyInfo.GetValue(this.CyvoraClass, null)))
                        {
                            propertyValue = "1";
                        }
                        else
                        {
                            propertyValue = "0";
                        }
                        break;
                    case "DateTime":
                        if (this.FieldFormat[fieldName] != null)
                        {
                            propertyValue = Convert.ToDateTime(cyvoraClassPropertyInfo.GetValue(this.CyvoraClass, null)).ToString(this.FieldFormat[fieldName].ToString());
                        }
                        else
                        {
                            propertyValue = cyvoraClassPropertyInfo.GetValue(this.CyvoraClass, null).ToString();
                        }
                        break;
                    case "Int32":
                        int propertyValueInt = Convert.ToInt32(cyvoraClassPropertyInfo.GetValue(this.CyvoraClass, null));
                        if (propertyValueInt != System.Int32.MinValue)
                        {
                            propertyValue = propertyValueInt.ToString();
                        }
                        break;
                    case "UInt32":
                        uint propertyValueUint = Convert.ToUInt32(cyvoraClassPropertyInfo.GetValue(this.CyvoraClass, null));
                        if (propertyValueUint > 0)
                        {
                            propertyValue = propertyValueUint.ToString();
                        }
                        break;
                    default:
                        if (cyvoraClassPropertyInfo.GetValue(this.CyvoraClass, null) != null)
                        {
                            propertyValue = cyvoraClassPropertyInfo.GetValue(this.CyvoraClass, null).ToString();
                        }
                        break;
                }
                return (propertyValue);
            }

            /// <summary>
            /// Creates the element through the node's OwnerDocument, so the node must belong to a
            /// document.
            /// </summary>
            public void AppendTo(System.Xml.XmlNode xmlAppendToNode)
            {
                xmlAppendToNode.AppendChild(NodeCreate(xmlAppendToNode.OwnerDocument));
            }

            /// <summary>
            /// Writes every public property, with or without PropertyAttribute. A Class value
            /// becomes a nested element named after its class, and any other value, including a
            /// null child object, becomes an element named after the property. Text containing &lt;
            /// or &gt; goes into a CDATA section; other text goes into a text node, which is
            /// escaped when the document is written.
            /// </summary>
            public System.Xml.XmlNode NodeCreate(System.Xml.XmlDocument xmlOwnerDocument)
            {
                Type type = this.CyvoraClass.GetType();
                PropertyInfo[] propertyInfo = type.GetProperties();

                System.Xml.XmlElement rootXmlObject = xmlOwnerDocument.CreateElement(this.CyvoraClass.ClassName);
                this.NodeAttributesSet(rootXmlObject);
                foreach (PropertyInfo info in propertyInfo)
                {
                    object value = info.GetValue(this.CyvoraClass, null);
                    if (value is Class)
                    {
                        ((Class)value).XML.AppendTo(rootXmlObject);
                    }
                    else
                    {
                        string nodeName = info.Name;
                        System.Xml.XmlElement childXmlObject = xmlOwnerDocument.CreateElement(nodeName);
                        string nodeText = NodePropertyValueGet(info);
                        if ((nodeText.Contains("<")) ||
                            (nodeText.Contains(">")))
                        {
                            XmlCDataSection cdataXmlObject = xmlOwnerDocument.CreateCDataSection(nodeText);
                            childXmlObject.AppendChild(cdataXmlObject);
                        }
                        else
                        {
                            System.Xml.XmlText textXmlObject = xmlOwnerDocument.CreateTextNode(nodeText);
                            childXmlObject.AppendChild(textXmlObject);
                        }
                        rootXmlObject.AppendChild(childXmlObject);
                    }
                }
                return (rootXmlObject);
            }

            /// <summary>
            /// Adds each non-null primary key as an attribute named after its property. A primary
            /// key that is itself a Class adds its own primary keys to the same element, so a key
            /// made of a child object is flattened into this element's attributes.
            /// </summary>
            internal System.Xml.XmlNode NodeAttributesSet(System.Xml.XmlElement xmlObject)
            {
                Type type = CyvoraClass.GetType();
                PropertyInfo[] propertyInfo = type.GetProperties();
                foreach (PropertyInfo info in propertyInfo)
                {
                    Object[] attributes = info.GetCustomAttributes(typeof(PropertyAttribute), false);
                    foreach (Object objectAttribute in attributes)
                    {
                        PropertyAttribute attribute = (PropertyAttribute)objectAttribute;
                        if (attribute.PrimaryKey)
                        {
                            object value = info.GetValue(CyvoraClass, null);
                            if (value != null)
                            {
                                if (value is Class)
                                {
                                    ((Class)value).XML.NodeAttributesSet(xmlObject);
                                }
                                else
                                {
                                    string attributeName = info.Name;
                                    string attributeValue = NodePropertyValueGet(info);
                                    xmlObject.SetAttribute(attributeName, attributeValue);
                                }
                            }
                        }
                    }
                }
                return xmlObject;
            }

            /// <summary>
            /// fieldID is matched against the property name, and a later call for the same name
            /// replaces the format.
            /// </summary>
            public void FieldFormatSet(string fieldID, string fieldFormat)
            {
                this.FieldFormat[fieldID] = fieldFormat;
            }
        }

        #endregion
    }
}
