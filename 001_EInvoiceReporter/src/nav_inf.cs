/*
 * Maps each row of the dbo.nav_inf table to an object that LINQ to SQL can query, insert and
 * update. Every column is a private field behind a property whose setter, when the new value
 * differs, raises PropertyChanging before the write and PropertyChanged after it. A DataContext
 * tracking the object can thereby learn of edits without keeping a full copy of it. The row key is
 * generated by the database and copied back after insert.
 */
namespace E_Invoice_Reporter
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;


    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.nav_inf")]
    public class nav_inf : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// One shared args object serves every PropertyChanging call; its property name is empty,
        /// so a listener learns only that some value on this row is about to change, while
        /// PropertyChanged names the property.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        /// <summary>
        /// Backing field for the column named nav_inf; the property built on it cannot also be
        /// called nav_inf, because C# forbids a member named like its enclosing type.
        /// </summary>
        private int _nav_inf1;
        
        private int _ev;
        
        private int _honap;
        
        private string _uk_login;
        
        private string _uk_pass;
        
        private string _tax_nr;
        
        private string _kulcs1;
        
        private string _kulcs2;
        
        private System.Nullable<char> _statusz;

        public nav_inf()
        {
        }
        
        /// <summary>
        /// Identity primary key: IsDbGenerated keeps it out of INSERT statements, and
        /// AutoSync.OnInsert reads the new value back after SubmitChanges, so a fresh object holds
        /// 0 until it is submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Name="nav_inf", Storage="_nav_inf1", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int nav_inf1
        {
            get
            {
                return this._nav_inf1;
            }
            set
            {
                // Comparing first means assigning the same number raises no events and leaves the
                // row unmarked; the changing call must come before the write so a tracker can
                // still see the old value.
                if ((this._nav_inf1 != value))
                {
                    this.SendPropertyChanging();
                    this._nav_inf1 = value;
                    this.SendPropertyChanged("nav_inf1");
                }
            }
        }
        
        /// <summary>
        /// Int NOT NULL maps to a non-nullable int, so an object inserted without setting this
        /// writes 0.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ev", DbType="Int NOT NULL")]
        public int ev
        {
            get
            {
                return this._ev;
            }
            set
            {
                if ((this._ev != value))
                {
                    this.SendPropertyChanging();
                    this._ev = value;
                    this.SendPropertyChanged("ev");
                }
            }
        }
        
        /// <summary>
        /// Same mapping as ev: a plain int that the class neither range-checks nor requires to be
        /// set.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_honap", DbType="Int NOT NULL")]
        public int honap
        {
            get
            {
                return this._honap;
            }
            set
            {
                if ((this._honap != value))
                {
                    this.SendPropertyChanging();
                    this._honap = value;
                    this.SendPropertyChanged("honap");
                }
            }
        }
        
        /// <summary>
        /// VarChar(50) without NOT NULL, so a null string is stored as SQL NULL; the setter checks
        /// no length, so an over-long value is only met by the database at submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uk_login", DbType="VarChar(50)")]
        public string uk_login
        {
            get
            {
                return this._uk_login;
            }
            set
            {
                // String != compares contents, so assigning an equal string from another source
                // raises nothing.
                if ((this._uk_login != value))
                {
                    this.SendPropertyChanging();
                    this._uk_login = value;
                    this.SendPropertyChanged("uk_login");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uk_pass", DbType="VarChar(50)")]
        public string uk_pass
        {
            get
            {
                return this._uk_pass;
            }
            set
            {
                if ((this._uk_pass != value))
                {
                    this.SendPropertyChanging();
                    this._uk_pass = value;
                    this.SendPropertyChanged("uk_pass");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tax_nr", DbType="VarChar(20)")]
        public string tax_nr
        {
            get
            {
                return this._tax_nr;
            }
            set
            {
                if ((this._tax_nr != value))
                {
                    this.SendPropertyChanging();
                    this._tax_nr = value;
                    this.SendPropertyChanged("tax_nr");
                }
            }
        }
        
        /// <summary>
        /// Like kulcs2 below, a nullable VarChar(255) string passed through as given; the class
        /// does no encoding or checking of it.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kulcs1", DbType="VarChar(255)")]
        public string kulcs1
        {
            get
            {
                return this._kulcs1;
            }
            set
            {
                if ((this._kulcs1 != value))
                {
                    this.SendPropertyChanging();
                    this._kulcs1 = value;
                    this.SendPropertyChanged("kulcs1");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kulcs2", DbType="VarChar(255)")]
        public string kulcs2
        {
            get
            {
                return this._kulcs2;
            }
            set
            {
                if ((this._kulcs2 != value))
                {
                    this.SendPropertyChanging();
                    this._kulcs2 = value;
                    this.SendPropertyChanged("kulcs2");
                }
            }
        }
        
        /// <summary>
        /// Char(1) maps to char?, so null stands for SQL NULL and any set value is exactly one
        /// character.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_statusz", DbType="Char(1)")]
        public System.Nullable<char> statusz
        {
            get
            {
                return this._statusz;
            }
            set
            {
                // Lifted != on char?: null to null counts as equal and raises nothing, while null
                // to 'A' or 'A' to null counts as a change and raises both events.
                if ((this._statusz != value))
                {
                    this.SendPropertyChanging();
                    this._statusz = value;
                    this.SendPropertyChanged("statusz");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The null check skips the call when nothing is subscribed, as with an object built by new
        /// and never attached to a DataContext; virtual so a subclass can add to the notification.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// Builds fresh args on each call because, unlike the changing event, this one carries the
        /// property name passed in by the setter.
        /// </summary>
        protected virtual void SendPropertyChanged(String propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
