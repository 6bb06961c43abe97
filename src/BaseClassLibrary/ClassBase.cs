using System;

namespace BaseClassLibrary
{
    /// <summary>
    /// Base for records identified by a decimal code; equality and hashing use only that code.
    /// </summary>
    [Serializable]
    public abstract class ClassBase : ClassRoot
    {
        // ReSharper disable once MemberCanBePrivate.Global
        // ReSharper disable once FieldCanBeMadeReadOnly.Global
        protected decimal code;
        /// <summary>
        /// Code given to clones so they count as unsaved records.
        /// </summary>
        public static decimal NULL_CODE = 0;
        protected string conectionStr = TestTrueDBApp.Properties.Settings.Default.ConnectionString;
        public ClassBase()
        {
            SortColumn = "Code";
        }

        /// <summary>
        /// Sets the code before ReadData so the derived loader knows which record to fetch.
        /// </summary>
        public ClassBase(decimal code) : this()
        {
            this.code = code;
            ReadData();
        }

        public decimal Code => code;

        public static bool operator ==(ClassBase a, ClassBase b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }

            // If one is null, but not both, return false.
            if (((object)a == null) || ((object)b == null))
            {
                return false;
            }

            // Return true if the fields match:
            return a.code == b.code;
        }

        public static bool operator !=(ClassBase a, ClassBase b)
        {
           return !(a == b);
        }

        /// <summary>
        /// Matches on type names up to one base level, so a record and its direct subclass or
        /// sibling compare by code alone.
        /// </summary>
        public override bool Equals(object o)
        {
            if (o != null &&
                (o.GetType().Name.Equals(GetType().Name)         ||
                 o.GetType().BaseType.Name.Equals(GetType().Name)||
                 o.GetType().Name.Equals(GetType().BaseType.Name)||
                 o.GetType().BaseType.Name.Equals(GetType().BaseType.Name)))
                return ((ClassBase)o).Code == Code;
            return false;
        }

        /// <summary>
        /// Hash follows code; changing code while the object sits in a hashed collection loses it
        /// there.
        /// </summary>
        public override int GetHashCode()
        {
            // ReSharper disable once NonReadonlyMemberInGetHashCode
            return code.GetHashCode();
        }

        /// <summary>
        /// A clone gets NULL_CODE, so it never equals the source record.
        /// </summary>
        public override Object Clone()
        {
            var v = (ClassBase) base.Clone();
            v.code = NULL_CODE;
            return v;
        }
    }
}
