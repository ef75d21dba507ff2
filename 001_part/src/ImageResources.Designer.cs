using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Resources;

[GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0"), DebuggerNonUserCode]
internal sealed class ImageResources
{
    // Fields
    private static ResourceManager resourceManager;
    private static CultureInfo resourceCulture;

    // Methods
    internal ImageResources()
    {
    }

    internal static ResourceManager GetResourceManager()
    {
        if (object.ReferenceEquals(resourceManager, null))
        {
            resourceManager = new ResourceManager(ResourceStrings.aek(902690192), typeof(ImageResources).Assembly);
        }
        return resourceManager;
    }

    internal static CultureInfo GetResourceCulture()
    {
        return resourceCulture;
    }

    internal static void SetResourceCulture(CultureInfo culture)
    {
        resourceCulture = culture;
    }

    internal static Bitmap GetBitmap01()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902676635), resourceCulture);
    }

    internal static Bitmap GetBitmap02()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690226), resourceCulture);
    }

    internal static Bitmap GetBitmap03()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690222), resourceCulture);
    }

    internal static Bitmap GetBitmap04()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690267), resourceCulture);
    }

    internal static Bitmap GetBitmap05()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690248), resourceCulture);
    }

    internal static Bitmap GetBitmap06()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690247), resourceCulture);
    }

    internal static Bitmap GetBitmap07()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690293), resourceCulture);
    }

    internal static Bitmap GetBitmap08()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690275), resourceCulture);
    }

    internal static Bitmap GetBitmap09()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690070), resourceCulture);
    }

    internal static Bitmap GetBitmap10()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690055), resourceCulture);
    }

    internal static Bitmap GetBitmap11()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690102), resourceCulture);
    }

    internal static Bitmap GetBitmap12()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690085), resourceCulture);
    }

    internal static Bitmap GetBitmap13()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690143), resourceCulture);
    }

    internal static Bitmap GetBitmap14()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690124), resourceCulture);
    }

    internal static Bitmap GetBitmap15()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690169), resourceCulture);
    }

    internal static Bitmap GetBitmap16()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690167), resourceCulture);
    }

    internal static Bitmap GetBitmap17()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690145), resourceCulture);
    }

    internal static Bitmap GetBitmap18()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690460), resourceCulture);
    }

    internal static Bitmap GetBitmap19()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690441), resourceCulture);
    }

    internal static Bitmap GetBitmap20()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690435), resourceCulture);
    }

    internal static Bitmap GetBitmap21()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690494), resourceCulture);
    }

    internal static Bitmap GetBitmap22()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690477), resourceCulture);
    }

    internal static Bitmap GetBitmap23()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690521), resourceCulture);
    }

    internal static Bitmap GetBitmap24()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690504), resourceCulture);
    }

    internal static Bitmap GetBitmap25()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690499), resourceCulture);
    }

    internal static Bitmap GetBitmap26()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690558), resourceCulture);
    }

    internal static Bitmap GetBitmap27()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690540), resourceCulture);
    }

    internal static Bitmap GetBitmap28()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690328), resourceCulture);
    }

    internal static Bitmap GetBitmap29()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690324), resourceCulture);
    }

    internal static Bitmap GetBitmap30()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690306), resourceCulture);
    }

    internal static Bitmap GetBitmap31()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690367), resourceCulture);
    }

    internal static Bitmap GetBitmap32()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690347), resourceCulture);
    }

    internal static Bitmap GetBitmap33()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690396), resourceCulture);
    }

    internal static Bitmap GetBitmap34()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690380), resourceCulture);
    }

    internal static Bitmap GetBitmap35()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690426), resourceCulture);
    }

    internal static Bitmap GetBitmap36()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690410), resourceCulture);
    }

    internal static Bitmap GetBitmap37()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690714), resourceCulture);
    }

    internal static Bitmap GetBitmap38()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690710), resourceCulture);
    }

    internal static Bitmap GetBitmap39()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690693), resourceCulture);
    }

    internal static Bitmap GetBitmap40()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690743), resourceCulture);
    }

    internal static Bitmap GetBitmap41()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690776), resourceCulture);
    }

    internal static Bitmap GetBitmap42()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690762), resourceCulture);
    }

    internal static Bitmap GetBitmap43()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690757), resourceCulture);
    }

    internal static Bitmap GetBitmap44()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690800), resourceCulture);
    }

    internal static Bitmap GetBitmap45()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690797), resourceCulture);
    }

    internal static Bitmap GetBitmap46()
    {
        return (Bitmap) GetResourceManager().GetObject(ResourceStrings.aek(902690791), resourceCulture);
    }
}
