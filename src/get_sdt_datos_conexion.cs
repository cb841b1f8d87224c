/*
 * Reads the XML text stored in the web session under the key "datos_conexion" and deserializes it
 * into a new SdtSDT_Datos_Conexion, which is handed back to the caller. execute runs
 * synchronously: initialize creates the object and fetches the session, then executePrivate fills
 * the object and calls cleanup. executeUdp exposes the same call as a return value. executeSubmit
 * repeats the steps on a thread-pool worker using a separate instance.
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
	public class get_sdt_datos_conexion : GXProcedure
	{
		/// <summary>
		/// Standalone entry point that creates and owns its own context and data stores, so IsMain
		/// lets cleanup close that context's connections.
		/// </summary>
		public get_sdt_datos_conexion( )
		{
			context = new GxContext( );
			DataStoreUtil.LoadDataStores( context);
			IsMain = true ;
			context.SetDefaultTheme("FennovanCarmine");
		}

		/// <summary>
		/// Nested call that shares the caller's context; IsMain stays false so cleanup leaves the
		/// caller's connections open.
		/// </summary>
		public get_sdt_datos_conexion( IGxContext context )
		{
			this.context = context;
			IsMain = false;
		}

		public void execute( out SdtSDT_Datos_Conexion aP0_SDT_Datos_Conexion )
		{
			this.AV8SDT_Datos_Conexion = new SdtSDT_Datos_Conexion(context) ;
			// initialize replaces the object created just above and loads the session, and it must
			// run before executePrivate, which reads AV9Session.
			initialize();
			executePrivate();
			aP0_SDT_Datos_Conexion=this.AV8SDT_Datos_Conexion;
		}

		public SdtSDT_Datos_Conexion executeUdp( )
		{
			execute(out aP0_SDT_Datos_Conexion);
			return AV8SDT_Datos_Conexion ;
		}

		/// <summary>
		/// The queued worker fills its own instance's object, so the out value assigned here is
		/// this instance's field rather than the worker's result.
		/// </summary>
		public void executeSubmit( out SdtSDT_Datos_Conexion aP0_SDT_Datos_Conexion )
		{
			get_sdt_datos_conexion objget_sdt_datos_conexion;
			objget_sdt_datos_conexion = new get_sdt_datos_conexion();
			objget_sdt_datos_conexion.AV8SDT_Datos_Conexion = new SdtSDT_Datos_Conexion(context) ;
			objget_sdt_datos_conexion.context.SetSubmitInitialConfig(context);
			objget_sdt_datos_conexion.initialize();
			ThreadPool.QueueUserWorkItem(GXProcedure.PropagateCulture(new WaitCallback( executePrivateCatch )), objget_sdt_datos_conexion);
			aP0_SDT_Datos_Conexion=this.AV8SDT_Datos_Conexion;
		}

		/// <summary>
		/// Runs on a thread-pool thread; an exception is written to the event log and then
		/// rethrown.
		/// </summary>
		private void executePrivateCatch( object stateInfo )
		{
			try
			{
				((get_sdt_datos_conexion)stateInfo).executePrivate();
			}
			catch ( Exception e )
			{
				GXUtil.SaveToEventLog( "PlanCapacitacion", e);
				throw;
			}
		}

		void executePrivate( )
		{
			// The whole object is rebuilt from the session's XML text, and the messages collection
			// argument is passed as null.
			AV8SDT_Datos_Conexion.FromXml(AV9Session.Get("datos_conexion"), (GXBaseCollection<SdtMessages_Message>)(null), "", "");
			cleanup();
		}

		public override void cleanup( )
		{
			// CloseOpenCursors has an empty body because this procedure opens no cursors.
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
			AV8SDT_Datos_Conexion = new SdtSDT_Datos_Conexion(context);
			AV9Session = context.GetSession();
			context.Gx_err = 0;
		}

		private IGxSession AV9Session ;
		private SdtSDT_Datos_Conexion aP0_SDT_Datos_Conexion ;
		private SdtSDT_Datos_Conexion AV8SDT_Datos_Conexion ;
	}

}
