/*
 * Runs Program.Run on string arguments and checks the XML it prints. The two session-backed
 * procedures must give back the session's SDT with its namespace dropped, and an empty session
 * must give an empty element. Example also asserts a zero exit code and trims the output, and
 * Gx0090Tests relies on both of these for its lines.
 */
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class ProcedureTests
{
	internal static string Example( params string[] args )
	{
		StringWriter output = new StringWriter();
		Assert.Equal(0, Program.Run(args, output));
		return output.ToString().Trim();
	}

	[Fact]
	public void GetSdtGlobalHandsBackTheSessionsSdt()
	{
		Assert.Equal("<sdtGlobal><UsuarioId>7</UsuarioId><Empresa>ACME</Empresa></sdtGlobal>",
			Example("global", "<sdtGlobal><UsuarioId>7</UsuarioId><Empresa>ACME</Empresa></sdtGlobal>"));
	}

	[Fact]
	public void GetSdtDatosConexionHandsBackTheSessionsSdt()
	{
		Assert.Equal("<SDT_Datos_Conexion><Servidor>db1</Servidor><Base>Capacitacion</Base></SDT_Datos_Conexion>",
			Example("datos_conexion", "<SDT_Datos_Conexion xmlns=\"PlanCapacitacion\"><Servidor>db1</Servidor><Base>Capacitacion</Base></SDT_Datos_Conexion>"));
	}

	[Fact]
	public void MissingSessionKeyGivesAnEmptySdt()
	{
		SdtSDT_Datos_Conexion conexion;
		new get_sdt_datos_conexion(new GxContext()).execute(out conexion);
		Assert.Equal("<SDT_Datos_Conexion />", conexion.ToXml());
		Assert.Equal("<sdtGlobal />", new get_sdtglobal(new GxContext()).executeUdp().ToXml());
	}
}
