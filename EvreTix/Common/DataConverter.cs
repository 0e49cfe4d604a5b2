/*
 * Converts loose values to numbers, giving 0 for null, empty or unparsable input.
 */
namespace EvreTix.Common
{
    /// <summary>
    /// 数据类型转换，空值或非数字得 0
    /// </summary>
    public static class DataConverter
    {
        public static decimal CDecimal(object input)
        {
            decimal result;
            decimal.TryParse(System.Convert.ToString(input), out result);
            return result;
        }

        public static int CLng(object input)
        {
            int result;
            // "12.5" fails here and gives 0, while CDecimal returns 12.5.
            int.TryParse(System.Convert.ToString(input), out result);
            return result;
        }
    }
}
