#pragma warning disable 1591

namespace E_Invoice_Reporter
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	/// <summary>
	/// Unit of work over the mapped tables: it tracks entities loaded through its Table properties
	/// and writes their changes when SubmitChanges is called.
	/// </summary>
	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SZAMLA_2018")]
	public class NavDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// A single static attribute mapping source is shared by every instance, so the mapping
		/// metadata read from the attributes is built once rather than per context.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

    /// <summary>
    /// Reads the connection string from the navConnectionString application setting.
    /// </summary>
    public NavDataContext() : 
				base(global::E_Invoice_Reporter.Properties.Settings.Default.navConnectionString, mappingSource)
		{
		}
		
		/// <summary>
		/// Accepts a connection string, server name or database file path directly, bypassing the
		/// setting.
		/// </summary>
		public NavDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// Reuses an ADO.NET connection the caller already holds, for example one shared with other
		/// commands.
		/// </summary>
		public NavDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}
		
		/// <summary>
		/// This overload and the next let a caller replace the shared attribute mapping with
		/// another MappingSource, such as an XML mapping.
		/// </summary>
		public NavDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public NavDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		/// <summary>
		/// GetTable returns the context's one Table&lt;T&gt; for the type, so repeated reads of
		/// this property give the same tracked table. A query built on it runs as SQL only when it
		/// is enumerated.
		/// </summary>
		public System.Data.Linq.Table<szotar> szotars
		{
			get
			{
				return this.GetTable<szotar>();
			}
		}
		
		public System.Data.Linq.Table<nav_afa_afa> nav_afa_afas
		{
			get
			{
				return this.GetTable<nav_afa_afa>();
			}
		}
		
		public System.Data.Linq.Table<nav_afa_tet> nav_afa_tets
		{
			get
			{
				return this.GetTable<nav_afa_tet>();
			}
		}
		
		public System.Data.Linq.Table<parameterek> parametereks
		{
			get
			{
				return this.GetTable<parameterek>();
			}
		}
		
		public System.Data.Linq.Table<nav_afa> nav_afas
		{
			get
			{
				return this.GetTable<nav_afa>();
			}
		}
		
		public System.Data.Linq.Table<nav_afa_msg> nav_afa_msgs
		{
			get
			{
				return this.GetTable<nav_afa_msg>();
			}
		}
		
		public System.Data.Linq.Table<adoszamok> adoszamoks
		{
			get
			{
				return this.GetTable<adoszamok>();
			}
		}
		
		public System.Data.Linq.Table<nav_inf_tet> nav_inf_tets
		{
			get
			{
				return this.GetTable<nav_inf_tet>();
			}
		}
		
		public System.Data.Linq.Table<nav_inf> nav_infs
		{
			get
			{
				return this.GetTable<nav_inf>();
			}
		}
		
		public System.Data.Linq.Table<cegek> cegeks
		{
			get
			{
				return this.GetTable<cegek>();
			}
		}
	}

	/// <summary>
	/// Row of dbo.szotar. It has no IsPrimaryKey column, so LINQ to SQL can query it but refuses to
	/// insert, update or delete it through SubmitChanges.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.szotar")]
	public class szotar
	{
		
		private string _szot;
		
		private string _kod;
		
		private string _nev;
		
		private string _kar;
		
		private string _kar2;
		
		private string _kar3;
		
		private System.Nullable<int> _ev;
		
    public szotar()
		{
		}
		
		/// <summary>
		/// szot, kod and nev are NOT NULL with CanBeNull=false; kar, kar2, kar3 and ev allow NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_szot", DbType="VarChar(10) NOT NULL", CanBeNull=false)]
		public string szot
		{
			get
			{
				return this._szot;
			}
			set
			{
				// The field is written only when the value differs; string != compares content, so
				// assigning an equal string is skipped.
				if ((this._szot != value))
				{
					this._szot = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kod", DbType="VarChar(25) NOT NULL", CanBeNull=false)]
		public string kod
		{
			get
			{
				return this._kod;
			}
			set
			{
				if ((this._kod != value))
				{
					this._kod = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nev", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string nev
		{
			get
			{
				return this._nev;
			}
			set
			{
				if ((this._nev != value))
				{
					this._nev = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kar", DbType="VarChar(25)")]
		public string kar
		{
			get
			{
				return this._kar;
			}
			set
			{
				if ((this._kar != value))
				{
					this._kar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kar2", DbType="VarChar(25)")]
		public string kar2
		{
			get
			{
				return this._kar2;
			}
			set
			{
				if ((this._kar2 != value))
				{
					this._kar2 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kar3", DbType="VarChar(25)")]
		public string kar3
		{
			get
			{
				return this._kar3;
			}
			set
			{
				if ((this._kar3 != value))
				{
					this._kar3 = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable&lt;int&gt; lets a NULL in the column load as null instead of failing conversion
		/// to int.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ev", DbType="Int")]
		public System.Nullable<int> ev
		{
			get
			{
				return this._ev;
			}
			set
			{
				if ((this._ev != value))
				{
					this._ev = value;
				}
			}
		}
	}

	/// <summary>
	/// Row of dbo.nav_afa_afa. Implementing INotifyPropertyChanging lets the DataContext learn of
	/// edits through events instead of keeping an original copy of each loaded row for comparison.
	/// req_id is a plain NOT NULL int, and no association is declared for it in this mapping.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.nav_afa_afa")]
	public class nav_afa_afa : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared args object with an empty name serves every PropertyChanging call, because
		/// the tracker needs only to know that the entity is about to change, not which member.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _req_id;
		
		private System.Nullable<int> _sor;
		
		private System.Nullable<decimal> _netto_val;
		
		private System.Nullable<decimal> _afa_val;
		
		private System.Nullable<decimal> _afa_huf;
		
		private System.Nullable<decimal> _afa_szazalek;
		
		private string _afa_ment_szov;
		
		private System.Nullable<char> _fafas;
		
		private string _kivuli;
		
		private string _mentes;
		
    public nav_afa_afa()
		{
		}
		
		/// <summary>
		/// IsDbGenerated with AutoSync.OnInsert means the database assigns id on insert and LINQ to
		/// SQL reads it back after SubmitChanges. A new object's id is therefore 0 until it has
		/// been submitted.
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
				// Events fire only on a real change: 5 to 5 raises nothing, while 5 to 6 raises
				// Changing before and Changed after the field update. The Changing event must come
				// first so the tracker can record the entity as modified before its value moves.
				if ((this._id != value))
				{
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_req_id", DbType="Int NOT NULL")]
		public int req_id
		{
			get
			{
				return this._req_id;
			}
			set
			{
				if ((this._req_id != value))
				{
					this.SendPropertyChanging();
					this._req_id = value;
					this.SendPropertyChanged("req_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sor", DbType="Int")]
		public System.Nullable<int> sor
		{
			get
			{
				return this._sor;
			}
			set
			{
				if ((this._sor != value))
				{
					this.SendPropertyChanging();
					this._sor = value;
					this.SendPropertyChanged("sor");
				}
			}
		}
		
		/// <summary>
		/// netto_val, afa_val, afa_huf and afa_szazalek are Decimal(18,2), so the column keeps at
		/// most two fraction digits of whatever is assigned.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_netto_val", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> netto_val
		{
			get
			{
				return this._netto_val;
			}
			set
			{
				if ((this._netto_val != value))
				{
					this.SendPropertyChanging();
					this._netto_val = value;
					this.SendPropertyChanged("netto_val");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afa_val", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> afa_val
		{
			get
			{
				return this._afa_val;
			}
			set
			{
				if ((this._afa_val != value))
				{
					this.SendPropertyChanging();
					this._afa_val = value;
					this.SendPropertyChanged("afa_val");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afa_huf", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> afa_huf
		{
			get
			{
				return this._afa_huf;
			}
			set
			{
				if ((this._afa_huf != value))
				{
					this.SendPropertyChanging();
					this._afa_huf = value;
					this.SendPropertyChanged("afa_huf");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afa_szazalek", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> afa_szazalek
		{
			get
			{
				return this._afa_szazalek;
			}
			set
			{
				if ((this._afa_szazalek != value))
				{
					this.SendPropertyChanging();
					this._afa_szazalek = value;
					this.SendPropertyChanged("afa_szazalek");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afa_ment_szov", DbType="VarChar(255)")]
		public string afa_ment_szov
		{
			get
			{
				return this._afa_ment_szov;
			}
			set
			{
				if ((this._afa_ment_szov != value))
				{
					this.SendPropertyChanging();
					this._afa_ment_szov = value;
					this.SendPropertyChanged("afa_ment_szov");
				}
			}
		}
		
		/// <summary>
		/// Char(1) maps to Nullable&lt;char&gt;: a NULL reads as null, and any other value is
		/// exactly one character.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fafas", DbType="Char(1)")]
		public System.Nullable<char> fafas
		{
			get
			{
				return this._fafas;
			}
			set
			{
				if ((this._fafas != value))
				{
					this.SendPropertyChanging();
					this._fafas = value;
					this.SendPropertyChanged("fafas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kivuli", DbType="VarChar(50)")]
		public string kivuli
		{
			get
			{
				return this._kivuli;
			}
			set
			{
				if ((this._kivuli != value))
				{
					this.SendPropertyChanging();
					this._kivuli = value;
					this.SendPropertyChanged("kivuli");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mentes", DbType="VARCHAR(50)")]
		public string mentes
		{
			get
			{
				return this._mentes;
			}
			set
			{
				if ((this._mentes != value))
				{
					this.SendPropertyChanging();
					this._mentes = value;
					this.SendPropertyChanged("mentes");
				}
			}
		}
		
		/// <summary>
		/// The DataContext subscribes to these events to track edits, and other listeners such as
		/// data bindings may subscribe too.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// The null check skips raising when nothing has subscribed, as for an object created with
		/// new and not yet attached. It is virtual so a derived class can hook every change.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike the shared changing args, a new args object is built per call because it carries
		/// the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Row of dbo.nav_afa_tet, built like nav_afa_afa with an identity id, a NOT NULL req_id, a
	/// nullable sor and events in every setter. It adds the columns cikkszam through nar, plus
	/// fafas, kivuli, afa_ment_szov, afa_szazalek and mentes.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.nav_afa_tet")]
	public class nav_afa_tet : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private int _req_id;
		
		private System.Nullable<int> _sor;
		
		private string _cikkszam;
		
		private string _vtsz;
		
		private string _szj;
		
		private string _nev;
		
		private System.Nullable<decimal> _mennyiseg;
		
		private string _me;
		
		private System.Nullable<decimal> _nar;
		
		private System.Nullable<char> _fafas;
		
		private string _kivuli;
		
		private string _afa_ment_szov;
		
		private System.Nullable<decimal> _afa_szazalek;
		
		private string _mentes;
		
    public nav_afa_tet()
		{
		}
		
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
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_req_id", DbType="Int NOT NULL")]
		public int req_id
		{
			get
			{
				return this._req_id;
			}
			set
			{
				if ((this._req_id != value))
				{
					this.SendPropertyChanging();
					this._req_id = value;
					this.SendPropertyChanged("req_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_sor", DbType="Int")]
		public System.Nullable<int> sor
		{
			get
			{
				return this._sor;
			}
			set
			{
				if ((this._sor != value))
				{
					this.SendPropertyChanging();
					this._sor = value;
					this.SendPropertyChanged("sor");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cikkszam", DbType="VarChar(20)")]
		public string cikkszam
		{
			get
			{
				return this._cikkszam;
			}
			set
			{
				if ((this._cikkszam != value))
				{
					this.SendPropertyChanging();
					this._cikkszam = value;
					this.SendPropertyChanged("cikkszam");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_vtsz", DbType="VarChar(20)")]
		public string vtsz
		{
			get
			{
				return this._vtsz;
			}
			set
			{
				if ((this._vtsz != value))
				{
					this.SendPropertyChanging();
					this._vtsz = value;
					this.SendPropertyChanged("vtsz");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_szj", DbType="VarChar(20)")]
		public string szj
		{
			get
			{
				return this._szj;
			}
			set
			{
				if ((this._szj != value))
				{
					this.SendPropertyChanging();
					this._szj = value;
					this.SendPropertyChanged("szj");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nev", DbType="VarChar(255)")]
		public string nev
		{
			get
			{
				return this._nev;
			}
			set
			{
				if ((this._nev != value))
				{
					this.SendPropertyChanging();
					this._nev = value;
					this.SendPropertyChanged("nev");
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,5) keeps five fraction digits, more than the (18,2) columns: 1.23456 fits
		/// here, but afa_szazalek would keep only two of its digits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mennyiseg", DbType="Decimal(18,5)")]
		public System.Nullable<decimal> mennyiseg
		{
			get
			{
				return this._mennyiseg;
			}
			set
			{
				if ((this._mennyiseg != value))
				{
					this.SendPropertyChanging();
					this._mennyiseg = value;
					this.SendPropertyChanged("mennyiseg");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_me", DbType="VarChar(10)")]
		public string me
		{
			get
			{
				return this._me;
			}
			set
			{
				if ((this._me != value))
				{
					this.SendPropertyChanging();
					this._me = value;
					this.SendPropertyChanged("me");
				}
			}
		}
		
		/// <summary>
		/// Same five-digit precision as mennyiseg.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nar", DbType="Decimal(18,5)")]
		public System.Nullable<decimal> nar
		{
			get
			{
				return this._nar;
			}
			set
			{
				if ((this._nar != value))
				{
					this.SendPropertyChanging();
					this._nar = value;
					this.SendPropertyChanged("nar");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fafas", DbType="Char(1)")]
		public System.Nullable<char> fafas
		{
			get
			{
				return this._fafas;
			}
			set
			{
				if ((this._fafas != value))
				{
					this.SendPropertyChanging();
					this._fafas = value;
					this.SendPropertyChanged("fafas");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kivuli", DbType="Varchar(50)")]
		public string kivuli
		{
			get
			{
				return this._kivuli;
			}
			set
			{
				if ((this._kivuli != value))
				{
					this.SendPropertyChanging();
					this._kivuli = value;
					this.SendPropertyChanged("kivuli");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afa_ment_szov", DbType="VarChar(255)")]
		public string afa_ment_szov
		{
			get
			{
				return this._afa_ment_szov;
			}
			set
			{
				if ((this._afa_ment_szov != value))
				{
					this.SendPropertyChanging();
					this._afa_ment_szov = value;
					this.SendPropertyChanged("afa_ment_szov");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_afa_szazalek", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> afa_szazalek
		{
			get
			{
				return this._afa_szazalek;
			}
			set
			{
				if ((this._afa_szazalek != value))
				{
					this.SendPropertyChanging();
					this._afa_szazalek = value;
					this.SendPropertyChanged("afa_szazalek");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mentes", DbType="VARCHAR(50)")]
		public string mentes
		{
			get
			{
				return this._mentes;
			}
			set
			{
				if ((this._mentes != value))
				{
					this.SendPropertyChanging();
					this._mentes = value;
					this.SendPropertyChanged("mentes");
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	/// <summary>
	/// Row of dbo.parameterek. Like szotar, it has no key and no change events, so LINQ to SQL only
	/// reads it. uk_login, uk_pass, kulcs1, kulcs2 and softwareid are NOT NULL; the other columns
	/// allow NULL.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.parameterek")]
	public class parameterek
	{
		
		private string _uk_login;
		
		private string _uk_pass;
		
		private string _kulcs1;
		
		private string _kulcs2;
		
		private string _softwareid;
		
		private string _nev;
		
		private string _irszam;
		
		private string _utca;
		
		private string _adoszam;
		
		private string _varos;
		
		private string _tagadoszam;
		
    public parameterek()
		{
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uk_login", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string uk_login
		{
			get
			{
				return this._uk_login;
			}
			set
			{
				if ((this._uk_login != value))
				{
					this._uk_login = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_uk_pass", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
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
					this._uk_pass = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kulcs1", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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
					this._kulcs1 = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kulcs2", DbType="VarChar(255) NOT NULL", CanBeNull=false)]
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
					this._kulcs2 = value;
				}
			}
		}
		
		/// <summary>
		/// The column type limits softwareid to 18 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_softwareid", DbType="VarChar(18) NOT NULL", CanBeNull=false)]
		public string softwareid
		{
			get
			{
				return this._softwareid;
			}
			set
			{
				if ((this._softwareid != value))
				{
					this._softwareid = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nev", DbType="VarChar(50)")]
		public string nev
		{
			get
			{
				return this._nev;
			}
			set
			{
				if ((this._nev != value))
				{
					this._nev = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_irszam", DbType="VarChar(8)")]
		public string irszam
		{
			get
			{
				return this._irszam;
			}
			set
			{
				if ((this._irszam != value))
				{
					this._irszam = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_utca", DbType="VarChar(50)")]
		public string utca
		{
			get
			{
				return this._utca;
			}
			set
			{
				if ((this._utca != value))
				{
					this._utca = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adoszam", DbType="VarChar(20)")]
		public string adoszam
		{
			get
			{
				return this._adoszam;
			}
			set
			{
				if ((this._adoszam != value))
				{
					this._adoszam = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_varos", DbType="VarChar(20)")]
		public string varos
		{
			get
			{
				return this._varos;
			}
			set
			{
				if ((this._varos != value))
				{
					this._varos = value;
				}
			}
		}
		
		/// <summary>
		/// Nullable column of up to 16 characters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tagadoszam", DbType="VARCHAR(16)")]
		public string tagadoszam
		{
			get
			{
				return this._tagadoszam;
			}
			set
			{
				if ((this._tagadoszam != value))
				{
					this._tagadoszam = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
