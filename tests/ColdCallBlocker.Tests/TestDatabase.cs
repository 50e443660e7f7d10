/*
 * Creates an empty database file with a unique temporary name and opens it with a connection
 * string. It then runs ColdCallBlockerDatabase.sql from the test output folder, failing the test
 * if either the open or the schema fails. Each call returns a separate database, so tests never
 * see one another's rows.
 */
using System;
using System.IO;
using GalneVio.DAL.MsSqlCe;
using Xunit;

namespace ColdCallBlocker.Tests
{
    /// <summary>A temporary call database made from the schema, opened as the monitor opens its own.</summary>
    public static class TestDatabase
    {
        public static CyvoraDatabaseConnection Create()
        {
            string file = Path.Combine(Path.GetTempPath(), "ccb-" + Guid.NewGuid() + ".dat");
            // The file exists, empty, before the connection opens it.
            File.WriteAllBytes(file, new byte[0]);
            CyvoraDatabaseConnection connection = new CyvoraDatabaseConnection("Data Source =\"" + file + "\"; Password =\"x\";");
            Assert.True(connection.Open());
            string schema = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ColdCallBlockerDatabase.sql"));
            Assert.True(connection.Run(schema));
            return connection;
        }
    }
}
