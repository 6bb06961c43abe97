/*
 * Loads all banks through dbo.GetBancos, using the connection string from the application settings
 * and creating one ClassBank from the code in column 0 of each row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace TestTrueDBApp
{
    public static class ClassBanks
    {
        public static List<ClassBank> GetBanks(Boolean active)
        {
            using (SqlConnection conn = new SqlConnection(Properties.Settings.Default.ConnectionString))
            {
                SqlCommand com = new SqlCommand();
                try
                {
                    // open connection
                    conn.Open();
                    // create command
                    com.Connection = conn;
                    com.CommandText = "dbo.GetBancos";
                    com.CommandType = CommandType.StoredProcedure;

                    com.Parameters.AddWithValue("@solo_activos", active);

                    List<ClassBank> data = new List<ClassBank>();
                    using (SqlDataReader dr = com.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Only the code column is read here; no other bank fields are taken
                            // from this result.
                            data.Add(new ClassBank(dr.GetDecimal(0)));
                        }
                        dr.Close();
                    }
                    return data;
                }
                catch (Exception ex) { throw ex; }
                finally
                {
                    if (com.Connection != null)
                    {
                        com.Connection.Close();
                        com.Connection.Dispose();
                        com.Dispose();
                    }
                }
            }
        }
    }
}
