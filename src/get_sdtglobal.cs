/*
 * Reads the XML text held in the web session under the key "global" and deserializes it into a new
 * SdtsdtGlobal returned to the caller. execute calls initialize to create the object and fetch the
 * session, then calls executePrivate to fill the object and run cleanup. executeUdp returns the
 * result directly, and executeSubmit performs the same work on a thread-pool worker.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Xml.Serialization;
using GeneXus.Application;
using GeneXus.Cache;
using GeneXus.Data;
using GeneXus.Data.ADO;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
using GeneXus.Http.Server;
using GeneXus.Http.Client;
using GeneXus.Procedure;
using GeneXus.Reorg;
using GeneXus.Resources;
using GeneXus.Secure;
using GeneXus.Services;
using GeneXus.Configuration;
using GeneXus.Management;
using GeneXus.WebControls;
using GeneXus.Utils;
using GeneXus.XML;
using GeneXus.Encryption;
using GeneXus.Mime;
using GeneXus.Programs;
using System.Threading;

namespace GeneXus.Programs
{
	public class get_sdtglobal : GXProcedure
	{
		/// <summary>
		/// This constructor owns a fresh context, so cleanup closes its connections. The other
		/// constructor borrows the caller's context and leaves it open.
		/// </summary>
		public get_sdtglobal( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("FennovanCarmine");
		}

		public get_sdtglobal( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out SdtsdtGlobal aP0_SdtGlobal )
		{
			this.AV9SdtGlobal = new SdtsdtGlobal(context) ;
			// The order matters: initialize must load AV8Session before executePrivate reads from
			// it, and it also replaces the object created on the line above.
			initialize();
			executePrivate();
			aP0_SdtGlobal=this.AV9SdtGlobal;
		}

		public SdtsdtGlobal executeUdp( )
		{
			execute(out aP0_SdtGlobal);
			return AV9SdtGlobal ;
		}

		/// <summary>
		/// The worker builds and fills its own SdtsdtGlobal, so the out parameter gets this
		/// instance's field, not the worker's result.
		/// </summary>
		public void executeSubmit( out SdtsdtGlobal aP0_SdtGlobal )
		{
			get_sdtglobal objget_sdtglobal;
			objget_sdtglobal = new get_sdtglobal();
			objget_sdtglobal.AV9SdtGlobal = new SdtsdtGlobal(context) ;
			objget_sdtglobal.context.SetSubmitInitialConfig(context);
			objget_sdtglobal.initialize();
			ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new WaitCallback( executePrivateCatch )), objget_sdtglobal);
			aP0_SdtGlobal=this.AV9SdtGlobal;
		}

		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((get_sdtglobal)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				// Background failures are logged under the application's event-log source before
				// being rethrown on the worker thread.
				GXUtil.SaveToEventLog( "PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// Deserialization is driven entirely by the session's stored XML; no message
			// collection is supplied.
			AV9SdtGlobal.FromXml(AV8Session.Get("global"), (GXBaseCollection<SdtMessages_Message>)(null), "", "");
			cleanup();
		}

		public override void cleanup( )
		{
			CloseOpenCursors();
			if ( IsMain )
			{
				context.CloseConnections() ;
			}
			ExitApp();
		}

		protected void CloseOpenCursors( )
		{
		}

		public override void initialize( )
		{
			AV9SdtGlobal = new SdtsdtGlobal(context);
			AV8Session = context.GetSession();
			context.Gx_err = 0;
		}

		private IGxSession AV8Session ;
		private SdtsdtGlobal aP0_SdtGlobal ;
		private SdtsdtGlobal AV9SdtGlobal ;
	}

}
