#pragma warning disable 1591

namespace E_Invoice_Reporter
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.nav_afa")]
	public partial class nav_afa : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One args instance with an empty property name is shared by every setter of this class,
		/// so raising PropertyChanging allocates nothing; the cost is that listeners learn only
		/// that some property of this object is about to change, not which one.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Backing field for the identity key; on a newly constructed object it stays 0 until an
		/// insert is submitted and the database value is synced back.
		/// </summary>
		private int _req_id;
		
		/// <summary>
		/// Nullable char fields back Char(1) columns: null stands for SQL NULL, and a set value is
		/// exactly one character.
		/// </summary>
		private System.Nullable<char> _storno;
		
		private System.Nullable<char> _status;
		
		private string _szamlaszam;
		
		private string _stszamla;
		
		private string _trans_id;
		
		private string _adoszam;
		
		private string _valuta;
		
		/// <summary>
		/// Backs a Decimal(18,5) column, so it keeps three more decimal places than the
		/// Decimal(18,2) fields that follow.
		/// </summary>
		private System.Nullable<decimal> _arfolyam;
		
		private System.Nullable<decimal> _netto;
		
		private System.Nullable<decimal> _brutto;
		
		private System.Nullable<decimal> _afa_val;
		
		private System.Nullable<decimal> _afa_huf;
		
		private string _nev;
		
		private string _varos;
		
		private string _utca;
		
		private string _irszam;
		
		private System.Nullable<int> _ukod;
		
		/// <summary>
		/// The three DateTime fields are nullable, so an unknown date is stored as NULL rather than
		/// a placeholder date.
		/// </summary>
		private System.Nullable<System.DateTime> _datum;
		
		private System.Nullable<System.DateTime> _tdatum;
		
		private string _csadoszam;
		
		private string _kadoszam;
		
		private System.Nullable<char> _magan;

		private System.Nullable<char> _forras;

		private System.Nullable<char> _fizmod;

		private System.Nullable<System.DateTime> _fdatum;
		
		#region Extensibility Method Definitions
		/// <summary>
		/// Hooks that another part of this partial class may implement; under C# rules a partial
		/// method with no implementing declaration is dropped together with every call to it, so
		/// setters pay nothing for unused hooks. Each Changing hook receives the incoming value
		/// while the field still holds the old one; each Changed hook runs after the field and both
		/// notifications are updated.
		/// </summary>
		partial void OnCreated();
		partial void Onreq_idChanging(int value);
		partial void Onreq_idChanged();
		partial void OnstornoChanging(System.Nullable<char> value);
		partial void OnstornoChanged();
		partial void OnstatusChanging(System.Nullable<char> value);
		partial void OnstatusChanged();
		partial void OnszamlaszamChanging(string value);
		partial void OnszamlaszamChanged();
		partial void OnstszamlaChanging(string value);
		partial void OnstszamlaChanged();
		partial void Ontrans_idChanging(string value);
		partial void Ontrans_idChanged();
		partial void OnadoszamChanging(string value);
		partial void OnadoszamChanged();
		partial void OnvalutaChanging(string value);
		partial void OnvalutaChanged();
		partial void OnarfolyamChanging(System.Nullable<decimal> value);
		partial void OnarfolyamChanged();
		partial void OnnettoChanging(System.Nullable<decimal> value);
		partial void OnnettoChanged();
		partial void OnbruttoChanging(System.Nullable<decimal> value);
		partial void OnbruttoChanged();
		partial void Onafa_valChanging(System.Nullable<decimal> value);
		partial void Onafa_valChanged();
		partial void Onafa_hufChanging(System.Nullable<decimal> value);
		partial void Onafa_hufChanged();
		partial void OnnevChanging(string value);
		partial void OnnevChanged();
		partial void OnvarosChanging(string value);
		partial void OnvarosChanged();
		partial void OnutcaChanging(string value);
		partial void OnutcaChanged();
		partial void OnirszamChanging(string value);
		partial void OnirszamChanged();
		partial void OnukodChanging(System.Nullable<int> value);
		partial void OnukodChanged();
		partial void OndatumChanging(System.Nullable<System.DateTime> value);
		partial void OndatumChanged();
		partial void OntdatumChanging(System.Nullable<System.DateTime> value);
		partial void OntdatumChanged();
		partial void OncsadoszamChanging(string value);
		partial void OncsadoszamChanged();
		partial void OnkadoszamChanging(string value);
		partial void OnkadoszamChanged();
		partial void OnmaganChanging(System.Nullable<char> value);
		partial void OnmaganChanged();
		partial void OnforrasChanging(System.Nullable<char> value);
		partial void OnforrasChanged();
		partial void OnfizmodChanging(System.Nullable<char> value);
		partial void OnfizmodChanged();
		partial void OnfdatumChanging(System.Nullable<System.DateTime> value);
		partial void OnfdatumChanged();
		#endregion
		
		/// <summary>
		/// Construction only runs the OnCreated hook, and fields keep their defaults: null for
		/// strings and nullables, 0 for req_id. When LINQ to SQL loads rows it writes the private
		/// fields named by each column's Storage setting, so loading bypasses the setters and
		/// raises no change events or hooks.
		/// </summary>
		public nav_afa()
		{
			OnCreated();
		}

		/// <summary>
		/// IsDbGenerated keeps this column out of INSERT statements, and AutoSync.OnInsert has the
		/// new identity value read back into _req_id after SubmitChanges, so a value assigned
		/// before the insert is replaced. As the primary key it is what the DataContext uses to
		/// recognise the same row across queries.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_req_id", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int req_id
		{
			get
			{
				return this._req_id;
			}
			set
			{
				// The inequality check makes re-assigning the current value a no-op: no hook runs
				// and neither event is raised.
				if ((this._req_id != value))
				{
					// Order matters here: the Changing hook sees the new value first and can throw
					// to abandon the assignment before anything is notified; PropertyChanging must
					// come before the field write so a change tracker can still read the old
					// value; PropertyChanged and the Changed hook follow only after the write.
					this.Onreq_idChanging(value);
					this.SendPropertyChanging();
					this._req_id = value;
					this.SendPropertyChanged("req_id");
					this.Onreq_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_storno", DbType="Char(1)")]
		public System.Nullable<char> storno
		{
			get
			{
				return this._storno;
			}
			set
			{
				// For nullable chars the lifted != treats null and a character as unequal and two
				// nulls as equal, so setting null over null does nothing while setting 'A' over
				// null runs the full sequence.
				if ((this._storno != value))
				{
					this.OnstornoChanging(value);
					this.SendPropertyChanging();
					this._storno = value;
					this.SendPropertyChanged("storno");
					this.OnstornoChanged();
				}
			}
		}
		
		/// <summary>
		/// The property is named statusz while its storage field and hooks use the status spelling;
		/// with no Name in the attribute, LINQ to SQL takes the column name from the property name,
		/// and the notification below carries statusz so bindings by property name match.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="Char(1)")]
		public System.Nullable<char> statusz
		{
			get
			{
				return this._status;
			}
			set
			{
				if ((this._status != value))
				{
					this.OnstatusChanging(value);
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("statusz");
					this.OnstatusChanged();
				}
			}
		}
		
		/// <summary>
		/// The DbType text describes the column to LINQ to SQL, for example when CreateDatabase
		/// builds the table; the setter does no length check, so a value over 20 characters reaches
		/// the database unchanged.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_szamlaszam", DbType="VarChar(20)")]
		public string szamlaszam
		{
			get
			{
				return this._szamlaszam;
			}
			set
			{
				// String != compares contents, so assigning another instance with the same
				// characters counts as no change; null and the empty string count as different
				// values and do trigger the sequence.
				if ((this._szamlaszam != value))
				{
					this.OnszamlaszamChanging(value);
					this.SendPropertyChanging();
					this._szamlaszam = value;
					this.SendPropertyChanged("szamlaszam");
					this.OnszamlaszamChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_stszamla", DbType="VarChar(20)")]
		public string stszamla
		{
			get
			{
				return this._stszamla;
			}
			set
			{
				if ((this._stszamla != value))
				{
					this.OnstszamlaChanging(value);
					this.SendPropertyChanging();
					this._stszamla = value;
					this.SendPropertyChanged("stszamla");
					this.OnstszamlaChanged();
				}
			}
		}
		
		/// <summary>
		/// The widest string column of this table at 255 characters; like the others it is nullable
		/// and unchecked by the setter.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_trans_id", DbType="VarChar(255)")]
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
					this.Ontrans_idChanging(value);
					this.SendPropertyChanging();
					this._trans_id = value;
					this.SendPropertyChanged("trans_id");
					this.Ontrans_idChanged();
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
					this.OnadoszamChanging(value);
					this.SendPropertyChanging();
					this._adoszam = value;
					this.SendPropertyChanged("adoszam");
					this.OnadoszamChanged();
				}
			}
		}
		
		/// <summary>
		/// Char(3) is fixed width, so SQL Server pads shorter stored values with trailing spaces
		/// and they come back padded when read.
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
					this.OnvalutaChanging(value);
					this.SendPropertyChanging();
					this._valuta = value;
					this.SendPropertyChanged("valuta");
					this.OnvalutaChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,5) allows 13 digits before the point and 5 after, so the largest magnitude it
		/// holds is 9999999999999.99999.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_arfolyam", DbType="Decimal(18,5)")]
		public System.Nullable<decimal> arfolyam
		{
			get
			{
				return this._arfolyam;
			}
			set
			{
				if ((this._arfolyam != value))
				{
					this.OnarfolyamChanging(value);
					this.SendPropertyChanging();
					this._arfolyam = value;
					this.SendPropertyChanged("arfolyam");
					this.OnarfolyamChanged();
				}
			}
		}
		
		/// <summary>
		/// Decimal(18,2) allows 16 integer digits and two fractional ones, so the largest magnitude
		/// it holds is 9999999999999999.99.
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
					this.OnnettoChanging(value);
					this.SendPropertyChanging();
					this._netto = value;
					this.SendPropertyChanged("netto");
					this.OnnettoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_brutto", DbType="Decimal(18,2)")]
		public System.Nullable<decimal> brutto
		{
			get
			{
				return this._brutto;
			}
			set
			{
				if ((this._brutto != value))
				{
					this.OnbruttoChanging(value);
					this.SendPropertyChanging();
					this._brutto = value;
					this.SendPropertyChanged("brutto");
					this.OnbruttoChanged();
				}
			}
		}
		
		/// <summary>
		/// afa_val and afa_huf are independent columns; nothing in this class derives either from
		/// the other, from arfolyam, or from netto and brutto, so callers set each one themselves.
		/// </summary>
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
					this.Onafa_valChanging(value);
					this.SendPropertyChanging();
					this._afa_val = value;
					this.SendPropertyChanged("afa_val");
					this.Onafa_valChanged();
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
					this.Onafa_hufChanging(value);
					this.SendPropertyChanging();
					this._afa_huf = value;
					this.SendPropertyChanged("afa_huf");
					this.Onafa_hufChanged();
				}
			}
		}
		
		/// <summary>
		/// Address-like string columns in this class have differing widths: 50 here, 30 for varos,
		/// 50 for utca and 8 for irszam.
		/// </summary>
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
					this.OnnevChanging(value);
					this.SendPropertyChanging();
					this._nev = value;
					this.SendPropertyChanged("nev");
					this.OnnevChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_varos", DbType="VarChar(30)")]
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
					this.OnvarosChanging(value);
					this.SendPropertyChanging();
					this._varos = value;
					this.SendPropertyChanged("varos");
					this.OnvarosChanged();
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
					this.OnutcaChanging(value);
					this.SendPropertyChanging();
					this._utca = value;
					this.SendPropertyChanged("utca");
					this.OnutcaChanged();
				}
			}
		}
		
		/// <summary>
		/// At VarChar(8) this column is much narrower than the VarChar(50) iranyitoszam column in
		/// adoszamok.
		/// </summary>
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
					this.OnirszamChanging(value);
					this.SendPropertyChanging();
					this._irszam = value;
					this.SendPropertyChanged("irszam");
					this.OnirszamChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int, so an unset value stays NULL in the row and is distinct from 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ukod", DbType="Int")]
		public System.Nullable<int> ukod
		{
			get
			{
				return this._ukod;
			}
			set
			{
				if ((this._ukod != value))
				{
					this.OnukodChanging(value);
					this.SendPropertyChanging();
					this._ukod = value;
					this.SendPropertyChanged("ukod");
					this.OnukodChanged();
				}
			}
		}
		
		/// <summary>
		/// SQL Server datetime covers years 1753 through 9999, so a non-null value earlier than
		/// that, such as DateTime.MinValue, cannot be stored in this column.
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
				if ((this._datum != value))
				{
					this.OndatumChanging(value);
					this.SendPropertyChanging();
					this._datum = value;
					this.SendPropertyChanged("datum");
					this.OndatumChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_tdatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> tdatum
		{
			get
			{
				return this._tdatum;
			}
			set
			{
				if ((this._tdatum != value))
				{
					this.OntdatumChanging(value);
					this.SendPropertyChanging();
					this._tdatum = value;
					this.SendPropertyChanged("tdatum");
					this.OntdatumChanged();
				}
			}
		}
		
		/// <summary>
		/// VARCHAR in capitals is the same SQL type as VarChar above; letter case inside DbType
		/// carries no meaning.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_csadoszam", DbType="VARCHAR(20)")]
		public string csadoszam
		{
			get
			{
				return this._csadoszam;
			}
			set
			{
				if ((this._csadoszam != value))
				{
					this.OncsadoszamChanging(value);
					this.SendPropertyChanging();
					this._csadoszam = value;
					this.SendPropertyChanged("csadoszam");
					this.OncsadoszamChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kadoszam", DbType="VARCHAR(20)")]
		public string kadoszam
		{
			get
			{
				return this._kadoszam;
			}
			set
			{
				if ((this._kadoszam != value))
				{
					this.OnkadoszamChanging(value);
					this.SendPropertyChanging();
					this._kadoszam = value;
					this.SendPropertyChanged("kadoszam");
					this.OnkadoszamChanged();
				}
			}
		}
		
		/// <summary>
		/// Same Char(1) nullable pattern as storno; the three single-character columns that follow
		/// each accept any one character or null.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_magan", DbType="CHAR(1)")]
		public System.Nullable<char> magan
		{
			get
			{
				return this._magan;
			}
			set
			{
				if ((this._magan != value))
				{
					this.OnmaganChanging(value);
					this.SendPropertyChanging();
					this._magan = value;
					this.SendPropertyChanged("magan");
					this.OnmaganChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_forras", DbType="CHAR(1)")]
		public System.Nullable<char> forras
		{
			get
			{
				return this._forras;
			}
			set
			{
				if ((this._forras != value))
				{
					this.OnforrasChanging(value);
					this.SendPropertyChanging();
					this._forras = value;
					this.SendPropertyChanged("forras");
					this.OnforrasChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fizmod", DbType="CHAR(1)")]
		public System.Nullable<char> fizmod
		{
			get
			{
				return this._fizmod;
			}
			set
			{
				if ((this._fizmod != value))
				{
					this.OnfizmodChanging(value);
					this.SendPropertyChanging();
					this._fizmod = value;
					this.SendPropertyChanged("fizmod");
					this.OnfizmodChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable like datum and tdatum, with the same datetime range limit on non-null values.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fdatum", DbType="DateTime")]
		public System.Nullable<System.DateTime> fdatum
		{
			get
			{
				return this._fdatum;
			}
			set
			{
				if ((this._fdatum != value))
				{
					this.OnfdatumChanging(value);
					this.SendPropertyChanging();
					this._fdatum = value;
					this.SendPropertyChanged("fdatum");
					this.OnfdatumChanged();
				}
			}
		}
		
		/// <summary>
		/// Raised with the shared empty-name args before a field changes; a LINQ to SQL DataContext
		/// subscribes here for objects it tracks.
		/// </summary>
		public event PropertyChangingEventHandler PropertyChanging;
		
		/// <summary>
		/// Raised after the write with the changed property's name, which is the name data bindings
		/// listen for.
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Virtual so a derived class can add work around the notification; the null check makes it
		/// a no-op while nobody subscribes.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		/// <summary>
		/// Unlike the changing path, a new args object is built on each call because it carries the
		/// property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.nav_afa_msg")]
	public partial class nav_afa_msg : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Each entity class keeps its own static empty-name args; the three classes do not share
		/// one instance.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		/// <summary>
		/// Backs an Int NOT NULL column with no IsDbGenerated flag, so whatever the caller assigned
		/// is written, 0 if never set; these classes declare no association to nav_afa through it.
		/// </summary>
		private int _req_id;
		
		/// <summary>
		/// A non-nullable char defaults to '\0', which is the value sent for this NOT NULL Char(1)
		/// column if type is never assigned.
		/// </summary>
		private char _type;
		
		private string _result;
		
		private string _error;
		
		private string _message;
		
		private string _pointer;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnidChanging(int value);
		partial void OnidChanged();
		partial void Onreq_idChanging(int value);
		partial void Onreq_idChanged();
		partial void OntypeChanging(char value);
		partial void OntypeChanged();
		partial void OnresultChanging(string value);
		partial void OnresultChanged();
		partial void OnerrorChanging(string value);
		partial void OnerrorChanged();
		partial void OnmessageChanging(string value);
		partial void OnmessageChanged();
		partial void OnpointerChanging(string value);
		partial void OnpointerChanged();
		#endregion
		
		public nav_afa_msg()
		{
			OnCreated();
		}
		
		/// <summary>
		/// Same identity-key handling as nav_afa.req_id: left out of inserts and read back into _id
		/// afterwards.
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
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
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
				// Because req_id is a plain int, equality is a simple value comparison; assigning
				// 0 to a fresh object changes nothing and raises no events.
				if ((this._req_id != value))
				{
					this.Onreq_idChanging(value);
					this.SendPropertyChanging();
					this._req_id = value;
					this.SendPropertyChanged("req_id");
					this.Onreq_idChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_type", DbType="Char(1) NOT NULL")]
		public char type
		{
			get
			{
				return this._type;
			}
			set
			{
				if ((this._type != value))
				{
					this.OntypeChanging(value);
					this.SendPropertyChanging();
					this._type = value;
					this.SendPropertyChanged("type");
					this.OntypeChanged();
				}
			}
		}
		
		/// <summary>
		/// result, error and message are each limited to 50 characters by their column definitions,
		/// pointer to 255; none of the setters trims or checks length.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_result", DbType="VarChar(50)")]
		public string result
		{
			get
			{
				return this._result;
			}
			set
			{
				if ((this._result != value))
				{
					this.OnresultChanging(value);
					this.SendPropertyChanging();
					this._result = value;
					this.SendPropertyChanged("result");
					this.OnresultChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_error", DbType="VarChar(50)")]
		public string error
		{
			get
			{
				return this._error;
			}
			set
			{
				if ((this._error != value))
				{
					this.OnerrorChanging(value);
					this.SendPropertyChanging();
					this._error = value;
					this.SendPropertyChanged("error");
					this.OnerrorChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_message", DbType="VarChar(50)")]
		public string message
		{
			get
			{
				return this._message;
			}
			set
			{
				if ((this._message != value))
				{
					this.OnmessageChanging(value);
					this.SendPropertyChanging();
					this._message = value;
					this.SendPropertyChanged("message");
					this.OnmessageChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_pointer", DbType="VarChar(255)")]
		public string pointer
		{
			get
			{
				return this._pointer;
			}
			set
			{
				if ((this._pointer != value))
				{
					this.OnpointerChanging(value);
					this.SendPropertyChanging();
					this._pointer = value;
					this.SendPropertyChanged("pointer");
					this.OnpointerChanged();
				}
			}
		}
		
		/// <summary>
		/// Same two events and raise helpers as in nav_afa, with the same ordering relative to the
		/// field write.
		/// </summary>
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.adoszamok")]
	public partial class adoszamok : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// This class's own shared empty-name args for PropertyChanging.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _id;
		
		private string _adoszam;
		
		/// <summary>
		/// Nullable int, so a missing value is kept as NULL rather than 0.
		/// </summary>
		private System.Nullable<int> _alap;

		private System.Nullable<char> _status;
		
		private System.Nullable<System.DateTime> _valid;
		
		private string _nev;
		
		private string _varos;
		
		private string _kerulet;
		
		private string _kozterulet;
		
		private string _ajto;
		
		private string _szint;
		
		private string _epulet;
		
		private string _lepcsohaz;
		
		private string _hazszam;
		
		private string _iranyitoszam;
		
		private string _utca;
		
		private string _csadoszam;
		
		#region Extensibility Method Definitions
		partial void OnCreated();
		partial void OnidChanging(int value);
		partial void OnidChanged();
		partial void OnadoszamChanging(string value);
		partial void OnadoszamChanged();
		partial void OnalapChanging(System.Nullable<int> value);
		partial void OnalapChanged();
		partial void OnstatusChanging(System.Nullable<char> value);
		partial void OnstatusChanged();
		partial void OnvalidChanging(System.Nullable<System.DateTime> value);
		partial void OnvalidChanged();
		partial void OnnevChanging(string value);
		partial void OnnevChanged();
		partial void OnvarosChanging(string value);
		partial void OnvarosChanged();
		partial void OnkeruletChanging(string value);
		partial void OnkeruletChanged();
		partial void OnkozteruletChanging(string value);
		partial void OnkozteruletChanged();
		partial void OnajtoChanging(string value);
		partial void OnajtoChanged();
		partial void OnszintChanging(string value);
		partial void OnszintChanged();
		partial void OnepuletChanging(string value);
		partial void OnepuletChanged();
		partial void OnlepcsohazChanging(string value);
		partial void OnlepcsohazChanged();
		partial void OnhazszamChanging(string value);
		partial void OnhazszamChanged();
		partial void OniranyitoszamChanging(string value);
		partial void OniranyitoszamChanged();
		partial void OnutcaChanging(string value);
		partial void OnutcaChanged();
		partial void OncsadoszamChanging(string value);
		partial void OncsadoszamChanged();
		#endregion
		
		public adoszamok()
		{
			OnCreated();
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
					this.OnidChanging(value);
					this.SendPropertyChanging();
					this._id = value;
					this.SendPropertyChanged("id");
					this.OnidChanged();
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false tells LINQ to SQL the column holds no nulls; the setter does not check,
		/// so a new row needs adoszam set before SubmitChanges to satisfy the NOT NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_adoszam", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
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
					this.OnadoszamChanging(value);
					this.SendPropertyChanging();
					this._adoszam = value;
					this.SendPropertyChanged("adoszam");
					this.OnadoszamChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_alap", DbType="Int")]
		public System.Nullable<int> alap
		{
			get
			{
				return this._alap;
			}
			set
			{
				if ((this._alap != value))
				{
					this.OnalapChanging(value);
					this.SendPropertyChanging();
					this._alap = value;
					this.SendPropertyChanged("alap");
					this.OnalapChanged();
				}
			}
		}
		
		/// <summary>
		/// Unlike nav_afa, where the property is statusz, here property, field, hooks and
		/// notification all use the name status.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_status", DbType="Char(1)")]
		public System.Nullable<char> status
		{
			get
			{
				return this._status;
			}
			set
			{
				if ((this._status != value))
				{
					this.OnstatusChanging(value);
					this.SendPropertyChanging();
					this._status = value;
					this.SendPropertyChanged("status");
					this.OnstatusChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable DateTime with the same SQL datetime range limit as the dates in nav_afa.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_valid", DbType="DateTime")]
		public System.Nullable<System.DateTime> valid
		{
			get
			{
				return this._valid;
			}
			set
			{
				if ((this._valid != value))
				{
					this.OnvalidChanging(value);
					this.SendPropertyChanging();
					this._valid = value;
					this.SendPropertyChanged("valid");
					this.OnvalidChanged();
				}
			}
		}
		
		/// <summary>
		/// VarChar(100), twice the width of nav_afa.nev.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_nev", DbType="VarChar(100)")]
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
					this.OnnevChanging(value);
					this.SendPropertyChanging();
					this._nev = value;
					this.SendPropertyChanged("nev");
					this.OnnevChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_varos", DbType="VarChar(50)")]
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
					this.OnvarosChanging(value);
					this.SendPropertyChanging();
					this._varos = value;
					this.SendPropertyChanged("varos");
					this.OnvarosChanged();
				}
			}
		}
		
		/// <summary>
		/// This and the address columns that follow are all VarChar(50), nullable and unchecked by
		/// their setters.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kerulet", DbType="VarChar(50)")]
		public string kerulet
		{
			get
			{
				return this._kerulet;
			}
			set
			{
				if ((this._kerulet != value))
				{
					this.OnkeruletChanging(value);
					this.SendPropertyChanging();
					this._kerulet = value;
					this.SendPropertyChanged("kerulet");
					this.OnkeruletChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_kozterulet", DbType="VarChar(50)")]
		public string kozterulet
		{
			get
			{
				return this._kozterulet;
			}
			set
			{
				if ((this._kozterulet != value))
				{
					this.OnkozteruletChanging(value);
					this.SendPropertyChanging();
					this._kozterulet = value;
					this.SendPropertyChanged("kozterulet");
					this.OnkozteruletChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ajto", DbType="VarChar(50)")]
		public string ajto
		{
			get
			{
				return this._ajto;
			}
			set
			{
				if ((this._ajto != value))
				{
					this.OnajtoChanging(value);
					this.SendPropertyChanging();
					this._ajto = value;
					this.SendPropertyChanged("ajto");
					this.OnajtoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_szint", DbType="VarChar(50)")]
		public string szint
		{
			get
			{
				return this._szint;
			}
			set
			{
				if ((this._szint != value))
				{
					this.OnszintChanging(value);
					this.SendPropertyChanging();
					this._szint = value;
					this.SendPropertyChanged("szint");
					this.OnszintChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_epulet", DbType="VarChar(50)")]
		public string epulet
		{
			get
			{
				return this._epulet;
			}
			set
			{
				if ((this._epulet != value))
				{
					this.OnepuletChanging(value);
					this.SendPropertyChanging();
					this._epulet = value;
					this.SendPropertyChanged("epulet");
					this.OnepuletChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_lepcsohaz", DbType="VarChar(50)")]
		public string lepcsohaz
		{
			get
			{
				return this._lepcsohaz;
			}
			set
			{
				if ((this._lepcsohaz != value))
				{
					this.OnlepcsohazChanging(value);
					this.SendPropertyChanging();
					this._lepcsohaz = value;
					this.SendPropertyChanged("lepcsohaz");
					this.OnlepcsohazChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_hazszam", DbType="VarChar(50)")]
		public string hazszam
		{
			get
			{
				return this._hazszam;
			}
			set
			{
				if ((this._hazszam != value))
				{
					this.OnhazszamChanging(value);
					this.SendPropertyChanging();
					this._hazszam = value;
					this.SendPropertyChanged("hazszam");
					this.OnhazszamChanged();
				}
			}
		}
		
		/// <summary>
		/// At 50 characters this column is wider than the VarChar(8) irszam column in nav_afa.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_iranyitoszam", DbType="VarChar(50)")]
		public string iranyitoszam
		{
			get
			{
				return this._iranyitoszam;
			}
			set
			{
				if ((this._iranyitoszam != value))
				{
					this.OniranyitoszamChanging(value);
					this.SendPropertyChanging();
					this._iranyitoszam = value;
					this.SendPropertyChanged("iranyitoszam");
					this.OniranyitoszamChanged();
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
					this.OnutcaChanging(value);
					this.SendPropertyChanging();
					this._utca = value;
					this.SendPropertyChanged("utca");
					this.OnutcaChanged();
				}
			}
		}
		
		/// <summary>
		/// Same VARCHAR(20) width as nav_afa.csadoszam.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_csadoszam", DbType="VARCHAR(20)")]
		public string csadoszam
		{
			get
			{
				return this._csadoszam;
			}
			set
			{
				if ((this._csadoszam != value))
				{
					this.OncsadoszamChanging(value);
					this.SendPropertyChanging();
					this._csadoszam = value;
					this.SendPropertyChanged("csadoszam");
					this.OncsadoszamChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fires before any field write in this class, so a tracker can capture the old value; it
		/// is a no-op when there are no subscribers.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Builds one args object per call with the property name passed by the setter.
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
#pragma warning restore 1591
