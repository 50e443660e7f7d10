/*
 * Exercises the GalneVio mapping layer over a fresh temporary database for each test. Each object
 * carries its connection, criteria, sort order and paging in Data, and the DAL methods build SQL
 * from the Property attributes and run it. Contact, TelephoneCall and Country come from the
 * schema. Meter, Part, Box and Shelf are declared here, and their tables come from CREATE
 * statements run by the tests that use them. Reads, updates and deletes locate rows only through
 * Criteria, so each step adds the key before it acts.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Threading;
using ColdCallBlockerCommonLib;
using GalneVio;
using GalneVio.Attribute;
using GalneVio.DAL.MsSqlCe;
using Xunit;

namespace ColdCallBlocker.Tests
{
    public class OrmTests
    {
        /// <summary>
        /// A field initializer, so each test instance, and therefore each test, gets its own
        /// database.
        /// </summary>
        private readonly CyvoraDatabaseConnection Db = TestDatabase.Create();

        /// <summary>
        /// Inserts through the DAL and asserts success. It returns the same object, whose ContactID
        /// later reads use.
        /// </summary>
        private Contact ContactInsert(string name, string callerID)
        {
            Contact contact = new Contact();
            contact.Data.DatabaseConnection = Db;
            contact.Name = name;
            contact.CallerID = callerID;
            contact.TelephoneNumber = callerID;
            Assert.True(contact.DALInsert());
            return contact;
        }

        /// <summary>
        /// Looks up a contact by ID through a new object and returns null when no row matches,
        /// which the delete checks rely on.
        /// </summary>
        private Contact ContactRead(Guid? id)
        {
            Contact contact = new Contact();
            contact.Data.DatabaseConnection = Db;
            contact.Data.Criteria.Add("ContactID", id);
            return contact.DALRead() ? contact : null;
        }

        [Fact]
        public void InsertReadUpdateDelete()
        {
            // The apostrophe in the name must come back unchanged, which shows that quotes inside
            // values survive the generated SQL.
            Contact contact = ContactInsert("Ann O'Neil", "01234567890");
            Assert.NotNull(contact.ContactID);

            Contact read = ContactRead(contact.ContactID);
            Assert.Equal("Ann O'Neil", read.Name);
            Assert.Equal("01234567890", read.CallerID);

            read.Name = "Ann Smith";
            // The update is given the key as criteria, and the generated command is checked to set
            // Name but not CallerID, so only the changed field is written.
            read.Data.Criteria.Add("ContactID", read.ContactID);
            Assert.True(read.DALUpdate());
            Assert.Contains("Name=", Db.DatabaseCommand.ToString());
            Assert.DoesNotContain("CallerID=", Db.DatabaseCommand.ToString());
            Assert.Equal("Ann Smith", ContactRead(contact.ContactID).Name);

            // The original object deletes by its own key, after which the read finds nothing and
            // returns null.
            contact.Data.Criteria.Add("ContactID", contact.ContactID);
            Assert.True(contact.DALDelete());
            Assert.Null(ContactRead(contact.ContactID));
        }

        [Fact]
        public void UpdateWithNoChangeWritesNothingAndWithoutCriteriaThrows()
        {
            Contact contact = ContactInsert("A", "1");
            // Straight after the insert nothing has changed, so the update succeeds even without
            // criteria. Once Name changes, an update without criteria throws ApplicationException.
            Assert.True(contact.DALUpdate());
            contact.Name = "B";
            Assert.Throws<ApplicationException>(() => contact.DALUpdate());
        }

        [Fact]
        public void SelectLoopCollectionPaginationAndCount()
        {
            // Inserts Name1 to Name5. DALSelect moves one row per call and returns false when rows
            // run out, so the loop counts all five.
            for (int i = 1; i <= 5; i++) ContactInsert("Name" + i, "0" + i);

            Contact loop = new Contact();
            loop.Data.DatabaseConnection = Db;
            loop.Data.SortOrder.Add("Name");
            int seen = 0;
            while (loop.DALSelect()) seen++;
            Assert.Equal(5, seen);

            Contact paged = new Contact();
            paged.Data.DatabaseConnection = Db;
            // Sorting by Name descending gives the pages Name5, Name4 | Name3, Name2 | Name1. Page
            // 2 of size 2 therefore holds Name3 and Name2, and the pagination object is filled in
            // with 5 rows and 3 pages while keeping page 2.
            paged.Data.SortOrder.Add("Name", "D");
            paged.Data.Pagination = new Pagination { PageSize = 2, PageNumber = 2 };
            ClassCollection<Contact> page = paged.DALCollection<Contact>();
            Assert.Equal(new[] { "Name3", "Name2" }, page.Select(c => c.Name).ToArray());
            Assert.Equal(5, paged.Data.Pagination.RowCount);
            Assert.Equal(3, paged.Data.Pagination.PageCount);
            Assert.Equal(2, paged.Data.Pagination.PageNumber);

            ArrayList list = paged.DALArrayList(true);
            Assert.Equal(3, list.Count);

            Contact count = new Contact();
            count.Data.DatabaseConnection = Db;
            // The third argument is the comparison operator: five rows minus the one named Name3
            // leaves 4.
            count.Data.Criteria.Add("Name", "Name3", "!=");
            Assert.Equal(4, count.DALCount());
        }

        [Fact]
        public void CriteriaGroupWithOr()
        {
            ContactInsert("A", "1");
            ContactInsert("B", "2");
            ContactInsert("C", "3");
            Contact contact = new Contact();
            contact.Data.DatabaseConnection = Db;
            // Criteria before GroupBegin are joined with AND, and those inside the OR group with
            // OR. That gives TelephoneNumber != '' AND (Name = 'A' OR Name = 'C'), which returns A
            // and C but not B.
            contact.Data.Criteria.Add("TelephoneNumber", "", "!=");
            contact.Data.Criteria.GroupBegin("OR");
            contact.Data.Criteria.Add("Name", "A");
            contact.Data.Criteria.Add("Name", "C");
            contact.Data.SortOrder.Add("Name");
            Assert.Equal(new[] { "A", "C" }, contact.DALCollection<Contact>().Select(c => c.Name).ToArray());
        }

        [Fact]
        public void JoinThroughNestedClass()
        {
            Contact contact = ContactInsert("Joe", "07700900123");
            TelephoneCall call = new TelephoneCall();
            call.Data.DatabaseConnection = Db;
            call.CallerID = "07700900123";
            call.CallDateTime = new DateTime(2026, 1, 2, 3, 4, 5);
            // The nested Contact links the call to the contact row, as the read below confirms
            // through ContactID.
            call.Contact = contact;
            Assert.True(call.DALInsert());

            TelephoneCall read = new TelephoneCall();
            read.Data.DatabaseConnection = Db;
            read.Contact = new Contact();
            // Setting SubClassReadFlag on the nested object makes the read fill it from the joined
            // contact row as well, so Name comes back with the call.
            read.Contact.Data.SubClassReadFlag = true;
            read.Data.Criteria.Add("TelephoneCallID", call.TelephoneCallID);
            Assert.True(read.DALRead());
            Assert.Equal(new DateTime(2026, 1, 2, 3, 4, 5), read.CallDateTime);
            Assert.Equal("Joe", read.Contact.Name);
            Assert.Equal(contact.ContactID, read.Contact.ContactID);

            TelephoneCall byName = new TelephoneCall();
            byName.Data.DatabaseConnection = Db;
            byName.Contact = new Contact();
            // Criteria set on the nested object filter the parent query through the join, and
            // exactly one call matches.
            byName.Contact.Data.Criteria.Add("Name", "Joe");
            Assert.Single(byName.DALCollection<TelephoneCall>());
        }

        [Fact]
        public void AutoIncrementIdAfterInsert()
        {
            Country first = new Country { Name = "United Kingdom", CountryCode = 44 };
            first.Data.DatabaseConnection = Db;
            Assert.True(first.DALInsert());
            Country second = new Country { Name = "France", CountryCode = 33 };
            second.Data.DatabaseConnection = Db;
            Assert.True(second.DALInsert());
            // IDs come from the database's auto-increment, so the second insert gets the first ID
            // plus one, and the first ID is above zero.
            Assert.Equal(first.CountryID + 1, second.CountryID);
            Assert.True(first.CountryID > 0);
        }

        /// <summary>
        /// Its table exists only in tests that create it; Secret is marked as a password field.
        /// </summary>
        private class Meter : Class
        {
            [Property(PrimaryKey = true, TableName = "meter")]
            public Guid? MeterID { get; set; }
            [Property(Password = true, TableName = "meter")]
            public string Secret { get; set; }
            [Property(TableName = "meter")]
            public double Reading { get; set; }
        }

        [Fact]
        public void FieldValuesAreWrittenAsTheEngineReadsThem()
        {
            // Backslashes and double quotes in a value must also come back unchanged.
            Contact contact = ContactInsert(@"Smith\Jones ""Ltd""", "0161");
            Assert.Equal(@"Smith\Jones ""Ltd""", ContactRead(contact.ContactID).Name);

            // The culture is switched to German, where the decimal separator is a comma, for the
            // insert only, and restored in finally so later code is unaffected. Reading 1.5 back
            // afterwards shows the number was written in a form the engine parses as 1.5.
            Assert.True(Db.Run("CREATE TABLE meter (MeterID TEXT PRIMARY KEY, Secret TEXT, Reading REAL)"));
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Meter meter = new Meter { Secret = "open sesame", Reading = 1.5 };
                meter.Data.DatabaseConnection = Db;
                Assert.True(meter.DALInsert());
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Meter read = new Meter();
            read.Data.DatabaseConnection = Db;
            // The password property is found by its plain value in Criteria but reads back as
            // something else, so it is not stored as given.
            read.Data.Criteria.Add("Secret", "open sesame");
            Assert.True(read.DALRead());
            Assert.Equal(1.5, read.Reading);
            Assert.NotEqual("open sesame", read.Secret);
        }

        [Fact]
        public void SaveAndDeleteReportTheirResults()
        {
            Contact contact = new Contact { Name = "New", CallerID = "1", TelephoneNumber = "1" };
            contact.Data.DatabaseConnection = Db;
            // The first Save inserts and the second updates the same row, so one contact exists,
            // and it has the new name.
            Assert.True(Db.Save(contact));
            contact.Name = "Saved again";
            Assert.True(Db.Save(contact));
            Assert.Equal("Saved again", ContactRead(contact.ContactID).Name);
            Assert.Equal(1, new Contact { Data = { DatabaseConnection = Db } }.DALCount());

            // With no meter table in this test's database and no criteria, DALDelete returns false
            // instead of throwing.
            Meter missing = new Meter();
            missing.Data.DatabaseConnection = Db;
            Assert.False(missing.DALDelete());
        }

        [Fact]
        public void RegistrationGivesALongRandomPassword()
        {
            // Register needs the useraccount table, which is created here. Register is expected to
            // return an empty string and to leave a password of at least 16 characters, which also
            // serves as the assertion's message.
            Assert.True(Db.Run("CREATE TABLE useraccount (UserAccountID TEXT PRIMARY KEY, EmailAddress TEXT, Password TEXT, EmailAddressNew TEXT," +
                " EmailAddressAuthCode TEXT, CreatedDate DATETIME, LastAuthenticatedDate DATETIME)"));
            GalneVio.Authentication.UserAccount account = new GalneVio.Authentication.UserAccount { EmailAddressNew = "new@example.com" };
            account.Data.DatabaseConnection = Db;
            Assert.Equal("", account.Register());
            Assert.True(account.Password.Length >= 16, account.Password);
        }

        private class Part : Class
        {
            [Property(PrimaryKey = true, TableName = "part")]
            public int PartID { get; set; }
            [Property(TableName = "part")]
            public string Name { get; set; }
        }

        /// <summary>
        /// Two Part properties stored in one table as FirstID and SecondID, so a join has to keep
        /// them apart.
        /// </summary>
        private class Box : Class
        {
            [Property(PrimaryKey = true, TableName = "box")]
            public int BoxID { get; set; }
            [Property(TableName = "box", DatabaseFieldName = "FirstID")]
            public Part First { get; set; }
            [Property(TableName = "box", DatabaseFieldName = "SecondID")]
            public Part Second { get; set; }
        }

        private class Shelf : Class
        {
            [Property(PrimaryKey = true, TableName = "shelf")]
            public int ShelfID { get; set; }
            [Property(TableName = "shelf", DatabaseFieldName = "BoxID")]
            public Box Box { get; set; }
        }

        [Fact]
        public void JoinReachesFirstOfTwoNestedClasses()
        {
            // Shelf 100 holds box 10, whose first part is Bolt. Shelf 200 holds box 20, whose
            // first part is Nut and whose second part is Bolt.
            Assert.True(Db.Run("CREATE TABLE part (PartID INTEGER, Name TEXT); CREATE TABLE box (BoxID INTEGER, FirstID INTEGER, SecondID INTEGER);" +
                " CREATE TABLE shelf (ShelfID INTEGER, BoxID INTEGER); INSERT INTO part VALUES (1, 'Bolt'); INSERT INTO part VALUES (2, 'Nut');" +
                " INSERT INTO box VALUES (10, 1, 2); INSERT INTO box VALUES (20, 2, 1); INSERT INTO shelf VALUES (100, 10); INSERT INTO shelf VALUES (200, 20)"));
            Shelf shelf = new Shelf { Box = new Box { First = new Part(), Second = new Part() } };
            shelf.Data.DatabaseConnection = Db;
            // Only the first part is filtered on Bolt, so the result is shelf 100 alone; a join
            // through Second would let shelf 200 in as well.
            shelf.Box.First.Data.Criteria.Add("Name", "Bolt");
            Assert.Equal(new[] { 100 }, shelf.DALCollection<Shelf>().Select(s => s.ShelfID).ToArray());
        }

        [Fact]
        public void CloneAndEquals()
        {
            Contact contact = ContactInsert("Sue", "0123");
            // The clone shares the connection object and compares equal with ==. Changing one
            // field makes != true, and a Contact is not equal to a new Country.
            Contact clone = (Contact)contact.Clone();
            Assert.True(clone == contact);
            Assert.Same(Db, clone.Data.DatabaseConnection);
            clone.Name = "Other";
            Assert.True(clone != contact);
            Assert.False(contact.Equals(new Country()));
        }
    }
}
