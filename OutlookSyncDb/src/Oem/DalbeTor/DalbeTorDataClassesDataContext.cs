/*
 * Maps rows of the database view SYSADM.V_OWEXCON_USER to V_OWEXCON_USER objects through LINQ to
 * SQL and exposes them through a DataContext. The context reads the Table and Column attributes
 * through a shared AttributeMappingSource. Its V_OWEXCON_USER property returns a Table<T> whose
 * queries are translated to SQL against that view. Each row object holds three string columns and
 * five nullable int columns, and ToString combines the three strings into a display label.
 */
namespace OutlookSyncDb.Oem.DalbeTor
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System;

    /// <summary>
    /// No column is marked IsPrimaryKey, so LINQ to SQL treats this type as read-only. Queries
    /// work, but inserts, updates and deletes through the context are not supported.
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name="SYSADM.V_OWEXCON_USER")]
    public class V_OWEXCON_USER
    {
        
        private string _NAME;
        
        private string _VORNAME;
        
        private string _OWUSER;
        
        private System.Nullable<int> _TERMINE;
        
        private System.Nullable<int> _KONTAKTE;
        
        private System.Nullable<int> _EMAILS;
        
        private System.Nullable<int> _AUFGABEN;
        
        private System.Nullable<int> _NOTIZEN;
        
        public override string ToString()
        {
            // With NAME "A", VORNAME "B" and OWUSER "c", this yields "A, B (c)". A null VORNAME
            // gives "A,  (c)", because string.Format renders null as empty.
            return string.Format("{0}, {1} ({2})", this.NAME, this.VORNAME, this.OWUSER);
        }

    	public V_OWEXCON_USER()
    	{
    	}



		/// <summary>
		/// Storage makes LINQ to SQL write the private field directly when materializing rows,
		/// bypassing the setter. CanBeNull=false mirrors the NOT NULL column.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NAME", DbType="VarChar(40) NOT NULL", CanBeNull=false)]
		public string NAME
		{
			get
			{
			    return this._NAME;
			}
			set
			{
			    // The value is assigned only when it differs, and no change notification is
			    // raised.
			    if ((this._NAME != value))
			    {
			        this._NAME = value;
			    }
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_VORNAME", DbType="VarChar(40)")]
		public string VORNAME
		{
			get
			{
			    return this._VORNAME;
			}
			set
			{
			    if ((this._VORNAME != value))
			    {
			        this._VORNAME = value;
			    }
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_OWUSER", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string OWUSER
		{
			get
			{
			    return this._OWUSER;
			}
			set
			{
			    if ((this._OWUSER != value))
			    {
			        this._OWUSER = value;
			    }
			}
		}

		/// <summary>
		/// Holds null when the column is NULL in that row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_TERMINE", DbType="Int")]
		public System.Nullable<int> TERMINE
		{
			get
			{
			    return this._TERMINE;
			}
			set
			{
			    if ((this._TERMINE != value))
			    {
			        this._TERMINE = value;
			    }
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_KONTAKTE", DbType="Int")]
		public System.Nullable<int> KONTAKTE
		{
			get
			{
			    return this._KONTAKTE;
			}
			set
			{
			    if ((this._KONTAKTE != value))
			    {
			        this._KONTAKTE = value;
			    }
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EMAILS", DbType="Int")]
		public System.Nullable<int> EMAILS
		{
			get
			{
			    return this._EMAILS;
			}
			set
			{
			    if ((this._EMAILS != value))
			    {
			        this._EMAILS = value;
			    }
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AUFGABEN", DbType="Int")]
		public System.Nullable<int> AUFGABEN
		{
			get
			{
			    return this._AUFGABEN;
			}
			set
			{
			    if ((this._AUFGABEN != value))
			    {
			        this._AUFGABEN = value;
			    }
			}
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NOTIZEN", DbType="Int")]
		public System.Nullable<int> NOTIZEN
		{
			get
			{
			    return this._NOTIZEN;
			}
			set
			{
			    if ((this._NOTIZEN != value))
			    {
			        this._NOTIZEN = value;
			    }
			}
		}
	}
}
namespace OutlookSyncDb.Oem.DalbeTor
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[Database(Name="DBOWMXS")]
	public class DalbeTorDataClassesDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Static, so the attributes are reflected once and the result is shared by every context
		/// built with the one-argument constructors.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
	  
		public DalbeTorDataClassesDataContext(string connection) : 
				base(connection, mappingSource)
		{
		}
		
		public DalbeTorDataClassesDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// The parameter hides the static field, so the caller's mapping is used instead.
		/// </summary>
		public DalbeTorDataClassesDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}
		
		public DalbeTorDataClassesDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
		}

		/// <summary>
		/// Calls GetTable on each access; queries on the returned table run only when enumerated.
		/// </summary>
		public System.Data.Linq.Table<V_OWEXCON_USER> V_OWEXCON_USER
		{
			get
			{
				return this.GetTable<V_OWEXCON_USER>();
			}
		}
	}
}
