/*
 * Builds SQL Server statements at run time for a filtered, paged list over the AsiTra2 table,
 * together with a matching row count, and maps the result rows back into typed buffers. getCursors
 * registers two cursors from lazily built static definitions. For each cursor, getDynamicStatement
 * unpacks 13 constraint values into the matching conditional builder. Each builder adds a WHERE
 * condition only for filters that hold a non-default value. getResults then copies each fetched
 * row into the caller's buffers, slot by slot.
 */
using System;
using System.Text;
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

namespace GeneXus.Programs
{
	public class gx0090__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// The cursor order here (0 is the paged list, 1 is the count) must match the case numbers
		/// in getDynamicStatement and getResults.
		/// </summary>
		public ICursor[] getCursors( )
		{
			cursorDefinitions();
			return new Cursor[] {
			 new ForEachCursor(def[0])
			,new ForEachCursor(def[1])
			};
		}

		public override Object[] getDynamicStatement( int cursor ,
		                                              IGxContext context ,
		                                              Object[] dynConstraints )
		{
			switch ( cursor )
			{
				case 0 :
					// The casts assume dynConstraints holds exactly this order and these types, so
					// a mismatch throws InvalidCastException.
					return conditional_H001V2(context, (int)dynConstraints[0] , (short)dynConstraints[1] , (String)dynConstraints[2] , (int)dynConstraints[3] , (decimal)dynConstraints[4] , (DateTime)dynConstraints[5] , (int)dynConstraints[6] , (short)dynConstraints[7] , (String)dynConstraints[8] , (int)dynConstraints[9] , (decimal)dynConstraints[10] , (DateTime)dynConstraints[11] , (int)dynConstraints[12] );
				case 1 :
					return conditional_H001V3(context, (int)dynConstraints[0] , (short)dynConstraints[1] , (String)dynConstraints[2] , (int)dynConstraints[3] , (decimal)dynConstraints[4] , (DateTime)dynConstraints[5] , (int)dynConstraints[6] , (short)dynConstraints[7] , (String)dynConstraints[8] , (int)dynConstraints[9] , (decimal)dynConstraints[10] , (DateTime)dynConstraints[11] , (int)dynConstraints[12] );
			}
			// Any other cursor index falls back to the base class's statement handling.
			return base.getDynamicStatement(cursor, context, dynConstraints);
		}

