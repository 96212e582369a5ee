#pragma warning disable 1591

namespace Cpuss
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.DatabaseAttribute(Name="Cpuss")]
	public partial class CpussDataContext : System.Data.Linq.DataContext
	{
		
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();
		
    #region Extensibility Method Declarations
    partial void OnCreated();
    #endregion
		
		public CpussDataContext(string connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public CpussDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public CpussDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public CpussDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{
			OnCreated();
		}
		
		public System.Data.Linq.Table<Run> Runs
		{
			get
			{
				return this.GetTable<Run>();
			}
		}
	}

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Runs")]
	public partial class Run : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private System.Guid _Id;
		
		private int _ProcessCount;
		
		private int _SmallProcessCount;
		
		private int _MediumProcessCount;
		
		private int _LargeProcessCount;
		
		private double _AverageWaitTime;
		
		private string _Strategy;
		
    #region Extensibility Method Declarations
    partial void OnCreated();
    #endregion
		
		public Run()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Id", DbType="UniqueIdentifier NOT NULL", IsPrimaryKey=true)]
		public System.Guid Id
		{
			get
			{
				return this._Id;
			}
			set
			{
				if ((this._Id != value))
				{
                    this.SendPropertyChanging();
					this._Id = value;
                    this.SendPropertyChanged("Id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ProcessCount", DbType="Int NOT NULL")]
		public int ProcessCount
		{
			get
			{
				return this._ProcessCount;
			}
			set
			{
				if ((this._ProcessCount != value))
				{
                    this.SendPropertyChanging();
					this._ProcessCount = value;
                    this.SendPropertyChanged("ProcessCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SmallProcessCount", DbType="Int NOT NULL")]
		public int SmallProcessCount
		{
			get
			{
				return this._SmallProcessCount;
			}
			set
			{
				if ((this._SmallProcessCount != value))
				{
                    this.SendPropertyChanging();
					this._SmallProcessCount = value;
                    this.SendPropertyChanged("SmallProcessCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_MediumProcessCount", DbType="Int NOT NULL")]
		public int MediumProcessCount
		{
			get
			{
				return this._MediumProcessCount;
			}
			set
			{
				if ((this._MediumProcessCount != value))
				{
                    this.SendPropertyChanging();
					this._MediumProcessCount = value;
                    this.SendPropertyChanged("MediumProcessCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LargeProcessCount", DbType="Int NOT NULL")]
		public int LargeProcessCount
		{
			get
			{
				return this._LargeProcessCount;
			}
			set
			{
				if ((this._LargeProcessCount != value))
				{
                    this.SendPropertyChanging();
					this._LargeProcessCount = value;
                    this.SendPropertyChanged("LargeProcessCount");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AverageWaitTime", DbType="Float NOT NULL")]
		public double AverageWaitTime
		{
			get
			{
				return this._AverageWaitTime;
			}
			set
			{
				if ((this._AverageWaitTime != value))
				{
                    this.SendPropertyChanging();
					this._AverageWaitTime = value;
                    this.SendPropertyChanged("AverageWaitTime");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Strategy", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Strategy
		{
			get
			{
				return this._Strategy;
			}
			set
			{
				if ((this._Strategy != value))
				{
                    this.SendPropertyChanging();
					this._Strategy = value;
                    this.SendPropertyChanged("Strategy");
				}
			}
		}

        public event PropertyChangingEventHandler PropertyChanging;

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void SendPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        protected virtual void SendPropertyChanged(String propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
	}
}
#pragma warning restore 1591
