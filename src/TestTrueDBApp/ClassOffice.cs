/*
 * Maps one bank office row onto an object that loads, saves and deletes itself through SQL Server
 * stored procedures. ReadData fills the fields from dbo.GetSucursal by code. SaveData inserts
 * through dbo.InsertSucursal and takes the generated code back, or updates through
 * dbo.UpdateSucursal. Each operation opens its own connection from conectionStr. On success it
 * sets the inherited isValid, modified and state fields, and isValid decides whether the next save
 * inserts or updates.
 */
using System;
using System.Data.SqlClient;

namespace TestTrueDBApp
{
    [Serializable()]
    public class ClassOffice : BaseClassLibrary.ClassBase
    {
        /// <summary>
        /// There is no setter, so this is set only by the two-argument constructor or by ReadData.
        /// </summary>
        private decimal codeBank;
        /// <summary>
        /// No initializer, so this stays null on a new object until CharCode is set or ReadData
        /// runs.
        /// </summary>
        private string charCode;
        /// <summary>
        /// The address fields start as String.Empty so the Length checks in Name and SaveData work
        /// on a new object.
        /// </summary>
        private string address1 = String.Empty;
        private string address2 = String.Empty;
        private string zipCode = String.Empty;
        private string county = String.Empty;
        private string stateAddress = String.Empty;

        public ClassOffice() { }

        /// <summary>
        /// Keeps the code and the bank code without reading the record.
        /// </summary>
        public ClassOffice(decimal code, decimal codeBank)
        {
            this.code = code;
            this.codeBank = codeBank;
        }

        public ClassOffice(decimal code) : base(code)
        { }

        #region Data Definition for properties
        public decimal Code
        {
            get
            {
                return this.code;
            }
            set
            {
                // Once the object is valid, after a read or a save, assignments are ignored, so
                // the code of a stored row stays fixed. An accepted assignment raises the event
                // even when the value is equal.
                if (this.isValid) return;
                this.code = value;
                this.OnPropertyChanged("Code");
            }
        }

        public decimal CodBank
        {
            get
            {
                return this.codeBank;
            }
        }

        public string Name
        {
            get
            {
                // Example: charCode "0042", address1 "Main St 1", empty address2 and county
                // "Springfield" give "0042 - Main St 1 (Springfield)". ZipCode and StateAddress
                // never appear. A null charCode with all parts empty returns null.
                string retVal = this.charCode;
                if (address1.Length > 0) retVal += " - " + address1;
                if (address2.Length > 0) retVal += ", " + address2;
                if (county.Length > 0) retVal += " ("+ county + ")";
                return retVal;
            }
        }

        public string CharCode
        {
            get
            {
                return charCode;
            }
            set
            {
                // Like the other string setters, this assigns and raises the change event only
                // when the value differs.
                if (charCode != value)
                {
                    charCode = value;
                    OnPropertyChanged("CharCode");
                }
            }
        }

        public string Address1
        {
            get
            {
                return address1;
            }
            set
            {
                if (address1 != value)
                {
                    address1 = value;
                    OnPropertyChanged("Address1");
                }
            }
        }

        public string Address2
        {
            get
            {
                return address2;
            }
            set
            {
                if (address2 != value)
                {
                    address2 = value;
                    OnPropertyChanged("Address2");
                }
            }
        }

        public string ZipCode
        {
            get
            {
                return zipCode;
            }
            set
            {
                if (zipCode != value)
                {
                    zipCode = value;
                    OnPropertyChanged("ZipCode");
                }
            }
        }

        public string County
        {
            get
            {
                return county;
            }
            set
            {
                if (county != value)
                {
                    county = value;
                    OnPropertyChanged("County");
                }
            }
        }

        public string StateAddress
        {
            get
            {
                return stateAddress;
            }
            set
            {
                if (stateAddress != value)
                {
                    stateAddress = value;
                    OnPropertyChanged("StateAddress");
                }
            }
        }

        #endregion

