/*
 * Prints the JSON to standard output and returns exit code 0 when the login query gave a row and 1
 * when it gave none, so scripts can test the result without parsing the text.
 */
using System;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Json;
using System.Text;
using Business;
using DataModel.DataContracts;

namespace LoginExample
{
    /// <summary>
    /// Signs an employee in through BusinessLogic.VerifyUserLogin and prints the login row as
    /// UserDetailsAmple in JSON. Usage: LoginExample.exe &lt;EmployeeCode&gt; &lt;password&gt;
    /// </summary>
    class Program
    {
        static int Main(string[] args)
        {
            // With fewer than two arguments, args[1] throws IndexOutOfRangeException before the
            // database is reached.
            DataTable dt = new BusinessLogic().VerifyUserLogin(args[0], args[1]);
            UserDetailsAmple user = new UserDetailsAmple();
            if (dt.Rows.Count > 0)
            {
                // Only the first row is used. A missing column makes the indexer throw
                // ArgumentException, and a DBNull value becomes an empty string through ToString.
                DataRow dr = dt.Rows[0];
                user.LoginStatus = dr["LoginStatus"].ToString();
                user.CompanyID = dr["CompanyID"].ToString();
                user.EmployeeID = dr["EmployeeID"].ToString();
                user.EmployeeCode = dr["EmployeeCode"].ToString();
                user.EmployeeName = dr["EmployeeName"].ToString();
                user.EmployeeRole = dr["EmployeeRole"].ToString();
                user.Status = "Success";
            }
            else
            {
                user.Status = "Invalid user name or password";
            }

            MemoryStream ms = new MemoryStream();
            new DataContractJsonSerializer(typeof(UserDetailsAmple)).WriteObject(ms, user);
            Console.WriteLine(Encoding.UTF8.GetString(ms.ToArray()));
            return dt.Rows.Count > 0 ? 0 : 1;
        }
    }
}
