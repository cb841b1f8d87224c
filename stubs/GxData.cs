// Stand-in for GeneXus's data layer (GxClasses): runs a data store helper's cursors on SQLite
// in place of SQL Server, written from the callers in this repository. Not GeneXus's code.
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data.ADO;

namespace GeneXus.Cache
{
	public enum GxCacheFrequency { OFF }
}

namespace GeneXus.Data
{
	public enum GXType { Int16, Int32, Decimal, NVarChar, Date }

	[Flags]
	public enum GxErrorMask { GX_NOMASK = 0, GX_MASKLOOPLOCK = 1 }
}

namespace GeneXus.Data.ADO
{
	public class ParDef
	{
		public readonly String Name;
		public readonly GXType Type;

		/// <summary>
		/// Size and scale are ignored in this stub, unlike GeneXus, which uses them to define the
		/// parameter.
		/// </summary>
		public ParDef( String name, GXType type, int size, int scale )
		{
			Name = name;
			Type = type;
		}
	}
}

namespace GeneXus.Data.NTier
{
	public class DataStoreUtil
	{
		public static void LoadDataStores( IGxContext context )
		{
			((GxContext)context).DefaultDatabase = Environment.GetEnvironmentVariable("GX_CONNECTION_DEFAULT_DB");
		}
	}

	public interface IFieldGetter
	{
		bool wasNull( int col );
		short getShort( int col );
		int getInt( int col );
		long getLong( int col );
		decimal getDecimal( int col );
		String getString( int col, int size );
		DateTime getGXDate( int col );
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors( );
		Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
	}

	public class DataStoreHelperBase
	{
		public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints )
		{
			return null;
		}

		protected void AddWhere( StringBuilder sWhereString, String condition )
		{
			sWhereString.Append(sWhereString.Length == 0 ? " WHERE " : " and ").Append(condition);
		}
	}

	public class CursorDef
	{
		public readonly String Stmt;
		public readonly Object[] Parms;

		/// <summary>
		/// Only the statement and parameters are kept; this stub ignores the caching, error mask,
		/// fetch size and other options that GeneXus applies.
		/// </summary>
		public CursorDef( String name, String stmt, bool hasNested, GxErrorMask errMask, bool hold, IDataStoreHelper parent, Object[] parms, int fetchSize, GxCacheFrequency cacheFrequency, bool blobs, bool forUpdate )
		{
			Stmt = stmt;
			Parms = parms;
		}
	}

	public interface ICursor
	{
	}

	// A cursor's rows, read through IFieldGetter with columns counted from 1; a null reads as GeneXus's empty value.
	public class Cursor : ICursor, IFieldGetter
	{
		internal readonly CursorDef def;
		internal SqliteDataReader reader;
		internal short status;

		public Cursor( CursorDef def )
		{
			this.def = def;
		}

		private Object Value( int col )
		{
			return reader.IsDBNull(col - 1) ? null : reader.GetValue(col - 1);
		}

		public bool wasNull( int col ) { return reader.IsDBNull(col - 1); }
		public short getShort( int col ) { return Convert.ToInt16(Value(col)); }
		public int getInt( int col ) { return Convert.ToInt32(Value(col)); }
		public long getLong( int col ) { return Convert.ToInt64(Value(col)); }
		public decimal getDecimal( int col ) { return Convert.ToDecimal(Value(col)); }
		public String getString( int col, int size ) { return Convert.ToString(Value(col)); }
		public DateTime getGXDate( int col ) { return Convert.ToDateTime(Value(col), CultureInfo.InvariantCulture).Date; }
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor( CursorDef def ) : base(def)
		{
		}
	}

	public class DataStoreProvider
	{
		private readonly IGxContext context;
		private readonly IDataStoreHelper helper;
		private readonly Object[][] buffers;
		private readonly ICursor[] cursors;
		private readonly Object[][] dynConstraints;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors();
			dynConstraints = new Object[cursors.Length][];
		}

		public void dynParam( int cursor, Object[] constraints )
		{
			dynConstraints[cursor] = constraints;
		}

		public void execute( int cursor, Object[] parms )
		{
			Cursor c = (Cursor)cursors[cursor];
			String stmt = c.def.Stmt;
			short[] leftOut = new short[0];
			if ( stmt == "scmdbuf" )
			{
				Object[] dynamic = helper.getDynamicStatement(cursor, context, dynConstraints[cursor]);
				stmt = (String)dynamic[0];
				leftOut = (short[])dynamic[1];
			}
			// SQLite has no table hints or query options, so this stub cuts them from the
			// statement, whereas GeneXus sends the statement unchanged to SQL Server.
			SqliteCommand cmd = new SqliteCommand(Regex.Replace(stmt, @" WITH \(NOLOCK\)| OPTION \(FAST \d+\)", ""), ((GxContext)context).Connection());
			for ( int i = 0; i < parms.Length; i++ )
			{
				ParDef p = (ParDef)c.def.Parms[i];
				if ( (i < leftOut.Length && leftOut[i] == 1) || cmd.Parameters.Contains(p.Name) )
					continue;
				cmd.Parameters.AddWithValue(p.Name, p.Type == GXType.Date ? ((DateTime)parms[i]).ToString("yyyy-MM-dd") : parms[i]);
			}
			c.reader = cmd.ExecuteReader();
			readNext(cursor);
		}

		public short getStatus( int cursor )
		{
			return ((Cursor)cursors[cursor]).status;
		}

		public void readNext( int cursor )
		{
			Cursor c = (Cursor)cursors[cursor];
			c.status = (short)(c.reader.Read() ? 0 : 101);
			if ( c.status == 0 )
				helper.getResults(cursor, c, buffers[cursor]);
		}

		public void close( int cursor )
		{
			((Cursor)cursors[cursor]).reader.Close();
		}
	}
}