		protected Object[] conditional_H001V2( IGxContext context ,
		                                       int AV7cAT2AsiId ,
		                                       short AV8cAT2AsiLin ,
		                                       String AV9cAT2CCId ,
		                                       int AV10cAT2FunId ,
		                                       decimal AV11cAT2Importe ,
		                                       DateTime AV12cAT2FechaRef ,
		                                       int A67AT2AsiId ,
		                                       short A68AT2AsiLin ,
		                                       String A69AT2CCId ,
		                                       int A70AT2FunId ,
		                                       decimal A71AT2Importe ,
		                                       DateTime A72AT2FechaRe ,
		                                       int AV6cAT2Id )
		{
			StringBuilder sWhereString = new StringBuilder();
			String scmdbuf;
			// The array is sized to the 11 entries of prmH001V2, and each index matches a
			// parameter's position in that list.
			short[] GXv_int16 = new short [11] ;
			Object[] GXv_Object17 = new Object [2] ;
			scmdbuf = " [AT2ImpMe], [AT2DescRef], [AT2FechaRe], [AT2Importe], [AT2FunId], [AT2CCId], [AT2AsiLin], [AT2AsiId], [AT2Id]";
			String sOrderString = "";
			// The AT2Id lower bound is always applied, so @AV6cAT2Id is always present in the SQL.
			AddWhere(sWhereString, "([AT2Id] >= @AV6cAT2Id)");
			// Zero means no filter on this column. In that case the else branch sets index 1, the
			// position of @AV7cAT2AsiId, to record that this placeholder is missing from the SQL.
			if ( ! ( (0==AV7cAT2AsiId) ) )
			{
				AddWhere(sWhereString, "([AT2AsiId] >= @AV7cAT2AsiId)");
			}
			else
			{
				GXv_int16[1] = 1;
			}
			if ( ! ( (0==AV8cAT2AsiLin) ) )
			{
				AddWhere(sWhereString, "([AT2AsiLin] >= @AV8cAT2AsiLin)");
			}
			else
			{
				GXv_int16[2] = 1;
			}
			// A blank or all-space code skips the filter, and a non-blank one is matched with
			// LIKE, so wildcard characters in the bound value take effect.
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim( AV9cAT2CCId ))) )
			{
				AddWhere(sWhereString, "([AT2CCId] like @lV9cAT2CCId)");
			}
			else
			{
				GXv_int16[3] = 1;
			}
			if ( ! ( (0==AV10cAT2FunId) ) )
			{
				AddWhere(sWhereString, "([AT2FunId] >= @AV10cAT2FunId)");
			}
			else
			{
				GXv_int16[4] = 1;
			}
			// Zero importe, like DateTime.MinValue below, is treated as "not set" and adds no
			// condition.
			if ( ! ( (Convert.ToDecimal(0)==AV11cAT2Importe) ) )
			{
				AddWhere(sWhereString, "([AT2Importe] >= @AV11cAT2Importe)");
			}
			else
			{
				GXv_int16[5] = 1;
			}
			if ( ! ( (DateTime.MinValue==AV12cAT2FechaRef) ) )
			{
				AddWhere(sWhereString, "([AT2FechaRe] >= @AV12cAT2FechaRef)");
			}
			else
			{
				GXv_int16[6] = 1;
			}
			sOrderString = sOrderString + " ORDER BY [AT2Id]";
			// Rows are numbered in AT2Id order and the page from @GXPagingFrom2 to @GXPagingTo2 is
			// kept, inclusive. For example, From 11 and To 20 return rows 11–20, while From 1 and
			// To 0 (To below From) use the bigint maximum as the upper bound, so every row from 1
			// on is returned. NOLOCK reads without taking shared locks.
			scmdbuf = "SELECT * FROM (SELECT " + scmdbuf + ", ROW_NUMBER() OVER (" + sOrderString + " ) AS GX_ROW_NUMBER" + " FROM [AsiTra2] WITH (NOLOCK)" + sWhereString + ") AS GX_CTE WHERE GX_ROW_NUMBER >= @GXPagingFrom2 AND GX_ROW_NUMBER <= (CASE WHEN (@GXPagingTo2 < @GXPagingFrom2) THEN CAST(0x7FFFFFFFFFFFFFFF AS bigint) ELSE @GXPagingTo2 END)";
			// The SQL Server FAST hint asks the optimizer to favour returning the first 11 rows
			// quickly.
			scmdbuf += " OPTION (FAST 11)";
			GXv_Object17[0] = scmdbuf;
			GXv_Object17[1] = GXv_int16;
			return GXv_Object17 ;
		}

		protected Object[] conditional_H001V3( IGxContext context ,
		                                       int AV7cAT2AsiId ,
		                                       short AV8cAT2AsiLin ,
		                                       String AV9cAT2CCId ,
		                                       int AV10cAT2FunId ,
		                                       decimal AV11cAT2Importe ,
		                                       DateTime AV12cAT2FechaRef ,
		                                       int A67AT2AsiId ,
		                                       short A68AT2AsiLin ,
		                                       String A69AT2CCId ,
		                                       int A70AT2FunId ,
		                                       decimal A71AT2Importe ,
		                                       DateTime A72AT2FechaRe ,
		                                       int AV6cAT2Id )
		{
			StringBuilder sWhereString = new StringBuilder();
			String scmdbuf;
			// The array has 7 entries because the count statement uses only the seven filter
			// parameters, with no paging placeholders.
			short[] GXv_int18 = new short [7] ;
			Object[] GXv_Object19 = new Object [2] ;
			// The filters are identical to cursor 0, so the count always agrees with the set being
			// paged.
			scmdbuf = "SELECT COUNT(*) FROM [AsiTra2] WITH (NOLOCK)";
			AddWhere(sWhereString, "([AT2Id] >= @AV6cAT2Id)");
			if ( ! ( (0==AV7cAT2AsiId) ) )
			{
				AddWhere(sWhereString, "([AT2AsiId] >= @AV7cAT2AsiId)");
			}
			else
			{
				GXv_int18[1] = 1;
			}
			if ( ! ( (0==AV8cAT2AsiLin) ) )
			{
				AddWhere(sWhereString, "([AT2AsiLin] >= @AV8cAT2AsiLin)");
			}
			else
			{
				GXv_int18[2] = 1;
			}
			if ( ! (String.IsNullOrEmpty(StringUtil.RTrim( AV9cAT2CCId ))) )
			{
				AddWhere(sWhereString, "([AT2CCId] like @lV9cAT2CCId)");
			}
			else
			{
				GXv_int18[3] = 1;
			}
			if ( ! ( (0==AV10cAT2FunId) ) )
			{
				AddWhere(sWhereString, "([AT2FunId] >= @AV10cAT2FunId)");
			}
			else
			{
				GXv_int18[4] = 1;
			}
			if ( ! ( (Convert.ToDecimal(0)==AV11cAT2Importe) ) )
			{
				AddWhere(sWhereString, "([AT2Importe] >= @AV11cAT2Importe)");
			}
			else
			{
				GXv_int18[5] = 1;
			}
			if ( ! ( (DateTime.MinValue==AV12cAT2FechaRef) ) )
			{
				AddWhere(sWhereString, "([AT2FechaRe] >= @AV12cAT2FechaRef)");
			}
			else
			{
				GXv_int18[6] = 1;
			}
			// Without ORDER BY or paging, this statement returns a single COUNT(*) value.
			scmdbuf = scmdbuf + sWhereString;
			GXv_Object19[0] = scmdbuf;
			GXv_Object19[1] = GXv_int18;
			return GXv_Object19 ;
		}

		public void getResults( int cursor ,
		                        IFieldGetter rslt ,
		                        Object[] buf )
		{
			switch ( cursor )
			{
				// The slots follow the SELECT column order. Each nullable column fills a value
				// slot followed by its wasNull flag, and the strings are read at widths 30 and 12.
				// AT2Id in column 9 has no null flag.
				case 0 :
					((decimal[]) buf[0])[0] = rslt.getDecimal(1);
					((bool[]) buf[1])[0] = rslt.wasNull(1);
					((String[]) buf[2])[0] = rslt.getString(2, 30);
					((bool[]) buf[3])[0] = rslt.wasNull(2);
					((DateTime[]) buf[4])[0] = rslt.getGXDate(3);
					((bool[]) buf[5])[0] = rslt.wasNull(3);
					((decimal[]) buf[6])[0] = rslt.getDecimal(4);
					((bool[]) buf[7])[0] = rslt.wasNull(4);
					((int[]) buf[8])[0] = rslt.getInt(5);
					((bool[]) buf[9])[0] = rslt.wasNull(5);
					((String[]) buf[10])[0] = rslt.getString(6, 12);
					((bool[]) buf[11])[0] = rslt.wasNull(6);
					((short[]) buf[12])[0] = rslt.getShort(7);
					((bool[]) buf[13])[0] = rslt.wasNull(7);
					((int[]) buf[14])[0] = rslt.getInt(8);
					((bool[]) buf[15])[0] = rslt.wasNull(8);
					((int[]) buf[16])[0] = rslt.getInt(9);
					break;
				case 1 :
					((long[]) buf[0])[0] = rslt.getLong(1);
					break;
			}
		}

		/// <summary>
		/// def is static, so every instance shares the definitions built on the first call.
		/// </summary>
		private static CursorDef[] def;
		private void cursorDefinitions( )
		{
			if ( def == null )
			{
				 Object[] prmH001V2;
				 // The paging parameters appear twice, in the same order as their four occurrences
				 // in the SQL text: From, To, From, To.
				 prmH001V2 = new Object[] {
				 	new GeneXus.Data.ADO.ParDef("@AV6cAT2Id",GXType.Int32,6,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV7cAT2AsiId",GXType.Int32,5,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV8cAT2AsiLin",GXType.Int16,3,0) ,
				 	new GeneXus.Data.ADO.ParDef("@lV9cAT2CCId",GXType.NVarChar,12,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV10cAT2FunId",GXType.Int32,9,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV11cAT2Importe",GXType.Decimal,12,2) ,
				 	new GeneXus.Data.ADO.ParDef("@AV12cAT2FechaRef",GXType.Date,8,0) ,
				 	new GeneXus.Data.ADO.ParDef("@GXPagingFrom2",GXType.Int32,9,0) ,
				 	new GeneXus.Data.ADO.ParDef("@GXPagingTo2",GXType.Int32,9,0) ,
				 	new GeneXus.Data.ADO.ParDef("@GXPagingFrom2",GXType.Int32,9,0) ,
				 	new GeneXus.Data.ADO.ParDef("@GXPagingTo2",GXType.Int32,9,0)
				 } ;
				 Object[] prmH001V3;
				 prmH001V3 = new Object[] {
				 	new GeneXus.Data.ADO.ParDef("@AV6cAT2Id",GXType.Int32,6,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV7cAT2AsiId",GXType.Int32,5,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV8cAT2AsiLin",GXType.Int16,3,0) ,
				 	new GeneXus.Data.ADO.ParDef("@lV9cAT2CCId",GXType.NVarChar,12,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV10cAT2FunId",GXType.Int32,9,0) ,
				 	new GeneXus.Data.ADO.ParDef("@AV11cAT2Importe",GXType.Decimal,12,2) ,
				 	new GeneXus.Data.ADO.ParDef("@AV12cAT2FechaRef",GXType.Date,8,0)
				 } ;
				 // Each definition pairs a cursor name with its parameter list, and both use the
				 // same error mask.
				 def= new CursorDef[] {
					  new CursorDef("H001V2", "scmdbuf",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmH001V2, 11,GxCacheFrequency.OFF ,false,false )
					 ,new CursorDef("H001V3", "scmdbuf",false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmH001V3, 1,GxCacheFrequency.OFF ,false,false )
				 };
			}
		}
	}

}
