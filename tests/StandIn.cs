using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Configuration;
using System.Data.SqlClient;
using System.Net.Http;
using System.Web.Http;
using BelroVan.App_Start;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Starts the SQL Server stand-in from stubs/ on the port of App.config's "str", on a new
    /// database file with the project's schema files.
    /// </summary>
    public class StandIn : IDisposable
    {
        readonly Process process;
        readonly string db = Path.Combine(Path.GetTempPath(), "standin-" + Guid.NewGuid().ToString("N") + ".db");

        public StandIn()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "BelroVan.sln"))) root = Path.GetDirectoryName(root);
            var schemas = new[] { "BelroVan/sql", "Business/sql" }
                .SelectMany(d => Directory.GetFiles(Path.Combine(root, d), "*.sql").OrderBy(f => f));
            string port = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["str"].ConnectionString).DataSource.Split(',')[1];
            var info = new ProcessStartInfo("dotnet", string.Join(" ", new[] { Path.Combine(root, "stubs/SqlServer/bin/Debug/net10.0/SqlServer.dll"), port, db }
                .Concat(schemas).Select(a => "\"" + a + "\"")))
            { UseShellExecute = false, RedirectStandardOutput = true };
            process = Process.Start(info);
            process.StandardOutput.ReadLine();
        }

        /// <summary>
        /// Runs a statement on the stand-in, as the device software or an admin would, and gives
        /// the first cell it selects.
        /// </summary>
        public object Sql(string sql, params object[] values)
        {
            using (var cn = new SqlConnection(ConfigurationManager.ConnectionStrings["str"].ConnectionString))
            {
                var cmd = new SqlCommand(sql, cn);
                for (int i = 0; i < values.Length; i++) cmd.Parameters.AddWithValue("@p" + i, values[i]);
                cn.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>The in-memory Web API server configured as Application_Start does.</summary>
        public static HttpClient Api()
        {
            // The site loads every assembly in bin/; here PrilaRia's controller is loaded by hand.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(PrilaRia.Global).TypeHandle);
            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            return new HttpClient(new HttpServer(config));
        }

        public void Dispose()
        {
            process.Kill();
            process.WaitForExit();
            File.Delete(db);
        }
    }

    [CollectionDefinition("db")]
    public class DbCollection : ICollectionFixture<StandIn> { }
}
