using System.Globalization;

public static class SystemOperation
{
    // Throws FormatException on a cell that is not a number, which the table loaders report.
    public static float[] StringToFloatArr(string[] values)
    {
        float[] result = new float[values.Length];
        for (int i = 0; i < values.Length; i++)
        {
            result[i] = float.Parse(values[i], NumberStyles.Float, CultureInfo.InvariantCulture);
        }
        return result;
    }
}
