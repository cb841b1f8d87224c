/*
 * Adds nothing to GxUserType; its class name minus Sdt names its XML root.
 */
using GeneXus.Application;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class SdtsdtGlobal : GxUserType
	{
		public SdtsdtGlobal( IGxContext context )
		{
		}
	}

}
