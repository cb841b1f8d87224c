// Stand-in for GeneXus's runtime (GxClasses): context, session, procedure and SDT base,
// written from the callers in this repository. Not GeneXus's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using Mono.Data.Sqlite;
using GeneXus.Http;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		short Gx_err { get; set; }
		void SetDefaultTheme( String name );
		IGxSession GetSession( );
		void SetSubmitInitialConfig( IGxContext caller );
		void CloseConnections( );
	}

	public class GxContext : IGxContext
	{
		public short Gx_err { get; set; }
		public String Theme { get; private set; }
		internal String DefaultDatabase;
		private IGxSession session = new GxWebSession();
		private SqliteConnection connection;

		public void SetDefaultTheme( String name )
		{
			Theme = name;
		}

		public IGxSession GetSession( )
		{
			return session;
		}

		public void SetSubmitInitialConfig( IGxContext caller )
		{
			session = caller.GetSession();
			DefaultDatabase = ((GxContext)caller).DefaultDatabase;
		}

		internal SqliteConnection Connection( )
		{
			if ( connection == null )
			{
				connection = new SqliteConnection("Data Source=" + DefaultDatabase);
				connection.Open();
			}
			return connection;
		}

		public void CloseConnections( )
		{
			if ( connection != null )
			{
				connection.Close();
				connection = null;
			}
		}
	}
}

namespace GeneXus.Http
{
	public interface IGxSession
	{
		String Get( String key );
		void Set( String key, String value );
	}

	public class GxWebSession : IGxSession
	{
		private readonly Dictionary<String, String> values = new Dictionary<String, String>();

		public String Get( String key )
		{
			String value;
			return values.TryGetValue(key, out value) ? value : "";
		}

		public void Set( String key, String value )
		{
			values[key] = value;
		}
	}
}

namespace GeneXus.Procedure
{
	using GeneXus.Application;

	public class GXProcedure
	{
		protected IGxContext context;
		protected bool IsMain;

		public virtual void cleanup( )
		{
		}

		public virtual void initialize( )
		{
		}

		// The host process goes on: cleanup has already closed the main program's connections.
		public void ExitApp( )
		{
		}

		public static WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = Thread.CurrentThread.CurrentCulture;
			CultureInfo uiCulture = Thread.CurrentThread.CurrentUICulture;
			return state =>
			{
				Thread.CurrentThread.CurrentCulture = culture;
				Thread.CurrentThread.CurrentUICulture = uiCulture;
				callback(state);
			};
		}
	}
}

namespace GeneXus.Utils
{
	public class SdtMessages_Message
	{
	}

	public class GXBaseCollection<T>
	{
	}

	public class GxUserType
	{
		private readonly List<XElement> fields = new List<XElement>();

		public bool FromXml( String xml, GXBaseCollection<SdtMessages_Message> messages, String name, String ns )
		{
			fields.Clear();
			try
			{
				fields.AddRange(XElement.Parse(xml).Elements().Select(e => new XElement(e.Name.LocalName, e.Value)));
				return true;
			}
			catch ( XmlException )
			{
				return false;
			}
		}

		// GeneXus names an SDT's class "Sdt" followed by the SDT's name.
		public String ToXml( )
		{
			return new XElement(GetType().Name.Substring(3), fields).ToString(SaveOptions.DisableFormatting);
		}
	}

	public class GXUtil
	{
		public static void SaveToEventLog( String source, Exception e )
		{
			Console.Error.WriteLine(source + ": " + e);
		}
	}

	public class StringUtil
	{
		public static String RTrim( String s )
		{
			return s == null ? "" : s.TrimEnd();
		}
	}
}

namespace GeneXus.Http.Server { }
namespace GeneXus.Http.Client { }
namespace GeneXus.Reorg { }
namespace GeneXus.Resources { }
namespace GeneXus.Secure { }
namespace GeneXus.Services { }
namespace GeneXus.Configuration { }
namespace GeneXus.Management { }
namespace GeneXus.WebControls { }
namespace GeneXus.XML { }
namespace GeneXus.Encryption { }
namespace GeneXus.Mime { }
namespace GeneXus.Data.NTier.ADO { }
