// The host's part: a context with its data stores, the session's XML, and the Gx0090 prompt's filters.
using System;
using System.Globalization;
using System.IO;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Programs;
using GeneXus.Utils;

public class Program
{
	public static int Main( String[] args )
	{
		return Run(args, Console.Out);
	}

	/// <summary>
	/// Chooses the action by the first argument and the exact argument count, so gx0090 needs ten:
	/// the command and nine values. Any other call prints usage to standard error rather than to
	/// output and returns 1.
	/// </summary>
	public static int Run( String[] args, TextWriter output )
	{
		IGxContext context = new GxContext();
		// This must run before any query, because it sets the database file that the context opens
		// on first use.
		DataStoreUtil.LoadDataStores(context);
		String command = args.Length > 0 ? args[0] : "";
		if ( command == "global" && args.Length == 2 )
		{
			// The procedure reads its XML from the session under this key, so the key must be set
			// before the call.
			context.GetSession().Set("global", args[1]);
			output.WriteLine(new get_sdtglobal(context).executeUdp().ToXml());
		}
		else if ( command == "datos_conexion" && args.Length == 2 )
		{
			SdtSDT_Datos_Conexion sdt;
			context.GetSession().Set("datos_conexion", args[1]);
			new get_sdt_datos_conexion(context).execute(out sdt);
			output.WriteLine(sdt.ToXml());
		}
		else if ( command == "gx0090" && args.Length == 10 )
		{
			Gx0090(context, args, output);
		}
		else
		{
			Console.Error.WriteLine("usage: Example global XML | datos_conexion XML | gx0090 AT2Id AsiId AsiLin CCId FunId Importe FechaRef(yyyy-MM-dd) From To");
			return 1;
		}
		context.CloseConnections();
		return 0;
	}

	static void Gx0090( IGxContext context, String[] args, TextWriter output )
	{
		// Through Int an empty argument becomes 0; on the next lines an empty amount becomes 0 and
		// an empty date becomes DateTime.MinValue.
		int cAT2Id = Int(args[1]), cAT2AsiId = Int(args[2]), cAT2FunId = Int(args[5]);
		short cAT2AsiLin = (short)Int(args[3]);
		String cAT2CCId = args[4];
		decimal cAT2Importe = args[6] == "" ? 0 : Decimal.Parse(args[6], CultureInfo.InvariantCulture);
		DateTime cAT2FechaRef = args[7] == "" ? DateTime.MinValue : DateTime.ParseExact(args[7], "yyyy-MM-dd", CultureInfo.InvariantCulture);
		int pagingFrom = Int(args[8]), pagingTo = Int(args[9]);
		// Trailing spaces are cut and % is appended, so "ADM" followed by two spaces becomes ADM%,
		// a prefix pattern matching ADM01 and ADM02.
		String lV9cAT2CCId = StringUtil.RTrim(cAT2CCId) + "%";
		// Value slots sit at even indexes, each followed by its null flag, except the last int at
		// index 16, which has no flag and so is never shown empty.
		Object[] row = new Object[] {
			new decimal[1], new bool[1], new String[1], new bool[1], new DateTime[1], new bool[1], new decimal[1], new bool[1],
			new int[1], new bool[1], new String[1], new bool[1], new short[1], new bool[1], new int[1], new bool[1], new int[1] };
		long[] count = new long[1];
		// Buffers are given per cursor: cursor 0 reads into row, and cursor 1 reads into the
		// one-element count array.
		DataStoreProvider pr_default = new DataStoreProvider(context, new gx0090__default(), new Object[][] { row, new Object[] { count } });
		Object[] constraints = new Object[] { cAT2AsiId, cAT2AsiLin, cAT2CCId, cAT2FunId, cAT2Importe, cAT2FechaRef, 0, (short)0, "", 0, 0m, DateTime.MinValue, cAT2Id };
		Object[] parms = new Object[] { cAT2Id, cAT2AsiId, cAT2AsiLin, lV9cAT2CCId, cAT2FunId, cAT2Importe, cAT2FechaRef, pagingFrom, pagingTo, pagingFrom, pagingTo };
		pr_default.dynParam(0, constraints);
		pr_default.execute(0, parms);
		// AT2Id, AsiId, AsiLin, CCId, FunId, Importe, FechaRe, DescRef, ImpMe; a null column shows empty.
		int[] order = { 16, 14, 12, 10, 8, 6, 4, 2, 0 };
		// execute has already read the first row, and readNext sets status 101 once the reader
		// runs out.
		while ( pr_default.getStatus(0) != 101 )
		{
			String[] fields = new String[order.Length];
			for ( int i = 0; i < order.Length; i++ )
			{
				Object value = ((Array)row[order[i]]).GetValue(0);
				bool isNull = order[i] < 16 && ((bool[])row[order[i] + 1])[0];
				fields[i] = isNull ? "" : value is DateTime ? ((DateTime)value).ToString("yyyy-MM-dd") : Convert.ToString(value, CultureInfo.InvariantCulture);
			}
			output.WriteLine(String.Join(" | ", fields));
			pr_default.readNext(0);
		}
		pr_default.close(0);
		pr_default.dynParam(1, constraints);
		pr_default.execute(1, new Object[] { cAT2Id, cAT2AsiId, cAT2AsiLin, lV9cAT2CCId, cAT2FunId, cAT2Importe, cAT2FechaRef });
		// count[0] was filled when execute read cursor 1's first row into that cursor's buffer.
		output.WriteLine("count: " + count[0]);
		pr_default.close(1);
	}

	static int Int( String s )
	{
		return s == "" ? 0 : Int32.Parse(s);
	}
}
