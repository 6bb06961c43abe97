/*
 * Base for data-backed objects. Subclasses supply ReadData, SaveData and DeleteData, while this
 * class tracks validity, lifecycle state and selection on top of the inherited modified flag.
 * Commit marks the object as loaded, Refresh re-runs ReadData, and exceptions are appended to a
 * daily log before being rethrown.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;

namespace BaseClassLibrary
{
    [Serializable]
    public abstract class ClassRoot : MyNotifyChange, ICloneable
    {
        protected bool isValid = false;
        protected State state = State.New;
        /// <summary>
        /// The date is fixed when the object is created, so a long-lived object keeps logging to
        /// that day's file; the path is not serialized and Dispose clears it.
        /// </summary>
        [NonSerialized] private string errorFile = AppDomain.CurrentDomain.BaseDirectory + "logs\\SqlError" + DateTime.Today.ToString("yyyyMMdd") + ".log";
        protected bool selected = false;

        public ClassRoot() {}

        protected abstract void ReadData();
        public abstract void SaveData();
        public abstract void DeleteData();

        #region Properties
        [Browsable(false)]
        public bool IsValid => isValid;
        [Browsable(false)]
        public virtual bool Modified => modified;
        [Browsable(false)]
        public State State => state;
        public bool Selected
        {
            get => selected;
            set => selected = value;
        }
        #endregion
        #region Class methods

        /// <summary>
        /// Used after a successful read or save so the object reports valid, unmodified and
        /// Current.
        /// </summary>
        public virtual void Commit()
        {
            isValid = true;
            modified = false;
            state = State.Current;
        }

        public void Refresh()
        {
            ReadData();
        }

        protected virtual void ProcessSqlException(SqlException ex)
        {
            ProcessException(ex);
        }

        protected virtual void ProcessException(Exception ex)
        {
            try
            {
                var fw = new FileStream(errorFile, FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                using (var writer = new StreamWriter(fw))
                {
                    writer.WriteLine(DateTime.Now.ToShortDateString() + " - " + DateTime.Now.ToString("HH:mm:ss") + "  ERROR: ");
                    writer.WriteLine(ex.Message);
                    writer.WriteLine(ex.StackTrace);
                    writer.WriteLine();
                    writer.Flush();
                }
            }
            catch (Exception){}
            // Logging failures, such as a missing logs folder or a null path, are swallowed above,
            // so the caller still receives the original exception here.
            throw ex;
        }

        public virtual Object Clone()
        {
            // MemberwiseClone copies every field shallowly, including the modified flag; only
            // validity and state are reset.
            var v = (ClassRoot) MemberwiseClone();
            v.isValid = false;
            v.state = State.New;
            return v;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing) errorFile = null;
        }
        #endregion
    }
}
