using System.Resources;
using System.Diagnostics;
using System.Drawing;
using System.CodeDom.Compiler;
using System.Globalization;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
[DebuggerNonUserCode]
internal sealed class ImageResources
{
	private static ResourceManager resourceManager;

	private static CultureInfo resourceCulture;

	internal ImageResources()
	{
	}

	internal static ResourceManager GetResourceManager()
	{
		if (resourceManager == null)
		{
			resourceManager = new ResourceManager("FamilyProcessor.ImageResources", typeof(ImageResources).Assembly);
		}
		return resourceManager;
	}

	internal static CultureInfo GetResourceCulture()
	{
		return resourceCulture;
	}

	internal static void SetResourceCulture(CultureInfo value)
	{
		resourceCulture = value;
	}

	internal static Icon GetIcon01()
	{
		return (Icon)GetResourceManager().GetObject("Icon01", resourceCulture);
	}

	internal static Bitmap GetBitmap02()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap02", resourceCulture);
	}

	internal static Bitmap GetBitmap03()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap03", resourceCulture);
	}

	internal static Icon GetIcon04()
	{
		return (Icon)GetResourceManager().GetObject("Icon04", resourceCulture);
	}

	internal static Bitmap GetBitmap05()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap05", resourceCulture);
	}

	internal static Bitmap GetBitmap06()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap06", resourceCulture);
	}

	internal static Icon GetIcon07()
	{
		return (Icon)GetResourceManager().GetObject("Icon07", resourceCulture);
	}

	internal static Bitmap GetBitmap08()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap08", resourceCulture);
	}

	internal static Bitmap GetBitmap09()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap09", resourceCulture);
	}

	internal static Icon GetIcon10()
	{
		return (Icon)GetResourceManager().GetObject("Icon10", resourceCulture);
	}

	internal static Bitmap GetBitmap11()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap11", resourceCulture);
	}

	internal static Bitmap GetBitmap12()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap12", resourceCulture);
	}

	internal static Icon GetIcon13()
	{
		return (Icon)GetResourceManager().GetObject("Icon13", resourceCulture);
	}

	internal static Bitmap GetBitmap14()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap14", resourceCulture);
	}

	internal static Bitmap GetBitmap15()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap15", resourceCulture);
	}

	internal static Icon GetIcon16()
	{
		return (Icon)GetResourceManager().GetObject("Icon16", resourceCulture);
	}

	internal static Bitmap GetBitmap17()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap17", resourceCulture);
	}

	internal static Bitmap GetBitmap18()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap18", resourceCulture);
	}

	internal static Icon GetIcon19()
	{
		return (Icon)GetResourceManager().GetObject("Icon19", resourceCulture);
	}

	internal static Bitmap GetBitmap20()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap20", resourceCulture);
	}

	internal static Bitmap GetBitmap21()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap21", resourceCulture);
	}

	internal static Icon GetIcon22()
	{
		return (Icon)GetResourceManager().GetObject("Icon22", resourceCulture);
	}

	internal static Bitmap GetBitmap23()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap23", resourceCulture);
	}

	internal static Bitmap GetBitmap24()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap24", resourceCulture);
	}

	internal static Icon GetIcon25()
	{
		return (Icon)GetResourceManager().GetObject("Icon25", resourceCulture);
	}

	internal static Bitmap GetBitmap26()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap26", resourceCulture);
	}

	internal static Bitmap GetBitmap27()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap27", resourceCulture);
	}

	internal static Icon GetIcon28()
	{
		return (Icon)GetResourceManager().GetObject("Icon28", resourceCulture);
	}

	internal static Bitmap GetBitmap29()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap29", resourceCulture);
	}

	internal static Bitmap GetBitmap30()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap30", resourceCulture);
	}

	internal static Icon GetIcon31()
	{
		return (Icon)GetResourceManager().GetObject("Icon31", resourceCulture);
	}

	internal static Bitmap GetBitmap32()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap32", resourceCulture);
	}

	internal static Bitmap GetBitmap33()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap33", resourceCulture);
	}

	internal static Icon GetIcon34()
	{
		return (Icon)GetResourceManager().GetObject("Icon34", resourceCulture);
	}

	internal static Bitmap GetBitmap35()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap35", resourceCulture);
	}

	internal static Bitmap GetBitmap36()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap36", resourceCulture);
	}

	internal static Icon GetIcon37()
	{
		return (Icon)GetResourceManager().GetObject("Icon37", resourceCulture);
	}

	internal static Icon GetIcon38()
	{
		return (Icon)GetResourceManager().GetObject("Icon38", resourceCulture);
	}

	internal static Bitmap GetBitmap39()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap39", resourceCulture);
	}

	internal static Bitmap GetBitmap40()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap40", resourceCulture);
	}

	internal static Bitmap GetBitmap41()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap41", resourceCulture);
	}

	internal static Bitmap GetBitmap42()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap42", resourceCulture);
	}

	internal static Icon GetIcon43()
	{
		return (Icon)GetResourceManager().GetObject("Icon43", resourceCulture);
	}

	internal static Bitmap GetBitmap44()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap44", resourceCulture);
	}

	internal static Bitmap GetBitmap45()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap45", resourceCulture);
	}

	internal static Icon GetIcon46()
	{
		return (Icon)GetResourceManager().GetObject("Icon46", resourceCulture);
	}

	internal static Bitmap GetBitmap47()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap47", resourceCulture);
	}

	internal static Bitmap GetBitmap48()
	{
		return (Bitmap)GetResourceManager().GetObject("Bitmap48", resourceCulture);
	}
}
