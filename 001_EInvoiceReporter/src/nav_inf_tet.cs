/*
 * Maps each row of dbo.nav_inf_tet to a LINQ to SQL entity with a generated id, an int nav_inf
 * column and nullable columns for text, a date, two amounts, a three-character code and a status
 * character. Each setter compares the new value with the stored one and, only on a difference,
 * raises PropertyChanging, writes the field and raises PropertyChanged with the property's name.
 * An attached DataContext uses these events to mark the row for update at the next SubmitChanges.
 */
namespace E_Invoice_Reporter
{
    using System;
    using System.ComponentModel;
    using System.Data.Linq;
    using System.Data.Linq.Mapping;

    /// <summary>
    /// The class holds nav_inf as a plain int and declares no association, so pairing these rows
    /// with dbo.nav_inf rows is left to the queries that read them.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.nav_inf_tet")]
    public class nav_inf_tet : INotifyPropertyChanging, INotifyPropertyChanged
    {
        
        /// <summary>
        /// Shared by every PropertyChanging call; the empty name means listeners cannot tell which
        /// property is about to change.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
        
        private int _id;
        
        private int _nav_inf;
        
        private string _szamlaszam;
        
        private System.Nullable<System.DateTime> _datum;
        
        private System.Nullable<decimal> _netto;
        
        private System.Nullable<decimal> _afa;
        
        private string _valuta;
        
        private System.Nullable<char> _statusz;
        
        private string _trans_id;

        public nav_inf_tet()
        {
        }
        
        /// <summary>
        /// Identity key: left out of inserts and read back after SubmitChanges by
        /// AutoSync.OnInsert, so it stays 0 on a new object until submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                if ((this._id != value))
                {
                    this.SendPropertyChanging();
                    this._id = value;
                    this.SendPropertyChanged("id");
                }
            }
        }
        
        /// <summary>
        /// Int NOT NULL: a row inserted without setting this writes 0, which the class itself does
        /// not reject.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nav_inf", DbType="Int NOT NULL")]
        public int nav_inf
        {
            get
            {
                return this._nav_inf;
            }
            set
            {
                // Same-value assignments return here without events, so re-setting a loaded value
                // does not mark the row as changed.
                if ((this._nav_inf != value))
                {
                    this.SendPropertyChanging();
                    this._nav_inf = value;
                    this.SendPropertyChanged("nav_inf");
                }
            }
        }
        
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_szamlaszam", DbType="VarChar(50)")]
        public string szamlaszam
        {
            get
            {
                return this._szamlaszam;
            }
            set
            {
                if ((this._szamlaszam != value))
                {
                    this.SendPropertyChanging();
                    this._szamlaszam = value;
                    this.SendPropertyChanged("szamlaszam");
                }
            }
        }
        
        /// <summary>
        /// Nullable DateTime over the SQL DateTime type, whose range is narrower than DateTime's,
        /// so DateTime.MinValue fails at submit, and whose time is stored to about a
        /// three-hundredth of a second, so a value read back can differ in its last milliseconds.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_datum", DbType="DateTime")]
        public System.Nullable<System.DateTime> datum
        {
            get
            {
                return this._datum;
            }
            set
            {
                // Lifted comparison on DateTime?: two nulls count as equal, and null against any
                // date counts as a change.
                if ((this._datum != value))
                {
                    this.SendPropertyChanging();
                    this._datum = value;
                    this.SendPropertyChanged("datum");
                }
            }
        }
        
        /// <summary>
        /// Decimal(18,2) keeps 16 digits before the point and 2 after, so 12.345 set here does not
        /// read back as 12.345 after a save and reload.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_netto", DbType="Decimal(18,2)")]
        public System.Nullable<decimal> netto
        {
            get
            {
                return this._netto;
            }
            set
            {
                if ((this._netto != value))
                {
                    this.SendPropertyChanging();
                    this._netto = value;
                    this.SendPropertyChanged("netto");
                }
            }
        }
        
        /// <summary>
        /// Same Decimal(18,2) mapping as netto, with the same two-place limit; the class does not
        /// relate the two amounts to each other.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afa", DbType="Decimal(18,2)")]
        public System.Nullable<decimal> afa
        {
            get
            {
                return this._afa;
            }
            set
            {
                if ((this._afa != value))
                {
                    this.SendPropertyChanging();
                    this._afa = value;
                    this.SendPropertyChanged("afa");
                }
            }
        }
        
        /// <summary>
        /// Char(3) is fixed-length, so SQL Server pads a shorter value with spaces: "EU" set here
        /// reads back as "EU " and then compares unequal to the original string.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valuta", DbType="Char(3)")]
        public string valuta
        {
            get
            {
                return this._valuta;
            }
            set
            {
                if ((this._valuta != value))
                {
                    this.SendPropertyChanging();
                    this._valuta = value;
                    this.SendPropertyChanged("valuta");
                }
            }
        }
        
        /// <summary>
        /// Char(1) mapped to char?, so null stands for SQL NULL and a set value is a single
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
                if ((this._statusz != value))
                {
                    this.SendPropertyChanging();
                    this._statusz = value;
                    this.SendPropertyChanged("statusz");
                }
            }
        }
        
        /// <summary>
        /// Nullable VARCHAR(50); as with the other strings, no length is checked here, so an
        /// over-long value is only met by the database at submit.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trans_id", DbType="VARCHAR(50)")]
        public string trans_id
        {
            get
            {
                return this._trans_id;
            }
            set
            {
                if ((this._trans_id != value))
                {
                    this.SendPropertyChanging();
                    this._trans_id = value;
                    this.SendPropertyChanged("trans_id");
                }
            }
        }

        public event PropertyChangingEventHandler PropertyChanging;
        
        public event PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Raises only when a listener is attached; a DataContext subscribes here so it can note
        /// the row before its first change.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }
        
        /// <summary>
        /// New args per call carry the setter's property name, unlike the shared empty args used
        /// for the changing event.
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