        #region Полиморфизм
        public override void SaveData()
        {
            using (SqlConnection cn = new SqlConnection(this.conectionStr))
            {
                SqlCommand cm = new SqlCommand();
                try
                {
                    cn.Open();
                    cm.Connection = cn;
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@cod_banco", this.codeBank);
                    cm.Parameters.AddWithValue("@codigo_sucursal", this.charCode);
                    // Optional columns are sent only when non-empty, so an empty address field is
                    // left out of the call rather than passed as an empty string.
                    if (address1.Length > 0) cm.Parameters.AddWithValue("@direccion1", this.address1);
                    if (address2.Length > 0) cm.Parameters.AddWithValue("@direccion2", this.address2);
                    if (zipCode.Length > 0) cm.Parameters.AddWithValue("@codigo_postal", this.zipCode);
                    if (county.Length > 0) cm.Parameters.AddWithValue("@poblacion", this.county);
                    if (stateAddress.Length > 0) cm.Parameters.AddWithValue("@provincia", this.stateAddress);
                    // isValid picks the operation. False means the row is not stored yet, so it is
                    // inserted; true updates the row keyed by code.
                    if (!isValid)
                    {
                        cm.CommandText = "dbo.InsertSucursal";
                        // On insert @codigo is an output parameter; the value the procedure
                        // returns is cast to decimal and becomes this object's code.
                        cm.Parameters.Add("@codigo", System.Data.SqlDbType.Decimal);
                        cm.Parameters["@codigo"].Direction = System.Data.ParameterDirection.Output;
                        cm.ExecuteNonQuery();
                        this.code = (decimal) cm.Parameters["@codigo"].Value;
                    }
                    else
                    {
                        cm.CommandText = "dbo.UpdateSucursal";
                        cm.Parameters.AddWithValue("@codigo", this.code);
                        cm.ExecuteNonQuery();
                    }
                    // These run only after ExecuteNonQuery returns, so a failed call leaves
                    // isValid, modified and state as they were.
                    this.isValid = true;
                    this.modified = false;
                    this.state = BaseClassLibrary.State.Current;
                }
                catch (SqlException sex)
                {
                    // SqlException must be caught before the more general Exception handler; all
                    // other failures go to ProcessException.
                    base.ProcessSqlException(sex);
                }
                catch (Exception ex)
                {
                    base.ProcessException(ex);
                }
                finally
                {
                    // cm.Connection is assigned only after Open succeeds. If Open throws, this
                    // block is skipped and the using statement alone disposes the connection.
                    if (cm.Connection != null)
                    {
                        cm.Connection.Close();
                        cm.Connection.Dispose();
                        cm.Dispose();
                    }
                }
            }
        }

        public override void DeleteData()
        {
            using (SqlConnection cn = new SqlConnection(this.conectionStr))
            {
                SqlCommand cm = new SqlCommand();
                try
                {
                    cn.Open();
                    cm.Connection = cn;
                    cm.CommandText = "dbo.DeleteSucursal";
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    cm.Parameters.AddWithValue("@codigo", this.code);
                    cm.ExecuteNonQuery();
                    // Clearing isValid means a later SaveData on this object inserts a new row
                    // with a new code.
                    this.isValid = false;
                    this.modified = false;
                    this.state = BaseClassLibrary.State.Deleted;
                }
                catch (Exception ex)
                {
                    // There is no separate SqlException handler here, so database errors also go
                    // to ProcessException.
                    base.ProcessException(ex);
                }
                finally
                {
                    if (cm.Connection != null)
                    {
                        cm.Connection.Close();
                        cm.Connection.Dispose();
                        cm.Dispose();
                    }
                }
            }
        }

        protected override void ReadData()
        {
            using (SqlConnection cn = new SqlConnection(this.conectionStr))
            {
                SqlCommand cm = new SqlCommand();
                try
                {
                    cn.Open();
                    cm.Connection = cn;
                    cm.CommandText = "dbo.GetSucursal";
                    cm.CommandType = System.Data.CommandType.StoredProcedure;
                    // The lookup uses code, which must already be set before this runs.
                    cm.Parameters.AddWithValue("@codigo", this.code);
                    using (SqlDataReader dr = cm.ExecuteReader())
                    {
                        // Only the first row is read. With no row, the fields, isValid and state
                        // keep their values, but modified is still cleared.
                        if (dr.Read())
                        {
                            // Columns are read by position, so GetSucursal must return bank code,
                            // char code, address1, address2, zip code, county and state in that
                            // order. Null address columns become String.Empty.
                            this.codeBank = dr.GetDecimal(0);
                            this.charCode = dr.GetString(1);
                            if (!dr.IsDBNull(2)) this.address1 = dr.GetString(2); else this.address1 = String.Empty;
                            if (!dr.IsDBNull(3)) this.address2 = dr.GetString(3); else this.address2 = String.Empty;
                            if (!dr.IsDBNull(4)) this.zipCode = dr.GetString(4); else this.zipCode = String.Empty;
                            if (!dr.IsDBNull(5)) this.county = dr.GetString(5); else this.county = String.Empty;
                            if (!dr.IsDBNull(6)) this.stateAddress = dr.GetString(6); else this.stateAddress = String.Empty;
                            this.isValid = true;
                            this.state = BaseClassLibrary.State.Current;
                        }
                        dr.Close();
                    }
                    this.modified = false;
                }
                catch (Exception ex)
                {
                    base.ProcessException(ex);
                }
                finally
                {
                    if (cm.Connection != null)
                    {
                        cm.Connection.Close();
                        cm.Connection.Dispose();
                        cm.Dispose();
                    }
                }
            }
        }
        #endregion
    }
}
