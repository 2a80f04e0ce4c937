using System.IO;

/// <summary>
/// Holds the DP's data between the pages and the .cubdp file.
/// </summary>
public static class DataContainer
{
    private static byte[] dp1Position = new byte[12];
    private static float dp1Slider;
    private static string dp1BottomText = "";
    private static bool dp1CircleToggle;
    private static bool dp1BgImageToggle;
    private static byte[] customImageDp1 = new byte[0];
    private static byte[] logo = new byte[0];
    private static byte[] pdf1 = new byte[0];
    private static byte[] pdf2 = new byte[0];
    private static byte[][] images;

    public static void SetDP1(byte[] pos, float slider, string text, bool circleToggle, bool bgImageToggle)
    {
        dp1Position = pos;
        dp1Slider = slider;
        dp1BottomText = text;
        dp1CircleToggle = circleToggle;
        dp1BgImageToggle = bgImageToggle;
    }

    public static (byte[], float, string, bool, bool) GetDP1()
    {
        return (dp1Position, dp1Slider, dp1BottomText, dp1CircleToggle, dp1BgImageToggle);
    }

    public static void SetCustomImageDp1(int length, byte[] bytes)
    {
        customImageDp1 = Take(length, bytes);
    }

    public static byte[] GetCustomImageDp1()
    {
        return customImageDp1;
    }

    public static void SetLogo(int length, byte[] bytes)
    {
        logo = Take(length, bytes);
    }

    public static byte[] GetLogo()
    {
        return logo;
    }

    public static void SetPDF1(int length, byte[] bytes)
    {
        pdf1 = Take(length, bytes);
    }

    public static byte[] GetPDF1()
    {
        return pdf1;
    }

    public static void SetPDF2(int length, byte[] bytes)
    {
        pdf2 = Take(length, bytes);
    }

    public static byte[] GetPDF2()
    {
        return pdf2;
    }

    public static void SetImages(int[] lengths, byte[][] bytes)
    {
        images = new byte[bytes.Length][];
        for (int i = 0; i < bytes.Length; i++)
        {
            images[i] = Take(lengths[i], bytes[i]);
        }
    }

    public static byte[][] GetImages()
    {
        return images;
    }

    public static void FormatDataToBinary(BinaryWriter buf)
    {
        WriteBytes(buf, dp1Position);
        buf.Write(dp1Slider);
        buf.Write(dp1BottomText ?? "");
        buf.Write(dp1CircleToggle);
        buf.Write(dp1BgImageToggle);
        WriteBytes(buf, customImageDp1);
        WriteBytes(buf, logo);
        WriteBytes(buf, pdf1);
        WriteBytes(buf, pdf2);
        buf.Write(images == null ? 0 : images.Length);
        for (int i = 0; images != null && i < images.Length; i++)
        {
            WriteBytes(buf, images[i]);
        }
    }

    public static void FormatDataFromBinary(BinaryReader buf)
    {
        dp1Position = ReadBytes(buf);
        dp1Slider = buf.ReadSingle();
        dp1BottomText = buf.ReadString();
        dp1CircleToggle = buf.ReadBoolean();
        dp1BgImageToggle = buf.ReadBoolean();
        customImageDp1 = ReadBytes(buf);
        logo = ReadBytes(buf);
        pdf1 = ReadBytes(buf);
        pdf2 = ReadBytes(buf);
        images = new byte[buf.ReadInt32()][];
        for (int i = 0; i < images.Length; i++)
        {
            images[i] = ReadBytes(buf);
        }
    }

    private static byte[] Take(int length, byte[] bytes)
    {
        return length == bytes.Length ? bytes : bytes[..length];
    }

    private static void WriteBytes(BinaryWriter buf, byte[] bytes)
    {
        buf.Write(bytes.Length);
        buf.Write(bytes);
    }

    private static byte[] ReadBytes(BinaryReader buf)
    {
        return buf.ReadBytes(buf.ReadInt32());
    }
}
