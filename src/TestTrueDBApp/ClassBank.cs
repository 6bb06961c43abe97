/*
 * Bank record that is read, saved and deleted through SQL Server stored procedures, with a list of
 * offices whose additions and removals are tracked until the next save. Setters raise
 * PropertyChanged only when a value really changes, while ReadData fills the fields directly, so
 * loading raises no events. SaveData writes the bank and every pending office change in one
 * transaction, and only after the commit marks the bank Current and clears the pending lists.
 * Offices must be changed through AddOffice and RemoveOffice for that tracking to work.
 */
using BaseClassLibrary;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text;

namespace TestTrueDBApp
{
    public class ClassBank : ClassBase
    {

        #region Variables privadas

        private string charCode;
        private string name;
        private string bic;
        /// <summary>
        /// A new bank starts out active.
        /// </summary>
        private Boolean active = true;

        private List<ClassOffice> offices = new List<ClassOffice>();
        /// <summary>
        /// Offices that were stored (State Current) and removed since the last save; SaveData
        /// deletes them.
        /// </summary>
        private List<ClassOffice> offices_removed = new List<ClassOffice>();
        /// <summary>
        /// Offices added since the last save; SaveData inserts them and writes back their generated
        /// codes.
        /// </summary>
        private List<ClassOffice> offices_added = new List<ClassOffice>();

        #endregion Variables privadas

        #region Constructor

        public ClassBank()
            : base()
        {
        }

        public ClassBank(decimal codigo)
            : base(codigo)
        { }


        #endregion Constructor

        #region Propiedades

        public string CharCode
        {
            get
            {
                return charCode;
            }
            set
            {
                // String comparison is by value, so assigning an equal string raises no event; the
                // other setters follow the same rule.
                if (value != charCode)
                {
                    charCode = value;
                    OnPropertyChanged("CharCode");
                }
            }
        }
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                if (value != name)
                {
                    name = value;
                    OnPropertyChanged("Name");
                }
            }
        }

        public String BIC
        {
            get
            {
                return bic;
            }
            set
            {
                if (bic != value)
                {
                    bic = value;
                    OnPropertyChanged("BIC");
                }
            }
        }

        /// <summary>
        /// Read-only display text with no change notification; "B01" and "Central" give "B01 -
        /// Central", and a null part shows as empty.
        /// </summary>
        public string CodeName
        {
            get
            {
                return charCode + " - " + name;
            }
        }

        public Boolean Active
        {
            get { return active; }
            set
            {
                if (active != value)
                {
                    active = value;
                    OnPropertyChanged("Active");
                }
            }
        }
        /// <summary>
        /// Returns the live list; adding or removing through it bypasses the pending lists, so
        /// SaveData would neither insert nor delete those offices.
        /// </summary>
        public List<ClassOffice> Offices
        {
            get { return offices; }
        }

        #endregion Propiedades


        #region Métodos

        /// <summary>
        /// Re-adding an office that was removed earlier takes it off the delete list and puts it on
        /// the insert list, so SaveData writes it as a new row.
        /// </summary>
        public void AddOffice(ClassOffice data)
        {
            if (offices_removed.Contains(data))
                offices_removed.Remove(data);
            offices.Add(data);
            offices_added.Add(data);

            data.PropertyChanged += ChildChanged;

            OnPropertyChanged("Offices");
        }

        /// <summary>
        /// An office added and then removed before a save leaves the insert list and, unless its
        /// State is Current, never reaches the delete list, so nothing is written for it.
        /// </summary>
        public void RemoveOffice(ClassOffice data)
        {
            if (offices_added.Contains(data))
                offices_added.Remove(data);
            if (data.State == State.Current)
                offices_removed.Add(data);
            offices.Remove(data);
            OnPropertyChanged("Offices");
        }

        public void GetOffices()
        {
            // The list is cleared first, so it ends up holding only what the procedure returns;
            // after an exception it may hold only the rows read so far.
            offices.Clear();
            using (SqlConnection conn = new SqlConnection(conectionStr))
            {
                SqlCommand com = new SqlCommand();
                try
                {
                    // open connection
                    conn.Open();
                    // create command
                    com.Connection = conn;
                    com.CommandText = "dbo.GetSucursalesBanco";
                    com.CommandType = CommandType.StoredProcedure;

                    com.Parameters.AddWithValue("@codigo", code);
                    using (SqlDataReader dr = com.ExecuteReader())
                    {
                        while (dr.Read())
                        {
                            // Column 0 is the office code; each loaded office gets the same
                            // ChildChanged handler as offices added through AddOffice.
                            ClassOffice tmp = new ClassOffice(dr.GetDecimal(0));
                            tmp.PropertyChanged += ChildChanged;
                            offices.Add(tmp);
                        }
                        dr.Close();
                    }

                }
                catch (Exception ex) { ProcessException(ex); }
                finally
                {
                    // Connection is null only if the failure came before it was assigned; the
                    // using block disposes conn in any case.
                    if (com.Connection != null)
                    {
                        com.Connection.Close();
                        com.Connection.Dispose();
                        com.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// Runs every statement on one connection and one transaction, in this order: bank insert
        /// or update, office deletes, office inserts, then updates of changed stored offices.
        /// isValid false means the bank has no database row yet.
        /// </summary>
        public override void SaveData()
        {
            using (SqlConnection conn = new SqlConnection(conectionStr))
            {
                SqlCommand com = new SqlCommand();
                try
                {
                    // open connection
                    conn.Open();
                    // create command
                    com.Connection = conn;
                    com.Transaction = com.Connection.BeginTransaction();
                    com.CommandType = CommandType.StoredProcedure;

                    // These four parameters serve both the insert and the update procedure.
                    com.Parameters.AddWithValue("@codigo_banco", charCode);
                    com.Parameters.AddWithValue("@descripcion", name);
                    com.Parameters.AddWithValue("@activo", active);
                    com.Parameters.AddWithValue("@BIC", bic);

                    if (!isValid)
                    {
                        // insert new item
                        com.CommandText = "dbo.InsertBanco";
                        com.Parameters.Add("@codigo", SqlDbType.Decimal);
                        com.Parameters["@codigo"].Direction = ParameterDirection.Output;

                        com.ExecuteNonQuery();

                        // The output value is the code generated by the insert; it becomes this
                        // bank's code and is sent as @cod_banco for the office inserts.
                        code = (decimal)com.Parameters["@codigo"].Value;
                    }
                    else
                    {
                        com.CommandText = "dbo.UpdateBanco";
                        com.Parameters.AddWithValue("@codigo", code);

                        com.ExecuteNonQuery();
                    }

                    // Clearing here keeps the bank parameters out of the office procedures.
                    com.Parameters.Clear();
                    // remove deleted offices
                    com.CommandText = "dbo.DeleteSucursal";
                    // One @codigo parameter is reused for every delete; only its value changes per
                    // office.
                    com.Parameters.Add("@codigo", SqlDbType.Decimal);
                    foreach (ClassOffice c in offices_removed)
                    {
                        com.Parameters["@codigo"].Value = c.Code;
                        com.ExecuteNonQuery();
                    }
                    // add new offices
                    com.CommandText = "dbo.InsertSucursal";
                    foreach (ClassOffice c in offices_added)
                    {
                        com.Parameters.Clear();
                        com.Parameters.Add("@codigo", SqlDbType.Decimal);
                        com.Parameters["@codigo"].Direction = ParameterDirection.Output;
                        com.Parameters.AddWithValue("@cod_banco", code);
                        com.Parameters.AddWithValue("@codigo_sucursal", c.CharCode);
                        // Null or empty address parts are left out of the call rather than sent as
                        // empty strings.
                        if (!string.IsNullOrEmpty(c.Address1)) com.Parameters.AddWithValue("@direccion1", c.Address1);
                        if (!string.IsNullOrEmpty(c.Address2)) com.Parameters.AddWithValue("@direccion2", c.Address2);
                        if (!string.IsNullOrEmpty(c.ZipCode)) com.Parameters.AddWithValue("@codigo_postal", c.ZipCode);
                        if (!string.IsNullOrEmpty(c.County)) com.Parameters.AddWithValue("@poblacion", c.County);
                        if (!string.IsNullOrEmpty(c.StateAddress)) com.Parameters.AddWithValue("@provincia", c.StateAddress);

                        com.ExecuteNonQuery();
                        // Writing back the output value gives the office its database code.
                        c.Code = (decimal)com.Parameters["@codigo"].Value;
                    }

                    // update offices
                    com.CommandText = "dbo.UpdateSucursal";
                    foreach (ClassOffice c in offices)
                    {
                        // Only stored offices with changes are updated; offices removed earlier
                        // are no longer in this list.
                        if (c.State == State.Current && c.Modified)
                        {
                            com.Parameters.Clear();
                            com.Parameters.AddWithValue("@codigo", c.Code);
                            com.Parameters.AddWithValue("@cod_banco", code);
                            com.Parameters.AddWithValue("@codigo_sucursal", c.CharCode);
                            if (!string.IsNullOrEmpty(c.Address1)) com.Parameters.AddWithValue("@direccion1", c.Address1);
                            if (!string.IsNullOrEmpty(c.Address2)) com.Parameters.AddWithValue("@direccion2", c.Address2);
                            if (!string.IsNullOrEmpty(c.ZipCode)) com.Parameters.AddWithValue("@codigo_postal", c.ZipCode);
                            if (!string.IsNullOrEmpty(c.County)) com.Parameters.AddWithValue("@poblacion", c.County);
                            if (!string.IsNullOrEmpty(c.StateAddress)) com.Parameters.AddWithValue("@provincia", c.StateAddress);

                            com.ExecuteNonQuery();
                        }
                    }

                    // The commit precedes the state changes below, so a failure anywhere leaves
                    // the flags and pending lists as they were.
                    com.Transaction.Commit();

                    isValid = true;
                    modified = false;
                    state = State.Current;
                    // The offices are stored now, so none is left to insert or delete again.
                    offices.ForEach(o => o.Commit());
                    offices_added.Clear();
                    offices_removed.Clear();
                }
                catch (SqlException ex)
                {
                    // Transaction is null if the failure came before BeginTransaction; otherwise
                    // the rollback undoes every statement of this save.
                    if (com.Transaction != null)
                        com.Transaction.Rollback();
                    ProcessSqlException(ex);
                }
                catch (Exception ex)
                {
                    if (com.Transaction != null)
                        com.Transaction.Rollback();
                    ProcessException(ex);
                }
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
        /// <summary>
        /// Deletes the bank row by code and marks the object Deleted and not valid; the office list
        /// and pending lists are not touched.
        /// </summary>
        public override void DeleteData()
        {
            using (SqlConnection conn = new SqlConnection(conectionStr))
            {
                SqlCommand com = new SqlCommand();
                try
                {
                    // open connection
                    conn.Open();
                    // create command
                    com.Connection = conn;
                    com.CommandText = "dbo.DeleteBanco";
                    com.CommandType = CommandType.StoredProcedure;
                    com.Parameters.AddWithValue("@codigo", code);

                    com.ExecuteNonQuery();
                    isValid = false;
                    modified = false;
                    state = State.Deleted;
                }
                catch (Exception ex) { ProcessException(ex); }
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
        /// <summary>
        /// Column 1 is the character code, column 2 the name, column 3 the active flag and column 4
        /// the BIC.
        /// </summary>
        protected override void ReadData()
        {
            using (SqlConnection conn = new SqlConnection(conectionStr))
            {
                SqlCommand com = new SqlCommand();
                try
                {
                    // open connection
                    conn.Open();
                    // create command
                    com.Connection = conn;
                    com.CommandText = "dbo.GetBanco";
                    com.CommandType = CommandType.StoredProcedure;

                    com.Parameters.AddWithValue("@codigo", code);
                    using (SqlDataReader dr = com.ExecuteReader())
                    {
                        if (dr.Read())
                        {
                            charCode = dr.GetString(1);
                            name = dr.GetString(2);
                            active = dr.GetBoolean(3);
                            // A NULL BIC leaves the field holding its previous value.
                            if (!dr.IsDBNull(4)) bic = dr.GetString(4);
                            
                            // When no row matches, isValid and state keep their values, but
                            // modified is still reset below.
                            isValid = true;
                            state = State.Current;
                        }
                        dr.Close();
                    }
                    modified = false;
                }
                catch (Exception ex) { ProcessException(ex); }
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
        
        #endregion Métodos
    }
}
